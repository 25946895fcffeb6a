// Stand-in for the BouncyCastleAESEncryption wrapper (BouncyCastleAESEncryptDecrypt, the Central
// Bank of India AES helper) for local runs: NuGet does not serve it. Only Encrypt and Decrypt, the
// members PGAdmin calls, are here, as a real inverse pair handed on to the served package
// Portable.BouncyCastle 1.9.0: AES in GCM mode (GcmBlockCipher over AesEngine, 128-bit tag).
//   key    = UTF-8 bytes of the key when they are 16, 24 or 32 bytes long, otherwise SHA-256(key)
//   nonce  = 12 random bytes per message
//   output = Base64( nonce || ciphertext || tag )
// Decrypt also accepts URL-encoded Base64 and ignores surrounding whitespace.
using System;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace BouncyCastleAESEncryption
{
    public static class BouncyCastleAESEncryptDecrypt
    {
        private const int NonceLength = 12;
        private const int TagBits = 128;
        private static readonly SecureRandom Random = new SecureRandom();

        /// <summary>Encrypts the UTF-8 text with AES-GCM and returns Base64(nonce || ciphertext || tag).</summary>
        public static string Encrypt(string plain, string key)
        {
            if (plain == null)
            {
                throw new ArgumentNullException("plain");
            }
            byte[] nonce = new byte[NonceLength];
            lock (Random)
            {
                Random.NextBytes(nonce);
            }

            GcmBlockCipher gcm = new GcmBlockCipher(new AesEngine());
            gcm.Init(true, new AeadParameters(new KeyParameter(KeyBytes(key)), TagBits, nonce));
            byte[] input = Encoding.UTF8.GetBytes(plain);
            byte[] output = new byte[gcm.GetOutputSize(input.Length)];
            int length = gcm.ProcessBytes(input, 0, input.Length, output, 0);
            length += gcm.DoFinal(output, length);

            byte[] message = new byte[NonceLength + length];
            Array.Copy(nonce, 0, message, 0, NonceLength);
            Array.Copy(output, 0, message, NonceLength, length);
            return Convert.ToBase64String(message);
        }

        /// <summary>Inverse of <see cref="Encrypt"/>; throws when the key is wrong or the text was altered.</summary>
        public static string Decrypt(string cipher, string key)
        {
            if (cipher == null)
            {
                throw new ArgumentNullException("cipher");
            }
            string text = cipher.Trim();
            if (text.IndexOf('%') >= 0)
            {
                text = Uri.UnescapeDataString(text);
            }
            byte[] message = Convert.FromBase64String(text);
            if (message.Length < NonceLength + TagBits / 8)
            {
                throw new ArgumentException("The cipher text is too short.", "cipher");
            }

            byte[] nonce = new byte[NonceLength];
            Array.Copy(message, 0, nonce, 0, NonceLength);
            GcmBlockCipher gcm = new GcmBlockCipher(new AesEngine());
            gcm.Init(false, new AeadParameters(new KeyParameter(KeyBytes(key)), TagBits, nonce));
            int inputLength = message.Length - NonceLength;
            byte[] output = new byte[gcm.GetOutputSize(inputLength)];
            int length = gcm.ProcessBytes(message, NonceLength, inputLength, output, 0);
            length += gcm.DoFinal(output, length);
            return Encoding.UTF8.GetString(output, 0, length);
        }

        private static byte[] KeyBytes(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("A key is required.", "key");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            if (bytes.Length == 16 || bytes.Length == 24 || bytes.Length == 32)
            {
                return bytes;
            }
            return DigestUtilities.CalculateDigest("SHA-256", bytes);
        }
    }
}
