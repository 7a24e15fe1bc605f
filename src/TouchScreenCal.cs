/*
 * Runs a touch panel calibration screen. TouchCal sends a start command over the device port, then
 * blocks the UI thread while it polls for the controller's reply to each of three targets shown in
 * turn, and finally shows a fourth target that is an ordinary clickable button. The port handle in
 * m_port is shared by TouchCal and the reset methods; it is opened when it is zero, and both
 * finishing paths close it and zero it again. TouchCal ends by arming a timer, and then either
 * OnClick on the fourth target or the timer tick resets the controller and raises ClickEvent with
 * a success or failure result. A marker file is created on success, and the attempt count caps
 * retries at MAX_ATTEMPTS.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace WildfireOcpGui
{
    /// <summary>
    /// A form whose drawing area is WIDTH by HEIGHT; it holds the port handle, the attempt count
    /// and the four targets for one calibration sequence.
    /// </summary>
    public class TouchScreenCal : Form
    {
        #region Interop
        #region Constants
        /// <summary>
        /// Access, share and creation values passed to CreateFile when the controller port is
        /// opened; INVALID_HANDLE_VALUE is compared against the int handle it returns.
        /// </summary>
        public const uint    GENERIC_READ           = (0x80000000);
        public const uint    GENERIC_WRITE          = (0x40000000);
        public const int     OPEN_EXISTING          = 3;
        public const int     INVALID_HANDLE_VALUE   = -1;
        public const int     FILE_SHARE_READ        = 0x00000001;
        #endregion

        #region Touch Calibration
        /// <summary>
        /// Status values read from byte index 1 of the controller's reply. INIT_CAL_FAILED and
        /// TOUCH_RESPONSE_SUCCESS share the value 0x31, so a reply byte means different things at
        /// different steps: after the start command only INIT_CAL_SUCCESS is accepted, and after
        /// each touch only TOUCH_RESPONSE_SUCCESS is.
        /// </summary>
        public const int     INIT_CAL_SUCCESS       = 0x30;
        public const int     INIT_CAL_FAILED        = 0x31;
        public const int     TOUCH_RESPONSE_SUCCESS = 0x31;
        public const int     TOUCH_RESPONSE_OFF_TARGET = 0x30;
        public const int     TOUCH_RESPONSE_TOO_SHORT = 0x32;
        /// <summary>
        /// Used as the settle time after a reset command, as the poll interval while waiting for a
        /// touch, and as the timer interval after a failed attempt.
        /// </summary>
        public const int     RESET_DELAY_IN_MILLISECS = 1000;
        public const int     RESET_SUCCESS = 0x30;
        public const int     WIDTH                  = 476;
        public const int     HEIGHT                 = 636;
        /// <summary>
        /// TouchCal does nothing once this many calls have passed its check, and the timer handler
        /// stops asking for restarts when the count reaches it.
        /// </summary>
        public const int     MAX_ATTEMPTS           = 3;
      
        #endregion

        #region File handling
        /// <summary>
        /// The device name is opened with CreateFile. OnClick and the timer handler check and write
        /// the marker path, and all four buttons load the target image.
        /// </summary>
        public const string  m_portName             = "TCH2:";
        public const string  m_filename             = "\\.\\Hard Disk\\TouchCal.txt";
        public const string  m_targetname           = "Selection.target.bmp";
        #endregion
        #endregion

        #region Interop
        #region Constants
        /// <summary>
        /// These functions take int handles, and m_port stores that int, with 0 meaning the port
        /// has not been opened yet.
        /// </summary>
        [DllImport("coredll.dll", SetLastError=true)]
        public static extern bool WriteFile(int hFile, byte[] lpBuffer,
            int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, int lpOverlapped);

        [DllImport("coredll.dll", SetLastError=true)]
        public static extern bool ReadFile(int hFile, byte[] lpBuffer,
           int nNumberOfBytesToRead, out int nNumberOfBytesRead, int lpOverlapped);

        [DllImport("coredll.dll", SetLastError=true)]
        public static extern int CreateFile(
           string lpFileName,
           uint dwDesiredAccess,
           int dwShareMode,
           int lpSecurityAttributes,
           int dwCreationDisposition,
           int dwFlagsAndAttributes,
           int hTemplateFile
        );
        [DllImport("coredll.dll")]
        public static extern bool CloseHandle(int hObject);
        #endregion
        #endregion
        #region GUI Definition
        #region IDisposable Members
        /// <summary>
        /// Managed components are disposed only when this is called with true; the finalizer passes
        /// false and reaches only the base class.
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
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// Sets only form properties and hooks the Load and Closing handlers; all visible content
        /// is built in TouchScreenCal_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "TouchScreenCal";
            this.Text = "TouchScreenCal";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TouchScreenCal_Closing);
            this.Load += new System.EventHandler(this.TouchScreenCal_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised once per finished attempt by the timer handler or the fourth-target click, with
        /// TouchCalFailed or TouchCalSucceeded; nothing is raised if no handler is attached.
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler  ClickEvent;
        #endregion

        /// <summary>
        /// Centres of the four targets in drawing-area coordinates, shown in this order:
        /// bottom-left, top-right, top-left, then bottom-right for the clickable fourth target.
        /// </summary>
        private System.Drawing.Point m_firstPoint  = new System.Drawing.Point(60,  560);
        private System.Drawing.Point m_secondPoint = new System.Drawing.Point(420, 080);
        private System.Drawing.Point m_thirdPoint  = new System.Drawing.Point(60,  080);
        private System.Drawing.Point m_lastPoint   = new System.Drawing.Point(420, 560);

        private System.Windows.Forms.Control m_controlParent = null;
        private System.Windows.Forms.PictureBox  m_picturebox  = null;
        private System.Drawing.Bitmap m_bitmap;
        private System.Drawing.Font  m_Font = new System.Drawing.Font(Settings.GetCurrentFont(), 18, FontStyle.Bold);
        private System.Drawing.Brush m_Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        private PictureButton        m_firstButton  = null;
        private PictureButton        m_secondButton = null;
        private PictureButton        m_thirdButton  = null;
        private PictureButton        m_lastButton   = null;
        private System.Windows.Forms.Label   m_label = null;
        /// <summary>
        /// Controller port handle. A value of 0 means not opened and makes the next command open
        /// it, while INVALID_HANDLE_VALUE means the open failed. TouchCal, ResetTouchController and
        /// ResetFactoryDefaults all use this one handle.
        /// </summary>
        private int                  m_port = 0;
        /// <summary>
        /// Counts calls to TouchCal that passed the attempt check; nothing in this class resets it,
        /// so one form instance allows at most MAX_ATTEMPTS calibration runs.
        /// </summary>
        private int                  m_numberOfAttempts = 0;
        /// <summary>
        /// Set only after the controller accepts the third touch and the fourth target is shown; on
        /// the final attempt the timer handler reads it to decide whether to delete the marker
        /// file.
        /// </summary>
        private bool                 m_isCalComplete = false;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread only after TouchCal returns; it
        /// ends the attempt if the fourth target is not clicked in time.
        /// </summary>
        private System.Windows.Forms.Timer    m_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// The frame is two pixels larger than the drawing area in each direction, so
        /// Utils.SetFrame receives 478 by 638 together with a_iOffset.
        /// </summary>
        public TouchScreenCal(Control a_controlParent, int  a_iOffset)
        {
            this.m_controlParent = a_controlParent;
            this.InitializeComponent();

            Utils.SetFrame(this, WIDTH + 2,HEIGHT + 2, a_iOffset);
        }

        ~TouchScreenCal()
        {
            Dispose(false);
        }
        #region event handlers
        /// <summary>
        /// Builds the white drawing surface, the four hidden target buttons and the message label.
        /// Only the fourth button gets a Click handler, because the controller reports the first
        /// three touches over the port.
        /// </summary>
        private void TouchScreenCal_Load(object sender, System.EventArgs e)
        {
            //init gui
            m_picturebox = new PictureBox();
            m_picturebox.Top    = 0;
            m_picturebox.Left   = 0;
            m_picturebox.Width  = WIDTH;
            m_picturebox.Height = HEIGHT;

            Utils.UseParent(ref this.m_picturebox, this);

            m_bitmap = new Bitmap(m_picturebox.Width, m_picturebox.Height);
            using (Graphics g = Graphics.FromImage(m_bitmap))
            {
                g.FillRectangle(new SolidBrush(Color.White), 0, 0, m_bitmap.Width, m_bitmap.Height);
            }

            //release previous resrouce
            if (m_picturebox.Image != null)
            {
                m_picturebox.Image.Dispose();
                m_picturebox.Image = null;
            }

            //add to control
            m_picturebox.Image = m_bitmap;
            m_picturebox.BringToFront();

            //a transparent button which display a target on the screen
            m_firstButton = new PictureButton();
            m_firstButton.Visible    = false;
            m_firstButton.Parent     = this;
            m_firstButton.ForeColor  = Utils.colorMID_TEXT;
            m_firstButton.Text = "";
            m_firstButton.Font = m_Font;
            // The first target's width is read from a temporary image copy, which is disposed
            // right away; each button then loads its own copies for the normal and pressed images.
            using (Bitmap graphic = Utils.GetGraphic(m_targetname))
            {
                m_firstButton.Width = graphic.Width;
            }

            m_firstButton.BackgroundImage = Utils.GetGraphic(m_targetname);
            m_firstButton.PressedImage = Utils.GetGraphic(m_targetname);
            // Centres the button on its point: for a 40 by 40 image at (60, 560), the button spans
            // x 40 to 80 and y 540 to 580.
            m_firstButton.Bounds = new Rectangle(m_firstPoint.X - m_firstButton.BackgroundImage.Width/2,
                m_firstPoint.Y - m_firstButton.BackgroundImage.Height/2,
                m_firstButton.BackgroundImage.Width, m_firstButton.BackgroundImage.Height);
            m_firstButton.BringToFront();

            //the following code follows the first button code
            m_secondButton = new PictureButton();
            m_secondButton.Visible = false;
            m_secondButton.Parent = this;
            m_secondButton.ForeColor = Utils.colorMID_TEXT;
            m_secondButton.Text = "";
            m_secondButton.Font = m_Font;
            m_secondButton.Width = m_firstButton.Width;
            m_secondButton.BackgroundImage = Utils.GetGraphic(m_targetname);
            m_secondButton.PressedImage = Utils.GetGraphic(m_targetname);
            m_secondButton.Bounds = new Rectangle(m_secondPoint.X - (m_secondButton.BackgroundImage.Width / 2),
                                                m_secondPoint.Y - (m_secondButton.BackgroundImage.Height / 2),
                                                m_secondButton.BackgroundImage.Width, m_secondButton.BackgroundImage.Height);
            m_secondButton.BringToFront();

            m_thirdButton = new PictureButton();
            m_thirdButton.Visible = false;
            m_thirdButton.Parent = this;
            m_thirdButton.ForeColor = Utils.colorMID_TEXT;
            m_thirdButton.Text = "";
            m_thirdButton.Font = m_Font;
            m_thirdButton.Width = m_firstButton.Width;
            m_thirdButton.BackgroundImage = Utils.GetGraphic(m_targetname);
            m_thirdButton.PressedImage = Utils.GetGraphic(m_targetname);
            m_thirdButton.Bounds = new Rectangle(m_thirdPoint.X - (m_thirdButton.BackgroundImage.Width / 2),
                                                m_thirdPoint.Y - (m_thirdButton.BackgroundImage.Height / 2),
                                                m_firstButton.BackgroundImage.Width, m_thirdButton.BackgroundImage.Height);
            m_thirdButton.BringToFront();

            //attach event handlers for a paricuklar button add this line after bounds call
            //since it attach the dialog is closed after the theird clicking
            m_lastButton = new PictureButton();
            m_lastButton.Visible = false;
            m_lastButton.Parent = this;
            m_lastButton.ForeColor = Utils.colorMID_TEXT;
            m_lastButton.Text = "";
            m_lastButton.Font = m_Font;
            m_lastButton.Width = m_firstButton.Width;
            m_lastButton.BackgroundImage = Utils.GetGraphic(m_targetname);
            m_lastButton.PressedImage = Utils.GetGraphic(m_targetname);
            m_lastButton.Bounds = new Rectangle(m_lastPoint.X - (m_lastButton.BackgroundImage.Width / 2),
                                                m_lastPoint.Y - (m_lastButton.BackgroundImage.Height / 2),
                                                m_lastButton.BackgroundImage.Width, m_lastButton.BackgroundImage.Height);
            // A click here runs OnClick, which ends the attempt as a success and stops the timer
            // before it can fire.
            m_lastButton.Click += new System.EventHandler(this.OnClick);
            m_lastButton.BringToFront();

            //label message
            m_label = new Label();
            m_label.Parent = this;
            m_label.TextAlign = ContentAlignment.TopCenter;
            m_label.Top = (m_picturebox.Height / 2) - 60;
            m_label.Left = 60;
            m_label.Width = m_picturebox.Width - 120;
            m_label.Height = 120;
            m_label.Font = m_Font;
            m_label.ForeColor = Color.Black;
            m_label.BackColor = Color.White;
            m_label.Visible = true;
            m_label.BringToFront();

            // The tick handler is hooked once here; each TouchCal call sets the interval and
            // enables the timer again.
            m_timer.Tick += new System.EventHandler(this.TimerEventProcessor);
        }

        /// <summary>
        /// Child controls are disposed first. ResetScreen still needs m_picturebox, so the picture
        /// box is disposed last.
        /// </summary>
        private void TouchScreenCal_Closing(object sender, CancelEventArgs e)
        {
            m_timer.Enabled = false;
            if (m_port != 0)
            {
                if (INVALID_HANDLE_VALUE != m_port)
                {
                    CloseHandle(m_port);
                }
                m_port = 0;
            }

            // dispose before release other graphics resource
            if (m_label != null) 
            {
                m_label.Dispose();
                m_label = null;
            }

            if (m_firstButton != null) 
            {
                m_firstButton.Dispose();
                m_firstButton = null;
                
            }

            if (m_secondButton != null)
            {
                m_secondButton.Dispose();
                m_secondButton = null;
            }

            if (m_thirdButton != null)
            {
                m_thirdButton.Dispose();
                m_thirdButton = null;
            }

            if (m_lastButton != null)
            {
                m_lastButton.Dispose();
                m_lastButton = null;
            }

            //picture box's image reset
            ResetScreen();

            if (m_picturebox != null)
            {
                m_picturebox.Dispose();
                m_picturebox = null;
            }

        }
        #endregion

        #region Calibration
        /// <summary>
        /// Touch Calibration
        /// </summary>
        public void TouchCal()
        {
            // Runs one attempt: open the port if needed and send the start command. Then, for each
            // of three targets, show it, poll for a three-byte reply and check its status byte.
            // The result flag carries success from step to step, so any failed step skips the
            // rest. The whole run blocks the UI thread for up to about 30 seconds of polling.
            bool result = false;
            // Start command, and a three-byte reply buffer whose middle byte holds the status.
            Byte[] writeBuffer = new Byte[] { 0x01, (byte)'C', (byte)'3', 0x0D };
            Byte[] readBuffer = new Byte[3];
            int iBytesWritten = 0;
            int iBytesRead = 0;

            // Ends a polling loop once a full reply arrives. It is set back to false after each
            // reply is checked; otherwise the next polling loop would not run at all.
            bool outOfLoop = false;

            //quit out of this call after multiple attempts
            if (MAX_ATTEMPTS > m_numberOfAttempts)
            {
                m_isCalComplete = false;
                m_numberOfAttempts++;
                // Connect and read the response
                if (m_port == 0)
                {
                    m_port = CreateFile(m_portName, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ,
                        0, OPEN_EXISTING, 0, 0);
                }
                //read port if port opened
                if (INVALID_HANDLE_VALUE != m_port)
                {
                    result = WriteFile(m_port, writeBuffer, writeBuffer.Length, ref iBytesWritten, 0);
                    // Pause to allow the touch controller to process the command
                    Thread.Sleep(500);
                }
                if (result)
                {
                    // Reads the reply to the start command after the 500 ms pause.
                    result = ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                }
                if (result)
                {
                    if (INIT_CAL_SUCCESS != readBuffer[1])
                    {
                        m_label.Text = ResourceString.LoadStr("TOUCH_INIT_FAILED");
                        result = false;
                    }
                    else
                    {
                        // An accepted start shows the instruction text and the first target.
                        m_label.Text = ResourceString.LoadStr("TOUCH_MSG");
                        m_firstButton.Visible = true;
                    }
                    // Forces the repaint now, because the message loop cannot run while this
                    // method sleeps.
                    this.Update();
                }
                if (result)
                {
                    // Polls up to ten times, one second apart, and clears the buffer before each
                    // read. A read that returns all three bytes ends the wait; if none does within
                    // about ten seconds, result stays false.
                    for (int i = 0; (i < 10) && (!outOfLoop); i++)
                    {
                        result = false;
                        Thread.Sleep(RESET_DELAY_IN_MILLISECS);
                        for (int j = 0; j < readBuffer.Length; j++)
                        {
                            readBuffer[j] = (Byte)0;
                        }
                        ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                        if (iBytesRead == readBuffer.Length)
                        {
                            outOfLoop = true;
                            result = true;
                        }
                    }
                    m_firstButton.Visible = false;
                    // A touch reply is judged only when three bytes came back. Anything other than
                    // TOUCH_RESPONSE_SUCCESS plays the block tone, shows the matching error text
                    // and stops the attempt.
                    if (iBytesRead == readBuffer.Length)
                    {
                        outOfLoop = false;
                        if (TOUCH_RESPONSE_SUCCESS != readBuffer[1])
                        {
                            Settings.PlayTone(Settings.ToneType.Block);
                            TouchError(readBuffer[1]);
                            result = false;
                        }
                        else
                        {
                            Settings.PlayTone(Settings.ToneType.Ding);
                            // A good first touch shows the second target.
                            m_secondButton.Visible = true;
                        }
                    }
                    this.Update();
                }
                if (result)
                {
                    // Same wait and check for the second target; success leads to the third.
                    for (int i = 0; (i < 10) && (!outOfLoop); i++)
                    {
                        result = false;
                        Thread.Sleep(RESET_DELAY_IN_MILLISECS);
                        for (int j = 0; j < readBuffer.Length; j++)
                        {
                            readBuffer[j] = (Byte)0;
                        }
                        ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                        if (iBytesRead == readBuffer.Length)
                        {
                            outOfLoop = true;
                            result = true;
                        }
                    }
                    m_secondButton.Visible = false;
                    if (result)
                    {
                        outOfLoop = false;
                        if (TOUCH_RESPONSE_SUCCESS != readBuffer[1])
                        {
                            Settings.PlayTone(Settings.ToneType.Block);
                            TouchError(readBuffer[1]);
                            result = false;
                        }
                        else
                        {
                            Settings.PlayTone(Settings.ToneType.Ding);
                            m_thirdButton.Visible = true;
                        }
                    }
                    this.Update();
                }
                if (result)
                {
                    // Same wait for the third target; success shows the clickable fourth target
                    // and marks calibration complete.
                    for (int i = 0; (i < 10) && (!outOfLoop); i++)
                    {
                        result = false;
                        Thread.Sleep(RESET_DELAY_IN_MILLISECS);
                        for (int j = 0; j < readBuffer.Length; j++)
                        {
                            readBuffer[j] = (Byte)0;
                        }
                        ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                        if (iBytesRead == readBuffer.Length)
                        {
                            outOfLoop = true;
                            result = true;
                        }
                    }
                    m_thirdButton.Visible = false;
                    if (result)
                    {
                        outOfLoop = false;
                        if (TOUCH_RESPONSE_SUCCESS != readBuffer[1])
                        {
                            Settings.PlayTone(Settings.ToneType.Block);
                            TouchError(readBuffer[1]);
                            result = false;
                        }
                        else
                        {
                            Settings.PlayTone(Settings.ToneType.Ding);
                            m_lastButton.Visible = true;
                            m_isCalComplete = true;
                        }
                    }
                    this.Update();
                }
            }
           
            // A timer is armed whenever a handle was stored, even a failed open. After a good run
            // it gives 10 seconds to click the fourth target; otherwise it waits 1 second before
            // the failure path runs. When m_port is 0, no timer is started.
            if (m_port != 0)
            {
                if (result)
                {
                    m_timer.Interval = 10000;
                }
                else
                {
                    m_timer.Interval = RESET_DELAY_IN_MILLISECS;
                }
                m_timer.Enabled = true;
            }
        }

        /// <summary>
        /// Reset Touch Controller
        /// </summary>
        public void ResetTouchController()
        {
            // Sends the reset command on the shared port, opening it first if the handle is 0,
            // then waits one second and reads up to 16 bytes. The status byte is compared with
            // RESET_SUCCESS into a local flag. The port is left open; the callers close it.
            bool result = false;
            Byte[] writeBuffer = new Byte[] { 0x01, (byte)'R', 0x0D };
            Byte[] readBuffer = new Byte[16];
            int iBytesWritten = 0;
            int iBytesRead = 0;

            // Connect and read the response
            if (m_port == 0)
            {
                m_port = CreateFile(m_portName, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ,
                        0, OPEN_EXISTING, 0, 0);
            }
            if (INVALID_HANDLE_VALUE != m_port)
            {
                result = WriteFile(m_port, writeBuffer, writeBuffer.Length, ref iBytesWritten, 0);
                // Pause to allow the touch controller to process the command
                Thread.Sleep(RESET_DELAY_IN_MILLISECS);
                if (result)
                {
                    result = ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                }
                if (result)
                {
                    if (RESET_SUCCESS != readBuffer[1])
                    {
                        result = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reset Factory Defaults
        /// </summary>
        public void ResetFactoryDefaults()
        {
            // Same sequence as ResetTouchController, but with a four-byte command and a three-byte
            // reply.
            bool result = false;
            Byte[] writeBuffer = new Byte[] { 0x01, (byte)'R', (byte)'D', 0x0D };
            Byte[] readBuffer = new Byte[3];
            int iBytesWritten = 0;
            int iBytesRead = 0;

            // Connect and read the response
            if (m_port == 0)
            {
                m_port = CreateFile(m_portName, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ,
                        0, OPEN_EXISTING, 0, 0);
            }
            if (INVALID_HANDLE_VALUE != m_port)
            {
                result = WriteFile(m_port, writeBuffer, writeBuffer.Length, ref iBytesWritten, 0);
                // Pause to allow the touch controller to process the command
                Thread.Sleep(RESET_DELAY_IN_MILLISECS);
                if (result)
                {
                    result = ReadFile(m_port, readBuffer, readBuffer.Length, out iBytesRead, 0);
                }
                if (result)
                {
                    if (RESET_SUCCESS != readBuffer[1])
                    {
                        result = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows text for the two known touch failures; any other status value leaves the previous
        /// label text in place.
        /// </summary>
        private void TouchError(int error)
        {
            if (TOUCH_RESPONSE_OFF_TARGET == error)
            {
                m_label.Text = ResourceString.LoadStr("TOUCH_OFF_TARGET");
            }
            else if (TOUCH_RESPONSE_TOO_SHORT == error)
            {
                m_label.Text = ResourceString.LoadStr("TOUCH_TOO_SHORT");
            }
        }

        /// <summary>
        /// Swaps in a bitmap filled with Utils.colorMID_BACKGROUND, disposing the old image first,
        /// and repaints at once; m_picturebox must not be null when this is called.
        /// </summary>
        private void ResetScreen()
        {
            m_bitmap = new Bitmap(m_picturebox.Width, m_picturebox.Height);
            using (Graphics g = Graphics.FromImage(m_bitmap))
            {
                g.FillRectangle(new SolidBrush(Utils.colorMID_BACKGROUND), 0, 0, m_bitmap.Width, m_bitmap.Height);
            }

            if (m_picturebox.Image != null)
            {
                //bitmap is a graphics resource and should be released
                m_picturebox.Image.Dispose();
                m_picturebox.Image = null;
            }
            m_picturebox.Image = m_bitmap;
            m_picturebox.Update();
        }

        /// <summary>
        /// Ends an attempt that the fourth-target click did not confirm. It disables the timer so
        /// it ticks only once per attempt, resets the controller, closes the port and zeroes m_port
        /// so the next TouchCal reopens it, then shows the failure text for two seconds.
        /// </summary>
        private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            m_timer.Enabled = false;
            m_lastButton.Visible = false;

            ResetTouchController();
            CloseHandle(m_port);
            m_port = 0;
            m_label.Text = ResourceString.LoadStr("CAL_FAILED");
            this.Update();
            Thread.Sleep(2000);

            if (ClickEvent != null)
            {
                // While attempts remain, for example with a count of 1 or 2 against 3, the owner
                // receives TouchCalFailed after the restart text. On the last attempt, the marker
                // file is removed if that run reached the fourth target, and TouchCalSucceeded is
                // raised.
                if (MAX_ATTEMPTS > m_numberOfAttempts)
                {
                    m_label.Text = ResourceString.LoadStr("CAL_RESTART");
                    this.Update();
                    Thread.Sleep(2000);
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.TouchCalFailed));
                }
                else
                {
                    if ((m_isCalComplete) && (System.IO.File.Exists(m_filename)))
                    {
                    // remove touch calibration file
                        System.IO.File.Delete(m_filename);
                    }
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.TouchCalSucceeded));
                }
            }
        }

        /// <summary>
        /// Ends the attempt as a success: stops the timer so the failure path cannot run, resets
        /// the controller, closes and zeroes the port, then shows the success text for two seconds
        /// before raising TouchCalSucceeded.
        /// </summary>
        private void OnClick(object a_objectSender, System.EventArgs a_eventargs)
        {
            //kill the m_timer
            m_timer.Enabled = false;
            m_lastButton.Visible = false;

            //reset touch controller
            ResetTouchController();
            CloseHandle(m_port);
            m_port = 0;

            //calibration is used the file should get created
            if (!System.IO.File.Exists(m_filename))
            {
                // Opening with Create and closing at once leaves an empty file; only whether the
                // file exists is checked elsewhere in this form.
                using (System.IO.File.Open(m_filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                }
            }
            m_label.Text = ResourceString.LoadStr("CAL_SUCCEEDED");
            this.Update();
            Thread.Sleep(2000);

            if (ClickEvent != null)
            {
                ClickEvent(this, new ButtonEventArgs(Utils.Button.TouchCalSucceeded));
            }
        }
    }
}
