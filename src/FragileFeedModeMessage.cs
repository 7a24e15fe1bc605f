/*
 * Builds a 12-byte command message that turns fragile feed mode on or off. The constructor
 * converts the command code, the total size and the enabled flag to network byte order. Serialize
 * then copies these three fields into the caller's buffer in that order.
 */
using System;
using System.Text;
using System.Net;

namespace WildfireOcpGui
{
    class FragileFeedModeMessage : Message
    {
        /// <summary>
        /// Holds 1 or 0 already in network byte order, so Serialize writes it without converting it
        /// again.
        /// </summary>
        private uint m_nEnabled;

        /// <summary>
        /// Constructor for FragileFeedModeMessage
        /// </summary>
        /// <param name="bEnabled">true to enable fragile feed mode</param>
        public FragileFeedModeMessage(bool bEnabled)
        {
            cmd_code = (uint)IPAddress.HostToNetworkOrder((int)(CPUMessage.FragileFeedModeCmd));
            size_in_bytes = (uint)IPAddress.HostToNetworkOrder(this.GetSizeInBytes());

            if (bEnabled)
            {
                // On a little-endian host, 1 is byte-swapped here, so it serializes as the bytes
                // 00 00 00 01.
                this.m_nEnabled = (uint)IPAddress.HostToNetworkOrder(1);
            }
            else
            {
                this.m_nEnabled = (uint)IPAddress.HostToNetworkOrder(0);
            }
        }

        /// <summary>
        /// Get the total size of the fragile feed mode message in bytes
        /// </summary>
        /// <returns>int having the size of a fragile feed mode message</returns>
        public override int GetSizeInBytes()
        {
            // The size of overall message
            int nTotalSize = 12;

            // Return the Size!
            return nTotalSize;
        }

        /// <summary>
        /// Serializing the fragile feed mode message to an array
        /// </summary>
        /// <param name="array">byte array to copy message</param>
        public override void Serialize(byte[] array)
        {
            int index = 0;

            // BitConverter writes the already swapped values in host order, which puts them on the
            // wire in network order.
            byte[] command = BitConverter.GetBytes(cmd_code);
            byte[] size = BitConverter.GetBytes(size_in_bytes);
            byte[] enabled = BitConverter.GetBytes(m_nEnabled);

            // The array must hold at least 12 bytes, or Array.Copy throws.
            Array.Copy(command, 0, array, index, command.Length);
            index = index + command.Length;

            Array.Copy(size, 0, array, index, size.Length);
            index = index + size.Length;

            Array.Copy(enabled, 0, array, index, enabled.Length);
            index = index + enabled.Length;

        }
    }
}
