/*
 * Plays a sound asynchronously through the Windows CE PlaySound export in CoreDll, either from a
 * file path or from bytes read out of a stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WildfireOcpGui
{
	public class Sound
	{
		private enum Flags:int
		{
			SND_SYNC=0x0000,
			SND_ASYNC=0x0001,
			SND_NODEFAULT = 0x0002 ,
			SND_MEMORY=0x0004,
			SND_LOOP =0x0008,
			SND_NOSTOP=0x0010,
			SND_NOWAIT=      0x00002000, 
			SND_ALIAS =0x00010000, 
			SND_ALIAS_ID =0x00110000, 
			SND_FILENAME =0x00020000, 
			SND_RESOURCE =0x00040004,
		}

		[System.Runtime.InteropServices.DllImport("CoreDll.DLL",EntryPoint="PlaySound",SetLastError=true)]
		private static extern int WCE_PlaySound(string szSound, IntPtr hMod,int flags); 
		[System.Runtime.InteropServices.DllImport("CoreDll.DLL",EntryPoint="PlaySound",SetLastError=true)]
		private static extern int WCE_PlaySoundBytes(byte [] szSound, IntPtr hMod,int flags);
		byte [] m_soundBytes;
		// The bytes last played stay pinned, as PlaySound goes on reading them after it returns,
		// until the next sound stops them.
		static GCHandle ms_soundPin;
		string m_fileName;
		public Sound(string fileName)
		{
			m_fileName=fileName;
		}
		public Sound(Stream stream)
		{
			// Reads the stream into a buffer sized to its Length, and those bytes are kept for
			// every later Play.
			m_soundBytes = new byte[stream.Length];
			int offset = 0;
			int count;
			while (offset < m_soundBytes.Length && (count = stream.Read(m_soundBytes, offset, m_soundBytes.Length - offset)) > 0)
			{
				offset += count;
			}
		}
		public void Play()
		{
			// A file name wins when one is set. An instance built from a stream has a null name
			// and plays its bytes with SND_MEMORY, and SND_ASYNC returns without waiting for the
			// sound to end.
			if ( m_fileName != null)
			{
				WCE_PlaySound(m_fileName, System.IntPtr.Zero, (int)(Flags.SND_FILENAME   | Flags.SND_ASYNC));
			}
			else
			{
				GCHandle soundPin = GCHandle.Alloc(m_soundBytes, GCHandleType.Pinned);
				WCE_PlaySoundBytes(m_soundBytes, System.IntPtr.Zero, (int)(Flags.SND_ASYNC   | Flags.SND_MEMORY));
				if (ms_soundPin.IsAllocated)
				{
					ms_soundPin.Free();
				}
				ms_soundPin = soundPin;
			}
		}
	}
}
