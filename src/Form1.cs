/*
 * Sets up the station's main window: it hides the mouse cursor, removes the border, sizes the
 * window for the detected platform and hands itself to a MainUi. MainUi builds the screen content
 * only when the Load event calls ShowGui, after the constructor has finished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    public class Form1 : System.Windows.Forms.Form
    {
        private MainUi m_mainui;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.PictureBox pictureBox1;

        public Form1()
        {
            Cursor.Hide();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;

            // These sizes replace the ClientSize set in InitializeComponent, so they must come
            // after it. The PLATFORM_VELNETO platform gets 480 by 640 and the top background
            // color, and every other platform gets 478 by 638 with the default back color.
            if (Utils.GetOCPPlatform() == Utils.Platform.PLATFORM_VELNETO)
            {
                this.Width = 480;
                this.Height = 640;
                this.BackColor = Utils.colorTOP_BACKGROUND;
            }
            else
            {
                this.Width = 478;
                this.Height = 638;
            }
            // MainUi is created here but is only asked to draw from Form1_Load, once the form
            // exists with its final size.
            m_mainui = new MainUi(this, 0);
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            m_mainui.ShowGui();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(341, 205);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ClientSize = new System.Drawing.Size(484, 359);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
