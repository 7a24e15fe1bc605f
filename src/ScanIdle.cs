/*
 * Builds and runs the idle screen, made of a button area and a scrolling list of eight fixed
 * commands, each tagged by ScanSetting 0 to 7. Touching a list item first raises ClearMsgText to
 * subscribers, then either raises OpenLog or calls the Send command chosen by ScanSetting.
 * Pressing any button other than Settings opens a PopUpSettings, created once and kept until its
 * own click arrives. That click reloads all localized text, rebuilds the list, discards the popup
 * and forwards ChangeIA or ChangeLanguage. Outside code listens through the Click event, and
 * Dispose unhooks and releases every child it created.
 */
using System;
using System.Drawing;
using System.Collections;

/* $Header: scanidle.cs - component that idles during no traffic and provides
 *   access to reports and log
 *
 * Component Name:  scanidle
 *
 * Contents:        Methods associated with showing and hiding the display,
 *                  receiving button and timer events, and notifying the user interface handler
 *                  of such events.
 */
namespace WildfireOcpGui
{
    /// <summary>
    /// Public class for the idle state of the wildfire Gui
    /// </summary>
    class ScanIdle : IDisposable
    {
        #region private members
        /// <summary>
        /// Backing delegate for the Click event. Every raise checks it for null, because no
        /// subscriber is required.
        /// </summary>
        ButtonEventArgs.ButtonEventHandler m_eventClick;
        private System.Windows.Forms.Control m_controlParent;
        private int m_iOffset;
        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        private PictureButton	m_pictureButtonRight;
        /// <summary>
        /// Created lazily in OnClickButton and cleared in OnNewSettings or Dispose, so at most one
        /// settings popup exists at a time.
        /// </summary>
        private PopUpSettings	m_settingsPopUp;
        #endregion

        #region IDisposeable member
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Each child is unhooked from its handler before disposal, so a late event cannot call
        /// back into this object. Each is then nulled, so a second Dispose skips it.
        /// </summary>
        protected virtual void Dispose(bool a_blDisposing)
        {
            if (a_blDisposing)
            {
                if (null != m_itemscroll)
                {
                    m_itemscroll.Click -= new System.EventHandler(OnClickItem);
                    m_itemscroll.Dispose();
                    m_itemscroll = null;
                }
                if (null != m_buttonarea)
                {
                    m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                    m_buttonarea.Dispose();
                    m_buttonarea = null;
                }
                if (null != m_settingsPopUp)
                {
                    m_settingsPopUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnNewSettings);
                    // The popup is closed as well as disposed, because it may still be showing
                    // when the idle screen is disposed.
                    m_settingsPopUp.Close();
                    m_settingsPopUp.Dispose();
                    m_settingsPopUp = null;
                }
                if (null != m_pictureButtonRight)
                {
                    m_pictureButtonRight.Dispose();
                    m_pictureButtonRight = null;
                }
                if (null != m_groups)
                {
                    m_groups.Dispose();
                    m_groups = null;
                }
            }
        }
        #endregion

        #region ClickEvents
        /// <summary>
        /// define superclass ClickEvent
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler Click
        {
            // Subscriptions are serialized by locking this instance, but the raising code reads
            // m_eventClick without taking the lock.
            add
            {
                lock (this)
                {
                    m_eventClick += value;
                }
            }

            remove
            {
                lock (this)
                {
                    m_eventClick -= value;
                }
            }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor. Creates controls and screen elements, sets variables.
        /// </summary>
        /// <param name="a_controlParent">The parent of the list</param>
        /// <param name="a_iOffset">Pixel offset from top of screen</param>
        public ScanIdle(System.Windows.Forms.Control a_controlParent, int a_iOffset)
        {
            m_controlParent = a_controlParent;
            m_iOffset = a_iOffset;

            // The button area is built first, because the list is sized from its AreaHeight.
            m_buttonarea = new ButtonArea(a_controlParent, ButtonArea.ButtonAreaStyle.ScanIdle, a_iOffset);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
            m_itemscroll = new ItemScroll(a_controlParent, a_iOffset,
                                            m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.Destination, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);
            m_pictureButtonRight = new PictureButton();	// Items Picture

            // CreateButtons must run before the next line, because m_groups is null until it does.
            CreateButtons();
            // The list was created with Destination style, but the group handed to SetItems
            // carries StatusDestination.
            m_groups.ItemStyle = ItemScroll.ItemStyle.StatusDestination;
            m_itemscroll.SetItems(m_groups);

            // Constructing the idle screen resets these global settings: toggle off, printer off
            // and both print offsets zero. new decimal(0, 0, 0, false, 1) is zero with one decimal
            // place, that is 0.0.
            Settings.ToggleState = false;
            Settings.IsPrinterEnabled = false;
            Settings.PrintOffsetInches = new decimal(0, 0, 0, false, (byte) 1);
            Settings.PrintOffsetMM = new decimal( 0, 0, 0, false, (byte) 1);
        }
        #endregion

        #region OnClickButton
        /// <summary>
        /// This event handler is called when any button is clicked and the menu
        /// buttons are active.
        /// </summary>
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            //handle log and settings buttons are pushed
            if (a_buttoneventargs.Button == Utils.Button.Settings)
                return;

            //if the log exists and is open, the solid close log at its end will fire click event
            if (null != m_eventClick)
                m_eventClick(this, new ButtonEventArgs(Utils.Button.ClearMsgText));

            // Any button other than Settings reaches this point after ClearMsgText has been
            // raised. The popup is built once and shown again on later presses until OnNewSettings
            // disposes it.
            if (m_settingsPopUp == null)
            {
                m_settingsPopUp = new PopUpSettings();
                m_settingsPopUp.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnNewSettings);
            }
            m_settingsPopUp.Show();
        }
        #endregion

        #region OnNewSettings
        /// <summary>
        /// Runs for every choice the settings popup reports, whatever button produced it.
        /// </summary>
        private void OnNewSettings(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            Font fontBold = new Font(Settings.GetCurrentFont(), 16, System.Drawing.FontStyle.Bold);
            // Titles and descriptions are reloaded from resources after the popup closes. Each
            // entry's text is chosen by its ScanSetting, not by its position in the list.
            m_itemscroll.Title = ResourceString.LoadStr("IDLE_STATE");
            m_groups.Title = ResourceString.LoadStr("IDLE_STATE");
            foreach (Items item in m_groups.Entries)
            {
                item.Font = fontBold;
                if (0 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("OPERATOR_LOG");
                else if (1 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("INFORMATION");
                else if (2 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("LOWER_ELEVATOR");
                else if (3 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("COUNT_ONLY_MODE");
                else if (4 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("PRINT_TEST");
                else if (5 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("PATCH_TEST");
                else if (6 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("SELF_TEST");
                else if( 7 == item.ScanSetting)
                    item.Description = ResourceString.LoadStr("CLEAR_PATH");
            }
            // SetItems is called again so the list redraws with the new text, and RefreshText does
            // the same for the button labels.
            m_itemscroll.SetItems(m_groups);
            m_buttonarea.RefreshText();
            // The popup is discarded after every choice, so the next button press builds a new
            // one.
            if (m_settingsPopUp != null)
            {
                m_settingsPopUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnNewSettings);
                m_settingsPopUp.Dispose();
                m_settingsPopUp = null;
            }
            // Only ChangeIA and ChangeLanguage are forwarded. Any other popup result ends here
            // after the refresh.
            if (Utils.Button.ChangeIA == a_buttoneventargs.Button)
            {
                if (null != m_eventClick)
                    m_eventClick(this, new ButtonEventArgs(Utils.Button.ChangeIA));
            }
            else if (Utils.Button.ChangeLanguage == a_buttoneventargs.Button)
            {
                if (null != m_eventClick)
                    m_eventClick(this, new ButtonEventArgs(Utils.Button.ChangeLanguage));
            }
        }
        #endregion

        #region OnClickItem
        /// <summary>
        /// This event handler is called when the user touches an item on the screen 
        /// </summary>
        private void OnClickItem(object a_objectSender, System.EventArgs a_eventargs)
        {
            // HighlightedIndex indexes m_groups.Entries, the same list given to SetItems. The as
            // cast yields null for an entry that is not an Items.
            Items curItem = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;
            //if the log exists and is open, the solid close log at its end will fire click event
            if (null != m_eventClick)
                m_eventClick(this, new ButtonEventArgs(Utils.Button.ClearMsgText));

            // Dispatch is by ScanSetting: 0 raises OpenLog to the subscriber, and 1 to 7 call Send
            // directly. For example, touching CLEAR_PATH (ScanSetting 7) calls
            // Send.CycleTransport. A value outside 0 to 7 does nothing beyond the ClearMsgText
            // already raised.
            if (0 == curItem.ScanSetting) // Operator log
            {
                if (null != m_eventClick)
                    m_eventClick(this, new ButtonEventArgs(Utils.Button.OpenLog));   
                //if log not open, will request for data and open
            }
            else if (1 == curItem.ScanSetting)
                Send.ScannerLifeDataRequest();
            else if (2 == curItem.ScanSetting)
                Send.LowerElevator();
            else if (3 == curItem.ScanSetting)
                Send.CountOnlyMode(true);
            else if (4 == curItem.ScanSetting)
                Send.PrintTest(true);
            else if (5 == curItem.ScanSetting)
                Send.PatchTest(true);
            else if (6 == curItem.ScanSetting)
                Send.SelfTest();
            else if (7 == curItem.ScanSetting)
                Send.CycleTransport();
        }
        #endregion

        #region CreateButtons
        /// <summary>
        /// Rebuilds the entry list from scratch, disposing any previous group first. ScanSetting is
        /// the only link between an entry, its action in OnClickItem and its text in OnNewSettings,
        /// so the values 0 to 7 must stay in step across all three methods.
        /// </summary>
        void CreateButtons()
        {
            if (null != m_groups)
            {
                m_groups.Dispose();
                m_groups = null;
            }
            m_groups = new Groups();
            m_groups.Type = Groups.GroupType.None;
            m_groups.Title = ResourceString.LoadStr("IDLE_STATE");
            m_groups.Entries = new ArrayList();

            Items item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("OPERATOR_LOG");
            item.Actual = "";
            item.ScanSetting = 0;
            item.Enabled = true;
            // PopUp is set only on the first three entries; the other five keep the Items default.
            item.PopUp = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("INFORMATION");
            item.Actual = "";
            item.ScanSetting = 1;
            item.Enabled = true;
            item.PopUp = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("LOWER_ELEVATOR");
            item.Actual = "";
            item.ScanSetting = 2;
            item.Enabled = true;
            item.PopUp = false;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("COUNT_ONLY_MODE"); 
            item.Actual = "";
            item.ScanSetting = 3;
            item.Enabled = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("PRINT_TEST");
            item.Actual = "";
            item.ScanSetting = 4;
            item.Enabled = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("PATCH_TEST"); 
            item.Actual = "";
            item.ScanSetting = 5;
            item.Enabled = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("SELF_TEST");
            item.Actual = "";
            item.ScanSetting = 6;
            item.Enabled = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("CLEAR_PATH");
            item.Actual = "";
            item.ScanSetting = 7;
            item.Enabled = true;
            m_groups.Entries.Add(item);
        }
        #endregion
    }
}
