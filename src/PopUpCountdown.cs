/*
 * Shows a framed power-saver warning pop-up, centred over a parent control, with a large seconds
 * countdown and, for message type 1, an extra printer-removal message. The constructor positions
 * the form and builds the count label (and message label); the Load handler then adds the button
 * area, the framed background and the title, and starts a one-second timer that decrements the
 * count. Pressing the button raises ClickEvent, sends an activity notification and closes the
 * form, and the Closing handler stops the timer and disposes the child controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace WildfireOcpGui
{
    /// <summary>
    /// Power saver countdown pop-up
    /// </summary>
    public class PopUpCountdown : Form
    {
        //  var
        private Timer m_timer = new Timer();
        /// <summary>
        /// Seconds left on the countdown, shown as ":59" at first; SetTimout can lower it and each
        /// timer tick decrements it until it reaches zero.
        /// </summary>
        private int m_alarmCounter = 59;
        private System.Windows.Forms.Control m_controlParent;
        /// <summary>
        /// Vertical offset passed to Utils.SetFrame and ButtonArea, and used as the top of the
        /// background picture box.
        /// </summary>
        private int m_yOffsetInPixels;
        /// <summary>
        /// Selects the layout: 0 shows only the count, 1 adds the printer-removal message under it;
        /// the constructor builds the count label only for these two values.
        /// </summary>
        private uint m_messageType;

        // control
        private ButtonArea m_buttonarea;
        private PictureBox m_pictureboxBack;
        /// <summary>
        /// Prefix joined to the frame graphic names that DrawFrame loads, set in the Load handler
        /// before DrawFrame runs.
        /// </summary>
        private String m_strResource;
        private Label m_label;
        private Label m_countLabel;
        private Label m_messageLabel;
        private Font m_font;
        /// <summary>
        /// How far above the vertical centre the count label sits (20 or 40), reused every time the
        /// label is re-centred.
        /// </summary>
        private int m_countYOffset;

        private System.ComponentModel.IContainer components;

        // window event handlers
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpCountdown";
            this.Text = "PopUpCountdown";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpCountdown_Close);
            this.Load += new System.EventHandler(this.PopUpCountdown_Load);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The count label is built here, before Load, so SetTimout can be called between
        /// construction and showing the form.
        /// </summary>
        public PopUpCountdown(System.Windows.Forms.Control a_controlParent, int a_iOffset, uint a_messageType)
        {
            //
            // Required for Windows Forms Designer support
            //
            InitializeComponent();

            m_controlParent = a_controlParent;
            m_yOffsetInPixels = a_iOffset;
            m_messageType = a_messageType;

            Utils.SetFrame(this, 402, 278, a_iOffset);

            // Centres the pop-up on the parent, e.g. a 640 by 480 parent gives Left = 320 - 201 =
            // 119 and Top = (480 - 315) / 2 = 82.
            this.Top = (m_controlParent.Height - 315) / 2;
            this.Left = (m_controlParent.Width / 2) - (402 / 2);

            // Depending on the message mode, create a different background
            if (m_messageType == 0)
            {
                m_font = new System.Drawing.Font(Settings.GetCurrentFont(), 50, FontStyle.Bold);
                m_countLabel = Utils.CreateLabel(this);
                m_countLabel.Font = m_font;
                m_countLabel.Text = ":" + m_alarmCounter.ToString();
                Size textSize = Utils.GetTextSize(m_countLabel);
                m_countYOffset = 20;
                // Centres the text horizontally and lifts it 20 px above centre; for example a 402
                // by 278 form and an 80 by 60 text size give x = 201 - 40 = 161 and y = 139 - 30 -
                // 20 = 89.
                m_countLabel.Bounds = new Rectangle(this.Width / 2 - textSize.Width / 2, this.Height / 2 - textSize.Height / 2 - m_countYOffset, textSize.Width, textSize.Height);
                m_countLabel.ForeColor = Utils.colorMID_TEXT;
                m_countLabel.BackColor = Utils.colorMID_BACKGROUND;
            }
            else if (1 == m_messageType)
            {
                m_font = new System.Drawing.Font(Settings.GetCurrentFont(), 50, FontStyle.Bold);
                m_countLabel = Utils.CreateLabel(this);
                m_countLabel.Font = m_font;
                m_countLabel.Text = ":" + m_alarmCounter.ToString();
                Size textSize = Utils.GetTextSize(m_countLabel);
                // Lifted higher than in type 0 so the message label, which starts at the count
                // label's bottom, still fits inside the frame.
                m_countYOffset = 40;
                m_countLabel.Bounds = new Rectangle(this.Width / 2 - textSize.Width / 2, this.Height / 2 - textSize.Height / 2 - m_countYOffset, textSize.Width, textSize.Height);
                m_countLabel.ForeColor = Utils.colorMID_TEXT;
                m_countLabel.BackColor = Utils.colorMID_BACKGROUND;

                m_messageLabel = Utils.CreateLabel(this);
                m_messageLabel.Font = new System.Drawing.Font(Settings.GetCurrentFont(), 14, FontStyle.Bold);
                m_messageLabel.Text = ResourceString.LoadStr("PRINTER_REMOVE");
                textSize = Utils.GetTextSize(m_messageLabel);
                // Spans the form width less 10 px on each side, 70 px tall, directly below the
                // count.
                m_messageLabel.Bounds = new Rectangle(10, m_countLabel.Bottom, this.Width - 20, 70);
                m_messageLabel.ForeColor = Utils.colorMID_TEXT;
                m_messageLabel.BackColor = Utils.colorMID_BACKGROUND;
            }
        }

        /// <summary>
        /// Only values below 60 are taken; anything larger keeps the current count, so 30 shows
        /// ":30" while 90 leaves ":59". The label is re-centred because the text width changes.
        /// </summary>
        public void SetTimout(short timeout)
        {
            // Enforce max timeout
            if (timeout < 60)
            {
                m_alarmCounter = timeout;   
            }

            m_countLabel.Text = ":" + m_alarmCounter.ToString();
            Size textSize = Utils.GetTextSize(m_countLabel);
            m_countLabel.Bounds = new Rectangle(this.Width / 2 - textSize.Width / 2, this.Height / 2 - textSize.Height / 2 - m_countYOffset, textSize.Width, textSize.Height);
        }

        /// <summary>
        /// Runs once a second; at zero it stops decrementing and leaves ":0" showing. Re-centring
        /// is needed because ":10" becomes the narrower ":9".
        /// </summary>
        private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            if (m_alarmCounter != 0)
            {
                m_alarmCounter--;
                m_countLabel.Text = ":" + m_alarmCounter.ToString();
                Size textSize = Utils.GetTextSize(m_countLabel);
                m_countLabel.Bounds = new Rectangle(this.Width / 2 - textSize.Width / 2, this.Height / 2 - textSize.Height / 2 - m_countYOffset, textSize.Width, textSize.Height);
            }
        }

        /// <summary>
        /// Order matters: the button area must exist first because the background height subtracts
        /// its AreaHeight, and the background must exist before DrawFrame and the title label use
        /// it. The null checks keep a repeated Load from duplicating these controls.
        /// </summary>
        private void PopUpCountdown_Load(object a_objectSender, EventArgs a_eventargs)
        {
            // button area
            if (m_buttonarea == null)
            {
                m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.CountDownPopUp, m_yOffsetInPixels);
                m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
            }

            // background
            if (m_pictureboxBack == null)
            {
                m_pictureboxBack = new PictureBox();
                m_pictureboxBack.Location = new System.Drawing.Point(ClientRectangle.X, m_yOffsetInPixels);
                m_pictureboxBack.Width = this.ClientRectangle.Width;
                m_pictureboxBack.Height = this.ClientRectangle.Height - m_buttonarea.AreaHeight;
                m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
                // Blank bitmap sized to the picture box; it is the canvas DrawFrame paints on, and
                // DrawFrame does nothing without it.
                m_pictureboxBack.Image = new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);
                Utils.UseParent(ref m_pictureboxBack, this);
                m_pictureboxBack.BringToFront();
            }

            m_strResource = "FramePopUp.";
            DrawFrame();

            // Normally DrawFrame has already created the title; this covers the case where
            // DrawFrame returned early, for example when a frame graphic failed to load.
            if (m_label == null)
            {
                m_label = Utils.CreateLabel(this);
                m_label.Text = ResourceString.LoadStr("POWER_SAVER");
                m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
                m_label.BackColor = Color.FromArgb(245, 221, 206);
                m_label.BringToFront();
            }

            // The count and message labels were created in the constructor, before the background,
            // so they must be raised above it to stay visible.
            m_countLabel.BringToFront();

            if (m_messageLabel != null)
                m_messageLabel.BringToFront();

            // Setup a timer.
            // Tick is called when the Interval has elapsed since the
            // last Tick.

            m_timer.Tick += new EventHandler(TimerEventProcessor);
            // 1000 ms gives one decrement per second, so a count of 59 reaches zero after 59
            // ticks.
            m_timer.Interval = 1000;
            m_timer.Enabled = true;
        }

        /// <summary>
        /// Runs on Close; the timer is disabled before disposal so no tick touches the disposed
        /// count label. Each field is nulled after disposal so a second close skips it.
        /// </summary>
        private void PopUpCountdown_Close(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_timer != null)
            {
                m_timer.Enabled = false;
                m_timer.Dispose();
                m_timer = null;
            }
            if (m_pictureboxBack != null)
            {
                Image imageBack = m_pictureboxBack.Image;
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
                if (imageBack != null)
                {
                    imageBack.Dispose();
                }
            }
            if (m_buttonarea != null)
            {
                // Unsubscribed before disposal so the disposed button area keeps no reference back
                // to this form.
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }
            if (m_label != null)
            {
                m_label.Dispose();
                m_label = null;
            }

            if (m_messageLabel != null)
            {
                Font messageFont = m_messageLabel.Font;
                m_messageLabel.Dispose();
                m_messageLabel = null;
                if (messageFont != null)
                {
                    messageFont.Dispose();
                }
            }

            if (m_countLabel != null)
            {
                m_countLabel.Dispose();
                m_countLabel = null;
            }

            if (m_font != null)
            {
                m_font.Dispose();
                m_font = null;
            }
        }

        /// <summary>
        /// Whatever button was pressed, listeners always receive EnergyStar. The event is raised
        /// before Close so listeners run while the form and its controls still exist.
        /// </summary>
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            if (ClickEvent != null)
            {
                ClickEvent(this, new ButtonEventArgs(Utils.Button.EnergyStar));
            }
            Send.ActivityNotification();
            Close();
        }

        /// <summary>
        /// Forwards as Select, but OnClickButton ignores the arguments, so the result is the same
        /// as a button press.
        /// </summary>
        private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
        {
            OnClickButton(a_objectSender, new ButtonEventArgs(Utils.Button.Select));
        }

        private void OnClick(object a_objectSender, EventArgs a_eventargs)
        {
            if (a_objectSender == null)
            {
                return;
            }
        }

        /// <summary>
        /// Places the label so its text is centred on the given point and adds 10 px to the width
        /// past the measured text.
        /// </summary>
        private void CenterText(ref Label a_label, int a_centerX, int a_centerY)
        {
            Size textSize = Utils.GetTextSize(a_label);
            a_label.Left = a_centerX - textSize.Width / 2;
            a_label.Top = a_centerY - textSize.Height / 2;
            a_label.Width = textSize.Width + 10;
            a_label.Height = textSize.Height;
        }

        /// <summary>
        /// Paints the frame into the background bitmap: a background fill, then tiled edges, then
        /// the corners last so they cover any edge tile that runs past the ends. It returns without
        /// drawing if the bitmap is missing, if the height is not positive (button area as tall as
        /// the client area) or if any of the eight graphics fails to load.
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

            using (Bitmap bitmapUL = Utils.GetGraphic(m_strResource + "FrameUL.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapUR = Utils.GetGraphic(m_strResource + "FrameUR.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapLL = Utils.GetGraphic(m_strResource + "FrameLL.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapLR = Utils.GetGraphic(m_strResource + "FrameLR.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapTop = Utils.GetGraphic(m_strResource + "FrameTop.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapBottom = Utils.GetGraphic(m_strResource + "FrameBottom.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapLeft = Utils.GetGraphic(m_strResource + "FrameLeft.png", Utils.TransparentPixel.None))
            using (Bitmap bitmapRight = Utils.GetGraphic(m_strResource + "FrameRight.png", Utils.TransparentPixel.None))
            {
                if (bitmapUL == null || bitmapUR == null || bitmapLL == null || bitmapLR == null || bitmapTop == null || bitmapBottom == null
                    || bitmapLeft == null || bitmapRight == null)
                {
                    return;
                }

                using (Graphics g = Graphics.FromImage(m_pictureboxBack.Image))
                {
                    int iFillX;
                    int iFillY;

                    // fill with background color
                    using (SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND))
                    {
                        g.FillRectangle(brushBack, 0, 0, m_pictureboxBack.Image.Width,
                            m_pictureboxBack.Image.Height);
                    }

                    // Top and bottom
                    iFillX = m_pictureboxBack.Width - bitmapUL.Width - bitmapUR.Width;
                    int iBottomFillX = m_pictureboxBack.Width - bitmapLL.Width - bitmapLR.Width;

                    iFillY = m_pictureboxBack.Height - bitmapUL.Height - bitmapLL.Height;
                    int iRightFillY = m_pictureboxBack.Height - bitmapUR.Height - bitmapLR.Height;
                    int iOrigin;

                    iOrigin = bitmapUL.Width;
                    // Integer division gives the whole tiles that fit, and the inclusive loop
                    // draws one more; e.g. width 100, corners 10 each and a 20 px tile give 80 /
                    // 20 = 4, so five tiles at x = 10 to 90. The last one overlaps the corner
                    // space and is covered by the corner drawn after it.
                    iFillX /= bitmapTop.Width;
                    for (int i = 0; i <= iFillX; i++)
                    {
                        g.DrawImage(bitmapTop, iOrigin, 0);
                        iOrigin += bitmapTop.Width;
                    }

                    // Left and Right
                    iOrigin = bitmapUL.Height;
                    iFillY /= bitmapLeft.Height;
                    for (int i = 0; i <= iFillY; i++)
                    {
                        g.DrawImage(bitmapLeft, 0, iOrigin);
                        iOrigin += bitmapLeft.Height;
                    }
                    iOrigin = bitmapUR.Height;
                    iRightFillY /= bitmapRight.Height;
                    for (int i = 0; i <= iRightFillY; i++)
                    {
                        // The right edge is anchored to the bitmap width less its own width,
                        // starting below the upper-right corner.
                        g.DrawImage(bitmapRight, m_pictureboxBack.Image.Width - bitmapRight.Width, iOrigin);
                        iOrigin += bitmapRight.Height;
                    }

                    iOrigin = bitmapLL.Width;
                    iBottomFillX /= bitmapBottom.Width;
                    for (int i = 0; i <= iBottomFillX; i++)
                    {
                        // The bottom edge is anchored to the bitmap height less its own height and
                        // starts after the lower-left corner.
                        g.DrawImage(bitmapBottom, iOrigin, m_pictureboxBack.Image.Height - bitmapBottom.Height);
                        iOrigin += bitmapBottom.Width;
                    }

                    // Corners
                    ImageAttributes attr = new ImageAttributes();
                    Rectangle rect = new System.Drawing.Rectangle(0, 0, bitmapUL.Width, bitmapUL.Height);
                    // The one ImageAttributes is reused for all four corners, so the colour key is
                    // reset before each draw: the left corners treat this exact colour as
                    // transparent and the right corners treat white as transparent.
                    attr.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                    g.DrawImage(bitmapUL, rect, 0, 0, bitmapUL.Width, bitmapUL.Height, System.Drawing.GraphicsUnit.Pixel, attr);

                    attr.SetColorKey(Color.White, Color.White);
                    rect = new System.Drawing.Rectangle(m_pictureboxBack.Image.Width - bitmapUR.Width, 0, bitmapUR.Width, bitmapUR.Height);
                    g.DrawImage(bitmapUR, rect, 0, 0, bitmapUR.Width, bitmapUR.Height, System.Drawing.GraphicsUnit.Pixel, attr);

                    attr.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                    rect = new System.Drawing.Rectangle(0, m_pictureboxBack.Image.Height - bitmapLL.Height, bitmapLL.Width, bitmapLL.Height);
                    g.DrawImage(bitmapLL, rect, 0, 0, bitmapLL.Width, bitmapLL.Height, System.Drawing.GraphicsUnit.Pixel, attr);

                    attr.SetColorKey(Color.White, Color.White);
                    rect = new System.Drawing.Rectangle(m_pictureboxBack.Image.Width - bitmapLR.Width, m_pictureboxBack.Image.Height - bitmapLR.Height, bitmapLR.Width, bitmapLR.Height);
                    g.DrawImage(bitmapLR, rect, 0, 0, bitmapLR.Width, bitmapLR.Height, System.Drawing.GraphicsUnit.Pixel, attr);
                }

                // Creates the title label if it does not exist yet, using the same text, bounds
                // and colour as the Load handler, and brings it above the freshly painted
                // background.
                if (m_label == null)
                {
                    m_label = Utils.CreateLabel(this);
                    m_label.Text = ResourceString.LoadStr("POWER_SAVER");
                    m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
                    m_label.BackColor = Color.FromArgb(245, 221, 206);
                }
                m_label.BringToFront();
            }
        }
        /// <summary>
        /// Left empty so the form fill is not painted under the background picture box, which draws
        /// the fill itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // skip default behavior of painting the background color.
            // do nothing here....
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
    }
}
