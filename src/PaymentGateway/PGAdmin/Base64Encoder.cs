using System;
using FT.PG.SendRequest;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Base64 text of a string, used for the Indian Bank hold checksum. The encoding is the
    /// one of BankRequest.EncodeToBase64 (ASCII bytes, then Base64), which does the work.
    /// </summary>
    public class Base64Encoder
    {
        private BankRequest objBankRequest;

        public Base64Encoder()
        {
        }

        public string GetEncodedString(string strpData)
        {
            // Created on first use: the caller builds the encoder outside its try block.
            if (objBankRequest == null)
            {
                objBankRequest = new BankRequest();
            }
            return objBankRequest.EncodeToBase64(strpData);
        }
    }
}
