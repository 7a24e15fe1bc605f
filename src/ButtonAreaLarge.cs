/*
 * Draws a fixed-height bar across the bottom of a parent control. A background picture box spans
 * the parent's width inside the borders, and two picture buttons, each half that width, sit side
 * by side on top of it. The style passed to the constructor sets the left button's colour and
 * caption and the Utils.Button value its click sends; the right button always reads END_JOB and
 * sends Cancel. The constructor must size and place the picture box before LoadControls runs,
 * because the buttons take their width and top from it. RefreshText reruns LoadControls on the
 * existing buttons to reload their captions.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WildfireOcpGui
{
    /// <summary>
    /// Provides a single location for holding buttons.
    /// </summary>
    public class ButtonAreaLarge:System.Windows.Forms.Control 
    {

        // Events fired by this class instance.
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        private System.Windows.Forms.Control    m_controlParent;
        private System.Windows.Forms.PictureBox m_pictureboxBack;

        //
        // UI setup variables.
        //
        private string                  m_strResource;
        private int                     m_iMinLocationY;
        private int                     m_iBorderLeft   = Utils.BorderLeft;
        private int                     m_iBorderRight  = 4 * Utils.BorderRight;
        private int                     m_iBorderTop    = Utils.BorderTop;
        private int                     m_iBorderBottom = Utils.BorderBottom;

        /// <summary>
        /// Fixed bar height in pixels, used for the picture box and for every button image.
        /// </summary>
        private int                     m_iAreaHeight   = 140;
        /// <summary>
        /// Set once in the constructor. Every later call to LoadControls and OnClick reads it.
        /// </summary>
        private ButtonAreaStyle         m_buttonareastyle;

        // UI components
        private Color                   m_BackgroundColor = Utils.colorMID_BACKGROUND;
        private PictureButton           m_buttonsLeft;
        private PictureButton           m_buttonsRight;
        private int                     m_iButtonWidth;
        private int                     m_iButtonHeight;

        /// <summary>
        /// Which type of button area is to be rendered.
        /// </summary>
        public enum ButtonAreaStyle {
            ScanEnabled = 1,
            Scanning = 2,
            ScanEnabledOK = 3,
            ScanningResume = 4,
        }

        /// <summary>
        /// Support Dispose pattern. (http://msdn2.microsoft.com/en-us/library/838x75h8.aspx)
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Each image is disposed before the control that shows it, and each field is nulled,
            // so a second call skips that work.
            if (m_pictureboxBack != null) {
                if (m_pictureboxBack.Image != null) {
                    m_pictureboxBack.Image.Dispose();
                    m_pictureboxBack.Image = null;
                }
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
            }
            if (m_buttonsLeft != null) {
                if (m_buttonsLeft.BackgroundImage != null) {
                    m_buttonsLeft.BackgroundImage.Dispose();
                }
                m_buttonsLeft.Dispose();
                m_buttonsLeft = null;
            }

            if (m_buttonsRight != null) {
                m_buttonsRight.Dispose();
                m_buttonsRight = null;
            }

            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_controlParent">This class is a layer that is drawn over the specified control.</param>
        /// <param name="a_buttonareastyle">Which type of button area to draw.</param>
        /// <param name="a_iMinLocationY"></param>
        public ButtonAreaLarge(System.Windows.Forms.Control a_controlParent
            , ButtonAreaStyle   a_buttonareastyle
            , int               a_iMinLocationY) {
            int         iYMove  = 0;

            m_controlParent     = a_controlParent;
            m_iMinLocationY     = a_iMinLocationY;
            m_buttonareastyle   = a_buttonareastyle;

            m_strResource       = "ButtonAreaLargeButtons.";

            //
            // Background area to cover the other control.
            //
            m_pictureboxBack = new PictureBox();
            // The width is the parent's client width less both borders, and each button later
            // takes half of it.
            m_pictureboxBack.Width = a_controlParent.ClientRectangle.Width - m_iBorderLeft - m_iBorderRight;
            m_pictureboxBack.BackColor = Utils.colorTOP_BACKGROUND;
            Utils.UseParent(ref m_pictureboxBack, a_controlParent);

            // The bar's top is the parent's client height minus 140 and the bottom border, clamped
            // at zero. For example, a client height of 600 with a 10-pixel bottom border gives 600
            // - 140 - 10 = 450. A client height of 100 would give -50, which becomes 0.
            iYMove = a_controlParent.ClientRectangle.Height;
            iYMove -= m_iAreaHeight;

            m_pictureboxBack.Height = m_iAreaHeight;

            iYMove -= m_iBorderBottom;
            if (0 > iYMove) {
                iYMove = 0;
            }

            // The left edge sits at the left border, which is also where LoadControls puts the
            // left button.
            m_pictureboxBack.Location = new Point(m_iBorderLeft
                , (int)iYMove);

            //
            // Left button.
            //
            LoadControls(false);

        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ButtonAreaLarge() {
            Dispose(false);
        }

        /// <summary>
        /// Call if resources for languages may have changed.
        /// </summary>
        public void RefreshText() {
            // Passing true reuses the existing buttons and their positions and only resets images
            // and text, so Click is not hooked a second time.
            LoadControls(true);
        }

        /// <summary>
        /// Event fired when a button is pressed.
        /// </summary>
        /// <param name="a_objectSender"></param>
        /// <param name="a_eventargs"></param>
        void OnClick(object a_objectSender, System.EventArgs a_eventargs)
        {
            // The activity notice is sent for every click, even before the sender is checked.
            Send.ActivityNotification();

            if (null == a_objectSender) {
                return;
            }

            // ScanningResume sends Resume, Scanning sends Pause, and both ScanEnabled and
            // ScanEnabledOK fall through to Go. The tone plays even when nothing is subscribed to
            // ClickEvent.
            if (a_objectSender == m_buttonsLeft) {
                if (ButtonAreaStyle.ScanningResume == m_buttonareastyle) {
                    Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
                    if (null != ClickEvent) ClickEvent(this, new ButtonEventArgs(Utils.Button.Resume));
                } else if (ButtonAreaStyle.Scanning == m_buttonareastyle) {
                    Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
                    if (null != ClickEvent) ClickEvent(this, new ButtonEventArgs(Utils.Button.Pause));
                } else {
                    Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
                    if (null != ClickEvent) ClickEvent(this, new ButtonEventArgs(Utils.Button.Go));
                }
            } else if (a_objectSender == m_buttonsRight) {
                // The right button sends Cancel under every style.
                Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
                if (null != ClickEvent) ClickEvent(this, new ButtonEventArgs(Utils.Button.Cancel));
            }
        }

        /// <summary>
        /// Repaints the buttons based on the style and language provided.
        /// </summary>
        void LoadControls(bool a_blRefreshText) {
            int         iX              = 0;
            int         iY              = 0;
            Bitmap      bmpBackUp;
            Bitmap      bmpBackDown;
            ImageAttributes imageattributesCopy;
            Rectangle   rectangleCopy;
            // Caption font is the current font face at size 16, bold, and both buttons share it.
            Font        fontButton      = new Font(Settings.GetCurrentFont(), 16, FontStyle.Bold);

            Bitmap      bitmapUpOld     = null;
            Font        fontOld         = null;

            //
            // Left button
            //
            if (false == a_blRefreshText) {
                // On the first build only, the button is created, given its up and pressed images,
                // placed, and hooked to OnClick exactly once.
                m_buttonsLeft = new PictureButton();
                m_buttonsLeft.Parent = m_controlParent;
                m_buttonsLeft.ForeColor = Utils.colorLABEL_TEXT;
                m_buttonsLeft.BackColor = m_BackgroundColor;
                m_buttonsLeft.ButtonBackColor = Utils.colorMID_BACKGROUND;
                m_buttonsLeft.ButtonDropColor = Color.White;
                // Each image is half the picture box width by 140 pixels. Integer division drops
                // an odd pixel, so a width of 471 gives two buttons of 235 pixels.
                m_buttonsLeft.BackgroundImage = new Bitmap(m_pictureboxBack.Width /2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsLeft.BackgroundImage)) {
                    bmpBackUp = Utils.GetGraphic(m_strResource + "ButtonGreenUp.png");
                    imageattributesCopy = new ImageAttributes();
                    // White is the colour key, so white pixels of the resource are not drawn and
                    // the button's own colours show through. The source graphic is scaled to fill
                    // the whole target rectangle.
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    rectangleCopy = new Rectangle(0, 0, m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
                    g.DrawImage(bmpBackUp, rectangleCopy, 0, 0, bmpBackUp.Width, bmpBackUp.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                m_buttonsLeft.PressedImage = new Bitmap(m_pictureboxBack.Width /2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsLeft.PressedImage)) {
                    bmpBackDown = Utils.GetGraphic(m_strResource + "ButtonGreenDown.png");
                    imageattributesCopy = new ImageAttributes();
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    // The pressed image is the same size as the background image, so its rectangle
                    // is taken from BackgroundImage.
                    rectangleCopy = new Rectangle(0, 0, m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
                    g.DrawImage(bmpBackDown, rectangleCopy, 0, 0, bmpBackDown.Width, bmpBackDown.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                iX = m_iBorderLeft;
                // The top matches the picture box so the buttons cover the bar.
                iY = m_pictureboxBack.Top;
                m_buttonsLeft.Bounds = new Rectangle(iX, iY
                    , m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
                m_buttonsLeft.Click += new System.EventHandler(this.OnClick);
                m_buttonsLeft.IsTextCentered = true;
            } else {
                // On refresh the button keeps its current position.
                iX = m_buttonsLeft.Left;
                iY = m_buttonsLeft.Top;
                fontOld = m_buttonsLeft.Font;
            }

            if (ButtonAreaStyle.ScanEnabled == m_buttonareastyle) {
                m_buttonsLeft.Text = ResourceString.LoadStr("SCAN");
            } else if (ButtonAreaStyle.Scanning == m_buttonareastyle) {
                // The Scanning style replaces the green images with blue ones. This runs on
                // refresh as well as on the first build.
                bitmapUpOld = (Bitmap)m_buttonsLeft.BackgroundImage;
                m_buttonsLeft.BackgroundImage = new Bitmap(m_pictureboxBack.Width / 2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsLeft.BackgroundImage)) {
                    bmpBackUp = Utils.GetGraphic(m_strResource + "ButtonBlueUp.png");
                    imageattributesCopy = new ImageAttributes();
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    rectangleCopy = new Rectangle(0, 0, m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
                    g.DrawImage(bmpBackUp, rectangleCopy, 0, 0, bmpBackUp.Width, bmpBackUp.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                if (null != m_buttonsLeft.PressedImage) {
                    m_buttonsLeft.PressedImage.Dispose();
                }
                m_buttonsLeft.PressedImage = new Bitmap(m_pictureboxBack.Width / 2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsLeft.PressedImage)) {
                    bmpBackDown = Utils.GetGraphic(m_strResource + "ButtonBlueDown.png");
                    imageattributesCopy = new ImageAttributes();
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    rectangleCopy = new Rectangle(0, 0, m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
                    g.DrawImage(bmpBackDown, rectangleCopy, 0, 0, bmpBackDown.Width, bmpBackDown.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                m_buttonsLeft.Text = ResourceString.LoadStr("PAUSE");
            } else if (ButtonAreaStyle.ScanEnabledOK == m_buttonareastyle) {
                m_buttonsLeft.Text = ResourceString.LoadStr("OK");
            } else if (ButtonAreaStyle.ScanningResume == m_buttonareastyle) {
                m_buttonsLeft.Text = ResourceString.LoadStr("RESUME");
            }
            // Bounds are set again after the style branch because that branch may have replaced
            // BackgroundImage, and on refresh the first-build placement did not run.
            m_buttonsLeft.Bounds = new Rectangle(iX, iY
                , m_buttonsLeft.BackgroundImage.Width, m_buttonsLeft.BackgroundImage.Height);
            m_iButtonWidth = m_buttonsLeft.Width;
            m_buttonsLeft.Font = fontButton;
            m_buttonsLeft.BringToFront();
            if (null != bitmapUpOld) {
                bitmapUpOld.Dispose();
                bitmapUpOld = null;
            }

            //
            // Center button
            //
            // None

            //
            // Right button
            //
            if (false == a_blRefreshText) {
                m_buttonsRight = new PictureButton();
                m_buttonsRight.Parent = m_controlParent;
                m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
                m_buttonsRight.BackColor = m_BackgroundColor;
                m_buttonsRight.ButtonBackColor = Utils.colorMID_BACKGROUND;
                m_buttonsRight.ButtonDropColor = Color.White;
                m_buttonsRight.BackgroundImage = new Bitmap(m_pictureboxBack.Width / 2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsRight.BackgroundImage)) {
                    bmpBackUp = Utils.GetGraphic(m_strResource + "ButtonRedUp.png");
                    imageattributesCopy = new ImageAttributes();
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    rectangleCopy = new Rectangle(0, 0, m_buttonsRight.BackgroundImage.Width, m_buttonsRight.BackgroundImage.Height);
                    g.DrawImage(bmpBackUp, rectangleCopy, 0, 0, bmpBackUp.Width, bmpBackUp.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                m_buttonsRight.PressedImage = new Bitmap(m_pictureboxBack.Width / 2, m_iAreaHeight);
                using (Graphics g = Graphics.FromImage(m_buttonsRight.PressedImage)) {
                    bmpBackDown = Utils.GetGraphic(m_strResource + "ButtonRedDown.png");
                    imageattributesCopy = new ImageAttributes();
                    imageattributesCopy.SetColorKey(Color.White, Color.White);
                    rectangleCopy = new Rectangle(0, 0, m_buttonsRight.BackgroundImage.Width, m_buttonsRight.BackgroundImage.Height);
                    g.DrawImage(bmpBackDown, rectangleCopy, 0, 0, bmpBackDown.Width, bmpBackDown.Height, GraphicsUnit.Pixel, imageattributesCopy);
                }

                // The right button starts where the left one ends, so the pair fills the bar edge
                // to edge except for any pixel lost to halving.
                iX = m_buttonsLeft.Right;
                m_buttonsRight.Click += new System.EventHandler(this.OnClick);
                m_buttonsRight.IsTextCentered = true;
            } else {
                iX = m_buttonsRight.Left;
            }
            // The caption is reloaded on every call, so a language change shows up after
            // RefreshText.
            m_buttonsRight.Text = ResourceString.LoadStr("END_JOB");

            m_buttonsRight.Bounds = new Rectangle(iX, iY
                , m_buttonsRight.BackgroundImage.Width, m_buttonsRight.BackgroundImage.Height);
            m_buttonsRight.Font = fontButton;
            if (null != fontOld) {
                fontOld.Dispose();
            }
            m_buttonsRight.BringToFront();

            // Records the taller of the two buttons.
            m_iButtonHeight = m_buttonsRight.Height;
            if (m_buttonsLeft.Height > m_iButtonHeight) {
                m_iButtonHeight = m_buttonsLeft.Height;
            }
        }

        /// <summary>
        /// Determine how high the button area is based on the bottom of the lower most
        /// control plus the border.
        /// </summary>
        public int AreaHeight {
            // Reports the bar height plus the bottom border, for example 140 + 10 = 150 with a
            // 10-pixel border. It returns 0 once Dispose has cleared the picture box.
            get {
                if (null == m_pictureboxBack) {
                    return 0;
                }
                return m_pictureboxBack.Height + m_iBorderBottom;
            }
        }
    }
}
