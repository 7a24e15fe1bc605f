/*
 * Shows a borderless pop-up where the user picks English or metric printer units. Load builds the
 * bottom button area first, then an item scroll placed above it, then fills the scroll with a
 * two-entry group whose highlight matches the current setting. Tapping an entry writes the units
 * straight to Settings and zeroes the print offset for that unit. Any button raises ClickEvent
 * with Button.None and hides the form. Closing unhooks and disposes the child controls and the
 * group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace WildfireOcpGui {
    /// <summary>
    /// This form is a dialog window for printer settings.
    /// </summary>
    public class PopUpPrintSetup : System.Windows.Forms.Form {
        // Events fired by this class instance.
        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        // UI components.
        private ItemScroll      m_itemscroll;
        private Groups          m_groups;
        private ButtonArea      m_buttonarea;

        private System.ComponentModel.IContainer components;

        public PopUpPrintSetup(System.Windows.Forms.Control a_controlParent, int a_iOffset) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;
            BackColor = Utils.colorOUTLINE;

            // The border fields get their values from their initializers before this body runs, so
            // they are valid here. A height of 638 gives Top = 319 - 319 = 0, and Left centres the
            // form on x = 239, shifted left by the left border.
            Width = 478 - m_iBorderRight;
            this.Height = 638;
            this.Top = 319 - this.Height/2;
            this.Left = 239 - this.Width/2 - m_iBorderLeft;
        }

        //
        // Events
        //
        private void PopUpPrintSetup_Load(object sender, System.EventArgs e) {
            //
            // Attach button area on bottom of screen.
            //
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            // The button area is created first because the item scroll below is laid out from its
            // AreaHeight.
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            // Attach item scroll in middle of the screen.
            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, 7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);

            // The group must exist before SetItems hands it to the scroll.
            CreateButtons();
            m_itemscroll.SetItems(m_groups);
        }

        private void PopUpPrintSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Each handler is removed before its control is disposed, and each field is nulled so
            // a second Closing skips that step.
            if (m_buttonarea != null) {
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }

            if (m_itemscroll != null) {
                m_itemscroll.Click -= new System.EventHandler(OnClickItem);
                m_itemscroll.Dispose();
                m_itemscroll = null;
            }

            if (m_groups != null) {
                m_groups.Dispose();
                m_groups = null;
            }
        }

        ~PopUpPrintSetup() {
            Dispose(false);
        }

        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs) {
            // Any button click inside here causes us to go back.
            // Fire the update our parent form.
            if (ClickEvent != null) {
                ClickEvent(this, new ButtonEventArgs(Utils.Button.None));
            }
            // Hide keeps the form and its controls alive, so the cleanup in Closing only runs when
            // the form is actually closed.
            this.Hide();
        }

        private void OnClickItem(object a_objectSender, System.EventArgs a_eventargs) {
            // Index 0 is the English entry and any other index is metric, matching the order in
            // which CreateButtons adds them.
            if (0 == m_itemscroll.HighlightedIndex) {
                Settings.PrinterUnits = Settings.PrinterUnitsType.English;
                Settings.PrintOffsetInches = 0;
            } else {
                Settings.PrinterUnits = Settings.PrinterUnitsType.Metric;
                Settings.PrintOffsetMM = 0;
            }
        }

        /// <summary>
        /// Rebuilds m_groups from scratch and releases any previous set first, so it can be called
        /// more than once.
        /// </summary>
        private void CreateButtons() {
            if (m_groups != null) {
                m_groups.Dispose();
                m_groups = null;
            }

            m_groups = new Groups();

            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("PRINTER_UNITS");
            m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;

            m_groups.Entries = new ArrayList();
            Items item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("PRINTER_UNITS_ENGLISH");
            item.Actual = "";
            item.ScanSetting = 0L;
            item.Enabled = true;
            // Only the entry that matches the current units is marked and highlighted. If neither
            // matches, Highlight is left as Groups sets it.
            if (Settings.PrinterUnitsType.English == Settings.PrinterUnits) {
                item.Selected = true;
                m_groups.Highlight = 0;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("PRINTER_UNITS_METRIC");
            item.Actual = "";
            item.ScanSetting = 1L;
            item.Enabled = true;
            if (Settings.PrinterUnitsType.Metric == Settings.PrinterUnits) {
                item.Selected = true;
                m_groups.Highlight = 1;
            }
            m_groups.Entries.Add(item);
        }

        /// <summary>
        /// The container is released only on the disposing path, and the finalizer passes false.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // PopUpPrintSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpPrintSetup";
            this.Text = "PopUpPrintSetup";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpPrintSetup_Closing);
            this.Load += new System.EventHandler(this.PopUpPrintSetup_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.MainMenu mainMenu1;

        private int m_iBorderLeft   = Utils.BorderLeft;
        /// <summary>
        /// The right border is four times Utils.BorderRight, and the constructor subtracts it from
        /// the 478 width.
        /// </summary>
        private int m_iBorderRight  = 4 * Utils.BorderRight;
    }
}
