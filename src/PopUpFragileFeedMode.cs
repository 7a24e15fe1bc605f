/*
 * Shows a two-entry list, disabled and enabled, for gentle feeding and keeps the operator's pick
 * in m_fragileFeedMode until the Cancel button is pressed. Load builds the button area first, then
 * the scroll list beneath it, then fills the list through CreateButtons, which also seeds the
 * pending value from Settings.FragileFeedModeEnabled. Tapping an entry only changes the pending
 * value. On Cancel the value is written to Settings and sent to the scanner when it differs,
 * subscribers get a ClickEvent carrying Button.None, and the form hides. Closing unhooks and
 * disposes the controls that Load created.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WildfireOcpGui
{
    public class PopUpFragileFeedMode : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private ButtonEventArgs.ButtonEventHandler m_buttoneventhandler;
        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        /// <summary>
        /// Pending choice: false for the entry at index 0 and true otherwise. It is seeded from
        /// Settings in CreateButtons and committed only in OnClickButton.
        /// </summary>
        private bool m_fragileFeedMode;// limit feed rate
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // PopUpTransportSpeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpTransportSpeed";
            this.Text = "PopUpTransportSpeed";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpFragileFeedMode_Closing);
            this.Load += new System.EventHandler(this.PopUpFragileFeedMode_Load);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Add and remove are marked Synchronized, so they lock on this instance and concurrent
        /// subscribers cannot lose each other's changes to the delegate.
        /// </summary>
        public event ButtonEventArgs.ButtonEventHandler ClickEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_buttoneventhandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_buttoneventhandler -= value; }
        }//PopUpList:ButtonArea点击事件
        private int m_iBorderLeft = Utils.BorderLeft;
        private int m_iBorderRight = 4 * Utils.BorderRight;
        public PopUpFragileFeedMode(Control a_controlParent, int a_iOffset)
        {
            InitializeComponent();

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = Utils.colorOUTLINE;

            // Centres the form on the point (239, 319). With Height 638, Top is 319 - 319 = 0, and
            // Left is 239 minus half the width, moved left by the left border.
            this.Width = 478 - m_iBorderRight;
            this.Height = 638;

            this.Top = 319 - this.Height / 2;
            this.Left = (239 - this.Width / 2) - m_iBorderLeft;

        }
        private void PopUpFragileFeedMode_Load(object sender, System.EventArgs e)
        {
            // The button area must exist before the scroll list, because the list's position comes
            // from its AreaHeight. CreateButtons must run before SetItems so the list has entries
            // to show.
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, 7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);

            CreateButtons();
            m_itemscroll.SetItems(m_groups);
        }
        private void PopUpFragileFeedMode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_buttonarea != null)
            {
                // Unhooking before Dispose keeps a disposed control from calling back into this
                // form. The fields are nulled so that a second close skips them.
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }
            if (m_itemscroll != null)
            {
                m_itemscroll.Click -= new System.EventHandler(OnClickItem);
                m_itemscroll.Dispose();
                m_itemscroll = null;
            }
            if (m_groups != null)
            {
                m_groups.Dispose();
                m_groups = null;
            }
        }
        ~PopUpFragileFeedMode()
        {
            Dispose(false);
        }
        private void OnClickButton(object a_objectSender,
                   ButtonEventArgs a_buttoneventargs)
        {
            switch (a_buttoneventargs.Button)
            {
                case Utils.Button.Cancel:
                    // Commits only on change, so the scanner gets a command just when the pick
                    // differs from the stored setting.
                    if (m_fragileFeedMode != Settings.FragileFeedModeEnabled)
                    {
                        Settings.FragileFeedModeEnabled = m_fragileFeedMode;
                        Send.FragileFeedMode(Settings.FragileFeedModeEnabled);
                    }
                    if (m_buttoneventhandler != null)
                    {
                        m_buttoneventhandler(this,
                            new ButtonEventArgs(Utils.Button.None));
                    }
                    this.Hide();
                    break;
            }
        }//用户点击PopUp List控件的列表项
        private void OnClickItem(object a_objectSender,
            System.EventArgs a_eventargs)
        {
            // Index 0 is the disabled entry; every other index means enabled.
            switch (m_itemscroll.HighlightedIndex)//限制送纸速度
            {
                case 0:
                    m_fragileFeedMode = false;// limit feed rate
                    break;
                default:
                    m_fragileFeedMode = true;// limit feed rate
                    break;
            }
            return;
        }

        private void CreateButtons()
        {
            // Disposes any earlier group so repeated calls don't keep the old entries alive.
            if (m_groups != null)
            {
                m_groups.Dispose();
                m_groups = null;
            }

            m_groups = new Groups();

            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("FRAGILE_FEED_MODE");
           
            m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;

            m_groups.Entries = new ArrayList();
            // Resets the pending value to the stored setting each time the list is rebuilt, so an
            // earlier uncommitted pick is dropped.
            m_fragileFeedMode = Settings.FragileFeedModeEnabled;
            Items item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("DISABLED");
            item.Actual = "";
            item.ScanSetting = 0;
            item.Enabled = true;

            // Exactly one entry gets Selected and the matching Highlight: index 0 when disabled,
            // index 1 when enabled.
            if (Settings.FragileFeedModeEnabled == false)
            {
                item.Selected = true;
                m_groups.Highlight = 0;
            }// else: The group's highlight is determined by which item is Selected.

            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("ENABLED");
            item.Actual = "";
            item.ScanSetting = 1;
            item.Enabled = true;
            if (Settings.FragileFeedModeEnabled != false)
            {
                item.Selected = true;
                m_groups.Highlight = 1;
            }// else: The group's highlight is determined by which item is Selected.
            m_groups.Entries.Add(item);
        }
    }
}
