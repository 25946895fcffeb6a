/*
 * Serves shared settings as static read-only properties. Each property fetches its appSettings
 * value on every access, through GetSetting, or through GetIntSetting for the three numeric ones.
 * The class holds no fields, so every read goes back to the loaded configuration.
 */
using System;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Settings shared by the PG and DP modules, each read from the appSettings key of the same name.
    /// </summary>
    public class ConfigManager
    {
        private static string GetSetting(string strKey)
        {
            // AppSettings yields null for an absent key, and Convert.ToString(string) hands that
            // null back unchanged, so a missing key reaches callers as null.
            return Convert.ToString(ConfigurationManager.AppSettings[strKey]);
        }

        private static int GetIntSetting(string strKey)
        {
            // Convert.ToInt32 turns a null (absent key) into 0. It throws FormatException for an
            // empty or non-numeric value such as "5s", and OverflowException for a number beyond
            // Int32 range.
            return Convert.ToInt32(GetSetting(strKey));
        }

        public static int API_REQUEST_DELAY
        {
            get { return GetIntSetting("API_REQUEST_DELAY"); }
        }

        public static int PG_FUNDTRANSFER_LOOPS
        {
            get { return GetIntSetting("PG_FUNDTRANSFER_LOOPS"); }
        }

        public static int PG_FUNDTRANSFER_RESPONSE_SLEEP_INTERVAL
        {
            get { return GetIntSetting("PG_FUNDTRANSFER_RESPONSE_SLEEP_INTERVAL"); }
        }

        public static string DP_ALLOCATION_MSGCODE
        {
            get { return GetSetting("DP_ALLOCATION_MSGCODE"); }
        }

        public static string DP_ALLOWEDBANKS
        {
            get { return GetSetting("DP_ALLOWEDBANKS"); }
        }

        public static string DP_BOB_AUTO_STOCKHOLD
        {
            get { return GetSetting("DP_BOB_AUTO_STOCKHOLD"); }
        }

        public static string DP_BOB_MULTIPLE_ISIN_PER_REQUEST
        {
            get { return GetSetting("DP_BOB_MULTIPLE_ISIN_PER_REQUEST"); }
        }

        public static string FUND_ALLOCATION_INTIMATION_API_URL
        {
            get { return GetSetting("FUND_ALLOCATION_INTIMATION_API_URL"); }
        }

        public static string LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE
        {
            get { return GetSetting("LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE"); }
        }

        public static string MAIN_PAGE_TITLE_HTML5
        {
            get { return GetSetting("MAIN_PAGE_TITLE_HTML5"); }
        }

        public static string XPLAZA_ACTIVE_STATUS
        {
            get { return GetSetting("XPLAZA_ACTIVE_STATUS"); }
        }
    }
}
