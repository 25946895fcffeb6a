/*
 * Exposes payment gateway settings as static read-only string properties, each looking up its
 * appSettings key on every access. The class keeps no state and parses nothing, so flags,
 * intervals, times and numbers arrive as raw text. Each caller does its own conversion, and a
 * malformed value first fails at that point. Values are also returned untrimmed, so surrounding
 * spaces stay part of them.
 */
using System;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Payment gateway settings, each read from the appSettings key of the same name.
    /// </summary>
    public class PGConfigManager
    {
        private static string GetSetting(string strKey)
        {
            // Convert.ToString(string) returns its argument unchanged, so an absent key gives null
            // here too.
            return Convert.ToString(ConfigurationManager.AppSettings[strKey]);
        }

        public static string AUTO_ACCEPTANCE_OF_FUND_WITHDRAWAL
        {
            // Flag-like settings such as this one are returned with their exact case and spacing;
            // no normalisation happens here.
            get { return GetSetting("AUTO_ACCEPTANCE_OF_FUND_WITHDRAWAL"); }
        }

        public static string AUTO_FUND_WITHDRAWAL_TIMER_INTERVAL
        {
            // Returned as text although it names an interval. Unlike ConfigManager's numeric
            // settings, no Convert.ToInt32 is applied, so the caller chooses the parse and how to
            // handle an absent key.
            get { return GetSetting("AUTO_FUND_WITHDRAWAL_TIMER_INTERVAL"); }
        }

        public static string DP_ALLOCATION_NEW_STRUCTURE
        {
            // Read from a key separate from ConfigManager.DP_ALLOCATION_MSGCODE and from
            // PG_DPAllocationMsgCode below. Each is read on its own, so editing one key leaves the
            // others unchanged.
            get { return GetSetting("DP_ALLOCATION_NEW_STRUCTURE"); }
        }

        public static string PG_ALLOWEDAGGREGATORS
        {
            get { return GetSetting("PG_ALLOWEDAGGREGATORS"); }
        }

        public static string PG_ALLOWEDBANKS
        {
            // Returned as one string, with splitting left to the caller. This key is separate from
            // ConfigManager.DP_ALLOWEDBANKS, which is read from its own key.
            get { return GetSetting("PG_ALLOWEDBANKS"); }
        }

        public static string PG_ATOM_REQUESTMETHOD
        {
            get { return GetSetting("PG_ATOM_REQUESTMETHOD"); }
        }

        public static string PG_AXIS_RECONCILATION_ENCRYPTION_KEY
        {
            // Key material settings such as this one are returned exactly as stored in
            // appSettings; any key derivation or decoding happens in the caller.
            get { return GetSetting("PG_AXIS_RECONCILATION_ENCRYPTION_KEY"); }
        }

        public static string PG_AdvRpt
        {
            get { return GetSetting("PG_AdvRpt"); }
        }

        public static string PG_BILLDESK_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_BILLDESK_ENCRYPTION_KEY"); }
        }

        public static string PG_BOB_AUTO_FUNDHOLD
        {
            get { return GetSetting("PG_BOB_AUTO_FUNDHOLD"); }
        }

        public static string PG_BOB_BALANCE_INQUIRY_REQUEST_ID
        {
            get { return GetSetting("PG_BOB_BALANCE_INQUIRY_REQUEST_ID"); }
        }

        public static string PG_BOB_FUND_HOLD_REQUEST_ID
        {
            get { return GetSetting("PG_BOB_FUND_HOLD_REQUEST_ID"); }
        }

        public static string PG_BOB_FUND_RELEASE_REQUEST_ID
        {
            get { return GetSetting("PG_BOB_FUND_RELEASE_REQUEST_ID"); }
        }

        public static string PG_BOB_WRITE_QUEUEPATH
        {
            // Returned as text; nothing here checks the path, so a wrong value shows up only where
            // a caller uses it.
            get { return GetSetting("PG_BOB_WRITE_QUEUEPATH"); }
        }

        public static string PG_CBI_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_CBI_ENCRYPTION_KEY"); }
        }

        public static string PG_CITI_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_CITI_ENCRYPTION_KEY"); }
        }

        public static string PG_DES_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_DES_ENCRYPTION_KEY"); }
        }

        public static string PG_DPAllocationMsgCode
        {
            get { return GetSetting("PG_DPAllocationMsgCode"); }
        }

        public static string PG_DPDeAllocationMsgCode
        {
            get { return GetSetting("PG_DPDeAllocationMsgCode"); }
        }

        public static string PG_DPReportView
        {
            get { return GetSetting("PG_DPReportView"); }
        }

        public static string PG_DPView
        {
            get { return GetSetting("PG_DPView"); }
        }

        public static string PG_DynamicBankSelectionKeyForToClientAcnt
        {
            get { return GetSetting("PG_DynamicBankSelectionKeyForToClientAcnt"); }
        }

        public static string PG_FALoops
        {
            // Returned as text, not int. ConfigManager.PG_FUNDTRANSFER_LOOPS is a different key
            // read through GetIntSetting, so the two are configured separately.
            get { return GetSetting("PG_FALoops"); }
        }

        public static string PG_FED_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_FED_ENCRYPTION_KEY"); }
        }

        public static string PG_HDFC_REQUEST_INCLUDERU
        {
            get { return GetSetting("PG_HDFC_REQUEST_INCLUDERU"); }
        }

        public static string PG_ICIPGRequestMethod
        {
            get { return GetSetting("PG_ICIPGRequestMethod"); }
        }

        public static string PG_IOB_ENCRYPTION_IV
        {
            get { return GetSetting("PG_IOB_ENCRYPTION_IV"); }
        }

        public static string PG_IOB_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_IOB_ENCRYPTION_KEY"); }
        }

        public static string PG_IOB_FEETYPE_CODE
        {
            get { return GetSetting("PG_IOB_FEETYPE_CODE"); }
        }

        public static string PG_IOB_RECONCILIATION_REQUEST_ACTIONCODE
        {
            get { return GetSetting("PG_IOB_RECONCILIATION_REQUEST_ACTIONCODE"); }
        }

        public static string PG_IOB_SIGNING_KEY
        {
            get { return GetSetting("PG_IOB_SIGNING_KEY"); }
        }

        public static string PG_KOTAK_CHECKSUMCODE
        {
            get { return GetSetting("PG_KOTAK_CHECKSUMCODE"); }
        }

        public static string PG_KOTAK_RECONCILATION_ENCRYPTION_KEY
        {
            get { return GetSetting("PG_KOTAK_RECONCILATION_ENCRYPTION_KEY"); }
        }

        public static string PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN
        {
            get { return GetSetting("PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN"); }
        }

        /// <summary>
        /// Because nothing is trimmed, spaces around a separator value become part of the
        /// separator.
        /// </summary>
        public static string PG_LienDateSeparator
        {
            get { return GetSetting("PG_LienDateSeparator"); }
        }

        public static string PG_MSG_CODE
        {
            get { return GetSetting("PG_MSG_CODE"); }
        }

        public static string PG_MSMQ_PATH
        {
            // Returned as text; nothing here checks that the path names an existing queue.
            get { return GetSetting("PG_MSMQ_PATH"); }
        }

        public static string PG_ODIN_FUNDINTIMATION_ALLOWED
        {
            get { return GetSetting("PG_ODIN_FUNDINTIMATION_ALLOWED"); }
        }

        public static string PG_ODIN_FUNDINTIMATION_URL
        {
            // GenericMethods.PostFundTransferResponse reads this on each call as the target of its
            // JSON POST. A null value makes WebRequest.Create throw ArgumentNullException, and an
            // empty one UriFormatException, before anything is sent.
            get { return GetSetting("PG_ODIN_FUNDINTIMATION_URL"); }
        }

        public static string PG_PARTIAL_AMOUNT_DISPLAY
        {
            get { return GetSetting("PG_PARTIAL_AMOUNT_DISPLAY"); }
        }

        public static string PG_PGAdminVersion
        {
            get { return GetSetting("PG_PGAdminVersion"); }
        }

        public static string PG_PGLimitsFlag
        {
            get { return GetSetting("PG_PGLimitsFlag"); }
        }

        public static string PG_PGLog
        {
            get { return GetSetting("PG_PGLog"); }
        }

        public static string PG_PGLogFlag
        {
            get { return GetSetting("PG_PGLogFlag"); }
        }

        public static string PG_PGWFAMsgCode
        {
            get { return GetSetting("PG_PGWFAMsgCode"); }
        }

        public static string PG_PGWMsgCode
        {
            get { return GetSetting("PG_PGWMsgCode"); }
        }

        public static string PG_RECONCILIATIONMENU
        {
            get { return GetSetting("PG_RECONCILIATIONMENU"); }
        }

        public static string PG_Reconcile_EligibleTime
        {
            get { return GetSetting("PG_Reconcile_EligibleTime"); }
        }

        public static string PG_Reconcile_ScheduleTime
        {
            get { return GetSetting("PG_Reconcile_ScheduleTime"); }
        }

        public static string PG_URL
        {
            get { return GetSetting("PG_URL"); }
        }

        public static string PG_XPLAZA
        {
            get { return GetSetting("PG_XPLAZA"); }
        }

        public static string PRODUCTWISE_FUND_WITHDRAWAL_CUTOFF
        {
            get { return GetSetting("PRODUCTWISE_FUND_WITHDRAWAL_CUTOFF"); }
        }

        public static string RECONCILIED_FAILED_PG_TXN
        {
            get { return GetSetting("RECONCILIED_FAILED_PG_TXN"); }
        }

        public static string SIB_BLKREASON_CODE
        {
            get { return GetSetting("SIB_BLKREASON_CODE"); }
        }

        public static string SIB_SERVER_NAME
        {
            get { return GetSetting("SIB_SERVER_NAME"); }
        }

        /// <summary>
        /// Null when the key is absent, which the DP configuration screen tests for.
        /// </summary>
        public static string DP_MULTIDP_URL_OPTION
        {
            // Reads AppSettings directly rather than through GetSetting. Since GetSetting passes
            // the string through unchanged, both paths give the same value.
            get { return ConfigurationManager.AppSettings["DP_MULTIDP_URL_OPTION"]; }
        }
    }
}
