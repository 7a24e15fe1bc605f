/*
 * Decides at startup whether to run the main form. On a non-default OCP platform with more than 16
 * MB of CF space, it copies an embedded PartitionManager executable to \Windows\WildfireOcp.exe
 * and exits instead.
 */
using System;
using System.Windows.Forms;


namespace WildfireOcpGui
{
	static class Program
	{
		static bool NeedToFixFileSystem() 
		{
			if(WildfireOcpGui.Utils.GetOCPPlatform() == default(Utils.Platform))
			{
			   return false;
			}

			// 16777216 is 16 x 1024 x 1024 bytes; this is checked only after the platform test
			// above has passed.
			if(SystemManager.CFAvailableInBytes() > 16777216) // 16MB  
			{
				// Bad image, write file

				try
				{
					System.IO.Stream assemblyStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("WildfireOcpGui.Resources.PartitionManager.PartitionManager.exe");
					byte[] rgb = new byte[assemblyStream.Length];
					assemblyStream.Read(rgb, 0, (int)assemblyStream.Length);

					System.IO.FileStream fileStream = null;

					// Write it
					fileStream = System.IO.File.Create("\\Windows\\WildfireOcp.exe");
					fileStream.Write(rgb, 0, (int)assemblyStream.Length);
					fileStream.Flush();
					fileStream.Close();

					assemblyStream.Close();
					rgb = null;
				}
				catch
				{
				}

				// Returns true even if extraction failed, because the empty catch ignores errors.
				return true;			// This program does not launch
			}

			return false;
		}


		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main() 
		{
			try
			{
				if(!NeedToFixFileSystem())
				{
					Application.Run(new Form1());
				}
			}
			catch
			{
				//Gulp up the exception so Batch files in system don't get jacked by unhandled exception messages
			}
		}
	}
}
