using System;
using System.IO;
using System.Security.Cryptography;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// CRC-32 (IEEE 802.3: reflected polynomial 0xEDB88320, initial value and final XOR
    /// 0xFFFFFFFF), computed with a 256-entry table. "123456789" gives 0xCBF43926.
    /// Used for the checksum of the Kotak reconciliation request.
    /// </summary>
    public class CRC32
    {
        private const uint CRC32_POLYNOMIAL = 0xEDB88320;
        private const int BUFFER_SIZE = 1024;

        private static readonly uint[] crc32Table = BuildTable();

        public CRC32()
        {
        }

        /// <summary>
        /// CRC-32 of the stream's bytes from its current position to its end.
        /// </summary>
        public uint GetCrc32(Stream stream)
        {
            uint crc = 0xFFFFFFFF;
            byte[] buffer = new byte[BUFFER_SIZE];
            int count = stream.Read(buffer, 0, BUFFER_SIZE);
            while (count > 0)
            {
                crc = Update(crc, buffer, 0, count);
                count = stream.Read(buffer, 0, BUFFER_SIZE);
            }
            return ~crc;
        }

        /// <summary>
        /// Runs the bytes through the table on a running (not yet inverted) CRC value.
        /// </summary>
        internal static uint Update(uint crc, byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                crc = (crc >> 8) ^ crc32Table[(crc ^ buffer[i]) & 0xFF];
            }
            return crc;
        }

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((entry & 1) == 1)
                    {
                        entry = (entry >> 1) ^ CRC32_POLYNOMIAL;
                    }
                    else
                    {
                        entry = entry >> 1;
                    }
                }
                table[i] = entry;
            }
            return table;
        }
    }

    /// <summary>
    /// The same CRC-32 as a HashAlgorithm (32-bit hash, most significant byte first), for use
    /// wherever the framework hashing interface is wanted.
    /// </summary>
    public class CRC32HASH : HashAlgorithm
    {
        private uint crc;

        public CRC32HASH()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            crc = CRC32.Update(crc, array, ibStart, cbSize);
        }

        protected override byte[] HashFinal()
        {
            uint value = ~crc;
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
