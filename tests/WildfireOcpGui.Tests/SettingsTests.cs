/*
 * Drives the Idle screen's settings menu through taps on a shared running panel. It then checks
 * the static Settings values, the commands the panel sends to the CPU, the text on screen and the
 * bytes written to the settings file. The constructor records every setting a test may change,
 * plus the file's bytes or its absence. Dispose writes all of them back and returns the panel to
 * Idle, so tests in the Panel collection start alike. The helpers at the end open the menu from
 * the Idle screen, tap a list item and take the pop-up it opened from its owner's field, close
 * pop-ups with their right button, and read entries and row labels on the UI thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WildfireOcpGui.Tests.PanelFixture;

namespace WildfireOcpGui.Tests
{
    /// <summary>
    /// The settings menu of the Idle screen: each row's pop-up tapped as a user would, Save to
    /// Settings.txt, the file's rules and the strings. Settings are static and shared with the
    /// running panel, so each test puts back what it changed (Dispose).
    /// </summary>
    [Collection("Panel")]
    public class SettingsTests : IDisposable
    {
        const string SettingsFile = Settings.iSETTINGS_FILENAME;
        /// <summary>
        /// Expected first 16 bytes of the file after ReadSettings falls back to factory defaults;
        /// bytes 4 to 11 double as the expected tone array.
        /// </summary>
        static readonly byte[] Defaults = { 0x66, 0x66, 0x66, 0x66, 10, 12, 17, 15, 13, 13, 12, 1, 0, 0, 0, 0 };
        PanelFixture m_panel;
        byte[] m_file, m_tones;
        Settings.Volumes m_volume;
        string m_language;
        Settings.PrinterUnitsType m_units;
        bool m_ia, m_fragile;
        uint m_readers;
        Settings.FunctionKeyFunctions[] m_keys;

        public SettingsTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
            // Null records that no file existed, so Dispose deletes whatever a test wrote instead
            // of restoring bytes.
            m_file = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;
            // Cloned so the snapshot holds its own copy, whatever later tone changes do to the
            // returned array.
            m_tones = (byte[])Settings.GetToneFromEventArray().Clone();
            m_volume = Settings.Volume;
            m_language = Settings.Language;
            m_units = Settings.PrinterUnits;
            m_ia = Settings.ImageAddressMode;
            m_fragile = Settings.FragileFeedModeEnabled;
            m_readers = Settings.PatchReadersPresent;
            // Function keys 0 to 2 are captured by casting their indexes to FunctionKey; Dispose
            // restores the same three.
            m_keys = Enumerable.Range(0, 3).Select(k => Settings.GetFunctionKey((Settings.FunctionKey)k)).ToArray();
            // Starting each test from Idle gives OpenSettings a current m_scanidle screen to tap.
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            m_panel.Drain();
        }

        public void Dispose()
        {
            // Removes a file the test created when none existed before, otherwise puts back the
            // exact original bytes.
            if (m_file == null) File.Delete(SettingsFile); else File.WriteAllBytes(SettingsFile, m_file);
            Settings.SetToneFromEventArray(m_tones);
            Settings.Volume = m_volume;
            Settings.Language = m_language;
            Settings.PrinterUnits = m_units;
            Settings.ImageAddressMode = m_ia;
            Settings.FragileFeedModeEnabled = m_fragile;
            Settings.PatchReadersPresent = m_readers;
            for (int k = 0; k < 3; k++) Settings.SetFunctionKey((Settings.FunctionKey)k, m_keys[k]);
            // Returns the panel to Idle as the constructor does, so the next test starts on the
            // same screen even if this one failed with pop-ups open.
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            m_panel.Drain();
        }

        [Fact]
        public void VolumeRowSetsTheLevelShowsItAndSaveKeepsItOverARestart()
        {
            // NORMAL first, so that tapping item 1 is a real change to HIGH.
            Settings.Volume = Settings.Volumes.NORMAL;
            PopUpSettings settings = OpenSettings();
            Form volume = OpenPopUp(settings, 0, "m_popUpVolume");
            m_panel.TapItem(volume, 1);
            Close(volume);

            Assert.Equal(Settings.Volumes.HIGH, Settings.Volume);            // read back from the stand-in
            Assert.Equal(ResourceString.LoadStr("HIGH"), Shown(settings, 0));
            Close(settings);                                                 // Save
            // The volume is stored as the file's first four bytes; HIGH is written as four 0xCC
            // bytes.
            Assert.Equal(new byte[] { 0xCC, 0xCC, 0xCC, 0xCC }, File.ReadAllBytes(SettingsFile).Take(4));
            // OFF is set so that reading HIGH back can only come from the file.
            Settings.Volume = Settings.Volumes.OFF;
            Settings.ReadSettings();                                         // as at start-up
            Assert.Equal(Settings.Volumes.HIGH, Settings.Volume);
        }

        [Fact]
        public void ToneRowPlaysThePickedToneAndStoresItForTheEvent()
        {
            // DingFlat first, so the picked tone must differ from it for the assertion below to
            // hold.
            Settings.SetToneFromEvent(Settings.ToneEvent.Jam, Settings.ToneType.DingFlat);
            PopUpSettings settings = OpenSettings();
            Form select = OpenPopUp(settings, 1, "m_popUpToneSelect");
            Form tone = OpenPopUp(select, (int)Settings.ToneEvent.Jam, "m_popUpToneEvent");
            // The tone list may open scrolled, so the first row in view is tapped and its index is
            // read on the UI thread.
            int first = m_panel.OnUi(() => (int)Field(Field(tone, "m_itemscroll"), "m_iIndexFirstItemInView"));
            // Captures error output during the tap; each played sound logs one PlaySound line
            // there.
            string played = Stderr(() => m_panel.TapItem(tone, first));
            // The tone comes from the tapped entry's ScanSetting, so the test holds whatever order
            // the list uses.
            Settings.ToneType picked = (Settings.ToneType)Entries(tone)[first].ScanSetting;

            Assert.NotEqual(Settings.ToneType.DingFlat, picked);
            Assert.Equal(picked, Settings.GetToneFromEvent(Settings.ToneEvent.Jam));
            Assert.Equal(2, played.Split('\n').Count(l => l.StartsWith("coredll: PlaySound:")));   // the tap's click, then the tone
            Close(tone);
            Assert.Equal(Settings.GetToneString(picked), Shown(select, (int)Settings.ToneEvent.Jam));
            Close(select);
            Close(settings);
            // Tones are saved one byte per event starting at offset 4, so Jam's byte is at 4 plus
            // the Jam ordinal.
            Assert.Equal((byte)picked, File.ReadAllBytes(SettingsFile)[4 + (int)Settings.ToneEvent.Jam]);
        }

        [Fact]
        public void LanguageRowSwitchesTheScreensSendsTheOrdinalAndIsSaved()
        {
            PopUpSettings settings = OpenSettings();
            // The finally restores the language and relabels the screens even if an assertion
            // fails, since Dispose only resets the static value.
            try
            {
                Form language = OpenPopUp(settings, 2, "m_popUpLanguage");
                // Each language is listed in its own tongue, at item 0 English, 1 French, 2
                // German.
                Assert.Equal(new[] { "English", "Français", "Deutsch" }, Enumerable.Range(0, 3).Select(i => Shown(language, i, "m_arraylistDesc")));
                m_panel.TapItem(language, 2);
                Close(language);

                // The change is sent as LanguageCmd whose second element is the LanguageType
                // ordinal.
                Assert.Equal(new[] { (int)CPUMessage.LanguageCmd, (int)Settings.LanguageType.German }, m_panel.ReceiveCommand(CPUMessage.LanguageCmd));
                // The menu's own labels switch at once, before Save.
                Assert.Equal("Lautstärke", Shown(settings, 0, "m_arraylistDesc"));
                Close(settings);                                             // Save: the Idle screen is built anew
                // Language is saved as one byte at offset 12.
                Assert.Equal((byte)Settings.LanguageType.German, File.ReadAllBytes(SettingsFile)[12]);
                object idle = m_panel.OnUi(() => m_panel.Field("m_scanidle"));
                // The rebuilt Idle screen's first entry and middle button now carry German text.
                Assert.Equal("DUPLICATO-Protokoll", Entries(idle)[0].Description);
                Assert.Equal("Einstellungen", m_panel.OnUi(() => ((Control)Button(idle, "m_buttonsMiddle")).Text));
            }
            finally
            {
                Settings.Language = m_language;
                // Calls the panel's OnClickButton handler with ChangeLanguage on the UI thread so
                // the screens are redrawn in the restored language.
                m_panel.OnUi(() => Call(m_panel.Ui, "OnClickButton", m_panel.Ui, new ButtonEventArgs(Utils.Button.ChangeLanguage)));
            }
        }

        [Fact]
        public void LanguageListGivesEachLanguageTheOrdinalOfItsListCode()
        {
            PopUpSettings settings = OpenSettings();
            Form language = OpenPopUp(settings, 2, "m_popUpLanguage");
            Items[] entries = Entries(language);
            // Visits items 1 through the last, then 0, so each tap follows a different selection
            // and the loop ends on English.
            foreach (int i in Enumerable.Range(1, entries.Length - 1).Concat(new[] { 0 }))
            {
                m_panel.TapItem(language, i);
                // The marker yields one LanguageCmd to read after each tap.
                Send.Language();
                // Element 1 of the command must equal the ScanSetting code stored on the tapped
                // entry.
                Assert.Equal((int)entries[i].ScanSetting, m_panel.ReceiveCommand(CPUMessage.LanguageCmd)[1]);
            }
            Close(language);
            Close(settings);
        }

        [Fact]
        public void ImageAddressYesSendsThePersonalitySetsTheModeAndAsksForARestart()
        {
            Settings.PatchReadersPresent = 2;
            bool before = Settings.ImageAddressMode;
            PopUpSettings settings = OpenSettings();
            // The middle button of the yes/no prompt is Yes.
            m_panel.Tap(Button(AnswerOtherMode(settings, before), "m_buttonsMiddle"));    // Yes

            // The personality value depends on the old mode: 600 when leaving image address mode,
            // 1800 when entering it.
            Assert.Equal(before ? 600 : 1800, m_panel.ReceiveCommand(CPUMessage.SetScannerPersonalityFromOCPCmd)[1]);
            Assert.Equal(!before, Settings.ImageAddressMode);
            // The main text area then shows the restart request.
            Assert.Equal(ResourceString.LoadStr("PLEASE_REBOOT"), m_panel.OnUi(() => ((TextArea)m_panel.Field("m_textarea")).Text));
        }

        [Fact]
        public void ImageAddressNoKeepsTheModeAndSendsNothing()
        {
            Settings.PatchReadersPresent = 2;
            bool before = Settings.ImageAddressMode;
            PopUpSettings settings = OpenSettings();
            // Closing the yes/no prompt with its right button answers No.
            Close(AnswerOtherMode(settings, before));                        // No
            Form ia = (Form)Field(settings, "m_popUpIA");

            Assert.Equal(before, Settings.ImageAddressMode);
            // After No the highlight returns to the mode in force: item 1 when on, item 0 when
            // off.
            Assert.Equal(before ? 1 : 0, m_panel.OnUi(() => ((ItemScroll)Field(ia, "m_itemscroll")).HighlightedIndex));
            Send.Language();                                                 // a marker after the answer
            // Reads until the marker's LanguageCmd; any personality command before it fails the
            // test, showing No sent none.
            for (int[] m; (m = m_panel.Receive())[0] != (int)CPUMessage.LanguageCmd; )
                Assert.NotEqual((int)CPUMessage.SetScannerPersonalityFromOCPCmd, m[0]);
            Close(ia);
            Close(settings);
        }

        [Fact]
        public void CalibrationRowsSendUddsAndImageCalibrationAndOpenTouchCalibration()
        {
            PopUpSettings settings = OpenSettings();
            Form calibration = OpenPopUp(settings, 4, "m_popUpCalibration");

            // Item 0 sends UddsCalibrationCmd with 1 and item 2 ImageCalibrationCmd with 1; item 1
            // opens the touch calibration message instead.
            m_panel.TapItem(calibration, 0);
            Assert.Equal(new[] { (int)CPUMessage.UddsCalibrationCmd, 1 }, m_panel.ReceiveCommand(CPUMessage.UddsCalibrationCmd));
            m_panel.TapItem(calibration, 2);
            Assert.Equal(new[] { (int)CPUMessage.ImageCalibrationCmd, 1 }, m_panel.ReceiveCommand(CPUMessage.ImageCalibrationCmd));
            Form touch = OpenPopUp(calibration, 1, "m_touchmessage");
            Assert.True(m_panel.OnUi(() => touch.Visible));
            Close(touch);                                                    // Cancel
            // Cancelling leaves the calibration pop-up's m_touchmessage null.
            Assert.Null(Field(calibration, "m_touchmessage"));
            Close(calibration);
            Close(settings);
        }

        [Fact]
        public void PrinterUnitsRowShowsAndSavesTheUnits()
        {
            // Metric first, so tapping item 0 switches to English.
            Settings.PrinterUnits = Settings.PrinterUnitsType.Metric;
            PopUpSettings settings = OpenSettings();
            Form print = OpenPopUp(settings, 5, "m_popUpPrintSetup");
            m_panel.TapItem(print, 0);
            Close(print);

            Assert.Equal(Settings.PrinterUnitsType.English, Settings.PrinterUnits);
            Assert.Equal(ResourceString.LoadStr("PRINTER_UNITS_ENGLISH"), Shown(settings, 5));
            Close(settings);
            // Printer units are saved as one byte at offset 16.
            Assert.Equal((byte)Settings.PrinterUnitsType.English, File.ReadAllBytes(SettingsFile)[16]);
        }

        [Fact]
        public void FragileFeedRowSendsTheChangeOnCloseAndShowsIt()
        {
            Settings.FragileFeedModeEnabled = false;
            PopUpSettings settings = OpenSettings();
            Form fragile = OpenPopUp(settings, 6, "m_popUpFragileFeedMode");   // scrolled into view
            // Item 1 enables the mode.
            m_panel.TapItem(fragile, 1);
            Close(fragile);

            // The command goes out when the pop-up closes, carrying 1 for enabled.
            Assert.Equal(new[] { (int)CPUMessage.FragileFeedModeCmd, 1 }, m_panel.ReceiveCommand(CPUMessage.FragileFeedModeCmd));
            Assert.True(Settings.FragileFeedModeEnabled);
            Assert.Equal(ResourceString.LoadStr("ENABLED"), Shown(settings, 6));
            Close(settings);
        }

        [Fact]
        public void SettingsFileKeepsVolumeTonesLanguageAndUnitsAndReadsThemBack()
        {
            Settings.Volume = Settings.Volumes.LOW;
            // Event e gets tone e+1, giving bytes 1 to 8 at offsets 4 to 11.
            for (int e = 0; e < 8; e++) Settings.SetToneFromEvent((Settings.ToneEvent)e, (Settings.ToneType)(e + 1));
            Settings.Language = Settings.iSETTINGS_ITALIAN;
            Settings.PrinterUnits = Settings.PrinterUnitsType.English;
            Settings.WriteSettings();

            // Expected layout: LOW as four 0x33 bytes, the eight tones, Italian as 3 at offset 12,
            // three zeros, English units as 1 at offset 16, then 30 zero bytes for a 50-byte file.
            byte[] layout = { 0x33, 0x33, 0x33, 0x33, 1, 2, 3, 4, 5, 6, 7, 8, 3, 0, 0, 0, 1, 0, 0, 0 };
            Assert.Equal(layout.Concat(new byte[30]), File.ReadAllBytes(SettingsFile));
            // Every value is changed before ReadSettings, so each assertion below can only pass
            // from the file.
            Settings.Volume = Settings.Volumes.OFF;
            Settings.SetToneFromEventArray(new byte[8]);
            Settings.Language = Settings.iSETTINGS_ENGLISH;
            Settings.PrinterUnits = Settings.PrinterUnitsType.Metric;
            Settings.ReadSettings();

            int level = 0;
            // Reads the level back through waveOutGetVolume; 0x33333333 is the four 0x33 file
            // bytes taken as one int.
            Settings.waveOutGetVolume(IntPtr.Zero, ref level);                // the coredll stand-in's level
            Assert.Equal(0x33333333, level);
            Assert.Equal(layout.Skip(4).Take(8), Settings.GetToneFromEventArray());
            Assert.Equal(Settings.iSETTINGS_ITALIAN, Settings.Language);
            Assert.Equal(Settings.PrinterUnitsType.English, Settings.PrinterUnits);
        }

        [Theory]
        [InlineData(-1, 0)]     // no file
        [InlineData(0, 0x12)]   // a volume that is none of the six levels
        [InlineData(7, 21)]     // a tone past PopUp
        [InlineData(12, 12)]    // NumLanguages
        public void ReadSettingsRestoresAndWritesFactoryDefaultsForAMissingFileOrABadField(int a_offset, byte a_value)
        {
            // Non-default values are written first, so a fallback to defaults shows in both file
            // and memory.
            Settings.Volume = Settings.Volumes.HIGH;
            Settings.Language = Settings.iSETTINGS_FRENCH;
            Settings.WriteSettings();
            byte[] file = File.ReadAllBytes(SettingsFile);
            // Offset -1 deletes the file; any other offset overwrites that one byte with the
            // case's value.
            if (a_offset < 0) File.Delete(SettingsFile); else { file[a_offset] = a_value; File.WriteAllBytes(SettingsFile, file); }

            Settings.ReadSettings();

            // The file is rewritten with the defaults, and the in-memory volume, tones and
            // language match them.
            Assert.Equal(Defaults, File.ReadAllBytes(SettingsFile).Take(16));
            Assert.Equal(Settings.Volumes.NORMAL, Settings.Volume);
            Assert.Equal(Defaults.Skip(4).Take(8), Settings.GetToneFromEventArray());
            Assert.Equal(Settings.iSETTINGS_ENGLISH, Settings.Language);
        }

        [Fact]
        public void ReadSettingsTakesEnglishUnitsForABadUnitsFieldAndKeepsTheRest()
        {
            Settings.Language = Settings.iSETTINGS_FRENCH;
            Settings.PrinterUnits = Settings.PrinterUnitsType.Metric;
            Settings.WriteSettings();
            byte[] file = File.ReadAllBytes(SettingsFile);
            // Byte 16 holds the units; 3 is the bad value this test writes there.
            file[16] = 3;
            File.WriteAllBytes(SettingsFile, file);

            Settings.ReadSettings();

            Assert.Equal(Settings.PrinterUnitsType.English, Settings.PrinterUnits);
            Assert.Equal(Settings.iSETTINGS_FRENCH, Settings.Language);
            // A bad units byte only falls back to English; unlike the Theory's cases, the file is
            // left as it was.
            Assert.Equal(file, File.ReadAllBytes(SettingsFile));             // not rewritten
        }

        [Fact]
        public void LoadStrGivesEnglishTheChosenLanguageAfterAChangeAndEnglishWithoutACurrentSet()
        {
            Assert.Equal("Volume", ResourceString.LoadStr("VOLUME"));
            // Setting Language switches the string set LoadStr reads from.
            Settings.Language = Settings.iSETTINGS_GERMAN;
            Assert.Equal("Lautstärke", ResourceString.LoadStr("VOLUME"));
            // Every set has every key, so the English fallback is reached when no current set is
            // loaded: after DisposeResources, or at a start-up that restored factory defaults.
            ResourceString.DisposeResources();
            Assert.Equal("Volume", ResourceString.LoadStr("VOLUME"));
        }

        // ---- taps as the panel receives them

        PopUpSettings OpenSettings()
        {
            // The Idle screen's middle button opens the settings menu.
            object idle = m_panel.Field("m_scanidle");
            m_panel.Tap(Button(idle, "m_buttonsMiddle"));
            // Fetched after the tap, when the screen's field holds the menu the tap created.
            return (PopUpSettings)Field(idle, "m_settingsPopUp");
        }

        /// <summary>Taps list item a_item of a pop-up and returns the pop-up it opened, its field a_field.</summary>
        Form OpenPopUp(object a_owner, int a_item, string a_field)
        {
            m_panel.TapItem(a_owner, a_item);
            // Read after the tap, when the owner's field holds the new pop-up.
            return (Form)Field(a_owner, a_field);
        }

        void Close(object a_popUp)
        {
            // The right button closes a pop-up: Save on the settings menu, No on the yes/no
            // prompt, Cancel on touch calibration.
            m_panel.Tap(Button(a_popUp, "m_buttonsRight"));
        }

        /// <summary>Opens Image address, picks the mode not in force and closes, which asks yes or no.</summary>
        Form AnswerOtherMode(PopUpSettings a_settings, bool a_before)
        {
            Form ia = OpenPopUp(a_settings, 3, "m_popUpIA");
            // Item 0 is off and item 1 is on, so this taps the opposite of a_before.
            m_panel.TapItem(ia, a_before ? 0 : 1);
            Close(ia);
            // The yes/no prompt is held in the image address pop-up's m_popUp field.
            return (Form)Field(ia, "m_popUp");
        }

        Items[] Entries(object a_owner)
        {
            // Read on the UI thread, where the pop-up's controls live.
            return m_panel.OnUi(() => ((Groups)Field(a_owner, "m_groups")).Entries.Cast<Items>().ToArray());
        }

        /// <summary>The text on screen (value, or description) in the row of list item a_item (in view).</summary>
        string Shown(object a_owner, int a_item, string a_labels = "m_arraylistActual")
        {
            return m_panel.OnUi(() =>
            {
                object list = Field(a_owner, "m_itemscroll");
                // Labels exist only for visible rows, so the item index is offset by the first
                // item in view; item 6 with item 2 first in view is label 4.
                int row = a_item - (int)Field(list, "m_iIndexFirstItemInView");
                return ((Label)((ArrayList)Field(list, a_labels))[row]).Text;
            });
        }
    }
}
