// Stand-in for the BillerComResponse COM component (BillerComResponse.BillerComResponseInfo, the
// BillDesk checksum) for local runs: the COM object exists only on the original Windows hosts.
// Only the members PGAdmin calls are here. ProcessMessage computes a real checksum of the whole
// message it is given (the callers pass "message|key"): the standard CRC-32 (IEEE 802.3,
// polynomial 0xEDB88320, initial value and final XOR 0xFFFFFFFF) of its UTF-8 bytes, exposed
// through dblCheckSum as an unsigned value (0 to 4294967295) in a double.
using System;
using System.Text;

namespace BillerComResponse
{
    public class BillerComResponseInfo
    {
        private static readonly uint[] Table = BuildTable();

        /// <summary>CRC-32 of the last message given to <see cref="ProcessMessage"/>; 0 before any.</summary>
        public double dblCheckSum { get; private set; }

        /// <summary>Computes the checksum of <paramref name="message"/> into <see cref="dblCheckSum"/>.</summary>
        public void ProcessMessage(string message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(message))
            {
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            dblCheckSum = crc ^ 0xFFFFFFFFu;
        }

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
