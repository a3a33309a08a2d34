/*
 * Exercises NumEdit key filtering and formatting, and DateTimeEdit digit checking. Small
 * subclasses replay a keystroke the way a TextBox would: KeyPress, then insert the character
 * unless it was handled, then KeyUp. Leaving is simulated with OnLeave, which is where both
 * controls parse and reformat their text.
 */
using System;
using System.Windows.Forms;
using Altetro;
using Xunit;

public class EditTests
{
    class Broj : NumEdit
    {
        // kao TextBox: KeyPress, upis znaka koji nije odbijen, KeyUp
        public void Tipka(char k)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(k);
            OnKeyPress(e);
            // A handled KeyPress means the control refused the key, so nothing is inserted.
            if (!e.Handled) SelectedText = k.ToString();
            OnKeyUp(new KeyEventArgs(Keys.None));
        }
        public void Izlaz() { OnLeave(EventArgs.Empty); }
    }

    class Datum : DateTimeEdit
    {
        // DateTimeEdit ne odbija znak nego vraća kursor na njegovo mjesto
        public void Tipka(char k)
        {
            OnKeyPress(new KeyPressEventArgs(k));
            // Selecting one character makes the insertion overwrite it, which keeps the text at a
            // fixed length.
            SelectionLength = 1;
            SelectedText = k.ToString();
            OnKeyUp(new KeyEventArgs(Keys.None));
        }
        public void Izlaz() { OnLeave(EventArgs.Empty); }
    }

    [Fact]
    public void NumEdit_filters_keys_and_formats_on_leave()
    {
        Broj b = new Broj();
        b.Text = "";
        b.Tipka('a');
        Assert.Equal("", b.Text);
        // A comma typed into an empty box becomes "0," with the caret after it. A second comma is
        // dropped, and so is a minus sign that is not at the start.
        b.Tipka(',');
        Assert.Equal("0,", b.Text);
        Assert.Equal(2, b.SelectionStart);
        b.Tipka('5');
        b.Tipka(',');
        Assert.Equal("0,5", b.Text);
        b.Tipka('-');
        Assert.Equal("0,5", b.Text);

        b.Text = "";
        b.Tipka('-');
        b.Tipka(',');
        Assert.Equal("-0,", b.Text);
        Assert.Equal(3, b.SelectionStart);

        // On leave the text is parsed and rewritten with grouping and two decimals. Text that
        // cannot be parsed gives a Value of 0.
        b.Text = "1234,5";
        b.Izlaz();
        Assert.Equal("1.234,50", b.Text);
        Assert.Equal(1234.5, b.Value);
        b.Text = "x";
        b.Izlaz();
        Assert.Equal(0.0, b.Value);
        b.Value = 2.5;
        Assert.Equal("2,50", b.Text);
    }

    [Fact]
    public void DateTimeEdit_checks_each_digit_and_parses_on_leave()
    {
        Datum d = new Datum();
        d.Value = new DateTime(2026, 1, 1, 10, 0, 0);
        Assert.Equal("01.01.2026 10:00:00", d.Text);

        // At position 0 a 5 is refused and the caret stays put. Then 1 and 5 are accepted and the
        // caret skips the dot to 3. In the month, 1 is accepted, 3 (month 13) is refused, and 2 is
        // accepted with the caret jumping to 6. In the hour, 2 is accepted, 5 is refused and 3 is
        // accepted, leaving the caret at 14, past the colon.
        d.SelectionStart = 0;
        d.Tipka('5');
        Assert.Equal(0, d.SelectionStart);
        d.Tipka('1');
        d.Tipka('5');
        Assert.Equal(3, d.SelectionStart);
        d.Tipka('1');
        d.Tipka('3');
        Assert.Equal(4, d.SelectionStart);
        d.Tipka('2');
        Assert.Equal(6, d.SelectionStart);
        d.SelectionStart = 11;
        d.Tipka('2');
        d.Tipka('5');
        Assert.Equal(12, d.SelectionStart);
        d.Tipka('3');
        Assert.Equal(14, d.SelectionStart);

        d.Text = "15.12.2026 23:00:00";
        d.Izlaz();
        Assert.Equal(new DateTime(2026, 12, 15, 23, 0, 0), d.Value);
        // An impossible day makes Value fall back to the current time, and Text is rewritten from
        // that value.
        d.Text = "99.12.2026 23:00:00";
        d.Izlaz();
        Assert.True(Math.Abs((DateTime.Now - d.Value).TotalMinutes) < 1);
        Assert.Equal(d.Value.ToString("dd.MM.yyyy HH:mm:ss"), d.Text);
    }
}
