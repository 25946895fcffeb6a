/*
 * Static helpers for pages. They decrypt a Base64 DES string and cut bank, DP and aggregator
 * tables down to the ids listed in configuration. They also split those lists, map a DP vendor id
 * to a group id and load user details. Each filter builds a DataView row filter from a
 * comma-separated setting and returns a new table from ToTable, keeping a placeholder row; a blank
 * setting empties the table or keeps only the placeholder. The class keeps no state, so calls can
 * come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.IO;
using PaymentGateway.PGAdmin;
using System.Security.Cryptography;
using FT.GenericBL;
namespace FT.iNetNet
{
    public class CommonMethods
    {
        
        /// <summary>
        /// Holds nothing; every member is static and can be called without an instance.
        /// </summary>
        public CommonMethods()
        {

        }
        /// <summary>
        /// Returns the UTF-8 text of a Base64 DES ciphertext, or an empty string if decoding or
        /// decryption throws, so a failure looks the same as an empty plaintext.
        /// </summary>
        public static string Decrypting(string sDatatoDecrypt)
        {
            try
            {
                byte[] plainbytes = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
                byte[] cipherbytes = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };

                DESCryptoServiceProvider sEncryption = new DESCryptoServiceProvider();

                // plainbytes is passed as the DES key and cipherbytes as the IV.
                ICryptoTransform decryptor = sEncryption.CreateDecryptor(plainbytes, cipherbytes);

                MemoryStream msDecrypt = new MemoryStream();

                CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write);

                csDecrypt.Write(Convert.FromBase64String(sDatatoDecrypt), 0, Convert.FromBase64String(sDatatoDecrypt).Length);
                // FlushFinalBlock processes the last block and removes its padding; without it the
                // output would be missing its final bytes.
                csDecrypt.FlushFinalBlock();
                csDecrypt.Close();


                return System.Text.Encoding.UTF8.GetString(msDecrypt.ToArray());
            }
            catch
            {
                return "";
            }
        }

        public static DataTable FilterDPList(DataTable dtDPList)
        {
            

            // A blank allowed-bank setting clears the rows of the caller's own table and returns
            // that same, now empty, table.
            if (FT.GenericBL.ConfigManager.DP_ALLOWEDBANKS.Trim().Length > 0)
            {
                DataView dvlistview = dtDPList.DefaultView;
                // Keeps rows whose sDPBankId is in the configured list plus the '-' placeholder
                // row; ToTable copies the matches into a new table.
                dvlistview.RowFilter = "sDPBankId in (" + FT.GenericBL.GenericMethods.FormatStringinInQueryFormat(FT.GenericBL.ConfigManager.DP_ALLOWEDBANKS) + ") or sDPBankId = '-'";
                dtDPList = dvlistview.ToTable();
            }
            else
            {
                dtDPList.Rows.Clear();
            }
            return dtDPList;
        }

        public static DataTable FilterPGBankList(DataTable dtPGBankList)
        {
            DataView dvlistview = dtPGBankList.DefaultView;

            // Unlike the DP filter, a blank setting here still keeps the '-' placeholder row.
            if (FT.GenericBL.PGConfigManager.PG_ALLOWEDBANKS.Trim().Length > 0)
            {
                dvlistview.RowFilter = "sBankId in (" + FT.GenericBL.GenericMethods.FormatStringinInQueryFormat(FT.GenericBL.PGConfigManager.PG_ALLOWEDBANKS) + ") or sBankId = '-'";
                dtPGBankList = dvlistview.ToTable();
            }
            else
            {
                dvlistview.RowFilter = "sBankId = '-'";
                dtPGBankList = dvlistview.ToTable();
            }
            return dtPGBankList;
        }

        public static DataTable FilterPGVendorList(DataTable dtPGVendorList)
        {
            DataView dvlistview = dtPGVendorList.DefaultView;

            if (FT.GenericBL.PGConfigManager.PG_ALLOWEDAGGREGATORS.Trim().Length > 0)
            {
                // Aggregators match on sMappingBankId, and '-1' is the placeholder kept in both
                // branches.
                dvlistview.RowFilter = "sMappingBankId in (" + FT.GenericBL.GenericMethods.FormatStringinInQueryFormat(FT.GenericBL.PGConfigManager.PG_ALLOWEDAGGREGATORS) + ") or sMappingBankId = '-1'";
                dtPGVendorList = dvlistview.ToTable();

            }
            else
            {
                dvlistview.RowFilter = "sMappingBankId = '-1'";
                dtPGVendorList = dvlistview.ToTable();
            }
            return dtPGVendorList;
        }

        /// <summary>
        /// Splits the setting on commas without trimming; a blank setting yields a list holding one
        /// empty string.
        /// </summary>
        public static List<string> GetPGVendorList()
        {
            List<string> lstvendorid = new List<string>();
            
            foreach ( string str in FT.GenericBL.PGConfigManager.PG_ALLOWEDAGGREGATORS.Split(',') )
            {
                lstvendorid.Add(str);
            }
            return  lstvendorid;
        }

        public static List<string> GetPGBankList()
        {
            List<string> lstbankid = new List<string>();

            foreach (string str in FT.GenericBL.PGConfigManager.PG_ALLOWEDBANKS.Split(','))
            {
                lstbankid.Add(str);
            }
            return  lstbankid;
        }

        public static DataTable FilterDPVendorList(DataTable dtDPVendorList)
        {
            if (FT.GenericBL.ConfigManager.DP_ALLOWEDBANKS.Trim().Length > 0)
            {
                DataView dvlistview = dtDPVendorList.DefaultView;
                dvlistview.RowFilter = "sVendorId in (" + FT.GenericBL.GenericMethods.FormatStringinInQueryFormat(FT.GenericBL.ConfigManager.DP_ALLOWEDBANKS) + ") or sVendorId = '-'";
                dtDPVendorList = dvlistview.ToTable();
            }
            else
            {
                // Clears the input table in place when no DP banks are allowed, so only the prompt
                // row inserted below is returned.
                dtDPVendorList.Rows.Clear();
            }
            // Inserts a prompt row at index 0 in either branch, with '-' in the first column and
            // the display text in the second.
            DataRow dr = dtDPVendorList.NewRow();
            dr[0] = "-";
            dr[1] = "Select DP Vendor";
            dtDPVendorList.Rows.InsertAt(dr, 0);
            
            return dtDPVendorList;
        }

        public static string GetDPVendorGroupId(string strDPVendorId)
        {
            string strDPVendorGroupId = string.Empty;
            // Only the two listed ids, matched case-sensitively, map to a group id; any other id
            // returns an empty string.
            switch (strDPVendorId)
            {
                case "DPSECURE":
                    strDPVendorGroupId = "101";
                    break;
                case "SYNERGY":
                    strDPVendorGroupId = "102";
                    break;
            }
            return strDPVendorGroupId;
        }

        public static iNetNetAUTH.UserInfo SetUserInfo( string strUserId )
        {
            iNetNetAUTH.UserInfo objuserInfo = new iNetNetAUTH.UserInfo();
            try
            {
                // Convert.ToString turns a missing session value into an empty string, so a
                // missing or blank GroupId falls through to tmpMemberID.
                string strMemberId = System.Convert.ToString(System.Web.HttpContext.Current.Session["GroupId"]);
                if (strMemberId.Trim() == "")
                {
                    strMemberId = System.Convert.ToString(System.Web.HttpContext.Current.Session["tmpMemberID"]);
                }
                return objuserInfo.GetUserDetails(strUserId, strMemberId);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing HTTP context or session, is logged and a new
                // UserInfo is returned instead of rethrowing.
                LogWriter.WriteLog("CommonMethods.cs", "SetUserInfo", ex.ToString(), "PG");
                return objuserInfo;
            }
        }

        /// <summary>
        /// Takes the group id from the caller instead of the session; errors are logged and a new
        /// UserInfo is returned.
        /// </summary>
        public static iNetNetAUTH.UserInfo SetUserInfo(string strUserId, string strGroupId)
        {
            iNetNetAUTH.UserInfo objuserInfo = new iNetNetAUTH.UserInfo();
            try
            {
                return objuserInfo.GetUserDetails(strUserId, strGroupId);
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("CommonMethods.cs", "SetUserInfo", ex.ToString(), "PG");
                return objuserInfo;
            }
        }
    }
}
