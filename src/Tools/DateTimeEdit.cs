/*
 * A text box for typing dates into a fixed-position mask. The key handlers keep a one-character
 * selection that works as an overwrite cursor and skip the separator positions 2, 5, 10, 13 and
 * 16. KeyPress checks each typed character against the set allowed at its position, and KeyUp
 * moves the cursor forward or back depending on the result. On Leave, the text is parsed into
 * Value and shown again in Format, falling back to the current time if parsing fails.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Altetro
{
	public class DateTimeEdit : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Set by KeyPress and read by KeyUp. It is false when the typed character is not in the
        /// set allowed at its position.
        /// </summary>
        private bool changeDestination;
        private DateTime dateTimeValue;
        private string format = a.c.롣();
        /// <summary>
        /// Stops KeyUp from moving the cursor until a character has been typed, for example when
        /// only arrow keys were used.
        /// </summary>
        private bool noKeyPressed = true;
		
        public DateTimeEdit()
        {
			TextAlign = HorizontalAlignment.Center;
            MaxLength = 19;
            this.Enter += new EventHandler(DateTimeEdit_Enter);
            this.KeyDown += new KeyEventHandler(DateTimeEdit_KeyDown);
            this.KeyPress += new KeyPressEventHandler(DateTimeEdit_KeyPress);
            this.KeyUp += new KeyEventHandler(DateTimeEdit_KeyUp);
            this.Leave += new EventHandler(DateTimeEdit_Leave);
        }
		
        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        [Category("Appearance"), Description("Izražava datumsku vrijednost text propertya.")]
		[System.Reflection.Obfuscation(Feature = "renaming")]
        [DefaultValue("01.01.0001")]
        public DateTime Value
        {
            get { return dateTimeValue; }
            // Setting Value rewrites Text using the current Format, so Format must be set first.
            set { dateTimeValue = value; Text = dateTimeValue.ToString(format); }
        }
		
		private void DateTimeEdit_Enter(object sender, EventArgs e)
		{
            // Selecting a single character makes typing overwrite it instead of inserting.
            this.SelectionStart = 0;
            this.SelectionLength = 1;
		}
		
		#region DateTimeEditOnKeyEvents
        public void DateTimeEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Every KeyDown is marked handled. Right from a position below 7 jumps to 11. Left
            // steps back one and skips a separator, so from 6 the cursor goes to 5 and then to 4.
            e.Handled = true;
            if ((e.KeyCode == Keys.Right) && (this.SelectionStart < 7))
                this.SelectionStart = 11;
            if (e.KeyCode == Keys.Left)
                {
                if (this.SelectionStart > 0) this.SelectionStart--;
                if ((this.SelectionStart == 2) || (this.SelectionStart == 5) || (this.SelectionStart == 10) ||
                        (this.SelectionStart == 13) || (this.SelectionStart == 16)) this.SelectionStart--;
                }

        }
        protected void DateTimeEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (noKeyPressed) noKeyPressed = false;
            string pressedKey = e.KeyChar.ToString();
            string checkKeys = a.c.롬();
            // Positions not listed use the default set. At positions 4 and 12, the set depends on
            // the character just before.
            switch (this.SelectionStart)
            {
                case 0: checkKeys = a.c.롯();        break;
                case 3: checkKeys = a.c.롻();        break;
                case 4:
                if (this.Text.Substring(3, 1) != a.c.뢆()) checkKeys = a.c.룍();
                break;
                case 6: checkKeys = a.c.뢑();        break;
                case 11: checkKeys = a.c.룍();       break;
                case 12:
                if (this.Text.Substring(11, 1) == a.c.뢪()) checkKeys = a.c.롯();
                break;
                case 14:  checkKeys = a.c.뢔();      break;
                case 17:  checkKeys = a.c.뢔();      break;
            }
            changeDestination = true;
            if (checkKeys.IndexOf(pressedKey) == -1) changeDestination = false;
        }
        private void DateTimeEdit_KeyUp(object sender, KeyEventArgs e)
        {
            if (noKeyPressed) return;
            // A rejected key has still replaced the character, so the cursor steps back to be
            // typed over. An accepted key that lands on a separator moves one further: typing at 1
            // lands at 2, which becomes 3.
            this.SelectionLength = 1;
            if (!changeDestination)
                {
                if (this.SelectionStart > 0) this.SelectionStart += -1;
                return;
                }
            if ((this.SelectionStart == 2) || (this.SelectionStart == 5) || (this.SelectionStart == 10) ||
                    (this.SelectionStart == 13) || (this.SelectionStart == 16)) this.SelectionStart += 1;
        }
		#endregion
		
		private void DateTimeEdit_Leave(object sender, EventArgs e)
		{
	        // Text that DateTime.Parse cannot read becomes the current date and time.
	        try { dateTimeValue = DateTime.Parse(this.Text); }
    	    catch { dateTimeValue = DateTime.Now; }
	        this.Text = dateTimeValue.ToString(format);
		}
	}
}
