/*
 * Builds the outgoing request text for a payment gateway's bank integrations. Callers fill the
 * public properties (amounts, accounts, references, flags) and then call FormQueryString or
 * FormXMLString with a group code. Each case lays out that bank's parameters, writes them into the
 * shared strSendString field and returns it. The encoding, encryption, checksum, date and padding
 * helpers feed into those layouts, and ClientCodeEncryption is steered by ClientCodeEncryptionFlag
 * and BankGroupId, so those properties must be set before a request is formed. Some layouts set
 * the CheckSum property as a side effect and one reads it without computing it, while
 * GetBankCredentials runs an EXEC command and InvokeIOBTxnStatusService posts an encrypted,
 * HMAC-signed JSON status query and decrypts the reply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using FT.GenericBL;
using GenericDBManipulation;
using BillerComResponse;
using CHECKSUMLib;
using Newtonsoft.Json.Linq;
using LORNELIA;
using PaymentGateway.PGAdmin;

namespace FT.PG.SendRequest
{
    /// <summary>
    /// Instances are plain mutable parameter holders: callers set the properties for one
    /// transaction, then call a former to produce the outgoing request text. The [Serializable]
    /// attribute lets runtime serializers persist the private fields along with the properties.
    /// </summary>
    [Serializable]
    public class BankRequest
    {
        /// <summary>
        /// Backing field for Amount. Most layouts append it through default double-to-string
        /// conversion under the current culture, so 100 becomes "100" and 1500.5 becomes "1500.5".
        /// A few cases format it explicitly with "0.00".
        /// </summary>
        private double dblAmount;
        /// <summary>
        /// Backing field for ServiceCharge, appended to the service-charge parameter of several
        /// layouts in the same unformatted way as the amount.
        /// </summary>
        private double dblServiceChargeAmount;
        /// <summary>
        /// Holds the enum value chosen through the TransactionId setter; FormXMLString switches on
        /// this field to choose between its hold and release XML builders.
        /// </summary>
        private TransactionID strTranactionId;
        private byte[] bAESEncDecKey;
        private byte[] bAESInitVector;
        /// <summary>
        /// Created once per instance in the constructor; InvokeIOBTxnStatusService writes caught
        /// exceptions here instead of rethrowing them.
        /// </summary>
        private LogWriter objLogWriter;
        /// <summary>
        /// Default currency code used by layouts that append strCurrency. Several layouts write a
        /// fixed CRN=INR instead, so changing Currency does not affect them.
        /// </summary>
        private string strCurrency = "INR";
        /// <summary>
        /// Success, failure and repeat flags start as a space character. Group code "0" appends the
        /// success and failure flags as text, and FlagRepeat is handed to the XML generator for
        /// group "3".
        /// </summary>
        private char cFailureFlag = ' ';
        private char cFlagRepeat = ' ';
        private char cSuccessFlag = ' ';
        /// <summary>
        /// The default "1" makes ClientCodeEncryption return its input unchanged until a caller
        /// sets another flag.
        /// </summary>
        private string strClientCodeEncryptionFlag = "1";
        /// <summary>
        /// Shared output of FormQueryString and FormXMLString. Neither method clears it first, so a
        /// group code that matches no case returns whatever the previous call on this instance
        /// built, or an empty string on a new instance.
        /// </summary>
        private string strSendString = string.Empty;

        public BankRequest()
        {
            // The constructor only prepares the logger from the configured log path; every request
            // value must be assigned through properties before a former is called.
            objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
        }

        public string AgencyId { get; set; }
        public double Amount { get { return dblAmount; } set { dblAmount = value; } }
        public string AppId { get; set; }
        public string FundAppId { get; set; }
        public string BankID { get; set; }
        public string BankGroupId { get; set; }
        public string BankURL { get; set; }
        public string BlockThirdParty { get; set; }
        public string BrokerCode { get; set; }
        public string CheckSum { get; set; }
        public string ClientCode { get; set; }
        public string ClientId { get; set; }
        public string Currency { get { return strCurrency; } set { strCurrency = value; } }
        /// <summary>
        /// This string property shares its name with System.DateTime, which is why the methods
        /// below write System.DateTime in full whenever they need the clock.
        /// </summary>
        public string DateTime { get; set; }
        public string Description { get; set; }
        public char FailureFlag { get { return cFailureFlag; } set { cFailureFlag = value; } }
        public char FlagRepeat { get { return cFlagRepeat; } set { cFlagRepeat = value; } }
        public string FromAccountNo { get; set; }
        public string FromCustomerId { get; set; }
        public string MappedBankId { get; set; }
        public string MemberLoginId { get; set; }
        public string MemberPassword { get; set; }
        public string Narration { get; set; }
        public string PGTraceNo { get; set; }
        public string PNBHoldRelease { get; set; }
        public string INGHoldRelease { get; set; }
        public string ExpiryDate { get; set; }
        public string OTAC { get; set; }
        public string Product { get; set; }
        public string ReturnURL { get; set; }
        public string ServerName { get; set; }
        public double ServiceCharge { get { return dblServiceChargeAmount; } set { dblServiceChargeAmount = value; } }
        public string Stan { get; set; }
        public char SuccessFlag { get { return cSuccessFlag; } set { cSuccessFlag = value; } }
        public string TempTransactionId { get; set; }
        public string ToAccountNo { get; set; }
        public string ToCustomerId { get; set; }
        public string Token { get; set; }
        public int TransactionId
        {
            // The getter casts the stored enum to int, so it returns the enum's underlying value,
            // not necessarily the number that was passed to the setter.
            get { return (int)strTranactionId; }
            set
            {
                // Only 1 to 4 are mapped. Any other value matches no case and leaves the previous
                // enum value in place, which on a new instance is the enum's default.
                switch (value)
                {
                    case 1:
                        strTranactionId = TransactionID.Hold;
                        break;
                    case 2:
                        strTranactionId = TransactionID.Release;
                        break;
                    case 3:
                        strTranactionId = TransactionID.FundTransferDirect;
                        break;
                    case 4:
                        strTranactionId = TransactionID.FundTransfterWithReleaseHold;
                        break;
                }
            }
        }
        public string TransactionRefNo { get; set; }
        public string TransactionStage { get; set; }
        public string TransactionType { get; set; }
        public string ClientCodeEncryptionFlag { get { return strClientCodeEncryptionFlag; } set { strClientCodeEncryptionFlag = value; } }
        public byte[] AESEncDecKey { get { return bAESEncDecKey; } set { bAESEncDecKey = value; } }
        public byte[] AESInitVector { get { return bAESInitVector; } set { bAESInitVector = value; } }
        public string INBRefNo { get; set; }
        public string CustomerName { get; set; }
        public string EBankRefNo { get; set; }
        public string AccountCustId { get; set; }
        public string SubMerchantId { get; set; }
        public string IOBTokenId { get; set; }

        /// <summary>
        /// Encodes the Given String to Base64 String
        /// </summary>
        /// <param name="strUnencodedData"></param>
        /// <returns>Encoded base64String</returns>
        public string EncodeToBase64(string strUnencodedData)
        {
            string strEncodedData = string.Empty;
            try
            {
                // ASCII encoding turns any character above 127 into '?', so the round trip is
                // exact only for ASCII text. For example, "AB" becomes bytes 65 and 66 and encodes
                // as "QUI=". A null argument throws from GetBytes.
                byte[] sourceBytes = Encoding.ASCII.GetBytes(strUnencodedData);
                strEncodedData = Convert.ToBase64String(sourceBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strEncodedData;
        }

        /// <summary>
        /// Decodes the given Base64String
        /// </summary>
        /// <param name="strEncodedData"></param>
        /// <returns>Decoded String</returns>
        public string DecodeToBase64(string strEncodedData)
        {
            string strUnencodedData = string.Empty;
            try
            {
                // Malformed Base64 throws FormatException here, and the exception propagates to
                // the caller.
                byte[] decodedBytes = Convert.FromBase64String(strEncodedData);
                // StreamReader decodes as UTF-8 by default and honours a byte-order mark, so ASCII
                // output from EncodeToBase64 reads back unchanged.
                strUnencodedData = new StreamReader(new MemoryStream(decodedBytes)).ReadToEnd();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strUnencodedData;
        }

        public string GetDefaultDate()
        {
            // Uses local time and the current culture's short date pattern, so the text varies
            // with server settings.
            return System.DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Static counter shared by every instance and thread. Interlocked.Increment gives each
        /// caller a distinct value, the first call getting 2.
        /// </summary>
        private static int strTranactionRefKey = 1;

        public long GenTranactionRefNo()
        {
            // Masking with int.MaxValue clears the sign bit once the counter wraps, so the modulo
            // yields 0 to 99999 rather than a negative number.
            int nRefKey = (Interlocked.Increment(ref strTranactionRefKey) & int.MaxValue) % 100000;
            // Parts are joined without zero padding: a four-digit year, up to ten digits of month,
            // day, hour, minute and second, and up to five digits of key. That makes at most 19
            // digits, which still parses as a long while the year's first digit is below 9.
            string[] strTransactionRefNo = { System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), 
                System.DateTime.Now.Day.ToString(), System.DateTime.Now.Hour.ToString(), System.DateTime.Now.Minute.ToString(), 
                System.DateTime.Now.Second.ToString(), nRefKey.ToString() };
            return long.Parse(string.Join("", strTransactionRefNo));
        }

        /// <summary>
        /// Outputs the Date in DD/MM/YYYY hh:mm:ss format
        /// </summary>
        /// <param name="strpGroupCode"></param>
        /// <returns>Formatted Date</returns>
        public string GetDateQueryString(string strpGroupCode)
        {
            // Group codes "0", "7" and "3" produce the same unpadded day/month/year
            // hour:minute:second text, while "4" pads every part except the year to two digits. At
            // 9:05:02 the first form reads "9:5:2" and the padded form "09:05:02". Any other code
            // returns an empty string.
            switch (strpGroupCode)
            {
                case "0":
                case "7":
                    return System.DateTime.Now.Day.ToString() + "/"
                        + System.DateTime.Now.Month.ToString() + "/"
                        + System.DateTime.Now.Year.ToString() + " "
                        + System.DateTime.Now.Hour + ":"
                        + System.DateTime.Now.Minute.ToString() + ":"
                        + System.DateTime.Now.Second.ToString();
                case "3":
                    return System.DateTime.Now.Day.ToString() + "/"
                        + System.DateTime.Now.Month.ToString() + "/"
                        + System.DateTime.Now.Year.ToString() + " "
                        + System.DateTime.Now.Hour + ":"
                        + System.DateTime.Now.Minute.ToString() + ":"
                        + System.DateTime.Now.Second.ToString();
                case "4":
                    return System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "/"
                        + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "/"
                        + System.DateTime.Now.Year.ToString() + " "
                        + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":"
                        + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":"
                        + System.DateTime.Now.Second.ToString().PadLeft(2, '0');
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Performs AES encoding/decoding
        /// </summary>
        /// <param name="strOriginal"></param>
        /// <param name="cIdentifier">E or D</param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public string AESEncodeDecode(string strOriginal, char cIdentifier, string strKey)
        {
            // Key material comes from the UTF-8 bytes of strKey, cut or zero-filled to exactly 16
            // bytes: a 5-byte key gets 11 trailing zero bytes and a 20-byte key keeps only its
            // first 16. 'E' encrypts UTF-8 text and returns Base64, and 'D' reverses that. Any
            // other identifier, and any exception, yields an empty string.
            string strCryptedText = string.Empty;
            RijndaelManaged cryptoProvider = new RijndaelManaged();
            try
            {
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                // Key and block sizes of 128 bits select the AES-128 form, matching the 16-byte
                // key array built below.
                cryptoProvider.KeySize = 128;
                cryptoProvider.BlockSize = 128;

                // GET Key IN UTF8 (Bytes)
                byte[] keyBytes = Encoding.UTF8.GetBytes(strKey);
                byte[] passwordKey = new byte[16];
                int length = keyBytes.Length;
                // The copy length is capped at 16 so a longer key never overruns passwordKey.
                if (length > passwordKey.Length)
                {
                    length = passwordKey.Length;
                }
                // Copy the Password into the byte array
                Array.Copy(keyBytes, passwordKey, length);

                // SET KEY AND IV
                cryptoProvider.Key = passwordKey;
                // The same 16 bytes serve as the initialisation vector, so a peer must derive its
                // IV from the key the same way for the ciphertext to match.
                cryptoProvider.IV = passwordKey;

                if (cIdentifier == 'E')
                {
                    ICryptoTransform encryptor = cryptoProvider.CreateEncryptor();
                    byte[] inputBytes = Encoding.UTF8.GetBytes(strOriginal);
                    // With PKCS7 padding, TransformFinalBlock emits whole 16-byte blocks, so a
                    // 5-byte input produces 16 bytes of ciphertext and 24 Base64 characters.
                    strCryptedText = System.Convert.ToBase64String(encryptor.TransformFinalBlock(inputBytes, 0, inputBytes.Length));
                }
                else if (cIdentifier == 'D')
                {
                    byte[] inputBytes = System.Convert.FromBase64String(strOriginal);
                    ICryptoTransform decryptor = cryptoProvider.CreateDecryptor();
                    // Bad padding from a wrong key or altered ciphertext throws a
                    // CryptographicException here, which the catch turns into an empty string.
                    byte[] final = decryptor.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
                    strCryptedText = Encoding.UTF8.GetString(final);
                }
            }
            catch
            {
                strCryptedText = string.Empty;
            }
            finally
            {
                if (cryptoProvider != null)
                {
                    // Clear releases the provider's key material and resources; the finally block
                    // runs on success and failure alike.
                    cryptoProvider.Clear();
                    cryptoProvider = null;
                }
            }
            return strCryptedText;
        }

        /// <summary>
        /// Returns the SHA-256 digest of the UTF-8 bytes as 64 lowercase hexadecimal characters,
        /// two per byte from the "x2" format.
        /// </summary>
        public string GetSHA256Hash(string name)
        {
            StringBuilder Sb = null;
            try
            {
                byte[] Data = Encoding.UTF8.GetBytes(name);
                byte[] Hash = SHA256.Create().ComputeHash(Data);
                Sb = new StringBuilder(Hash.Length * 2);
                foreach (byte b in Hash)
                {
                    Sb.AppendFormat("{0:x2}", b);
                }
            }
            catch (Exception)
            {
            }
            return Sb.ToString();
        }

        /// <summary>
        /// Performs DES Encryption(Used in HDFC Clientcode Encryption)
        /// </summary>
        /// <param name="strOriginalText"></param>
        /// <returns>Encrypted Text</returns>
        public static string DESEncrypt(string strOriginalText)
        {
            // The configured key's ASCII bytes are used as both DES key and IV. DES needs 8 bytes,
            // so a key of another length makes CreateEncryptor throw and the method returns the
            // input unchanged.
            string strEncryptedText = "";
            try
            {
                byte[] key = Encoding.ASCII.GetBytes(PGConfigManager.PG_DES_ENCRYPTION_KEY);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(key, key), CryptoStreamMode.Write);
                StreamWriter swriter = new StreamWriter(cStream);
                swriter.Write(strOriginalText);
                // The writer flush moves buffered characters into the CryptoStream before
                // FlushFinalBlock pads and writes the last block; without it those characters
                // would not reach the ciphertext.
                swriter.Flush();
                cStream.FlushFinalBlock();
                swriter.Flush();
                // GetBuffer returns the whole internal array, which can be longer than the data,
                // so Length limits the Base64 text to the bytes actually written.
                strEncryptedText = Convert.ToBase64String(mStream.GetBuffer(), 0, (int)mStream.Length);
            }
            catch
            {
                // On any failure the input comes back as plain text rather than as an error.
                strEncryptedText = strOriginalText;
            }
            return strEncryptedText;
        }

        /// <summary>
        /// Performs DES Decryption(Used in HDFC Clientcode Decryption)
        /// </summary>
        /// <param name="strOriginalText"></param>
        /// <returns></returns>
        public static string DESDecrypt(string strOriginalText)
        {
            string strDecryptedText = "";
            try
            {
                byte[] key = Encoding.ASCII.GetBytes(PGConfigManager.PG_DES_ENCRYPTION_KEY);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Reads back through a CryptoStream with the same key-as-IV pairing as DESEncrypt.
                // Invalid Base64, a wrong key or bad padding drops to the catch, and the input is
                // returned as is.
                strDecryptedText = new StreamReader(new CryptoStream(new MemoryStream(Convert.FromBase64String(strOriginalText)), des.CreateDecryptor(key, key), CryptoStreamMode.Read)).ReadToEnd();
            }
            catch
            {
                strDecryptedText = strOriginalText;
            }
            return strDecryptedText;
        }

        /// <summary>
        /// Performs Character Substitution(Used in HDFC Clientcode Encryption)
        /// </summary>
        /// <param name="strOriginalText"></param>
        /// <returns>Encrypted Text</returns>
        private string TGEncryption(string strOriginalText)
        {
            // Every upper-case letter and digit is replaced by its paired character from the
            // table, every other character passes through, and the result is Base64-encoded as
            // ASCII. For example, "A1" becomes "TI" and then "VEk=". A null input throws inside
            // the try, so the method returns an empty string.
            string strEncryptedText = "";
            try
            {
                // The table is rebuilt on each call; Dictionary.Add would throw on a repeated key,
                // so each source character can appear only once.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("A", "T"); dic.Add("B", "U"); dic.Add("C", "A"); dic.Add("D", "V"); dic.Add("E", "N");
                dic.Add("F", "9"); dic.Add("G", "B"); dic.Add("H", "S"); dic.Add("I", "8"); dic.Add("J", "C");
                dic.Add("K", "R"); dic.Add("L", "D"); dic.Add("M", "O"); dic.Add("N", "7"); dic.Add("O", "E");
                dic.Add("P", "Q"); dic.Add("Q", "6"); dic.Add("R", "F"); dic.Add("S", "5"); dic.Add("T", "4");
                dic.Add("U", "G"); dic.Add("V", "P"); dic.Add("W", "3"); dic.Add("X", "2"); dic.Add("Y", "H");
                dic.Add("Z", "1"); dic.Add("0", "M"); dic.Add("1", "I"); dic.Add("2", "Y"); dic.Add("3", "Z");
                dic.Add("4", "J"); dic.Add("5", "0"); dic.Add("6", "L"); dic.Add("7", "K"); dic.Add("8", "W");
                dic.Add("9", "X");

                char[] arr = new char[strOriginalText.Length];
                arr = strOriginalText.ToCharArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    // Lookup uses the single character as a string key, so only exact upper-case
                    // letters and digits are substituted; 'a' stays 'a'.
                    if (dic.ContainsKey(arr[i].ToString()))
                    {
                        strEncryptedText += dic[arr[i].ToString()];
                    }
                    else
                    {
                        strEncryptedText += arr[i].ToString();
                    }
                }
                strEncryptedText = EncodeToBase64(strEncryptedText);
            }
            catch
            {
                strEncryptedText = "";
            }

            return strEncryptedText;
        }

        /// <summary>
        /// Performs Clientcode Encryption(Used in HDFC & Tamilnad Merchantile Bank)
        /// </summary>
        /// <param name="strData">Clientcode</param> 
        /// <returns>Encrypted Text</returns>
        public string ClientCodeEncryption(string strData)
        {
            //Return existing strClientCode by Default if flag not set/matching.
            string strEncryptedText = strData;
            // Flag values work as follows: "1" keeps the code, "2" Base64-encodes it, and "3"
            // picks substitution when BankGroupId is "16" and DES otherwise. Any other flag falls
            // through the switch and the input is returned unchanged. BankGroupId is a property
            // set by the caller, separate from the group code handed to FormQueryString.
            try
            {
                switch (strClientCodeEncryptionFlag)
                {
                    case "1":
                        //Return Original Client Code
                        strEncryptedText = strData;
                        break;
                    case "2":
                        //Encode strClientCode to Base64
                        strEncryptedText = EncodeToBase64(strData);
                        break;
                    case "3":
                        //Character Substitution + Base64 or Simple DES
                        if (BankGroupId == "16")
                        {
                            //Tamilnad
                            strEncryptedText = TGEncryption(strData);
                        }
                        else
                        {
                            //HDFC
                            strEncryptedText = DESEncrypt(strData);
                        }
                        break;
                }
            }
            catch
            {
                //Return passed value as is if Encryption fails.
                strEncryptedText = strData;
            }
            return strEncryptedText;
        }

        /// <summary>
        /// Generates the CheckSum for Sending to CitiBank
        /// </summary>
        /// <param name="fsChecksumKey">SendString</param>
        /// <returns></returns>
        private string GenerateCheckSumCitiBank(string fsChecksumKey, string fsPGCitiEncryptionKey)
        {
            // Clears the CheckSum property first, so a blank key or blank message leaves it empty
            // as well as returning empty. Both arguments must be non-null because Trim runs before
            // the try.
            CheckSum = "";
            if (fsPGCitiEncryptionKey.Trim() == "" || fsChecksumKey.Trim() == "")
            {
                return "";
            }

            try
            {
                CheckSum = "";
                ChecksumObjClass oChecksumObjClass = new ChecksumObjClass();
                // Delegates to the external checksum component with the message and key. Any
                // exception leaves both the return value and CheckSum empty, so the caller's
                // layout gets an empty checksum field.
                CheckSum = oChecksumObjClass.CallChecksum(fsChecksumKey, fsPGCitiEncryptionKey);
            }
            catch (Exception)
            {
                CheckSum = "";
            }

            return CheckSum;
        }

        /// <summary>
        /// Generates the CheckSum for Transactions with BillDesk
        /// </summary>
        /// <param name="fsChecksumKey">SendString</param>
        /// <returns></returns>
        private string GenerateCheckSumBillDesk(string fsChecksumKey, string fsPGBillEncryptionKey)
        {
            // Same contract as the Citi variant: CheckSum is reset, blank input returns an empty
            // string, and the property mirrors the return value.
            CheckSum = "";
            if (fsPGBillEncryptionKey.Trim() == "" || fsChecksumKey.Trim() == "")
            {
                return "";
            }

            try
            {
                CheckSum = "";
                // The key is appended as a final pipe-separated field before processing, so "A|B"
                // with key K is processed as "A|B|K". The parameter is a local copy, so the
                // caller's message string stays without the key.
                fsChecksumKey = fsChecksumKey + "|" + fsPGBillEncryptionKey;
                BillerComResponse.BillerComResponseInfo oBillerComResponseInfo = new BillerComResponseInfo();
                oBillerComResponseInfo.ProcessMessage(fsChecksumKey);
                double response = oBillerComResponseInfo.dblCheckSum;
                // The component reports the checksum as a double, so its text form follows
                // double.ToString for the current culture.
                CheckSum = response.ToString();
            }
            catch (Exception)
            {
                CheckSum = "";
            }

            return CheckSum;
        }

        /// <summary>
        /// Generates the CheckSum for Transactions with IndianBank
        /// </summary>
        /// <param name="stringValue"></param>
        /// <returns></returns>
        private string GenerateCheckSumIndianHold(string stringValue)
        {
            // Builds a weighted sum: starting at 1, each character's code is multiplied by its
            // 1-based position, so "AB" gives 1 + 65×1 + 66×2 = 198. The sum is multiplied by a
            // random number from 100001 to 999999, the local date read as the number ddMMyyyy is
            // added, and the encoded sum, day and random number are concatenated. Because of the
            // random factor, two calls with the same text give different checksums. Any exception
            // returns null.
            int low = 100001, high = 999999;
            System.DateTime dtCurrentSQLTime = System.DateTime.Now;
            string dd = dtCurrentSQLTime.ToString("dd");
            string checksum = null;
            long asci_sum = 1;
            Base64Encoder base64Encoder = new Base64Encoder();
            try
            {
                for (int i = 0; i < stringValue.Length; i++)
                {
                    asci_sum += ((int)stringValue[i]) * (i + 1);
                }
                Random RandomNumber = new Random();
                // NextDouble is below 1, so the product stays under 899999 and the truncating cast
                // keeps rand_num between 100001 and 999999 inclusive.
                long rand_num = (long)(low + RandomNumber.NextDouble() * (high - low + 1));
                asci_sum = asci_sum * rand_num;
                // With rand_num 100001, the earlier sum 198 becomes 19800198 before the date
                // number is added.
                asci_sum += long.Parse(dtCurrentSQLTime.ToString("ddMMyyyy"));
                // The three parts come from Base64Encoder.GetEncodedString in the order sum, day,
                // random number; a receiver must use the same order to split them.
                checksum = base64Encoder.GetEncodedString(asci_sum.ToString()) + base64Encoder.GetEncodedString(dd) + base64Encoder.GetEncodedString(rand_num.ToString());
            }
            catch (Exception)
            {
            }
            return checksum;
        }

        // Generates the QueryString based on the GroupCode to be sent to the Banks
        // Inputs - Needs to be modified if each new bank is added
        // Each case will set the SendString based on the bank, transaction type combination
        public string FormQueryString(string strGroupCode, string strReturnURL)
        {
            // Stores the return URL on the instance because most layouts read the ReturnURL
            // property.
            ReturnURL = strReturnURL;
            // The group code is trimmed first, so " 9 " selects the same case as "9".
            switch (strGroupCode.Trim())
            {
                //HDFC
                case "0":
                    // Only the exact string "1" adds ClientAccNum; null or any other value uses
                    // the layout without the account. Amount and service charge are appended
                    // unformatted, so 100 appears as TxnAmount=100.
                    if(BlockThirdParty == "1")//Validate Third Party Block
                    {
                        strSendString = "ClientCode=" + ClientCodeEncryption(FromCustomerId) + "&MerchantCode=" +
                            AgencyId + "&ClientAccNum=" + FromAccountNo + "&TxnCurrency=" +
                            strCurrency + "&TxnAmount=" + dblAmount + "&TxnScAmount=" +
                            dblServiceChargeAmount + "&MerchantRefNo=" + TransactionRefNo +
                            "&SuccessStaticFlag=" + cSuccessFlag + "&FailureStaticFlag=" + cFailureFlag +
                            "&Date=" + DateTime;
                        // DynamicUrl is added only when the configured switch reads "ON" after
                        // trimming.
                        if (PGConfigManager.PG_HDFC_REQUEST_INCLUDERU.Trim() == "ON") { strSendString = strSendString + "&DynamicUrl=" + ReturnURL; }
                    }
                    else
                    {
                        strSendString = "ClientCode=" + ClientCodeEncryption(FromCustomerId) + "&MerchantCode=" +
                            AgencyId + "&TxnCurrency=" +
                            strCurrency + "&TxnAmount=" + dblAmount + "&TxnScAmount=" +
                            dblServiceChargeAmount + "&MerchantRefNo=" + TransactionRefNo +
                            "&SuccessStaticFlag=" + cSuccessFlag + "&FailureStaticFlag=" + cFailureFlag +
                            "&Date=" + DateTime;
                        if (PGConfigManager.PG_HDFC_REQUEST_INCLUDERU.Trim() == "ON") { strSendString = strSendString + "&DynamicUrl=" + ReturnURL; }
                    }
                    break;

                //KGB
                case "1":
                    // With the block flag "1", the account number is appended as ACNO inside the
                    // inner string, before Base64 encoding.
                    if(BlockThirdParty == "1")//Validate Third Party Block
                    {
                        // Inner fields are pipe-separated, and the return URL carries
                        // "?returnURL=Y" before the next pipe. The whole inner string is then
                        // Base64-encoded as ASCII and sent in QS.
                        string strQueryString = "PRN=" + TransactionRefNo + "|ITC=" + TransactionRefNo +
                            "|AMT=" + dblAmount + "|CRN=" + strCurrency + "|RU=" + ReturnURL +
                            "?returnURL=Y|CG=Y|ACNO=" + FromAccountNo;
                        // KGB requests must include base64 encoding
                        string strEncodedData = EncodeToBase64(strQueryString);
                        strSendString = "IWQRYTASKOBJNAME=bay_mc_login&BAY_BANKID=" + BankID
                            + "&MD=P&PID=" + AgencyId + "&QS=" + strEncodedData;
                    }
                    else
                    {
                        string strQueryString = "PRN=" + TransactionRefNo + "|ITC=" + TransactionRefNo +
                            "|AMT=" + dblAmount + "|CRN=" + strCurrency + "|RU=" + ReturnURL +
                            "?returnURL=Y|CG=Y";
                        // KGB requests must include base64 encoding
                        string strEncodedData = EncodeToBase64(strQueryString);
                        strSendString = "IWQRYTASKOBJNAME=bay_mc_login&BAY_BANKID=" + BankID
                            + "&MD=P&PID=" + AgencyId + "&QS=" + strEncodedData;
                    }
                    break;

                //ICICI
                case "2":
                    // Bank identifier, language, user and currency fields are fixed literals here;
                    // only PRN1 with the account number is added when BlockThirdParty is "1".
                    strSendString = "Action.ShoppingMall.Login.Init=Y&BankId=211" +
                        "&USER_LANG_ID=001&UserType=1&AppType=retail&PID=" + AgencyId +
                        "&PRN=" + TransactionRefNo + "&AMT=" + dblAmount + "&STATFLG=H&MD=P&CRN=INR" +
                        "&RU=" + ReturnURL + "&ITC=" + TransactionRefNo + "&CG=Y&RESPONSE=AUTO";
                    if (BlockThirdParty == "1")//Validate Third Party Block
                    {
                        strSendString = strSendString + "&PRN1=" + FromAccountNo;
                    }

                    break;

                //ICICI FIPG
                case "4":
                    // CHKS takes the CheckSum property as it stands. This case computes no
                    // checksum, so the caller must have set it beforehand, or it carries what an
                    // earlier checksum routine on this instance left.
                    strSendString = "HandleID=ONLINEPAY&ApplFlag=A&MCode=" + AgencyId +
                        "&Cur=" + strCurrency + "&TxnAmt=" + dblAmount + "&TxnScAmt=" +
                        dblServiceChargeAmount + "&RefNo=" + TransactionRefNo + "&Date=" +
                        DateTime + "&rurl=" + ReturnURL + "&CHKS=" + CheckSum + "&Ref1=&Ref2=&Ref3=&Ref4=&Ref5=";
                    break;

                //UCO Bank
                case "5":
                    // ITC carries the customer identifier here, while most other layouts repeat
                    // the transaction reference in ITC.
                    strSendString = "Action.ShoppingMall.Login.Init=Y&BankId=234&MD=P&PID=" + AgencyId
                        + "&ITC=" + FromCustomerId + "&PRN=" + TransactionRefNo
                        + "&AMT=" + dblAmount + "&CRN=" + strCurrency
                        + "&RU=" + ReturnURL + "&CG=Y&USER_LANG_ID=001&UserType=1&AppType=corporate";
                    break;

                //Source Bank
                case "6":
                    // Same field set as the neighbouring login-style layouts but without the login
                    // action parameter; ITC repeats the reference number.
                    strSendString = "BankId=013&MD=P&PID=" + AgencyId + "&PRN=" + TransactionRefNo + "&ITC=" + TransactionRefNo
                        + "&AMT=" + dblAmount + "&CRN=" + strCurrency + "&RU=" + ReturnURL + "&CG=Y&USER_LANG_ID=001&UserType=1&AppType=retail";
                    break;

                //Citi
                case "7":
                    // ITC is the client-code transformation of customer, product and "_F" joined
                    // by underscores. Customer "C1" with product "EQ" goes in as "C1_EQ_F" before
                    // the flag-driven encoding.
                    strSendString = "SRCSITEID=" + AgencyId + "&CRN=" + strCurrency + "&AMT=" + dblAmount +
                        "&ITC=" + ClientCodeEncryption(FromCustomerId + "_" + Product + "_F") + "&PRN=" + TransactionRefNo;
                    break;

                //PNB FIPG
                case "8":
                    // Currency is written as a fixed INR here, whatever the Currency property
                    // holds.
                    strSendString = "Action.ShoppingMall.Login.Init=Y&BankId=026&MD=P&PID=" + AgencyId
                        + "&PRN=" + TransactionRefNo + "&ITC=" + TransactionRefNo
                        + "&AMT=" + dblAmount + "&CRN=INR&RU=" + ReturnURL + "&USER_LANG_ID=001" +
                        "&UserType=1&AppType=corporate&CG=Y";
                    break;

                //PNB
                case "9":
                    // PNBHoldRelease must be non-null. "HOLD" in any letter case sends flg=P, and
                    // every other value sends flg=N with otherwise identical fields.
                    if (PNBHoldRelease.ToUpper() == "HOLD")
                        strSendString = "Action.ModifyBlock.Init=Y&AppSignonBankId=024" +
                            "&blockAcid=" + FromAccountNo +
                            "&blockTranNumber=" + TransactionRefNo +
                            "&blockId=" + TransactionRefNo +
                            "&blockAmt=" + dblAmount +
                            "&blockReasonCode=" + AgencyId + "&flg=P&servName=" + ServerName;
                    else
                        strSendString = "Action.ModifyBlock.Init=Y&AppSignonBankId=024" +
                            "&blockAcid=" + FromAccountNo +
                            "&blockTranNumber=" + TransactionRefNo +
                            "&blockId=" + TransactionRefNo +
                            "&blockAmt=" + dblAmount +
                            "&blockReasonCode=" + AgencyId + "&flg=N&servName=" + ServerName;
                    break;

                //DBS
                case "10":
                    // This layout carries only the staged-flow values set by the caller, with no
                    // amount or account.
                    strSendString = "ttype=" + TransactionType + "&tempTxnId=" + TempTransactionId +
                        "&token=" + Token + "&txnStage=" + TransactionStage;
                    break;

                //IDBI
                case "11":
                    // STATFLG=H and the currency are fixed; ACCTNO follows only when
                    // BlockThirdParty is "1".
                    strSendString = "Action.ShoppingMall.Login.Init=Y&BankId=IBKL6&AppType=corporate&MD=P&" +
                        "PID=" + AgencyId + "&PRN=" + TransactionRefNo + "&ITC=" + TransactionRefNo + "&AMT=" + dblAmount +
                        "&CRN=INR&RU=" + ReturnURL + "&CG=Y&USER_LANG_ID=001&UserType=1&STATFLG=H";
                    if (BlockThirdParty == "1")//Validate Third Party Block
                    {
                        strSendString = strSendString + "&ACCTNO=" + FromAccountNo;
                    }
                    break;

                //CITI-MS
                case "12":
                    // Here the test is for "0", so null or any other value selects the variant
                    // that puts ?ACC= and the account number into the return URL segment.
                    if (BlockThirdParty == "0")
                    {
                        // The timestamp is taken once in UTC as ddMMyyyyHHmmss, and the checksum
                        // below is computed over this exact string.
                        strSendString = "0100|" + ReturnURL.Trim() + "|1|" +
                            System.DateTime.UtcNow.ToString("ddMMyyyyHHmmss") + "|" + AgencyId + "|" +
                            TransactionRefNo + "|" + PGTraceNo + "|" + dblAmount + "|";
                    }
                    else
                    {
                        strSendString = "0100|" + ReturnURL.Trim() + "?ACC=" + FromAccountNo + "|1|" +
                            System.DateTime.UtcNow.ToString("ddMMyyyyHHmmss") + "|" + AgencyId + "|" +
                            TransactionRefNo + "|" + PGTraceNo + "|" + dblAmount + "|";
                    }

                    //generate the checksum
                    string strCheckSum = GenerateCheckSumCitiBank(strSendString, PGConfigManager.PG_CITI_ENCRYPTION_KEY);

                    // The message is rebuilt with the checksum inserted right after the prefix:
                    // prefix "0100|R|1|" and rest "T|A|..." become "MalltoCiti=0100|R|1|" +
                    // checksum + "|T|A|...". Substring reuses the already built rest, so the
                    // timestamp sent is the one that was checksummed. An empty checksum leaves an
                    // empty field in its place.
                    if (BlockThirdParty == "0")
                    {
                        //Append the generated checksum
                        string strComparison = "0100|" + ReturnURL.Trim() + "|1|";
                        strSendString = "MalltoCiti=" + strComparison + strCheckSum + "|" +
                            strSendString.Substring(strComparison.Length, strSendString.Length - strComparison.Length);
                    }
                    else
                    {
                        //Append the generated checksum
                        string strComparison = "0100|" + ReturnURL.Trim() + "?ACC=" + FromAccountNo + "|1|";
                        strSendString = "MalltoCiti=" + strComparison + strCheckSum + "|" +
                            strSendString.Substring(strComparison.Length, strSendString.Length - strComparison.Length);
                    }
                    break;

                //HDFC-MS
                case "13":
                    // fldClientAcctNo is included only for BlockThirdParty "1"; both branches
                    // apply the same client-code transformation.
                    if (BlockThirdParty == "1")
                        strSendString = "fldClientCode=" + ClientCodeEncryption(FromCustomerId) + "&fldMerchCode=" +
                            AgencyId + "&fldClientAcctNo=" + FromAccountNo +
                            "&fldTxnCurr=" + strCurrency + "&fldTxnAmt=" + dblAmount +
                            "&fldTxnScAmt=" + dblServiceChargeAmount + "&fldMerchRefNbr=" +
                            TransactionRefNo + "&fldDatTimeTxn=" + DateTime + "&MD=P&RU=" + ReturnURL;
                    else
                        strSendString = "fldClientCode=" + ClientCodeEncryption(FromCustomerId) + "&fldMerchCode=" +
                            AgencyId + "&fldTxnCurr=" + strCurrency + "&fldTxnAmt=" + dblAmount +
                            "&fldTxnScAmt=" + dblServiceChargeAmount + "&fldMerchRefNbr=" +
                            TransactionRefNo + "&fldDatTimeTxn=" + DateTime + "&MD=P&RU=" + ReturnURL;
                    break;

                //HDFC-MS-IAG
                case "14":
                    // Handle ID and transaction type are fixed literals for a hold, whatever
                    // TransactionId or TransactionType contain.
                    strSendString = "HANDELID=ONLINEHOLD&TRANTYPE=H&BROKERCODE=" + BrokerCode +
                        "&BROKER_REFNO=" + TransactionRefNo + "&NARRATION=" + Narration +
                        "&DATE=" + DateTime + "&RURL=" + ReturnURL + "&TXNAMT=" + dblAmount +
                        "&TXNSCAMT=" + dblServiceChargeAmount + "&ACCTNO=" + FromAccountNo;
                    break;

                //FED-MS
                case "15":
                    // The plain parameter string is passed through AESEncodeDecode and then
                    // Base64-encoded again on top of the Base64 it already returns. If encryption
                    // fails, the empty result leaves just "qry=".
                    strSendString = "BkrCd=" + BrokerCode + "&BkrTranId=" + PGTraceNo + "&TrnType=BLK" +
                        "&ActNo=" + FromAccountNo + "&ClientId=" + FromCustomerId + "&Amt=" + dblAmount +
                        "&Rmk=test";
                    strSendString = "qry=" + EncodeToBase64(AESEncodeDecode(strSendString, 'E', PGConfigManager.PG_FED_ENCRYPTION_KEY));
                    break;

                //Citi-FIPG
                case "16":
                    // Same layout as group "7", including the underscore-joined ITC value.
                    strSendString = "SRCSITEID=" + AgencyId + "&CRN=" + strCurrency + "&AMT=" +
                        dblAmount + "&ITC=" + ClientCodeEncryption(FromCustomerId + "_" + Product + "_F")
                        + "&PRN=" + TransactionRefNo;
                    break;

                //CBI-FIPG
                case "17":
                    // productcode1 joins product, amount and service charge with two-decimal
                    // formatting, so an amount of 1500.5 appears as 1500.50 there while AMT shows
                    // 1500.5.
                    strSendString = "SRCSITEID=" + AgencyId + "&CRN=" + strCurrency + "&AMT=" +
                        dblAmount + "&ITC=" + ClientCodeEncryption(FromCustomerId + "_" + Product + "_F") + "&PRN=" +
                        TransactionRefNo + "&CSTBANKID=" + MappedBankId + "&ACCN=" + FromAccountNo +
                        "&productcode1=" + Product + "_" + dblAmount.ToString("0.00") + "_" +
                        dblServiceChargeAmount.ToString("0.00");
                    break;

                //Canara
                case "18":
                    //CHKSUM String 
                    strSendString = AgencyId + "|" + FromCustomerId + "|NA|" + dblAmount.ToString("0.00") + "|" +
                        MappedBankId + "|NA|NA|INR|DIRECT|R|" + AgencyId.ToLower() + "|NA|NA|F|" +
                        Product + "|" + TransactionRefNo + "|" + FromCustomerId + "|" +
                        FromAccountNo + "|NA|NA|NA|" + ReturnURL;
                    // The pipe string above, with "NA" placeholders in a fixed field order, is
                    // checksummed with the configured key appended. AgencyId must be non-null
                    // because of ToLower.
                    string MsgCheckSum = GenerateCheckSumBillDesk(strSendString, PGConfigManager.PG_BILLDESK_ENCRYPTION_KEY);

                    // The message is sent as the original string plus "|" and the checksum; the
                    // key used during checksumming is not included.
                    strSendString = "msg=" + strSendString + "|" + MsgCheckSum;
                    break;

                //Saraswat
                case "20":
                    // TransactionType is compared case-insensitively: "HOLD" sends flg=P and
                    // anything else sends flg=N. Both forms use the trimmed FromCustomerId as
                    // blockAcid.
                    if (TransactionType.ToUpper() == "HOLD")
                        strSendString = "Action.SIB.ModifyBlock.Init=Y&AppSignonBankId=059&AppType=corporate" +
                            "&CorporateSignonLangId=001&vFlg=N&blockAcid=" + FromCustomerId.Trim() +
                            "&flg=P&blockReasonCode=" + PGConfigManager.SIB_BLKREASON_CODE + "&blockTranNumber=" + TransactionRefNo +
                            "&blockAmt=" + dblAmount + "&BlockExpiryDate=" + ExpiryDate + "&signOnReqd=N" +
                            "&servName=" + PGConfigManager.SIB_SERVER_NAME;
                    else
                        strSendString = "Action.SIB.ModifyBlock.Init=Y&AppSignonBankId=059&AppType=corporate" +
                            "&CorporateSignonLangId=001&vFlg=N&blockAcid=" + FromCustomerId.Trim() +
                            "&flg=N&blockReasonCode=" + PGConfigManager.SIB_BLKREASON_CODE + "&blockTranNumber=" + TransactionRefNo +
                            "&blockAmt=" + dblAmount + "&BlockExpiryDate=" + ExpiryDate + "&signOnReqd=N" +
                            "&servName=" + PGConfigManager.SIB_SERVER_NAME;
                    break;

                //BOI-MS
                case "21":
                    // Account numbers are left-padded with zeros to 17 characters and customer IDs
                    // to 20, based on trimmed lengths; "12345" gets 12 zeros. Values at or beyond
                    // the width get no padding and are not cut.
                    int nFormFrom = FromAccountNo.Trim().Length;
                    int nSpaceCnt = 0;
                    if (nFormFrom < 17)
                    {
                        nSpaceCnt = 17 - nFormFrom;
                    }
                    int ncustA = FromCustomerId.Trim().Length;
                    int nSpace = 0;
                    if (ncustA < 20)
                    {
                        nSpace = 20 - ncustA;
                    }
                    // This comparison is case-sensitive, unlike the other hold checks. The release
                    // form adds unlien_amt and cat=unmark, and both forms strip slashes from
                    // ExpiryDate.
                    if (TransactionType=="HOLD")
                        strSendString = "acct_no=" + FormFiller(nSpaceCnt) + FromAccountNo + "|id=" + AgencyId +
                                        "|inbrefno=" + INBRefNo + "|cust_id=" + FormFiller(nSpace) + FromCustomerId +
                                        "|lien_dt=" + ExpiryDate.Replace("/", "") +
                                        "|req_id=" + TransactionRefNo;
                    else
                        strSendString = "acct_no=" + FormFiller(nSpaceCnt) + FromAccountNo + "|unlien_amt=" + dblAmount +  "|id=" + AgencyId +
                                       "|inbrefno=" + INBRefNo + "|cust_id=" + FormFiller(nSpace) + FromCustomerId +
                                       "|lien_dt=" + ExpiryDate.Replace("/", "") + 
                                       "|req_id=" + TransactionRefNo + "|cat=unmark";
                    break;

                //Andhra Bank
                case "22":
                    // Hold requests carry blockExpiryDate; release requests omit it and send
                    // flg=N.
                    if (TransactionType.ToUpper() == "HOLD")
                        strSendString = "Action.ShareTrade.ModifyBlock.Init=Y&AppSignonBankId=022&blockAcid=" +
                            FromAccountNo + "&flg=P&blockTranNumber=" + TransactionRefNo + "&blockAmt=" +
                            dblAmount + "&blockExpiryDate=" + ExpiryDate + "&servName=" + ServerName;
                    else
                        strSendString = "Action.ShareTrade.ModifyBlock.Init=Y&AppSignonBankId=022&blockAcid=" +
                            FromAccountNo + "&flg=N&blockTranNumber=" + TransactionRefNo + "&blockAmt=" +
                            dblAmount + "&servName=" + ServerName;
                    break;

                //Ujjivan
                case "23":
                    // TT=T and MD=P are fixed; the customer identifier and amount are the only
                    // account-specific values.
                    strSendString = "MD=P&MerCD=" + AgencyId + "&OTC=" + TransactionRefNo + "&CustID=" + FromCustomerId + "&AMT=" + dblAmount + "&TT=T";
                    break;

                //IndusInd
                case "24":
                    // The string begins with "&", unlike the other layouts.
                    strSendString = "&BankId=" + BankID + "&MD=P&PID=" + AgencyId + "&AMT=" + dblAmount +
                            "&ITC=" + FromCustomerId + "&CRN=" + strCurrency + "&PRN=" + TransactionRefNo + "&CG=Y" +
                            "&USER_LANG_ID=001&UserType=1&AppType=corporate&RU=" + ReturnURL;
                    break;

                //Indian Bank-MS
                case "25":
                    //CHKSUM String 
                    if (TransactionType.ToUpper() == "HOLD")
                    {
                        // The checksum input joins the same values that are sent, in the same
                        // order, with the fixed handle and bank names, and the result is also
                        // stored in CheckSum. Because the checksum routine mixes in a random
                        // number, each call yields a different value.
                        CheckSum = GenerateCheckSumIndianHold("HoldIBMBS" + TransactionRefNo + FromAccountNo + dblAmount.ToString() +
                                                    "Indianbank" + AgencyId + ReturnURL);
                        strSendString = "handleID=HoldIBMBS" + "&merchant_ref_no=" + TransactionRefNo + "&accountno=" + FromAccountNo + "&amount=" + dblAmount +
                                        "&bankname=Indianbank" + "&BrokerId=" + AgencyId + "&rurl=" + ReturnURL + "&checksum=" + CheckSum;
                    }
                    else
                    {
                        // The release checksum covers the reference twice, matching
                        // merchant_ref_no and rel_merchant_ref_no in the message, plus the bank
                        // reference and journal number.
                        CheckSum = GenerateCheckSumIndianHold("ReleaseIBMBS" + TransactionRefNo + EBankRefNo + TransactionRefNo + FromAccountNo + dblAmount.ToString() + INBRefNo +
                                                    "Indianbank" + AgencyId + ReturnURL);
                        strSendString = "handleID=ReleaseIBMBS" + "&merchant_ref_no=" + TransactionRefNo + "&ebankrefno=" + EBankRefNo + "&rel_merchant_ref_no=" + TransactionRefNo + "&accountno=" + FromAccountNo + "&amount=" + dblAmount +
                                         "&journalNo=" + INBRefNo + "&bankname=Indianbank" + "&BrokerId=" + AgencyId + "&rurl=" + ReturnURL + "&checksum=" + CheckSum;
                    }
                    break;
            }

            // Returns the shared field, which FormXMLString also writes.
            return strSendString;
        }

        // Generates the XML Document for sending to the Banks
        // Inputs - Needs to be modified if each new bank is added
        // Each case will set the SendString(XML) based on banks, transaction type combination
        public string FormXMLString(string strpGroupCode)
        {
            // A new generator is created per call; its methods return the XML text that is stored
            // in strSendString.
            XMLGenerator objXmlGenerator = new XMLGenerator();

            // The group code is not trimmed here, unlike in FormQueryString. Code "3" chooses by
            // the transaction id, code "17" builds a reconcile request with all-empty arguments,
            // and other codes return the previous strSendString.
            switch (strpGroupCode)
            {
                case "3":
                    // Only Hold and Release are handled; the fund-transfer values of TransactionId
                    // leave strSendString unchanged.
                    switch (strTranactionId)
                    {
                        case TransactionID.Release:
                            // The generator receives the amount, currency and FlagRepeat straight
                            // from this instance; the fixed code strings are passed through as
                            // given.
                            strSendString = objXmlGenerator.ReleaseTransaction("7000", "7003", AgencyId, TransactionRefNo, AccountCustId, FromAccountNo, dblAmount, strCurrency, DateTime, FlagRepeat);
                            break;
                        case TransactionID.Hold:
                            strSendString = objXmlGenerator.HoldTransaction("7000", "7017", AgencyId, TransactionRefNo, AccountCustId, FromAccountNo, dblAmount, strCurrency, DateTime, FlagRepeat);
                            break;
                    }
                    break;
                case "17":
                    strSendString = objXmlGenerator.FormReconcileRequestForTechView("", "", "", "", "");
                    break;
            }

            return strSendString;
        }

        /// <summary>
        /// Returns the credentials of the given bank
        /// </summary>
        /// <param name="strBankId"></param>
        /// <returns></returns>
        public static DataTable GetBankCredentials(string strBankId)
        {
            // The result code and error message are filled by reference but discarded, so only the
            // returned table reports the outcome.
            int iResult = 0;
            string strErrMsg = string.Empty;
            // Builds the call as text: a null bank ID becomes an empty string and each single
            // quote is doubled, so O'B is sent as 'O''B'.
            string strSQLCommand = "EXEC stp_GetBankCredentials '" + (strBankId ?? string.Empty).Replace("'", "''") + "'";
            return (new DataFetcher(GenericConfigManager.PG_CONN_STRING)).ExecuteTable(strSQLCommand, ref iResult, ref strErrMsg, 0);
        }

        /// <summary>
        /// Forms the Given Number of Zeros and Returns it as a String
        /// </summary>
        /// <param name="nSpaceCnt">Specifies the Number of Zeros Required</param>
        /// <returns>String of Zeros</returns>
        private string FormFiller(int nSpaceCnt)
        {
            // Returns nSpaceCnt zeros; a count of zero or less gives an empty string.
            StringBuilder strFmt = new StringBuilder();
            for (int i = 0; i < nSpaceCnt; i++)
            {
                strFmt.Append("0");
            }
            return Convert.ToString(strFmt);
        }

        /// <summary>
        /// Returns IOBTransaction status
        /// </summary>
        /// <returns></returns>
        public string InvokeIOBTxnStatusService()
        {
            // Returns "txnstatus|trackid|merchanttxnid|totalamt" from the decrypted reply. After
            // logging any exception, including network errors and non-success HTTP statuses raised
            // by GetResponse, it returns an empty string instead.
            string resString = string.Empty;
            try
            {
                TxnStatusReq txnStatusReq = new TxnStatusReq();
                txnStatusReq.merchantid = AgencyId;
                txnStatusReq.merchantsubid = SubMerchantId;
                txnStatusReq.action = PGConfigManager.PG_IOB_RECONCILIATION_REQUEST_ACTIONCODE;
                txnStatusReq.feetype = PGConfigManager.PG_IOB_FEETYPE_CODE;
                // The amount is formatted with two decimals, so 250 becomes "250.00".
                txnStatusReq.totalamt = Amount.ToString("0.00");
                txnStatusReq.tokenid = IOBTokenId;

                JSonHelper serializer = new JSonHelper();
                // Serialize the Request String to JSON string
                string jsonString = serializer.ConvertObjectToJSon<TxnStatusReq>(txnStatusReq);

                // Encrypt the JSON data and generate the HMAC value
                EncryptHelper encryptHelper = new EncryptHelper();
                // The JSON request is encrypted with the configured key and IV; the HMAC below is
                // computed over this encrypted text, not over the plain JSON.
                string encryptedData = encryptHelper.Encrypt(jsonString.ToString(), PGConfigManager.PG_IOB_ENCRYPTION_KEY, PGConfigManager.PG_IOB_ENCRYPTION_IV);
                byte[] key = System.Text.Encoding.ASCII.GetBytes(PGConfigManager.PG_IOB_SIGNING_KEY);
                byte[] message = System.Text.Encoding.ASCII.GetBytes(encryptedData);
                // The HMAC is taken over the ASCII bytes of the encrypted string using the signing
                // key's ASCII bytes.
                byte[] hashValue = encryptHelper.HashHMAC(key, message);

                // Convert the Hash Value Byte Array to HEX String
                StringBuilder stringBuilder = new StringBuilder(hashValue.Length * 2);
                foreach (byte b in hashValue)
                {
                    stringBuilder.AppendFormat("{0:x2}", b);
                }
                // Hex digits are upper-cased after formatting, so the hmac field contains only 0-9
                // and A-F.
                string hmacString = stringBuilder.ToString().ToUpper();

                DataExchange dataExchange = new DataExchange();
                dataExchange.merchantid = AgencyId;
                dataExchange.merchantsubid = SubMerchantId;
                dataExchange.action = PGConfigManager.PG_IOB_RECONCILIATION_REQUEST_ACTIONCODE;
                dataExchange.data = encryptedData;
                dataExchange.hmac = hmacString.ToString();

                string dataExchangeJsonString = serializer.ConvertObjectToJSon<DataExchange>(dataExchange);
                byte[] formData = System.Text.Encoding.ASCII.GetBytes(dataExchangeJsonString);

                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(BankURL);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                // ContentLength is taken from the same byte array written below, so the header
                // matches the body exactly.
                httpWebRequest.ContentLength = formData.Length;
                httpWebRequest.AllowAutoRedirect = true;
                // Hands the process's default network credentials to the configured proxy.
                httpWebRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(formData, 0, formData.Length);
                // Closing the request stream completes the body before GetResponse sends the
                // request and waits for the reply.
                stream.Close();

                // Submit
                Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();

                // Read response from server
                StringBuilder respBuilder = new StringBuilder();
                // Lines are appended without their line breaks, so a multi-line reply is joined
                // into one JSON string before parsing.
                using (StreamReader sr = new StreamReader(responseStream, System.Text.Encoding.UTF8))
                {
                    string line = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        respBuilder.Append(line);
                    }
                }

                //Deserialize the JSON string to DataExchange object - After Success Response
                TokenHmacRes tokenHmacRes = new TokenHmacRes();
                // Only the data field of the reply is used further; it is decrypted with the same
                // key and IV as the request.
                tokenHmacRes = serializer.ConvertJSonToObject<TokenHmacRes>(respBuilder.ToString());

                // Decrypt the JSON data
                string txnStatusJsonString = encryptHelper.Decrypt(tokenHmacRes.data, PGConfigManager.PG_IOB_ENCRYPTION_KEY, PGConfigManager.PG_IOB_ENCRYPTION_IV);

                //Deserialize the JSON string to TxnStatusRes object - Response from IOB API
                TxnStatusRes txnStatusRes = new TxnStatusRes();
                txnStatusRes = serializer.ConvertJSonToObject<TxnStatusRes>(txnStatusJsonString);

                // Fields are joined with pipes in a fixed order; a null field becomes an empty
                // segment.
                resString = txnStatusRes.txnstatus+"|"+txnStatusRes.trackid+"|"+txnStatusRes.merchanttxnid+"|"+txnStatusRes.totalamt;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their full ToString text, including the stack trace,
                // and are not rethrown.
                objLogWriter.WriteLog("BankRequest.cs", "InvokeIOBTxnStatusService", ex.ToString());
            }

            return resString;
        }
    }
}
