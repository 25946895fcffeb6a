/*
 * Carries one fund-hold record: client, group, amount, product, periodicity, bank account,
 * merchant and gateway reference, plus manager connection details and a batch id. It has no logic,
 * so callers fill and read every property.
 */
using System;

namespace PaymentGateway.PGAdmin
{
    public class EQSIPFundHoldScrip
    {
        public string ClientId { get; set; }
        public string GroupId { get; set; }
        public double Amount { get; set; }
        public string ProductId { get; set; }
        public string Periodicity { get; set; }
        /// <summary>
        /// Kept as a string, so no parsing or format check happens here.
        /// </summary>
        public string DateTime { get; set; }
        public string BankId { get; set; }
        public string BankAccountNo { get; set; }
        public string MerchantId { get; set; }
        public string PGTransactionRefNo { get; set; }
        public string ManagerIP { get; set; }
        public string ManagerVersion { get; set; }
        public string ODINDBConn { get; set; }
        public bool IsODINUser { get; set; }
        public string BatchId { get; set; }
    }
}
