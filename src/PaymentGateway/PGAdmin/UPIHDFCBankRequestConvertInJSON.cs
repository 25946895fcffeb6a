/*
 * Pairs two strings, requestMsg and pgMerchantId, in one serializable object.
 */
using System;

namespace PaymentGateway.PGAdmin
{
    [Serializable]
    internal class UPIHDFCBankRequestConvertInJSON
    {
        public string requestMsg { get; set; }
        public string pgMerchantId { get; set; }
    }
}
