/*
 * Turns operator actions into fixed-size binary commands for the scanner and places them on a
 * queue for a sending thread. Each method of Send builds one Message subclass. Its constructor
 * fills a 4-byte command code, a 4-byte total length and any 4-byte payload words, each already
 * converted with HostToNetworkOrder, and the method then calls QueueMessage. QueueMessage puts the
 * object itself on a static queue shared by every message and sets a static event. GetSizeInBytes
 * and Serialize then give the length and the bytes of each queued object. The queue and event come
 * only from the two-argument Message constructor, which must run before anything is queued.
 */
using System;
using System.Collections;
using System.Threading;
using System.Net.Sockets;
using System.Reflection;
using System.Net;
using WildfireOcpGui;

namespace WildfireOcpGui
{
    /// <summary>
    /// Entry points for the UI. Each method builds exactly one message and queues it at once, so
    /// messages from one thread reach the queue in call order. Nothing here waits for the send or
    /// for any reply from the scanner.
    /// </summary>
    public static class Send
    {
        /// <summary>
        /// Header-only command of 8 bytes: the command code, then the length, with no payload.
        /// </summary>
        public static void Start()
        {
            var m = new StartMessage();
            m.QueueMessage();
        }

        public static void Pause()
        {
            var m = new PauseMessage();
            m.QueueMessage();
        }

        public static void EndOfJob()
        {
            var m = new EndOfJobMessage();
            m.QueueMessage();
        }

        public static void EndOfBatch()
        {
            var m = new EndOfBatchMessage();
            m.QueueMessage();
        }

        public static void LowerElevator()
        {
            var m = new LowerElevatorMessage();
            m.QueueMessage();
        }

        public static void CycleTransport()
        {
            var m = new CycleTransportMessage();
            m.QueueMessage();
        }

        /// <summary>
        /// isEnabled travels as one 4-byte payload word, 1 when true and 0 when false. The other
        /// on/off methods below follow the same convention, except ImageAddressMode.
        /// </summary>
        public static void CountOnlyMode(Boolean isEnabled)
        {
            var m = new CountOnlyModeMessage(isEnabled);
            m.QueueMessage();
        }

        public static void PatchTest(Boolean isEnabled)
        {
            var m = new PatchTestMessage(isEnabled);
            m.QueueMessage();
        }

        public static void PrintTest(Boolean isEnabled)
        {
            var m = new PrintTestMessage(isEnabled);
            m.QueueMessage();
        }

        public static void SelfTest()
        {
            var m = new SelfTestMessage();
            m.QueueMessage();
        }

        public static void ImageCalibration(Boolean isEnabled)
        {
            var m = new ImageCalibrationMessage(isEnabled);
            m.QueueMessage();
        }

        public static void UddsCalibration(Boolean isEnabled)
        {
            var m = new UddsCalibrationMessage(isEnabled);
            m.QueueMessage();
        }

        /// <summary>
        /// Answers a command received from the scanner. a_cmdPerformed is echoed back as a 4-byte
        /// word, followed by 1 for success or 0 for failure, giving a 16-byte message.
        /// </summary>
        public static void CmdResponse(uint a_cmdPerformed, Boolean a_isSuccess)
        {
            var m = new OcpResponseToMessage(a_cmdPerformed, a_isSuccess);
            m.QueueMessage();
        }

        //Increment Image Address Cmd
        public static void IncrementIA(UInt32 a_level)
        {
            // The level is sent unchanged as a single 4-byte word after the header, 12 bytes in
            // all.
            var m = new IncrementImageAddressCmd(a_level);
            m.QueueMessage();
        }

        //Request Scanner Life Data
        public static void ScannerLifeDataRequest()
        {
            // Header-only request with no payload.
            var m = new ScannerLifeDataRequestMessage();
            m.QueueMessage();
        }

        //Send the time in GMT to Scanner
        public static void GMTClockRequest()
        {
            // Only the six fields that GMTClock reads are filled. Reading the UTC clock once means
            // all six parts come from the same instant, and the sub-second part is dropped.
            SystemManager.SYSTEMTIME timeDate = new SystemManager.SYSTEMTIME();
            // UtcNow rather than Now, so the scanner receives the time without the PC's time-zone
            // offset or daylight-saving shift.
            DateTime timestamp = DateTime.UtcNow;

            // Every part fits in 16 bits (year at most 9999, the rest far smaller), so these casts
            // lose nothing. GMTClock later widens each part back to a 4-byte word.
            timeDate.wYear = (UInt16)timestamp.Year;
            timeDate.wMonth = (UInt16)timestamp.Month;
            timeDate.wDay = (UInt16)timestamp.Day;
            timeDate.wHour = (UInt16)timestamp.Hour;
            timeDate.wMinute = (UInt16)timestamp.Minute;
            timeDate.wSecond = (UInt16)timestamp.Second;

            var m = new GMTClock(timeDate);
            m.QueueMessage();
        }

        public static void ImageAddressMode(Boolean isIAMode)
        {
            // Unlike the other on/off methods, the flag does not become 1 or 0. It selects one of
            // two fixed constants inside ImageAddressModeMessage.
            var m = new ImageAddressModeMessage(isIAMode);
            m.QueueMessage();
        }

        public static void ActivityNotification()
        {
            // Header-only message with no payload.
            var m = new ActivityNotificationMessage();
            m.QueueMessage();
        }

        public static void OmitPrint(Boolean a_isSelected)
        {
            var m = new OmitPrintMessage(a_isSelected);
            m.QueueMessage();
        }

        public static void OmitPatch(Boolean a_isSelected)
        {
            var m = new OmitPatchMessage(a_isSelected);
            m.QueueMessage();
        }

        public static void OmitMultifeed(Boolean a_isSelected)
        {
            var m = new OmitMultiFeedMessage(a_isSelected);
            m.QueueMessage();
        }

        public static void Language()
        {
            // The underlying number of the language enum is what goes on the wire, so renumbering
            // or reordering that enum changes what the scanner receives.
            var m = new LanguageMessage((UInt32)Settings.GetLanguageEnum());
            m.QueueMessage();
        }

        public static void TogglePrinter(Boolean a_isSelected)
        {
            var m = new TogglePrinterMessage(a_isSelected);
            m.QueueMessage();
        }

        /// <summary>
        /// The offset is signed. A negative value keeps its two's-complement bit pattern through
        /// the conversion, so -5 goes out as the bytes FF FF FF FB.
        /// </summary>
        public static void PrintOffset(int a_printOffset)
        {
            var m = new PrintOffsetMessage(a_printOffset);
            m.QueueMessage();
        }

        public static void AvailableMemory(uint a_physMem, uint a_virtMem)
        {
            // Both values are sent as 4-byte words, physical first, so each is limited to 32 bits.
            var m = new AvailableMemoryMessage(a_physMem, a_virtMem);
            m.QueueMessage();
        }

        public static void AppVersion()
        {
            string appVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
            // The indexing below reads parts 0 to 3, so the string must have four dot-separated
            // parts; with fewer, tempArray[3] throws IndexOutOfRangeException.
            string[] tempArray = appVer.Split('.');
             
            UInt32 ver_Major = Convert.ToUInt32(tempArray[0]);
            UInt32 ver_Minor = Convert.ToUInt32(tempArray[1]);
            UInt32 ver_Build = Convert.ToUInt32(tempArray[2]);
            UInt32 ver_Revision = Convert.ToUInt32(tempArray[3]);
            var m = new AppVersionMessage(ver_Major, ver_Minor, ver_Build, ver_Revision);
            m.QueueMessage();
        }

        public static void FragileFeedMode(Boolean bEnabled)
        {
            var m = new FragileFeedModeMessage(bEnabled);
            m.QueueMessage();
        }
    } // public static class Send

    /// <summary>
    /// Base for every command. It holds the 8-byte header that all commands share and the queueing
    /// logic. Subclasses set cmd_code and size_in_bytes in their constructors. A subclass that
    /// carries a payload overrides GetSizeInBytes and Serialize together, so that the length it
    /// reports, the length in its header and the bytes it writes stay equal.
    /// </summary>
    internal class Message
    {
        // For convenience, at this level combine cmd_code and size_in_bytes
        // in one 64 bit word.  THIS ORDER IS CRITICAL
        protected UInt32 cmd_code;
        /// <summary>
        /// Holds the total message length including this 8-byte header, byte-swapped like cmd_code.
        /// A 12-byte message keeps HostToNetworkOrder(12): on a little-endian PC that reads as
        /// 0x0C000000 but serializes to 00 00 00 0C.
        /// </summary>
        protected UInt32 size_in_bytes;

        // The Queue and associated signalling object are accessed as a shared
        // but synchronized object, since sending commands to OCP
        // is a one way reporting path from an arbitrary Thread to the GUI
        // thread.
        protected static Queue send_queue;
        /// <summary>
        /// Both fields are static, so one queue and one event serve every message instance,
        /// whichever constructor built it.
        /// </summary>
        protected static AutoResetEvent syncSendEvents;

        // Constructors -----------------------------------------------------
        // Default constructor
        public Message()
        {
        }
        // Main constructor
        public Message(Queue q, AutoResetEvent e)
        {
            // Because an instance constructor assigns the static fields, the latest call decides
            // the queue and event for all messages. It must run before the first QueueMessage,
            // since until then send_queue is null and QueueMessage fails on send_queue.SyncRoot.
            send_queue = q;
            syncSendEvents = e;
        }

        // Methods ----------------------------------------------------------
        // THIS METHOD MUST BE OVERRIDDEN BY DERIVED CLASS!!!
        public virtual int GetSizeInBytes()
        {
            // Default is just the two part cmd_code + size_in_bytes
            int sizeInBytes = 8;
            // Equals the 8 that header-only subclasses store in size_in_bytes. This return value
            // is in host order, while the field is swapped.
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public virtual void Serialize(byte[] array)
        {
            // Default doesn't serialize anything beyond cmd_code and size_in_bytes

            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            // BitConverter writes in the machine's own byte order. The constructor already swapped
            // the value with HostToNetworkOrder, so on a little-endian host the four bytes come
            // out most significant first, which is network order.
            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);

            // Copying starts at offset 0: the command code fills bytes 0-3 and the length fills
            // bytes 4-7. The target array must be at least GetSizeInBytes() long, or Array.Copy
            // throws ArgumentException.
            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;
        }

        // Send message on the queue shared with the network code
        public void QueueMessage()
        {
            // The non-generic Queue is not safe for several writers at once, so every enqueue goes
            // through its SyncRoot lock. A reader that dequeues under the same lock never sees a
            // half-added entry.
            lock (send_queue.SyncRoot)
            {
                // The object itself is queued and its bytes are produced later by Serialize, so
                // its fields must not change after this point. An AutoResetEvent holds at most one
                // pending signal, so several messages queued before the sending thread wakes
                // produce one wake-up. The queue may then hold more than one message.
                send_queue.Enqueue(this);

                // signal the network code thread to send it
                syncSendEvents.Set();
            }
        }
    }// class Message

    /// <summary>
    /// Uses the base GetSizeInBytes (8) and Serialize. The length is first set as the plain number
    /// 8 and then replaced by its swapped form. Only the swapped value may remain, because
    /// Serialize writes the field exactly as stored.
    /// </summary>
    internal class StartMessage : Message
    {
        public StartMessage()
        {
            // Command codes come from CPUMessage. The enum is cast to int for
            // HostToNetworkOrder, and the result is cast back to UInt32, which keeps the same
            // 32-bit pattern.
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.StartCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class StartMessage

    /// <summary>
    /// Same header-only layout as StartMessage, with its own command code.
    /// </summary>
    internal class PauseMessage : Message
    {
        public PauseMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.PauseCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class PauseMessage

    /// <summary>
    /// Header-only, 8 bytes, relying on the base class for the size and the serialization.
    /// </summary>
    internal class LowerElevatorMessage : Message
    {
        public LowerElevatorMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.LowerElevatorCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class LowerElevatorMessage

    /// <summary>
    /// 12 bytes: the header plus one payload word, increment_level, which is also stored swapped.
    /// </summary>
    internal class IncrementImageAddressCmd : Message
    {
        private UInt32 increment_level;

        public IncrementImageAddressCmd(UInt32 level)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.IncrementImageAddressCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            // Example: level 3 is stored swapped and written as the bytes 00 00 00 03 at offsets
            // 8-11.
            increment_level = (UInt32)IPAddress.HostToNetworkOrder((int)level);
        }

        /// <summary>
        /// Must stay 12, to agree with size_in_bytes set in the constructor and with the three
        /// words that Serialize copies.
        /// </summary>
        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            // Each GetBytes call yields four bytes, so the three arrays fill exactly the 12 bytes
            // reported by GetSizeInBytes.
            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] increment_level_array = BitConverter.GetBytes(increment_level);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            // The payload word lands at bytes 8-11, right after the header.
            Array.Copy(increment_level_array, 0, array, elementsSoFar, increment_level_array.Length);
            elementsSoFar += increment_level_array.Length;
        }
    }// class IncrementImageAddressCmd

    /// <summary>
    /// Header-only, 8 bytes, with no payload.
    /// </summary>
    internal class CycleTransportMessage : Message
    {
        public CycleTransportMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.CycleTransportCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class CycleTransportMessage

    /// <summary>
    /// 12 bytes: the header plus one payload word, set to 1 for enabled and 0 for disabled.
    /// </summary>
    internal class ImageCalibrationMessage : Message
    {
        private UInt32 is_enabled; 
        public ImageCalibrationMessage(Boolean isEnabled)
        {
            // Both header words are swapped here, and Serialize writes them as stored.
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.ImageCalibrationCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            
            if (isEnabled)
            {
                is_enabled = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_enabled = 0x00000000;
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            // The flag word follows the header at bytes 8-11.
            Byte[] is_enabled_array = BitConverter.GetBytes(is_enabled);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_enabled_array, 0, array, elementsSoFar, is_enabled_array.Length);
            elementsSoFar += is_enabled_array.Length;
        }
    }// class ImageCalibrationMessage

    /// <summary>
    /// Same layout as ImageCalibrationMessage, differing only in the command code.
    /// </summary>
    internal class UddsCalibrationMessage : Message
    {
        private UInt32 is_enabled;
        public UddsCalibrationMessage(Boolean isEnabled)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.UddsCalibrationCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);

            if (isEnabled)
            {
                is_enabled = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_enabled = 0x00000000;
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] is_enabled_array = BitConverter.GetBytes(is_enabled);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_enabled_array, 0, array, elementsSoFar, is_enabled_array.Length);
            elementsSoFar += is_enabled_array.Length;
        }
    }// class UddsCalibrationMessage

    /// <summary>
    /// 12 bytes. The selection word is converted to network order, so on the wire true is 00 00 00
    /// 01 and false is four zero bytes.
    /// </summary>
    internal class OmitPrintMessage : Message
    {
        private UInt32 is_selected;

        public OmitPrintMessage(Boolean a_isSelected)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.OmitPrintCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);

            if (a_isSelected)
            {
                // Converting 1 gives the bytes 00 00 00 01 once serialized. Zero is the same in
                // either byte order.
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000000);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            // The selection word is copied last, at bytes 8-11.
            Byte[] is_selected_array = BitConverter.GetBytes(is_selected);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_selected_array, 0, array, elementsSoFar, is_selected_array.Length);
            elementsSoFar += is_selected_array.Length;
        }
    }// class OmitPrintMessage

    /// <summary>
    /// Same layout and 1/0 convention as OmitPrintMessage, with its own command code.
    /// </summary>
    internal class OmitPatchMessage : Message
    {
        private UInt32 is_selected;

        public OmitPatchMessage(Boolean a_isSelected)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.OmitPatchCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);

            if (a_isSelected)
            {
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000000);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] is_selected_array = BitConverter.GetBytes(is_selected);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_selected_array, 0, array, elementsSoFar, is_selected_array.Length);
            elementsSoFar += is_selected_array.Length;
        }
    }// class OmitPatchMessage

    /// <summary>
    /// Same layout and 1/0 convention as OmitPrintMessage, with its own command code.
    /// </summary>
    internal class OmitMultiFeedMessage : Message
    {
        private UInt32 is_selected;

        public OmitMultiFeedMessage(Boolean a_isSelected)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.OmitMultiFeedCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);

            if (a_isSelected)
            {
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_selected = (UInt32)IPAddress.HostToNetworkOrder(0x00000000);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] is_selected_array = BitConverter.GetBytes(is_selected);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_selected_array, 0, array, elementsSoFar, is_selected_array.Length);
            elementsSoFar += is_selected_array.Length;
        }
    }// class OmitMultiFeedMessage

    /// <summary>
    /// Header-only, 8 bytes, with no payload.
    /// </summary>
    internal class SelfTestMessage : Message
    {
        public SelfTestMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.SelfTestCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class SelfTestMessage

    /// <summary>
    /// Same 12-byte layout as ImageCalibrationMessage, with a 1 or 0 flag word after the header.
    /// </summary>
    internal class PrintTestMessage : Message
    {
        private UInt32 is_enabled;
        public PrintTestMessage(Boolean isEnabled)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.PrintTestCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            if (isEnabled)
            {
                is_enabled = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_enabled = 0x00000000;
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] is_enabled_array = BitConverter.GetBytes(is_enabled);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_enabled_array, 0, array, elementsSoFar, is_enabled_array.Length);
            elementsSoFar += is_enabled_array.Length;
        }
    }// class PrintTestMessage

    /// <summary>
    /// Same 12-byte layout as ImageCalibrationMessage, with its own command code.
    /// </summary>
    internal class PatchTestMessage : Message
    {
        private UInt32 is_enabled;
        public PatchTestMessage(Boolean isEnabled)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.PatchTestCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            if (isEnabled)
            {
                is_enabled = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
            else
            {
                is_enabled = 0x00000000;
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] is_enabled_array = BitConverter.GetBytes(is_enabled);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_enabled_array, 0, array, elementsSoFar, is_enabled_array.Length);
            elementsSoFar += is_enabled_array.Length;
        }
    }// class PatchTestMessage

    /// <summary>
    /// Header-only, so no position value travels with this command.
    /// </summary>
    internal class SetElevatorPositionMessage : Message
    {
        public SetElevatorPositionMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.SetElevatorPositionCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class SetElevatorPositionMessage

    /// <summary>
    /// Header-only request of 8 bytes.
    /// </summary>
    internal class ScannerLifeDataRequestMessage : Message
    {
        public ScannerLifeDataRequestMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.ScannerLifeDataRequestCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class ScannerLifeDataRequestMessage

    /// <summary>
    /// 16 bytes: the header, the echoed command code at bytes 8-11 and the result word at bytes
    /// 12-15.
    /// </summary>
    internal class OcpResponseToMessage : Message
    {
        private UInt32 command_performed;
        private UInt32 is_success;

        public OcpResponseToMessage(uint a_cmdPerformed, Boolean a_isSuccess)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.OcpResponseToCmd);
            // The length is converted in one step here rather than assigned and then swapped; the
            // stored result is the same.
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder(16);
            command_performed = (UInt32)IPAddress.HostToNetworkOrder((int)a_cmdPerformed);
            // Zero reads the same in either byte order, so the failure value needs no conversion.
            // Only the success value 1 is swapped.
            is_success = 0x00000000;
            if (a_isSuccess)
            {
                is_success = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 16;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            // Four 4-byte arrays give exactly the 16 bytes that GetSizeInBytes reports.
            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] command_performed_array = BitConverter.GetBytes(command_performed);
            Byte[] is_success_array = BitConverter.GetBytes(is_success);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(command_performed_array, 0, array, elementsSoFar, command_performed_array.Length);
            elementsSoFar += command_performed_array.Length;

            Array.Copy(is_success_array, 0, array, elementsSoFar, is_success_array.Length);
            elementsSoFar += is_success_array.Length;
        }
    } //class OcpResponseToMessage

    /// <summary>
    /// 12 bytes: the header plus one word for the count-only flag.
    /// </summary>
    internal class CountOnlyModeMessage : Message
    {
        private UInt32 is_count_only_mode;
        public CountOnlyModeMessage( Boolean isCountOnlyMode)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.CountOnlyModeCmd);
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder(12);
            // The word starts at the enabled value and is replaced only when the flag is false, so
            // it always holds one of the two converted values.
            is_count_only_mode = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            if ( !isCountOnlyMode)
            {
                is_count_only_mode = (UInt32)IPAddress.HostToNetworkOrder(0x00000000);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            // The flag word is written at bytes 8-11.
            Byte[] is_count_only_mode_array = BitConverter.GetBytes(is_count_only_mode);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_count_only_mode_array, 0, array, elementsSoFar, is_count_only_mode_array.Length);
            elementsSoFar += is_count_only_mode_array.Length;
        }
    } //class CountOnlyModeMessage

    /// <summary>
    /// Header-only. ImageAddressModeMessage sends this same command code but adds a payload word.
    /// </summary>
    internal class SetScannerPersonalityFromOCPMessage : Message
    {
        public SetScannerPersonalityFromOCPMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.SetScannerPersonalityFromOCPCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class SetScannerPersonalityFromOCPMessage

    /// <summary>
    /// 32 bytes: the 8-byte header followed by six 4-byte words for year, month, day, hour, minute
    /// and second, in that order. The fields are public but hold swapped values, so on a
    /// little-endian host reading them back as numbers gives byte-reversed results.
    /// </summary>
    internal class GMTClock : Message
    {
        public UInt32 year;
        public UInt32 month;
        public UInt32 day;
        public UInt32 hour;
        public UInt32 minute;
        public UInt32 second;



        public GMTClock(SystemManager.SYSTEMTIME a_timeDate)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.GMTClockCmd);

            // 32 is the header (8) plus six parts of 4 bytes each (24).
            size_in_bytes = 32;

            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);

			// Each 16-bit SYSTEMTIME part is widened to int before the swap, so it becomes a full
			// 4-byte word. For example, hour 13 is written as 00 00 00 0D.
			year = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wYear);
			month = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wMonth);
			day = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wDay);
			hour = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wHour);
			minute = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wMinute);
			second = (UInt32)IPAddress.HostToNetworkOrder(a_timeDate.wSecond);
        }

        /// <summary>
        /// Computed as 8 + 6 × 4 = 32. It must stay in step with the constructor and with the six
        /// copies in Serialize.
        /// </summary>
        public override int GetSizeInBytes()
        {
            int sizeInBytes = 32;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            // Each of the six time parts becomes its own 4-byte array, in the same order as the
            // copies below.
            Byte[] year_array = BitConverter.GetBytes(year);
            Byte[] month_array = BitConverter.GetBytes(month);
            Byte[] day_array = BitConverter.GetBytes(day);
            Byte[] hour_array = BitConverter.GetBytes(hour);
            Byte[] minute_array = BitConverter.GetBytes(minute);
            Byte[] second_array = BitConverter.GetBytes(second);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            // Payload offsets: year 8-11, month 12-15, day 16-19, hour 20-23, minute 24-27, second
            // 28-31. Changing the order of these copies changes the wire layout.
            Array.Copy(year_array, 0, array, elementsSoFar, year_array.Length);
            elementsSoFar += year_array.Length;

            Array.Copy(month_array, 0, array, elementsSoFar, month_array.Length);
            elementsSoFar += month_array.Length;

            Array.Copy(day_array, 0, array, elementsSoFar, day_array.Length);
            elementsSoFar += day_array.Length;

            Array.Copy(hour_array, 0, array, elementsSoFar, hour_array.Length);
            elementsSoFar += hour_array.Length;

            Array.Copy(minute_array, 0, array, elementsSoFar, minute_array.Length);
            elementsSoFar += minute_array.Length;

            Array.Copy(second_array, 0, array, elementsSoFar, second_array.Length);
            elementsSoFar += second_array.Length;
        }
    }// class GMTClock

    /// <summary>
    /// Header-only message with no payload.
    /// </summary>
    internal class ActivityNotificationMessage : Message
    {
        public ActivityNotificationMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.ActivityNotificationCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }// class ActivityNotificationMessage

    /// <summary>
    /// Header-only. Here the length 8 is passed to HostToNetworkOrder directly, which stores the
    /// same value as the two-step form used elsewhere.
    /// </summary>
    internal class EndOfJobMessage : Message
    {
        public EndOfJobMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.EndOfJobCmd);
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder(8);
        }
    }

    /// <summary>
    /// Header-only, 8 bytes.
    /// </summary>
    internal class EndOfBatchMessage : Message
    {
        public EndOfBatchMessage()
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.EndOfBatchCmd);
            size_in_bytes = 8;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
        }
    }

    /// <summary>
    /// 12 bytes, using the same command code as SetScannerPersonalityFromOCPMessage. Its payload
    /// word carries one of two fixed constants rather than a 1/0 flag.
    /// </summary>
    internal class ImageAddressModeMessage : Message
    {
        private UInt32 is_IA_mode;

        public ImageAddressModeMessage(Boolean isIAMode)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.SetScannerPersonalityFromOCPCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            
            // Starts with the constant for the true case and switches to the other only when
            // isIAMode is false. Both constants are swapped before they are stored.
            is_IA_mode = (UInt32)IPAddress.HostToNetworkOrder((int)Utils.OCP_SCANNER_PERSONALITY_I1800);

            if (!isIAMode)
            {
                is_IA_mode = (UInt32)IPAddress.HostToNetworkOrder((int)Utils.OCP_SCANNER_PERSONALITY_I600);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            // The mode word is written at bytes 8-11, after the header.
            Byte[] is_IA_mode_array = BitConverter.GetBytes(is_IA_mode);


            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(is_IA_mode_array, 0, array, elementsSoFar, is_IA_mode_array.Length);
            elementsSoFar += is_IA_mode_array.Length;
        }
    }// class ImageAddressModeMessage

    /// <summary>
    /// 12 bytes: the header plus the language number as one word.
    /// </summary>
    internal class LanguageMessage : Message
    {
        private UInt32 language;
        public LanguageMessage(UInt32 a_language)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.LanguageCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            // The language number is swapped like the header words, so Serialize can write all
            // three words as stored.
            language = (UInt32)IPAddress.HostToNetworkOrder((int)a_language);
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] language_array = BitConverter.GetBytes(language);


            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(language_array, 0, array, elementsSoFar, language_array.Length);
            elementsSoFar += language_array.Length;
        }
    }// class LanguageMessage

    /// <summary>
    /// 24 bytes: the header followed by the major, minor, build and revision words, in that order.
    /// </summary>
    internal class AppVersionMessage : Message
    {
        private UInt32 major;
        private UInt32 minor;
        private UInt32 build;
        private UInt32 revision;

        public AppVersionMessage(UInt32 a_major, UInt32 a_minor, UInt32 a_build, UInt32 a_revision)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.VersionCmd);
            size_in_bytes = 24;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            // Each version part is swapped on its own, so every part is sent most significant byte
            // first.
            major = (UInt32)IPAddress.HostToNetworkOrder((int)a_major);
            minor = (UInt32)IPAddress.HostToNetworkOrder((int) a_minor);
            build = (UInt32)IPAddress.HostToNetworkOrder((int)a_build);
            revision = (UInt32)IPAddress.HostToNetworkOrder((int)a_revision);
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 24;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] major_array = BitConverter.GetBytes(major);
            Byte[] minor_array = BitConverter.GetBytes(minor);
            Byte[] build_array = BitConverter.GetBytes(build);
            Byte[] revision_array = BitConverter.GetBytes(revision);
            
            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            // The version parts occupy bytes 8-11, 12-15, 16-19 and 20-23 in the order major,
            // minor, build, revision.
            Array.Copy(major_array, 0, array, elementsSoFar, major_array.Length);
            elementsSoFar += major_array.Length;

            Array.Copy(minor_array, 0, array, elementsSoFar, minor_array.Length);
            elementsSoFar += minor_array.Length;

            Array.Copy(build_array, 0, array, elementsSoFar, build_array.Length);
            elementsSoFar += build_array.Length;

            Array.Copy(revision_array, 0, array, elementsSoFar, revision_array.Length);
            elementsSoFar += revision_array.Length;
        }
    }//Class AppVersionMessage

    /// <summary>
    /// 12 bytes, with the same converted 1/0 selection word as OmitPrintMessage.
    /// </summary>
    internal class TogglePrinterMessage : Message
    {
        private UInt32 isSelected;

        public TogglePrinterMessage(Boolean a_IsSelected)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.TogglePrinterCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            
            // Both branches store a converted value: false becomes four zero bytes and true
            // becomes 00 00 00 01.
            if (!a_IsSelected)
            {
                isSelected = (UInt32)IPAddress.HostToNetworkOrder(0x00000000);
            }
            else
            {
                isSelected = (UInt32)IPAddress.HostToNetworkOrder(0x00000001);
            }
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] isSelected_Array = BitConverter.GetBytes(isSelected);

            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(isSelected_Array, 0, array, elementsSoFar, isSelected_Array.Length);
            elementsSoFar += isSelected_Array.Length;
        }
    }// class TogglePrinterMessage

    /// <summary>
    /// 12 bytes. The payload field is an int rather than UInt32, and BitConverter.GetBytes(int)
    /// also writes four bytes, so the layout matches the other 12-byte messages.
    /// </summary>
    internal class PrintOffsetMessage : Message
    {
        private int printOffset;

        public PrintOffsetMessage(int a_PrintOffset)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.PrintOffsetCmd);
            size_in_bytes = 12;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            // The signed value is swapped directly, with no unsigned step. For example, an offset
            // of 10 goes out as 00 00 00 0A.
            printOffset = (int)IPAddress.HostToNetworkOrder(a_PrintOffset);

        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 12;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;

         
            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] printOffset_Array = BitConverter.GetBytes(printOffset);


            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            Array.Copy(printOffset_Array, 0, array, elementsSoFar, printOffset_Array.Length);
            elementsSoFar += printOffset_Array.Length;
        }
    }// class PrintOffsetMessage

    /// <summary>
    /// 16 bytes: the header, then physical memory at bytes 8-11 and virtual memory at bytes 12-15.
    /// </summary>
    internal class AvailableMemoryMessage : Message
    {
        private UInt32 physicalMemory;
        private UInt32 virtualMemory;

        public AvailableMemoryMessage(UInt32 a_physMem, UInt32 a_virtMem)
        {
            cmd_code = (UInt32)IPAddress.HostToNetworkOrder((int)CPUMessage.AvailableMemoryCmd);
            size_in_bytes = 16;
            size_in_bytes = (UInt32)IPAddress.HostToNetworkOrder((int)size_in_bytes);
            // Each value is swapped on its own, so the two words keep their order and each is sent
            // most significant byte first.
            physicalMemory = (UInt32)IPAddress.HostToNetworkOrder((int)a_physMem);
            virtualMemory = (UInt32)IPAddress.HostToNetworkOrder((int)a_virtMem);
        }

        public override int GetSizeInBytes()
        {
            int sizeInBytes = 16;
            return sizeInBytes;
        }

        // THIS METHOD MUST BE OVERRIDEN BY THE DERIVED CLASS!!!
        public override void Serialize(byte[] array)
        {
            // Stick in the class data members  with a little extra goodness
            int elementsSoFar = 0;


            Byte[] cmd_code_array = BitConverter.GetBytes(cmd_code);
            Byte[] size_in_bytes_array = BitConverter.GetBytes(size_in_bytes);
            Byte[] physicalMemory_Array = BitConverter.GetBytes(physicalMemory);
            Byte[] virtualMemory_Array = BitConverter.GetBytes(virtualMemory);


            Array.Copy(cmd_code_array, 0, array, elementsSoFar, cmd_code_array.Length);
            elementsSoFar += cmd_code_array.Length;

            Array.Copy(size_in_bytes_array, 0, array, elementsSoFar, size_in_bytes_array.Length);
            elementsSoFar += size_in_bytes_array.Length;

            // Physical memory is copied before virtual memory, which fixes their order on the
            // wire.
            Array.Copy(physicalMemory_Array, 0, array, elementsSoFar, physicalMemory_Array.Length);
            elementsSoFar += physicalMemory_Array.Length;

            Array.Copy(virtualMemory_Array, 0, array, elementsSoFar, virtualMemory_Array.Length);
            elementsSoFar += virtualMemory_Array.Length;
        }
    }// class AvailableMemoryMessage
}// namespace WildfireOcpGui
