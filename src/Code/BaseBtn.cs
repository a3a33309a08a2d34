/*
 * A button with two 18×18 icons: index 0 shows while it is released and index 1 while the mouse is
 * held down. The MouseDown and MouseUp handlers swap the index. Subclasses call FillImageList to
 * load the pair.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Altetro
{
    public class BaseBtn : Button
    {
        protected ImageList ButtonImg;
		
        public BaseBtn()
        {
            ButtonImg           = new ImageList();
            ButtonImg.ImageSize = new Size(18, 18);
            ImageList           = ButtonImg;
            ImageIndex          = 0;
            Size                = new Size(120, 30);
            Font                = new Font(a.c.뢤(), 12f, FontStyle.Regular, GraphicsUnit.Point, 238);
            ImageAlign          = ContentAlignment.MiddleLeft;
            MouseUp             += new MouseEventHandler(PrintBtn_MouseUp);
            MouseDown           += new MouseEventHandler(BaseBtn_MouseDown);
        }
	protected void FillImageList(string Name)
        {   
            // The first resource added becomes index 0 (released) and the second becomes index 1
            // (pressed), so the order of these two calls matters.
            ButtonImg.Images.Add(Udf.GetImageFromResx(Name + a.c.뢱()));
            ButtonImg.Images.Add(Udf.GetImageFromResx(Name + a.c.룉()));
        }
        private void BaseBtn_MouseDown(object sender, MouseEventArgs e)
        {
		    ImageIndex = 1;
        }
	protected virtual void PrintBtn_MouseUp(object sender, MouseEventArgs e)
        {
		    ImageIndex = 0;
	    }
    }
}
