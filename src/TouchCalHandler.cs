/*
 * Runs the platform touch-calibration routine, then reads the CalibrationData value under the
 * touch registry key and, when it is a string, writes it as Unicode text to TouchCal.txt on the
 * hard disk.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Text;
using WildfireOcpGui.Resources.Strings;


namespace WildfireOcpGui
{
       class TouchCalHandler
    {
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError = true)]
        private static extern bool TouchCalibrate();

        public void Run()
        {
            Utils.WriteTouchCalStringFile();
            // The returned success flag is ignored, so the registry is read even after a failed
            // calibration.
            TouchCalibrate();
            
            // Write out the resulting calibration.
            object calValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\TOUCH",
                                                "CalibrationData",
                                                null);

            if (calValue != null)
            {
                // A value stored under a non-string registry type yields null here, and nothing is
                // written.
                string str = calValue as string;

                if (str != null)
                {
                    // Write the file to our hard disk.
                    using (StreamWriter file = new StreamWriter("\\Hard Disk\\TouchCal.txt",
                                                                false,
                                                                System.Text.Encoding.Unicode))
                    {
                        // The writer was opened with append false, so an existing file is replaced
                        // rather than extended.
                        file.Write(str);   
                        file.Close();
                    }
                }
            }
        }
    }


}
