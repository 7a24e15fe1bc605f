/*
 * Drives the panel's Idle screen through the shared PanelFixture, which plays the scanner
 * controller over loopback. Each test sends controller messages and injects pen taps or key
 * presses on the panel's UI thread. It then reads private fields by reflection and checks the
 * commands the panel sends back. Keys go only through Application.FilterMessage, so only the
 * installed message filters see them and no control's WndProc does. The constructor puts every
 * test on a fresh Idle screen with an empty link.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static WildfireOcpGui.Tests.PanelFixture;

namespace WildfireOcpGui.Tests
{
    /// <summary>The Idle screen's eight jobs, the Log and Information pop-ups and the end of a test mode.</summary>
    [Collection("Panel")]
    public class IdleTests
    {
        /// <summary>
        /// The same fixture is handed to each new IdleTests instance in the Panel collection, so
        /// the panel and its screens outlive every single test.
        /// </summary>
        PanelFixture m_panel;

        public IdleTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);   // a new Idle screen, first row highlighted
            // Drops whatever the panel sent while switching to Idle, so a later ReceiveCommand
            // cannot match a command left over from an earlier test.
            m_panel.Drain();
        }

        /// <summary>A message and its release (the next code) through the message filters, as the message loop runs them.</summary>
        static void Post(IntPtr a_hwnd, int a_msg, IntPtr a_wparam, IntPtr a_lparam)
        {
            // Runs a_msg and then a_msg + 1; for the key-down code 0x0100 the second is the key-up
            // 0x0101. Only the filters see them, so a key that no filter handles has no effect.
            for (int msg = a_msg; msg <= a_msg + 1; msg++)
            {
                System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(a_hwnd, msg, a_wparam, a_lparam);
                Application.FilterMessage(ref m);
            }
        }

        /// <summary>A key going down and up on the control with the focus (null: none has it).</summary>
        static void Key(Control a_focus, Keys a_key)
        {
            // A null focus gives a zero window handle, so a filter must act on the key with no
            // control holding the focus.
            Post(a_focus == null ? IntPtr.Zero : a_focus.Handle, 0x0100, (IntPtr)(int)a_key, IntPtr.Zero);
        }

        /// <summary>
        /// Read through reflection on every use rather than cached, so it follows whichever list
        /// m_scanidle holds at that moment.
        /// </summary>
        ItemScroll IdleList { get { return (ItemScroll)Field(m_panel.Field("m_scanidle"), "m_itemscroll"); } }

        static string[] Entries(Log a_log)
        {
            // Keeps only the descriptions, in stored order, from the log's private ArrayList of
            // LOGENTRY values; it must run on the UI thread through OnUi.
            return ((ArrayList)Field(a_log, "m_arrayList")).Cast<Log.LOGENTRY>().Select(e => e.description).ToArray();
        }

        static byte[] LifeData(int a_gmtHour, int a_hours, int a_imageAddressMode)
        {
            // Builds three date-time groups: the GMT clock with a_gmtHour, the local clock at
            // 08:04:05 and the first-scan date. Then come the document count 1234 and three hour
            // counts in tenths (a_hours for power-on, 45, 7). Last are the image-address mode,
            // serial, firmware and the address, whose count word is its byte count plus 2. With
            // a_gmtHour 13 and a_hours 123, the pop-up shows 01:04:05 and 12.3.
            return Build(OCPMessage.ScannerLifeDataRspCmd, 2023, 1, 2, a_gmtHour, 4, 5, 2023, 1, 2, 8, 4, 5, 2020, 12, 31, 23, 59, 58,
                1234, a_hours, 45, 7, a_imageAddressMode, "SN42", "FW 1.2", Text("1.2.3.4", 60, 2));
        }

        /// <summary>
        /// Expected text of one pop-up line: the resource label for a_key, a colon and a space,
        /// then the value.
        /// </summary>
        static string Info(string a_key, string a_value) { return ResourceString.LoadStr(a_key) + ": " + a_value; }

        /// <summary>
        /// Rows 0 and 1 open pop-ups and have their own tests; rows 2 to 7 each send one command,
        /// with a payload word of 1 for rows 3 to 5.
        /// </summary>
        [Theory]
        [InlineData(2, new[] { (int)CPUMessage.LowerElevatorCmd })]
        [InlineData(3, new[] { (int)CPUMessage.CountOnlyModeCmd, 1 })]
        [InlineData(4, new[] { (int)CPUMessage.PrintTestCmd, 1 })]
        [InlineData(5, new[] { (int)CPUMessage.PatchTestCmd, 1 })]
        [InlineData(6, new[] { (int)CPUMessage.SelfTestCmd })]
        [InlineData(7, new[] { (int)CPUMessage.CycleTransportCmd })]
        public void IdleRowHighlightedWithDownAndChosenWithSelectSendsItsCommand(int a_item, int[] a_message)
        {
            Form1 form = m_panel.Form;
            // The constructor leaves row 0 highlighted, so a_item presses of Down land on row
            // a_item.
            for (int i = 0; i < a_item; i++)
                m_panel.OnUi(() => Key(form, Keys.Down));
            m_panel.OnUi(() => Key(form, Utils.KeysSelect));

            Assert.Equal(a_item, m_panel.OnUi(() => IdleList.HighlightedIndex));
            // ReceiveCommand skips every other code, so the assert compares this command's code
            // and its payload words.
            Assert.Equal(a_message, m_panel.ReceiveCommand((CPUMessage)a_message[0]));
        }

        [Fact]
        public void OperatorLogRowShowsErrorNotificationsNewestFirstAndItsCloseButtonHidesIt()
        {
            // Two notifications share the date, code 301 and trailing word 5, and are sent oldest
            // first; the log must list the later one first.
            foreach (string text in new[] { "Jam at the feeder", "Multifeed" })
                m_panel.SendRaw(Build(OCPMessage.ErrorNotificationCmd, 2024, 3, 4, 15, 6, 7, 301, text, 5));
            Log log = (Log)m_panel.Field("m_messagelog");

            m_panel.TapItem(IdleList, 0);

            Assert.True(m_panel.OnUi(() => log.Visible));
            // Take(2) looks only at the two newest lines, ignoring any older entries the shared
            // log may already hold.
            Assert.Equal(new[] { "Multifeed", "Jam at the feeder" }, m_panel.OnUi(() => Entries(log)).Take(2));

            // A word with no space just wider than the description column is drawn broken in two.
            string word = m_panel.OnUi(() => WordJustWiderThanTheColumn(log));
            // Form.Invoke rethrows an exception raised by AddEvent on the UI thread, so a failure
            // with the unbroken word fails the test here.
            m_panel.OnUi(() => log.AddEvent("3/4/2024", "15:06:07", 301, word));
            m_panel.Tap(Button(log, "m_buttonsMiddle"));
            Assert.False(m_panel.OnUi(() => log.Visible));
        }

        /// <summary>
        /// One letter repeated until it is at least as wide as the log's description column, picked
        /// so that its average width is well off a whole number of pixels.
        /// </summary>
        static string WordJustWiderThanTheColumn(Log a_log)
        {
            // Usable description width in pixels: the list picture's right edge less the right
            // indent.
            float column = ((PictureBox)Field(a_log, "m_pictureboxList")).Right - (float)Field(a_log, "m_listIndentRight");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (System.Drawing.Font font = new System.Drawing.Font(Settings.GetCurrentFont(), 12, System.Drawing.FontStyle.Regular))
            {
                foreach (char letter in "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ")
                {
                    string word = letter.ToString();
                    // Grows the word until the measured width reaches the column, so it is the
                    // shortest run of this letter that does not fit.
                    while (graphics.MeasureString(word, font).Width < column)
                        word += letter;
                    float width = graphics.MeasureString(word, font).Width;
                    // Keeps the letter only if a whole-pixel average would still fit one more
                    // letter. With a 300-pixel column and letters of 7.4, the word stops at 41,
                    // the average truncates to 7, and 42 × 7 = 294 fits. At exactly 10 a letter it
                    // stops at 30, and 31 × 10 = 310 does not fit, so that letter is skipped.
                    if (column >= (word.Length + 1) * (int)(width / word.Length))
                        return word;
                }
            }
            // Reached only when no lower- or upper-case letter passes the check in the current
            // font.
            throw new InvalidOperationException("no letter fits");
        }

        [Fact]
        public void LogPagesWithItsButtonsAndKeysAndKeysReachTheIdleListAfterItCloses()
        {
            m_panel.TapItem(IdleList, 0);
            Log log = (Log)m_panel.Field("m_messagelog");
            // One page of rows; page + 1 entries make a second page, so the Down button has
            // somewhere to go.
            int page = (int)Field(log, "m_maxDisplayLines");
            m_panel.OnUi(() => { for (int i = 0; i <= page; i++) log.AddEvent("1/1/2024", "00:00:00", i, "filler"); });
            // Index of the first entry drawn, read on the UI thread at each call.
            Func<int> start = () => m_panel.OnUi(() => (int)Field(log, "m_startTextIndex"));

            m_panel.Tap(Field(log, "m_buttonDown"));
            Assert.Equal(page, start());
            m_panel.Tap(Field(log, "m_buttonUp"));
            Assert.Equal(0, start());
            m_panel.OnUi(() => Key(log, Keys.Down));            // the Log has the focus
            Assert.Equal(page, start());
            // The key paged the Log but left the Idle highlight at row 0.
            Assert.Equal(0, m_panel.OnUi(() => IdleList.HighlightedIndex));

            m_panel.Tap(Button(log, "m_buttonsMiddle"));
            m_panel.OnUi(() => Key(log, Keys.Down));            // the hidden Log kept the focus
            Assert.Equal(1, m_panel.OnUi(() => IdleList.HighlightedIndex));
        }

        [Fact]
        public void InformationRowRequestsLifeDataAndTheAnswerFillsTheInformationPopUpUntilClosed()
        {
            m_panel.TapItem(IdleList, 1);
            // Waits for the request, skipping other commands, before answering as the controller
            // would.
            m_panel.ReceiveCommand(CPUMessage.ScannerLifeDataRequestCmd);
            m_panel.SendRaw(LifeData(13, 123, 1));

            Log info = (Log)m_panel.Field("m_informationPopUp");
            Assert.True(m_panel.OnUi(() => info.Visible));
            // Eleven lines in this order: the hours 7, 45 and 123 show in tenths, and GMT hour 13
            // shows as 01 on a twelve-hour clock.
            Assert.Equal(new[] {
                Info("LAST_IMAGE_ADDRESS", "1.2.3.4"), Info("IMAGE_ADDRESS_MODE", ResourceString.LoadStr("ENABLED")),
                Info("LAMPS_ON_HOURS", "0.7"), Info("TRANSPORT_ON_HOURS", "4.5"), Info("POWER_ON_HOURS", "12.3"),
                Info("TOTAL_SCANNED_DOCUMENTS", "1234"), Info("FIRMWARE_VERSION", "FW 1.2"), Info("SCANNER_SERIAL_NUMBER", "SN42"),
                Info("FIRST_SCAN_DATE", "12/31/2020 11:59:58"), Info("INFO_LOCAL_CLOCK", "1/2/2023 08:04:05"),
                Info("INFO_GMT_CLOCK", "1/2/2023 01:04:05") }, m_panel.OnUi(() => Entries(info)));

            m_panel.Tap(Button(info, "m_buttonsRight"));
            // Closing removes the pop-up from MainUi's field as well as hiding it.
            Assert.Null(m_panel.Field("m_informationPopUp"));
            Assert.False(m_panel.OnUi(() => info.Visible));
            m_panel.OnUi(() => Key(null, Keys.Down));           // the focus went with it, and its page buttons
            // The tap highlighted row 1, so one Down ends on row 2.
            Assert.Equal(2, m_panel.OnUi(() => IdleList.HighlightedIndex));
        }

        [Fact]
        public void LifeDataShowsMidnightAsTwelveHoursInTenthsAndImageAddressModeOffWithoutAddress()
        {
            // GMT hour 0, 5 tenths of power-on hours and image-address mode 0.
            m_panel.SendRaw(LifeData(0, 5, 0));

            Log info = (Log)m_panel.Field("m_informationPopUp");
            string[] entries = m_panel.OnUi(() => Entries(info));
            // The entries are copied first, then the pop-up is closed so it does not stay open for
            // the next test.
            m_panel.Tap(Button(info, "m_buttonsRight"));
            Assert.Equal(Info("IMAGE_ADDRESS_MODE", ResourceString.LoadStr("DISABLED")), entries[0]);
            Assert.Equal(Info("POWER_ON_HOURS", "0.5"), entries[3]);
            Assert.Equal(Info("INFO_GMT_CLOCK", "1/2/2023 12:04:05"), entries[9]);
            // With the mode off, the last-image-address line is dropped, so each line sits one
            // index lower than in the enabled case.
            Assert.Equal(10, entries.Length);
        }

        [Fact]
        public void ModeFlagZeroEndsTheModeOnlyWhileTheIdleScreenIsShown()
        {
            m_panel.Send((int)OCPMessage.CountOnlyNotifyCmd, 1);
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Enabled);
            m_panel.Send((int)OCPMessage.CountOnlyNotifyCmd, 0);
            // The zero flag arrived while Enabled, so the count-only mode is still set.
            Assert.Equal(ScannerMode.CountOnlyMode, m_panel.Field("m_scannerMode"));

            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            Assert.Equal(ScannerMode.None, m_panel.Field("m_scannerMode"));
        }

        [Fact]
        public void ItemScrollRowPressMovesTheHighlightAndRaisesClickAndDisposeRemovesItsFilters()
        {
            // Application's private static filter list, read so the test can count the filters the
            // list adds and its Dispose removes.
            IList filters = (IList)typeof(Application).GetField("message_filters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            int before = m_panel.OnUi(() => filters.Count);
            Form form = null;
            ItemScroll list = null;
            Groups groups = new Groups();
            object clicked = null;
            m_panel.OnUi(() =>
            {
                // As ScanIdle builds its list: rows of a group on a form, Click to the screen.
                form = new Form { StartPosition = FormStartPosition.Manual, Width = 480, Height = 640 };
                form.Show();
                list = new ItemScroll(form, 0, 0, Utils.MaxItemButtons, ItemScroll.ItemStyle.Destination, true);
                groups.Entries = new ArrayList();
                for (int i = 0; i < 3; i++)
                    groups.Entries.Add(new Items(groups) { Description = "row " + i, Enabled = true });
                list.SetItems(groups);
                list.Click += (sender, e) => clicked = sender;
            });

            m_panel.TapItem(list, 2);

            m_panel.OnUi(() =>
            {
                Assert.Equal(2, list.HighlightedIndex);
                // Click reports the row's Items object as the sender, not the list.
                Assert.Same(groups.Entries[2], clicked);
                list.Dispose();
                form.Dispose();
                // Disposing the list and its form must bring the filter count back to its starting
                // value.
                Assert.Equal(before, filters.Count);
            });
        }
    }
}
