/*
 * Builds a sample invoice window from the Altetro controls and starts it. The constructor fills an
 * in-memory table with three payments and binds its default view to the grid. It then sets up the
 * grid columns, the summary panel and the exit target, and wires a tooltip, a print message and a
 * close confirmation. Main shows the form only when the licence check passes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Altetro;

namespace Primjer
{
    class PrintBtn : BaseBtn
    {
        public PrintBtn()
        {
            Text = "Ispis";
            // FillImageList("Print") loads the button's pictures. ImageTests shows a button built
            // this way holding two images, swapped on mouse down and up.
            FillImageList("Print");
        }
    }

    class Racun : Form
    {
        public Racun()
        {
            DataTable stavke = new DataTable();
            // Specs read NAME,type[,length]. As DataTests shows, type 0 is a string with that
            // MaxLength, 1 is a DateTime, 2 is a number, 3 is a short and 8 is a bool defaulting
            // to false. _sumIZNOS gets no value here and is filled by SumaryFieldFill.
            Data.AddTableColumns(stavke, new string[] { "NAZIV,0,30", "PLACANJE,3", "PLACENO,8", "DATUM,1", "IZNOS,2", "_sumIZNOS,2" });
            // The values array gives the combo texts by index, so PLACANJE 1 shows as Kartica.
            stavke.Columns["PLACANJE"].ExtendedProperties["values"] = new string[] { "Gotovina", "Kartica", "Virman" };
            stavke.Rows.Add("Papir", 0, true, DateTime.Now, 12.5);
            stavke.Rows.Add("Toner", 1, false, DateTime.Now.AddDays(-1), 80.0);
            stavke.Rows.Add("Servis", 2, false, DateTime.Now.AddDays(-2), 150.0);

            Text = "Altetro";
            ClientSize = new Size(600, 300);
            myGridView grid = new myGridView();
            grid.SetBounds(10, 10, 580, 200);
            Panel sumary = new Panel();
            sumary.SetBounds(10, 215, 580, 26);
            NumEdit popust = new NumEdit();
            popust.Location = new Point(10, 255);
            DateTimeEdit rok = new DateTimeEdit();
            rok.SetBounds(150, 255, 180, 26);
            rok.Value = DateTime.Now;
            PrintBtn ispis = new PrintBtn();
            ispis.Location = new Point(470, 253);
            Controls.AddRange(new Control[] { grid, sumary, popust, rok, ispis });

            grid.DataSource = stavke.DefaultView;
            // Each entry is header, kind, field and width. The trailing s on Iznos matches
            // GridTests, where SumEditBox then places a _sumIZNOS total box under that column.
            grid.ColArray = new string[] { "Naziv 0 NAZIV 150", "Plaćanje 1 PLACANJE 100", "Plaćeno 1 PLACENO 70",
                                           "Datum 1 DATUM 110", "Iznos 2 IZNOS 110 s" };
            // PageDown in the grid moves focus to popust.
            grid.ExitTo = popust;
            // Writes running totals into _sumIZNOS in view order: 12.5, 92.5, 242.5.
            grid.SumaryFieldFill(stavke.DefaultView);
            grid.SumEditBox(sumary);

            new myToolTip().SetToolTip(ispis, "Ispis računa");
            ispis.Click += delegate { Javi.Poruka("Račun je poslan na ispis."); };
            // Any answer other than Yes sets Cancel and keeps the form open.
            FormClosing += delegate (object s, FormClosingEventArgs e) { e.Cancel = Javi.Sell("Zatvoriti račun?") != DialogResult.Yes; };
        }

        [STAThread]
        static void Main()
        {
            // When the check fails, Main shows the level 2 message and returns without creating
            // the form.
            if (!Web.CheckxApp())
            {
                Javi.Poruka(2, "Licenca nije valjana.");
                return;
            }
            Application.Run(new Racun());
        }
    }
}
