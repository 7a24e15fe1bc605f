/*
 * Wraps native system calls and a debug serial port behind static helpers. The memory helpers fill
 * a MEMORYSTATUS through GlobalMemoryStatus and return or format its fields. The display helpers
 * query orientation support or colour depth and only show the result in a message box. The time
 * helpers pass a SYSTEMTIME straight to the native get and set calls. SerialPortInit opens the
 * shared m_serialPort once, trying COM1 and then COM4, and Trace writes to it only while that
 * field is non-null, so traces sent before initialization or after a failed open are dropped
 * without error.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;	// Unmanaged function prototypes
using System.Drawing;       //rectangle
using System.Reflection;
using System.IO.Ports;                  // Needed for the Stream and Serial port classes

namespace WildfireOcpGui
{
    /// <summary>
    /// This class provide access to system level functions:
    /// such as memory checks, time sets, etc.
    /// </summary>
    internal static class SystemManager
    {
        #region SETUP_STRUCT et al
        /// <summary>
        /// Mirrors the native device-mode record field by field and is passed by ref to
        /// ChangeDisplaySettingsEx. The DeviceName0..31 and FormName0..31 runs give 32-character
        /// name buffers inline in the struct. Field order and types define the native layout, and
        /// GetDisplaySettings computes Size from Marshal.SizeOf of this layout, so reordering or
        /// resizing any field changes what the native call reads and writes.
        /// </summary>
        private struct DeviceMode
        {
            public char DeviceName0, DeviceName1, DeviceName2, DeviceName3, DeviceName4, DeviceName5, DeviceName6, DeviceName7,
                        DeviceName8, DeviceName9, DeviceName10, DeviceName11, DeviceName12, DeviceName13, DeviceName14, DeviceName15,
                        DeviceName16, DeviceName17, DeviceName18, DeviceName19, DeviceName20, DeviceName21, DeviceName22, DeviceName23,
                        DeviceName24, DeviceName25, DeviceName26, DeviceName27, DeviceName28, DeviceName29, DeviceName30, DeviceName31;
            public Int16 SpecVersion;
            public Int16 DriverVersion;
            public Int16 Size;
            public Int16 DriverExtra;
            public int Fields;
            public Int16 Orientation;
            public Int16 PaperSize;
            public Int16 PaperLength;
            public Int16 PaperWidth;
            public Int16 Scale;
            public Int16 Copies;
            public Int16 DefaultSource;
            public Int16 PrintQuality;
            public Int16 Color;
            public Int16 Duplex;
            public Int16 YResolution;
            public Int16 TTOption;
            public Int16 Collate;
            public char FormName0, FormName1, FormName2, FormName3, FormName4, FormName5, FormName6, FormName7,
                        FormName8, FormName9, FormName10, FormName11, FormName12, FormName13, FormName14, FormName15,
                        FormName16, FormName17, FormName18, FormName19, FormName20, FormName21, FormName22, FormName23,
                        FormName24, FormName25, FormName26, FormName27, FormName28, FormName29, FormName30, FormName31;
            public Int16 LogPixels;
            public int BitsPerPel;
            public int PelsWidth;
            public int PelsHeight;
            public int DisplayFlags;
            public int DisplayFrequency;
            public int DisplayOrientation;
        }
        /// <summary>
        /// Written into DeviceMode.Fields by GetDisplaySettings to select the orientation query;
        /// ChangeDisplaySettingsTest below is the flags argument for the same call.
        /// </summary>
        private static int DisplayQueryOrientation = 0x01000000;
        private static int ChangeDisplaySettingsTest = 0x00000002;
        #endregion

        /// <summary>
        /// The sequential layout matches the record that GlobalMemoryStatus fills. Every size is a
        /// 32-bit uint, so no field can hold a value of 4 GB or more.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUS
        {
            /// <summary>
            /// None of the callers in this class set this field before calling GlobalMemoryStatus.
            /// </summary>
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        /// <summary>
        /// The ushort fields follow native order and must stay sequential. GetSysTime and
        /// SetSysTime hand this struct by ref to the native time calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        //Memory Status
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        /// <summary>
        /// Reports store pages, RAM pages and page size through its three ref arguments. Every
        /// caller here ignores the int return value.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern int GetSystemMemoryDivision(ref uint lpdwStorePages,
            ref uint lpdwRamPages, ref uint lpdwPageSize);

        //get free disk space - may not need this given CFAvailablevInBytes method, below
        [DllImport("Coredll.dll")]
        public static extern bool GetDiskFreeSpaceEx(string a_drive,
            out ulong FreeBytesAvailable, out ulong TotalBytesAvailable, out ulong TotalFreeBytes);

        [DllImport("ntlmssp.dll")]
        public static extern bool NTLMSetUserInfo(string pszUser, string pszPassword);

        // get/set time
        [DllImport("coredll.dll")]
        public static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// This is private, so callers go through SetSysTime, which throws when this returns zero.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);

        //display color depth
        [DllImport("coredll.dll", SetLastError=true)]
        static extern IntPtr GetDC(IntPtr hwnd);

        // Constant to get the bits per pixel
        const int BitsPerPixel = 12;             // BITSPIXEL

        /// <summary>
        /// Each successful GetDC must be paired with a release. GetColorDepth releases with the
        /// same window handle, IntPtr.Zero, that it used to acquire the context.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// GetColorDepth calls this with the BitsPerPixel index to read the colour depth of the
        /// screen device context.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int GetDeviceCaps(IntPtr hdc, int index);

        /// <summary>
        /// GetDisplaySettings treats a return of 0 as success and shows any other value to the
        /// operator as an error code.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int ChangeDisplaySettingsEx(string deviceName,
            ref DeviceMode deviceMode, IntPtr hwnd, int flags, IntPtr param );

        /// <summary>
        /// Get the free space on the specified drive.  On mobile the hard disk may be
        /// some sort of battery-backup memory?
        /// </summary>
        /// <returns>int, in bytes - to MB, divide by 1048576</returns>
        public static ulong CFAvailableInBytes()
        {
            // Only the first out value, the free bytes available, is returned; size and avail are
            // filled and discarded.
            ulong freespace;
            ulong size;
            ulong avail;

            // The boolean result of the call is not checked. The root path string is the same one
            // DeleteNKBin uses.
            GetDiskFreeSpaceEx(
                "\\.\\Hard Disk\\",
                out freespace,
                out size,
                out avail);
            // For example, 104857600 free bytes returns 104857600, which is 100 MB after dividing
            // by 1048576.
            return freespace;
        }
        /// <summary>
        /// Check if Display is capable of rotation: portrait<-->landscape
        /// </summary>
        public static void GetDisplaySettings()
        {
            string displayChecked;
            bool rotationAvailable = false;

            // Size must hold the marshalled size of the struct before the call, and Fields selects
            // the orientation query, so both are set before lpDevMode is passed.
            SystemManager.DeviceMode lpDevMode = new SystemManager.DeviceMode();
            //needed only on windows mobile
            lpDevMode.Size = (Int16)System.Runtime.InteropServices.Marshal.SizeOf(lpDevMode);
            lpDevMode.Fields = SystemManager.DisplayQueryOrientation;

            // The struct is passed by ref, so the native call writes DisplayOrientation back into
            // lpDevMode for the check below.
            int val = SystemManager.ChangeDisplaySettingsEx(
                null, ref lpDevMode, IntPtr.Zero,
                SystemManager.ChangeDisplaySettingsTest, IntPtr.Zero);
            if (val == 0)
            {
                // Any non-zero orientation counts as rotation support. For example, a returned
                // DisplayOrientation of 2 shows "Screen rotation supported: True", while 0 shows
                // False.
                if (lpDevMode.DisplayOrientation != 0)
                    rotationAvailable = true;
                displayChecked = String.Format("Screen rotation supported: {0}", rotationAvailable);
            }
            else
                displayChecked = String.Format("ChangeDisplaySettingsEx failed with error code: {0}", val);

            // The result is only shown to the operator and never returned, so callers cannot act
            // on it.
            MessageBox.Show(displayChecked, "Screen rotation check");
        }

        /// <summary>
        /// Get the color depth of the active display.
        /// </summary>
        public static void GetColorDepth()
        {
            // The screen size comes from the managed Screen API and the depth from the native
            // device context, so the two values are gathered independently.
            Rectangle dsk = Screen.PrimaryScreen.Bounds;
            // A zero window handle asks for the device context of the whole screen.
            IntPtr hdc = GetDC(IntPtr.Zero);
            if (IntPtr.Zero == hdc)
            {
                MessageBox.Show("Failed to get device handle");
                // Returning here skips ReleaseDC, because no context was acquired.
                return;
            }

            int colorDepth = GetDeviceCaps(hdc, BitsPerPixel);

            // A failed release is reported, but the depth already read is still shown afterwards.
            if (ReleaseDC(IntPtr.Zero, hdc) == 0)       // 0 if hdc is not released.
            {
                MessageBox.Show("Failed to release the device handle");
            }

            // For example, a 480 by 640 screen at 16 bits shows "480 x 640 16 bpp".
            string displayChecked = String.Format("{0} x {1} {2} bpp",dsk.Width, dsk.Height, colorDepth);
            MessageBox.Show(displayChecked, "Screen information");
        }

        /// <summary>
        /// Takes a fresh GlobalMemoryStatus snapshot and appends one "label: value" line per field.
        /// Each value is in the raw units of the struct, and the memory load field is a percentage.
        /// </summary>
        public static void ShowMemory()
        {
            uint storePages = 0;
            uint ramPages = 0;
            uint pageSize = 0;
            GetSystemMemoryDivision(ref storePages, ref ramPages, ref pageSize);

            MEMORYSTATUS ms = new MEMORYSTATUS();
            GlobalMemoryStatus(ref ms);

            StringBuilder caption = new StringBuilder();
            caption.Append("Memory Load: " + ms.dwMemoryLoad.ToString() + "\n");
            caption.Append("Total Physical: " + ms.dwTotalPhys.ToString() + "\n");
            caption.Append("Avail Physical: " + ms.dwAvailPhys.ToString() + "\n");
            caption.Append("Total Page File: " + ms.dwTotalPageFile.ToString() + "\n");
            caption.Append("Avail Page File: " + ms.dwAvailPageFile.ToString() + "\n");
            caption.Append("Total Virtual: " + ms.dwTotalVirtual.ToString() + "\n");
            caption.Append("Avail Virtual: " + ms.dwAvailVirtual.ToString() + "\n");
            MessageBox.Show(caption.ToString(), "Memory status");
        }

        /// <summary>
        /// Each call takes a new snapshot, so the result reflects the moment of the call. It is a
        /// 32-bit count of free virtual bytes.
        /// </summary>
        public static uint GetAvailVirtualMemory()
        {
            uint storePages = 0;
            uint ramPages = 0;
            uint pageSize = 0;
            GetSystemMemoryDivision(ref storePages, ref ramPages, ref pageSize);

            MEMORYSTATUS ms = new MEMORYSTATUS();
            GlobalMemoryStatus(ref ms);

            return ms.dwAvailVirtual;
        }
        /// <summary>
        /// Uses the same snapshot sequence as GetAvailVirtualMemory but returns free physical
        /// memory.
        /// </summary>
        public static uint GetAvailPhysicalMemory()
        {
            uint storePages = 0;
            uint ramPages = 0;
            uint pageSize = 0;
            GetSystemMemoryDivision(ref storePages, ref ramPages, ref pageSize);

            MEMORYSTATUS ms = new MEMORYSTATUS();
            GlobalMemoryStatus(ref ms);

            return ms.dwAvailPhys;
        }

        /// <summary>
        /// Get PPC system time in UTC
        /// </summary>
        /// <param name="a_systime">output: sys time as type SYSTEMTIME</param>
        public static void GetSysTime(ref SYSTEMTIME a_systime)
        {
            // The caller's struct is filled in place through the ref parameter.
            SystemManager.GetSystemTime(ref a_systime);
        }
        /// <summary>
        /// The struct is taken by value and then passed by ref to the native call, so the caller's
        /// copy is never changed.
        /// </summary>
        public static void SetSysTime(SystemManager.SYSTEMTIME a_systime)
        {
            if (SystemManager.SetSystemTime(ref a_systime) == 0)
                throw new InvalidOperationException("SetSystemTime failed");
        }

        /// <summary>
        /// Convert the bytes for the serial number manually - use same method for PDA and ASIC;
        /// At the moment, we're receiving two bytes too few from the serial number bytes.
        /// This means that we cannot convert using the DotNet library method, so convert manually.
        /// </summary>
        /// <param name="a_bytes">array of bytes, serial number</param>
        /// <returns>Hex string of the serial number</returns>
        public static char[] hexDigits = {'0', '1', '2', '3', '4', '5', '6', '7',
                                     '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
        /// <summary>
        /// Each byte becomes two upper-case hex characters, high nibble first. For example, {0x0A,
        /// 0xFF} gives "0AFF". An empty array yields an empty string.
        /// </summary>
        public static string ToHexString(byte[] a_bytes)
        {
            // The output is always exactly twice the input length, because every byte produces two
            // digits including any leading zero.
            char[] chars = new char[a_bytes.Length * 2];
            for (int i = 0; i < a_bytes.Length; i++)
            {
                int b = a_bytes[i];
                // b holds a byte widened to int, so both b >> 4 and b & 0xF fall in 0..15 and
                // always index inside hexDigits. For example, 0xAB maps to 'A' then 'B'.
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return new string(chars);
        }
        /// <summary>
        /// Called when "clear path" is pressed. 
        /// </summary>
        public static void DeleteNKBin()
        {
            // Because of the existence check, pressing the button again after the file is gone
            // does nothing.
            const string fileName = "\\.\\Hard Disk\\NK.bin";
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        /// <summary>
        /// This port is shared by SerialPortInit and Trace, and null means trace output is off.
        /// Only SerialPortInit assigns it, and it disposes and nulls the port on every failure path
        /// it handles.
        /// </summary>
        static SerialPort m_serialPort = null;
        /// <summary>
        /// Runs only on the ModScanner platform and only while no port object exists, so repeated
        /// calls after a successful open do nothing. After a failure the field is null again, and a
        /// later call retries from COM1.
        /// </summary>
        public static void SerialPortInit()
        {
            // If platform is Mod Scanner
            if (Utils.Platform.PLATFORM_VELNETO == Utils.GetOCPPlatform())
            {
                // If the serial port does not already exist then create a new one
                if (null == m_serialPort)
                {
                    bool exceptionOccured = false;

                    // Create a new SerialPort object with default settings.
                    m_serialPort = new SerialPort();
                    // The port is fixed at 115200 baud, 8 data bits, no parity, one stop bit and
                    // no handshake. NewLine is "\n\r", so every WriteLine ends with a line feed
                    // followed by a carriage return.
                    m_serialPort.PortName = "COM1";
                    m_serialPort.BaudRate = 115200;
                    m_serialPort.Parity = Parity.None;
                    m_serialPort.DataBits = 8;
                    m_serialPort.StopBits = StopBits.One;
                    m_serialPort.Handshake = Handshake.None;
                    m_serialPort.NewLine = "\n\r";
                    // The 500 ms timeouts make a blocked read or write throw a timeout exception
                    // instead of waiting indefinitely.
                    m_serialPort.ReadTimeout = 500;
                    m_serialPort.WriteTimeout = 500;
                    try
                    {
                        m_serialPort.Open();
                        if (m_serialPort.IsOpen)
                        {
                            // Add a new line to get us off to the bottom of the
                            // screen when running with a terminal emulator like TeraTerm
                            m_serialPort.WriteLine(m_serialPort.NewLine);
                            // The banner is written before the first Trace, so the first
                            // timestamped line follows the version and port details.
                            m_serialPort.WriteLine("Wildfire OCP Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                            m_serialPort.WriteLine(String.Format("Compact Framework Version: {0}", Environment.Version));
                            m_serialPort.WriteLine("Serial Port: " + m_serialPort.PortName);
                            // Trace can write here because m_serialPort is already assigned and
                            // open.
                            SystemManager.Trace("UTC Time");
                        }
                        else
                        {
                            if (null != m_serialPort)
                            {
                                m_serialPort.Dispose();
                                m_serialPort = null;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception leads to the COM4 retry, including one thrown by the
                        // banner writes after a successful open.
                        exceptionOccured = true;
                    }
                    // If there was an exception on COM1 retry on COM4.  This COM port
                    // is used on development modules that have a 7 pin Molex connector.
                    if (exceptionOccured)
                    {
                        // Create a new SerialPort object with default settings.
                        m_serialPort.PortName = "COM4";
                        // The same SerialPort object and all its COM1 settings are reused, and
                        // only PortName changes.
                        try
                        {
                            m_serialPort.Open();
                            if (m_serialPort.IsOpen)
                            {
                                // Add a new line to get us off to the bottom of the
                                // screen when running with a terminal emulator like TeraTerm
                                m_serialPort.WriteLine(m_serialPort.NewLine);
                                m_serialPort.WriteLine("Wildfire OCP Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                                m_serialPort.WriteLine(String.Format("Compact Framework Version: {0}", Environment.Version));
                                m_serialPort.WriteLine( "Serial Port: " + m_serialPort.PortName);
                                SystemManager.Trace("UTC Time");
                            }
                            else
                            {
                                if (null != m_serialPort)
                                {
                                    m_serialPort.Dispose();
                                    m_serialPort = null;
                                }
                            }
                        }
                        catch
                        {
                            // Release the port so that Trace does not write to a closed port
                            if (null != m_serialPort)
                            {
                                m_serialPort.Dispose();
                                m_serialPort = null;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is a debug routine that will write messages out the serial port
        /// with a time stamp.
        /// </summary>
        /// <param name="str">char string created in displayhandler used for debugging</param>
        public static void Trace(string str)
        {
            // If the serial COM port is open
            if (null != m_serialPort)
            {
                // Get the current time
                DateTime now = DateTime.UtcNow;
                // For example, a call at 14:05:09.042 UTC with "Scan start" writes "14:05:09:042
                // Scan start" followed by NewLine. Trace has no catch, so a write that exceeds
                // WriteTimeout throws out to the caller.
                string formatString = "HH:mm:ss:fff";

                // Format for ex: 23:59:59:999
                string curTime = now.ToString(formatString);

                // Add the time as a prepend - this allows viewing of elapsed time in real time
                string writeStr = curTime + " " + str;

                // Write the string to the specific serial port
                m_serialPort.WriteLine(writeStr);
            }
        }
    }
}
