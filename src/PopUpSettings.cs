/*
 * Shows a settings list on a full-height pop-up and opens one sub-dialog per row. Items holds the
 * text and id of each row, and PopUpSettings puts seven of them in a Groups collection shown by an
 * ItemScroll. Tapping a row opens its sub-dialog and disables this form until the sub-dialog
 * raises its ClickEvent. OnNewSettings then re-enables the form, reloads every row's text from
 * Settings and passes language, image address and fragile feed changes on through this form's own
 * ClickEvent. The Save or Cancel button writes the settings and either hides the form or reports a
 * language change to the owner.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///
/// FileName: PopUpSettings.cs
///
/// Description:
/// This file impliments the popup GUI used by the user to change the scanner settings.
/// The settings being changed include:
///     Volume, Tones, Language, Image Address, Calibration, Printer units, and Fragile feed mode.
///
/// </summary>
namespace WildfireOcpGui
{
    /// <summary>
    /// One row of an item list: a label, a current-value text, selection and enabled flags, a
    /// status, a numeric setting id, a graphic name and a font, plus the Groups the row belongs to.
    /// </summary>
    public class Items
    {
        /// <summary>
        /// Outcome codes a row can carry in ProcessingStatus; None is the zero value, so a new row
        /// starts with it.
        /// </summary>
        public enum Status
        {
            None = 0,
            Success,
            Cancel,
            Error,
            ErrorNotFound,
            ErrorNoSpace,
            ErrorRights,
            CustomEmail,
        }

        /// <summary>
        /// Label text shown for the row; in PopUpSettings it comes from ResourceString.
        /// </summary>
        private string m_strDescription;
        /// <summary>
        /// Text of the setting's current value; empty for rows that have no single value, such as
        /// tones and calibration.
        /// </summary>
        private string m_strActual;
        private bool m_blSelected;
        /// <summary>
        /// Starts true, unlike m_blSelected, so a new row can be selected unless a caller turns
        /// this off.
        /// </summary>
        private bool m_blIsSelectedEnabled = true;
        private Status m_status;
        private int m_iStatus;
        private bool m_blPopUp;
        private bool m_blEnabled = true;
        private string m_strGraphic;
        /// <summary>
        /// Numeric id of the row; PopUpSettings uses 0 to 6 to pick the sub-dialog to open and the
        /// text to refresh.
        /// </summary>
        private long m_lScanSetting;
        /// <summary>
        /// Back-reference to the owning collection, set by the constructor and copied by reference
        /// in Copy.
        /// </summary>
        private Groups m_groups;
        private Font m_Font;

        public Items(Groups a_groups)
        {
            m_groups = a_groups;
        }

        /// <summary>
        /// Copy function for the Items class.
        /// </summary>
        /// <param name="a_items">A reference to a class instance to be copied.</param>
        /// <returns>A reference to a class instance copied from a_items.</returns>
        public static Items Copy(Items a_items)
        {
            // A null source gives a null copy rather than an exception.
            if (null == a_items)
            {
                return null;
            }

            // The copy points to the same Groups instance as the source, so both rows report the
            // same owner.
            Items newItems = new Items(a_items.Group);
            if (null != a_items.m_strDescription)
            {
                // String.Copy makes a separate string instance; null strings are skipped because
                // String.Copy throws on null, so they stay null in the copy.
                newItems.m_strDescription = String.Copy(a_items.m_strDescription);
            }
            if (null != a_items.m_strActual)
            {
                newItems.m_strActual = String.Copy(a_items.m_strActual);
            }
            newItems.m_blSelected = a_items.m_blSelected;
            newItems.m_blIsSelectedEnabled = a_items.m_blIsSelectedEnabled;
            newItems.m_status = a_items.m_status;
            newItems.m_iStatus = a_items.m_iStatus;
            newItems.m_blPopUp = a_items.m_blPopUp;
            newItems.m_blEnabled = a_items.m_blEnabled;
            newItems.m_lScanSetting = a_items.m_lScanSetting;
            // The Font object is shared, not cloned, so disposing it through one row affects the
            // other.
            newItems.m_Font = a_items.m_Font;
            if (null != a_items.m_strGraphic)
            {
                newItems.m_strGraphic = String.Copy(a_items.m_strGraphic);
            }

            return newItems;
        }

        // Properties
        public String Description
        {
            set { m_strDescription = value; }
            get { return m_strDescription; }
        }

        public String Actual
        {
            set { m_strActual = value; }
            get { return m_strActual; }
        }

        public Boolean Selected
        {
            set { m_blSelected = value; }
            get { return m_blSelected; }
        }

        public Boolean IsSelectedEnabled
        {
            set { m_blIsSelectedEnabled = value; }
            get { return m_blIsSelectedEnabled; }
        }

        public Status ProcessingStatus
        {
            set { m_status = value; }
            get { return m_status; }
        }

        public Int32 ProcessingStatusInternal
        {
            set { m_iStatus = value; }
            get { return m_iStatus; }
        }

        public Int64 ScanSetting
        {
            set { m_lScanSetting = value; }
            get { return m_lScanSetting; }
        }

        public Groups Group
        {
            set { m_groups = value; }
            get { return m_groups; }
        }

        public Boolean PopUp
        {
            set { m_blPopUp = value; }
            get { return m_blPopUp; }
        }

        public Boolean Enabled
        {
            set { m_blEnabled = value; }
            get { return m_blEnabled; }
        }

        public String Graphic
        {
            set { m_strGraphic = value; }
            get { return m_strGraphic; }
        }

        public Font Font
        {
            set { m_Font = value; }
            get { return m_Font; }
        }
    }

    /// <summary>
    /// Summary description for PopUpSettings.
    /// </summary>
    public class PopUpSettings : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised toward the owner with ChangeLanguage, ChangeIA or FragileFeedMode so it can react
        /// to those settings; nothing is raised when no handler is attached.
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        private MainMenu mainMenu1;
        /// <summary>
        /// List control showing the rows of m_groups; its HighlightedIndex is the index into
        /// m_groups.Entries used by OnClickItem.
        /// </summary>
        private ItemScroll m_itemscroll;
        /// <summary>
        /// Row collection rebuilt by CreateButtons; it is owned by this form and disposed on
        /// closing and in Dispose.
        /// </summary>
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        /// <summary>
        /// Bold 16-point font in the current language's face, rebuilt on each refresh and given to
        /// every row.
        /// </summary>
        private Font m_Font;
        private int m_iBorderLeft = Utils.BorderLeft;
        /// <summary>
        /// Four times the shared right border, taken off the form width in the constructor.
        /// </summary>
        private int m_iBorderRight = 4 * Utils.BorderRight;

        /// <summary>
        /// Set once a sub-dialog reports ChangeLanguage; from then on Save reports the change to
        /// the owner instead of hiding, and nothing in this class clears it.
        /// </summary>
        private bool m_changeLanguage;
        /// <summary>
        /// The sub-dialogs are created on first use in OnClickItem and kept for reuse until this
        /// form closes or UpdateText drops them.
        /// </summary>
        private PopUpVolume m_popUpVolume;
        private PopUpToneSelect m_popUpToneSelect;
        private PopUpLanguage m_popUpLanguage;
        private PopUpImageAddress m_popUpIA;
        private PopUpCalibration m_popUpCalibration;
        private PopUpPrintSetup m_popUpPrintSetup;
        private PopUpFragileFeedMode m_popUpFragileFeedMode;

        public PopUpSettings()
        {
            // The designer setup runs first so the size and position set below override its
            // ClientSize.
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Utils.colorOUTLINE;

            // The height is 638, so Top works out to 319 - 638 / 2 = 0 and the form runs from the
            // top of the screen; the width is 478 less four right borders, and Left centres that
            // width on x = 239 before shifting it left by one border.
            this.Width = 478 - m_iBorderRight;
            this.Height = 319 + 319;

            this.Top = 319 - this.Height / 2;
            this.Left = 239 - this.Width / 2 - m_iBorderLeft;
        }

        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only for an explicit Dispose call; from the finalizer it
            // is false and only base.Dispose runs, because other managed objects may already be
            // finalized.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Each child is unhooked before it is disposed so it holds no delegate back to
                // this form; the null checks make every block a no-op when SettingsPopUp_Closing
                // has already released that child.
                if (null != m_itemscroll)
                {
                    m_itemscroll.Click -= new System.EventHandler(this.OnClickItem);
                    m_itemscroll.Dispose();
                    m_itemscroll = null;
                }
                if (null != m_groups)
                {
                    m_groups.Dispose();
                    m_groups = null;
                }
                if (null != m_buttonarea)
                {
                    m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                    m_buttonarea.Dispose();
                    m_buttonarea = null;
                }
                if (null != m_Font)
                {
                    m_Font.Dispose();
                    m_Font = null;
                }
                if (null != m_popUpVolume)
                {
                    m_popUpVolume.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                    // Close runs before Dispose so the sub-dialog goes through its own closing
                    // steps.
                    m_popUpVolume.Close();
                    m_popUpVolume.Dispose();
                    m_popUpVolume = null;
                }
                if (null != m_popUpToneSelect)
                {
                    m_popUpToneSelect.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                    m_popUpToneSelect.Close();
                    m_popUpToneSelect.Dispose();
                    m_popUpToneSelect = null;
                }
                if (null != m_popUpLanguage)
                {
                    m_popUpLanguage.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                    m_popUpLanguage.Close();
                    m_popUpLanguage.Dispose();
                    m_popUpLanguage = null;
                }
                if (null != m_popUpIA)
                {
                    m_popUpIA.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                    m_popUpIA.Close();
                    m_popUpIA.Dispose();
                    m_popUpIA = null;
                }
                if (null != m_popUpCalibration)
                {
                    m_popUpCalibration.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnCalibration);
                    m_popUpCalibration.Close();
                    m_popUpCalibration.Dispose();
                    m_popUpCalibration = null;
                }
                if (null != m_popUpPrintSetup)
                {
                    m_popUpPrintSetup.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                    m_popUpPrintSetup.Close();
                    m_popUpPrintSetup.Dispose();
                    m_popUpPrintSetup = null;
                }
                if (null != m_popUpFragileFeedMode)
                {
                    m_popUpFragileFeedMode.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                    m_popUpFragileFeedMode.Close();
                    m_popUpFragileFeedMode.Dispose();
                    m_popUpFragileFeedMode = null;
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
            // PopUpSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "SettingsPopUp";
            this.Text = "SettingsPopUp";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SettingsPopUp_Closing);
            this.Load += new System.EventHandler(this.SettingsPopUp_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs once, when the form is first shown, and builds the button area and list; a form
        /// that was only hidden keeps them when shown again.
        /// </summary>
        private void SettingsPopUp_Load(object sender, System.EventArgs e)
        {
            // The button area is built before the list because its AreaHeight is the vertical
            // offset the ItemScroll is placed at.
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);

            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.Settings, false);
            m_itemscroll.Click += new System.EventHandler(this.OnClickItem);

            // Load resource strings
            Settings.InitStrings();

            // Create buttons
            CreateButtons();

            // This is set after CreateButtons, because CreateButtons replaces m_groups with a new
            // instance; set earlier, the style would be lost.
            m_groups.ItemStyle = ItemScroll.ItemStyle.StatusDestination;
            // Hands the finished rows to the list so they are drawn.
            m_itemscroll.SetItems(m_groups);
        }

        /// <summary>
        /// Releases every child control and sub-dialog when the form closes; unlike the Hide in
        /// OnClickButton, this ends the form's use, and Dispose later finds these fields null.
        /// </summary>
        private void SettingsPopUp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each part is unhooked, closed or disposed and set to null, so Dispose or a later
            // repeat skips it.
            if (null != m_buttonarea)
            {
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }
            if (null != m_itemscroll)
            {
                m_itemscroll.Click -= new System.EventHandler(this.OnClickItem);
                m_itemscroll.Dispose();
                m_itemscroll = null;
            }
            if (null != m_popUpVolume)
            {
                m_popUpVolume.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpVolume.Close();
                m_popUpVolume.Dispose();
                m_popUpVolume = null;
            }
            if (null != m_popUpToneSelect)
            {
                m_popUpToneSelect.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpToneSelect.Close();
                m_popUpToneSelect.Dispose();
                m_popUpToneSelect = null;
            }
            if (null != m_popUpLanguage)
            {
                m_popUpLanguage.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpLanguage.Close();
                m_popUpLanguage.Dispose();
                m_popUpLanguage = null;
            }
            if (null != m_popUpCalibration)
            {
                m_popUpCalibration.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnCalibration);
                m_popUpCalibration.Close();
                m_popUpCalibration.Dispose();
                m_popUpCalibration = null;
            }
            if (null != m_popUpIA)
            {
                m_popUpIA.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_popUpIA.Close();
                m_popUpIA.Dispose();
                m_popUpIA = null;
            }
            if (null != m_popUpPrintSetup)
            {
                m_popUpPrintSetup.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_popUpPrintSetup.Close();
                m_popUpPrintSetup.Dispose();
                m_popUpPrintSetup = null;
            }
            if (null != m_popUpFragileFeedMode)
            {
                m_popUpFragileFeedMode.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_popUpFragileFeedMode.Close();
                m_popUpFragileFeedMode.Dispose();
                m_popUpFragileFeedMode = null;
            }
            // The rows are disposed last, after the ItemScroll that displayed them is gone.
            if (null != m_groups)
            {
                m_groups.Dispose();
                m_groups = null;
            }
        }

        /// <summary>
        /// Calls Dispose(false), which passes straight to the base class, because the managed
        /// children are released only on an explicit Dispose or on closing.
        /// </summary>
        ~PopUpSettings()
        {
            Dispose(false);
        }

        /// <summary>
        /// Process the Save and Cancel button pressed events.
        /// </summary>
        /// <param name="a_objectSender">The object which sent this event.</param>
        /// <param name="a_buttoneventargs">The button event arguments containing
        ///     which button was pressed.</param>
        private void OnClickButton(Object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            // Settings are written for every button the area raises; the button in the event
            // arguments is not checked.
            Settings.WriteSettings();
            // After a language change the owner gets ChangeLanguage and decides what to do with
            // this form; otherwise the form is only hidden, so it and its sub-dialogs can be shown
            // again without a rebuild.
            if (true == m_changeLanguage)
            {
                if (null != ClickEvent)
                {
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.ChangeLanguage));
                }
            }
            else
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Routine to update the text in the GUI.
        /// </summary>
        private void UpdateText()
        {
            // Closes and drops the sub-dialogs so the next tap in OnClickItem builds new ones
            // after a language change.
            if (null != m_popUpVolume)
            {
                m_popUpVolume.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpVolume.Close();
                m_popUpVolume.Dispose();
                m_popUpVolume = null;
            }
            if (null != m_popUpToneSelect)
            {
                m_popUpToneSelect.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpToneSelect.Close();
                m_popUpToneSelect.Dispose();
                m_popUpToneSelect = null;
            }
            if (null != m_popUpLanguage)
            {
                m_popUpLanguage.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpLanguage.Close();
                m_popUpLanguage.Dispose();
                m_popUpLanguage = null;
            }
            if (null != m_popUpCalibration)
            {
                m_popUpCalibration.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnCalibration);
                m_popUpCalibration.Close();
                m_popUpCalibration.Dispose();
                m_popUpCalibration = null;
            }
            if (null != m_popUpIA)
            {
                m_popUpIA.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_popUpIA.Close();
                m_popUpIA.Dispose();
                m_popUpIA = null;
            }
            if (null != m_popUpFragileFeedMode)
            {
                m_popUpFragileFeedMode.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                m_popUpFragileFeedMode.Close();
                m_popUpFragileFeedMode.Dispose();
                m_popUpFragileFeedMode = null;
            }
            if (null != m_popUpPrintSetup)
            {
                m_popUpPrintSetup.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                m_popUpPrintSetup.Close();
                m_popUpPrintSetup.Dispose();
                m_popUpPrintSetup = null;
            }
        }

        /// <summary>
        /// Opens the sub-dialog for the tapped row, picked by ScanSetting and not by position; a
        /// row with an id outside 0 to 6 does nothing.
        /// </summary>
        private void OnClickItem(Object a_objectSender, System.EventArgs a_eventargs)
        {
            // Entries holds Items objects, so the cast matches what CreateButtons adds; the
            // highlighted index must be within Entries.
            Items items = (Items)m_groups.Entries[m_itemscroll.HighlightedIndex];
            if (0 == items.ScanSetting)
            {
                // PopUpVolume
                if (null == m_popUpVolume)
                {
                    m_popUpVolume = new PopUpVolume(this, 0);
                    m_popUpVolume.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpVolume.Show();
                // This form stays disabled while the sub-dialog is open and is enabled again only
                // by OnNewSettings or OnCalibration, when the sub-dialog raises its ClickEvent.
                this.Enabled = false;
            }
            else if (1 == items.ScanSetting)
            {
                // PopUpToneSelect
                if (null == m_popUpToneSelect)
                {
                    m_popUpToneSelect = new PopUpToneSelect(this, 0);
                    m_popUpToneSelect.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpToneSelect.Show();
                this.Enabled = false;
            }
            else if (2 == items.ScanSetting)
            {
                // PopUpLanguage
                if (null == m_popUpLanguage)
                {
                    m_popUpLanguage = new PopUpLanguage(this, 0);
                    m_popUpLanguage.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpLanguage.Show();
                this.Enabled = false;
            }
            else if (3 == items.ScanSetting)
            {
                // PopUpImageAddress
                if (null == m_popUpIA)
                {
                    m_popUpIA = new PopUpImageAddress(this, 0);
                    m_popUpIA.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpIA.Show();
                this.Enabled = false;
            }
            else if (4 == items.ScanSetting)
            {
                // PopUpCalibration
                if (null == m_popUpCalibration)
                {
                    // Calibration reports to OnCalibration rather than OnNewSettings, because it
                    // changes no text shown in the list.
                    m_popUpCalibration = new PopUpCalibration(this, 0);
                    m_popUpCalibration.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnCalibration);
                }
                m_popUpCalibration.Show();
                this.Enabled = false;
            }
            else if (5 == items.ScanSetting)
            {
                // PopUpPrintSetup
                if (null == m_popUpPrintSetup)
                {
                    m_popUpPrintSetup = new PopUpPrintSetup(this, 0);
                    m_popUpPrintSetup.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpPrintSetup.Show();
                this.Enabled = false;
            }
            else if (6 == items.ScanSetting)
            {
                // Fragile Feed mode.
                if (null == m_popUpFragileFeedMode)
                {
                    m_popUpFragileFeedMode = new PopUpFragileFeedMode(this, 0);
                    m_popUpFragileFeedMode.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnNewSettings);
                }
                m_popUpFragileFeedMode.Show();
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Only re-enables this form after the calibration dialog reports; the rows and settings
        /// are left as they are.
        /// </summary>
        private void OnCalibration(Object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Runs when a sub-dialog reports: it re-enables this form, reloads every row's label and
        /// value so a new language or value shows at once, and then acts on the specific button
        /// reported.
        /// </summary>
        private void OnNewSettings(Object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            this.Enabled = true;

            // Update
            m_itemscroll.Title = ResourceString.LoadStr("SETTINGS");
            m_groups.Title = ResourceString.LoadStr("SETTINGS");
            // A new font is built on each call from Settings.GetCurrentFont, so the rows follow
            // the face of the current language.
            if (null != m_Font)
            {
                m_Font.Dispose();
            }
            m_Font = new Font(Settings.GetCurrentFont(), 16, FontStyle.Bold);
            // Rows are matched by ScanSetting, the same ids CreateButtons assigns; tones and
            // calibration get only their label, because their Actual text stays empty.
            foreach (Items items in m_groups.Entries)
            {
                items.Font = m_Font;
                if (0 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("VOLUME");
                    items.Actual = Settings.GetCurrentVolumeString();
                }
                else if (1 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("TONES");
                }
                else if (2 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("LANGUAGE");
                    items.Actual = Settings.GetLanguageString();
                }
                else if (3 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("IMAGE_ADDRESS");
                    items.Actual = Settings.GetImageAddressModeString();
                }
                else if (4 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("CALIBRATION");
                }
                else if (5 == items.ScanSetting)
                {
                    items.Description = ResourceString.LoadStr("PRINTER_UNITS");
                    // Any value other than English shows the metric text.
                    if (Settings.PrinterUnitsType.English == Settings.PrinterUnits)
                    {
                        items.Actual = ResourceString.LoadStr("PRINTER_UNITS_ENGLISH");
                    }
                    else
                    {
                        items.Actual = ResourceString.LoadStr("PRINTER_UNITS_METRIC");
                    }
                }
                else if (6 == items.ScanSetting)
                {
                    // Fragile Feed Mode
                    items.Description = ResourceString.LoadStr("FRAGILE_FEED_MODE");
                    if (Settings.FragileFeedModeEnabled)
                    {
                        items.Actual = ResourceString.LoadStr("ENABLED");
                    }
                    else
                    {
                        items.Actual = ResourceString.LoadStr("DISABLED");
                    }
                }
            }
            // The list is given the rows again so the new texts are drawn.
            m_itemscroll.SetItems(m_groups);

            // A language change rebuilds the button area so its buttons are created after the new
            // strings are loaded, and it drops the cached sub-dialogs through UpdateText.
            if (Utils.Button.ChangeLanguage == a_buttoneventargs.Button)
            {
                m_changeLanguage = true;

                if (null != m_buttonarea)
                {
                    m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                    m_buttonarea.Dispose();
                    m_buttonarea = null;
                }

                // The new button area is hooked to OnClickButton as in SettingsPopUp_Load, so Save
                // then takes the ChangeLanguage path because m_changeLanguage is set.
                m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
                m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(this.OnClickButton);
                UpdateText();
            }
            else if (Utils.Button.ChangeIA == a_buttoneventargs.Button)
            {
                // Update this->scanmode settings for new image address mode.
                if (null != ClickEvent)
                {
                    // The image address mode is passed on at once, without waiting for Save, so
                    // the owner can update its scan settings.
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.ChangeIA));
                }
            }
            else if (Utils.Button.FragileFeedMode == a_buttoneventargs.Button)
            {
                // Update this->scanmode settings for new fragile feed mode setting.
                if (null != ClickEvent)
                {
                    // As with ChangeIA, the fragile feed change goes to the owner straight away.
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.FragileFeedMode));
                }
            }
        }

        /// <summary>
        /// Builds the seven setting rows in display order, replacing any earlier collection; the
        /// ScanSetting values 0 to 6 given here are the ids OnClickItem and OnNewSettings match on,
        /// so they must stay in step with those methods.
        /// </summary>
        private void CreateButtons()
        {
            if (null != m_groups)
            {
                // The old collection is disposed before it is replaced so a second call does not
                // leave it undisposed.
                m_groups.Dispose();
                m_groups = null;
            }

            m_groups = new Groups();
            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("SETTINGS");
            // A fresh ArrayList is needed before the Adds below; its order is the order the list
            // shows and the order HighlightedIndex counts in.
            m_groups.Entries = new ArrayList();

            // Button routing 0001
            Items items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("VOLUME");
            items.Actual = Settings.GetCurrentVolumeString();
            items.ScanSetting = 0;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0002
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("TONES");
            // Tones has no single current value, so its value text is empty instead of null.
            items.Actual = "";
            items.ScanSetting = 1;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0003
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("LANGUAGE");
            items.Actual = Settings.GetLanguageString();
            items.ScanSetting = 2;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0004
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("IMAGE_ADDRESS");
            items.Actual = Settings.GetImageAddressModeString();
            items.ScanSetting = 3;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0005
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("CALIBRATION");
            items.Actual = "";
            items.ScanSetting = 4;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0006
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("PRINTER_UNITS");
            // The value text is chosen from the printer unit type, English or otherwise metric.
            if (Settings.PrinterUnitsType.English == Settings.PrinterUnits)
            {
                items.Actual = ResourceString.LoadStr("PRINTER_UNITS_ENGLISH");
            }
            else
            {
                items.Actual = ResourceString.LoadStr("PRINTER_UNITS_METRIC");
            }
            items.ScanSetting = 5;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);

            // Button routing 0007
            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("FRAGILE_FEED_MODE");
            // The first value text comes from GetFragileFeedModeSettingString, while OnNewSettings
            // later sets it from FragileFeedModeEnabled.
            items.Actual = Settings.GetFragileFeedModeSettingString();
            items.ScanSetting = 6;
            items.Enabled = true;
            items.PopUp = true;
            m_groups.Entries.Add(items);
        }
    }
}
