// Stand-in for HDFC's UPIKit client library (UPIKit.UPISecurity) for local runs: NuGet does not
// serve it. Only Encrypt and Decrypt, the members PGAdmin calls, are here, as a real inverse pair:
// AES in ECB mode with PKCS7 padding, ciphertext written as uppercase hex.
// Key: a text of 32, 48 or 64 hex digits is taken as the key bytes themselves (AES-128/192/256);
// otherwise the key's UTF-8 bytes are used when they are 16, 24 or 32 bytes long; any other key
// is reduced to the first 16 bytes of its SHA-256 digest (AES-128).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UPIKit
{
    public static class UPISecurity
    {
        /// <summary>Encrypts the UTF-8 text and returns uppercase hex.</summary>
        public static string Encrypt(string data, string key)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            byte[] input = Encoding.UTF8.GetBytes(data);
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return ToHex(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>Decrypts hex text produced by <see cref="Encrypt"/> (either case; surrounding whitespace ignored).</summary>
        public static string Decrypt(string data, string key)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            byte[] input = FromHex(data.Trim());
            if (input == null || input.Length == 0 || input.Length % 16 != 0)
            {
                throw new CryptographicException("The data is not hex text of AES blocks.");
            }
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("A key is required.", "key");
            }
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = KeyBytes(key.Trim());
            return aes;
        }

        private static byte[] KeyBytes(string key)
        {
            if (key.Length == 32 || key.Length == 48 || key.Length == 64)
            {
                byte[] fromHex = FromHex(key);
                if (fromHex != null)
                {
                    return fromHex;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            if (bytes.Length == 16 || bytes.Length == 24 || bytes.Length == 32)
            {
                return bytes;
            }
            using (SHA256 sha = SHA256.Create())
            {
                byte[] digest = sha.ComputeHash(bytes);
                byte[] key128 = new byte[16];
                Array.Copy(digest, key128, 16);
                return key128;
            }
        }

        private static string ToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        /// <summary>Hex text to bytes, or null when the text is not an even run of hex digits.</summary>
        private static byte[] FromHex(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                return null;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int high = HexValue(hex[2 * i]);
                int low = HexValue(hex[2 * i + 1]);
                if (high < 0 || low < 0)
                {
                    return null;
                }
                bytes[i] = (byte)((high << 4) | low);
            }
            return bytes;
        }

        private static int HexValue(char c)
        {
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'a' && c <= 'f') return c - 'a' + 10;
            if (c >= 'A' && c <= 'F') return c - 'A' + 10;
            return -1;
        }
    }
}
