/*
 * Writes a received file to the compact flash card in three calls. OpenFile checks free space and
 * creates a Temp-prefixed file, WriteFile appends byte ranges through a BinaryWriter, and
 * CloseFile closes the writer and then the stream. The three share the writer and stream fields,
 * so OpenFile must succeed before the others are called. Each step reports failure by returning
 * false rather than throwing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WildfireOcpGui
{
    public class FileManager
    {
        /// <summary>
        /// Set by OpenFile and used by WriteFile and CloseFile; null until OpenFile has opened a
        /// file.
        /// </summary>
        private FileStream m_fileStream;
        private BinaryWriter m_binWriter;
        private string m_origFilename;
        private string m_tempFilename;

        // FreeBytes available to user
        // TotalBytes of the disk (or partition) 
        // TotalFree bytes on the disk
        [DllImport("Coredll.dll")]
        public static extern bool GetDiskFreeSpaceEx(
            string a_drive,
            out ulong FreeBytesAvailable,
            out ulong TotalBytesAvailable,
            out ulong TotalFreeBytes);

        public FileManager()
        {
            m_fileStream = null;
            m_binWriter = null;
            
            m_origFilename = null;
            m_origFilename = null;
        }


        /// <summary>
        /// Asks Windows CE for the bytes available to the caller on the \.\Hard Disk\ volume. The
        /// total and total-free outputs are filled in but not returned.
        /// </summary>
        public ulong CFAvailableInBytes()
        {
            ulong lFreeBytesAvailable = 0;
            ulong lTotalBytesAvailable = 0;
            ulong lTotalFreeBytes = 0;

            GetDiskFreeSpaceEx(@"\.\Hard Disk\",
                out lFreeBytesAvailable,
                out lTotalBytesAvailable,
                out lTotalFreeBytes);

            return lFreeBytesAvailable;
        }


        public bool OpenFile(int a_fileSizeInBytes, string a_filename)
        {
            ulong lFreeBytesAvailable;
            lFreeBytesAvailable = CFAvailableInBytes();

            bool success = true;
            // The free count is cast to long and compared with the requested size. For example,
            // 1000 bytes free and 1500 needed traces a message, and OpenFile returns false without
            // touching any file.
            if ((long)lFreeBytesAvailable < a_fileSizeInBytes)
            {
                success = false;
                SystemManager.Trace(String.Format("Not enough room on Compact Flash, Need: {0}, Avail: {1}",
                    a_fileSizeInBytes, lFreeBytesAvailable));
            }
       
            if(success)
            {
                try
                {
                    // For a_filename "scan.pdf" the target name is \.\Hard Disk\scan.pdf, while
                    // the file actually written is \.\Hard Disk\Tempscan.pdf.
                    m_origFilename = @"\.\Hard Disk\" + a_filename;
                    m_tempFilename = @"\.\Hard Disk\Temp";
                    m_tempFilename += a_filename;
                    
                    // An older temp file of the same name is deleted first. FileShare.None keeps
                    // other openers out while it is written.
                    if (File.Exists(m_tempFilename) == true)
                        File.Delete(m_tempFilename);
                    m_fileStream = File.Open(m_tempFilename,
                        FileMode.Create, FileAccess.Write, FileShare.None);
                    m_binWriter = new BinaryWriter(m_fileStream);
                }
                catch
                {
                    // Any exception while deleting, opening or creating the writer lands here.
                    // Whatever was opened is closed so the file is not left held open.
                    success = false;
                    if (m_binWriter != null)
                        m_binWriter.Close();
                    if (m_fileStream != null)
                        m_fileStream.Close();
                }
            }

            return success;
        }

        public bool WriteFile(byte[] a_file, int a_offsetInBytes, int a_Length)
        {
            bool success = true;

            try
            {
                // Writes a_Length bytes of a_file starting at a_offsetInBytes. If no writer is
                // open, or the range falls outside a_file, the exception is caught and false is
                // returned.
                m_binWriter.Write(a_file, a_offsetInBytes, a_Length);
            }
            catch
            {
                success = false;
            }
          
            return success;
        }

        public bool CloseFile()
        {
            bool success = true;

            try
            {

                // Writer and stream are closed in separate try blocks so a failure on the first
                // still lets the second run. Either failure makes the result false.
                m_binWriter.Close();
            }
            catch
            {
                success = false;
            }

            try
            {
                m_fileStream.Close();
            }
            catch
            {
                success = false;
            }
            return success;
        }
    }
}
