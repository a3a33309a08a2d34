/*
 * Tests myGridView column building, both from ColArray in its two notations and from the table's
 * own captions and types. It also covers key routing to ColKeyDown and ExitTo, running sums with
 * their summary box, and the date editing control. Each test gets a fresh table from Tablica with
 * three rows of IZNOS 10, 20 and 30 and an empty _sumIZNOS.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Altetro;
using Xunit;

public class GridTests
{
    class Mreza : myGridView
    {
        /// <summary>
        /// Exposes the protected key handler so a test can send keys without a real keyboard.
        /// </summary>
        public bool Tipka(Keys k) { return ProcessDataGridViewKey(new KeyEventArgs(k)); }
    }

    static DataTable Tablica()
    {
        DataTable t = new DataTable();
        Data.AddTableColumns(t, new string[] { "NAZIV,0,30", "VRSTA,3,0,Vrsta plaćanja", "PLACENO,8", "DATUM,1", "ROK,7", "IZNOS,2", "_sumIZNOS,2" });
        // VRSTA values become combo rows with IDs 0 and 1 showing these texts.
        t.Columns["VRSTA"].ExtendedProperties["values"] = new string[] { "Gotovina", "Kartica" };
        foreach (double iznos in new double[] { 10, 20, 30 })
        {
            DataRow r = t.NewRow();
            r["NAZIV"] = "Stavka" + iznos;
            r["IZNOS"] = iznos;
            t.Rows.Add(r);
        }
        return t;
    }

    [Fact]
    public void ColArray_builds_column_kinds_widths_and_combo_values()
    {
        myGridView g = new myGridView();
        g.DataSource = Tablica().DefaultView;
        // The old notation is header, kind, field, width and an optional s. Kind 0 gives a
        // left-aligned text column with the table's MaxLength. Kind 1 picks the editor from the
        // data: a combo for a short with values, a check box for a bool, a DateColumn for a
        // DateTime, and format d for the date-sized ROK. Kind 2 is right-aligned with format N2.
        g.ColArray = new string[] { "Naziv 0 NAZIV 150", "Vrsta 1 VRSTA 100", "Plaćeno 1 PLACENO 60",
            "Datum 1 DATUM 100", "Rok 1 ROK 90", "Iznos 2 IZNOS 80 s" };

        // gridWidth is 600, which is 20 more than the 580 of the listed widths.
        Assert.Equal(600, g.gridWidth);
        DataGridViewTextBoxColumn naziv = (DataGridViewTextBoxColumn)g.Columns[0];
        Assert.Equal(30, naziv.MaxInputLength);
        Assert.Equal(DataGridViewContentAlignment.MiddleLeft, naziv.DefaultCellStyle.Alignment);
        DataGridViewComboBoxColumn vrsta = (DataGridViewComboBoxColumn)g.Columns[1];
        DataTable values = (DataTable)vrsta.DataSource;
        Assert.Equal(typeof(short), values.Columns[vrsta.ValueMember].DataType);
        Assert.Equal("Kartica", values.Select("ID = 1")[0][vrsta.DisplayMember]);
        Assert.IsType<DataGridViewCheckBoxColumn>(g.Columns[2]);
        Assert.IsType<DateColumn>(g.Columns[3]);
        Assert.Equal("d", g.Columns[4].DefaultCellStyle.Format);
        Assert.Equal("N2", g.Columns[5].DefaultCellStyle.Format);
        Assert.Equal(DataGridViewContentAlignment.MiddleRight, g.Columns[5].DefaultCellStyle.Alignment);

        // The new notation is field, kind, width, header. With AdjustWidth 2, the widths 200 and
        // 400 are scaled 1:2 into 290, which is Width 310 minus the same 20. So 96.7 rounds to 97
        // and 193.3 to 193.
        g.NewColNotation = true;
        g.AdjustWidth = 2;
        g.Width = 310;
        g.ColArray = new string[] { "NAZIV 2 200 Naziv", "IZNOS 2 400 Iznos" };
        Assert.Equal("Naziv", g.Columns[0].HeaderText);
        // Kind 2 right-aligns even a text column.
        Assert.Equal(DataGridViewContentAlignment.MiddleRight, g.Columns[0].DefaultCellStyle.Alignment);
        Assert.Equal(new int[] { 97, 193 }, new int[] { g.Columns[0].Width, g.Columns[1].Width });
    }

    [Fact]
    public void StyleFromTable_builds_columns_from_captions_and_types()
    {
        myGridView g = new myGridView();
        g.DataSource = Tablica().DefaultView;
        // Without ColArray, every table column becomes a grid column, _sumIZNOS included, headed
        // by its caption. The widths here are 154 for VRSTA, 90 for DATUM, 140 for ROK and 100 for
        // IZNOS.
        g.StyleFromTable();

        Assert.Equal(7, g.Columns.Count);
        Assert.Equal("Vrsta plaćanja", g.Columns[1].HeaderText);
        Assert.Equal(154, g.Columns[1].Width);
        Assert.IsType<DataGridViewComboBoxColumn>(g.Columns[1]);
        Assert.Equal(90, g.Columns[3].Width);
        Assert.Equal(140, g.Columns[4].Width);
        Assert.Equal(100, g.Columns[5].Width);
        Assert.Equal(DataGridViewContentAlignment.MiddleRight, g.Columns[5].DefaultCellStyle.Alignment);
    }

    [Fact]
    public void PageDown_leaves_to_ExitTo_and_ColKeyDown_reaches_the_caller()
    {
        Form f = new Form();
        Mreza g = new Mreza();
        TextBox izlaz = new TextBox();
        f.Controls.Add(g);
        f.Controls.Add(izlaz);
        g.DataSource = Tablica().DefaultView;
        g.ColArray = new string[] { "Naziv 0 NAZIV 150", "Iznos 2 IZNOS 80" };
        g.ExitTo = izlaz;
        Keys dobiveno = Keys.None;
        // The handler records every key it receives and suppresses only Escape.
        g.ColKeyDown += delegate (object s, KeyEventArgs e) { dobiveno = e.KeyCode; e.SuppressKeyPress = e.KeyCode == Keys.Escape; };
        f.Show();
        g.Focus();
        Application.DoEvents();

        // Both keys reach ColKeyDown and the method reports them handled. PageDown also moves
        // focus to ExitTo.
        Assert.True(g.Tipka(Keys.Escape));
        Assert.Equal(Keys.Escape, dobiveno);
        Assert.True(g.Tipka(Keys.PageDown));
        Assert.Equal(Keys.PageDown, dobiveno);
        Assert.True(izlaz.Focused);

        g.ReadOnly = false;
        g.CurrentCell = g.Rows[0].Cells[0];
        g.BeginEdit(false);
        // A key pressed in the cell editor is forwarded to ColKeyDown as well.
        ImageTests.Pozovi(g.EditingControl, "OnKeyDown", new KeyEventArgs(Keys.F5));
        Assert.Equal(Keys.F5, dobiveno);
        f.Close();
    }

    [Fact]
    public void SumaryFieldFill_and_SumEditBox_show_running_sums()
    {
        DataTable t = Tablica();
        Form f = new Form();
        myGridView g = new myGridView();
        Panel sumary = new Panel();
        f.Controls.Add(g);
        f.Controls.Add(sumary);
        g.DataSource = t.DefaultView;
        g.ColArray = new string[] { "Naziv 0 NAZIV 150", "Iznos 2 IZNOS 80 s" };
        g.SumaryFieldFill(t.DefaultView);
        // Running totals are written in view order: 10, then 10 + 20, then 10 + 20 + 30.
        Assert.Equal(new object[] { 10.0, 30.0, 60.0 }, new object[] { t.Rows[0]["_sumIZNOS"], t.Rows[1]["_sumIZNOS"], t.Rows[2]["_sumIZNOS"] });

        // SumEditBox returns 230, the 150 + 80 of the two columns. It puts UKUPNO: at 70 and the
        // box at x 150, under Iznos, with Iznos's width of 80.
        Assert.Equal(230, g.SumEditBox(sumary));
        f.Show();
        NumEdit box = (NumEdit)sumary.Controls["_sumIZNOS"];
        Assert.Equal("UKUPNO:", sumary.Controls["lblSum"].Text);
        Assert.Equal(70, sumary.Controls["lblSum"].Left);
        Assert.Equal(new Point(150, 1), box.Location);
        Assert.Equal(80, box.Width);
        // The box follows the current row, so moving to the third row shows its total of 60.
        f.BindingContext[t.DefaultView].Position = 2;
        Assert.Equal(60.0, box.Value);
        f.Close();
    }

    [Fact]
    public void CalendarEditingControl_sets_the_date_from_the_formatted_value()
    {
        // DateCell.EditType gives the editing control type. A readable string sets its Value and
        // marks it changed, an unreadable one falls back to the current time, and a new row
        // defaults to today.
        IDataGridViewEditingControl ctl = (IDataGridViewEditingControl)Activator.CreateInstance(new DateCell().EditType);
        ctl.EditingControlDataGridView = new myGridView();
        ctl.EditingControlFormattedValue = "15.03.2026";
        Assert.Equal(new DateTime(2026, 3, 15), ((DateTimeEdit)ctl).Value);
        Assert.True(ctl.EditingControlValueChanged);
        Assert.Equal(new DateTime(2026, 3, 15).ToShortDateString(), ctl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting));
        ctl.EditingControlFormattedValue = "nije datum";
        Assert.True(Math.Abs((DateTime.Now - ((DateTimeEdit)ctl).Value).TotalMinutes) < 1);
        Assert.Equal(DateTime.Today, ((DateTime)new DateCell().DefaultNewRowValue).Date);
    }
}
