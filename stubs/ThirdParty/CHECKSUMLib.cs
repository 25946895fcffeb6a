// Stand-in for the CHECKSUMLib COM component (interop class CHECKSUMLib.ChecksumObjClass, the
// Citibank checksum) for local runs: the COM object exists only on the original Windows hosts.
// Only the members PGAdmin calls are here. CallChecksum computes a real keyed checksum:
// HMAC-SHA256 of the UTF-8 bytes of the data, keyed with the UTF-8 bytes of the key, written as
// 64 lowercase hex digits (no '|' can appear in it, so it can sit in the pipe-separated message).
using System;
using System.Security.Cryptography;
using System.Text;

namespace CHECKSUMLib
{
    public class ChecksumObjClass
    {
        /// <summary>HMAC-SHA256(key, data) as lowercase hex.</summary>
        public string CallChecksum(string data, string key)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                byte[] digest = hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
                StringBuilder hex = new StringBuilder(digest.Length * 2);
                foreach (byte b in digest)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
