/*
 * Gives connection strings from the connectionStrings section, and sets of version strings parsed
 * from comma-separated appSettings values. Every property access rebuilds its result, so callers
 * get a fresh dictionary each time and any change they make to it affects nothing else.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Connection strings of the gateway's databases and the lists of ODIN manager versions.
    /// A version list is a comma-separated appSettings value, looked up by version string.
    /// </summary>
    public class GenericConfigManager
    {
        public static string PG_CONN_STRING
        {
            get { return GetConnectionString("PG_CONN_STRING"); }
        }

        public static string WEBADMIN_CONN_STRING
        {
            get { return GetConnectionString("WEBADMIN_CONN_STRING"); }
        }

        public static string DPGATEWAY_CONN_STRING
        {
            get { return GetConnectionString("DPGATEWAY_CONN_STRING"); }
        }

        public static Dictionary<string, string> MANAGER_VERSION_10XPLUS_LIST
        {
            get { return GetVersionList("MANAGER_VERSION_10XPLUS_LIST"); }
        }

        public static Dictionary<string, string> MANAGER_VERSION_10XPLUS_SSO_LIST
        {
            get { return GetVersionList("MANAGER_VERSION_10XPLUS_SSO_LIST"); }
        }

        public static Dictionary<string, string> MANAGER_VERSION_INTEGRATED_10X_LIST
        {
            get { return GetVersionList("MANAGER_VERSION_INTEGRATED_10X_LIST"); }
        }

        private static string GetConnectionString(string strName)
        {
            ConnectionStringSettings objSettings = ConfigurationManager.ConnectionStrings[strName];
            // An absent connection string name gives an empty string rather than null.
            return objSettings == null ? "" : objSettings.ConnectionString;
        }

        private static Dictionary<string, string> GetVersionList(string strKey)
        {
            Dictionary<string, string> dicVersions = new Dictionary<string, string>();
            // Splitting "10.1, 10.2,,10.1" yields "10.1", " 10.2", "" and "10.1"; after trimming,
            // the blank entry is skipped.
            foreach (string strVersion in Convert.ToString(ConfigurationManager.AppSettings[strKey]).Split(','))
            {
                if (strVersion.Trim().Length > 0)
                {
                    // Each version maps to itself, so callers can test membership by key. The
                    // indexer overwrites a repeat where Add would throw, so the example above ends
                    // with the two keys 10.1 and 10.2.
                    dicVersions[strVersion.Trim()] = strVersion.Trim();
                }
            }
            return dicVersions;
        }
    }
}
