/*
 * Looks up display names in the payment gateway database through stored procedures, turning any
 * failure or missing row into an empty string so callers never see an exception.
 */
using System;
using System.Data;
using FT.GenericBL;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PaymentGateway.PGAdmin
{
    public static class PGCommonMethods
    {
        /// <summary>
        /// Returns true on every call; nothing is checked.
        /// </summary>
        public static bool GetNetNetServiceStatus()
        {
            return true;
        }

        /// <summary>
        /// Calls stp_GetBankDetails with the id as its only parameter and returns sBankName from
        /// the first row of the first table; an empty result, a blank name or any exception gives
        /// an empty string.
        /// </summary>
        public static string GetBankName(string sBankId)
        {
            string sBankName = string.Empty;

            try
            {
                Database PGdatabase = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);

                DataSet ds = new DataSet();

                ds = PGdatabase.ExecuteDataSet("stp_GetBankDetails", new object[1] { sBankId });
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(ds.Tables[0].Rows[0]["sBankName"]) != string.Empty)
                        {
                            sBankName = Convert.ToString(ds.Tables[0].Rows[0]["sBankName"]);
                        }
                    }
                }
            }
            catch
            {

            }
            return sBankName;
        }

        /// <summary>
        /// Same lookup as GetBankName, but calls stp_GetProductName with the product id then the
        /// manager version, in that order, and reads sProductName.
        /// </summary>
        public static string GetProductName(string sProductId, string sMgrVersion)
        {
            string sBankName = string.Empty;

            try
            {
                Database PGdatabase = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);

                DataSet ds = new DataSet();

                ds = PGdatabase.ExecuteDataSet("stp_GetProductName", new object[2] { sProductId, sMgrVersion });
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(ds.Tables[0].Rows[0]["sProductName"]) != string.Empty)
                        {
                            // The local named sBankName holds the product name here.
                            sBankName = Convert.ToString(ds.Tables[0].Rows[0]["sProductName"]);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return sBankName;
        }
    }
}
