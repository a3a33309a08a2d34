/*
 * A borderless modal message box centred on the screen. The static Poruka and Sell helpers create
 * a Javi, set TextPoruke and then Vrsta, show it with ShowDialog and return its result. TextPoruke
 * sizes and places the form around the text. Vrsta picks the icon, and for kind 3 it enlarges the
 * form and shows the Yes and No buttons. Any key press, or a click on the panel or the label,
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Media;

namespace Altetro
{
    public class Javi : System.Windows.Forms.Form
    {
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label lblPoruka;
        private System.Windows.Forms.Button btnDa;
        private System.Windows.Forms.PictureBox picVrsta;
        private System.Windows.Forms.Button btnNe;
        private string[] images;
        private string msg;
        private int vrsta;
		
        public Javi()
        {
		   	// Icon resource names indexed by Vrsta. There are four entries, so only kinds 0 to 3
		   	// are valid.
		   	images = new string[] {a.c.롹(), a.c.롟(), a.c.뢶(), a.c.뢀()};
			  InitializeComponent();
		 	  SystemSounds.Exclamation.Play();

		}

        protected override void Dispose( bool disposing )
        {
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Javi));
            panel = new System.Windows.Forms.Panel();
            picVrsta = new System.Windows.Forms.PictureBox();
            lblPoruka = new System.Windows.Forms.Label();
            btnDa = new System.Windows.Forms.Button();
            btnNe = new System.Windows.Forms.Button();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picVrsta)).BeginInit();
            SuspendLayout();
            panel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            panel.BackColor = System.Drawing.Color.Aqua;
            panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel.Controls.Add(this.picVrsta);
            panel.Controls.Add(this.lblPoruka);
            panel.ForeColor = System.Drawing.Color.Red;
            panel.Location = new System.Drawing.Point(8, 8);
            panel.Name = a.c.뢰();
            panel.Size = new System.Drawing.Size(522, 70);
            panel.TabIndex = 0;
            panel.Click += new System.EventHandler(this.panel_Click);

            picVrsta.Location = new System.Drawing.Point(9, 20);
            picVrsta.Name = a.c.룈();
            picVrsta.Size = new System.Drawing.Size(32, 32);
            picVrsta.TabIndex = 1;
            picVrsta.TabStop = false;

            lblPoruka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblPoruka.Font = new System.Drawing.Font(a.c.롲(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            lblPoruka.Location = new System.Drawing.Point(42, 25);
            lblPoruka.Name = a.c.롔();
            lblPoruka.Size = new System.Drawing.Size(464, 20);
            lblPoruka.TabIndex = 0;
            lblPoruka.Text = a.c.롔();
            lblPoruka.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lblPoruka.Click += new System.EventHandler(this.lblPoruka_Click);

            btnDa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            btnDa.DialogResult = System.Windows.Forms.DialogResult.Yes;
            btnDa.Location = new System.Drawing.Point(102, 90);
            btnDa.Name = a.c.뢃();
            btnDa.Size = new System.Drawing.Size(70, 25);
            btnDa.TabIndex = 1;
            btnDa.Text = a.c.뢃();
            btnDa.Visible = false;

            btnNe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            btnNe.DialogResult = System.Windows.Forms.DialogResult.No;
            btnNe.Location = new System.Drawing.Point(354, 90);
            btnNe.Name = a.c.뢽();
            btnNe.Size = new System.Drawing.Size(70, 25);
            btnNe.TabIndex = 2;
            btnNe.Text = a.c.뢽();
            btnNe.Visible = false;

			AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            BackColor = System.Drawing.Color.Silver;
            ClientSize = new System.Drawing.Size(540, 125);
            ControlBox = false;
            Controls.Add(this.btnNe);
            Controls.Add(this.btnDa);
            Controls.Add(panel);
            Font = new System.Drawing.Font(a.c.뢤(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			MaximizeBox = false;
			MinimizeBox = false;
            Name = a.c.뢊();
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    Text = a.c.룐();
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.Javi_KeyDown);

			panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picVrsta)).EndInit();
			ResumeLayout(false);

		}
		
		public static DialogResult Poruka(string Poruka)
        {
		    return new Javi { TextPoruke = Poruka, Vrsta = 0 }.ShowDialog();
		}
		public static DialogResult Poruka(int Vrsta, string Poruka)
        {
		    // The initializer sets TextPoruke before Vrsta. This order matters because kind 3
		    // reads the ClientSize that TextPoruke has already computed.
		    return new Javi { TextPoruke = Poruka, Vrsta = Vrsta }.ShowDialog();
		}
		public static DialogResult Sell(string Poruka)
        {
		    return new Javi { TextPoruke = Poruka, Vrsta = 3 }.ShowDialog();
		}

        public string TextPoruke
        {
            set {
                   msg = value;
                   lblPoruka.Text = msg;
                   // Measures the text on a throwaway 1×1 bitmap and adds 30 pixels of margin.
                   int textWidth = (int) Graphics.FromImage(new Bitmap(1,1)).MeasureString(lblPoruka.Text, lblPoruka.Font).Width + 30;
                   int sirina = 150;
                   int visina = 20;
                   // The width is kept between 150 and 800 pixels. Above 800, the height grows by
                   // 20 for each full 800 pixels: a 1700-pixel text gives sirina 800 and visina 20
                   // + 2×20 = 60.
                   if (textWidth > 150)
                    {
                       if (textWidth > 800)
                        {
                           sirina = 800;
                           visina = 20 + (int) Math.Floor(textWidth / 800.0M) * 20;
                        }
                       else sirina = textWidth;
                    }
                   int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                   int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                   // Centres the padded size on the primary screen. On a 1920×1080 screen, sirina
                   // 150 and visina 20 give the point (851, 496).
                   Location = new Point((screenWidth - (sirina + 68)) / 2, (screenHeight - (visina + 68)) / 2);
                   panel.Height = visina + 51;
                   ClientSize = new Size(sirina + 68, visina + 68);
                }
            get {return msg;}
        }

        public int Vrsta
        {
            set {
		           vrsta = value;
		           // Any value outside 0 to 3 throws here when images is indexed.
		           picVrsta.Image = Udf.GetImageFromResx(images[vrsta]);
		           if (vrsta == 3) 
		            {
                      int sirina = ClientSize.Width;
                      int visina = ClientSize.Height;
                      // Adds 38 pixels of height for the buttons and places them at one fifth and
                      // four fifths of the width.
                      ClientSize = new Size(sirina, visina + 38);
                      btnDa.Left = sirina / 5;
                      btnDa.Visible = true;
                      btnNe.Left = (sirina * 4) / 5 - 70;
                      btnNe.Visible = true;
		            }
		        }
            get { return vrsta; }
        }
        private void Javi_KeyDown(object sender, KeyEventArgs e)
        {
		   Close();
		}
		private void panel_Click(object sender, EventArgs e)
        {
		   Close();
		}
		private void lblPoruka_Click(object sender, EventArgs e)
        {
		   Close();
		}
	}
}
