using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WildfireOcpGui.Tests
{
    /// <summary>The Idle screen's eight jobs, the Log and Information pop-ups and the mode notifies.</summary>
    [Collection("Panel")]
    public class IdleTests
    {
        PanelFixture m_panel;

        public IdleTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);   // a new Idle screen, first row highlighted
            m_panel.Drain();
        }

        /// <summary>A message and its release (the next code) through the message filters, as the message loop runs them.</summary>
        static void Post(IntPtr a_hwnd, int a_msg, IntPtr a_wparam, IntPtr a_lparam)
        {
            for (int msg = a_msg; msg <= a_msg + 1; msg++)
            {
                System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(a_hwnd, msg, a_wparam, a_lparam);
                Application.FilterMessage(ref m);
            }
        }

        /// <summary>A pen press and release in the middle of a control.</summary>
        static void Tap(Control a_control)
        {
            Post(a_control.Handle, 0x0201, (IntPtr)1, (IntPtr)((a_control.Height / 2 << 16) | (a_control.Width / 2)));
        }

        /// <summary>A key going down and up on the control with the focus (null: none has it).</summary>
        static void Key(Control a_focus, Keys a_key)
        {
            Post(a_focus == null ? IntPtr.Zero : a_focus.Handle, 0x0100, (IntPtr)(int)a_key, IntPtr.Zero);
        }

        static Control Picture(object a_buttons) { return (Control)PanelFixture.Field(a_buttons, "m_picturebox"); }

        /// <summary>A press on a ButtonArea button, which reports it on its own mouse events.</summary>
        static void Press(object a_buttonarea, string a_button)
        {
            object button = PanelFixture.Field(a_buttonarea, a_button);
            PanelFixture.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            PanelFixture.Call(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        ItemScroll IdleList { get { return (ItemScroll)PanelFixture.Field(m_panel.Field("m_scanidle"), "m_itemscroll"); } }

        void TapIdleRow(int a_row)
        {
            m_panel.OnUi(() => Tap((Control)((ArrayList)PanelFixture.Field(IdleList, "m_arraylistArea"))[a_row]));
        }

        static string[] Entries(Log a_log)
        {
            return ((ArrayList)PanelFixture.Field(a_log, "m_arrayList")).Cast<Log.LOGENTRY>().Select(e => e.description).ToArray();
        }

        /// <summary>Big-endian words and UTF-16 big-endian strings in fixed slots, as the controller sends them.</summary>
        class Msg
        {
            List<byte> m_bytes = new List<byte>();
            public Msg(OCPMessage a_command) { Int((int)a_command).Int(0); }
            public Msg Int(params int[] a_words)
            {
                foreach (int w in a_words) m_bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(w)));
                return this;
            }
            public Msg Text(string a_text, int a_slot, int a_terminator = 0)
            {
                byte[] text = Encoding.BigEndianUnicode.GetBytes(a_text);
                Int(text.Length + a_terminator);
                byte[] slot = new byte[a_slot];
                text.CopyTo(slot, 0);
                m_bytes.AddRange(slot);
                return this;
            }
            public byte[] Bytes()
            {
                byte[] bytes = m_bytes.ToArray();
                PanelFixture.Put(bytes, 4, bytes.Length);
                return bytes;
            }
        }

        static byte[] LifeData(int a_gmtHour, int a_hours, int a_imageAddressMode)
        {
            return new Msg(OCPMessage.ScannerLifeDataRspCmd)
                .Int(2023, 1, 2, a_gmtHour, 4, 5).Int(2023, 1, 2, 8, 4, 5).Int(2020, 12, 31, 23, 59, 58)
                .Int(1234, a_hours, 45, 7, a_imageAddressMode)
                .Text("SN42", 128).Text("FW 1.2", 128).Text("1.2.3.4", 60, 2).Bytes();
        }

        static string Info(string a_key, string a_value) { return ResourceString.LoadStr(a_key) + ": " + a_value; }

        [Theory]
        [InlineData(2, new[] { (int)CPUMessage.LowerElevatorCmd })]
        [InlineData(3, new[] { (int)CPUMessage.CountOnlyModeCmd, 1 })]
        [InlineData(4, new[] { (int)CPUMessage.PrintTestCmd, 0x01000000 })]     // the flag goes out without byte swapping
        [InlineData(5, new[] { (int)CPUMessage.PatchTestCmd, 0x01000000 })]
        [InlineData(6, new[] { (int)CPUMessage.SelfTestCmd })]
        [InlineData(7, new[] { (int)CPUMessage.CycleTransportCmd })]
        public void IdleRowHighlightedWithDownAndChosenWithSelectSendsItsCommand(int a_item, int[] a_message)
        {
            Form1 form = m_panel.Form;
            for (int i = 0; i < a_item; i++)
                m_panel.OnUi(() => Key(form, Keys.Down));
            m_panel.OnUi(() => Key(form, Utils.KeysSelect));

            Assert.Equal(a_item, m_panel.OnUi(() => IdleList.HighlightedIndex));
            Assert.Equal(a_message, m_panel.ReceiveCommand((CPUMessage)a_message[0]));
        }

        [Fact]
        public void OperatorLogRowShowsErrorNotificationsNewestFirstAndItsCloseButtonHidesIt()
        {
            foreach (string text in new[] { "Jam at the feeder", "Multifeed" })
                m_panel.SendRaw(new Msg(OCPMessage.ErrorNotificationCmd).Int(2024, 3, 4, 15, 6, 7, 301).Text(text, 128).Int(5).Bytes());
            Log log = (Log)m_panel.Field("m_messagelog");

            TapIdleRow(0);

            Assert.True(m_panel.OnUi(() => log.Visible));
            Log.LOGENTRY[] entries = m_panel.OnUi(() => ((ArrayList)PanelFixture.Field(log, "m_arrayList")).Cast<Log.LOGENTRY>().ToArray());
            Assert.Equal(new[] { "Multifeed", "Jam at the feeder" }, entries.Take(2).Select(e => e.description));
            Assert.Equal(new[] { "03:06:07", "301" }, new[] { entries[0].time, entries[0].code });
            m_panel.OnUi(() => Press(PanelFixture.Field(log, "m_buttonarea"), "m_buttonsMiddle"));
            Assert.False(m_panel.OnUi(() => log.Visible));
        }

        [Fact]
        public void LogPagesWithItsButtonsAndKeysAndKeysReachTheIdleListAfterItCloses()
        {
            TapIdleRow(0);
            Log log = (Log)m_panel.Field("m_messagelog");
            int page = (int)PanelFixture.Field(log, "m_maxDisplayLines");
            m_panel.OnUi(() => { for (int i = 0; i <= page; i++) log.AddEvent("1/1/2024", "00:00:00", i, "filler"); });
            Func<int> start = () => m_panel.OnUi(() => (int)PanelFixture.Field(log, "m_startTextIndex"));

            m_panel.OnUi(() => Tap(Picture(PanelFixture.Field(log, "m_buttonDown"))));
            Assert.Equal(page, start());
            m_panel.OnUi(() => Tap(Picture(PanelFixture.Field(log, "m_buttonUp"))));
            Assert.Equal(0, start());
            m_panel.OnUi(() => Key(log, Keys.Down));            // the Log has the focus
            Assert.Equal(page, start());
            Assert.Equal(0, m_panel.OnUi(() => IdleList.HighlightedIndex));

            m_panel.OnUi(() => Press(PanelFixture.Field(log, "m_buttonarea"), "m_buttonsMiddle"));
            m_panel.OnUi(() => Key(log, Keys.Down));            // the hidden Log kept the focus
            Assert.Equal(1, m_panel.OnUi(() => IdleList.HighlightedIndex));
        }

        [Fact]
        public void InformationRowRequestsLifeDataAndTheAnswerFillsTheInformationPopUpUntilClosed()
        {
            TapIdleRow(1);
            m_panel.ReceiveCommand(CPUMessage.ScannerLifeDataRequestCmd);
            m_panel.SendRaw(LifeData(13, 123, 1));

            Log info = (Log)m_panel.Field("m_informationPopUp");
            Assert.True(m_panel.OnUi(() => info.Visible));
            Assert.Equal(new[] {
                Info("LAST_IMAGE_ADDRESS", "1.2.3.4"), Info("IMAGE_ADDRESS_MODE", ResourceString.LoadStr("ENABLED")),
                Info("LAMPS_ON_HOURS", "0.7"), Info("TRANSPORT_ON_HOURS", "4.5"), Info("POWER_ON_HOURS", "12.3"),
                Info("TOTAL_SCANNED_DOCUMENTS", "1234"), Info("FIRMWARE_VERSION", "FW 1.2"), Info("SCANNER_SERIAL_NUMBER", "SN42"),
                Info("FIRST_SCAN_DATE", "12/31/2020 11:59:58"), Info("INFO_LOCAL_CLOCK", "1/2/2023 08:04:05"),
                Info("INFO_GMT_CLOCK", "1/2/2023 01:04:05") }, m_panel.OnUi(() => Entries(info)));

            m_panel.OnUi(() => Press(PanelFixture.Field(info, "m_buttonarea"), "m_buttonsRight"));
            Assert.Null(m_panel.Field("m_informationPopUp"));
            Assert.False(m_panel.OnUi(() => info.Visible));
            m_panel.OnUi(() => Key(null, Keys.Down));           // the focus went with it, and its page buttons
            Assert.Equal(2, m_panel.OnUi(() => IdleList.HighlightedIndex));
        }

        [Fact]
        public void LifeDataShowsMidnightAsTwelveHoursInTenthsAndImageAddressModeOffWithoutAddress()
        {
            m_panel.SendRaw(LifeData(0, 5, 0));

            Log info = (Log)m_panel.Field("m_informationPopUp");
            string[] entries = m_panel.OnUi(() => Entries(info));
            m_panel.OnUi(() => Press(PanelFixture.Field(info, "m_buttonarea"), "m_buttonsRight"));
            Assert.Equal(Info("IMAGE_ADDRESS_MODE", ResourceString.LoadStr("DISABLED")), entries[0]);
            Assert.Equal(Info("POWER_ON_HOURS", "0.5"), entries[3]);
            Assert.Equal(Info("INFO_GMT_CLOCK", "1/2/2023 12:04:05"), entries[9]);
            Assert.Equal(10, entries.Length);
        }

        [Theory]
        [InlineData(22, "IMAGE_CALIBRATION_TITLE")]   // ImageCalibrationNotifyCmd
        [InlineData(23, "UDDS_CALIBRATION_TITLE")]    // UddsCalibrationNotifyCmd
        [InlineData(24, "PRINT_TEST")]                // PrintTestNotifyCmd
        [InlineData(25, "PATCH_TEST")]                // PatchTestNotifyCmd
        [InlineData(26, "COUNT_ONLY_TEST")]           // CountOnlyNotifyCmd
        [InlineData(28, "MECH_CALIBRATION")]          // MechCalibrationNotifyCmd
        public void ModeNotifyGivesTheNextEnabledScreenThatModesLayoutAndFlagZeroTheNormalOne(int a_notify, string a_title)
        {
            Func<string> enabledTitle = () =>
            {
                m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Enabled);
                string title = ((Groups)PanelFixture.Field(m_panel.Field("m_scanenabled"), "m_groups")).Title;
                m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
                return title;
            };
            m_panel.Send(a_notify, 1);
            Assert.Equal(ResourceString.LoadStr(a_title), enabledTitle());

            m_panel.Send(a_notify, 1);
            m_panel.Send(a_notify, 0);
            Assert.Equal(ResourceString.LoadStr("ENABLED"), enabledTitle());
        }

        [Fact]
        public void ModeFlagZeroEndsTheModeOnlyWhileTheIdleScreenIsShown()
        {
            m_panel.Send((int)OCPMessage.CountOnlyNotifyCmd, 1);
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Enabled);
            m_panel.Send((int)OCPMessage.CountOnlyNotifyCmd, 0);
            Assert.Equal(ScannerMode.CountOnlyMode, m_panel.Field("m_scannerMode"));

            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            Assert.Equal(ScannerMode.None, m_panel.Field("m_scannerMode"));
        }

        [Fact]
        public void ItemScrollRowPressMovesTheHighlightAndRaisesClickAndItsDisposeLeavesNoFilter()
        {
            IList filters = (IList)typeof(Application).GetField("message_filters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            m_panel.OnUi(() =>
            {
                int before = filters.Count;
                Form form = new Form { Width = 478, Height = 638 };
                form.Show();
                ItemScroll list = new ItemScroll(form, 0, 0, Utils.MaxItemButtons, ItemScroll.ItemStyle.Destination, true);
                Groups groups = new Groups { Entries = new ArrayList(), ItemStyle = ItemScroll.ItemStyle.StatusDestination };
                for (int i = 0; i < 8; i++)
                    groups.Entries.Add(new Items(groups) { Description = "Item " + i, ScanSetting = i, Enabled = true });
                list.SetItems(groups);
                object clicked = null;
                list.Click += (s, e) => clicked = s;

                Tap((Control)((ArrayList)PanelFixture.Field(list, "m_arraylistArea"))[2]);
                Assert.Equal(2, list.HighlightedIndex);
                Assert.Same(groups.Entries[2], clicked);
                Key(form, Keys.Down);
                Key(form, Utils.KeysSelect);
                Assert.Same(groups.Entries[3], clicked);

                list.Dispose();
                form.Close();
                Assert.Equal(before, filters.Count);
            });
        }
    }
}
