/*
 * Displays a framed message pop-up, titled with the PRINTER string, whose text can be replaced
 * while it is shown. The constructor sizes and places the form and builds the message label. Load
 * then adds the button area and a background picture box sized to the space above the buttons,
 * draws a tiled border into that box's bitmap through DrawFrame, and adds the title label. Any
 * button press is forwarded to subscribers as Button.Printer and reported as activity. Closing
 * disposes the picture box, the button area and the title label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WildfireOcpGui
{
	public class PopUpMessage : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		/// <summary>
		/// Backing delegate for ClickEvent. It is null while nobody has subscribed, which is why
		/// every raise checks it first.
		/// </summary>
		private ButtonEventArgs.ButtonEventHandler m_buttoneventhandler;
        private Control m_controlParent;
        /// <summary>
        /// Vertical offset from the constructor. Load uses it both for the button area and for the
        /// top of the background picture box.
        /// </summary>
        private int m_yOffsetInPixels;
        private ButtonArea m_buttonarea;
        private PictureBox m_pictureboxBack;
        /// <summary>
        /// Prefix of the frame piece resource names. Load sets it before calling DrawFrame, which
        /// appends names such as FrameUL.png to it.
        /// </summary>
        private string m_strResource;
        private Label m_label;
        private Label m_messageLabel;
        private Font m_font;
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
            if ( disposing && m_font != null )
            {
                m_font.Dispose();
                m_font = null;
            }
        }
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // PopupMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpMessage";
            this.Text = "PopUpMessage";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpMessage_Close);
            this.Load += new System.EventHandler(this.PopUpMessage_Load);
            this.ResumeLayout(false);

        }
		public event ButtonEventArgs.ButtonEventHandler ClickEvent
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { m_buttoneventhandler += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { m_buttoneventhandler -= value; }
		}
        public PopUpMessage(Control a_controlParent, int a_iOffset, string a_message)
		{
            InitializeComponent();

            m_controlParent = a_controlParent;
            m_yOffsetInPixels = a_iOffset;
            // SetFrame receives the 402 by 278 size and the offset, but Top and Left are set right
            // after, so the form opens at (33, 157).
            Utils.SetFrame(this, 402, 278, a_iOffset);

            this.Top = 157;
            this.Left = 33;

            m_font = new Font(Settings.GetCurrentFont(), 14, FontStyle.Bold);

            // The message label is built here, before Load, so UpdateMessage works right after
            // construction. Load only raises the label above the picture box.
            m_messageLabel = Utils.CreateLabel(this);
            m_messageLabel.Font = m_font;
            m_messageLabel.Text = a_message;
            Utils.GetTextSize(m_messageLabel);
            m_messageLabel.Bounds = new Rectangle(20, 60, this.Width - 30, 100);
            m_messageLabel.ForeColor = Utils.colorMID_TEXT;
            m_messageLabel.BackColor = Utils.colorMID_BACKGROUND;
        }
        public void UpdateMessage(string a_message)
        {
            m_messageLabel.Text = a_message;
            m_messageLabel.Invalidate();
        }
        private void PopUpMessage_Load(object a_objectSender, EventArgs a_eventargs)
        {

            // The null checks let Load reuse controls that still exist instead of creating
            // duplicates.
            if (m_buttonarea == null)
            {
                m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.CountDownPopUp, m_yOffsetInPixels);
                m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
            }

            if (m_pictureboxBack == null)
            {
                m_pictureboxBack = new PictureBox();
                m_pictureboxBack.Location = new System.Drawing.Point(ClientRectangle.X, m_yOffsetInPixels);
                m_pictureboxBack.Width = this.ClientRectangle.Width;
                // The picture box fills the client area from the offset down, less the button
                // area's height, so the button area has to be created first. Example: a client
                // height of 278, an offset of 0 and an AreaHeight of 60 give a box 218 pixels tall.
                m_pictureboxBack.Height = this.ClientRectangle.Height - m_yOffsetInPixels - m_buttonarea.AreaHeight;
                m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
                // DrawFrame paints into this bitmap, which is why the bitmap matches the box's
                // size.
                m_pictureboxBack.Image = new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);
                Utils.UseParent(ref m_pictureboxBack, this);
                m_pictureboxBack.BringToFront();
            }

            m_strResource = "FramePopUp.";

            // DrawFrame normally creates the title label itself. The block below runs only when
            // DrawFrame returned before reaching its label code, for example when a frame piece
            // failed to load.
            DrawFrame();

            if (m_label == null)
            {
                m_label = Utils.CreateLabel(this);

                m_label.Text = ResourceString.LoadStr("PRINTER");
                m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3,
                    m_pictureboxBack.Top + 4,
                    m_pictureboxBack.Width - 50, 30);
                m_label.BackColor = Color.FromArgb(245, 221, 206);

                m_label.BringToFront();
            }

            // The picture box was brought to front above, so the message label has to be raised
            // again or the box would hide it.
            m_messageLabel.BringToFront();
        }
        private void PopUpMessage_Close(object sender, CancelEventArgs e)
        {
            // Releases only what Load created. The fields are nulled so a later Load would
            // build them afresh.
            if (m_pictureboxBack != null)
            {
                if (m_pictureboxBack.Image != null)
                {
                    m_pictureboxBack.Image.Dispose();
                }
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
            }
            if (m_buttonarea != null)
            {
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }

            if (m_label != null)
            {
                m_label.Dispose();
                m_label = null;
            }
        }
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            // Which button was pressed is ignored: subscribers always get Button.Printer, and the
            // press is then reported through Send.ActivityNotification.
            if (m_buttoneventhandler != null)
            {
                m_buttoneventhandler(this, new ButtonEventArgs(Utils.Button.Printer));
            }
            Send.ActivityNotification();
        }
        private void CenterText(ref Label a_label, int a_centerX, int a_centerY)
        {
            Size size = Utils.GetTextSize(a_label);
            a_label.Left = a_centerX - (size.Width / 2);
            a_label.Top = a_centerY - (size.Height / 2);
            a_label.Width = size.Width + 10;
            a_label.Height = size.Height;
        }

        /// <summary>
        /// Paints a border into the picture box's bitmap from eight resource pieces: the edges are
        /// tiled first, then the four corners are drawn over the tile ends. It returns without
        /// drawing when the bitmap is missing, the box has no height, or any piece fails to load.
        /// On every path the pieces and the Graphics are disposed in finally.
        /// </summary>
        private void DrawFrame()
        {
            if (m_pictureboxBack.Image == null)
            {
                return;
            }
            if (m_pictureboxBack.Height <= 0)
            {
                return;
            }
            int iWidth;
            int iHeight;
            int iUsed;
            int iLoop;
            int x;
            int y;
            int i;

            Bitmap bitmapUL = null;
            Bitmap bitmapUR = null;
            Bitmap bitmapLL = null;
            Bitmap bitmapLR = null;
            Bitmap bitmapTop = null;
            Bitmap bitmapBottom = null;
            Bitmap bitmapLeft = null;
            Bitmap bitmapRight = null;
            Graphics g = null;
            System.Drawing.Imaging.ImageAttributes imageAttributes = null;

            try
            {
                bitmapUL = Utils.GetGraphic(m_strResource + "FrameUL.png",
                    Utils.TransparentPixel.None);
                bitmapUR = Utils.GetGraphic(m_strResource + "FrameUR.png",
                    Utils.TransparentPixel.None);
                bitmapLL = Utils.GetGraphic(m_strResource + "FrameLL.png",
                    Utils.TransparentPixel.None);
                bitmapLR = Utils.GetGraphic(m_strResource + "FrameLR.png",
                    Utils.TransparentPixel.None);
                bitmapTop = Utils.GetGraphic(m_strResource + "FrameTop.png",
                    Utils.TransparentPixel.None);
                bitmapBottom = Utils.GetGraphic(m_strResource + "FrameBottom.png",
                    Utils.TransparentPixel.None);
                bitmapLeft = Utils.GetGraphic(m_strResource + "FrameLeft.png",
                    Utils.TransparentPixel.None);
                bitmapRight = Utils.GetGraphic(m_strResource + "FrameRight.png",
                    Utils.TransparentPixel.None);
                if (bitmapUL == null || bitmapUR == null || bitmapLL == null || bitmapLR == null
                    || bitmapTop == null || bitmapBottom == null
                    || bitmapLeft == null || bitmapRight == null)
                {
                    return;
                }

                g = Graphics.FromImage(m_pictureboxBack.Image);
                using (SolidBrush brush = new SolidBrush(Utils.colorMID_BACKGROUND))
                {
                    g.FillRectangle(brush,
                        0, 0, m_pictureboxBack.Image.Width, m_pictureboxBack.Image.Height);
                }
                // Spans between the corners: iWidth (top edge) and iHeight (bottom edge) are
                // horizontal, and iUsed (left edge) and iLoop (right edge) are vertical.
                iWidth = m_pictureboxBack.Width - bitmapUL.Width - bitmapUR.Width;
                iHeight = m_pictureboxBack.Width - bitmapLL.Width - bitmapLR.Width;
                iUsed = m_pictureboxBack.Height - bitmapUL.Height - bitmapLL.Height;
                iLoop = m_pictureboxBack.Height - bitmapUR.Height - bitmapLR.Height;

                x = bitmapUL.Width;
                // Each loop runs from 0 through the quotient, so one extra tile covers the
                // remainder. Example: a 300-pixel span with 64-pixel tiles gives 300 / 64 = 4 and
                // draws 5 tiles over 320 pixels; the 20 pixels of overrun land under the corner
                // drawn later.
                iWidth /= bitmapTop.Width;  // # of times to loop (not # of pixels across)
                for (i = 0; i <= iWidth; i++)
                {
                    g.DrawImage(bitmapTop, x, 0);
                    x += bitmapTop.Width;
                }

                y = bitmapUL.Height;
                iUsed /= bitmapLeft.Height; // # of times to loop (not # of pixels down)
                for (i = 0; i <= iUsed; i++)
                {
                    g.DrawImage(bitmapLeft, 0, y);
                    y += bitmapLeft.Height;
                }

                y = bitmapUR.Height;
                iLoop /= bitmapRight.Height;    // # of times to loop (not # of pixels down)
                for (i = 0; i <= iLoop; i++)
                {
                    g.DrawImage(bitmapRight, m_pictureboxBack.Image.Width - bitmapRight.Width, y);
                    y += bitmapRight.Height;
                }

                x = bitmapLL.Width; // # of pixels to start looping at
                iHeight /= bitmapBottom.Width;
                for (i = 0; i <= iHeight; i++)
                {
                    g.DrawImage(bitmapBottom, x, m_pictureboxBack.Image.Height - bitmapBottom.Height);
                    x += bitmapBottom.Width;
                }

                //Corners
                imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                Rectangle rect = new Rectangle(0, 0, bitmapUL.Width, bitmapUL.Height);
                // The left corners treat the colour (44, 59, 85) as transparent and the right
                // corners treat white as transparent, so those pixels let the fill and tiles
                // beneath show through. One ImageAttributes is shared by all four corners, so its
                // key is switched before each one.
                imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                g.DrawImage(bitmapUL, rect, 0, 0, bitmapUL.Width, bitmapUL.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.SetColorKey(Color.White, Color.White);
                rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapUR.Width, 0, bitmapUR.Width, bitmapUR.Height);
                g.DrawImage(bitmapUR, rect, 0, 0, bitmapUR.Width, bitmapUR.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                rect = new Rectangle(0, m_pictureboxBack.Image.Height - bitmapLL.Height, bitmapLL.Width, bitmapLL.Height);
                g.DrawImage(bitmapLL, rect, 0, 0, bitmapLL.Width, bitmapLL.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.SetColorKey(Color.White, Color.White);
                rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapLR.Width,
                    m_pictureboxBack.Image.Height - bitmapLR.Height, bitmapLR.Width, bitmapLR.Height);
                g.DrawImage(bitmapLR, rect, 0, 0, bitmapLR.Width, bitmapLR.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);

            }
            finally
            {
                // Also runs on the early return, releasing whichever pieces were loaded before one
                // came back null.
                if (g != null)
                {
                    g.Dispose();
                }
                if (imageAttributes != null)
                {
                    imageAttributes.Dispose();
                }
                if (bitmapRight != null)
                {
                    bitmapRight.Dispose();
                }
                if (bitmapLeft != null)
                {
                    bitmapLeft.Dispose();
                }
                if (bitmapBottom != null)
                {
                    bitmapBottom.Dispose();
                }
                if (bitmapTop != null)
                {
                    bitmapTop.Dispose();
                }
                if (bitmapLR != null)
                {
                    bitmapLR.Dispose();
                }
                if (bitmapLL != null)
                {
                    bitmapLL.Dispose();
                }
                if (bitmapUR != null)
                {
                    bitmapUR.Dispose();
                }
                if (bitmapUL != null)
                {
                    bitmapUL.Dispose();
                }
            }
            // Creates the title label on the first complete draw. It sits at the picture box's
            // top-left plus (3, 4), is 50 pixels narrower than the box and is 30 pixels tall.
            if (m_label == null)
            {
                m_label = Utils.CreateLabel(this);

                m_label.Text = ResourceString.LoadStr("PRINTER");
                m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3,
                    m_pictureboxBack.Top + 4,
                    m_pictureboxBack.Width - 50, 30);
                m_label.BackColor = Color.FromArgb(245, 221, 206);
            }

            m_label.BringToFront();    // Title...

        }

        /// <summary>
        /// Skips the default background erase entirely, so the picture box, the button area and the
        /// labels must cover the visible area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        { 
            return; 
        }
    }
}
