/*
 * Drives the panel from the controller's side through one shared PanelFixture. Each test encodes
 * controller messages with Build and Send, or writes raw bytes to ToPanel, then reads the panel's
 * replies with Receive and ReceiveCommand. It inspects private fields through Field and reads
 * controls through OnUi, which runs a delegate on the UI thread and returns its value. Settings
 * and the count area are static and shared across tests, so tests that change them put them back
 * in finally blocks. Timing-dependent checks wait with Thread.Sleep or bounded polling before they
 * assert.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static WildfireOcpGui.Tests.PanelFixture;

namespace WildfireOcpGui.Tests
{
    /// <summary>The jobs the controller starts: its messages through the panel's receive thread and handlers.</summary>
    [Collection("Panel")]
    public class ControllerJobTests
    {
        /// <summary>
        /// The fixture comes from the "Panel" collection, so every test in the collection sees the
        /// same form, streams and threads.
        /// </summary>
        PanelFixture m_panel;

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor resets the shared panel
        /// before every test.
        /// </summary>
        public ControllerJobTests(PanelFixture a_panel)
        {
            m_panel = a_panel;
            // Setting the idle state first means a bar, countdown or message left open by an
            // earlier test does not change what this test sees.
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.Idle);
            m_panel.OnUi(() => MainUi.m_countarea.ClearText());
            // Drops any replies still queued from the panel, so the next ReceiveCommand only sees
            // answers to this test's own messages.
            m_panel.Drain();
        }

        // ---------------------------------------------------------------- error notification

        [Fact]
        public void ErrorIsLoggedShownAndPrinterErrorOpensPopUpWhoseButtonSendsActivity()
        {
            // The arguments are year, month, day, hour, minute, second, action code, text and
            // blocking level, in the order the Error helper uses them.
            m_panel.SendRaw(Build(OCPMessage.ErrorNotificationCmd, 2024, 3, 5, 14, 7, 9, 292, "Printer door open", 2));

            Log.LOGENTRY entry = (Log.LOGENTRY)((ArrayList)Field(m_panel.Field("m_messagelog"), "m_arrayList"))[0];
            // Hour 14 is logged as "02", so the entry keeps a 12-hour clock. The action code is
            // stored as its decimal text.
            Assert.Equal(new[] { "02:07:09", "292", "Printer door open" }, new[] { entry.time, entry.code, entry.description });
            Assert.Equal("Printer door open", MessageShown());
            // Reading the field after the send shows that the pop-up is created while the message
            // is handled, with no tap needed.
            Form popUp = (Form)m_panel.Field("m_printerMessage");
            Assert.True(m_panel.OnUi(() => popUp.Visible));
            Assert.Equal("Printer door open", m_panel.OnUi(() => ((Label)Field(popUp, "m_messageLabel")).Text));

            // The right button closes the pop-up and reports user activity to the controller.
            // Afterwards the field is cleared and the form is disposed, not only hidden.
            m_panel.Tap(Button(popUp, "m_buttonsRight"));
            m_panel.ReceiveCommand(CPUMessage.ActivityNotificationCmd);
            Assert.Null(m_panel.Field("m_printerMessage"));
            Assert.True(popUp.IsDisposed);
        }

        [Fact]
        public void MoreSevereMessageStaysShownCode25ReplacesItAndBlockingZeroSticksWithItsIcon()
        {
            try
            {
                // A lower blocking number is more severe. "three" (3) arrives after "two" (2) and
                // does not replace it.
                Error(99, 2, "two");
                Error(99, 3, "three");
                Assert.Equal("two", MessageShown());
                // Action 25 replaces the shown message even though blocking 4 is less severe than
                // the 2 already shown.
                Error(25, 4, "twenty-five");
                Assert.Equal("twenty-five", MessageShown());
                string word = new string('x', 40);                        // no space: broken where it fits
                Error(25, 4, word);
                // A 40-character word with no space is split across lines, and spaces appear at
                // the breaks. Removing those spaces must give back the original word.
                Assert.Equal(word, MessageShown().Replace(" ", ""));

                // Blocking 0 sets the global critical flag and shows the check-log picture box
                // next to the message.
                Error(99, 0, "critical");
                Assert.True(Settings.CriticalErrorState);
                // The four leading spaces keep the text clear of the icon drawn in front of it.
                Assert.Equal("    critical", MessageShown());
                Assert.True(m_panel.OnUi(() => ((Control)Field(MainUi.m_countarea, "m_pictureboxCheckLog")).Visible));
                // While the critical state holds, a later message, even a severe one, leaves the
                // critical text in place.
                Error(99, 1, "later");
                Assert.Equal("    critical", MessageShown());
            }
            finally
            {
                // The critical flag is static, so it must be cleared here or every later test
                // would see a stuck message.
                Settings.CriticalErrorState = false;
                m_panel.OnUi(() => MainUi.m_countarea.ClearText());
            }
        }

        [Fact]
        public void JamMultifeedAndLampsReadyPlayTheirToneWhateverTheSeverity()
        {
            // Action 99 at blocking 4 plays nothing. Actions 30, 23 and 108 each play one tone at
            // that same blocking level.
            Assert.Equal(0, Sounds(() => Error(99, 4, "note")));
            Assert.Equal(1, Sounds(() => Error(30, 4, "jam")));
            Assert.Equal(1, Sounds(() => Error(23, 4, "multifeed")));
            Assert.Equal(1, Sounds(() => Error(108, 4, "lamps ready")));
        }

        // ---------------------------------------------------------------- progress bar

        [Fact]
        public void ProgressStartShowsAnAdvancingGradientBarAndEndReturnsToIdle()
        {
            // A start message with bar type iSELF_TEST_BAR. The waits below assume the 4 runs
            // longer than the 3-second sleep.
            m_panel.Send((int)OCPMessage.ProgressBarCmd, 4, DownloadProgress.iSELF_TEST_BAR, 0, 0);
            Form bar = (Form)m_panel.Field("m_progressBar");
            Thread.Sleep(3000);

            m_panel.OnUi(() =>
            {
                Assert.True(bar.Visible);
                // After three seconds the label must end in a non-zero percentage, which shows the
                // bar is advancing.
                Assert.Matches("[1-9][0-9]*%$", ((Label)Field(bar, "m_label")).Text);
                Bitmap image = (Bitmap)((PictureBox)Field(bar, "m_pictureboxBack")).Image;
                int y = image.Height / 2;
                Color left = (Color)Field(bar, "m_leftColor"), right = (Color)Field(bar, "m_rightColor");
                // The gradient starts at exactly the left colour, 10 pixels in. Its red channel
                // then falls toward the right edge and never drops below the right colour.
                Assert.Equal(left.ToArgb(), image.GetPixel(10, y).ToArgb());
                int r1 = image.GetPixel(image.Width - 60, y).R, r2 = image.GetPixel(image.Width - 12, y).R;
                Assert.True(left.R > r1 && r1 > r2 && r2 >= right.R, left.R + " > " + r1 + " > " + r2 + " >= " + right.R);
            });

            // The end message closes and disposes the bar. For this bar type it returns the panel
            // to the idle screen.
            m_panel.Send((int)OCPMessage.ProgressBarCmd, 4, DownloadProgress.iSELF_TEST_BAR, 1, 1);
            Assert.Null(m_panel.Field("m_progressBar"));
            Assert.True(bar.IsDisposed);
            Assert.NotNull(m_panel.Field("m_scanidle"));
        }

        [Fact]
        public void DownloadBarEndShowsDownloadCompleteInsteadOfIdle()
        {
            m_panel.Send((int)OCPMessage.ProgressBarCmd, 4, DownloadProgress.iDOWNLOAD_BAR, 0, 0);
            // For the download bar the end message shows the download-complete text instead of
            // opening the idle screen, so m_scanidle stays null.
            m_panel.Send((int)OCPMessage.ProgressBarCmd, 4, DownloadProgress.iDOWNLOAD_BAR, 1, 0);

            Assert.Null(m_panel.Field("m_progressBar"));
            Assert.Null(m_panel.Field("m_scanidle"));
            Assert.Equal(ResourceString.LoadStr("DOWNLOAD_COMPLETE"), TextShown());
        }

        [Fact]
        public void LampWarmUpTimeoutSendsImageCalibrationAndCancelReturnsToIdle()
        {
            // Each time-out sends it twice, from the bar and from the lamp timer, however often the warm-up runs.
            for (int warmUp = 0; warmUp < 2; warmUp++)
            {
                // A warm-up started with 1 must close by itself within the 50 polls of 100 ms
                // below.
                m_panel.Send((int)OCPMessage.ProgressBarCmd, 1, DownloadProgress.iLAMP_WARMUP_BAR, 0, 0);
                for (int i = 0; i < 50 && m_panel.Field("m_progressBar") != null; i++)
                    Thread.Sleep(100);
                Assert.Null(m_panel.Field("m_progressBar"));
                // Gives the two ImageCalibration sends time to reach the stream before it is read
                // empty.
                Thread.Sleep(300);
                int sent = 0;
                // Counts only ImageCalibrationCmd and skips other replies. Running the loop twice
                // shows a second warm-up does not add extra sends.
                while (m_panel.FromPanel.DataAvailable)
                    sent += m_panel.Receive()[0] == (int)CPUMessage.ImageCalibrationCmd ? 1 : 0;
                Assert.Equal(2, sent);
            }

            // With 30 the bar stays open long enough for the cancel tap to be what closes it.
            m_panel.Send((int)OCPMessage.ProgressBarCmd, 30, DownloadProgress.iLAMP_WARMUP_BAR, 0, 0);
            m_panel.Tap(Button(m_panel.Field("m_progressBar"), "m_buttonsRight"));
            Assert.Null(m_panel.Field("m_progressBar"));
            Assert.NotNull(m_panel.Field("m_scanidle"));
            // Cancelling must stop the lamp timer too, or it would send calibration later with no
            // bar showing.
            Assert.False(((System.Windows.Forms.Timer)m_panel.Field("m_timer")).Enabled);
        }

        // ---------------------------------------------------------------- energy star

        [Fact]
        public void CountdownCountsDownWithWarningToneAndItsButtonSendsActivityAndCloses()
        {
            // Opening the countdown plays exactly one warning tone. The label shows the seconds
            // left after a colon.
            Assert.Equal(1, Sounds(() => m_panel.Send((int)OCPMessage.EnergyStarCountDownCmd, 20, 0, 0)));
            Form popUp = (Form)m_panel.Field("m_countDownPopUp");
            Label count = (Label)Field(popUp, "m_countLabel");
            Assert.Equal(":20", m_panel.OnUi(() => count.Text));
            Thread.Sleep(1500);
            // After 1.5 seconds at least one tick has passed, so the count is in the teens.
            Assert.Matches(":1[0-9]", m_panel.OnUi(() => count.Text));

            // Clears the replies sent so far, so ReceiveCommand below matches the activity sent by
            // the tap.
            m_panel.Drain();
            m_panel.Tap(Button(popUp, "m_buttonsRight"));
            m_panel.ReceiveCommand(CPUMessage.ActivityNotificationCmd);
            Assert.True(popUp.IsDisposed);
            Assert.NotNull(m_panel.Field("m_scanidle"));
        }

        [Fact]
        public void OtherAlertClosesCountdownAndStateEnergyStarClosesItAndTheSendLink()
        {
            m_panel.Send((int)OCPMessage.EnergyStarCountDownCmd, 20, 0, 0);
            // The third argument 1 closes the countdown and returns to idle. The main form must be
            // enabled again afterwards.
            m_panel.Send((int)OCPMessage.EnergyStarCountDownCmd, 20, 1, 0);
            Assert.Null(m_panel.Field("m_countDownPopUp"));
            Assert.NotNull(m_panel.Field("m_scanidle"));
            Assert.True(m_panel.OnUi(() => m_panel.Form.Enabled));

            m_panel.Send((int)OCPMessage.EnergyStarCountDownCmd, 20, 0, 0);
            m_panel.Drain();
            // Entering the EnergyStar state closes the countdown and the panel's sending
            // connection.
            m_panel.Send((int)OCPMessage.ScannerStateCmd, (int)ScannerState.EnergyStar);
            Assert.Null(m_panel.Field("m_countDownPopUp"));
            // A read of 0 bytes means the panel closed its end of the stream.
            Assert.Equal(0, m_panel.FromPanel.Read(new byte[1], 0, 1));

            // The send thread connects again once it has something to send.
            m_panel.Send((int)OCPMessage.EnergyStarCountDownCmd, 20, 1, 0);
            // A version round trip shows the new connection carries messages both ways.
            m_panel.Reconnect();
            m_panel.Send((int)OCPMessage.VersionRequest);
            m_panel.ReceiveCommand(CPUMessage.VersionCmd);
        }

        // ---------------------------------------------------------------- file download

        [Fact]
        public void DownloadWritesTheTempFileOnTheCardAndAnswersWhenTheLastByteArrives()
        {
            // i*7 wraps modulo 256 (i = 37 gives 3), so the data is not a plain counting sequence
            // and misplaced chunks would show up.
            byte[] file = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            try
            {
                // The panel accepts with a response whose third element is 1 before any file bytes
                // are sent.
                m_panel.SendRaw(Build(OCPMessage.FileDownloadCmd, 1, file.Length, "job.bin"));
                Assert.Equal(new[] { (int)CPUMessage.OcpResponseToCmd, (int)OCPMessage.FileDownloadCmd, 1 }, m_panel.ReceiveCommand(CPUMessage.OcpResponseToCmd));

                // The bytes are sent in two writes to show that a partial count is kept and the
                // download stays in progress between them.
                m_panel.SendRaw(file.Take(4000).ToArray());
                Assert.Equal(4000, m_panel.Field("m_downloadFileBytesReceived"));
                Assert.True((bool)m_panel.Field("m_isDownloadInProgress"));
                m_panel.SendRaw(file.Skip(4000).ToArray());

                Assert.Equal(new[] { (int)CPUMessage.OcpResponseToCmd, (int)OCPMessage.FileDownloadCmd, 1 }, m_panel.ReceiveCommand(CPUMessage.OcpResponseToCmd));
                Assert.False((bool)m_panel.Field("m_isDownloadInProgress"));
                // The file is stored under "\\Hard Disk\\Temp" with the sent name added, and its
                // content must match byte for byte.
                Assert.Equal(file, File.ReadAllBytes("\\Hard Disk\\Tempjob.bin"));
                Assert.Equal(ResourceString.LoadStr("DOWNLOAD_COMPLETE"), TextShown());
            }
            finally
            {
                File.Delete("\\Hard Disk\\Tempjob.bin");
            }
        }

        [Fact]
        public void DownloadLargerThanTheCardsFreeSpaceIsRefusedWhatFollowsIsAMessageAgainAndOneThatJustFitsIsTaken()
        {
            try
            {
                // The stand-in reads OCP_CARD_BYTES at each call: 1 GiB, then the bytes in use plus 100.
                Environment.SetEnvironmentVariable("OCP_CARD_BYTES", (1L << 30).ToString());
                // With the card at 1 GiB, subtracting the free space gives the bytes in use.
                // Setting the card size to that plus 100 leaves exactly 100 bytes free.
                ulong used = (1UL << 30) - new FileManager().CFAvailableInBytes();
                Environment.SetEnvironmentVariable("OCP_CARD_BYTES", (used + 100).ToString());

                // 101 bytes is one more than the free space, so the response carries 0 and no file
                // is created.
                m_panel.SendRaw(Build(OCPMessage.FileDownloadCmd, 1, 101, "big.bin"));
                Assert.Equal(0, m_panel.ReceiveCommand(CPUMessage.OcpResponseToCmd)[2]);
                // After a refusal the next bytes are read as a message, not as file data, so a
                // version request still gets its answer.
                m_panel.Send((int)OCPMessage.VersionRequest);
                m_panel.ReceiveCommand(CPUMessage.VersionCmd);
                Assert.False(File.Exists("\\Hard Disk\\Tempbig.bin"));

                // Exactly 100 bytes fits. It is accepted, and after the 100 zero bytes a second
                // response with 1 follows.
                m_panel.SendRaw(Build(OCPMessage.FileDownloadCmd, 1, 100, "fits.bin"));
                Assert.Equal(1, m_panel.ReceiveCommand(CPUMessage.OcpResponseToCmd)[2]);
                m_panel.SendRaw(new byte[100]);
                Assert.Equal(1, m_panel.ReceiveCommand(CPUMessage.OcpResponseToCmd)[2]);
            }
            finally
            {
                // Clearing the variable restores the normal card size for the tests that follow.
                Environment.SetEnvironmentVariable("OCP_CARD_BYTES", null);
                File.Delete("\\Hard Disk\\Tempfits.bin");
            }
        }

        // ---------------------------------------------------------------- requests

        [Fact]
        public void ClockLanguageAndVersionRequestsAreAnswered()
        {
            m_panel.Send((int)OCPMessage.RequestGMTClockCmd);
            int[] t = m_panel.ReceiveCommand(CPUMessage.GMTClockCmd);
            // The reply holds year, month, day, hour, minute and second in elements 1 to 6.
            DateTime clock = new DateTime(t[1], t[2], t[3], t[4], t[5], t[6]);
            // The clock is in UTC. The range allows one second ahead and five seconds of delay.
            Assert.InRange((DateTime.UtcNow - clock).TotalSeconds, -1, 5);

            m_panel.Send((int)OCPMessage.LanguageRequestCmd);
            Assert.Equal(new[] { (int)CPUMessage.LanguageCmd, (int)Settings.GetLanguageEnum() }, m_panel.ReceiveCommand(CPUMessage.LanguageCmd));

            m_panel.Send((int)OCPMessage.VersionRequest);
            Version v = typeof(MainUi).Assembly.GetName().Version;
            // The version reply holds the four parts of the MainUi assembly version, in order.
            Assert.Equal(new[] { (int)CPUMessage.VersionCmd, v.Major, v.Minor, v.Build, v.Revision }, m_panel.ReceiveCommand(CPUMessage.VersionCmd));
        }

        // ---------------------------------------------------------------- settings from the controller

        [Fact]
        public void PersonalityShowsOrHidesTheImageAddressArea()
        {
            // The original mode is saved so the finally block can send the matching value back.
            bool mode = Settings.ImageAddressMode;
            try
            {
                // 1800 turns image-address mode on and shows its area. 600 turns it off and hides
                // the area.
                m_panel.Send((int)OCPMessage.SetScannerPersonalityFromCPUCmd, 1800);
                Assert.True(Settings.ImageAddressMode);
                Assert.True(m_panel.OnUi(() => ((Control)Field(m_panel.Field("m_imageaddressarea"), "m_pictureboxBack")).Visible));

                m_panel.Send((int)OCPMessage.SetScannerPersonalityFromCPUCmd, 600);
                Assert.False(Settings.ImageAddressMode);
                Assert.False(m_panel.OnUi(() => ((Control)Field(m_panel.Field("m_imageaddressarea"), "m_pictureboxBack")).Visible));
            }
            finally
            {
                m_panel.Send((int)OCPMessage.SetScannerPersonalityFromCPUCmd, mode ? 1800 : 600);
            }
        }

        [Fact]
        public void PatchReadersAndFragileFeedShowInTheSettingsPopUps()
        {
            uint readers = Settings.PatchReadersPresent;
            try
            {
                m_panel.Send((int)OCPMessage.PatchReadersPresentCmd, 2);
                Assert.Equal(2u, Settings.PatchReadersPresent);
                // Row 1 of the image-address pop-up is enabled only while patch readers are
                // present. With 0 it is disabled.
                Assert.True(PopUpRows(() => new PopUpImageAddress(m_panel.Form, 0))[1].Enabled);
                m_panel.Send((int)OCPMessage.PatchReadersPresentCmd, 0);
                Assert.False(PopUpRows(() => new PopUpImageAddress(m_panel.Form, 0))[1].Enabled);

                m_panel.Send((int)OCPMessage.FragileFeedModeNotifyCmd, 1);
                Assert.True(Settings.FragileFeedModeEnabled);
                // The row with ScanSetting 6 shows the ENABLED or DISABLED text for fragile feed
                // mode.
                Assert.Equal(ResourceString.LoadStr("ENABLED"), PopUpRows(() => new PopUpSettings()).Single(row => row.ScanSetting == 6).Actual);
                m_panel.Send((int)OCPMessage.FragileFeedModeNotifyCmd, 0);
                Assert.Equal(ResourceString.LoadStr("DISABLED"), PopUpRows(() => new PopUpSettings()).Single(row => row.ScanSetting == 6).Actual);
            }
            finally
            {
                // Sends the saved reader count back, because the setting is static and shared.
                m_panel.Send((int)OCPMessage.PatchReadersPresentCmd, (int)readers);
            }
        }

        // ---------------------------------------------------------------- the receive link

        [Fact]
        public void MessageSplitOverSeveralReceivesIsReadWholeAfterAHeaderShorterThanItselfIsSkipped()
        {
            // The second field, 4, is smaller than the 8 bytes of the header itself. The panel
            // must skip this header and not wait for more bytes.
            byte[] shortHeader = new byte[8];
            Put(shortHeader, 0, (int)OCPMessage.VersionRequest);
            Put(shortHeader, 4, 4);
            m_panel.SendRaw(shortHeader);

            byte[] message = Build(OCPMessage.ErrorNotificationCmd, 2024, 3, 5, 14, 7, 9, 292, "Sent in three parts", 2);
            // The message is written in three pieces split at 4 and 40, with pauses, so each piece
            // arrives as its own receive.
            foreach (int[] part in new[] { new[] { 0, 4 }, new[] { 4, 40 }, new[] { 40, message.Length } })
            {
                m_panel.ToPanel.Write(message, part[0], part[1] - part[0]);
                Thread.Sleep(300);
            }
            // An empty call on the UI thread waits until the message handler has updated the
            // label.
            m_panel.OnUi(() => { });
            Assert.Equal("Sent in three parts", MessageShown());
        }

        [Fact]
        public void ControllerThatDropsItsLinkAndConnectsAgainIsHeardAndItsLastMessageIsNotRepeated()
        {
            m_panel.Send((int)OCPMessage.LanguageRequestCmd);
            m_panel.ReceiveCommand(CPUMessage.LanguageCmd);

            // Closing the stream drops the link from the controller's side. The fixture then
            // connects again.
            m_panel.ToPanel.Close();
            m_panel.ConnectToPanel(() => null);
            m_panel.Send((int)OCPMessage.VersionRequest);
            // Reads until the version answer arrives and fails if the language reply from before
            // the drop is sent again.
            for (int[] message; (message = m_panel.Receive())[0] != (int)CPUMessage.VersionCmd; )
                Assert.NotEqual((int)CPUMessage.LanguageCmd, message[0]);
        }

        // ---------------------------------------------------------------- helpers

        void Error(int action, int blocking, string text)
        {
            // Uses the current local time so that only action, text and blocking change between
            // calls.
            DateTime now = DateTime.Now;
            m_panel.SendRaw(Build(OCPMessage.ErrorNotificationCmd, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, action, text, blocking));
        }

        string TextShown()
        {
            // Both readers run on the UI thread, because the labels belong to that thread.
            return m_panel.OnUi(() => ((TextArea)m_panel.Field("m_textarea")).Text);
        }

        string MessageShown()
        {
            return m_panel.OnUi(() => ((Label)Field(MainUi.m_countarea, "m_labelMessage")).Text);
        }

        /// <summary>Shows a pop-up as the panel does, takes its rows and closes it.</summary>
        Items[] PopUpRows(Func<Form> create)
        {
            // Creating, showing and closing all happen on the UI thread, so a pop-up that builds
            // its rows when shown is read in the same state the user would see.
            return m_panel.OnUi(() =>
            {
                Form popUp = create();
                popUp.Show();
                Items[] rows = ((Groups)Field(popUp, "m_groups")).Entries.Cast<Items>().ToArray();
                popUp.Close();
                return rows;
            });
        }

        /// <summary>Sounds played during the action: the coredll stand-in reports each on standard error.</summary>
        static int Sounds(Action action)
        {
            // Counts the lines of captured standard error that contain "PlaySound", one for each
            // sound played.
            return Stderr(action).Split('\n').Count(line => line.Contains("PlaySound"));
        }
    }
}
