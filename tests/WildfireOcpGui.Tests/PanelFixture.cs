using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WildfireOcpGui.Tests
{
    /// <summary>
    /// Starts the panel as Program.Main does (Form1 on its own UI thread) against this test, which
    /// plays the scanner's controller over loopback: it sends Init, accepts the panel's link, sends Idle.
    /// </summary>
    public class PanelFixture : IDisposable
    {
        public Form1 Form;
        public MainUi Ui;
        public NetworkStream ToPanel;
        public NetworkStream FromPanel;
        TcpListener m_listener;

        public PanelFixture()
        {
            Card.Prepare();
            File.WriteAllText("\\Hard Disk\\TouchCal.txt", "1 2 3 4 5 6 7 8 9 10");
            string address = Environment.GetEnvironmentVariable("OCP_PANEL_ADDRESS") ?? "127.0.0.1";
            Environment.SetEnvironmentVariable("OCP_PANEL_ADDRESS", address);
            Environment.SetEnvironmentVariable("OCP_CPU_ADDRESS", address);
            m_listener = new TcpListener(IPAddress.Parse(address), 5001);
            m_listener.Start();

            Exception failure = null;
            Thread ui = new Thread(() => { try { Form = new Form1(); Application.Run(Form); } catch (Exception e) { failure = e; } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            ConnectToPanel(() => failure);
            Ui = (MainUi)Field(Form, "m_mainui");
            Send(1, 0);                                   // ScannerStateCmd Init
            FromPanel = m_listener.AcceptTcpClient().GetStream();
            FromPanel.ReadTimeout = 10000;
            Send(1, 2);                                   // ScannerStateCmd Idle
        }

        /// <summary>Connects to the panel's port 5002 as the controller does, trying until the panel listens.</summary>
        public void ConnectToPanel(Func<Exception> a_failure)
        {
            TcpClient client = new TcpClient();
            for (int i = 0; !client.Connected; i++)
            {
                try { client.Connect(Environment.GetEnvironmentVariable("OCP_PANEL_ADDRESS"), 5002); }
                catch (SocketException) { if (i > 300 || a_failure() != null) throw new Exception("the panel did not listen", a_failure()); Thread.Sleep(100); }
            }
            ToPanel = client.GetStream();
        }

        /// <summary>Sends an incoming message: command, total length, payload words.</summary>
        public void Send(int command, params int[] words)
        {
            byte[] bytes = new byte[8 + 4 * words.Length];
            Put(bytes, 0, command);
            Put(bytes, 4, bytes.Length);
            for (int i = 0; i < words.Length; i++)
                Put(bytes, 8 + 4 * i, words[i]);
            SendRaw(bytes);
        }

        public void SendRaw(byte[] bytes)
        {
            ToPanel.Write(bytes, 0, bytes.Length);
            OnUi(() => { });   // the panel handles a message on its UI thread, one at a time
            Thread.Sleep(200);
            OnUi(() => { });
        }

        public static void Put(byte[] bytes, int offset, int value)
        {
            Array.Copy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)), 0, bytes, offset, 4);
        }

        /// <summary>
        /// A message as the controller builds it: each int a big-endian word, each string its byte count and
        /// UTF-16BE text in a 128-byte slot, each byte[] as it is (a string in another slot: Text).
        /// </summary>
        internal static byte[] Build(OCPMessage command, params object[] parts)
        {
            IEnumerable<byte> bytes = new byte[8];
            foreach (object part in parts)
                bytes = bytes.Concat(part as byte[] ?? (part is string ? Text((string)part, MainUi.iOCP_MESSAGE_STRING_SIZE_IN_BYTES) : Word((int)part)));
            byte[] message = bytes.ToArray();
            Put(message, 0, (int)command);
            Put(message, 4, message.Length);
            return message;
        }

        /// <summary>A string's byte count (plus a_terminator) and its UTF-16BE text in a slot of a_slot bytes.</summary>
        public static byte[] Text(string a_text, int a_slot, int a_terminator = 0)
        {
            byte[] text = Encoding.BigEndianUnicode.GetBytes(a_text);
            return Word(text.Length + a_terminator).Concat(text).Concat(new byte[a_slot - text.Length]).ToArray();
        }

        static byte[] Word(int value)
        {
            byte[] word = new byte[4];
            Put(word, 0, value);
            return word;
        }

        /// <summary>Reads the next message the panel sent: command code and payload words.</summary>
        public int[] Receive()
        {
            byte[] header = ReadExactly(8);
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 4));
            byte[] payload = ReadExactly(length - 8);
            int[] message = new int[1 + payload.Length / 4];
            message[0] = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0));
            for (int i = 1; i < message.Length; i++)
                message[i] = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(payload, 4 * (i - 1)));
            return message;
        }

        /// <summary>Reads messages until one with this command code arrives.</summary>
        internal int[] ReceiveCommand(CPUMessage command)
        {
            while (true)
            {
                int[] message = Receive();
                if (message[0] == (int)command)
                    return message;
            }
        }

        /// <summary>Drops whatever the panel has sent so far.</summary>
        public void Drain()
        {
            OnUi(() => { });
            Thread.Sleep(300);
            while (FromPanelHasData())
                Receive();
        }

        bool FromPanelHasData() { return FromPanel.DataAvailable; }

        byte[] ReadExactly(int count)
        {
            byte[] bytes = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = FromPanel.Read(bytes, read, count - read);
                if (n == 0) throw new IOException("the panel closed the link");
                read += n;
            }
            return bytes;
        }

        /// <summary>After the panel closed its send link: accepts its new connection on this listener.</summary>
        public void Reconnect()
        {
            FromPanel = m_listener.AcceptTcpClient().GetStream();
            FromPanel.ReadTimeout = 10000;
        }

        /// <summary>
        /// A pen press and release in the middle of a control, or of a ButtonsBase button's picture, as the
        /// form's message loop delivers them on the UI thread: through the message filters (ButtonsBase's
        /// TouchFilter), then to the control under the pen.
        /// </summary>
        public void Tap(object target)
        {
            OnUi(() =>
            {
                Control control = target as Control ?? (Control)Field(target, "m_picturebox");
                Point screen = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
                Control under = control.TopLevelControl;
                for (Control child; (child = under.GetChildAtPoint(under.PointToClient(screen), GetChildAtPointSkip.Invisible)) != null; )
                    under = child;
                Point point = under.PointToClient(screen);
                foreach (int msg in new[] { 0x201, 0x202 })
                {
                    System.Windows.Forms.Message message = System.Windows.Forms.Message.Create(under.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((point.Y << 16) | point.X));
                    if (!Application.FilterMessage(ref message) && !under.IsDisposed)
                        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(under, new object[] { message });
                }
            });
        }

        /// <summary>Taps the row of item a_item of an ItemScroll (or its owner's), first scrolling it into view with the list's arrows.</summary>
        public void TapItem(object a_list, int a_item)
        {
            ItemScroll list = a_list as ItemScroll ?? (ItemScroll)Field(a_list, "m_itemscroll");
            Func<int> row = () => OnUi(() => a_item - (int)Field(list, "m_iIndexFirstItemInView"));
            for (int i = 0; (row() < 0 || row() >= OnUi(() => (int)Field(list, "m_iNumberItemsInView"))) && i < 20; i++)
                Tap(Field(list, row() < 0 ? "m_buttonsUp" : "m_buttonsDown"));
            Tap(((ArrayList)Field(list, "m_arraylistArea"))[row()]);
        }

        /// <summary>A button of an owner's button area.</summary>
        public static object Button(object owner, string name)
        {
            return Field(Field(owner, "m_buttonarea"), name);
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>What is written to standard error while the action runs (the coredll stand-in reports each sound there).</summary>
        public static string Stderr(Action action)
        {
            string path = Path.GetTempFileName();
            int saved = dup(2);
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
                try { action(); }
                finally { dup2(saved, 2); close(saved); }
            }
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        public void OnUi(Action action)
        {
            Form.Invoke(action);
        }

        public T OnUi<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public object Field(string name)
        {
            return Field(Ui, name);
        }

        public static object Field(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }

    [CollectionDefinition("Panel")]
    public class PanelCollection : ICollectionFixture<PanelFixture> { }

    /// <summary>The device's card and Windows folders, as MONO_IOMAP maps them.</summary>
    public static class Card
    {
        public static void Prepare()
        {
            Directory.CreateDirectory("\\Hard Disk");
            Directory.CreateDirectory("\\Windows");
        }
    }
}
