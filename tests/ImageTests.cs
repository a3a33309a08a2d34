/*
 * Tests the Javi message dialogs and the image helpers. Modal dialogs are driven by Otvori, whose
 * timer runs inside the dialog's own message loop, acting as the user and closing anything left
 * open. Pozovi calls protected Control methods by reflection to simulate clicks and keys.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Altetro;
using Xunit;

public class ImageTests
{
    /// <summary>
    /// Makes the protected mouse handlers callable with a left click at 5,5.
    /// </summary>
    class PrintBtn : BaseBtn
    {
        public PrintBtn() { FillImageList("Print"); }
        public void Pritisni() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
        public void Pusti() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
    }

    internal static void Pozovi(Control c, string metoda, EventArgs e)
    {
        typeof(Control).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
    }

    // Timer u petlji dijaloga radi što i korisnik; ako dijalog ni tada nije zatvoren, zatvara ga i to javlja.
    static DialogResult Otvori(Func<DialogResult> dijalog, Action<Form> korisnik, out bool ostaoOtvoren)
    {
        Form javi = null;
        bool otvoren = false;
        // A Windows Forms timer fires on the UI thread, so its ticks arrive every 200 ms while
        // dialog() blocks in its modal loop.
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            // A dialog still found on the next tick counts as left open and is closed, so the test
            // cannot hang.
            if (javi != null) { otvoren = true; javi.Close(); return; }
            // If several are open, the last Javi form found is the one handed to korisnik.
            foreach (Form f in Application.OpenForms)
                if (f is Javi) javi = f;
            korisnik(javi);
        };
        timer.Start();
        DialogResult r = dijalog();
        timer.Stop();
        ostaoOtvoren = otvoren;
        return r;
    }

    [Fact]
    public void Poruka_shows_the_text_sized_to_it_and_closes_on_a_click_or_a_key()
    {
        string tekst = null;
        Size kratka = Size.Empty, duga = Size.Empty;
        Image slika = null;
        bool otvoren;
        Otvori(() => Javi.Poruka("Gotovo"), f =>
        {
            Control lbl = f.Controls.Find("lblPoruka", true)[0];
            tekst = lbl.Text;
            kratka = f.ClientSize;
            // A click on the label alone must close the dialog.
            Pozovi(lbl, "OnClick", EventArgs.Empty);
        }, out otvoren);
        Assert.Equal("Gotovo", tekst);
        Assert.False(otvoren);

        // Level 2 with 150 characters gives a picture, and a client area larger in both directions
        // than the short message's.
        Otvori(() => Javi.Poruka(2, new string('x', 150)), f =>
        {
            slika = ((PictureBox)f.Controls.Find("picVrsta", true)[0]).Image;
            duga = f.ClientSize;
            Pozovi(f, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }, out otvoren);
        Assert.NotNull(slika);
        Assert.True(duga.Width > kratka.Width && duga.Height > kratka.Height);
        Assert.False(otvoren);
    }

    [Fact]
    public void Sell_returns_Yes_when_Da_is_clicked()
    {
        bool otvoren;
        // Pressing Da makes Sell return Yes.
        DialogResult r = Otvori(() => Javi.Sell("Obrisati?"), f => ((Button)f.Controls["Da"]).PerformClick(), out otvoren);
        Assert.Equal(DialogResult.Yes, r);
        Assert.False(otvoren);
    }

    [Fact]
    public void BaseBtn_loads_its_images_and_swaps_them_on_mouse_down_and_up()
    {
        PrintBtn b = new PrintBtn();
        // Two images are loaded. Pressing the button shows index 1 and releasing it returns to 0.
        Assert.Equal(2, b.ImageList.Images.Count);
        b.Pritisni();
        Assert.Equal(1, b.ImageIndex);
        b.Pusti();
        Assert.Equal(0, b.ImageIndex);
    }

    [Fact]
    public void GetImageFromResx_returns_the_image_by_name_and_scaled()
    {
        // Without a size, the image is 32 by 32. A given size scales it, while 0 and 0 give 18 by
        // 18 here.
        Assert.Equal(new Size(32, 32), Udf.GetImageFromResx("question").Size);
        Assert.Equal(new Size(16, 20), Udf.GetImageFromResx("Print_down", 16, 20).Size);
        Assert.Equal(new Size(18, 18), Udf.GetImageFromResx("Print_down", 0, 0).Size);
    }
}
