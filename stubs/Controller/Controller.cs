/*
 * Controller stand-in: a stand-in for the scanner's controller ("CPU"), for running the operator
 * panel on this machine, which has no controller. It is the other side of the panel's two TCP
 * links and shares no code with the panel.
 *
 * Links (every word 32-bit big-endian; word 0 command code, word 1 total length including the
 * 8-byte header; strings UTF-16 big-endian in fixed slots):
 *   - listens on OCP_CPU_ADDRESS:5001 (default 127.0.0.1) and accepts the panel, which sends its
 *     messages there; each one is printed as "<- Name word word ...".
 *   - connects to OCP_PANEL_ADDRESS:5002 (default 127.0.0.1), retrying every second until the
 *     panel listens, then sends ScannerStateCmd Init. Everything else it sends comes from the
 *     input lines below, except the answer to ScannerLifeDataRequestCmd.
 * The life-data answer uses CONTROLLER_SERIAL, CONTROLLER_FIRMWARE and CONTROLLER_FIRST_SCAN
 * (a date such as 2024-01-31 08:00:00; default: when this program started).
 *
 * Input lines, one message each (numbers are decimal; "quoted text" keeps spaces):
 *   state init|energystar|idle|enabled|scanning|critical|<n>   ScannerStateCmd
 *   header <count> [address] [batch] [nextlevel] [levels]    ImageHeaderCmd (address A.B.C.D)
 *   config <pf1> <pf2> <pf3> <A> <B> <C> <D>                 ScannerConfigurationCmd
 *   error <actioncode> <blocking> <text...>                  ErrorNotificationCmd (time: now)
 *   progress <duration> <type> <status> <done>               ProgressBarCmd
 *   countdown <timeout> <alert> <min>                        EnergyStarCountDownCmd
 *   download <file> [name]                                   FileDownloadCmd, then the file's bytes
 *   personality 1800|600      printer 1|0      fragile 1|0      patchreaders <n>
 *   patchdata <28 numbers>                                   PatchTestDataCmd
 *   countonly|printtest|patchtest|imagecal|uddscal|mechcal 1|0   the mode notifies
 *   outofpaper   paperpresent   gmt   language   version    (the last three are requests)
 *   raw <code> [words...]     any message the panel knows (code 0-31), payload words as given
 *   wait <seconds>   help   quit                             (end of input also quits)
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerStandIn
{
    /// <summary>Messages this program sends (what the panel receives), by code.</summary>
    enum Ocp
    {
        NoOperation, ScannerStateCmd, ImageHeaderCmd, ImageCalibrationStatusCmd,
        UddsCalibrationStatusCmd, LampsReadyCmd, InterlockStatusCmd, ScannerConfigurationCmd,
        ScannerLifeDataRspCmd, IsPrinterEnabledCmd, ErrorNotificationCmd, CpuResponseToCmd,
        FileDownloadCmd, ProgressBarCmd, SetScannerPersonalityFromCPUCmd, RequestGMTClockCmd,
        EnergyStarCountDownCmd, PatchTestDataCmd, WriteFileCmd, LanguageRequestCmd, VersionRequest,
        OutOfPaperCmd, ImageCalibrationNotifyCmd, UddsCalibrationNotifyCmd, PrintTestNotifyCmd,
        PatchTestNotifyCmd, CountOnlyNotifyCmd, PaperPresentCmd, MechCalibrationNotifyCmd,
        NoOperationCmd, PatchReadersPresentCmd, FragileFeedModeNotifyCmd
    }

    /// <summary>Messages the panel sends (what this program receives), by code.</summary>
    enum Cpu
    {
        NoOperation, StartCmd, PauseCmd, LowerElevatorCmd, IncrementImageAddressCmd,
        CycleTransportCmd, ImageCalibrationCmd, UddsCalibrationCmd, OmitPrintCmd, OmitPatchCmd,
        OmitMultiFeedCmd, OverrideLampWarmupCmd, SelfTestCmd, PrintTestCmd, PatchTestCmd,
        SetElevatorPositionCmd, SetUddsSensitivityCmd, ScannerLifeDataRequestCmd, OcpResponseToCmd,
        CountOnlyModeCmd, SetScannerPersonalityFromOCPCmd, GMTClockCmd, ActivityNotificationCmd,
        EndOfJobCmd, EndOfBatchCmd, LanguageCmd, VersionCmd, TogglePrinterCmd, PrintOffsetCmd,
        AvailableMemoryCmd, FragileFeedModeCmd
    }

    /// <summary>Builds one message: header, payload words and string slots.</summary>
    sealed class Msg
    {
        private readonly MemoryStream m_bytes = new MemoryStream();

        public Msg(Ocp code)
        {
            Word((int)code);
            Word(0); // total length, filled in by Bytes()
        }

        public Msg Word(long value)
        {
            uint v = (uint)value;
            m_bytes.WriteByte((byte)(v >> 24));
            m_bytes.WriteByte((byte)(v >> 16));
            m_bytes.WriteByte((byte)(v >> 8));
            m_bytes.WriteByte((byte)v);
            return this;
        }

        /// <summary>
        /// A length word, then the text in UTF-16 big-endian padded with zeros to the slot size.
        /// With terminated, the length also counts a 2-byte NUL after the text.
        /// </summary>
        public Msg Text(string text, int slot, bool terminated)
        {
            byte[] b = Encoding.BigEndianUnicode.GetBytes(text);
            int length = b.Length + (terminated ? 2 : 0);
            if (length > slot)
            {
                throw new InvalidOperationException("text does not fit its slot");
            }
            Word(length);
            m_bytes.Write(b, 0, b.Length);
            m_bytes.Write(new byte[slot - b.Length], 0, slot - b.Length);
            return this;
        }

        public byte[] Bytes()
        {
            byte[] b = m_bytes.ToArray();
            int n = b.Length;
            b[4] = (byte)(n >> 24);
            b[5] = (byte)(n >> 16);
            b[6] = (byte)(n >> 8);
            b[7] = (byte)n;
            return b;
        }
    }

    /// <summary>A bad input line; the message is shown to the user.</summary>
    sealed class BadInput : Exception
    {
        public BadInput(string message) : base(message) { }
    }

    static class Program
    {
        const int CpuPort = 5001;
        const int PanelPort = 5002;
        const int TextSlot = 128;     // message text, serial, firmware, file name
        const int AddressSlot = 60;   // image address
        const int MaxIncoming = 1 << 20;

        static readonly string[][] Usage =
        {
            new[] { "state", "state init|energystar|idle|enabled|scanning|critical|<n>" },
            new[] { "header", "header <count> [address A.B.C.D, - for 0.0.0.0] [batch] [nextlevel] [levels]" },
            new[] { "config", "config <pf1> <pf2> <pf3> <A> <B> <C> <D>   (pf: 0 none .. 6 lower elevator)" },
            new[] { "error", "error <actioncode> <blocking> <text...>   (blocking 0 = critical)" },
            new[] { "progress", "progress <duration s> <type 1 selftest|2 download|3 lamps> <status 0 start|1 end> <done 1 ok>" },
            new[] { "countdown", "countdown <timeout> <alert 0 opens|else closes> <min>" },
            new[] { "download", "download <file on this machine> [name]" },
            new[] { "personality", "personality 1800|600   (1800 = image-address mode)" },
            new[] { "printer", "printer 1|0" },
            new[] { "fragile", "fragile 1|0" },
            new[] { "patchreaders", "patchreaders <n>" },
            new[] { "patchdata", "patchdata <28 numbers>" },
            new[] { "countonly", "countonly 1|0   (also printtest, patchtest, imagecal, uddscal, mechcal; 1 needs the Idle screen)" },
            new[] { "outofpaper", "outofpaper   (acted on while Scanning)" },
            new[] { "paperpresent", "paperpresent   (acted on while Scanning)" },
            new[] { "gmt", "gmt   (asks for the panel's GMT clock)" },
            new[] { "language", "language   (asks for the panel's language)" },
            new[] { "version", "version   (asks for the panel's version)" },
            new[] { "raw", "raw <code 0-31> [words...]" },
            new[] { "wait", "wait <seconds>" },
            new[] { "help", "help" },
            new[] { "quit", "quit" },
        };

        static readonly string[] StateNames =
            { "Init", "EnergyStar", "Idle", "Enabled", "Scanning", "Diagnostics", "Calibration", "CriticalError" };

        static readonly object s_consoleLock = new object();
        static readonly object s_sendLock = new object();
        static readonly object s_stateLock = new object();
        static readonly Queue<uint[]> s_responses = new Queue<uint[]>();

        static Socket s_panel;                 // our link to the panel's port 5002
        static volatile bool s_downloading;    // raw file bytes are on their way

        // What the life-data answer reports.
        static readonly DateTime s_started = DateTime.Now;
        static readonly System.Diagnostics.Stopwatch s_uptime = System.Diagnostics.Stopwatch.StartNew();
        static long s_totalDocuments;
        static bool s_imageAddressMode;
        static string s_lastAddress = "";
        static DateTime s_firstScan;
        static string s_serial;
        static string s_firmware;

        static int Main()
        {
            IPAddress cpuAddress, panelAddress;
            try
            {
                cpuAddress = Address("OCP_CPU_ADDRESS");
                panelAddress = Address("OCP_PANEL_ADDRESS");
            }
            catch (BadInput e)
            {
                Console.Error.WriteLine("error: " + e.Message);
                return 2;
            }

            s_serial = Fit(Setting("CONTROLLER_SERIAL", "00000001"), TextSlot / 2);
            s_firmware = Fit(Setting("CONTROLLER_FIRMWARE", "1.0.0"), TextSlot / 2);
            s_firstScan = s_started;
            string firstScan = Environment.GetEnvironmentVariable("CONTROLLER_FIRST_SCAN");
            if (!string.IsNullOrEmpty(firstScan) &&
                !DateTime.TryParse(firstScan, CultureInfo.InvariantCulture, DateTimeStyles.None, out s_firstScan))
            {
                Say("error: CONTROLLER_FIRST_SCAN '" + firstScan + "' is not a date; using the start time");
                s_firstScan = s_started;
            }

            TcpListener listener = new TcpListener(cpuAddress, CpuPort);
            try
            {
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("error: cannot listen on " + cpuAddress + ":" + CpuPort + ": " + e.Message);
                return 1;
            }

            Say("controller stand-in: listening on " + cpuAddress + ":" + CpuPort +
                ", panel at " + panelAddress + ":" + PanelPort + " (type help)");
            Start(() => AcceptPanel(listener));
            Start(() => KeepPanelLink(new IPEndPoint(panelAddress, PanelPort)));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                List<string> words;
                try
                {
                    words = Split(line);
                    if (words.Count == 0 || words[0].StartsWith("#"))
                    {
                        continue;
                    }
                    if (words[0].ToLowerInvariant() == "quit" || words[0].ToLowerInvariant() == "exit")
                    {
                        break;
                    }
                    Run(words);
                }
                catch (BadInput e)
                {
                    Say("error: " + e.Message);
                }
                catch (Exception e)
                {
                    Say("error: " + e.Message);
                }
            }

            listener.Stop();
            lock (s_sendLock)
            {
                if (s_panel != null)
                {
                    s_panel.Close();
                }
            }
            return 0;
        }

        #region Input lines

        static void Run(List<string> t)
        {
            string cmd = t[0].ToLowerInvariant();
            switch (cmd)
            {
                case "help":
                    foreach (string[] u in Usage)
                    {
                        Say("  " + u[1]);
                    }
                    break;

                case "wait":
                    Args(t, 1, 1);
                    Thread.Sleep((int)Math.Max(0, Math.Min(Num(t[1]) * 1000, int.MaxValue)));
                    break;

                case "state":
                {
                    Args(t, 1, 1);
                    int state = Array.FindIndex(StateNames, n => n.ToLowerInvariant() == t[1].ToLowerInvariant());
                    if (t[1].ToLowerInvariant() == "critical")
                    {
                        state = 7;
                    }
                    if (state < 0)
                    {
                        state = (int)Num(t[1]);
                    }
                    string name = state >= 0 && state < StateNames.Length ? StateNames[state] : "?";
                    Send(new Msg(Ocp.ScannerStateCmd).Word(state), "state " + name + " (" + state + ")");
                    break;
                }

                case "header":
                {
                    Args(t, 1, 5);
                    long count = Num(t[1]);
                    string address = t.Count > 2 && t[2] != "-" ? t[2] : "0.0.0.0";
                    if (address.Split('.').Length < 4)
                    {
                        throw new BadInput("the address needs four dot-separated fields (A.B.C.D): the panel splits it at the dots");
                    }
                    if (address.Length > AddressSlot / 2)
                    {
                        throw new BadInput("the address is longer than " + AddressSlot / 2 + " characters");
                    }
                    long batch = Opt(t, 3), next = Opt(t, 4), levels = Opt(t, 5);
                    Msg m = new Msg(Ocp.ImageHeaderCmd).Word(0).Text(address, AddressSlot, false)
                        .Word(count).Word(batch).Word(next).Word(levels);
                    if (Send(m, "header count " + count + " address " + address + " batch " + batch +
                                " nextlevel " + next + " levels " + levels))
                    {
                        lock (s_stateLock)
                        {
                            s_totalDocuments += count;
                            s_lastAddress = address;
                        }
                    }
                    break;
                }

                case "config":
                {
                    Args(t, 7, 7);
                    Msg m = new Msg(Ocp.ScannerConfigurationCmd);
                    for (int i = 1; i <= 7; ++i)
                    {
                        m.Word(Num(t[i]));
                    }
                    Send(m, "config PF " + t[1] + " " + t[2] + " " + t[3] + ", levels " +
                            t[4] + " " + t[5] + " " + t[6] + " " + t[7]);
                    break;
                }

                case "error":
                {
                    Args(t, 3, int.MaxValue);
                    long action = Num(t[1]);
                    long blocking = Num(t[2]);
                    string text = string.Join(" ", t.GetRange(3, t.Count - 3).ToArray());
                    string fitted = Fit(text, TextSlot / 2);
                    DateTime now = DateTime.Now;
                    Msg m = new Msg(Ocp.ErrorNotificationCmd);
                    Date(m, now);
                    m.Word(action).Text(fitted, TextSlot, false).Word(blocking);
                    Send(m, "error " + action + " blocking " + blocking + " \"" + fitted + "\"" +
                            (fitted.Length < text.Length ? " (text cut to " + TextSlot / 2 + " characters)" : ""));
                    break;
                }

                case "progress":
                    Args(t, 4, 4);
                    Send(new Msg(Ocp.ProgressBarCmd).Word(Num(t[1])).Word(Num(t[2])).Word(Num(t[3])).Word(Num(t[4])),
                         "progress duration " + t[1] + " type " + t[2] + " status " + t[3] + " done " + t[4]);
                    break;

                case "countdown":
                    Args(t, 3, 3);
                    Send(new Msg(Ocp.EnergyStarCountDownCmd).Word(Num(t[1])).Word(Num(t[2])).Word(Num(t[3])),
                         "countdown timeout " + t[1] + " alert " + t[2] + " min " + t[3]);
                    break;

                case "download":
                    Args(t, 1, 2);
                    Download(t[1], t.Count > 2 ? t[2] : Path.GetFileName(t[1]));
                    break;

                case "personality":
                {
                    Args(t, 1, 1);
                    long p = Num(t[1]);
                    if (Send(new Msg(Ocp.SetScannerPersonalityFromCPUCmd).Word(p), "personality " + p))
                    {
                        lock (s_stateLock)
                        {
                            s_imageAddressMode = (p == 1800);
                        }
                    }
                    break;
                }

                case "printer": OneWord(t, Ocp.IsPrinterEnabledCmd, true); break;
                case "fragile": OneWord(t, Ocp.FragileFeedModeNotifyCmd, true); break;
                case "patchreaders": OneWord(t, Ocp.PatchReadersPresentCmd, false); break;
                case "countonly": OneWord(t, Ocp.CountOnlyNotifyCmd, true); break;
                case "printtest": OneWord(t, Ocp.PrintTestNotifyCmd, true); break;
                case "patchtest": OneWord(t, Ocp.PatchTestNotifyCmd, true); break;
                case "imagecal": OneWord(t, Ocp.ImageCalibrationNotifyCmd, true); break;
                case "uddscal": OneWord(t, Ocp.UddsCalibrationNotifyCmd, true); break;
                case "mechcal": OneWord(t, Ocp.MechCalibrationNotifyCmd, true); break;

                case "patchdata":
                {
                    if (t.Count != 29)
                    {
                        throw new BadInput("patchdata needs exactly 28 numbers, got " + (t.Count - 1));
                    }
                    Msg m = new Msg(Ocp.PatchTestDataCmd);
                    for (int i = 1; i <= 28; ++i)
                    {
                        m.Word(Num(t[i]));
                    }
                    Send(m, "patchdata " + string.Join(" ", t.GetRange(1, 28).ToArray()));
                    break;
                }

                case "outofpaper": Args(t, 0, 0); Send(new Msg(Ocp.OutOfPaperCmd), "outofpaper"); break;
                case "paperpresent": Args(t, 0, 0); Send(new Msg(Ocp.PaperPresentCmd), "paperpresent"); break;
                case "gmt": Args(t, 0, 0); Send(new Msg(Ocp.RequestGMTClockCmd), "gmt (request)"); break;
                case "language": Args(t, 0, 0); Send(new Msg(Ocp.LanguageRequestCmd), "language (request)"); break;
                case "version": Args(t, 0, 0); Send(new Msg(Ocp.VersionRequest), "version (request)"); break;

                case "raw":
                {
                    Args(t, 1, int.MaxValue);
                    long code = Num(t[1]);
                    if (code < 0 || code > (long)Ocp.FragileFeedModeNotifyCmd)
                    {
                        throw new BadInput("the panel only takes codes 0-31");
                    }
                    Msg m = new Msg((Ocp)code);
                    for (int i = 2; i < t.Count; ++i)
                    {
                        m.Word(Num(t[i]));
                    }
                    Send(m, ("raw " + (Ocp)code + " " + string.Join(" ", t.GetRange(2, t.Count - 2).ToArray())).TrimEnd());
                    break;
                }

                default:
                    throw new BadInput("unknown command '" + t[0] + "' (type help)");
            }
        }

        /// <summary>A message whose payload is one word, given as the only argument.</summary>
        static void OneWord(List<string> t, Ocp code, bool flag)
        {
            Args(t, 1, 1);
            long v = flag ? Flag(t[1]) : Num(t[1]);
            Send(new Msg(code).Word(v), t[0].ToLowerInvariant() + " " + v);
        }

        /// <summary>
        /// FileDownloadCmd (file type, size, name length, name), then the file's raw bytes once the
        /// panel has answered OcpResponseToCmd 12 1; the panel answers 12 again when it has them all.
        /// While it waits for the bytes, the panel takes whatever arrives as file data, so nothing
        /// else is sent during a download.
        /// </summary>
        static void Download(string path, string name)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                throw new BadInput("cannot read " + path + ": " + e.Message);
            }
            if (data.Length == 0)
            {
                throw new BadInput(path + " is empty: the panel would take the next message as its bytes");
            }
            if (name.Length > TextSlot / 2)
            {
                throw new BadInput("the name is longer than " + TextSlot / 2 + " characters");
            }

            lock (s_responses)
            {
                s_responses.Clear();
            }
            s_downloading = true;
            try
            {
                Msg m = new Msg(Ocp.FileDownloadCmd).Word(0).Word(data.Length).Text(name, TextSlot, false);
                if (!Send(m, "download " + name + " (" + data.Length + " bytes)"))
                {
                    return;
                }
                uint[] r = WaitResponse((uint)Ocp.FileDownloadCmd, 15000);
                if (r == null)
                {
                    Say("error: no answer from the panel in 15 s (is its link to port " + CpuPort +
                        " up?); it may still be waiting for the file's bytes");
                    return;
                }
                if (r[1] != 1)
                {
                    Say("download: the panel refused it");
                    return;
                }
                if (!Send(data, "download: " + data.Length + " file bytes"))
                {
                    return;
                }
                r = WaitResponse((uint)Ocp.FileDownloadCmd, 60000);
                if (r == null)
                {
                    Say("error: the panel did not confirm the download in 60 s");
                }
                else
                {
                    Say(r[1] == 1 ? "download: complete" : "download: the panel failed to write the file");
                }
            }
            finally
            {
                s_downloading = false;
            }
        }

        #endregion

        #region Panel links

        /// <summary>Port 5001: the panel connects here (again after energy star) and sends.</summary>
        static void AcceptPanel(TcpListener listener)
        {
            while (true)
            {
                Socket s;
                try
                {
                    s = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return; // listener stopped
                }
                Say("panel connected to port " + CpuPort + " from " + s.RemoteEndPoint);
                Start(() => ReadPanel(s));
            }
        }

        static void ReadPanel(Socket s)
        {
            try
            {
                using (NetworkStream stream = new NetworkStream(s, true))
                {
                    byte[] head = new byte[8];
                    while (ReadFull(stream, head))
                    {
                        int code = BigEndian(head, 0);
                        int length = BigEndian(head, 4);
                        if (length < 8 || length > MaxIncoming)
                        {
                            Say("<- bad header " + BitConverter.ToString(head) + "; dropping this link");
                            break;
                        }
                        byte[] body = new byte[length - 8];
                        if (!ReadFull(stream, body))
                        {
                            break;
                        }
                        Received(code, body);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Say("panel closed its link to port " + CpuPort);
        }

        static void Received(int code, byte[] body)
        {
            uint[] words = new uint[body.Length / 4];
            for (int i = 0; i < words.Length; ++i)
            {
                words[i] = (uint)BigEndian(body, 4 * i);
            }

            StringBuilder line = new StringBuilder("<- ");
            line.Append(code >= 0 && code <= (int)Cpu.FragileFeedModeCmd ? ((Cpu)code).ToString() : "code " + code + " (unknown)");
            foreach (uint w in words)
            {
                line.Append(' ').Append(code == (int)Cpu.PrintOffsetCmd ? ((int)w).ToString() : w.ToString());
            }
            if (body.Length % 4 != 0)
            {
                line.Append(" + ").Append(body.Length % 4).Append(" odd bytes");
            }
            Say(line.ToString());

            if (code == (int)Cpu.OcpResponseToCmd && words.Length >= 2)
            {
                lock (s_responses)
                {
                    s_responses.Enqueue(new[] { words[0], words[1] });
                    Monitor.PulseAll(s_responses);
                }
            }
            else if (code == (int)Cpu.ScannerLifeDataRequestCmd)
            {
                if (s_downloading)
                {
                    Say("   (not answered: a download is in progress and the panel would take it as file data)");
                }
                else
                {
                    string summary;
                    byte[] answer = LifeData(out summary);
                    Send(answer, summary);
                }
            }
        }

        static uint[] WaitResponse(uint command, int milliseconds)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (s_responses)
            {
                while (true)
                {
                    while (s_responses.Count > 0)
                    {
                        uint[] r = s_responses.Dequeue();
                        if (r[0] == command)
                        {
                            return r;
                        }
                    }
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return null;
                    }
                    Monitor.Wait(s_responses, left);
                }
            }
        }

        /// <summary>
        /// Port 5002: connect (retrying every second), send Init, then wait until the panel closes
        /// the link (it never writes on it) and start again.
        /// </summary>
        static void KeepPanelLink(IPEndPoint panel)
        {
            while (true)
            {
                Socket s = null;
                bool told = false;
                while (s == null)
                {
                    Socket attempt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    try
                    {
                        attempt.Connect(panel);
                        s = attempt;
                    }
                    catch (SocketException)
                    {
                        attempt.Close();
                        if (!told)
                        {
                            Say("waiting for the panel to listen on " + panel + " ...");
                            told = true;
                        }
                        Thread.Sleep(1000);
                    }
                }
                Say("connected to the panel at " + panel);
                lock (s_sendLock)
                {
                    s_panel = s;
                }
                Send(new Msg(Ocp.ScannerStateCmd).Word(0), "state Init (0)");

                try
                {
                    byte[] junk = new byte[256];
                    int n;
                    while ((n = s.Receive(junk)) > 0)
                    {
                        Say("(" + n + " unexpected bytes from the panel on port " + PanelPort + ")");
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }

                lock (s_sendLock)
                {
                    if (s_panel == s)
                    {
                        s_panel = null;
                    }
                }
                s.Close();
                Say("link to the panel's port " + PanelPort + " closed; reconnecting");
            }
        }

        static bool Send(Msg m, string what)
        {
            return Send(m.Bytes(), what);
        }

        /// <summary>Writes one whole message (or the file bytes) in one go.</summary>
        static bool Send(byte[] bytes, string what)
        {
            lock (s_sendLock)
            {
                if (s_panel == null)
                {
                    Say("error: not connected to the panel's port " + PanelPort + " yet; nothing sent");
                    return false;
                }
                try
                {
                    int sent = 0;
                    while (sent < bytes.Length)
                    {
                        sent += s_panel.Send(bytes, sent, bytes.Length - sent, SocketFlags.None);
                    }
                }
                catch (Exception e)
                {
                    Say("error: sending to the panel failed (" + e.Message + ")");
                    s_panel.Close();
                    s_panel = null;
                    return false;
                }
            }
            Say("-> " + what);
            return true;
        }

        #endregion

        #region Life data

        /// <summary>
        /// ScannerLifeDataRspCmd, 428 bytes: GMT, local and first-scan dates (6 words each), total
        /// documents, power/transport/lamp hours x10, image-address flag, serial (length + 128),
        /// firmware (length + 128), last image address (length with a NUL, >= 2, + 60).
        /// </summary>
        static byte[] LifeData(out string summary)
        {
            long documents;
            bool ia;
            string address;
            lock (s_stateLock)
            {
                documents = s_totalDocuments;
                ia = s_imageAddressMode;
                address = Fit(s_lastAddress, AddressSlot / 2 - 1);
            }
            DateTime utc = DateTime.UtcNow;
            long tenths = (long)(s_uptime.Elapsed.TotalHours * 10);

            Msg m = new Msg(Ocp.ScannerLifeDataRspCmd);
            Date(m, utc);
            Date(m, utc.ToLocalTime());
            Date(m, s_firstScan);
            m.Word(Math.Min(documents, uint.MaxValue)).Word(tenths).Word(tenths).Word(tenths).Word(ia ? 1 : 0)
             .Text(s_serial, TextSlot, false)
             .Text(s_firmware, TextSlot, false)
             .Text(address, AddressSlot, true);

            summary = "lifedata documents " + documents + ", hours " + (tenths / 10.0).ToString("0.0", CultureInfo.InvariantCulture) +
                      ", image-address mode " + (ia ? 1 : 0) + ", serial " + s_serial + ", firmware " + s_firmware +
                      ", address \"" + address + "\"";
            return m.Bytes();
        }

        static void Date(Msg m, DateTime d)
        {
            m.Word(d.Year).Word(d.Month).Word(d.Day).Word(d.Hour).Word(d.Minute).Word(d.Second);
        }

        #endregion

        #region Helpers

        static void Start(ThreadStart body)
        {
            Thread t = new Thread(body);
            t.IsBackground = true;
            t.Start();
        }

        static void Say(string line)
        {
            lock (s_consoleLock)
            {
                Console.WriteLine(line);
            }
        }

        static IPAddress Address(string variable)
        {
            string value = Setting(variable, "127.0.0.1");
            IPAddress address;
            if (!IPAddress.TryParse(value, out address) || address.AddressFamily != AddressFamily.InterNetwork)
            {
                throw new BadInput(variable + " '" + value + "' is not an IPv4 address");
            }
            return address;
        }

        static string Setting(string variable, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : value.Trim();
        }

        /// <summary>Cuts text to at most max UTF-16 units without splitting a pair.</summary>
        static string Fit(string text, int max)
        {
            if (text.Length <= max)
            {
                return text;
            }
            int n = char.IsHighSurrogate(text[max - 1]) ? max - 1 : max;
            return text.Substring(0, n);
        }

        static bool ReadFull(Stream stream, byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }

        static int BigEndian(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }

        /// <summary>Words separated by blanks; "double quotes" keep blanks inside one word.</summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    if (word == null)
                    {
                        word = new StringBuilder();
                    }
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word != null)
                    {
                        words.Add(word.ToString());
                        word = null;
                    }
                }
                else
                {
                    if (word == null)
                    {
                        word = new StringBuilder();
                    }
                    word.Append(c);
                }
            }
            if (quoted)
            {
                throw new BadInput("unclosed quote");
            }
            if (word != null)
            {
                words.Add(word.ToString());
            }
            return words;
        }

        static void Args(List<string> t, int min, int max)
        {
            int n = t.Count - 1;
            if (n < min || n > max)
            {
                string cmd = t[0].ToLowerInvariant();
                string[] u = Array.Find(Usage, x => x[0] == cmd);
                throw new BadInput("usage: " + (u != null ? u[1] : cmd));
            }
        }

        static long Num(string s)
        {
            long v;
            if (!long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v) ||
                v < int.MinValue || v > uint.MaxValue)
            {
                throw new BadInput("'" + s + "' is not a 32-bit number");
            }
            return v;
        }

        static long Opt(List<string> t, int i)
        {
            return t.Count > i ? Num(t[i]) : 0;
        }

        static long Flag(string s)
        {
            switch (s.ToLowerInvariant())
            {
                case "on": return 1;
                case "off": return 0;
                default: return Num(s);
            }
        }

        #endregion
    }
}
