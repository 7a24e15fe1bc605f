/*
 * Lists three calibrations, UDDS, touchscreen and image, and starts the one the operator taps.
 * Load builds the button area, then the scroll list under it, and fills the list through
 * CreateButtons. A tap on UDDS or image calibration sends the command and raises ClickEvent with
 * Button.None. A tap on touchscreen calibration opens either a TouchScreenCal window or a
 * PopUpTouchMessage, depending on the platform. Both child windows report back through the same
 * OnClickButton that handles this form's Cancel button, so that one switch drives the whole touch
 * calibration flow.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WildfireOcpGui
{
    public class PopUpCalibration : System.Windows.Forms.Form
    {
        private ButtonEventArgs.ButtonEventHandler m_buttoneventhandler;
        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        /// <summary>
        /// The child windows are created in OnClickItem and reused while non-null. OnClickButton
        /// nulls them when their step ends, so the next tap builds new ones.
        /// </summary>
        private PopUpTouchMessage m_touchmessage;//TouchScreenCal触摸校准提示框
        private TouchCalHandler m_touchcalhandler;
        private TouchScreenCal m_touchscreen;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        public event ButtonEventArgs.ButtonEventHandler ClickEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_buttoneventhandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_buttoneventhandler -= value; }
        }//PopUpList:ButtonArea点击事件
        private int m_iBorderLeft = Utils.BorderLeft;
        private int m_iBorderRight = 4 * Utils.BorderRight;
        public PopUpCalibration(Control a_controlParent, int a_iOffset)
        {
            InitializeComponent();

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = Utils.colorOUTLINE;

            // Centres the form on the point (239, 319). With the 638-pixel height, Top is 0.
            this.Width = 478 - m_iBorderRight;
            this.Height = 638;

            this.Top = 319 - this.Height / 2;
            this.Left = (239 - this.Width / 2) - m_iBorderLeft;

        }
        private void PopUpCalibration_Load(object sender, System.EventArgs e)
        {
            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);//ButtonArea
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            // The list sits below the button area and is positioned from its AreaHeight, so the
            // button area must be built first.
            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, 7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);

            CreateButtons();
            m_itemscroll.SetItems(m_groups);
        }
        private void PopUpCalibration_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_buttonarea != null)
            {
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
            if (m_touchscreen != null)
            {
                // The touchscreen window is unhooked first, so it cannot call OnClickButton while
                // this form closes, and it is closed before it is disposed.
                m_touchscreen.ClickEvent -= new
                    ButtonEventArgs.ButtonEventHandler(OnClickButton);

                m_touchscreen.Close();
                m_touchscreen.Dispose();
                m_touchscreen = null;
            }
            if (m_touchmessage != null)
            {
                m_touchmessage.ClickEvent -= new
                    ButtonEventArgs.ButtonEventHandler(OnClickButton);

                m_touchmessage.Dispose();
                m_touchmessage = null;
            }
            if (m_groups != null)
            {
                m_groups.Dispose();
                m_groups = null;
            }
        }
        ~PopUpCalibration()
        {
            Dispose(false);
        }

        private void OnClickButton(object a_objectSender,
                    ButtonEventArgs a_buttoneventargs)
        {
            switch (a_buttoneventargs.Button)
            {
                // Success releases the touchscreen window, and the null field makes the next tap
                // on the item create a fresh one.
                case Utils.Button.TouchCalSucceeded:
                    if (m_touchscreen != null)
                    {
                        m_touchscreen.Dispose();
                        m_touchscreen = null;
                    }
                    break;
                // Failure restarts the touch routine on the same window instead of closing it.
                case Utils.Button.TouchCalFailed:
                    if (m_touchscreen != null)
                    {
                        m_touchscreen.TouchCal();
                    }
                    break;
                case Utils.Button.TouchCalibrateOK:
                    // The handler is created once and reused for later runs. This case needs
                    // m_touchmessage to be set, as it is once OnClickItem has shown the touch
                    // message.
                    if (m_touchcalhandler == null)
                    {
                        m_touchcalhandler = new TouchCalHandler();
                    }
                    m_touchcalhandler.Run();
                    m_touchmessage.Dispose();
                    m_touchmessage = null;
                    break;
                case Utils.Button.TouchCalibrateCancel:
                    if (m_touchmessage != null)
                    {
                        m_touchmessage.Dispose();
                        m_touchmessage = null;
                    }
                    break;
                // Only the Cancel button hides this form. The item actions raise the same
                // Button.None event but do not hide the form.
                case Utils.Button.Cancel:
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
            // Dispatches on the entry's ScanSetting rather than its index, so each action stays
            // tied to its item even if CreateButtons changes the entry order.
            Items item = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;

            switch (item.ScanSetting)
            {
                case 0://UDDS校验
                    {
                        Send.UddsCalibration(true);//UDDS值修正
                    if (m_buttoneventhandler != null)
                        {
                            m_buttoneventhandler(this,
                                new ButtonEventArgs(Utils.Button.None));//关闭当前PopupList窗口
                        }
                    }
                    break;
                case 1:
                    {
                        Utils.Platform platformType = Utils.GetOCPPlatform();
                        // On PLATFORM_AMPRO the TouchScreenCal window runs the calibration directly.
                        // Other platforms first show PopUpTouchMessage, and its TouchCalibrateOK
                        // case in OnClickButton then runs TouchCalHandler and disposes the
                        // message.
                        if (platformType == Utils.Platform.PLATFORM_AMPRO)
                        {
                            if (m_touchscreen == null)//触摸校准
                            {
                                m_touchscreen = new TouchScreenCal(this, 0);
                                m_touchscreen.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                            }
                            // Show and TouchCal run on every tap, even when the window already
                            // exists.
                            m_touchscreen.Show();
                            m_touchscreen.TouchCal();
                        }
                        else
                        {
                            if (m_touchmessage == null)//触摸校准开始/CANCEL
                            {
                                m_touchmessage = new PopUpTouchMessage(this, 0);
                                m_touchmessage.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                            }
                            m_touchmessage.Show();
                        }
                    }
                    break;
                case 2:
                    {
                        Send.ImageCalibration(true); //校位校准
                        if (m_buttoneventhandler != null)
                        {
                            m_buttoneventhandler(this, new ButtonEventArgs(Utils.Button.None));//关闭当前PopupList窗口
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the group from scratch, disposing any earlier one. The entries get the
        /// ScanSetting values 0, 1 and 2 that OnClickItem switches on.
        /// </summary>
        private void CreateButtons()
        {
            if (m_groups != null)
            {
                m_groups.Dispose();
                m_groups = null;
            }

            m_groups = new Groups();

            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("CALIBRATION");
            m_groups.Entries = new ArrayList();

            m_groups.ItemStyle = ItemScroll.ItemStyle.StatusDestination;
            Items item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("UDDS_CALIBRATION");
            item.Actual = "";
            item.ScanSetting = 0;//UDDS校准
            item.Enabled = true;

            // The first entry starts highlighted.
            m_groups.Highlight = 0;

            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("TOUCHSCREEN_CALIBRATION");
            item.Actual = "";
            item.ScanSetting = 1;//触摸屏校准
            item.Enabled = true;
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("IMAGE_CALIBRATION");
            item.Actual = "";
            item.ScanSetting = 2;//校位校准
            item.Enabled = true;
            m_groups.Entries.Add(item);
        }
        protected override void Dispose(bool disposing)
        {
            // The finalizer calls this with false, and then only the base cleanup runs.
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
            // PopUpCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpCalibration";
            this.Text = "PopUpCalibration";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpCalibration_Closing);
            this.Load += new System.EventHandler(this.PopUpCalibration_Load);
            this.ResumeLayout(false);
        }
    }
}
