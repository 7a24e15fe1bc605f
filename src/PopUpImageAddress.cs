/*
 * Borderless popup form that lets the operator set image addressing to Disabled or Enabled. Its
 * controls are built in the Load handler and torn down in Closing, and touching an item only
 * records the choice in m_tempIAMode. Cancel compares that choice with Settings.ImageAddressMode.
 * If they match, subscribers get None and the form hides. If they differ, a yes/no popup disables
 * this form until answered: Yes commits the mode, passes it to Send and raises ChangeIA, while No
 * rebuilds the list from the global mode.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    /// <summary>
    /// Popup screen for changes in Image address mode
    /// </summary>
    public partial class PopUpImageAddress : Form
    {
        #region private members

        private ButtonEventArgs.ButtonEventHandler m_eventClick;
        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        /// <summary>
        /// Pending choice, reset from Settings.ImageAddressMode on every CreateButtons and compared
        /// with the global mode on Cancel.
        /// </summary>
        bool m_tempIAMode = false;
        /// <summary>
        /// Confirmation popup, which is set only while a pending change awaits a yes or no answer.
        /// </summary>
        PopUpYesNo m_popUp;
        #endregion

        #region BORDERS
        int m_iBorderLeft = Utils.BorderLeft;
        /// <summary>
        /// The right border is four times the shared value, which narrows the form width computed
        /// in the constructor.
        /// </summary>
        int m_iBorderRight = (4 * Utils.BorderRight);
        #endregion

        #region ClickEvents
        /// <summary>
        /// the superclass Click event; used to tell gui handler that a user action took place
        /// </summary>
        public new event ButtonEventArgs.ButtonEventHandler ClickEvent
        {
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
        /// constructor sets up form and controls for the pop up
        /// </summary>
        /// <param name="a_controlParent"></param>
        /// <param name="a_iOffset"></param>
        public PopUpImageAddress(Control a_controlParent, int a_iOffset)
        {
            //this form is created in code
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;

            this.BackColor = Utils.colorOUTLINE;

            // For example, if Utils.BorderRight were 2, the width would be 478 - 8 = 470, and the
            // height is always 638.
            this.Width = (478 - m_iBorderRight);
            this.Height = (638);
            //center the pop up on screen
            this.Top = (319 - (this.Height) / 2);
            this.Left = ((239 - (this.Width) / 2) - m_iBorderLeft);
        }
        #endregion

        #region Destructor
        ~PopUpImageAddress()
        {
            // Runs Dispose(false), which skips the components container and only calls the base
            // class Dispose.
            Dispose(false);
        }
        #endregion

        #region PopUpImageAddress_Load
        /// <summary>
        /// Controls are created on Load, not in the constructor, so they exist only between Load
        /// and Closing.
        /// </summary>
        private void PopUpImageAddress_Load(object sender, EventArgs e)
        {
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            // The list has seven rows in Settings style, sized to fit above the button area.
            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight,
                            7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new EventHandler(OnClickItem);

            // CreateButtons also resets m_tempIAMode to the current global mode before the list is
            // filled.
            CreateButtons();
            m_itemscroll.SetItems(m_groups);
        }
        #endregion

        #region
        /// <summary>
        /// Unhooks and disposes what Load and OnClickButton created. Each field is nulled so a
        /// later close skips it.
        /// </summary>
        private void PopUpImageAddress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (null != m_buttonarea)
            {
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }
            if (null != m_itemscroll)
            {
                m_itemscroll.Click -= new EventHandler(OnClickItem);
                m_itemscroll.Dispose();
                m_itemscroll = null;
            }
            if (null != m_popUp)
            {
                m_popUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnYesNoClickButton);
                m_popUp.Close();
                m_popUp.Dispose();
                m_popUp = null;
            }
            if (null != m_groups)
            {
                m_groups.Dispose();
                m_groups = null;
            }
        }
        #endregion

        #region OnClickButton
        /// <summary>
        /// Event handler called when cancel button is pressed
        /// </summary>
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            // Only Cancel is handled, and other buttons from the button area are ignored.
            if (a_buttoneventargs.Button == Utils.Button.Cancel)
            {
                //are there settings different than the global? prompt
                if( m_tempIAMode != Settings.ImageAddressMode)
                {
                    // Disabling this form keeps input on the yes/no popup until OnYesNoClickButton
                    // re-enables it.
                    m_popUp = new PopUpYesNo(this, false);
                    m_popUp.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnYesNoClickButton);
                    m_popUp.Show();
                    this.Enabled = false;
                }
                else
                {
                    // With no pending change, subscribers get None. The form is hidden, not
                    // closed, so its controls stay alive for the next Show.
                    if (null != m_eventClick)
                        m_eventClick(this, new ButtonEventArgs(Utils.Button.None));
                    this.Hide();
                }
            }
        }
        #endregion

        #region OnYesNoClickButton
        /// <summary>
        /// Called if a settings disagreement occurs. Yes makes the pop up setting the new global.
        /// </summary>
        private void OnYesNoClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            // The form is re-enabled and the confirmation popup discarded before either answer is
            // acted on.
            this.Enabled = true;
            if (m_popUp != null)
            {
                m_popUp.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnYesNoClickButton);
                m_popUp.Dispose();
                m_popUp = null;
            }

            // No leaves the form open and rebuilds the list from the global mode. CreateButtons
            // also puts m_tempIAMode back to the global value.
            if (a_buttoneventargs.Button == Utils.Button.No)
            {
                if (null != m_eventClick)
                    m_eventClick(this, new ButtonEventArgs(Utils.Button.None));
                if (Settings.ImageAddressMode)
                    m_groups.Highlight = 1;
                else
                    m_groups.Highlight = 0;
                CreateButtons();
                m_itemscroll.SetItems(m_groups);
                return;
            }
            if (a_buttoneventargs.Button == Utils.Button.Yes)
            {
                // Yes makes the pending mode global and passes it to Send.ImageAddressMode.
                // ChangeIA tells subscribers before the form hides.
                Settings.ImageAddressMode = m_tempIAMode;
                Send.ImageAddressMode(Settings.ImageAddressMode);

                if (null != m_eventClick)
                    m_eventClick(this, new ButtonEventArgs(Utils.Button.ChangeIA));

                this.Hide();
            }
        }
        #endregion

        #region OnClickItem
        /// <summary>
        /// Event handler when an image address mode is touched on the screen
        /// </summary>
        private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
        {
            // Index 0 is the Disabled entry and any other index is Enabled, matching the order
            // CreateButtons adds them.
            if (m_itemscroll.HighlightedIndex == 0)//Disabled
                m_tempIAMode = false;
            else//Enabled
                m_tempIAMode = true;
        }
        #endregion

        /// <summary>
        /// When the group turns on or off the picture button, this group of buttons in the design change at the
        /// next CreateButtons() call.
        /// </summary>
        #region CreateButtons
        private void CreateButtons()
        {
            // Rebuilds the two-entry group from the current global mode, discarding any previous
            // group.
            if (null != m_groups)
            {
                m_groups.Dispose();
                m_groups = null;
            }
            m_groups = new Groups();
            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("IMAGE_ADDRESS");
            m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;
            m_groups.Entries = new ArrayList();

            m_tempIAMode = Settings.ImageAddressMode;

            Items item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("DISABLED");
            item.Actual = "";
            item.ScanSetting = 0;
            item.Enabled = true;
            // Disabled is preselected and highlighted only when the global mode is off.
            if (!Settings.ImageAddressMode)
            {
                item.Selected = true;
                m_groups.Highlight = 0;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("ENABLED");
            item.Actual = "";
            item.ScanSetting = 1;

            // Enabled can be chosen only when PatchReadersPresent is above zero; otherwise it is
            // disabled and the highlight is forced to row 0. For example, with the mode on and 2
            // readers, row 1 is highlighted. With the mode on and 0 readers, row 0 is highlighted
            // and neither entry is selected.
            if( Settings.PatchReadersPresent > 0)
            {
                item.Enabled = true;
                if (Settings.ImageAddressMode)
                {
                    item.Selected = true;
                    m_groups.Highlight = 1;
                }
            }
            else
            {
                item.Enabled = false;
                item.Selected = false;
                m_groups.Highlight = 0;
            }
            m_groups.Entries.Add(item);
        }
        #endregion
    }
}
