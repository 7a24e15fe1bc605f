/*
 * Drives the touch-screen calibration windows and the start-up card check through a shared panel
 * fixture, doing UI work through its OnUi and Tap helpers and reading private members by name
 * through Field. Each test first sets its own conditions: process environment variables for the
 * registry location, an absent touch controller and the card size, plus fixed "\Hard Disk" and
 * "\Windows" files that it deletes beforehand. Because of this, any file or value found afterwards
 * can only come from the code under test. Environment variables are process-wide, so the tests
 * that set one clear it again in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static WildfireOcpGui.Tests.PanelFixture;

namespace WildfireOcpGui.Tests
{
    /// <summary>Touch-screen calibration (both platforms' windows) and the start-up card check.</summary>
    [Collection("Panel")]
    public class TouchCalTests
    {
        /// <summary>
        /// Calibration output file; tests delete it first so its existence or contents prove this
        /// run produced it.
        /// </summary>
        const string TouchCal = "\\Hard Disk\\TouchCal.txt";
        PanelFixture m_panel;

        public TouchCalTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
        }

        [Fact]
        public void CalibrationTouchScreenRowThenOkCalibratesAndWritesTouchCalFromRegistry()
        {
            // A registry of this test's own, so only this run's TouchCalibrate can fill it.
            string registry = Path.Combine(Path.GetTempPath(), "ocp-touchcal-registry");
            // Starting from an empty directory means any CalibrationData found later was written
            // during this test.
            if (Directory.Exists(registry))
                Directory.Delete(registry, true);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            File.Delete(TouchCal);
            File.Delete("\\Hard Disk\\TouchCalStrings.txt");
            PopUpCalibration calibration = m_panel.OnUi(() => new PopUpCalibration(m_panel.Form, 0));
            m_panel.OnUi(() => calibration.Show());
            m_panel.TapItem(calibration, 1);                                     // touchscreen
            PopUpTouchMessage message = (PopUpTouchMessage)Field(calibration, "m_touchmessage");
            // Tapping the message's middle (OK) button is the step that runs calibration and the
            // writes checked below.
            m_panel.Tap(Button(message, "m_buttonsMiddle"));
            m_panel.OnUi(() => calibration.Close());

            object value = Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\TOUCH", "CalibrationData", null);
            Assert.NotNull(value);
            // The file must hold exactly the registry's CalibrationData value, read back as UTF-16
            // (Encoding.Unicode).
            Assert.Equal(value, File.ReadAllText(TouchCal, Encoding.Unicode));
            // Keeps only the text before the first '\r', so any later lines of the file are
            // ignored.
            string firstLine = File.ReadAllText("\\Hard Disk\\TouchCalStrings.txt", Encoding.Unicode).Split('\r')[0];
            // In xUnit the first argument is the expected prefix, so this checks that the
            // localized TOUCH_MSG begins with the file's first line.
            Assert.StartsWith(firstLine, ResourceString.LoadStr("TOUCH_MSG", Settings.Language));
            Assert.True(message.IsDisposed);
            Directory.Delete(registry, true);
            m_panel.Drain();
        }

        [Fact]
        public void TouchScreenCalTakesThreeTargetsAndFourthPressWritesTouchCal()
        {
            File.Delete(TouchCal);
            TouchScreenCal cal = null;
            Utils.Button result = Utils.Button.None;
            m_panel.OnUi(() =>
            {
                cal = new TouchScreenCal(m_panel.Form, 0);
                cal.ClickEvent += (s, e) => result = e.Button;
                cal.Show();
                cal.TouchCal();         // start, then the stand-in accepts each target on its second poll
            });

            m_panel.OnUi(() =>
            {
                // These checks run in a separate OnUi call, so they see the state left after the
                // call that started calibration has finished.
                Assert.Equal(ResourceString.LoadStr("TOUCH_MSG"), ((Label)Field(cal, "m_label")).Text);
                Assert.True((bool)Field(cal, "m_isCalComplete"));
                Assert.True(((Control)Field(cal, "m_lastButton")).Visible);
            });
            // This tap is the fourth press; the ClickEvent handler stores its result for the
            // assertion below.
            m_panel.Tap(Field(cal, "m_lastButton"));
            m_panel.OnUi(() => cal.Close());
            Assert.Equal(Utils.Button.TouchCalSucceeded, result);
            Assert.True(File.Exists(TouchCal));
        }

        [Fact]
        public void TouchScreenCalWithSilentControllerShowsInitFailedAndReportsFailure()
        {
            TouchScreenCal cal = null;
            string text = null;
            Utils.Button result = Utils.Button.None;
            // Must be set before TouchCal runs so the controller appears silent; the finally block
            // clears it for later tests.
            Environment.SetEnvironmentVariable("OCP_TOUCH_ABSENT", "1");
            try
            {
                m_panel.OnUi(() =>
                {
                    cal = new TouchScreenCal(m_panel.Form, 0);
                    cal.ClickEvent += (s, e) => result = e.Button;
                    cal.Show();
                    cal.TouchCal();
                    text = ((Label)Field(cal, "m_label")).Text;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("OCP_TOUCH_ABSENT", null);
            }
            // The label is read within the same OnUi call that started calibration, before the
            // failure path runs.
            Assert.Equal(ResourceString.LoadStr("TOUCH_INIT_FAILED"), text);

            // The timer then ends the attempt: reset, CAL_FAILED, CAL_RESTART, TouchCalFailed.
            for (int i = 0; i < 100 && m_panel.OnUi(() => result) == Utils.Button.None; i++)
                Thread.Sleep(100);
            // The loop above polls up to 100 times at 100 ms intervals (about 10 s) and stops as
            // soon as a result arrives.
            Assert.Equal(Utils.Button.TouchCalFailed, result);
            m_panel.OnUi(() => cal.Close());
        }

        [Fact]
        public void CardCheckWritesPartitionManagerOnlyWhenCardHasOver16MiBFree()
        {
            // Private static method called by reflection with no arguments; it returns whether the
            // card needs fixing.
            MethodInfo check = typeof(Program).GetMethod("NeedToFixFileSystem", BindingFlags.NonPublic | BindingFlags.Static);
            string target = "\\Windows\\WildfireOcp.exe";
            File.Delete(target);
            Assert.False((bool)check.Invoke(null, null));   // the default 16 MiB card
            Assert.False(File.Exists(target));

            // 67108864 bytes is 64 MiB, which is over the 16 MiB limit, so the check must return
            // true and write the target.
            Environment.SetEnvironmentVariable("OCP_CARD_BYTES", "67108864");
            try
            {
                Assert.True((bool)check.Invoke(null, null));
            }
            finally
            {
                Environment.SetEnvironmentVariable("OCP_CARD_BYTES", null);
            }
            MemoryStream embedded = new MemoryStream();
            typeof(Program).Assembly.GetManifestResourceStream("WildfireOcpGui.Resources.PartitionManager.PartitionManager.exe").CopyTo(embedded);
            // The written file must match the embedded PartitionManager.exe resource byte for
            // byte.
            Assert.Equal(embedded.ToArray(), File.ReadAllBytes(target));
            File.Delete(target);
        }
    }
}
