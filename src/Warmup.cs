/*
 * Shows a framed pop-up progress panel that the owner drives for a download, a self-test or a lamp
 * warm-up. On Load it builds a picture box with a tiled frame bitmap and a title label, and every
 * SetPercentage repaints a gradient bar into the picture box image with the frame laid on top.
 * StartTimer counts the given duration down once a second and pushes the derived percentage, and
 * OnComplete stops the timer and writes a success or failure message over the bar. Cancel presses
 * and the lamp warm-up timeout go to the owner through ClickEvent. Closing disposes the controls
 * and bitmaps, so no drawing call may follow it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;

namespace WildfireOcpGui
{
    /**
	 * @class DownloadProgress
	 * @brief The DownloadProgress class displays a progress bar for download, self test or lamp warm-up
	 */
    public class DownloadProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Values for the a_progressBarType constructor argument. Only type 3 gets a Cancel button
        /// area, a taller panel and the timeout event, while type 4 draws like a warm-up bar
        /// without them.
        /// </summary>
        public const int iSELF_TEST_BAR = 1;
        public const int iDOWNLOAD_BAR = 2;
        public const int iLAMP_WARMUP_BAR = 3;
        public const int iLAMP_WARMUP_BAR_NO_CANCEL = 4;

        /// <summary>
        /// The unfilled part of the bar fades from m_leftColor to this color, and the filled part
        /// is solid m_leftColor.
        /// </summary>
        Color m_rightColor = Utils.colorMID_BACKGROUND;
        Color m_leftColor = Utils.colorMID_TEXT;
        /// <summary>
        /// The frame overlay is drawn with this color keyed out. DrawFrame fills its bitmap with
        /// white before tiling, so the untouched interior lets the bar show through.
        /// </summary>
        Color m_frameDropoutColor = Color.White;

        /// <summary>
        /// Event handler for button presses
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;
        Control m_controlParent;
        int m_yOffsetInPixels;
        PictureBox m_pictureboxBack;
        ButtonArea m_buttonarea;
        string m_strResource;
        Label m_label;
        /// <summary>
        /// The timer only repaints when m_percentDownload rises above m_lastPercentDownload, so the
        /// bar never steps backwards except on an explicit reset.
        /// </summary>
        int m_percentDownload;
        int m_lastPercentDownload;
        System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Starts at m_durationInSeconds and falls by one per tick until it reaches -1, which marks
        /// the time as up.
        /// </summary>
        int m_countdownCounter;
        int m_durationInSeconds;         // duration in seconds
        Font m_font = new Font(Settings.GetCurrentFont(), 16, FontStyle.Bold);
        string m_titleString;
        string m_CompleteString;
        int m_progressBarType = iDOWNLOAD_BAR;
        Bitmap m_bitmapOverlay;
        /// <summary>
        /// Height of the top edge tile, set by DrawFrame and used to centre the completion text
        /// below it. It stays 0 until the frame has been built.
        /// </summary>
        int m_topBarHeight;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.MainMenu mainMenu1;

        public DownloadProgress(Control a_controlParent, Int32 a_iOffset, Int32 a_durationInSeconds, Int32 a_progressBarType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_controlParent = a_controlParent;
            m_yOffsetInPixels = a_iOffset;
            m_durationInSeconds = a_durationInSeconds;
            m_countdownCounter = m_durationInSeconds;
            m_progressBarType = a_progressBarType;

            // The lamp warm-up bar with Cancel is 210 pixels tall at Top 210. Every other type is
            // 157 tall at Top 236, and all types sit at Left 33.
            if (iLAMP_WARMUP_BAR == m_progressBarType)
            {
                Utils.SetFrame(this, 402, 210, a_iOffset);
                Top = 210; // Y offset 
            }
            else
            {
                Utils.SetFrame(this, 402, 157, a_iOffset);
                Top = 236; // Y offset 
            }
            Left = 33;  // X offset 
        }

        /// <summary>
        /// Stops the countdown and sets m_CompleteString, which CreateBackground draws centred over
        /// a full bar. A failed download shows DOWNLOAD_FAILED and every other failed type shows
        /// SELF_TEST_FAILED. On failure the label is rewritten after the full bar is drawn, so it
        /// shows the last percentage the timer reached instead of 100%. It needs Load to have run,
        /// because SetPercentage uses the picture box.
        /// </summary>
        public void OnComplete(bool a_isSuccess)
        {
            m_timer.Enabled = false;
            if (a_isSuccess)
            {
                if (iDOWNLOAD_BAR == m_progressBarType)
                {
                    m_CompleteString = ResourceString.LoadStr("DOWNLOAD_SUCCESS");
                }
                else if (iSELF_TEST_BAR == m_progressBarType)
                {
                    m_CompleteString = ResourceString.LoadStr("SELF_TEST_SUCCEEDED");
                }
                else
                {
                    m_CompleteString = ResourceString.LoadStr("LAMP_READY");
                }
                SetPercentage(100);
            }
            else
            {
                if (iDOWNLOAD_BAR == m_progressBarType)
                {
                    m_CompleteString = ResourceString.LoadStr("DOWNLOAD_FAILED");
                }
                else
                {
                    m_CompleteString = ResourceString.LoadStr("SELF_TEST_FAILED");
                }
                SetPercentage(100);
                if (null != m_label)
                {
                    m_label.Text = m_titleString + " " + m_lastPercentDownload.ToString() + "%";
                    m_label.Invalidate();
                    m_label.BringToFront();

                }
            }
        }

        /// <summary>
        /// Redraws the bar image and then brings the picture box and label to the front, so the
        /// label stays above the picture box. The picture box is dereferenced without a check, so
        /// this throws if it is called before Load or after Closing.
        /// </summary>
        public void SetPercentage(Int32 a_percentComplete)
        {
            CreateBackground(a_percentComplete);
            m_pictureboxBack.Invalidate();
            m_pictureboxBack.BringToFront();
            if (null != m_label)
            {
                m_label.Text = m_titleString + " " + a_percentComplete.ToString() + "%";
                m_label.Invalidate();
                m_label.BringToFront();
            }
        }

        /// <summary>
        /// Ticks every 1000 ms on the UI thread through the Windows Forms timer. Call it after
        /// Load, since each tick may call SetPercentage.
        /// </summary>
        public void StartTimer()
        {
            m_timer.Tick += new System.EventHandler(ProgTimerEventProcessor);
            m_timer.Interval = 1000; // You can specify the interval time.
            m_timer.Enabled = true; // Enable the timer
        }

        /// <summary>
        /// With a duration of 10, the counter runs 10, 9 ... 0, and the percentage is 0, 10 ...
        /// 100, since 100 - 100*9/10 = 10. The tick that finds the counter at -1 is the time-up
        /// tick, the 12th after StartTimer. A duration of zero or less makes every tick do nothing.
        /// </summary>
        public void ProgTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            if (0 < m_durationInSeconds)
            {
                m_percentDownload = 100 - (100 * Math.Max(m_countdownCounter, 0)) / m_durationInSeconds;
                if (m_percentDownload > m_lastPercentDownload)
                {
                    m_lastPercentDownload = m_percentDownload;
                    SetPercentage(m_percentDownload);
                }
                // For the lamp warm-up type the counter is left at -1 here, so the time-up branch
                // runs again on every later tick until the owner stops the timer or closes the
                // form.
                if (m_countdownCounter > -1)
                {
                    m_countdownCounter = m_countdownCounter - 1;
                }
                else // times up
                {
                    if (iLAMP_WARMUP_BAR == m_progressBarType)
                    {
                        if (null != ClickEvent)
                        {
                            ClickEvent(this, new ButtonEventArgs(Utils.Button.TimeoutLampWarmup));
                        }
                        Send.ImageCalibration(true); // possible fail
                    }
                    else
                    {
                        // For every type except lamp warm-up the countdown restarts and the bar
                        // drops back to 0%. The bar keeps cycling until OnComplete disables the
                        // timer.
                        m_countdownCounter = m_durationInSeconds;
                        m_lastPercentDownload = 0;
                        SetPercentage(0);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the panel contents once, and the null checks keep a repeated Load from stacking
        /// duplicates. The ButtonArea is added only for type 3, and its height is taken off the
        /// picture box so the box ends above the buttons. The frame bitmap is sized to the picture
        /// box, and the label is inset 3 and 4 pixels, 50 pixels narrower and 30 tall.
        /// SetPercentage(0) draws the first empty bar.
        /// </summary>
        void DownloadProgress_Load(object a_objectSender, EventArgs a_eventargs)
        {
            Int32 iTopBarHeight = 0;
            m_strResource = "FramePopUp.";
            if (iLAMP_WARMUP_BAR == m_progressBarType)
            {
                if (null == m_buttonarea)
                {
                    m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.CountDownPopUp, m_yOffsetInPixels);
                    m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    iTopBarHeight = m_buttonarea.AreaHeight;
                }
            }
            if (null == m_pictureboxBack)
            {
                m_pictureboxBack = new PictureBox();
                m_pictureboxBack.Location = new System.Drawing.Point(ClientRectangle.X, m_yOffsetInPixels);
                m_pictureboxBack.Width = ClientRectangle.Width;
                m_pictureboxBack.Height = ClientRectangle.Height - iTopBarHeight;
                m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
                m_pictureboxBack.Image = new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);
                Utils.UseParent(ref m_pictureboxBack, this);
                m_pictureboxBack.BringToFront();
            }
            if ((null == m_bitmapOverlay) && (null != m_pictureboxBack))
            {
                m_bitmapOverlay = DrawFrame(m_pictureboxBack.Width, m_pictureboxBack.Height);
            }
            // create title
            if (iDOWNLOAD_BAR == m_progressBarType)
            {
                m_titleString = ResourceString.LoadStr("DOWNLOADING");
            }
            else if (iSELF_TEST_BAR == m_progressBarType)
            {
                m_titleString = ResourceString.LoadStr("SELF_TEST");
            }
            else
            {
                m_titleString = ResourceString.LoadStr("LAMP_WARM_UP");
            }

            // force frame to the front
            m_pictureboxBack.BringToFront();
            if (null == m_label)
            {
                m_label = Utils.CreateLabel(this);
                m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
                m_label.BackColor = Color.FromArgb(245, 221, 206);
                m_label.Text = m_titleString + " " + m_percentDownload.ToString() + "%";
                m_label.BringToFront();
            }
            SetPercentage(0);
        }

        /// <summary>
        /// Stops and disposes the timer first so no tick can draw into controls disposed below.
        /// Every field is then set to null, so a later SetPercentage fails.
        /// </summary>
        void DownloadProgress_Close(object sender, CancelEventArgs e)
        {
            if (null != m_timer)
            {
                m_timer.Enabled = false;
                m_timer.Dispose();
                m_timer = null;
            }
            if (null != m_buttonarea)
            {
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }
            if (null != m_pictureboxBack)
            {
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
            }
            if (null != m_label)
            {
                m_label.Dispose();
                m_label = null;
            }
            if (null != m_bitmapOverlay)
            {
                m_bitmapOverlay.Dispose();
                m_bitmapOverlay = null;
            }
        }

        /// <summary>
        /// Only Cancel from the ButtonArea is forwarded, renamed to CancelLampWarmup. Other buttons
        /// are ignored.
        /// </summary>
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            Utils.Button buttonFlag = a_buttoneventargs.Button;
            if (buttonFlag == Utils.Button.Cancel)
            {
                if (null != ClickEvent)
                {
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.CancelLampWarmup));
                }
            }
        }

        /// <summary>
        /// Repaints the whole picture box image in three layers: the bar, the frame overlay and the
        /// completion text. With a 400-pixel width at 25%, iBarPixel is 25*400/100 = 100. Pixels 0
        /// to 100 are filled solid with m_leftColor, and 100 to 400 fade from m_leftColor to
        /// m_rightColor. The frame is then drawn over both with white made transparent.
        /// </summary>
        private void CreateBackground(int a_percentComplete)
        {
            Int32 iWidth;
            Int32 iHeight;
            Int32 iBarPixel;
            Rectangle rectangleTemp;

            rectangleTemp = m_pictureboxBack.Bounds;
            iWidth = rectangleTemp.Width;
            iHeight = m_pictureboxBack.Bounds.Height;
            iBarPixel = 0;
            if ((0 <= a_percentComplete) && (a_percentComplete <= 100))
            {
                // Multiplying before dividing keeps the integer result exact for whole
                // percentages, for example 33*402/100 = 132.
                iBarPixel = a_percentComplete * iWidth / 100;
                if (null == m_pictureboxBack.Image)
                {
                    // The image is recreated only if it is missing. Load already created one of
                    // the picture box size.
                    m_pictureboxBack.Image = new Bitmap(iWidth, iHeight);
                }

                using (Graphics g = Graphics.FromImage(m_pictureboxBack.Image))
                {
                    GradientFill.Fill(g, new Rectangle(0, 0, iBarPixel, iHeight), m_leftColor, m_leftColor, GradientFill.FillDirection.LeftToRight);
                    GradientFill.Fill(g, new Rectangle(iBarPixel, 0, iWidth - iBarPixel, iHeight), m_leftColor, m_rightColor, GradientFill.FillDirection.LeftToRight);
                    if (m_bitmapOverlay != null)
                    {
                        ImageAttributes imageAttributes = new ImageAttributes();
                        Rectangle rectangleTemp2 = new Rectangle(0, 0, iWidth, iHeight);
                        imageAttributes.SetColorKey(m_frameDropoutColor, m_frameDropoutColor);
                        g.DrawImage(m_bitmapOverlay, rectangleTemp2, 0, 0, m_bitmapOverlay.Width, m_bitmapOverlay.Height, GraphicsUnit.Pixel, imageAttributes);
                    }

                    if (null != m_CompleteString)
                    {
                        // The text is centred horizontally, and vertically within the area below
                        // the top edge tile. With an image height of 150 and a tile height of 10,
                        // the text centre lands at (150-10)/2 + 10 = 80.
                        SizeF sizeF = g.MeasureString(m_CompleteString, m_font);

                        using (SolidBrush brushText = new SolidBrush(Utils.colorLABEL_TEXT))
                        {
                            g.DrawString(m_CompleteString, m_font, brushText,
                                m_pictureboxBack.Image.Width / 2 - sizeF.Width / 2, (m_pictureboxBack.Image.Height - m_topBarHeight) / 2 - sizeF.Height / 2 + m_topBarHeight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assembles the frame bitmap from eight images whose names begin with the resource prefix.
        /// If any image fails to load, it returns null and the bar is drawn without a frame. The
        /// edges are tiled first and the corners drawn last, so the corners cover any edge tile
        /// that overruns.
        /// </summary>
        private Bitmap DrawFrame(Int32 width, Int32 height)
        {
            Int32 iFillX;
            Int32 iFillY;
            Int32 iRightFillY;
            Int32 iBottomFillX;
            Bitmap bitmapFrame = new Bitmap(width, height);
            Int32 iCount, iOffset;

            if (null == bitmapFrame)
            {
                return null;
            }
            if (bitmapFrame.Height <= 0)
            {
                return null;
            }

            using (Bitmap imageFrameUpperLeft = Utils.GetGraphic(m_strResource + "FrameUL.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameUpperRight = Utils.GetGraphic(m_strResource + "FrameUR.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameLowerLeft = Utils.GetGraphic(m_strResource + "FrameLL.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameLowerRight = Utils.GetGraphic(m_strResource + "FrameLR.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameTop = Utils.GetGraphic(m_strResource + "FrameTop.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameBottom = Utils.GetGraphic(m_strResource + "FrameBottom.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameLeft = Utils.GetGraphic(m_strResource + "FrameLeft.png", Utils.TransparentPixel.None))
            using (Bitmap imageFrameRight = Utils.GetGraphic(m_strResource + "FrameRight.png", Utils.TransparentPixel.None))
            {
                if ((null == imageFrameUpperLeft) ||
                    (null == imageFrameUpperRight) ||
                    (null == imageFrameLowerLeft) ||
                    (null == imageFrameLowerRight) ||
                    (null == imageFrameTop) ||
                    (null == imageFrameBottom) ||
                    (null == imageFrameLeft) ||
                    (null == imageFrameRight))
                {
                    return null;
                }

                using (Graphics graphicsFrame = Graphics.FromImage(bitmapFrame))
                {
                    // Each value is the edge length left between its two corners. The top and
                    // bottom use their own corner widths, and the left and right use their own
                    // corner heights.
                    iFillX = bitmapFrame.Width - imageFrameUpperLeft.Width - imageFrameUpperRight.Width;
                    iBottomFillX = bitmapFrame.Width - imageFrameLowerLeft.Width - imageFrameLowerRight.Width;
                    iFillY = bitmapFrame.Height - imageFrameUpperLeft.Height - imageFrameLowerLeft.Height;
                    iRightFillY = bitmapFrame.Height - imageFrameUpperRight.Height - imageFrameLowerRight.Height;

                    // The white fill is the colour CreateBackground keys out, so everything not
                    // covered by a tile ends up transparent over the bar.
                    using (SolidBrush brushWhite = new SolidBrush(Color.White))
                        graphicsFrame.FillRectangle(brushWhite, 0, 0, bitmapFrame.Width, bitmapFrame.Height);
                    iOffset = imageFrameUpperLeft.Width;
                    // The loop runs one time more than the whole-tile count, so a partial gap is
                    // covered. With a width of 402, corners 10 wide and a tile 8 wide, (402-20)/8
                    // = 47, and 48 tiles fill x = 10 to 394 before the corner is drawn over the
                    // end.
                    iFillX = iFillX / imageFrameTop.Width;
                    for (iCount = 0; iCount <= iFillX; iCount++)
                    {
                        graphicsFrame.DrawImage(imageFrameTop, iOffset, 0);
                        iOffset += imageFrameTop.Width;
                    }

                    // The top tile height becomes the band that the completion text is centred
                    // below.
                    m_topBarHeight = imageFrameTop.Height;

                    iOffset = imageFrameUpperLeft.Height;
                    iFillY = iFillY / imageFrameLeft.Height;
                    for (iCount = 0; iCount <= iFillY; iCount++)
                    {
                        graphicsFrame.DrawImage(imageFrameLeft, 0, iOffset);
                        iOffset += imageFrameLeft.Height;
                    }

                    iOffset = imageFrameUpperRight.Height;
                    iRightFillY = iRightFillY / imageFrameRight.Height;
                    for (iCount = 0; iCount <= iRightFillY; iCount++)
                    {
                        graphicsFrame.DrawImage(imageFrameRight, (bitmapFrame.Width - imageFrameRight.Width), iOffset);
                        iOffset += imageFrameRight.Height;
                    }

                    iOffset = imageFrameLowerLeft.Width;
                    iBottomFillX = iBottomFillX / imageFrameBottom.Width;
                    for (iCount = 0; iCount <= iBottomFillX; iCount++)
                    {
                        graphicsFrame.DrawImage(imageFrameBottom, iOffset, (bitmapFrame.Height - imageFrameBottom.Height));
                        iOffset += imageFrameBottom.Width;
                    }

                    // The left corners are drawn with one fixed colour keyed out and the right
                    // corners with white keyed out, so only the corner shape is copied onto the
                    // edges.
                    ImageAttributes imageAttributes = new ImageAttributes();
                    Rectangle rectangleTemp = new Rectangle(0, 0, imageFrameUpperLeft.Width, imageFrameUpperLeft.Height);
                    imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                    graphicsFrame.DrawImage(imageFrameUpperLeft, rectangleTemp, 0, 0, imageFrameUpperLeft.Width, imageFrameUpperLeft.Height, GraphicsUnit.Pixel, imageAttributes);


                    imageAttributes.SetColorKey(Color.White, Color.White);
                    rectangleTemp = new Rectangle(width - imageFrameUpperRight.Width, 0, imageFrameUpperRight.Width, imageFrameUpperRight.Height);
                    graphicsFrame.DrawImage(imageFrameUpperRight, rectangleTemp, 0, 0, imageFrameUpperRight.Width, imageFrameUpperRight.Height, GraphicsUnit.Pixel, imageAttributes);


                    imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
                    rectangleTemp = new Rectangle(0, bitmapFrame.Height - imageFrameLowerLeft.Height, imageFrameLowerLeft.Width, imageFrameLowerLeft.Height);
                    graphicsFrame.DrawImage(imageFrameLowerLeft, rectangleTemp, 0, 0, imageFrameLowerLeft.Width, imageFrameLowerLeft.Height, GraphicsUnit.Pixel, imageAttributes);


                    imageAttributes.SetColorKey(Color.White, Color.White);
                    rectangleTemp = new Rectangle(bitmapFrame.Width - imageFrameLowerRight.Width, bitmapFrame.Height - imageFrameLowerRight.Height, imageFrameLowerRight.Width, imageFrameLowerRight.Height);
                    graphicsFrame.DrawImage(imageFrameLowerRight, rectangleTemp, 0, 0, imageFrameLowerRight.Width, imageFrameLowerRight.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }
            return bitmapFrame;
        }

        /// <summary>
        /// Left empty so the form never paints itself. The picture box and label cover its visible
        /// area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // do nothing, to surpress the double-buffering
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing, to surpress the double-buffering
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
            this.SuspendLayout();
            // 
            // DownloadProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "DownloadProgress";
            this.Text = "DownloadProgress";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DownloadProgress_Close);
            this.Load += new System.EventHandler(this.DownloadProgress_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }

    #region GradientFill
    /// <summary>Contains the method to make the gradiant fill in the progress bar on the wait screen.</summary>
    public sealed class GradientFill
    {
        /// <summary>Direction of gradient fill</summary>
        public enum FillDirection
        {
            /// <summary>
            /// The value is passed straight to GradientFill as the mode, where 0 is a horizontal
            /// gradient and 1 a vertical one.
            /// </summary>
            LeftToRight = 0
            ,
            TopToBottom = 1
        }

        /// <summary>Method to perform the gradient fill</summary>
        /// <param name="gr">Graphics to draw on</param>
        /// <param name="rc">Rectangle to fill</param>
        /// <param name="startColor">Color at the start of the gradient</param>
        /// <param name="endColor">Color at the end of the gradient</param>
        /// <param name="fillDir">Direction for the gradient to take place.</param>
        public static bool Fill(Graphics gr, Rectangle rc,
            Color startColor, Color endColor,
            FillDirection fillDir)
        {
            // The two vertices are the rectangle's top-left and bottom-right corners, each
            // carrying one colour, and the single GRADIENT_RECT joins vertex 0 to vertex 1.
            Win32Helper.TRIVERTEX[] tva = new Win32Helper.TRIVERTEX[2];
            tva[0] = new Win32Helper.TRIVERTEX(rc.X, rc.Y, startColor);
            tva[1] = new Win32Helper.TRIVERTEX(rc.Right, rc.Bottom, endColor);
            Win32Helper.GRADIENT_RECT[] gra = new Win32Helper.GRADIENT_RECT[] { new Win32Helper.GRADIENT_RECT(0, 1) };

            // The Graphics must not be drawn on while its HDC is held, so the HDC is released
            // right after the native call. The native call's success flag is returned as is.
            IntPtr hdc = gr.GetHdc();
            Boolean b = Win32Helper.GradientFill(hdc, tva, (uint)tva.Length, gra, (uint)gra.Length, (uint)fillDir);
            gr.ReleaseHdc(hdc);
            return b;
        }
    }
    #endregion GradientFill
}
