/*
 * A balloon tooltip preset with short show delays. Both constructors apply the same settings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Altetro
{
    public class myToolTip : System.Windows.Forms.ToolTip
    {
		public myToolTip()
		{
			UseAnimation = true;
			AutoPopDelay = 6000;
			// Setting AutomaticDelay recalculates the other delays, which is why InitialDelay and
			// ReshowDelay are assigned after it.
			AutomaticDelay = 6000;
			InitialDelay = 10;
			ReshowDelay = 10;
			IsBalloon = true;
			OwnerDraw = false;
        }
        public myToolTip(IContainer Cont)
        {
			UseAnimation = true;
			AutoPopDelay = 6000;
			AutomaticDelay = 6000;
			InitialDelay = 10;
			ReshowDelay = 10;
			IsBalloon = true;
			OwnerDraw = false;
		}
    }
}
