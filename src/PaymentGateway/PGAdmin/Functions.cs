using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using FT.iNetNet;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Field checks of the settings screens, and the encryption of stored passwords.
    /// </summary>
    public class Functions
    {
        private static readonly byte[] bytKey = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };

        /// <summary>
        /// Four dot-separated numbers from 0 to 255, e.g. "127.0.0.1" (also used for versions such as "6.0.0.0").
        /// </summary>
        public static bool IsValidIPAddress(string strValue)
        {
            string[] strParts = Convert.ToString(strValue).Split('.');
            if (strParts.Length != 4)
            {
                return false;
            }
            foreach (string strPart in strParts)
            {
                int iPart;
                if (!IsNumeric(strPart) || strPart.Length > 3 || !int.TryParse(strPart, out iPart) || iPart > 255)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsValidPort(string strValue)
        {
            int iPort;
            return IsNumeric(strValue) && int.TryParse(strValue, out iPort) && iPort > 0 && iPort <= 65535;
        }

        /// <summary>
        /// Digits only.
        /// </summary>
        public static bool IsNumeric(string strValue)
        {
            return Regex.IsMatch(Convert.ToString(strValue), "^[0-9]+$");
        }

        /// <summary>
        /// Digits with an optional leading minus sign, e.g. "-10001".
        /// </summary>
        public static bool IsInteger(string strValue)
        {
            return Regex.IsMatch(Convert.ToString(strValue), "^-?[0-9]+$");
        }

        public static bool IsAlphabet(string strValue)
        {
            return Regex.IsMatch(Convert.ToString(strValue), "^[A-Za-z]+$");
        }

        public static bool IsAlphaNumeric(string strValue)
        {
            return Regex.IsMatch(Convert.ToString(strValue), "^[A-Za-z0-9]+$");
        }

        public static bool IsAlphanumericWithUnderScore(string strValue)
        {
            return Regex.IsMatch(Convert.ToString(strValue), "^[A-Za-z0-9_]+$");
        }

        /// <summary>
        /// Letters and digits, plus spaces and underscores where allowed.
        /// </summary>
        public static bool ContainOnlyAlphaNumeric(string strValue, bool blnAllowSpace, bool blnAllowUnderScore)
        {
            string strPattern = "^[A-Za-z0-9" + (blnAllowSpace ? " " : "") + (blnAllowUnderScore ? "_" : "") + "]+$";
            return Regex.IsMatch(Convert.ToString(strValue), strPattern);
        }

        /// <summary>
        /// True when the text has no letter and no digit.
        /// </summary>
        public static bool AllSpecial(string strValue)
        {
            return !Regex.IsMatch(Convert.ToString(strValue), "[A-Za-z0-9]");
        }

        /// <summary>
        /// The inverse of CommonMethods.Decrypting: DES with the same key and IV, Base64 out.
        /// </summary>
        public static string Encrypting(string strValue)
        {
            using (DESCryptoServiceProvider objDES = new DESCryptoServiceProvider())
            {
                byte[] bytData = Encoding.UTF8.GetBytes(strValue);
                byte[] bytResult = objDES.CreateEncryptor(bytKey, bytKey).TransformFinalBlock(bytData, 0, bytData.Length);
                return Convert.ToBase64String(bytResult);
            }
        }

        public static string Decrypting(string strValue)
        {
            return CommonMethods.Decrypting(strValue);
        }
    }
}
