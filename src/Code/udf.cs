/*
 * Loads images by name from a resource set in the executing assembly, optionally resized with
 * bicubic resampling.
 */
using System.Reflection;
using System.Resources;

namespace Altetro
{
    public class Udf
    {
		public static System.Drawing.Image GetImageFromResx(string imgName)
        {
		    Assembly assm = Assembly.GetExecutingAssembly();
		    return (System.Drawing.Image) (new ResourceManager(a.c.롮(), assm).GetObject(imgName));
		}
		public static System.Drawing.Bitmap GetImageFromResx(string nameOfFile, int desiredWidth, int desiredHeight)
        {
		    Assembly assm = Assembly.GetExecutingAssembly();
		    System.Drawing.Bitmap imgSource = (System.Drawing.Bitmap) (new ResourceManager(a.c.롮(), assm).GetObject(nameOfFile));
		    // A zero width or height returns the resource image unscaled. Otherwise the image is
		    // drawn into a new 32-bit ARGB bitmap of exactly the requested size, so the aspect
		    // ratio is not preserved.
		    if (desiredHeight == 0 || desiredWidth == 0) return imgSource;
		    System.Drawing.Bitmap   imgNew = new System.Drawing.Bitmap (desiredWidth, desiredHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		    System.Drawing.Graphics gprNew = System.Drawing.Graphics.FromImage(imgNew);
		    gprNew.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
		    gprNew.DrawImage(imgSource, 0, 0, imgNew.Width, imgNew.Height);
		    gprNew.Dispose();
		    return imgNew;
		}
	}
}
