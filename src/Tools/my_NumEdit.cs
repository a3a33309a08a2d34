/*
 * A right-aligned text box for numbers. KeyPress lets through digits and backspace, and lets
 * through comma and minus only under conditions. KeyUp replaces two specific texts. Leave parses
 * the text, formats it with DisplayMask and stores the result as Value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Altetro
{
	public class NumEdit : System.Windows.Forms.TextBox
    {
        private double numVal;
        string displayMask = a.c.뢸();
        public NumEdit()
        {
			TextAlign = HorizontalAlignment.Right;
            Text      = a.c.뢍();
            MaxLength = 13;
            Size      = new System.Drawing.Size(130, 26);
            KeyPress += new KeyPressEventHandler(NumTextBox_KeyPress);
            KeyUp    += new KeyEventHandler     (NumTextBox_KeyUp);
            Leave    += new EventHandler        (NumTextBox_Leave);
		}
		[System.ComponentModel.DefaultValue(0)]
		[System.Reflection.Obfuscation(Feature = "renaming")]
        [Description ("Izražava numeričku vrijednost text propertya.")]
		[Category("Appearance")]
        public double Value
        {
            get {return numVal;}
            // Setting Value formats it with DisplayMask, so the shown text may be rounded while
            // the field keeps the exact number.
            set {numVal = value; Text = numVal.ToString(DisplayMask);}
        }

		[Category("Appearance"),
			Description("Oblik na koji će se vrijednost objekta prikazat.")]
        [DefaultValue(0)]
        public string DisplayMask
        {
            get { return displayMask; } set { displayMask = value; }
        }
		
        private void NumTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            int    pressedKey = System.Convert.ToInt32(e.KeyChar);
            // Code 8 is backspace and 48 to 57 are the digits 0 to 9. Any key not allowed by the
            // checks below is blocked at the end.
            if    (pressedKey == 8 || pressedKey >= 48 && pressedKey <= 57) return;
            string textVal    = this.Text;
            if    (pressedKey == 44)
                  {
                // Comma (44) is allowed when the text lacks a.c.롸() or the caret is at the start.
                if ((textVal.IndexOf(a.c.롸()) == -1) || (this.SelectionStart == 0)) return;
                  }
            if    (pressedKey == 45)
                  {
                // Minus (45) is allowed when the text equals a.c.룒() or the caret is at the start.
                if ((textVal == a.c.룒()) || (this.SelectionStart == 0)) return;
                  }
            e.Handled = true;
        }

        private void NumTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Each of these two exact texts is replaced, and the caret is placed after the new
            // prefix.
            if (this.Text == a.c.롸())
                {
                this.Text = a.c.룁();
                this.SelectionStart = 2;
                }
            if (this.Text == a.c.뢌())
                {
                this.Text = a.c.롘();
                this.SelectionStart = 3;
                }
        }
        private void NumTextBox_Leave(object sender, EventArgs e)
        {
            // Text that cannot be parsed becomes 0. Parsing the formatted text again makes Value
            // match what is displayed, rounding included.
            double value = 0.0;
            try  {value = Double.Parse(this.Text);}
            catch{}
			this.Text = value.ToString(displayMask);
            numVal = Double.Parse(this.Text);
        }
    }
}
