using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FT.GenericBL
{
    public class GenericMethods
    {
        /// <summary>
        /// Turns a comma list such as "A, B" into the quoted list "'A','B'" used inside an IN (...)
        /// filter.
        /// </summary>
        public static string FormatStringinInQueryFormat(string strList)
        {
            List<string> lstValues = new List<string>();
            foreach (string strValue in strList.Split(','))
            {
                if (strValue.Trim().Length > 0)
                {
                    lstValues.Add("'" + strValue.Trim().Replace("'", "''") + "'");
                }
            }
            return string.Join(",", lstValues.ToArray());
        }

        /// <summary>
        /// TripleDES (ECB, PKCS7) of the UTF-8 text, Base64 out. With blnUseHashing the key is the
        /// MD5 hash of strKey, otherwise its UTF-8 bytes.
        /// </summary>
        public static string EncryptData(string strData, string strKey, bool blnUseHashing)
        {
            byte[] bytData = Encoding.UTF8.GetBytes(strData);
            using (TripleDESCryptoServiceProvider objTripleDES = CreateTripleDES(strKey, blnUseHashing))
            {
                byte[] bytResult = objTripleDES.CreateEncryptor().TransformFinalBlock(bytData, 0, bytData.Length);
                return Convert.ToBase64String(bytResult);
            }
        }

        public static string DecryptData(string strData, string strKey, bool blnUseHashing)
        {
            byte[] bytData = Convert.FromBase64String(strData.Trim());
            using (TripleDESCryptoServiceProvider objTripleDES = CreateTripleDES(strKey, blnUseHashing))
            {
                byte[] bytResult = objTripleDES.CreateDecryptor().TransformFinalBlock(bytData, 0, bytData.Length);
                return Encoding.UTF8.GetString(bytResult);
            }
        }

        private static TripleDESCryptoServiceProvider CreateTripleDES(string strKey, bool blnUseHashing)
        {
            TripleDESCryptoServiceProvider objTripleDES = new TripleDESCryptoServiceProvider();
            if (blnUseHashing)
            {
                using (MD5CryptoServiceProvider objMD5 = new MD5CryptoServiceProvider())
                {
                    objTripleDES.Key = objMD5.ComputeHash(Encoding.UTF8.GetBytes(strKey));
                }
            }
            else
            {
                objTripleDES.Key = Encoding.UTF8.GetBytes(strKey);
            }
            objTripleDES.Mode = CipherMode.ECB;
            objTripleDES.Padding = PaddingMode.PKCS7;
            return objTripleDES;
        }

        /// <summary>
        /// Lower-case hex SHA-512 of the UTF-8 text.
        /// </summary>
        public static string GenerateSHA512Hash(string strText)
        {
            using (SHA512 objSHA512 = SHA512.Create())
            {
                byte[] bytHash = objSHA512.ComputeHash(Encoding.UTF8.GetBytes(strText));
                StringBuilder sbHash = new StringBuilder();
                foreach (byte bytValue in bytHash)
                {
                    sbHash.Append(bytValue.ToString("x2"));
                }
                return sbHash.ToString();
            }
        }

        /// <summary>
        /// Tells the fund allocation intimation API of a credit: the payload is POSTed as JSON to
        /// the URL given, and the reply text is returned.
        /// </summary>
        public static string FundAllocationIntimationAPICall(string strURL, JObject objPayload)
        {
            return PostJson(strURL, objPayload.ToString(Formatting.None));
        }

        /// <summary>
        /// Tells ODIN of a completed fund transfer: the values are POSTed as JSON to
        /// PG_ODIN_FUNDINTIMATION_URL. The caller passes strResponse by value and reads no reply.
        /// </summary>
        public static void PostFundTransferResponse(Dictionary<string, string> dicData, string strResponse)
        {
            PostJson(PGConfigManager.PG_ODIN_FUNDINTIMATION_URL, JsonConvert.SerializeObject(dicData));
        }

        private static string PostJson(string strURL, string strJson)
        {
            HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(strURL);
            objRequest.Method = "POST";
            objRequest.ContentType = "application/json";
            byte[] bytBody = Encoding.UTF8.GetBytes(strJson);
            objRequest.ContentLength = bytBody.Length;
            using (Stream objStream = objRequest.GetRequestStream())
            {
                objStream.Write(bytBody, 0, bytBody.Length);
            }
            using (HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse())
            using (StreamReader objReader = new StreamReader(objResponse.GetResponseStream()))
            {
                return objReader.ReadToEnd();
            }
        }
    }
}
