/*
 * Exercises the Enabled and Scanning screens, the count area and the image-address area against
 * the shared panel fixture. Each test sets the scanner state and configuration with controller
 * messages and taps rows and buttons. It then checks private fields by reflection and the exact
 * commands the panel sends back. State, Config, Header and Personality wrap those controller
 * messages. Expect reads the panel's replies in order, so an unexpected command fails at the next
 * Expect. The constructor and Dispose reset the panel to Idle and drain the link around each test.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WildfireOcpGui.Tests.PanelFixture;

namespace WildfireOcpGui.Tests
{
    /// <summary>The Enabled and Scanning screens, the count and the image-address area.</summary>
    [Collection("Panel")]
    public class ScanTests : IDisposable
    {
        /// <summary>
        /// Shared by the whole Panel collection, so each test must hand the panel back in the state
        /// the next one expects.
        /// </summary>
        PanelFixture m_panel;

        public ScanTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
            State(ScannerState.Idle);
            // Starts from Idle with an empty link, so Expect reads only the commands this test
            // causes.
            m_panel.Drain();
        }

        public void Dispose()
        {
            State(ScannerState.Idle);
            // Back to Idle with function keys all none; Config pads the field levels back to 0, 3,
            // 2, 1, so printer items and levels set by a test do not leak.
            Config(0, 0, 0);
            m_panel.Drain();
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void EnabledItemsFromPrinterAndFunctionKeysSendTheirCommandsAndButtonsSendStartAndEndOfJob()
        {
            m_panel.Send((int)OCPMessage.IsPrinterEnabledCmd, 1);
            Config(2, 3, 5);                                  // end of batch, omit multifeed, omit patch
            object enabled = State(ScannerState.Enabled);

            // Rows follow the configuration in order; row 1 is the print offset, which has its own
            // tests.
            m_panel.TapItem(enabled, 0); Expect(CPUMessage.LowerElevatorCmd);
            m_panel.TapItem(enabled, 2); Expect(CPUMessage.TogglePrinterCmd, 1);
            m_panel.TapItem(enabled, 3); Expect(CPUMessage.EndOfBatchCmd);
            m_panel.TapItem(enabled, 4); Expect(CPUMessage.OmitMultiFeedCmd, 1);
            m_panel.TapItem(enabled, 5); Expect(CPUMessage.OmitPatchCmd, 1);
            m_panel.TapItem(enabled, 6); Expect(CPUMessage.CycleTransportCmd);
            // A second tap on row 5 flips the omit-patch flag back to 0.
            m_panel.TapItem(enabled, 5); Expect(CPUMessage.OmitPatchCmd, 0);
            // The left and right buttons, not rows, start and end the job.
            m_panel.Tap(Button(enabled, "m_buttonsLeft")); Expect(CPUMessage.StartCmd);
            m_panel.Tap(Button(enabled, "m_buttonsRight")); Expect(CPUMessage.EndOfJobCmd);
        }

        [Fact]
        public void PrintOffsetPopUpStepsInMillimetresAndOkSendsTheSignedValue()
        {
            m_panel.Send((int)OCPMessage.IsPrinterEnabledCmd, 1);
            object enabled = State(ScannerState.Enabled);
            Form popUp = OpenPrintOffset(enabled);

            // Coarse down 25 mm and fine down 3 mm give -28 from a start of 0.
            m_panel.Tap(Field(popUp, "m_buttonCoarseDown"));
            m_panel.Tap(Field(popUp, "m_buttonFineDown"));
            Assert.Equal("-28" + ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV"), OffsetText(popUp));
            m_panel.Tap(Button(popUp, "m_buttonsMiddle"));

            Expect(CPUMessage.PrintOffsetCmd, -110);          // -28 mm x 0.03937 x 100
            // The offset is also stored in millimetres, and the Enabled screen's print-offset row
            // shows it.
            Assert.Equal(-28m, Settings.PrintOffsetMM);
            Assert.Equal("-28" + ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV"), m_panel.OnUi(() => Entry(enabled, 1).Actual));
            // Either outcome passes: after OK the pop-up may be disposed or only hidden.
            Assert.True(popUp.IsDisposed || !m_panel.OnUi(() => popUp.Visible));
        }

        [Fact]
        public void ScanningPausesResumesAfterOutOfPaperEndsJobAndItsItemsSend()
        {
            // Function keys end of batch, omit print and omit multifeed become Scanning rows 0 to
            // 2, in that order.
            Config(2, 4, 3);
            object scanning = State(ScannerState.Scanning);

            m_panel.Tap(Button(scanning, "m_buttonsLeft")); Expect(CPUMessage.PauseCmd);
            m_panel.Send((int)OCPMessage.OutOfPaperCmd);
            // Out of paper while paused turns the left button into Resume, and its Start brings
            // the Scanning style back.
            Assert.Equal(ButtonAreaLarge.ButtonAreaStyle.ScanningResume, Style(scanning));
            m_panel.Tap(Button(scanning, "m_buttonsLeft")); Expect(CPUMessage.StartCmd);
            Assert.Equal(ButtonAreaLarge.ButtonAreaStyle.Scanning, Style(scanning));
            m_panel.Send((int)OCPMessage.OutOfPaperCmd);
            m_panel.Send((int)OCPMessage.PaperPresentCmd);
            // Out of paper followed by paper present, after resuming, must leave the style at
            // Scanning rather than Resume.
            Assert.Equal(ButtonAreaLarge.ButtonAreaStyle.Scanning, Style(scanning));
            m_panel.Tap(Button(scanning, "m_buttonsRight")); Expect(CPUMessage.EndOfJobCmd);

            m_panel.TapItem(scanning, 0); Expect(CPUMessage.EndOfBatchCmd);
            m_panel.TapItem(scanning, 1); Expect(CPUMessage.OmitPrintCmd, 1);
            m_panel.TapItem(scanning, 2); Expect(CPUMessage.OmitMultiFeedCmd, 1);
        }

        [Fact]
        public void PatchTestStartsWithStartAndItsFrontAndRearCountsAreRedrawnByPatchTestData()
        {
            // The patch-test mode is set before Enabled, so Start begins a patch test and the
            // Scanning screen draws patch counts.
            m_panel.Send((int)OCPMessage.PatchTestNotifyCmd, 1);
            object enabled = State(ScannerState.Enabled);
            m_panel.Tap(Button(enabled, "m_buttonsLeft")); Expect(CPUMessage.StartCmd);

            Scanning scanning = (Scanning)State(ScannerState.Scanning);
            byte[] before = Png(m_panel.OnUi(() => scanning.GetPatchBmp()));
            // 28 words, 100 to 127: for each of four heads, a total and six type counts.
            m_panel.Send((int)OCPMessage.PatchTestDataCmd, Enumerable.Range(100, 28).ToArray());
            // Any change in the bitmap's pixels changes its PNG bytes.
            Assert.NotEqual(before, Png(m_panel.OnUi(() => scanning.GetPatchBmp())));
        }

        [Fact]
        public void ImageHeaderUpdatesCountAddressFieldsBatchAndLevelAndFieldButtonsSendTheirLevel()
        {
            // Personality runs the body at 1800 and afterwards returns to Idle and 600, even if an
            // assert fails.
            Personality(1800, () =>
            {
                // Field levels A to D are 0 (fixed), 3, 2 and 1.
                Config(0, 0, 0, 0, 3, 2, 1);
                // The dotted address fills fields A to D in order; level 2 highlights C, the only
                // field at level 2.
                Header("B.5.6.7", 43, 7, 2);
                ImageAddressArea area = (ImageAddressArea)m_panel.Field("m_imageaddressarea");
                Assert.Equal("43", m_panel.OnUi(() => ((Label)Field(MainUi.m_countarea, "m_labelCountNumber")).Text));
                Assert.Equal(new[] { "B", "5", "6", "7" }, m_panel.OnUi(() => "ABCD".Select(f => ((Control)Field(area, "m_button" + f)).Text).ToArray()));
                Assert.Equal(new[] { false, false, true, false }, Highlighted(area));
                Assert.Equal("7", m_panel.OnUi(() => ((Label)Field(area, "m_labelBatchNumber")).Text));
                Assert.True(m_panel.OnUi(() => ((Label)Field(area, "m_labelBatchNumber")).Visible));

                m_panel.Tap(Field(area, "m_buttonD"));                    // Idle: the area is disabled
                State(ScannerState.Enabled);
                m_panel.Tap(Field(area, "m_buttonA"));                    // the fixed field sends nothing
                // If A or the Idle tap had sent anything, this Expect would read it first and
                // fail; each field button sends its own level: B 3, C 2, D 1.
                m_panel.Tap(Field(area, "m_buttonB")); Expect(CPUMessage.IncrementImageAddressCmd, 3);
                m_panel.Tap(Field(area, "m_buttonC")); Expect(CPUMessage.IncrementImageAddressCmd, 2);
                m_panel.Tap(Field(area, "m_buttonD")); Expect(CPUMessage.IncrementImageAddressCmd, 1);
            });
        }

        [Fact]
        public void ScannerConfigurationLevelsReachAllFourFieldsAndTheRebuiltArea()
        {
            Personality(1800, () =>
            {
                // All seven words are given, so no defaults are appended, and the four levels go
                // straight to Settings.
                Config(0, 0, 0, 1, 2, 3, 0);
                Assert.Equal(new uint[] { 1, 2, 3, 0 }, new[] { Settings.FieldLevelA, Settings.FieldLevelB, Settings.FieldLevelC, Settings.FieldLevelD });
                m_panel.Send((int)OCPMessage.CountOnlyNotifyCmd, 1);
                State(ScannerState.Idle);                         // leaving a test mode rebuilds the area from Settings
                ImageAddressArea area = (ImageAddressArea)m_panel.Field("m_imageaddressarea");
                // The rebuilt area takes its field definition and labels from those levels, with
                // level 0 labelled as fixed.
                Assert.Equal(new[] { 1, 2, 3, 0 }, (int[])Field(area, "m_fieldDefinition"));
                Assert.Equal(new[] { "IA_LEVEL_1", "IA_LEVEL_2", "IA_LEVEL_3", "IA_FIXED" }.Select(ResourceString.LoadStr),
                    m_panel.OnUi(() => "ABCD".Select(f => ((Label)Field(area, "m_label" + f)).Text).ToArray()));
            });
        }

        // ---------------------------------------------------------------- rules

        [Fact]
        public void FunctionKeyItemsFollowTheConfigurationAndThePrinter()
        {
            m_panel.Send((int)OCPMessage.IsPrinterEnabledCmd, 1);
            Config(4, 1, 4);                                  // omit print twice, end of job adds nothing
            // With the printer on, each omit-print key adds an 8 to both screens; the end-of-job
            // key adds nothing.
            Assert.Equal(new long[] { 3, 28, 27, 8, 8, 5 }, ScanSettings(State(ScannerState.Enabled)));
            Assert.Equal(new long[] { 8, 8 }, ScanSettings(State(ScannerState.Scanning)));

            m_panel.Send((int)OCPMessage.IsPrinterEnabledCmd, 0);
            Config(0, 0, 0);                                  // all none: PF1 lower elevator, which adds no item
            // With the printer off and no keys, the 28 and 27 items are gone as well, leaving 3
            // and 5 on Enabled and nothing on Scanning.
            Assert.Equal(new long[] { 3, 5 }, ScanSettings(State(ScannerState.Enabled)));
            Assert.Empty(ScanSettings(State(ScannerState.Scanning)));
        }

        [Fact]
        public void PrintOffsetStepsAreOneInchAndAnEighthOr25And3MillimetresAndCancelResendsTheStoredValue()
        {
            m_panel.Send((int)OCPMessage.IsPrinterEnabledCmd, 1);
            object enabled = State(ScannerState.Enabled);
            try
            {
                // The finally block restores Metric so later tests see millimetres.
                Settings.PrinterUnits = Settings.PrinterUnitsType.English;
                Form popUp = OpenPrintOffset(enabled);
                // Each label follows one tap from 0: coarse steps 1 inch and fine steps an eighth,
                // so the taps give 1, 1.125, 1 and 0 inches.
                Assert.Equal(new[] { "1.0", "1.125", "1.000", "0.000" }.Select(v => v + ResourceString.LoadStr("PRINTER_UNITS_ENGLISH_ABBREV")),
                    new[] { "m_buttonCoarseUp", "m_buttonFineUp", "m_buttonFineDown", "m_buttonCoarseDown" }.Select(b => { m_panel.Tap(Field(popUp, b)); return OffsetText(popUp); }).ToArray());
                m_panel.Tap(Field(popUp, "m_buttonCoarseDown"));
                m_panel.Tap(Field(popUp, "m_buttonFineUp"));
                m_panel.Tap(Button(popUp, "m_buttonsMiddle"));
                // Coarse down from 0 and fine up give -0.875 in; -87.5 hundredths arrive as -87,
                // not -88.
                Expect(CPUMessage.PrintOffsetCmd, -87);           // -0.875 in x 100

                Settings.PrinterUnits = Settings.PrinterUnitsType.Metric;
                popUp = OpenPrintOffset(enabled);
                // The same four taps in millimetres: coarse 25, fine 3.
                Assert.Equal(new[] { "25", "28", "25", "0" }.Select(v => v + ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV")),
                    new[] { "m_buttonCoarseUp", "m_buttonFineUp", "m_buttonFineDown", "m_buttonCoarseDown" }.Select(b => { m_panel.Tap(Field(popUp, b)); return OffsetText(popUp); }).ToArray());
                // A 3 mm step that Cancel then discards.
                m_panel.Tap(Field(popUp, "m_buttonFineUp"));
                m_panel.Tap(Button(popUp, "m_buttonsRight"));
                Expect(CPUMessage.PrintOffsetCmd, 0);             // Cancel: the stored 0 mm again
                Assert.Equal(0m, Settings.PrintOffsetMM);
            }
            finally { Settings.PrinterUnits = Settings.PrinterUnitsType.Metric; }
        }

        [Fact]
        public void ImageHeaderHighlightsTheRightmostFieldOfTheLevelAndAZeroBatchChangesNothing()
        {
            Personality(1800, () =>
            {
                // Levels A and B are both 2, C is fixed and D is 1.
                Config(0, 0, 0, 2, 2, 0, 1);
                ImageAddressArea area = (ImageAddressArea)m_panel.Field("m_imageaddressarea");
                Header("1.2.3.4", 5, 9, 2);
                // Level 2 highlights only B, the rightmost of the two level-2 fields.
                Assert.Equal(new[] { false, true, false, false }, Highlighted(area));
                Header("1.2.3.5", 6, 0, 3);                       // no field has level 3
                Assert.Equal(new[] { false, false, false, false }, Highlighted(area));
                // Batch 0 left the earlier batch number 9 in place.
                Assert.Equal("9", m_panel.OnUi(() => ((Label)Field(area, "m_labelBatchNumber")).Text));
            });
            Header("1.2.3.6", 8, 0, 1);                               // personality 600: the count still shows
            Assert.Equal("8", m_panel.OnUi(() => ((Label)Field(MainUi.m_countarea, "m_labelCountNumber")).Text));
        }

        [Fact]
        public void PatchTestDataPutsEachHeadsTypeCountsInTheGridByHeadPlusFourTimesType()
        {
            Personality(1800, () =>
            {
                m_panel.Send((int)OCPMessage.PatchTestNotifyCmd, 1);
                Scanning scanning = (Scanning)State(ScannerState.Scanning);
                // per head: its total, then types 1 to 6
                m_panel.Send((int)OCPMessage.PatchTestDataCmd, Enumerable.Range(0, 28).ToArray());
                // The grid is indexed by head + 4 × type. For head 2 and type 3, grid[14] must
                // hold 2 × 7 + 1 + 3 = 18, which is payload word 18, after head 2's total at 14
                // and its types 0 to 2.
                uint[] grid = m_panel.OnUi(() => scanning.GetPatchData());
                for (int head = 0; head < 4; head++)
                    for (int type = 0; type < 6; type++)
                        Assert.Equal((uint)(head * 7 + 1 + type), grid[head + type * 4]);
            });
        }

        [Theory]
        [InlineData(22, "IMAGE_CALIBRATION_TITLE", "IMAGE_CAL_MSG")]     // ImageCalibrationNotifyCmd
        [InlineData(23, "UDDS_CALIBRATION_TITLE", "UDDS_CAL_MSG")]       // UddsCalibrationNotifyCmd
        [InlineData(24, "PRINT_TEST", "PRINT_TEST_MSG")]                 // PrintTestNotifyCmd
        [InlineData(25, "PATCH_TEST", "PATCH_TEST_MSG")]                 // PatchTestNotifyCmd
        [InlineData(26, "COUNT_ONLY_TEST", "COUNT_ONLY_MSG")]            // CountOnlyNotifyCmd
        [InlineData(28, "MECH_CALIBRATION", "IMAGE_CAL_MSG")]            // MechCalibrationNotifyCmd
        public void ModeNotifyGivesEnabledItsTitleAndInstructionAndScanningItsTitleAndFlagZeroTheNormalScreen(int a_notify, string a_title, string a_instruction)
        {
            // Flag 1 sent before Enabled sets the mode, so Enabled shows its title and instruction
            // and Scanning shows the same title.
            m_panel.Send(a_notify, 1);
            object enabled = State(ScannerState.Enabled);
            Assert.Equal(ResourceString.LoadStr(a_title), Title(enabled));
            Assert.Equal(ResourceString.LoadStr(a_instruction), m_panel.OnUi(() => ((Label)Field(enabled, "m_labelText")).Text));
            Assert.Equal(ResourceString.LoadStr(a_title), Title(State(ScannerState.Scanning)));

            State(ScannerState.Idle);
            m_panel.Send(a_notify, 1);
            m_panel.Send(a_notify, 0);
            // At Idle, flag 1 followed by 0 ends the mode, so Enabled shows the plain ENABLED
            // title again.
            Assert.Equal(ResourceString.LoadStr("ENABLED"), Title(State(ScannerState.Enabled)));
        }

        // ---------------------------------------------------------------- helpers

        object State(ScannerState state)
        {
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)state);
            // Returns the Enabled screen for Enabled and the Scanning screen for any other state,
            // including Idle, where callers ignore it.
            return state == ScannerState.Enabled ? m_panel.Field("m_scanenabled") : m_panel.Field("m_scanning");
        }

        void Config(params int[] words)
        {
            // Pads with 0, 3, 2, 1 and keeps seven words, so Config(2, 3, 5) sends 2, 3, 5, 0, 3,
            // 2, 1. The last four words are field levels A to D, and seven given words go
            // unchanged.
            m_panel.Send((int)OCPMessage.ScannerConfigurationCmd, words.Concat(new[] { 0, 3, 2, 1 }).Take(7).ToArray());
        }

        /// <summary>ImageHeaderCmd: filter status, address length and UTF-16BE address in its 60-byte slot, count, batch, level, levels.</summary>
        void Header(string address, int count, int batch, int level)
        {
            // The address sits in a 60-byte slot, and the trailing 4 is the number of levels.
            m_panel.SendRaw(Build(OCPMessage.ImageHeaderCmd, 0, Text(address, 60), count, batch, level, 4));
        }

        void Personality(int personality, Action action)
        {
            m_panel.Send((int)OCPMessage.SetScannerPersonalityFromCPUCmd, personality);
            // Idle and personality 600 are restored in finally, so a failed assert does not leave
            // the panel at 1800 for the next test.
            try { action(); }
            finally { State(ScannerState.Idle); m_panel.Send((int)OCPMessage.SetScannerPersonalityFromCPUCmd, 600); m_panel.Drain(); }
        }

        /// <summary>The next message the panel sent, past activity notices: its code and payload.</summary>
        void Expect(CPUMessage command, params int[] payload)
        {
            int[] message;
            // Activity notices can come between any two commands, so they are skipped.
            do message = m_panel.Receive(); while (message[0] == (int)CPUMessage.ActivityNotificationCmd);
            // Compares code and payload word by word, so a missing or extra word fails.
            Assert.Equal(new[] { (int)command }.Concat(payload), message);
        }

        Form OpenPrintOffset(object enabled)
        {
            // Row 1 of the Enabled screen opens the print-offset pop-up, which the screen keeps in
            // its field.
            m_panel.TapItem(enabled, 1);
            return (Form)Field(enabled, "m_popUpPrintOffset");
        }

        string OffsetText(Form popUp) { return m_panel.OnUi(() => ((Label)Field(popUp, "m_printOffsetLabel")).Text); }

        Items Entry(object screen, int index) { return (Items)((Groups)Field(screen, "m_groups")).Entries[index]; }

        long[] ScanSettings(object screen)
        {
            ArrayList entries = ((Groups)Field(screen, "m_groups")).Entries;
            return entries.Cast<Items>().Select(i => i.ScanSetting).ToArray();
        }

        string Title(object screen) { return ((Groups)Field(screen, "m_groups")).Title; }

        ButtonAreaLarge.ButtonAreaStyle Style(object screen) { return (ButtonAreaLarge.ButtonAreaStyle)Field(Field(screen, "m_buttonarea"), "m_buttonareastyle"); }

        bool[] Highlighted(ImageAddressArea area)
        {
            // A field counts as highlighted when its button's text colour equals the selected-text
            // colour.
            return m_panel.OnUi(() => "ABCD".Select(f => ((Control)Field(area, "m_button" + f)).ForeColor == Utils.colorMID_TEXT_SEL).ToArray());
        }

        static byte[] Png(Bitmap bitmap)
        {
            // PNG bytes let Assert.Equal compare two bitmaps by value.
            using (MemoryStream stream = new MemoryStream()) { bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png); return stream.ToArray(); }
        }
    }
}
