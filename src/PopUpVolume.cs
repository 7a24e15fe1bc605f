/*
 * Builds the volume pop-up as a button area on top with an item scroll beneath it, and fills the
 * scroll from a Groups list that holds one Items entry per volume level. Load creates both
 * controls, hooks their events, builds the list, then hands it to the scroll. A tap on an item
 * reads the highlighted row back out of that same list. A button press goes through OnClickButton.
 * Closing unhooks both handlers and disposes the controls and the list, setting each to null so a
 * repeat close does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    public class PopUpVolume : Form
    {
        /// <summary>
        /// Raised only from OnClickButton, and always with Utils.Button.ChangeVolume, whichever
        /// button was pressed.
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        private int m_iBorderLeft = Utils.BorderLeft;
        /// <summary>
        /// Four right borders are taken off the width below, so the pop-up is narrower than the
        /// 478-wide area it is centred in.
        /// </summary>
        private int m_iBorderRight = Utils.BorderRight * 4;
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;

        public PopUpVolume(Control a_controlParent, int a_iOffset)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Utils.colorOUTLINE;
            // These sizes replace the ClientSize set in InitializeComponent, because they are
            // assigned after it runs.
            this.Width = 478 - m_iBorderRight;
            this.Height = 638;
            // Height is 638, so Top works out to 319 - 319 = 0.
            this.Top = (638 / 2) - (this.Height / 2);
            this.Left = (478 / 2) - (this.Width / 2) - m_iBorderLeft;
        }

        private void PopUpVolume_Load(object sender, System.EventArgs e)
        {
            // The button area is built first because its AreaHeight is the top offset for the item
            // scroll.
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, 7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);

            // Must run before SetItems, which receives m_groups; before this call m_groups is
            // null.
            this.CreateButtons();

            m_itemscroll.SetItems(m_groups);
        }

        private void PopUpVolume_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_buttonarea != null)
            {	// disconnect our event handlers
                // Removing the handlers stops a disposed control from calling back into this form.
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }

            if (m_itemscroll != null)
            {	// disconnect our event handlers
                m_itemscroll.Click -= new System.EventHandler(OnClickItem);
                m_itemscroll.Dispose();
                m_itemscroll = null;
            }

            if (m_groups != null)
            {	// get rid of memory
                m_groups.Dispose();
                m_groups = null;
            }
        }

        ~PopUpVolume()
        {	// không dispose object
            // Passing false skips the designer components and leaves only the base cleanup.
            Dispose(false);
        }

        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            // Go is ignored here. Item selection is handled by OnClickItem instead.
            if (a_buttoneventargs.Button != Utils.Button.Go)
            {
                if (ClickEvent != null)
                {	// pass this message along 
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.ChangeVolume));
                }
                // Hide keeps the form and its handlers alive, so the Closing cleanup does not run
                // here.
                this.Hide();
            }
        }

        private void OnClickItem(object a_objectSender, System.EventArgs a_eventargs)
        {
            // HighlightedIndex is used directly as an index into Entries, so the row order on
            // screen must match the order CreateButtons adds entries: 0 is VeryHigh and 5 is Off.
            Items items = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;
            // ScanSetting holds the enum as a long, and is cast back here before saving.
            Settings.Volume = (Settings.Volumes)items.ScanSetting;
            Settings.PlayTone(Settings.ToneType.Chimes);
        }

        /// <summary>
        /// Any earlier list is disposed first, so calling this again replaces the list rather than
        /// adding a second set of entries. Each entry's index matches the Highlight value it sets.
        /// If no level equals the current volume, Highlight is not assigned here and no entry is
        /// marked Selected.
        /// </summary>
        private void CreateButtons()
        {
            if (m_groups != null)
            {	// release memory
                m_groups.Dispose();
                m_groups = null;
            }

            m_groups = new Groups();
            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("VOLUME");
            m_groups.Entries = new System.Collections.ArrayList();
            m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;

            Items items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("VERY_HIGH");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.VERY_HIGH;
            items.Enabled = true;
            // For example, if the volume is Medium, only the third block matches, so that entry is
            // Selected and Highlight becomes 2.
            if (Settings.Volume == Settings.Volumes.VERY_HIGH)
            {
                items.Selected = true;
                m_groups.Highlight = 0;
            }
            m_groups.Entries.Add(items);

            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("HIGH");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.HIGH;
            items.Enabled = true;
            if (Settings.Volume == Settings.Volumes.HIGH)
            {
                items.Selected = true;
                m_groups.Highlight = 1;
            }
            m_groups.Entries.Add(items);

            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("MEDIUM");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.MEDIUM;
            items.Enabled = true;
            if (Settings.Volume == Settings.Volumes.MEDIUM)
            {
                items.Selected = true;
                m_groups.Highlight = 2;
            }
            m_groups.Entries.Add(items);

            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("NORMAL");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.NORMAL;
            items.Enabled = true;
            if (Settings.Volume == Settings.Volumes.NORMAL)
            {
                items.Selected = true;
                m_groups.Highlight = 3;
            }
            m_groups.Entries.Add(items);

            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("LOW");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.LOW;
            items.Enabled = true;
            if (Settings.Volume == Settings.Volumes.LOW)
            {
                items.Selected = true;
                m_groups.Highlight = 4;
            }
            m_groups.Entries.Add(items);

            items = new Items(m_groups);
            items.Description = ResourceString.LoadStr("OFF");
            items.Actual = "";
            items.ScanSetting = (long)Settings.Volumes.OFF;
            items.Enabled = true;
            if (Settings.Volume == Settings.Volumes.OFF)
            {
                items.Selected = true;
                m_groups.Highlight = 5;
            }
            m_groups.Entries.Add(items);
        }

        /// <summary>
        /// Designer components are released only when disposing is true, that is, from an explicit
        /// Dispose and not from the finalizer.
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
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // PopUpVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpVolume";
            this.Text = "PopUpVolume";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpVolume_Closing);
            this.Load += new System.EventHandler(this.PopUpVolume_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
