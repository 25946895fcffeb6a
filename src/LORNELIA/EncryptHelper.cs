using System.Text;
using System.Security.Cryptography;
using System;


//***********************************************************************
//File Name : EncryptHelper.cs
//Description : Helper class to perform all encryption that is required before sending the request (and perform all decryption as required after receiving the response)
//***********************************************************************

namespace LORNELIA
{
    public class EncryptHelper
    {
        /// <summary>
        /// This will return the instance of Rijndael type object from the Secret Key and IV passed as Parameter
        /// </summary>
        /// <param name="secretKey">Secret Key to be used to create the Rijndael object</param>
        /// <param name="iv">IV to be used to initialize the Rijndael object</param>
        /// <returns></returns>
        public RijndaelManaged GetRijndaelManaged(byte[] secretKey, String iv)
        {
            // Initializer order matters. Setting KeySize clears the key and setting BlockSize
            // clears the IV, so Key and IV must come after them. Key must be 32 bytes and the
            // UTF-8 IV exactly 16 bytes, or the setters throw.
            return new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 256,
                BlockSize = 128,
                Key = secretKey,
                IV = Encoding.UTF8.GetBytes(iv)
            };
        }
        //***********************************************************************
        //Function Name : Encrypt
        //File Name : EncryptHelper.cs
        //Description : Function to perform encrpytion of the Data (passed as Parameter) from the Rijndael Object (passed as Parameter)
        //***********************************************************************
        //Encrypts the message using the secretkey and Initialization Vector as the key and IV of the  instance of the rijndaelManaged instance
        public byte[] Encrypt(byte[] plainBytes, RijndaelManaged rijndaelManaged)
        {
            // PKCS7 always adds padding, so output is the next multiple of 16 above the input
            // length. For example, 20 bytes gives 32, and 16 bytes also gives 32.
            return rijndaelManaged.CreateEncryptor()
                .TransformFinalBlock(plainBytes, 0, plainBytes.Length);
        }


        //***********************************************************************
        //Function Name : Decrypt
        //File Name : EncryptHelper.cs
        //Description : Function to perform decryption of the Data (passed as Parameter) from the Rijndael Object (passed as Parameter)
        //***********************************************************************
        //Decrypts the message using Key and IV of the input instance of the rijndaelManaged
        public byte[] Decrypt(byte[] encryptedData, RijndaelManaged rijndaelManaged)
        {
            // A wrong key, a wrong IV or altered data usually throws CryptographicException at
            // unpadding. It is not caught here.
            return rijndaelManaged.CreateDecryptor()
                .TransformFinalBlock(encryptedData, 0, encryptedData.Length);
        }


        //***********************************************************************
        //Function Name : Encrypt
        //File Name : EncryptHelper.cs
        //Description : Function to perform encryption of the Data (passed as Parameter) using the key and ivparameter to create a Rijndael Object.
        //***********************************************************************

        //Gets the encrypted message in the base64 format given a plaintext string message, secretkey, and iv.
        //plainText string to be converted to byte[], which will be used to encrypt. The encrypted value will be converted to base64 format string.
        public string Encrypt(String plainText, String key, String iv)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            // SHA-256 turns any key string into exactly 32 bytes, matching KeySize 256. The other
            // side must derive its key the same way.
            byte[] keyBytes = getHashSha256(key);
            return Convert.ToBase64String(
                Encrypt(plainBytes, GetRijndaelManaged(keyBytes, iv))
            );
        }


        //***********************************************************************
        //Function Name : Decrypt
        //File Name : EncryptHelper.cs
        //Description : Function to perform decryption of the encrypted Data (passed as Parameter) using the key and ivparameter given as inputs.
        //***********************************************************************
        //Decrypts a base 64 string (thhat is encoded with Utf8 encoding) given the same key and IV that was used to encrypt it
        //encryptedText - Base 64 encoded string, as is encoded with Utf8
        public string Decrypt(String encryptedText, String key, String iv)
        {
            // Text that is not valid base64 throws FormatException before any decryption.
            var encryptedBytes = Convert.FromBase64String(encryptedText);
            byte[] keyBytes = getHashSha256(key);
            return Encoding.UTF8.GetString(
                Decrypt(encryptedBytes, GetRijndaelManaged(keyBytes, iv))
            );
        }

        //***********************************************************************
        //Function Name : getHashSha256
        //File Name : EncryptHelper.cs
        //Description : Function to get a 256 bit hashed byte[] of the Data (passed as Parameter)
        //***********************************************************************
        public byte[] getHashSha256(String text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            SHA256Managed hash = new SHA256Managed();
            // Always 32 bytes, whatever the input length.
            return hash.ComputeHash(bytes);

        }

        //***********************************************************************
        //Function Name : HashHMAC
        //File Name : EncryptHelper.cs
        //Description : Function to perform HMAC on the original request ensure the source and data integrity
        //***********************************************************************
        public byte[] HashHMAC(byte[] key, byte[] message)
        {
            // HMAC accepts a key of any length; the result is always 32 bytes.
            HMACSHA256 hash = new HMACSHA256(key);
            return hash.ComputeHash(message);
        }
    }
}
