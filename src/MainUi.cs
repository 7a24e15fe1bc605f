/*
 * Runs a Windows Forms user interface that follows a scanner CPU's state over two TCP links and
 * builds screens, areas and popups on a parent control. Two background threads carry the traffic.
 * SendThread drains m_sendQueue to a TCP server on port 5001. ReceiveThread accepts a connection
 * on port 5002, frames each message and hands it to the UI thread through Invoke. ProcessCommand
 * then dispatches on the first big-endian word through m_CommandMethod to handlers that parse
 * 32-bit fields and update Settings, the screens or an open download file. Calls run in this
 * order: the constructor, ShowGui, then ShowInitScreen (directly or after touchscreen calibration)
 * to start the receive thread; the send thread starts only on the CPU's first Init report.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Drawing;
using System.Text;

namespace WildfireOcpGui
{
    /// <summary>
    /// Derives from Control mainly so Invoke and CreateHandle give the receive thread a window
    /// handle to marshal onto. Most screens and areas are built on the parent control passed to the
    /// constructor. The printer and touch popups, and the log rebuilt by UpdateText, use this
    /// control instead.
    /// </summary>
    public class MainUi : System.Windows.Forms.Control
    {
        #region DEFINES
        /// <summary>
        /// Fixed width in bytes of the text slots in error-notification and life-data messages.
        /// ErrorNotificationCmd caps the declared text length at this size. Both handlers step past
        /// this many bytes whatever the text's real length, so the next field starts at a fixed
        /// offset.
        /// </summary>
        public const int    iOCP_MESSAGE_STRING_SIZE_IN_BYTES  = 128;
        /// <summary>
        /// Fixed width in bytes of the image-address slot in ImageHeaderCmd and
        /// ScannerLifeDataRspCmd. The parse offset advances by this amount whatever length the
        /// message declares for the address.
        /// </summary>
        public const int    iIMAGE_ADDRESS_STRING_SIZE_IN_BYTES= 60;
        #endregion
        #region ENUMS
        public enum AppType : int
        {
            Embedded      = 0,   //< normal embedded app
            Configuration = 1,   //< configuration program for the OCP localization
        }
        #endregion
        #region VARIABLES
        /// <summary>
        /// Every state screen and area is built on this control. Its Enabled flag is turned off
        /// while the progress bar or countdown popup is up, and back on by OnClickButton and by the
        /// handlers that close them.
        /// </summary>
        private System.Windows.Forms.Control    m_controlParent;   // not owned, don't delete
        private int                             m_iOffset;         // y offset to shift the widgets on screen
        /// <summary>
        /// One timer serves three jobs in turn, each through its own Tick handler: the 100 ms
        /// touchscreen start, the 120 s init watchdog and the lamp warm-up countdown. Handlers are
        /// added and removed around each use, so whatever is on the Tick list at that moment
        /// decides what a tick does.
        /// </summary>
        private System.Windows.Forms.Timer      m_timer = new System.Windows.Forms.Timer();

        private ScanIdle                m_scanidle;
        private ScanEnabled             m_scanenabled;
        private Scanning                m_scanning;
        private TextArea                m_textarea;
        private ImageAddressArea        m_imageaddressarea;
        /// <summary>
        /// Public and static, so one count area is shared by every MainUi instance. CloseEverything
        /// disposes it and sets it to null, and UiScanIdleShow rebuilds it in the Idle state.
        /// </summary>
        public  static CountArea        m_countarea;
        /// <summary>
        /// Summed height of the areas above the main screen: the count area, plus the image-address
        /// area when that mode is on. It is handed to each state screen's constructor. The
        /// calibration and test notify handlers cut it to the count height alone while their mode
        /// is active.
        /// </summary>
        private int                     m_scrollOffset;

        private PopUpCountdown          m_countDownPopUp = null;
        private PopUpMessage            m_printerMessage = null;
        /// <summary>
        /// Progress popup for self test, download and lamp warm-up bars. ProgressBarCmd creates it
        /// on a start report and removes it on a finish report. The lamp warm-up cancel and timeout
        /// buttons also remove it.
        /// </summary>
        private DownloadProgress        m_progressBar = null;

        // Message Log 
        private Log                     m_messagelog = null;

        // OCP Communications
        private Queue                   m_sendQueue;
        /// <summary>
        /// Holds each received message as a byte array, or null for a closed link or a bad header.
        /// ReceiveThread enqueues and ProcessCommand dequeues, both under the queue's SyncRoot
        /// lock.
        /// </summary>
        private Queue                   m_receiveQueue;

        /// <summary>
        /// Wakes SendThread to drain m_sendQueue. It is created unsignaled and handed to the
        /// Message object in the constructor. Like the other two events it is static, so every
        /// instance shares it.
        /// </summary>
        private static AutoResetEvent   m_syncSendEvents;
        /// <summary>
        /// Paces ReceiveThread: it waits on this before each read, and ProcessCommand sets it after
        /// handling a message. The next socket read therefore starts only once the previous message
        /// is fully handled. It starts signaled so the first read does not wait.
        /// </summary>
        private static AutoResetEvent   m_syncReceiveEvents;
        /// <summary>
        /// Set by ReceiveThread just before Invoke and waited on at the start of ProcessCommand,
        /// pairing each ProcessCommand call with one enqueued message.
        /// </summary>
        private static AutoResetEvent   m_syncProcessEvents;

        private Thread                  m_sendToCPUThread;
        /// <summary>
        /// Stays 0 until ScannerStateCmd starts the send thread on the first Init report, then
        /// holds that thread's ManagedThreadId. It is only used to tell whether the thread was
        /// started.
        /// </summary>
        private int                     m_sendToCPUThreadID;
        private Thread                  m_receiveFromCPUThread;

        /// <summary>
        /// Replaced by SendThread on each successful connect. The EnergyStar branch of
        /// ScannerStateCmd shuts it down and closes it from the UI thread, which ends the send loop
        /// and leads to a reconnect attempt.
        /// </summary>
        private Socket                  m_sendSock;
        /// <summary>
        /// The one accepted connection from the CPU. ReceiveThread and ReceiveAll read from it, and
        /// ReceiveThread closes it when a read returns 0 or fails.
        /// </summary>
        private Socket                  m_receiveSock;

        private Message                 m_message;
        /// <summary>
        /// Each handler receives the whole message, header included, so field offsets inside
        /// handlers count from the first header byte.
        /// </summary>
        private delegate void CommandMethod(byte[] data);
        /// <summary>
        /// Indexed by command number. InitMethodArray fills it, and ProcessCommand calls the slot
        /// for each received command below NumberOfCommands.
        /// </summary>
        private CommandMethod[]         m_CommandMethod;

        /// <summary>
        /// Last scanner state the UI acted on. The screen builders check it, so a state screen is
        /// built only when this matches that screen's state.
        /// </summary>
        private ScannerState            m_scannerState;
        /// <summary>
        /// Test or calibration mode set by the notify handlers and passed to the Scanning and
        /// ScanEnabled screens when they are built. UiScanIdleShow puts it back to None in the Idle
        /// state.
        /// </summary>
        private ScannerMode             m_scannerMode;

        // Download Files
        private FileManager             m_fileManager;
        /// <summary>
        /// Running total of file bytes written in the current download. WriteFileCmd compares it
        /// with m_receiveFileSizeInBytes to detect the end.
        /// </summary>
        private int                     m_downloadFileBytesReceived = 0;
        private int                     m_receiveFileSizeInBytes = 0;
        private string                  m_downloadFileName = null;
        /// <summary>
        /// While true, ReceiveThread reads raw chunks instead of framed messages and ProcessCommand
        /// passes every chunk to WriteFileCmd. FileDownloadCmd sets it and ResetDownloadVariables
        /// clears it.
        /// </summary>
        private bool                    m_isDownloadInProgress = false;
        private int                     m_downloadPercentComplete = 0;
        /// <summary>
        /// Share of the bar left when a download starts: 100 minus m_downloadPercentComplete, and 0
        /// once that reaches 100.
        /// </summary>
        private int                     m_downloadPercentRemainingOCPStart = 0;

        // Patch Test Data
        private int[]                   m_patchIndexMap = new int[28] {24,0,4,8,12,16,20,25,1,5,9,13,17,21,26,2,6,10,14,18,22,27,3,7,11,15,19,23};
        /// <summary>
        /// Pass/fail bitmap carried between the Scanning and ScanEnabled screens during a patch
        /// test, as traced in ScannerStateCmd. UiScanIdleShow disposes it when the idle screen is
        /// requested.
        /// </summary>
        private Bitmap                  m_patchTestBmp = null;

        // Printer Paper Supply Information
        private Log                     m_informationPopUp = null;

        // Touch Screen Calibration
        private TouchScreenCal          m_touch = null;
        /// <summary>
        /// Popup used for touchscreen calibration when the platform test in
        /// TouchscreenEventProcessor does not pick TouchScreenCal. Its OK button runs
        /// m_touchcalhandler and then continues start-up through ShowInitScreen.
        /// </summary>
        private PopUpTouchMessage       m_touchmessage = null;
        private TouchCalHandler         m_touchcalhandler = null;

#endregion

        #region METHODS

        /// <summary>
        /// Sets global UI options in Utils and creates the queues, events, threads and socket
        /// fields, then records the Init state. It starts no thread and shows no screen; ShowGui
        /// must be called next.
        /// </summary>
        public MainUi(System.Windows.Forms.Control a_controlParent,
        int a_iOffset)
        {
            m_controlParent = a_controlParent;
            m_iOffset       = a_iOffset;

            // These Utils members are set through the type name, so constructing a MainUi changes
            // them for the whole program.
            Utils.Title                 = a_controlParent.Text;
            Utils.Scale                 = false;
            Utils.ShowAllText           = false;
            Utils.MaxScrollButtons      = 4;
            Utils.MaxItemButtons        = 6;
            Utils.LoadDeviceConfig      = true;
            Utils.DialogFrame           = false;
            Utils.KeysSelect            = Keys.Space;
            Utils.KeysSettings          = Keys.Back;
            Utils.ScanningType          = Utils.Scanning.Required;

            m_controlParent.BackColor   = Utils.colorMID_BACKGROUND;

            // this is a hack
            // there is an uncaught exception in the EventManager somewhere,
            // perhaps releated to timing issues.
            // this is supposed to eliminate it
            Thread.Sleep(5000);

            m_sendQueue             = new Queue();
            m_receiveQueue          = new Queue();

            m_syncSendEvents        = new AutoResetEvent(false);
            m_syncReceiveEvents     = new AutoResetEvent(true);
            m_syncProcessEvents     = new AutoResetEvent(false);

            // Threads are only created here. ShowInitScreen starts the receive thread and
            // ScannerStateCmd starts the send thread, because a Thread object can be started only
            // once.
            m_sendToCPUThread       = new Thread(new ThreadStart(SendThread));
            m_receiveFromCPUThread  = new Thread
                (new ThreadStart(ReceiveThread));

            // The Message object gets the send queue and its wake-up event, the two things
            // SendThread consumes.
            m_message               = new Message(m_sendQueue, m_syncSendEvents);

            m_sendSock              = null;
            m_receiveSock           = null;

            // The receive thread hands each message to this control's thread through Invoke,
            // which needs a window handle; nothing adds this control to a form.
            CreateHandle();

            // Starting in Init lets ScannerStateCmd treat the CPU's first Init report as the start
            // of the handshake.
            m_scannerState          = ScannerState.Init;

            m_fileManager           = new FileManager();
            m_downloadFileBytesReceived       = 0;
            m_receiveFileSizeInBytes= 0;
            m_isDownloadInProgress  = false;

            SystemManager.SerialPortInit();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~MainUi()
        {
            Dispose(false);
        }

        /// <summary>
        /// Entry point after construction: reads the settings file. If no calibration file exists
        /// on disk, touchscreen calibration runs first; otherwise it goes straight to
        /// ShowInitScreen.
        /// </summary>
        public void ShowGui()
        {
            // Read the settings file
            Settings.ReadSettings();

            // Do touchscreen calibration request here
            if (!File.Exists("\\.\\Hard Disk\\TouchCal.txt"))
            {
                // Works as a 100 ms one-shot: TouchscreenEventProcessor disables the timer and
                // unhooks itself on its first tick, so calibration starts from the message loop
                // shortly after ShowGui returns.
                m_timer.Tick += new EventHandler(TouchscreenEventProcessor);
                m_timer.Interval = 100;
                m_timer.Enabled = true;
            }
            else
            {
                ShowInitScreen();
            }
        }

        /// <summary>
        /// Builds the message log and the init text, fills the command table, starts the receive
        /// thread and arms the init watchdog. InitMethodArray must run before the thread starts,
        /// because the first message reaches ProcessCommand, which indexes m_CommandMethod. The
        /// receive thread can be started only once, so this method can run at most once per
        /// instance.
        /// </summary>
        public void ShowInitScreen()
        {
            // initilizing
            m_messagelog = new Log(m_controlParent, 0, false);
            m_messagelog.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
            SetTextArea(ResourceString.LoadStr("INIT_MESSAGE_1"));
            Update();

            m_scannerState = ScannerState.Init;
            InitMethodArray();
            m_receiveFromCPUThread.Start();

            // wait for init scanner state message
            // if 120 seconds elapses before receiving init scanner state message then fail
            // an alert is going off
            m_timer.Tick += new EventHandler(TimerEventProcessor);
            // 120000 ms is 120 s. TimerEventProcessor shows the failure text on each tick until
            // ScannerStateCmd disables the timer and unhooks the handler. That happens on an Init
            // report that arrives while the UI is still in Init.
            m_timer.Interval = 120000;
            m_timer.Enabled = true;
        }

        /// <summary>
        /// Creates the text area on first use and replaces its text. UiScanIdleShow and
        /// CloseEverything dispose it, and the next call here builds a fresh one.
        /// </summary>
        public void SetTextArea(string a_text)
        {
            if (m_textarea == null)
            {
                m_textarea = new TextArea(m_controlParent);
                m_textarea.Visible = true;
            }

            m_textarea.Text = a_text;
        }

        /// <summary>
        /// Refreshes the image-address text, clears the count text and replaces the message log
        /// with a new, empty Log parented on this control rather than on m_controlParent. The old
        /// log is unhooked before it is dropped, so it stops calling OnClickButton.
        /// </summary>
        public void UpdateText()
        {
            // count area.
            if (m_imageaddressarea != null)
            {
                m_imageaddressarea.RefreshText();
            }

            if (m_countarea != null)
            {
                m_countarea.ClearText();
            }

            if (m_messagelog != null)
            {
                // Removing with a newly built delegate works because delegate equality compares
                // the target object and the method, not the delegate instance.
                m_messagelog.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_messagelog.Hide();
                m_messagelog = null;
            }
            m_messagelog = new Log(this, 0, false);
            m_messagelog.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
        }

        /// <summary>
        /// Central click handler for every screen and popup built here. Cases that break fall
        /// through to re-enable m_controlParent, which the progress bar and the countdown popup
        /// disable. The default case returns without touching it. Several cases are empty and only
        /// lead to that re-enable.
        /// </summary>
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            switch (a_buttoneventargs.Button)
            {
                // Go turns off the count area's check-log icon and clears its text.
                case Utils.Button.Go:
                    if (m_countarea != null)
                    {
                        m_countarea.DisplayChecklogIcon(false);
                        m_countarea.ClearText();
                    }
                    break;

                case Utils.Button.ClearMsgText:
                    break;

                // The printer popup is unhooked, closed and disposed; PrinterMessageCmd builds a
                // new one on the next printer event.
                case Utils.Button.Printer:
                    if (m_printerMessage != null)
                    {
                        m_printerMessage.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                        m_printerMessage.Close();
                        m_printerMessage.Dispose();
                        m_printerMessage = null;
                    }
                    break;

                case Utils.Button.ChangeLanguage:
                    // close everything first ; this will close the printer message
                    // if it is open
                    Settings.MessageText = "";
                    // CloseEverything also disposes the count and image-address areas.
                    // UiScanIdleShow(true) rebuilds them only when m_scannerState is Idle. In any
                    // other state it just disposes the text area, and nothing is rebuilt until the
                    // next state report.
                    CloseEverything();

                    // After language change, go to idle screen.
                    UiScanIdleShow(true);
                    break;

                case Utils.Button.OpenLog:
                    if (m_messagelog != null)
                    {
                        m_messagelog.Show();
                    }
                    break;

                // Tears down every screen and leaves only the reboot text. Nothing in this class
                // rebuilds the screens afterwards.
                case Utils.Button.ChangeIA:
                    CloseEverything();
                    SetTextArea(ResourceString.LoadStr("PLEASE_REBOOT"));
                    break;

                // A failed calibration is retried at once on the same TouchScreenCal object.
                case Utils.Button.TouchCalFailed:
                    if (m_touch != null)
                    {
                        m_touch.TouchCal();
                    }
                    break;

                // After a successful calibration, the calibration screen is closed and normal
                // start-up continues through ShowInitScreen.
                case Utils.Button.TouchCalSucceeded:
                    if (m_touch != null)
                    {
                        m_touch.Close();
                        m_touch.Dispose();
                        m_touch = null;
                    }
                    ShowInitScreen();
                    break;

                case Utils.Button.Enable:
                    break;

                // The idle screen is rebuilt only if the recorded state is Idle.
                case Utils.Button.EnergyStar:
                    UiScanIdleShow(true);
                    break;

                case Utils.Button.Pause:
                    break;

                case Utils.Button.Resume:
                    break;

                // Removes the life-data popup, so the next ScannerLifeDataRspCmd can build a new
                // one. It then redraws and sets the count area's last-event display to NoEvent.
                case Utils.Button.CloseInfo:
                    if (m_informationPopUp != null)
                    {
                        m_informationPopUp.Hide();
                        m_informationPopUp.Dispose();
                        m_informationPopUp = null;
                    }
                    Invalidate();
                    m_countarea.DisplayLastEvent((uint)Settings.EventCode.NoEvent);
                    break;

                case Utils.Button.CloseDownloadProgress:
                case Utils.Button.CloseSelftestProgress:
                    break;

                // Stopping the lamp timer first keeps it from later sending the image calibration
                // request. The progress bar is then removed and the idle screen requested.
                case Utils.Button.CancelLampWarmup:
                    //stop the timer
                    StopLampTimer();

                    if (m_progressBar != null)
                    {
                        m_progressBar.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                        m_progressBar.Close();
                        m_progressBar.Dispose();
                        m_progressBar = null;
                    }
                    UiScanIdleShow(true);
                    break;

                // Unlike the cancel case, the lamp timer is left running here, so its handler can
                // still fire after the bar is gone.
                case Utils.Button.TimeoutLampWarmup:
                    if (m_progressBar != null)
                    {
                        m_progressBar.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                        m_progressBar.Close();
                        m_progressBar.Dispose();
                        m_progressBar = null;
                    }

                    UiScanIdleShow(true);
                    break;

                case Utils.Button.ChangePrintSetup:
                case Utils.Button.ChangePrintOffset:
                case Utils.Button.FragileFeedMode:
                case Utils.Button.OK:
                    break;

                // The calibration handler is created once and kept for later runs. After it runs,
                // the popup is disposed and start-up continues with ShowInitScreen.
                case Utils.Button.TouchCalibrateOK:
		            if( m_touchcalhandler == null )
		            {
			            m_touchcalhandler = new TouchCalHandler();
		            }

		            m_touchcalhandler.Run();

		            if( m_touchmessage != null )
		            {
			            m_touchmessage.Dispose();
			            m_touchmessage = null;
		            }
		            ShowInitScreen();
                    break;

                default:
                    return;
            }

            // for popup messages, they disabled the entire app gui and need to re-enable it
            m_controlParent.Enabled = true;
        }

        /// <summary>
        /// Shows (true) or tears down (false) the idle screen, and both paths first dispose the
        /// text area. With true, the patch bitmap is disposed, and the areas and idle screen are
        /// rebuilt only when m_scannerState is Idle. In other states the call ends after the two
        /// disposals.
        /// </summary>
        private void UiScanIdleShow(bool a_blShow)
        {
            if (m_textarea != null)
            {
                m_textarea.Dispose();
                m_textarea = null;
            }

            if (!a_blShow)
            {
                if (m_messagelog != null)
                {
                    m_messagelog.Hide();
                }

                if (m_scanidle != null)
                {
                    m_scanidle.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_scanidle.Dispose();
                    m_scanidle = null;
                }
            }
            else
            {
                if (m_patchTestBmp != null)
                {
                    m_patchTestBmp.Dispose();
                    m_patchTestBmp = null;
                }

                // only construct when transitioning from init state
                if (ScannerState.Idle == m_scannerState)
                {
                    // The guarding test is on the Idle state, so this block runs on every
                    // idle-screen request in Idle, repeat calls included. An existing count area
                    // is reused.
                    if (m_countarea == null)
                    {
                        m_countarea = new CountArea(m_controlParent, Utils.BorderTop);
                    }

                    // reset scanner mode to none if it is not already
                    if (ScannerMode.None != m_scannerMode)
                    {
                        // Leaving a test or calibration mode also throws away the image-address
                        // area, so a fresh one is built just below.
                        if (m_imageaddressarea != null)
                        {
                            m_imageaddressarea.Dispose();
                            m_imageaddressarea = null;
                        }
                        m_scannerMode = ScannerMode.None;
                    }

                    if (m_imageaddressarea == null)
                    {
                        m_imageaddressarea = new ImageAddressArea(m_controlParent, m_countarea.CountHeight);
                    }
                    // The image-address area stays disabled under the idle screen; UiScanningShow
                    // and UiScanEnabledShow enable it.
                    m_imageaddressarea.Enabled = false;

                    // For example, with a count height of 80 and an image-address area height of
                    // 60, the idle screen starts at 140 in image-address mode and at 80 otherwise.
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_imageaddressarea.AreaHeight + m_countarea.CountHeight;
                    }
                    else
                    {
                        m_scrollOffset = m_countarea.CountHeight;
                    }

                    // close others first
                    UiScanEnabledShow(false);
                    UiScanningShow(false);

                    if (m_scanidle != null)
                    {
                        m_scanidle.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                        m_scanidle.Dispose();
                        m_scanidle = null;
                    }

                    // The idle screen is rebuilt on every call so it picks up the m_scrollOffset
                    // just computed; the previous one was unhooked and disposed above.
                    m_scanidle = new ScanIdle(m_controlParent, m_scrollOffset);

                    if (m_scanidle != null)
                    {
                        m_scanidle.Click += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the scanning screen when asked to show, none exists yet and m_scannerState is
        /// Scanning. It closes the idle and enabled screens first and then enables the
        /// image-address area. An existing screen is left untouched, so a repeat call neither
        /// rebuilds nor subscribes again. With false it unhooks and disposes the screen.
        /// </summary>
        private void UiScanningShow(bool a_blShow)
        {
            if (!a_blShow)
            {
                // dispose of screen
                if (m_scanning != null)
                {
                    m_scanning.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_scanning.Dispose();
                    m_scanning = null;
                }
            }
            else
            {
                // reconstructing screen
                if (m_scanning == null)
                {
                    // only construct when transitioning from init state
                    if (ScannerState.Scanning == m_scannerState)
                    {
                        // close others first
                        UiScanIdleShow(false);
                        UiScanEnabledShow(false);

                        // The screen takes the current m_scrollOffset and m_scannerMode, so the
                        // notify handlers must set those before the state report that triggers
                        // this build.
                        m_scanning = new Scanning(m_controlParent, m_scrollOffset, m_scannerMode);
                    }

                    if (m_scanning != null)
                    {
                        m_scanning.Click += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                        
                        if (m_imageaddressarea != null)
                        {
                            m_imageaddressarea.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as UiScanningShow for the enabled screen. The screen is built
        /// only when none exists and m_scannerState is Enabled, after the idle and scanning screens
        /// are closed.
        /// </summary>
        private void UiScanEnabledShow(bool a_blShow)
        {
            if (!a_blShow)
            {
                // dispose of screen
                if (m_scanenabled != null)
                {
                    m_scanenabled.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_scanenabled.Dispose();
                    m_scanenabled = null;
                }
            }
            else
            {
                // reconstructing screen
                if (m_scanenabled == null)
                {
                    // only construct when transitioning from init state
                    if (ScannerState.Enabled == m_scannerState)
                    {
                        // close others first
                        UiScanIdleShow(false);

                        UiScanningShow(false);

                        m_scanenabled = new ScanEnabled(m_controlParent, m_scrollOffset, m_scannerMode);
                    }

                    if (m_scanenabled != null)
                    {
                        m_scanenabled.Click += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

                        if (m_imageaddressarea != null)
                        {
                            m_imageaddressarea.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tears down the three state screens only; areas and popups stay. UiScanIdleShow(false)
        /// also hides the message log and disposes the text area.
        /// </summary>
        private void CloseAllScreens()
        {
            UiScanIdleShow(false);
            UiScanEnabledShow(false);
            UiScanningShow(false);
        }

        /// <summary>
        /// Disposes the screens, areas, printer popup, countdown popup and progress bar, and hides
        /// the message log. The life-data popup and touch objects are kept. It ends by creating a
        /// fresh, empty text area. Callers that want a screen back must rebuild it, usually through
        /// UiScanIdleShow(true).
        /// </summary>
        private void CloseEverything()
        {
            if (m_printerMessage != null)
            {
                m_printerMessage.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_printerMessage.Close();
                m_printerMessage.Dispose();
                m_printerMessage = null;
            }

            // text area
            if (m_textarea != null)
            {
                m_textarea.Dispose();
                m_textarea = null;
            }

            // message log
            if (m_messagelog != null)
            {
                m_messagelog.Hide();
            }

            // screens
            if (m_scanidle != null)
            {
                m_scanidle.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_scanidle.Dispose();
                m_scanidle = null;
            }

            if (m_scanning != null)
            {
                m_scanning.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_scanning.Dispose();
                m_scanning = null;
            }

            if (m_scanenabled != null)
            {
                m_scanenabled.Click -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_scanenabled.Dispose();
                m_scanenabled = null;
            }

            if (m_imageaddressarea != null)
            {
                m_imageaddressarea.Dispose();
                m_imageaddressarea = null;
            }

            // count area
            if (m_countarea != null)
            {
                m_countarea.Dispose();
                m_countarea = null;
            }

            // other pages
            if (m_countDownPopUp != null)
            {
                m_countDownPopUp.Close();
                m_countDownPopUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_countDownPopUp.Dispose();
                m_countDownPopUp = null;
            }

            if (m_progressBar != null)
            {
                m_progressBar.Close();
                m_progressBar.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_progressBar.Dispose();
                m_progressBar = null;
            }

            SetTextArea("");
        }

        #region OCP Communications

        // Thread and networking code goes here
        // When we get a request we need to do something to the gui we queue
        // a message to process
        public void SendThread()
        {
            // Runs forever on its own thread. It connects to the CPU's TCP server, then blocks on
            // m_syncSendEvents and sends every queued message each time the event is set. When the
            // socket no longer reports a connection, it shuts the socket down and retries after 3
            // s. A failed connect also waits 3 s.
            int portNumber = 5001;
            // The CPU address comes from the OCP_CPU_ADDRESS environment variable, with a built-in
            // default when it is unset. IPAddress.Parse throws FormatException on a malformed
            // value, and that call is outside any try block here.
            IPAddress ipNumber = IPAddress.Parse(Environment.GetEnvironmentVariable("OCP_CPU_ADDRESS") ?? "10.0.0.2");
            IPEndPoint localEndPoint = new IPEndPoint (ipNumber, portNumber);

            bool sendSocketReady = true;

            while (true)
            {
                // Reset before each attempt; only a failed Connect clears it.
                sendSocketReady = true;

                // wait for CPU (TCP server) to appear
                try
                {
                    Socket sockTemp = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);
                    // Connect blocks until the server accepts or refuses. A SocketException is
                    // traced with its error code and leads to the 3 s retry.
                    sockTemp.Connect(localEndPoint);
                    m_sendSock = sockTemp;
                }
                catch (SocketException e)
                {
                    sendSocketReady = false;
                    SystemManager.Trace(String.Format("Send SocketException : {0}", e.ErrorCode));
                }

                // The loop inside runs while Socket.Connected is true. That property reflects the
                // last send or receive, so a dropped link is noticed after a Send in the drain
                // fails. Between drains the thread waits in WaitOne for the next signal.
                if (sendSocketReady)
                {
                    // CPU up - start sending stuff
                    while (m_sendSock.Connected == true)
                    {
                        // Serialize data
                        m_syncSendEvents.WaitOne();

                        Message tempMessage;
                        int messageLength;
                        byte[] messageBytes;

                        // dequeue one item at a time from the shared queue
                        lock (m_sendQueue.SyncRoot)
                        {
                            // Drains everything queued while holding the lock, so any other code
                            // taking SyncRoot waits until all queued messages are sent. Each
                            // message is serialized into a buffer of exactly GetSizeInBytes bytes.
                            while (m_sendQueue.Count > 0)
                            {
                                tempMessage = (Message) m_sendQueue.Dequeue();
                                messageLength = tempMessage.GetSizeInBytes();
                                messageBytes = new byte[messageLength];
                                tempMessage.Serialize(messageBytes);
                                tempMessage = null;

                                try
                                {
                                    // A failed Send is traced and the next message is still
                                    // attempted; the lost message is not queued again.
                                    m_sendSock.Send(messageBytes, messageBytes.Length, SocketFlags.None);
                                    SystemManager.Trace("Send:" + SystemManager.ToHexString(messageBytes));
                                }
                                catch
                                {
                                    SystemManager.Trace("Send Socket Error: Send");
                                }
                                messageBytes = null;
                            }
                        }
                    }
                    // CPU went away - cleanup the TCP socket
                    try
                    {
                        // Shutdown then Close releases the socket. Either may throw if the socket
                        // was already closed from the UI thread, and that is only traced.
                        m_sendSock.Shutdown(SocketShutdown.Both);
                        m_sendSock.Close();
                        SystemManager.Trace("Send Socket Close");
                    }
                    catch
                    {
                        SystemManager.Trace("Send Socket Close Failure");
                    }
                }
                // pause to try again - because CPU went away or we were not initialized
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// Runs forever on its own thread as the TCP server for the CPU. It accepts one connection,
        /// then reads one message per turn and passes it to the UI thread with Invoke. Invoke
        /// returns only after ProcessCommand has handled the message. A read of 0 bytes or a read
        /// error ends the turn loop; the socket is closed and listening starts again after 2 s.
        /// </summary>
        public void ReceiveThread()
        {
            int listenCount = 10;
            int portNumber = 5002;
            // Listens on the address from OCP_PANEL_ADDRESS, or on a built-in default. If Bind,
            // Listen or Accept fails, the catch below retries every 2 s.
            IPAddress ipNumber = IPAddress.Parse(Environment.GetEnvironmentVariable("OCP_PANEL_ADDRESS") ?? "10.0.0.4");
            IPEndPoint localEndPoint = new IPEndPoint (ipNumber, portNumber);

            // headerBytes is reused for every message, so its bytes are copied into a fresh buffer
            // rather than being queued themselves.
            byte[] headerBytes = new byte[8];
            // 8192 bytes is the largest chunk taken by one read during a file download.
            byte[] payloadBytes = new byte[8192];
            int startOffset = 0;
            int payloadOffset = 0;
            uint packetLen = 0;
            uint dataLen = 0;
            int received = 1;

            while (true)
            {
                // start listening
                try
                {
                    Socket sockTemp = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);
                    sockTemp.Bind(localEndPoint);
                    sockTemp.Listen(listenCount);

                    // Accept waits for the CPU, and the listening socket is closed right after.
                    // Only one CPU connection is served at a time, and a new one is accepted only
                    // after this one ends.
                    m_receiveSock = sockTemp.Accept();
                    sockTemp.Close();
                }
                catch
                {
                    SystemManager.Trace("Receive Socket Error: Bind-Listen-Accept");
                    Thread.Sleep(2000);
                    continue;
                }

                // Starting at 1 lets the turn loop run. Only a 0 from a read, or a caught error,
                // sets it to 0 and ends the loop.
                received = 1;
                while (0 != received)
                {
                    // Passes at once on the first turn, and afterwards only once ProcessCommand
                    // has finished the previous message. m_isDownloadInProgress below therefore
                    // already reflects any FileDownloadCmd just handled.
                    m_syncReceiveEvents.WaitOne();
                    m_syncReceiveEvents.Reset();

                    byte[] cpuResponseBytes = null;

                    // Download Telnet Uses Separate Receive Code
                    //      Due To Arbitrary Length Packets
                    if (!m_isDownloadInProgress)
                    {
                        // read header (2*int)
                        try
                        {
                            // The header is two big-endian 32-bit words. ReceiveAll returns 0 if
                            // the link closes before all 8 bytes arrive.
                            received = ReceiveAll(headerBytes, 0, headerBytes.Length);
                        }
                        catch
                        {
                            received = 0;
                            SystemManager.Trace("Socket Receive Header Failed:");
                        }

                        startOffset = 0;

                        // total length
                        packetLen = System.BitConverter.ToUInt32(headerBytes, startOffset);
                        // The first word goes into packetLen and is not used after this.
                        // ProcessCommand reads the same word as the command number.
                        packetLen = (uint)System.Net.IPAddress.NetworkToHostOrder((int)packetLen);
                        startOffset += 4;

                        // total length
                        dataLen = System.BitConverter.ToUInt32(headerBytes, startOffset);
                        // The second word is the total message length, including the 8 header
                        // bytes.
                        dataLen = (uint)System.Net.IPAddress.NetworkToHostOrder((int)dataLen);
                        // The payloadOffset computed next is the number of bytes still to read.
                        // For dataLen 20 it is 12: a 20-byte buffer gets the header in bytes 0 to
                        // 7 and the payload in 8 to 19. For dataLen 8 it is 0 and the message is
                        // the header alone. Below 8 it is negative, and the header is traced as
                        // bad with null queued.
                        startOffset += 4;

                        // data length
                        payloadOffset = (int) dataLen - startOffset;

                        // some commands don't have a payload
                        if (0 == received)
                        {
                            // the CPU closed the link: no message, cpuResponseBytes stays null
                        }
                        else if (0 == payloadOffset)
                        {
                            // Header-only message: the buffer holds exactly the 8 header bytes.
                            cpuResponseBytes = new byte[(long) dataLen];
                            Array.Copy(headerBytes, cpuResponseBytes, startOffset);
                            SystemManager.Trace("Rec:" + SystemManager.ToHexString(cpuResponseBytes));
                        }
                        else if (0 < payloadOffset)
                        {
                            // read payload
                            cpuResponseBytes = new byte[(long) dataLen];
                            Array.Copy(headerBytes, cpuResponseBytes, startOffset);

                            try
                            {
                                // ReceiveAll loops until the payload is complete. A close in the
                                // middle gives 0, and the partial message is replaced by null
                                // below.
                                received = ReceiveAll(cpuResponseBytes, startOffset, payloadOffset);
                            }
                            catch
                            {
                                received = 0;
                                SystemManager.Trace("Socket Receive Failed:");
                            }

                            SystemManager.Trace("Rec:" + SystemManager.ToHexString(cpuResponseBytes));

                            if (0 == received)
                            {
                                cpuResponseBytes = null;
                            }
                        }
                        else
                        {
                            // The null still goes on the queue, so ProcessCommand runs once for
                            // this turn and dispatches nothing.
                            SystemManager.Trace("Rec Bad Header:" + SystemManager.ToHexString(headerBytes));
                        }
                    }
                    else
                    {
                        try
                        {
                            // During a download, whatever one read delivers, up to 8192 bytes,
                            // counts as one chunk of file data; no header is expected.
                            received = m_receiveSock.Receive(payloadBytes, payloadBytes.Length, SocketFlags.None);
                        }
                        catch
                        {
                            received = 0;
                            SystemManager.Trace("Socket Receive Download Failed:");
                        }

                        // A 0-byte read or an error gives an empty chunk. It is still queued and
                        // passed to WriteFileCmd before the loop ends.
                        cpuResponseBytes = new byte[received];
                        Array.Copy(payloadBytes, cpuResponseBytes, received);
                    }

                    // add to queue
                    lock (m_receiveQueue.SyncRoot)
                    {
                        // Null and empty entries are queued too, keeping queue entries and
                        // ProcessCommand calls one-to-one.
                        m_receiveQueue.Enqueue(cpuResponseBytes);
                        cpuResponseBytes = null;
                    }

                    m_syncProcessEvents.Set();
                    // Invoke runs ProcessCommand on the thread that owns this control's handle and
                    // blocks until it returns, so each turn handles one message.
                    Invoke(new EventHandler(ProcessCommand));
                }

                try
                {
                    m_receiveSock.Close();
                    SystemManager.Trace("Receive Socket Close");
                }
                catch
                {
                    SystemManager.Trace("Socket Close Failed:");
                }

                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Reads a_count bytes into a_buffer from a_offset, over as many receives as they take;
        /// 0 when the CPU closes the link first.
        /// </summary>
        private int ReceiveAll(byte[] a_buffer, int a_offset, int a_count)
        {
            // For example, a_count 12 arriving as reads of 5 and 7 returns 12. A count of 0
            // returns 0 without reading, the same value as a closed link, so callers pass only
            // positive counts: 8 for the header and payload sizes above 0.
            int total = 0;
            while (total < a_count)
            {
                int received = m_receiveSock.Receive(a_buffer, a_offset + total, a_count - total, SocketFlags.None);
                if (0 == received)
                {
                    return 0;
                }
                total += received;
            }
            return total;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, once per entry queued by ReceiveThread. It
        /// dequeues one entry, routes download chunks to WriteFileCmd and dispatches framed
        /// messages by their first word. It then sets m_syncReceiveEvents, so a handler always
        /// finishes before the next socket read starts.
        /// </summary>
        private void ProcessCommand(object sender, EventArgs e)
        {
            // Deserialize data
            byte[] data = null;
            // ReceiveThread already set this before Invoke, so the wait returns at once.
            m_syncProcessEvents.WaitOne();
            m_syncProcessEvents.Reset();

            int queueLength;
            lock (m_receiveQueue.SyncRoot)
            {
                // Dequeue throws on an empty queue. This method is invoked only right after
                // ReceiveThread enqueues, which keeps one entry waiting per call.
                data = (byte[]) m_receiveQueue.Dequeue();
                queueLength = m_receiveQueue.Count;
            }

            // NoOperation stays as the value when the entry is null, so such an entry never
            // triggers the memory report at the end.
            OCPMessage tempReceiveMessage = OCPMessage.NoOperation;

            // Download
            //      Do Not Look For OCP Packet
            if (m_isDownloadInProgress)
            {
                // During a download every entry, including the empty one from a closed link, is
                // file data, and no command is read from it.
                WriteFileCmd(data);
                tempReceiveMessage = OCPMessage.WriteFileCmd;
            }
            else if (null != data)
            {
                // The first big-endian word is the command number. For example, bytes 00 00 00 01
                // give 1 on any host after NetworkToHostOrder.
                int command = System.BitConverter.ToInt32(data, 0);
                command = System.Net.IPAddress.NetworkToHostOrder(command);
                tempReceiveMessage = (OCPMessage)command;
                // Commands at or above NumberOfCommands, and every command while
                // Settings.IsOcpEnabled is false, are read but not handled. tempReceiveMessage
                // still records the number for the check at the end.
                if ((OCPMessage.NumberOfCommands > tempReceiveMessage) && 
                    Settings.IsOcpEnabled)
                {
                    m_CommandMethod[(int)tempReceiveMessage](data);
                }
            }
            
            data = null;

            // Releases ReceiveThread for its next read. This must stay after the handler call, so
            // a download flag set by FileDownloadCmd is in place for that read.
            m_syncReceiveEvents.Set();

            // A full collection, with pending finalizers, runs on the UI thread after every
            // message.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();

            // workaround for packets arriving out of order
            // do not send this if in the middle of scanning
            if ((OCPMessage.ScannerStateCmd == tempReceiveMessage) && (ScannerState.Idle == m_scannerState))
            {
                // The test uses the state after the handler ran, so a report that leaves the UI in
                // Idle sends the memory figure, while Enabled and Scanning reports do not.
                Utils.SendAvailableMemory();
            }
        }

        #endregion

        #region OCP Message Method Table
        /// <summary>
        /// Fills the dispatch table with one slot per command number from 0 to NumberOfCommands.
        /// ProcessCommand calls a slot without a null check, so every command below
        /// NumberOfCommands that the CPU may send needs an entry here. Several commands map to
        /// NoOperation or to empty handlers and are simply dropped.
        /// </summary>
        private void InitMethodArray()
        {
            m_CommandMethod = new CommandMethod[(int)OCPMessage.NumberOfCommands + 1];

            m_CommandMethod[(int)OCPMessage.NoOperation]                 = new CommandMethod(NoOperation);
            m_CommandMethod[(int)OCPMessage.ScannerStateCmd]             = new CommandMethod(ScannerStateCmd);
            m_CommandMethod[(int)OCPMessage.ImageHeaderCmd]              = new CommandMethod(ImageHeaderCmd);
            m_CommandMethod[(int)OCPMessage.ImageCalibrationStatusCmd]= new CommandMethod(ImageCalibrationStatusCmd);
            m_CommandMethod[(int)OCPMessage.UddsCalibrationStatusCmd] = new CommandMethod(UddsCalibrationStatusCmd);
            m_CommandMethod[(int)OCPMessage.LampsReadyCmd]               = new CommandMethod(LampsReadyCmd);
            m_CommandMethod[(int)OCPMessage.InterlockStatusCmd]      = new CommandMethod(InterlockStatusCmd);
            m_CommandMethod[(int)OCPMessage.ScannerConfigurationCmd]     = new CommandMethod(ScannerConfigurationCmd);
            m_CommandMethod[(int)OCPMessage.ScannerLifeDataRspCmd]       = new CommandMethod(ScannerLifeDataRspCmd);
            m_CommandMethod[(int)OCPMessage.IsPrinterEnabledCmd]         = new CommandMethod(IsPrinterEnabledCmd);
            m_CommandMethod[(int)OCPMessage.ErrorNotificationCmd]        = new CommandMethod(ErrorNotificationCmd);
            m_CommandMethod[(int)OCPMessage.CpuResponseToCmd]            = new CommandMethod(CpuResponseToCmd);
            m_CommandMethod[(int)OCPMessage.FileDownloadCmd]             = new CommandMethod(FileDownloadCmd);
            m_CommandMethod[(int)OCPMessage.ProgressBarCmd]              = new CommandMethod(ProgressBarCmd);
            m_CommandMethod[(int)OCPMessage.SetScannerPersonalityFromCPUCmd]    = new CommandMethod(SetScannerPersonalityFromCPUCmd);
            m_CommandMethod[(int)OCPMessage.RequestGMTClockCmd]                 = new CommandMethod(GetGMTClockCmd);
            m_CommandMethod[(int)OCPMessage.EnergyStarCountDownCmd]      = new CommandMethod(EnergyStarCountDownCmd);
            m_CommandMethod[(int)OCPMessage.PatchTestNotifyCmd]          = new CommandMethod(PatchTestNotifyCmd);

            // WriteFileCmd also has a slot, but during a download the chunks reach it straight
            // from ProcessCommand, without a command lookup.
            m_CommandMethod[(int)OCPMessage.WriteFileCmd]                = new CommandMethod(WriteFileCmd);
            m_CommandMethod[(int)OCPMessage.LanguageRequestCmd]                    = new CommandMethod(LanguageRequestCmd);
            m_CommandMethod[(int)OCPMessage.VersionRequest]                 = new CommandMethod(VersionRequest);
            m_CommandMethod[(int)OCPMessage.OutOfPaperCmd]                        = new CommandMethod(OutOfPaper);
            m_CommandMethod[(int)OCPMessage.ImageCalibrationNotifyCmd]   = new CommandMethod(ImageCalibrationNotifyCmd);
            m_CommandMethod[(int)OCPMessage.UddsCalibrationNotifyCmd]    = new CommandMethod(UddsCalibrationNotifyCmd);
            m_CommandMethod[(int)OCPMessage.PrintTestNotifyCmd]          = new CommandMethod(PrintTestNotifyCmd);
            m_CommandMethod[(int)OCPMessage.PatchTestDataCmd]            = new CommandMethod(PatchTestDataCmd);
            m_CommandMethod[(int)OCPMessage.CountOnlyNotifyCmd]          = new CommandMethod(CountOnlyNotifyCmd);
            m_CommandMethod[(int)OCPMessage.PaperPresentCmd]             = new CommandMethod(PaperPresentCmd);
            m_CommandMethod[(int)OCPMessage.MechCalibrationNotifyCmd]    = new CommandMethod(MechCalibrationNotifyCmd);
            m_CommandMethod[(int)OCPMessage.NoOperationCmd]              = new CommandMethod(NoOperation);
            m_CommandMethod[(int)OCPMessage.PatchReadersPresentCmd]         = new CommandMethod(PatchReadersPresentCmd);
            m_CommandMethod[(int)OCPMessage.FragileFeedModeNotifyCmd]           = new CommandMethod(FragileFeedModeCmd);
            m_CommandMethod[(int)OCPMessage.NumberOfCommands]                      = new CommandMethod(NoOperation);
        }
        #endregion

        #region OCP RECEIVED MESSAGE HANDLERS

        /// <summary>
        /// ImageCalibrationStatusCmd 
        /// </summary>
        private void ImageCalibrationStatusCmd(byte[] data)
        {
        }

        /// <summary>
        /// Empty handler: the message is accepted and dropped.
        /// </summary>
        private void LampsReadyCmd(byte[] data)
        {
        }

        private void InterlockStatusCmd(byte[] data)
        {
        }

        private void CpuResponseToCmd(byte[] data)
        {
        }

        /// <summary>
        /// ProgressBarCmd 
        /// </summary>
        private void ProgressBarCmd(byte[] data)
        {
            // Reads six big-endian words from offset 0, so bar_id and bar_length are the two words
            // the receive thread took as the header. progress, bar_type, bar_status and bar_done
            // follow at offsets 8, 12, 16 and 20. Status 0 opens a bar and status 1 closes it. A
            // start report while a bar is open, or a finish report with no bar, is ignored.
            int iOffset = 0;

            // id
            uint bar_id = System.BitConverter.ToUInt32(data, iOffset);
            bar_id = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)bar_id);
            iOffset += 4;

            // length
            int bar_length = System.BitConverter.ToInt32(data, iOffset);
            bar_length = System.Net.IPAddress.NetworkToHostOrder(bar_length);
            iOffset += 4;

            // progress
            uint progress = System.BitConverter.ToUInt32(data, iOffset);
            progress = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)progress);
            iOffset += 4;

            // type
            uint bar_type = System.BitConverter.ToUInt32(data, iOffset);
            bar_type = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)bar_type);
            iOffset += 4;

            // status
            uint bar_status = System.BitConverter.ToUInt32(data, iOffset);
            bar_status = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)bar_status);
            iOffset += 4;

            // result
            uint bar_done = System.BitConverter.ToUInt32(data, iOffset);
            bar_done = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)bar_done);
            iOffset += 4;

            if ((m_progressBar == null) && (0 == bar_status))
            {
                // Opening a bar tears down the whole UI and disables the parent. The bar then
                // takes input alone until status 1 arrives or a lamp warm-up button closes it.
                CloseEverything();

                m_controlParent.Enabled = false;
                m_progressBar = new DownloadProgress(m_controlParent, 0, (int)progress, (int)bar_type);
                m_progressBar.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_progressBar.Show();
                m_progressBar.StartTimer();
                
                if (DownloadProgress.iLAMP_WARMUP_BAR == bar_type)
                {
                    // For lamp warm-up the progress value is also the countdown in seconds. When
                    // it runs out, LampTimerEventProcessor sends the image calibration request.
                    StartLampTimer((int)progress);
                }
            }

            if ((m_progressBar != null) && (1 == bar_status))
            {
                // The finish report re-enables the parent before showing the result.
                m_controlParent.Enabled = true;

                if (1 == bar_done)
                {
                    m_progressBar.OnComplete(true);
                }
                else
                {
                    m_progressBar.OnComplete(false);
                }

                // update screen to indicate complete
                m_progressBar.Update();
                // The result stays on screen for 1 s. This sleep blocks the UI thread and, through
                // Invoke, the receive thread as well.
                System.Threading.Thread.Sleep(1000);

                m_progressBar.Close();
                m_progressBar.Dispose();
                m_progressBar = null;

                // After the bar closes, self test and lamp warm-up go back to the idle screen,
                // which is built only in the Idle state. A download shows the completion text.
                // Other bar types leave the UI as CloseEverything left it.
                if (DownloadProgress.iSELF_TEST_BAR == bar_type)
                {
                    UiScanIdleShow(true);
                }
                else if (DownloadProgress.iDOWNLOAD_BAR == bar_type)
                {
                    SetTextArea(ResourceString.LoadStr("DOWNLOAD_COMPLETE"));
                }
                else if (DownloadProgress.iLAMP_WARMUP_BAR == bar_type)
                {
                    UiScanIdleShow(true);
                }
            }
        }

        private void ImageCalibrationNotifyCmd(byte[] data)
        {
            // As in the other x,n,c notify handlers, x and n are the header words at offsets 0 and
            // 4, and c at offset 8 is the on/off flag.
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            // c = 1 enters image calibration mode and cuts m_scrollOffset to the count area alone;
            // both take effect when the next state report rebuilds a screen. Any other value
            // returns to mode None, but only while the idle screen exists. In image-address mode
            // the offset also goes back to count height plus area height.
            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.ImageCalibration;
            }
            else
            {
                if (m_scanidle != null)
                {
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }

                    m_scannerMode = ScannerMode.None;
                }
            }

            // clear message field
            Settings.MessageText = "";
            // ErrorNotificationCmd compares incoming blocking levels with this severity. After
            // this reset, any later event with a level from 1 to 5 replaces the cleared text.
            Settings.MessageSeverity = 5;
        }

        /// <summary>
        /// Uses the same layout and rules as ImageCalibrationNotifyCmd, for
        /// ScannerMode.UddsCalibration, but leaves the message text alone.
        /// </summary>
        private void UddsCalibrationNotifyCmd(byte[] data)
        {
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.UddsCalibration;
            }
            else
            {
                if (m_scanidle != null)
                {
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }

                    m_scannerMode = ScannerMode.None;
                }
            }
        }

        /// <summary>
        /// Uses the same layout and rules as ImageCalibrationNotifyCmd, for
        /// ScannerMode.MechCalibration, without touching the message text.
        /// </summary>
        private void MechCalibrationNotifyCmd(byte[] data)
        {
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.MechCalibration;
            }
            else
            {
                if (m_scanidle != null)
                {
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }

                    m_scannerMode = ScannerMode.None;
                }
            }
        }

        /// <summary>
        /// Uses the same layout and rules as ImageCalibrationNotifyCmd, for ScannerMode.PrintTest,
        /// without touching the message text.
        /// </summary>
        private void PrintTestNotifyCmd(byte[] data)
        {
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.PrintTest;
            }
            else
            {
                if (m_scanidle != null)
                {
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }

                    m_scannerMode = ScannerMode.None;
                }
            }
        }

        /// <summary>
        /// Uses the same layout and rules, for ScannerMode.PatchTest. PatchTestDataCmd forwards
        /// patch values only while this mode is set.
        /// </summary>
        private void PatchTestNotifyCmd(byte[] data)
        {
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.PatchTest;
            }
            else
            {
                if (m_scanidle != null)
                {
                    m_scannerMode = ScannerMode.None;
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same layout and rules, for ScannerMode.CountOnlyMode, without touching the
        /// message text.
        /// </summary>
        private void CountOnlyNotifyCmd(byte[] data)
        {
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            if (1 == c)
            {
                m_scrollOffset = m_countarea.CountHeight;
                m_scannerMode = ScannerMode.CountOnlyMode;
            }
            else
            {
                if (m_scanidle != null)
                {
                    if (Settings.ImageAddressMode)
                    {
                        m_scrollOffset = m_countarea.CountHeight + m_imageaddressarea.AreaHeight;
                    }

                    m_scannerMode = ScannerMode.None;
                }
            }
        }

        /// <summary>
        /// Reads five words from offset 0, the first two being the header words. alert 0 opens the
        /// countdown popup with the CPU's default timeout and minimum alert range. Any other value
        /// closes the popup and returns to the idle screen.
        /// </summary>
        void EnergyStarCountDownCmd( byte[] data )
        {
            int iOffset = 0;

            // id, timeout, timeout_default, alert, valid_alert_range_min
            uint bar_id = System.BitConverter.ToUInt32(data, iOffset);
            bar_id = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)bar_id);
            iOffset += 4;

            int timeout = System.BitConverter.ToInt32(data, iOffset);
            timeout = System.Net.IPAddress.NetworkToHostOrder(timeout);
            iOffset += 4;

            uint timeout_default = System.BitConverter.ToUInt32(data, iOffset);
            timeout_default = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)timeout_default);
            iOffset += 4;

            uint alert = System.BitConverter.ToUInt32(data, iOffset);
            alert = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)alert);
            iOffset += 4;

            uint valid_alert_range_min = System.BitConverter.ToUInt32(data, iOffset);
            valid_alert_range_min = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)valid_alert_range_min);
            iOffset += 4;

            if (0 == alert)
            {
                // CloseEverything has just cleared m_countDownPopUp, so the null check below
                // passes, and every alert-0 message builds a fresh popup and plays the warning
                // tone.
                CloseEverything();

                m_controlParent.Enabled = false;

                if (m_countDownPopUp == null)
                {
                    m_countDownPopUp = new PopUpCountdown(m_controlParent, 0, valid_alert_range_min);
                    // The default timeout is narrowed to short, so values above 32767 wrap; for
                    // example, 40000 becomes -25536.
                    m_countDownPopUp.SetTimout((short)timeout_default);
                    m_countDownPopUp.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_countDownPopUp.Show();
                    Settings.PlayEvent(Settings.ToneEvent.Warning);
                }
            }
            else
            {
                if (m_countDownPopUp != null)
                {
                    m_countDownPopUp.Close();
                    m_countDownPopUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_countDownPopUp.Dispose();
                    m_countDownPopUp = null;
                }
                // Re-enables the parent and asks for the idle screen, which is rebuilt only in the
                // Idle state.
                m_controlParent.Enabled = true;

                // rebuild (refocus on main screen)
                UiScanIdleShow(true);
            }
        }

        /// <summary>
        /// FileDownloadCmd : open file
        /// </summary>
        private void FileDownloadCmd(byte[] data)
        {
            // Parses the open-file request: five words from offset 0, with file_index in the
            // command word's place, then the file name. The name is file_length bytes of
            // big-endian UTF-16, so a length of 10 gives five characters. protocol_type and
            // file_type are read but do not change what happens.
            int startOffset = 0;

            //  File Index Number 
            uint file_index = System.BitConverter.ToUInt32(data, startOffset);
            file_index = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)file_index);
            startOffset += 4;

            //  Protocol Type   
            int protocol_type = System.BitConverter.ToInt32(data, startOffset);
            protocol_type = System.Net.IPAddress.NetworkToHostOrder(
                protocol_type);
            startOffset += 4;

            // File Type    
            uint file_type = System.BitConverter.ToUInt32(data, startOffset);
            file_type = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)file_type);
            startOffset += 4;

            // File Size(bytes) 
            m_receiveFileSizeInBytes = (int)System.BitConverter.ToUInt32(data, startOffset);
            m_receiveFileSizeInBytes = System.Net.IPAddress.NetworkToHostOrder(m_receiveFileSizeInBytes);
            startOffset += 4;

            // File Name Length 
            int file_length = (int)System.BitConverter.ToUInt32(data, startOffset);
            file_length = System.Net.IPAddress.NetworkToHostOrder(file_length);
            startOffset += 4;

            // File Name
            m_downloadFileName = System.Text.Encoding.BigEndianUnicode.GetString(data, startOffset, file_length);

            // OpenFile receives the declared size and name, and its result decides whether the
            // download starts.
            bool blOpened = m_fileManager.OpenFile(m_receiveFileSizeInBytes, m_downloadFileName);

            // For example, with m_downloadPercentComplete at 30 this stores 70; at 100 or more it
            // stores 0.
            if (100 > m_downloadPercentComplete)
            {
                m_downloadPercentRemainingOCPStart = 100 - m_downloadPercentComplete;
            }
            else
            {
                m_downloadPercentRemainingOCPStart = 0;
            }

            if (blOpened)
            {
                // From here until ResetDownloadVariables, every read in ReceiveThread is raw file
                // data with no message framing.
                m_isDownloadInProgress = true;
                SystemManager.Trace("Download Begin");
                // The reply echoes the word read as file_index; true means the file was opened.
                Send.CmdResponse(file_index, true);
            }
            else
            {
                Send.CmdResponse(file_index, false);
                ResetDownloadVariables();
                SystemManager.Trace("Download Cancel: No storage space");
            }
        }

        /// <summary>
        /// Appends one raw chunk to the open file and keeps the running total. For example, a
        /// 20000-byte file arriving as 8192, 8192 and 3616 bytes leaves 11808, then 3616, then 0,
        /// and the third chunk closes the file and sends the reply. A failed write replies false,
        /// closes the file and ends the download at once.
        /// </summary>
        private void WriteFileCmd(byte[] data)
        {
            int fileBytesLeft = 0;
            bool blWrote = true;
            blWrote = m_fileManager.WriteFile(data, 0, data.Length);

            if (blWrote)
            {
                m_downloadFileBytesReceived += data.Length;
                fileBytesLeft = m_receiveFileSizeInBytes - m_downloadFileBytesReceived;

                // Zero or less ends the download, so a final chunk that runs past the declared
                // size also closes the file.
                if (0 >= fileBytesLeft)
                {
                    // close file
                    blWrote = m_fileManager.CloseFile();

                    // respond that download is complete
                    if (blWrote)
                    {
                        Send.CmdResponse((uint)OCPMessage.FileDownloadCmd, true);
                        SetTextArea(ResourceString.LoadStr("DOWNLOAD_COMPLETE"));
                        SystemManager.Trace("Download Complete");
                    }
                    else
                    {
                        Send.CmdResponse((uint)OCPMessage.FileDownloadCmd, false);
                        SystemManager.Trace("Download Failed");
                    }

                    // allow gui to resume main loop to take use input
                    m_controlParent.Enabled = true;
                    ResetDownloadVariables();
                }
            }
            else
            {
                Send.CmdResponse((uint)OCPMessage.FileDownloadCmd, false);
                m_fileManager.CloseFile();
                ResetDownloadVariables();
                SystemManager.Trace("Download Failed");
            }
        }

        /// <summary>
        /// Ends download mode, so ReceiveThread goes back to framed messages on its next turn.
        /// m_downloadPercentComplete and m_downloadPercentRemainingOCPStart keep their values.
        /// </summary>
        private void ResetDownloadVariables()
        {
            m_downloadFileBytesReceived = 0;
            m_receiveFileSizeInBytes = 0;
            m_downloadFileName = null;
            m_isDownloadInProgress = false;
        }
        /// <summary>
        /// Replies through Send.Language; the request payload is not read.
        /// </summary>
        private void LanguageRequestCmd(byte[] data)
        {
            Send.Language();
        }

        /// <summary>
        /// ErrorNotificationCmd : update ui for error
        /// </summary>
        private void ErrorNotificationCmd(byte[] data)
        {
            // Fields run from offset 0: command, size, year, month, day, hour, minutes, seconds,
            // action code, text length, a 128-byte text slot, then blockingEvent. blockingEvent
            // therefore sits at offset 40 + 128 = 168, whatever the text length.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder((int)command);
            iOffset += 4;

            // size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder((int)size);
            iOffset += 4;

            // year
            uint year = System.BitConverter.ToUInt32(data, iOffset);
            year = (uint)System.Net.IPAddress.NetworkToHostOrder((int)year);
            iOffset += 4;

            // month
            uint month = System.BitConverter.ToUInt32(data, iOffset);
            month = (uint)System.Net.IPAddress.NetworkToHostOrder((int)month);
            iOffset += 4;

            // day
            uint day = System.BitConverter.ToUInt32(data, iOffset);
            day = (uint)System.Net.IPAddress.NetworkToHostOrder((int)day);
            iOffset += 4;

            // hour
            uint hour = System.BitConverter.ToUInt32(data, iOffset);
            hour = (uint)System.Net.IPAddress.NetworkToHostOrder((int)hour);
            iOffset += 4;

            // minutes
            uint minutes = System.BitConverter.ToUInt32(data, iOffset);
            minutes = (uint)System.Net.IPAddress.NetworkToHostOrder((int)minutes);
            iOffset += 4;

            // seconds
            uint seconds = System.BitConverter.ToUInt32(data, iOffset);
            seconds = (uint)System.Net.IPAddress.NetworkToHostOrder((int)seconds);
            iOffset += 4;

            // action code
            uint actionCode = System.BitConverter.ToUInt32(data, iOffset);
            actionCode = (uint)System.Net.IPAddress.NetworkToHostOrder((int)actionCode);
            iOffset += 4;

            // messageTextLength
            uint messageTextLength = System.BitConverter.ToUInt32(data, iOffset);
            messageTextLength = (uint)System.Net.IPAddress.NetworkToHostOrder((int)messageTextLength);

            // some languages text strings are longer than 128 bytes
            if (messageTextLength > iOCP_MESSAGE_STRING_SIZE_IN_BYTES)
            {
                // The cap keeps GetString inside the 128-byte slot; for example, a declared 200 is
                // cut to 128 bytes, or 64 UTF-16 characters.
                messageTextLength = iOCP_MESSAGE_STRING_SIZE_IN_BYTES;
            }

            iOffset += 4;

            // messageText
            string messageText = System.Text.Encoding.
                BigEndianUnicode.GetString(data, iOffset, (int)messageTextLength);
            iOffset += iOCP_MESSAGE_STRING_SIZE_IN_BYTES;

            // blockingEvent
            uint blockingEvent = System.BitConverter.ToUInt32(data, iOffset);
            blockingEvent = (uint)System.Net.IPAddress.NetworkToHostOrder((int)blockingEvent);
            iOffset += 4;

            // add to log
            DateTime myDateTime = new DateTime((int)year, (int)month, (int)day,
                                               (int)hour, (int)minutes, (int)seconds);
            // The DateTime above throws ArgumentOutOfRangeException on impossible fields such as
            // month 0, before anything is logged. The hh format below is a 12-hour clock, so hour
            // 14 prints as 02.
            string shortForm = "M/d/yyyy";
            string localDate = myDateTime.ToString(shortForm);

            string longForm = "hh:mm:ss";
            string localTime = myDateTime.ToString(longForm);

            string actionCodeString = actionCode.ToString();

            // update ui
            if (m_messagelog != null)
            {
                m_messagelog.AddEvent(localDate, localTime, (int)actionCode, messageText);
            }
            
            // blocking event 
            if (0 == blockingEvent)
            {
                // blockingEvent 0 marks a critical error. The text goes to CriticalErrorMsgText,
                // and the regular message is left unchanged.
                Settings.CriticalErrorState = true;
                Settings.CriticalErrorMsgText = messageText;
            }
            else if (Settings.MessageSeverity >= blockingEvent || 
                        (uint)Settings.EventCode.PodOpen == actionCode ||
                        (uint)Settings.EventCode.PodClose == actionCode)
            {
                // A new message replaces the current one when its blocking level is equal to or
                // below the stored severity, or for PodOpen and PodClose events. For example, with
                // 5 stored, level 3 replaces it and stores 3, and a later level 4 is skipped
                // because 3 >= 4 fails.
                Settings.MessageText = messageText;
                Settings.MessageSeverity = blockingEvent;
            }

            // if error in active count area, update it
            if (m_countarea != null)
            {
                // The count area shows every event's action code, whether or not the message text
                // was replaced.
                m_countarea.DisplayLastEvent(actionCode);
            }

            // printer status messages
            if ((uint)Settings.EventCode.RemoveCartridge == actionCode ||
                (uint)Settings.EventCode.HRPrinterFailure == actionCode)
            {
                // These two action codes also open or update the printer popup with the same text.
                PrinterMessageCmd(messageText);
            }
        }

        private void ImageHeaderCmd(byte[] data)
        {
            // Per-document header: command, size, filter_status, address length, the address in a
            // 60-byte slot, then document count, batch id, next address level and total levels.
            // document_count therefore sits at 16 + 60 = 76. filter_status is read but not used.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;

            // filter_status
            uint filter_status = System.BitConverter.ToUInt32(data, iOffset);
            filter_status = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)filter_status);
            iOffset += 4;

            // address_length
            uint address_length = System.BitConverter.ToUInt32(data, iOffset);
            address_length = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)address_length);
            iOffset += 4;

            // address
            string address = System.Text.Encoding.BigEndianUnicode.GetString(data, iOffset, (int)address_length);
            iOffset += iIMAGE_ADDRESS_STRING_SIZE_IN_BYTES;

            // document_count 
            uint document_count = System.BitConverter.ToUInt32(data, iOffset);
            document_count = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)document_count);
            iOffset += 4;

            // batch_id
            uint batch_id = System.BitConverter.ToUInt32(data, iOffset);
            batch_id = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)batch_id);
            iOffset += 4;

            // next addr level index
            uint next_addr_level_index = System.BitConverter.ToUInt32(data, iOffset);
            next_addr_level_index = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)next_addr_level_index);
            iOffset += 4;

            // total_addr_levels
            uint total_addr_levels = System.BitConverter.ToUInt32(data, iOffset);
            total_addr_levels = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)total_addr_levels);
            iOffset += 4;

            // Settings keeps the latest values even when no image-address or count area exists to
            // show them.
            Settings.NextImageAddress = address;
            Settings.NextImageAddressLevel = next_addr_level_index;
            Settings.BatchCount = batch_id;
            Settings.SequentialCount = document_count;

            if (m_imageaddressarea != null)
            {
                m_imageaddressarea.UpdateIAFields(address, batch_id, next_addr_level_index, total_addr_levels);
            }

            if (null != m_countarea)
            {
                // document_count == 0 --> unique
                m_countarea.SetCount(document_count);
            }

            // Each new header clears the selections on the enabled and scanning screens.
            if (m_scanenabled != null)
            {
                m_scanenabled.ClearSelectedItems();
            }

            if (m_scanning != null)
            {
                m_scanning.ClearSelectedItems();
            }
        }

        private void IsPrinterEnabledCmd(byte[] data)
        {
            // The flag at offset 8 enables the printer setting only when it is exactly 1; 0 and
            // any other value disable it.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;

            // Printer Enable 
            uint printerEnabled = System.BitConverter.ToUInt32(data, iOffset);
            printerEnabled = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)printerEnabled);

            iOffset += 4;
            if (1 == printerEnabled)
            {
                Settings.IsPrinterEnabled = true;
            }
            else
            {
                Settings.IsPrinterEnabled = false;
            }
        }

        private void NoOperation(byte[] data)
        {
        }

        private void PatchReadersPresentCmd(byte[] data)
        {
            // Stores the word at offset 8 unchanged; x and n are the header words.
            int iOffset = 0;

            // x,n,c
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint c = System.BitConverter.ToUInt32(data, iOffset);
            c = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)c);
            iOffset += 4;

            Settings.PatchReadersPresent = c;
        }

        private void PatchTestDataCmd(byte[] data)
        {
            // After the two header words, 28 patch values run from offset 8 to 119, so the message
            // needs at least 120 bytes. Each value is stored where m_patchIndexMap points for its
            // arrival order. The 1st value goes to patchtable[24], the 2nd to patchtable[0] and
            // the 8th to patchtable[25].
            int iOffset = 0;
            int index = 0;
            // x, n, patch
            uint x = System.BitConverter.ToUInt32(data, iOffset);
            x = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)x);
            iOffset += 4;

            uint n = System.BitConverter.ToUInt32(data, iOffset);
            n = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)n);
            iOffset += 4;

            uint[] patchtable = new uint[28];
            uint tempuint = 0;
            for ( int i = 0; i < 28; ++i )
            {
                index = m_patchIndexMap[i];

                tempuint = System.BitConverter.ToUInt32(data, iOffset);
                patchtable[index] = (uint)System.Net.IPAddress.NetworkToHostOrder(
                    (int)tempuint);
                iOffset += 4;
            }

            // The table is forwarded only while the scanning screen exists in PatchTest mode;
            // otherwise it is dropped.
            if ((m_scanning != null) && (ScannerMode.PatchTest == m_scannerMode))
            {
                m_scanning.UpdatePatchData(patchtable);
            }
        }

        /// <summary>
        /// ScannerConfiguration
        /// </summary>
        private void ScannerConfigurationCmd(byte[] data)
        {
            // Reads three function codes at offsets 8, 12 and 16 and four image-address level
            // definitions at offsets 20 to 32, then applies them.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;

            // configuration
            uint configurationFunction1 = System.BitConverter.ToUInt32(data, iOffset);
            configurationFunction1 = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)configurationFunction1);
            iOffset += 4;

            // configuration 2
            uint configurationFunction2 = System.BitConverter.ToUInt32(data, iOffset);
            configurationFunction2 = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)configurationFunction2);
            iOffset += 4;

            // configuration 3
            uint configurationFunction3 = System.BitConverter.ToUInt32(data, iOffset);
            configurationFunction3 = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)configurationFunction3);
            iOffset += 4;

            // imageAddressLevelA
            uint levelA = System.BitConverter.ToUInt32(data, iOffset);
            levelA = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)levelA);
            iOffset += 4;

            // imageAddressLevelB
            uint levelB = System.BitConverter.ToUInt32(data, iOffset);
            levelB = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)levelB);
            iOffset += 4;

            // imageAddressLevelC
            uint levelC = System.BitConverter.ToUInt32(data, iOffset);
            levelC = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)levelC);
            iOffset += 4;

            // imageAddressLevelD
            uint levelD = System.BitConverter.ToUInt32(data, iOffset);
            levelD = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)levelD);
            iOffset += 4;

            // When all three codes are 0, fixed assignments are used instead: PF1 gets
            // LowerElevator, and PF2 and PF3 get None. Otherwise each code is cast straight to
            // FunctionKeyFunctions.
            if (0 == configurationFunction1 && 0 == configurationFunction2 && 0 == configurationFunction3)
            {
                //only do PF1 configurations
                Settings.SetFunctionKey(Settings.FunctionKey.PF1, Settings.FunctionKeyFunctions.LowerElevator);
                Settings.SetFunctionKey(Settings.FunctionKey.PF2, Settings.FunctionKeyFunctions.None);
                Settings.SetFunctionKey(Settings.FunctionKey.PF3, Settings.FunctionKeyFunctions.None);
            }
            else
            {
                Settings.SetFunctionKey(Settings.FunctionKey.PF1, (Settings.FunctionKeyFunctions)configurationFunction1);
                Settings.SetFunctionKey(Settings.FunctionKey.PF2, (Settings.FunctionKeyFunctions)configurationFunction2);
                Settings.SetFunctionKey(Settings.FunctionKey.PF3, (Settings.FunctionKeyFunctions)configurationFunction3);
            }

            // The level definitions are stored and applied only when an image-address area exists.
            // Without one they are dropped and not kept in Settings either.
            if (null != m_imageaddressarea)
            {
                Settings.FieldLevelA = levelA;
                Settings.FieldLevelB = levelB;
                Settings.FieldLevelC = levelC;
                Settings.FieldLevelD = levelD;
                m_imageaddressarea.SetIAFieldDefinitions((int)levelA, (int)levelB, (int)levelC, (int)levelD);
                m_imageaddressarea.ShowBatchCount(false);
            }
        }

        /// <summary>
        /// ScannerLifeDataRspCmd : build string and send showlog code to vui
        /// </summary>
        private void ScannerLifeDataRspCmd(byte[] data)
        {
            SystemManager.Trace("ScannerLifeDataRspCmd");

            // Parses a life-data record and shows it in an information popup; every field is also
            // traced. After the header words come three groups of six date-time words (GMT, local,
            // first scan) at offsets 8, 32 and 56. Next are the document total and three hour
            // counters at 80 to 92, the mode flag at 96, and three length-prefixed strings in
            // fixed slots.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // struct size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;
            SystemManager.Trace(" size: " + size.ToString());

            // gmt_year
            uint gmt_year = System.BitConverter.ToUInt32(data, iOffset);
            gmt_year = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_year);
            iOffset += 4;
            SystemManager.Trace(" gmt_year: " + gmt_year.ToString());

            // gmt_month
            uint gmt_month = System.BitConverter.ToUInt32(data, iOffset);
            gmt_month = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_month);
            iOffset += 4;
            SystemManager.Trace(" gmt_month: " + gmt_month.ToString());

            // gmt_day
            uint gmt_day = System.BitConverter.ToUInt32(data, iOffset);
            gmt_day = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_day);
            iOffset += 4;
            SystemManager.Trace(" gmt_day: " + gmt_day.ToString());

            // gmt_hour
            uint gmt_hour = System.BitConverter.ToUInt32(data, iOffset);
            gmt_hour = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_hour);
            iOffset += 4;
            SystemManager.Trace(" gmt_hour: " + gmt_hour.ToString());

            // gmt_minute
            uint gmt_minute = System.BitConverter.ToUInt32(data, iOffset);
            gmt_minute = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_minute);
            iOffset += 4;
            SystemManager.Trace(" gmt_minute: " + gmt_minute.ToString());

            // gmt_second
            uint gmt_second = System.BitConverter.ToUInt32(data, iOffset);
            gmt_second = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)gmt_second);
            iOffset += 4;
            SystemManager.Trace(" gmt_second: " + gmt_second.ToString());

            // local_year 
            uint local_year = System.BitConverter.ToUInt32(data, iOffset);
            local_year = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_year);
            iOffset += 4;
            SystemManager.Trace(" local_year: " + local_year.ToString());

            // local_month 
            uint local_month = System.BitConverter.ToUInt32(data, iOffset);
            local_month = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_month);
            iOffset += 4;
            SystemManager.Trace(" local_month: " + local_month.ToString());

            // local_day
            uint local_day = System.BitConverter.ToUInt32(data, iOffset);
            local_day = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_day);
            iOffset += 4;
            SystemManager.Trace(" local_day: " + local_day.ToString());

            // local_hour
            uint local_hour = System.BitConverter.ToUInt32(data, iOffset);
            local_hour = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_hour);
            iOffset += 4;
            SystemManager.Trace(" local_hour: " + local_hour.ToString());

            // local_minute
            uint local_minute = System.BitConverter.ToUInt32(data, iOffset);
            local_minute = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_minute);
            iOffset += 4;
            SystemManager.Trace(" local_minute: " + local_minute.ToString());

            // local_second
            uint local_second = System.BitConverter.ToUInt32(data, iOffset);
            local_second = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)local_second);
            iOffset += 4;
            SystemManager.Trace(" local_second: " + local_second.ToString());

            // first_scan_year
            uint first_scan_year = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_year = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_year);
            iOffset += 4;
            SystemManager.Trace(" first_scan_year: " + first_scan_year.ToString());

            // first_scan_month
            uint first_scan_month = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_month = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_month);
            iOffset += 4;
            SystemManager.Trace(" first_scan_month: " + first_scan_month.ToString());

            // first_scan_day
            uint first_scan_day = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_day = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_day);
            iOffset += 4;
            SystemManager.Trace(" first_scan_day: " + first_scan_day.ToString());

            // first_scan_hour
            uint first_scan_hour = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_hour = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_hour);
            iOffset += 4;
            SystemManager.Trace(" first_scan_hour: " + first_scan_hour.ToString());

            // first_scan_minute
            uint first_scan_minute = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_minute = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_minute);
            iOffset += 4;
            SystemManager.Trace(" first_scan_minute: " + first_scan_minute.ToString());

            // first_scan_second
            uint first_scan_second = System.BitConverter.ToUInt32(data, iOffset);
            first_scan_second = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)first_scan_second);
            iOffset += 4;
            SystemManager.Trace(" first_scan_second: " + first_scan_second.ToString());

            // total_documents_scanned
            uint total_documents_scanned = System.BitConverter.ToUInt32(data, iOffset);
            total_documents_scanned = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)total_documents_scanned);
            iOffset += 4;
            SystemManager.Trace(" total_documents_scanned: " + total_documents_scanned.ToString());

            // uint_power_on_hours
            uint uint_power_on_hours = System.BitConverter.ToUInt32(data, iOffset);
            uint_power_on_hours = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)uint_power_on_hours);
            // The hour counters arrive in tenths, so 12345 becomes 1234.5 hours.
            float power_on_hours = (float) uint_power_on_hours;
            power_on_hours /= 10.0f;
            iOffset += 4;
            SystemManager.Trace(" uint_power_on_hours: " + uint_power_on_hours.ToString());

            // uint_transport_on_hours
            uint uint_transport_on_hours = System.BitConverter.ToUInt32(data, iOffset);
            uint_transport_on_hours = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)uint_transport_on_hours);
            float transport_on_hours = (float)uint_transport_on_hours;
            transport_on_hours /= 10.0f;
            iOffset += 4;
            SystemManager.Trace(" uint_transport_on_hours: " + uint_transport_on_hours.ToString());

            // uint_lamp_on_hours
            uint uint_lamp_on_hours = System.BitConverter.ToUInt32(data, iOffset);
            uint_lamp_on_hours = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)uint_lamp_on_hours);
            float lamp_on_hours = (float)uint_lamp_on_hours;
            lamp_on_hours /= 10.0f;
            iOffset += 4;
            SystemManager.Trace(" uint_lamp_on_hours: " + uint_lamp_on_hours.ToString());

            // is_image_address_mode_enabled
            uint is_image_address_mode_enabled = System.BitConverter.ToUInt32(data, iOffset);
            is_image_address_mode_enabled = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)is_image_address_mode_enabled);
            iOffset += 4;
            SystemManager.Trace(" is_image_address_mode_enabled: " + is_image_address_mode_enabled.ToString());

            // serial_number_length
            uint serial_number_length = System.BitConverter.ToUInt32(data, iOffset);
            serial_number_length = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)serial_number_length);
            iOffset += 4;
            SystemManager.Trace(" serial_number_length: " + serial_number_length.ToString());

            // serial_number
            string serial_number = System.Text.Encoding.BigEndianUnicode.GetString(data, iOffset, (int)serial_number_length);
            // The serial number is read with its declared length, but the offset moves a full
            // 128-byte slot. The firmware length word is therefore at offset 232 and the
            // image-address length word at 364.
            iOffset += iOCP_MESSAGE_STRING_SIZE_IN_BYTES;
            SystemManager.Trace(" serial_number: " + serial_number);

            // firmware_version_length
            uint firmware_version_length = System.BitConverter.ToUInt32(data, iOffset);
            firmware_version_length = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)firmware_version_length);
            iOffset += 4;
            SystemManager.Trace(" firmware_version_length: " + firmware_version_length.ToString());

            // firmware_version
            string firmware_version = System.Text.Encoding.BigEndianUnicode.GetString(data, iOffset, (int)firmware_version_length);
            iOffset += iOCP_MESSAGE_STRING_SIZE_IN_BYTES;
            SystemManager.Trace(" firmware_version: " + firmware_version);

            // image_address_length
            uint image_address_length = System.BitConverter.ToUInt32(data, iOffset);
            image_address_length = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)image_address_length);
            iOffset += 4;
            SystemManager.Trace(" image_address_length: " + image_address_length.ToString());

            // image_address_addr 
            string address = System.Text.Encoding.BigEndianUnicode.GetString(data, iOffset, (int)image_address_length-2);
            // The address read just above drops the last 2 bytes of its declared length, one
            // UTF-16 character; a declared 20 bytes keeps 9 characters.
            iOffset += iIMAGE_ADDRESS_STRING_SIZE_IN_BYTES;
            SystemManager.Trace(" image_address: " + address);

            // add to popup log
            DateTime gmtTime = new DateTime((int)gmt_year, (int)gmt_month, (int)gmt_day,(int)gmt_hour, (int)gmt_minute, (int)gmt_second);
            DateTime localTime = new DateTime((int)local_year, (int)local_month, (int)local_day,(int)local_hour, (int)local_minute, (int)local_second);
            DateTime firstScanTime = new DateTime((int)first_scan_year, (int)first_scan_month, (int)first_scan_day,(int)first_scan_hour, (int)first_scan_minute, (int)first_scan_second);

            // All three DateTime values are built before this check, so an impossible date throws
            // even when the popup is already open. The popup is built only when none is open. A
            // response that arrives while one is shown is parsed and traced but not displayed.
            if (m_informationPopUp == null)
            {
                m_informationPopUp = new Log(m_controlParent, 0, true);
                m_informationPopUp.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

                string longForm = "M/d/yyyy hh:mm:ss";

                string localDate = gmtTime.ToString(longForm);
                m_informationPopUp.AddInfo(ResourceString.LoadStr("INFO_GMT_CLOCK") + ": " + localDate);

                string localForm = "M/d/yyyy hh:mm:ss";
                localDate = localTime.ToString(localForm);
                m_informationPopUp.AddInfo(ResourceString.LoadStr("INFO_LOCAL_CLOCK") + ": " + localDate);

                string firstScanForm = "M/d/yyyy hh:mm:ss";
                localDate = firstScanTime.ToString(firstScanForm);
                m_informationPopUp.AddInfo(ResourceString.LoadStr("FIRST_SCAN_DATE") + ": " + localDate);

                m_informationPopUp.AddInfo(ResourceString.LoadStr("SCANNER_SERIAL_NUMBER") + ": " + serial_number);
                m_informationPopUp.AddInfo(ResourceString.LoadStr("FIRMWARE_VERSION") + ": " + firmware_version);
                m_informationPopUp.AddInfo(ResourceString.LoadStr("TOTAL_SCANNED_DOCUMENTS") + ": " + total_documents_scanned.ToString());
                // The format prints at least one digit before the point and exactly one after,
                // such as 1234.5 or 0.0.
                m_informationPopUp.AddInfo(ResourceString.LoadStr("POWER_ON_HOURS") + ": " + power_on_hours.ToString("#######0.0"));
                m_informationPopUp.AddInfo(ResourceString.LoadStr("TRANSPORT_ON_HOURS") + ": " + transport_on_hours.ToString("#######0.0"));
                m_informationPopUp.AddInfo(ResourceString.LoadStr("LAMPS_ON_HOURS") + ": " + lamp_on_hours.ToString("#######0.0"));

                // Only a flag of exactly 1 shows the mode as enabled and adds the last image
                // address.
                if (1 == is_image_address_mode_enabled)
                {
                    m_informationPopUp.AddInfo(ResourceString.LoadStr("IMAGE_ADDRESS_MODE") + ": " + ResourceString.LoadStr("ENABLED"));
                    m_informationPopUp.AddInfo(ResourceString.LoadStr("LAST_IMAGE_ADDRESS") +": " + address);
                }
                else
                {
                    m_informationPopUp.AddInfo(ResourceString.LoadStr("IMAGE_ADDRESS_MODE") + ": " + ResourceString.LoadStr("DISABLED"));
                }

                // The popup stays until its CloseInfo button, handled in OnClickButton, disposes
                // it.
                m_informationPopUp.Show();
            }
        }

        private void FragileFeedModeCmd(byte[] data)
        {
            SystemManager.Trace("FragileFeedModeCmd");

            // The mode word sits at offset 8 after the header words; any nonzero value turns
            // fragile feed mode on.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // struct size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;
            SystemManager.Trace(" size: " + size.ToString());

            // fragile feed mode
            uint fragile_mode = System.BitConverter.ToUInt32(data, iOffset);
            fragile_mode = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)fragile_mode);

            Settings.FragileFeedModeEnabled = (0 != fragile_mode);
            SystemManager.Trace("FragileFeedMode: " + Settings.FragileFeedModeEnabled.ToString());
        }

        /// <summary>
        /// ScannerStateCmd
        /// </summary>
        private void ScannerStateCmd(byte[] data)
        {
            // Parse Payload
            int command = System.BitConverter.ToInt32(data, 0);
            // Applies a scanner state report, with the command at offset 0 and the state at offset
            // 8 past the size word. Most branches record the new m_scannerState and rebuild the
            // matching screen. CriticalError is recorded as Idle. EnergyStar instead closes the
            // send socket and the countdown popup, and an unknown state changes nothing.
            command = System.Net.IPAddress.NetworkToHostOrder(command);

            int state = System.BitConverter.ToInt32(data, 8);
            state = System.Net.IPAddress.NetworkToHostOrder(state);

            // Update UI
            if ((int)ScannerState.Init == state)
            {
                // An Init report counts only while the UI is still in Init; after that it is
                // ignored.
                if (ScannerState.Init == m_scannerState)
                {
                    // destroy timer
                    if (m_timer != null)
                    {
                        // Hearing Init stops the 120 s init watchdog and sets this control's size.
                        m_timer.Enabled = false;
                        m_timer.Tick -= new EventHandler(TimerEventProcessor);
                        Height = 638;
                        Width = 478;
                    }
                    m_scannerState = ScannerState.Init;

                    // Keep Queueing Up Init Commands Until We Hear The
                    // Init Scanner State
                    if (null != m_textarea)
                    {
                        // Each further Init report adds one dot to the init text.
                        m_textarea.Text += ".";
                    }

                    // The send thread starts on the first Init report only. Until then nothing
                    // queued for the CPU is sent.
                    if (0 == m_sendToCPUThreadID)
                    {
                        m_sendToCPUThread.Start();
                        m_sendToCPUThreadID = m_sendToCPUThread.ManagedThreadId;
                    }
                }
            }
            else if ((int)ScannerState.Idle == state)
            {
                // Only the step from Init to Idle clears the init text and plays the initialized
                // tone; later Idle reports just rebuild the idle screen.
                if (ScannerState.Init == m_scannerState)
                {
                    SetTextArea("");
                    Settings.PlayEvent(Settings.ToneEvent.Initilized);
                }

                // Transition To Idle Scanner State
                m_scannerState = ScannerState.Idle;

                //build screen
                UiScanIdleShow(true);
            }
            else if ((int)ScannerState.Enabled == state)
            {
                // get pass fail bitmap
                if ((ScannerState.Scanning == m_scannerState) &&
                    (ScannerMode.PatchTest == m_scannerMode) &&
                    (null != m_scanning))
                {
                    // The patch bitmap travels with the screens. Going from Scanning to Enabled
                    // takes it from the scanning screen. Going from Enabled to Scanning takes it
                    // back from the enabled screen, but only if one was captured earlier. The
                    // first Enabled to Scanning step of a test therefore carries no bitmap, and
                    // each later step carries the current one.
                    m_patchTestBmp = m_scanning.GetPatchBmp();
                }

                // The count text is cleared only on the Idle to Enabled step.
                if (ScannerState.Idle == m_scannerState && m_countarea != null)
                {
                    m_countarea.ClearText();
                }

                // Transition To Enable Scanner State
                m_scannerState = ScannerState.Enabled;

                //build screen
                UiScanEnabledShow(true);

                // Any bitmap held is given to the enabled screen, whether that screen was just
                // built or already existed.
                if ((m_scanenabled != null) && (m_patchTestBmp != null))
                {
                    m_scanenabled.SetPatchBmp(m_patchTestBmp);
                }
            }
            else if ((int)ScannerState.Scanning == state)
            {
                // Marks that this report took a bitmap from the enabled screen.
                bool blSetPatchBmp = false;

                // get pass fail bitmap
                if ((null != m_scanenabled) && (null != m_patchTestBmp) &&
                    (ScannerMode.PatchTest == m_scannerMode))
                {
                    m_patchTestBmp = m_scanenabled.GetPatchBmp();
                    blSetPatchBmp = true;
                }

                // The count text is cleared only on the Enabled to Scanning step.
                if ((ScannerState.Enabled == m_scannerState) && (m_countarea != null))
                {
                    m_countarea.ClearText();
                }

                // Transition To Scanning Scanner State
                m_scannerState = ScannerState.Scanning;

                //build screen
                UiScanningShow(true);

                if (m_scanning != null)
                {
                    // Only a bitmap taken from the enabled screen in this same report is handed
                    // on.
                    if (blSetPatchBmp && (m_patchTestBmp != null))
                    {
                        m_scanning.SetPatchBmp(m_patchTestBmp);
                    }
                }
            }
            else if ((int)ScannerState.CriticalError == state)
            {
                // Transition To Fault Scanner State
                m_scannerState = ScannerState.Idle;

                //build screen
                UiScanIdleShow(true);
            }
            else if ((int)ScannerState.EnergyStar == state)
            {
                try
                {
                    // Closing the send socket from this thread makes SendThread leave its send
                    // loop once Connected reports false, and it then tries to reconnect every 3 s.
                    // If the send thread never connected, m_sendSock is null, and the resulting
                    // exception is only traced.
                    m_sendSock.Shutdown(SocketShutdown.Both);
                    m_sendSock.Close();
                    SystemManager.Trace("Energy Star Send Socket Close");
                }
                catch
                {
                    SystemManager.Trace("Energy Star Socket Close Failure");
                }

                //get rid of popup so nothing can be accidentally touched
                if (m_countDownPopUp != null)
                {
                    m_countDownPopUp.Close();
                    m_countDownPopUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_countDownPopUp.Dispose();
                    m_countDownPopUp = null;
                }
            }
        }

        private void GetGMTClockCmd(byte[] data)
        {
            // Answers RequestGMTClockCmd through Send.GMTClockRequest; the payload is not read.
            Send.GMTClockRequest();
        }
        #endregion

         /// <summary>
         /// UddsCalibrationStatusCmd 
         /// </summary>
         private void UddsCalibrationStatusCmd(byte[] data)
         {
         }

        #region OCP SENT MESSAGE HANDLERS

        private void SetScannerPersonalityFromCPUCmd
        (byte[] data)
        {
            // The personality word at offset 8 decides image-address mode. Only
            // Utils.OCP_SCANNER_PERSONALITY_I1800 turns the mode on and shows the image-address
            // area; every other value turns it off and hides the area.
            int iOffset = 0;

            // command
            uint command = System.BitConverter.ToUInt32(data, iOffset);
            command = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)command);
            iOffset += 4;

            // size
            uint size = System.BitConverter.ToUInt32(data, iOffset);
            size = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)size);
            iOffset += 4;

            // scanner personality
            uint scannerPersonality = System.BitConverter.ToUInt32(data, iOffset);
            scannerPersonality = (uint)System.Net.IPAddress.NetworkToHostOrder(
                (int)scannerPersonality);
            iOffset += 4;

            Settings.ScannerPersonality = scannerPersonality;

            //what we do next depends on the scanner personality
            //1800 - IA
            //1900 - Unique

            //update settings file with scanner personality
            if (Utils.OCP_SCANNER_PERSONALITY_I1800 == scannerPersonality)
            {
                Settings.ImageAddressMode = true;

                if (m_imageaddressarea != null)
                {
                    m_imageaddressarea.MakeVisible();
                }
            }
            else
            {
                Settings.ImageAddressMode = false;

                if (m_imageaddressarea != null)
                {
                    m_imageaddressarea.MakeInvisible();
                }
            }

            // if idle state, update ui
            if (ScannerState.Idle == m_scannerState)
            {
                // Rebuilding the idle screen recomputes m_scrollOffset from the new
                // ImageAddressMode. In other states the change shows only at the next idle
                // rebuild.
                UiScanIdleShow(true);
            }
        }

        /// <summary>
        /// VersionRequest VUI -> Main
        /// </summary>
        private void VersionRequest(byte[] data)
        {
            // Replies through Send.AppVersion; the payload is not read.
            Send.AppVersion();
        }

        private void OutOfPaper(byte[] data)
        {
            // Paper events reach the screen only while scanning with a scanning screen up;
            // otherwise they are dropped.
            if ((ScannerState.Scanning == m_scannerState) && (null != m_scanning))
            {
                m_scanning.OutOfPaper();
            }
        }

        private void PaperPresentCmd(byte[] data)
        {
            if ((ScannerState.Scanning == m_scannerState) && (null != m_scanning))
            {
                m_scanning.PaperPresent();
            }
        }

        /// <summary>
        /// One-shot tick: turns the timer off and unhooks itself, so it runs once, then starts
        /// calibration. The platform test picks either TouchScreenCal on m_controlParent, which
        /// calibrates at once, or PopUpTouchMessage on this control. Both report through
        /// OnClickButton, which continues with ShowInitScreen.
        /// </summary>
        private void TouchscreenEventProcessor(object myObject, EventArgs myEventArgs)
        {
            m_timer.Enabled = false;
            m_timer.Tick -= new EventHandler(TouchscreenEventProcessor);

            if (Utils.Platform.PLATFORM_AMPRO == Utils.GetOCPPlatform())
            {
                if (m_touch == null)
                {
                    m_touch = new TouchScreenCal(m_controlParent, 0);
                    m_touch.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                }

                m_touch.Show();
                m_touch.TouchCal();
            }
            else
            {
                if (m_touchmessage == null)
                {
                    m_touchmessage = new PopUpTouchMessage( this, 0);
                    m_touchmessage.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                }

                m_touchmessage.Show();
            }
        }

        /// <summary>
        /// Init watchdog tick: while hooked it fires every 120 s, each time setting the failure
        /// text and playing the error tone. ScannerStateCmd unhooks it on the Init report.
        /// </summary>
        private void TimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            SetTextArea(ResourceString.LoadStr("INIT_FAILED_MSG"));
            Settings.PlayEvent(Settings.ToneEvent.Error);
        }

        /// <summary>
        /// Lamp warm-up expiry: disables the timer, so it fires once per StartLampTimer, and asks
        /// the CPU for image calibration. The handler stays hooked until StopLampTimer, or until
        /// the next StartLampTimer removes and adds it again.
        /// </summary>
        private void LampTimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            if (null != m_timer)
            {
                m_timer.Enabled = false;
                Send.ImageCalibration(true);
                SystemManager.Trace("LampTimerEventProcessor");
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single LampTimerEventProcessor on the Tick
        /// list however often this runs. For example, 45 seconds gives an Interval of 45000 ms.
        /// </summary>
        private void StartLampTimer(int seconds)
        {
            if (null != m_timer)
            {
                m_timer.Enabled = false;
                m_timer.Tick -= new EventHandler(LampTimerEventProcessor);
                m_timer.Tick += new EventHandler(LampTimerEventProcessor);
                m_timer.Interval = seconds * 1000;
                m_timer.Enabled = true;
                SystemManager.Trace("Start LampTimer");
            }
        }

        /// <summary>
        /// Stops the timer and unhooks the lamp handler, so a cancelled warm-up sends no
        /// calibration request.
        /// </summary>
        private void StopLampTimer()
        {
            if (null != m_timer)
            {
                m_timer.Enabled = false;
                m_timer.Tick -= new EventHandler(LampTimerEventProcessor);
                SystemManager.Trace("Stop Lamp Timer");
            }
        }

        /// <summary>
        /// Keeps at most one printer popup, built on this control. The first event builds it, later
        /// events replace its text, and either way it is shown again. OnClickButton's Printer case
        /// disposes it.
        /// </summary>
        private void PrinterMessageCmd(string message)
        {
            if (m_printerMessage == null)
            {
                m_printerMessage = new PopUpMessage(this, 0, message);
                m_printerMessage.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
            }
            else
            {
                m_printerMessage.UpdateMessage(message);
            }

            if (m_printerMessage != null)
            {
                m_printerMessage.Show();
            }
        }

        #endregion

        #endregion
    }
}
