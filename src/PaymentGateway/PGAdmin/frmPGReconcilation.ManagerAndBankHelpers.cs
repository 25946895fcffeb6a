/*
 * Supports the reconciliation form by reading and writing the payment-gateway, WebAdmin and ODIN
 * databases, mostly through stored procedures, and by talking to outside systems. SendToManager is
 * the central path: it loads a transaction, sends one deposit record per mapped periodicity to the
 * manager's queue as a single batch, and may poll for the manager's answer and undo the fund
 * allocation when it fails. Other helpers look up bank URLs, manager connections, member details
 * and configuration, log each transaction update, fetch a Kotak OAuth token, and compute Citi and
 * Kotak checksums. The members share form state: strPGConnString, strWAConnString, objLogWriter,
 * PGWriteQueuePath, CheckSum and the cached Kotak settings. Most helpers catch their own
 * exceptions, log them and return an empty or default value, so callers see a failure only as an
 * empty result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.IO;
using System.ServiceProcess;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.Security;
using System.Linq;
using GenericDBManipulation;
using System.Data.SqlClient;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FT.GenericBL;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Threading;



namespace PaymentGateway.PGAdmin
{
    public partial class frmPGReconcilation : Form
    {
        /// <summary>
        /// Holds the JSON token response that GetKotakAuthDtlsfromApplicationConfig reads through
        /// JSonHelper. The property names are the JSON keys the serializer matches, so renaming one
        /// breaks that match.
        /// </summary>
        public class KotakAuthResponse
        {
            public string access_token { get; set; }

            public string token_type { get; set; }

            public string expires_in { get; set; }

            public string scope { get; set; }
        }


        public class JSonHelper
        {
            /// <summary>
            /// To convert object to JSon object
            /// </summary>
            /// <typeparam name="T">Type</typeparam> of object to be serialized
            /// <param name="obj">Object to be serialized</param>
            /// <returns> JSon string </returns>
            public string ConvertObjectToJSon<T>(T obj)
            {
                // Writes obj with a serializer for the static type T. ToArray copies only the
                // bytes actually written, so the stream's unused buffer capacity never reaches the
                // decoded string.
                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
                MemoryStream stream = new MemoryStream();
                jsonSerializer.WriteObject(stream, obj);
                string jsonString = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return jsonString;
            }

            /// <summary>
            /// To convert raw JSon string to App Object 
            /// </summary>
            /// <typeparam name="T">Type</typeparam> of object
            /// <param name="jsonString">Raw JSon String</param>
            /// <returns>Converted object of type T</returns>
            public T ConvertJSonToObject<T>(string jsonString)
            {
                // Decodes the text as UTF-8, the same encoding ConvertObjectToJSon produces.
                // Malformed JSON makes ReadObject throw, and a null string makes GetBytes throw;
                // neither is caught here, so the exception reaches the caller.
                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
                T convertedObject = (T)jsonSerializer.ReadObject(stream);
                return convertedObject;
            }
        }

        /// <summary>
        /// Appends a message as a new row of the single-column lvMsgLog list. It touches a control,
        /// so it must run on the form's UI thread.
        /// </summary>
        private void AddListItem(string strMessage)
        {
            ListViewItem obj = new ListViewItem();
            obj.Text = strMessage;
            lvMsgLog.Items.Add(obj);
        }

        
        /// <summary>
        /// Passes the answer of PGCommonMethods.GetNetNetServiceStatus through unchanged.
        /// </summary>
        private bool GetServiveStatus()
        {
            return PGCommonMethods.GetNetNetServiceStatus();
        }

        /// <summary>
        /// Reads the manager version from the database described by strOdinConnectionString. On an
        /// exception the result stays empty rather than taking the default below.
        /// </summary>
        private string GetManagerVersion(string strOdinConnectionString)
        {
            string strResult = string.Empty;
            object objResult = null;
            try
            {

                Database objtOdinDB = DatabaseFactory.CreateDatabase(strOdinConnectionString, true);

                objResult = objtOdinDB.ExecuteScalar("stp_GetUserManagerVersion");

                if (objResult != null)
                {
                    strResult = Convert.ToString(objResult);
                }
                else
                {
                    strResult = "9.1.0.5";
                }

            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetManagerVersion", e.ToString());
            }

            return strResult;
        }

        /// <summary>
        /// Loads the transaction and builds one deposit record per periodicity mapped to its
        /// product and manager version. The records are sent as one batch, and for deposits (not
        /// "R" releases) mapping rows are also recorded. For managers in the 10x-plus SSO list with
        /// the ODIN response check on, it polls for the result and, on failure, flags the bank
        /// request "N" and deletes the fund allocation. It returns false only when an exception
        /// escapes. No transaction row, the limits flag off, or no periodicity table all give true
        /// with nothing sent.
        /// </summary>
        private bool SendToManager(bool isOdinUser, string strBankId, string strCustId, string strCustGroupId, string strTransRefNo, string strAmt, string strManagerId, string strManagerVer, string strTransType, string strPGQueuePath, string strOMConString, string strActionType)
        {
            try
            {

                // GetTransactionDetails returns an empty DataSet on error, so the table and row
                // checks below turn a failed lookup into a silent skip.
                DataSet objDSPGTxn = GetTransactionDetails(strTransRefNo);

               
                if (objDSPGTxn.Tables.Count > 0 && objDSPGTxn.Tables[0].Rows.Count > 0)
                {
                    string strProductId;
                    string strAmount = String.Empty;

                    strProductId = Convert.ToString(objDSPGTxn.Tables[0].Rows[0]["sProductId"]);

                    // The message code is parsed to Int16. A value outside -32768..32767 throws
                    // OverflowException, and the method then returns false.
                    FT.PG.OMSDepositStruct.PGDeposit objDeposit = new FT.PG.OMSDepositStruct.PGDeposit(strPGQueuePath, Int16.Parse(FT.GenericBL.PGConfigManager.PG_PGWMsgCode.ToString()));

                    DataSet dsMappedPeriodicity = GetMapedPeriodicityDetails(strProductId, strManagerVer);

                    FT.PG.OMSDepositStruct.tagDepositStruct objStruct;

                    // Starts at 1 so that the failure cleanup at the end runs only when the
                    // polling branch sets it to 0.
                    int intFundAllocStatus = 1;

                    // The amount in hundredths, used only by the failure-cleanup deletes. For
                    // example, 150.25 gives 15025.
                    double cashCollateral = Math.Round(Convert.ToDouble(objDSPGTxn.Tables[0].Rows[0]["nAmount"].ToString()) * 100);

                    // The comparison with "ON" is exact and case-sensitive. With any other value,
                    // or with no periodicity table, nothing is sent and the method still returns
                    // true.
                    if (FT.GenericBL.PGConfigManager.PG_PGLimitsFlag == "ON" && dsMappedPeriodicity.Tables.Count > 0)
                    {
                        // Every record shares the same dealer, group, amount and transaction id
                        // and differs only in Periodicity. With zero mapped rows the loop adds
                        // nothing, but SendDataToOMS below still runs.
                        for (int K = 0; K < dsMappedPeriodicity.Tables[0].Rows.Count; K++)
                        {
                            objStruct = new FT.PG.OMSDepositStruct.tagDepositStruct() { };

                            objStruct.DealerId = Convert.ToString(objDSPGTxn.Tables[0].Rows[0]["sLoginId"]);
                            // An empty or DBNull periodicity id becomes "" and Int64.Parse throws,
                            // so the method ends with false.
                            objStruct.Periodicity = Int64.Parse(Convert.ToString(dsMappedPeriodicity.Tables[0].Rows[K]["nPGPeriodicityId"]));
                            strAmount = Convert.ToString(objDSPGTxn.Tables[0].Rows[0]["nAmount"]).Trim();
                            // Casting the decimal to Int64 drops any fraction below a hundredth.
                            // For example, "12.349" becomes 1234.
                            objStruct.CashCollateral = (Int64)(decimal.Parse(strAmount) * 100);
                            objStruct.GroupId = Convert.ToString(objDSPGTxn.Tables[0].Rows[0]["sGroupId"]).Trim();
                            objStruct.ManagerId = strManagerId;
                            objStruct.TransactionId = strTransRefNo;
                            objStruct.ManagerVersion = strManagerVer;

                            // "R" marks a release. Every other action type is sent as a deposit
                            // with flag "Y".
                            if (strActionType == "R")
                            {
                                objStruct.RequestStatusFlag = "R";
                            }
                            else
                            {
                                objStruct.RequestStatusFlag = "Y";
                            }

                            // For these managers the flag is cleared, overriding the R or Y just
                            // set. Their outcome is instead read back by polling
                            // stp_PGCheckFundPeriodicityMapping.
                            if (FT.GenericBL.GenericConfigManager.MANAGER_VERSION_10XPLUS_SSO_LIST.ContainsKey(strManagerVer) && PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN == "ON")
                            {
                                objStruct.RequestStatusFlag = "";	
                            }

                          
                            // Only queued here. Nothing reaches the manager until SendDataToOMS
                            // runs after the loop.
                            objDeposit.Add(objStruct);

                            if (strActionType != "R")
                            {
                                // An empty product id is replaced with "1" for the mapping insert.
                                // The replacement persists, so later iterations use "1" as well.
                                if (strProductId.Trim() == "")
                                {
                                    strProductId = "1";
                                }

                                // AddFundPeriodicityMapping logs and swallows its own errors, so a
                                // failed insert does not stop the remaining records or the send.
                                AddFundPeriodicityMapping(strOMConString, isOdinUser, strProductId, objStruct.Periodicity, objStruct.DealerId, objStruct.GroupId, objStruct.CashCollateral, strTransRefNo, strManagerVer);
                            }

                        }

                        // One send for the whole batch, after every record has been added.
                        objDeposit.SendDataToOMS();
                        

                        if (strActionType != "R")
                        {
                            // Polling applies only to deposits and only under the same
                            // manager-list and response-check condition that cleared the flag.
                            if (FT.GenericBL.GenericConfigManager.MANAGER_VERSION_10XPLUS_SSO_LIST.ContainsKey(strManagerVer) && PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN == "ON")
                            {
                                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "SendToManager", "UserId: " + strCustId + " - User Manager Version: " + strManagerVer + " - PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN: " + PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN);

                                // Allows at most PG_FUNDTRANSFER_LOOPS checks. Status is reset to
                                // 0, so if every check stays pending the failure cleanup runs.
                                // With 5 loops the thread sleeps after each pending check,
                                // including the last, so up to five sleeps.
                                int nMaxCount = ConfigManager.PG_FUNDTRANSFER_LOOPS;
                                int nCounter = 1;

                                intFundAllocStatus = 0;
                                string strCheckTranStatus = "";
                                string strCheckErrorDesc = "";

                                Database dBInstance = DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, true);

                                for (nCounter = 1; nCounter <= nMaxCount; nCounter++)
                                {
                                    // Each check reads the mapping status for this customer, group
                                    // and transaction from the payment-gateway database.
                                    DataSet dsCheckTranResponse = dBInstance.ExecuteDataSet("stp_PGCheckFundPeriodicityMapping", new object[] { strCustId, strCustGroupId, strTransRefNo });


                                    if (dsCheckTranResponse.Tables.Count > 0)
                                    {
                                        // Only the first row is read. "1" means success, "-1"
                                        // still pending, and any other value failure. A returned
                                        // table with no rows throws here and the method returns
                                        // false without cleanup.
                                        strCheckTranStatus = Convert.ToString(dsCheckTranResponse.Tables[0].Rows[0]["nStatus"]);

                                        if (strCheckTranStatus == "1")
                                        {
                                            intFundAllocStatus = 1;
                                        }
                                        else
                                        {
                                            intFundAllocStatus = 0;
                                        }

                                        strCheckErrorDesc = dsCheckTranResponse.Tables[0].Rows[0]["sErrorDesc"].ToString();
                                    }

                                    // Any status other than "-1" ends polling. That includes ""
                                    // when no table came back, which leaves the status at 0 and
                                    // triggers cleanup.
                                    if (strCheckTranStatus != "-1")
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // Blocks the calling thread for the configured interval
                                        // before the next check.
                                        Thread.Sleep(ConfigManager.PG_FUNDTRANSFER_RESPONSE_SLEEP_INTERVAL);
                                    }

                                }

                                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "SendToManager", "UserId: " + strCustId + " - Transaction Status: " + strCheckTranStatus + " - intTranStatus: " + intFundAllocStatus + " - Error Desc: " + strCheckErrorDesc);
                            }
                        }


                        // Reached with status 0 only through the polling branch, so other managers
                        // never get this cleanup.
                        if (strActionType != "R" && intFundAllocStatus == 0)
                        {
                            Database objPGDB = DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, true);
                            // Marks the bank request "N", then deletes the allocation using the
                            // amount in hundredths from cashCollateral.
                            objPGDB.ExecuteNonQuery("stp_PGUpdateBankRequestFlagForFailure", strTransRefNo, "N");
                            objPGDB.ExecuteNonQuery("stp_PGDeleteFundAllocationForPGFailure", strCustId, strCustGroupId, 1, strTransRefNo, cashCollateral);

                            // ODIN users also have their allocation removed from the manager's
                            // ODIN database, mirroring where AddFundPeriodicityMapping wrote.
                            if (isOdinUser)
                            {
                                Database objOdinDB = DatabaseFactory.CreateDatabase(strOMConString, true);
                                objOdinDB.ExecuteNonQuery("stp_PGDeleteFundAllocationForPGFailure", strCustId, strCustGroupId, 1, strTransRefNo, cashCollateral);
                            }
                        }
                       
                    }
                   
                }
            }
            catch (Exception e)
            {
                // Any exception yields false. Database writes already made, such as mapping rows,
                // are not undone.
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "SendToManager", e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the form's strPGConnString. On error it returns an empty DataSet, never null.
        /// </summary>
        private DataSet GetTransactionDetails(string strTxnRefNo)
        {
            DataSet objDS = new DataSet();
            try
            {
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                objDS = objPGDB.ExecuteDataSet("stp_PGGetTransactionDetail", strTxnRefNo);
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetTransactionDetails", e.ToString());
            }

            return objDS;
        }

        private DataSet GetMapedPeriodicityDetails(string strProductId,string strManagerVersion)
        {
            DataSet objDS = new DataSet();
            try
            {
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                // The second argument is always "1". On error the empty DataSet makes
                // SendToManager skip sending.
                objDS = objPGDB.ExecuteDataSet("stp_GetMappedPGPeriodicity", strProductId, "1", strManagerVersion);
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetMapedPeriodicityDetails", e.ToString());
            }

            return objDS;
        }

        /// <summary>
        /// Inserts the mapping into the payment-gateway database and, for ODIN users, the same row
        /// into the ODIN database. If the first insert throws, the second is skipped; if the second
        /// throws, the first remains.
        /// </summary>
        private void AddFundPeriodicityMapping(string strOdinConn, bool bOdinUser, string strProductId, Int64 nPeriodicity, string strUserId, string strGroupId, Int64 nCashCollateral, string strTxnRefNo,string strManagerVersion)
        {
            try
            {
                Database objLogDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                objLogDB.ExecuteNonQuery("stp_PGInsertFundPeriodicityMapping", strProductId, nPeriodicity, strUserId, strGroupId, nCashCollateral, strTxnRefNo, "Y", strUserId, strManagerVersion);

                if (bOdinUser)
                {
                    Database objOdinDB = DatabaseFactory.CreateDatabase(strOdinConn, true);
                    objOdinDB.ExecuteNonQuery("stp_PGInsertFundPeriodicityMapping", strProductId, nPeriodicity, strUserId, strGroupId, nCashCollateral, strTxnRefNo, "Y", strUserId, strManagerVersion);
                }
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "AddFundPeriodicityMapping", e.ToString());
            }
        }

        /// <summary>
        /// Records a fund allocation request with source "PG" in the payment-gateway database and,
        /// for ODIN users, in the ODIN database. Errors are only logged.
        /// </summary>
        private void AddFundAllocationRequest(string strOdinConn, bool bOdinUser, int nProductId, string strUserId, string strGroupId, double nAmount, string strTxnRefNo)
        {
            try
            {
                Database objLogDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                objLogDB.ExecuteNonQuery("stp_PGInsertFundAllocationRequest", nProductId, strUserId, nAmount, strTxnRefNo, "PG",  strUserId, strGroupId);

                if (bOdinUser)
                {
                    Database objOdinDB = DatabaseFactory.CreateDatabase(strOdinConn, true);
                    objOdinDB.ExecuteNonQuery("stp_PGInsertFundAllocationRequest", nProductId, strUserId, nAmount, strTxnRefNo, "PG", strUserId, strGroupId);
                }
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "AddFundAllocationRequest", e.ToString());
            }
        }


        public void InsertTransactionLog(string sUserId, string sTxnRefNo, double nAmount, string strCurrency, string strBankId, string Product, string strManagerId, string strPID, string strError, string strStatus, string strTransacType)
        {
            try
            {

                string sTransType = string.Empty;

                // Maps display names to stored codes: "HOLD" to "H", "FUND TRANSFER" to "FT" and
                // "RELEASE" to "R". The match is case-sensitive, and any other text, such as "H",
                // is stored unchanged.
                if (strTransacType == "HOLD")
                {
                    sTransType = "H";
                }
                else if (strTransacType == "FUND TRANSFER")
                {
                    sTransType = "FT";
                }
                else if (strTransacType == "RELEASE")
                {
                    sTransType = "R";
                }
                else
                {
                    sTransType = strTransacType;
                }


                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);

                // The procedure takes the manager id before the product, which is the reverse of
                // this method's own parameter order.
                objPGDB.ExecuteNonQuery("stp_InsertPGTransactionUpdateLog",sUserId,sTxnRefNo,nAmount,strCurrency,strBankId,strManagerId,Product,strPID,strError,strStatus,sTransType);
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "InsertTransactionLog", e.ToString());
            }
        }

        /// <summary>
        /// Stores the given single-character flag for the transaction. For example,
        /// ProcessReconcileUnLienRequest passes 'Y' after a successful insert.
        /// </summary>
        private void UpdateBankRequestFlag(string strTransactionRefNo, char cStatusFlag)
        {
            try
            {
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                objPGDB.ExecuteNonQuery("stp_PGUpdateBankRequestFlag", strTransactionRefNo, cStatusFlag);
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "UpdateBankRequestFlag", e.ToString());
            }

        }

        private DataSet GetMemberDetails(string strBankId, string strProductId, string strGroupId)
        {
            DataSet objDSBankUser = new DataSet();

            try
            {

                // Only the exact id "TechView1" keeps its case; every other id is upper-cased and
                // trimmed. A null id throws at ToUpper, and the method returns an empty DataSet.
                if (strBankId == "TechView1")
                {
                    strBankId = strBankId.Trim();
                }
                else
                {
                    strBankId = strBankId.ToUpper().Trim();
                }


                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);

                // With XPLAZA on, the group id narrows the lookup as a third argument; otherwise
                // only bank and product are passed.
                if (FT.GenericBL.ConfigManager.XPLAZA_ACTIVE_STATUS.Trim().ToUpper().Equals("ON"))
                {
                    objDSBankUser = objPGDB.ExecuteDataSet("stp_GetBankMerchantAndGroupId", strBankId, strProductId, strGroupId);
                }
                else
                {
                    objDSBankUser = objPGDB.ExecuteDataSet("stp_GetBankMerchantAndGroupId", strBankId, strProductId);
                }
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetMemeberDetails", e.ToString());
            }

            return objDSBankUser;

        }



        /// <summary>
        /// Inserts a successful bank response using parameters.
        /// </summary>
        private void InsertBankResponse(string strInterfaceType, string strTxnRefNo, string strClientId, string strToCustId, string strCurrency, double nAmount, string strDateTime, string strBankId, string strFromAccountNo, string strGroupId)
        {


            try
            {

                Database objBankDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                // The fixed arguments (0, "0.00", "Y", "F", 0, "SUCCESS") are the same values
                // ProcessReconcileUnLienRequest writes into its text command.
                objBankDB.ExecuteNonQuery("stp_InsertBankResponse", strInterfaceType, strTxnRefNo, 0, strClientId, strToCustId , strCurrency , nAmount, "0.00", "Y" ,"F", strDateTime,0,"SUCCESS", strBankId, strFromAccountNo, strGroupId);

            }
            catch (Exception e)
            {
                objLogWriter.WriteLog("frmPGReconciliation.cs", "InsertBankResponse", e.ToString());
            }


        }


        /// <summary>
        /// Fetches the reference number for this client, group and bank for today's date. On error
        /// it returns an empty string.
        /// </summary>
        private string GetINBRefNo(string strClientId, string strGroupId, String strBankId)
        {
            string strINBRefNo = string.Empty;
            try
            {


                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);

                // The invariant culture keeps "/" as the date separator whatever the regional
                // settings. The date is local time, not UTC.
                strINBRefNo = Convert.ToString(objPGDB.ExecuteScalar("stp_PGGetINBRefNo", strClientId, strGroupId, strBankId, DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)));


            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetINBRefNo", e.ToString());
            }

            return strINBRefNo;
        }

        /// <summary>
        /// Returns the bank's addresses from stp_GetBankDetails as "sBankURL|sReturnURL|sReconciliationURL".
        /// ProcessTransaction splits on '|': part 0 is the payment URL, part 1 the return URL sent
        /// as RU, and part 2 the verification (reconciliation) URL queried for most banks. An
        /// unknown bank or a failed lookup gives "||", so every part is empty.
        /// </summary>
        private string GetBankURL(string strBankId)
        {
            string strBankURL = string.Empty;
            string strReturnURL = string.Empty;
            string strReconciliationURL = string.Empty;

            try
            {
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnString, true);
                DataSet objDSBank = objPGDB.ExecuteDataSet("stp_GetBankDetails", strBankId);

                // Only the first row is used. DBNull columns become empty strings through
                // Convert.ToString.
                if (objDSBank.Tables.Count > 0 && objDSBank.Tables[0].Rows.Count > 0)
                {
                    strBankURL = Convert.ToString(objDSBank.Tables[0].Rows[0]["sBankURL"]).Trim();
                    strReturnURL = Convert.ToString(objDSBank.Tables[0].Rows[0]["sReturnURL"]).Trim();
                    strReconciliationURL = Convert.ToString(objDSBank.Tables[0].Rows[0]["sReconciliationURL"]).Trim();
                }
                else
                {
                    objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetBankURL", "Bank details not found for BankId: " + strBankId);
                }
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetBankURL", e.ToString());
            }

            return strBankURL + "|" + strReturnURL + "|" + strReconciliationURL;
        }

        /// <summary>
        /// Builds the connection string of the manager's ODIN database from its WebAdmin settings
        /// row (stp_ViewOdinManagerSettings), decrypting the stored password, and keeps the
        /// manager's write queue path in PGWriteQueuePath for SendToManager. Without a settings
        /// row every part of the connection string and the queue path are empty.
        /// </summary>
        private string GetOdinConnection(string strManagerId)
        {
            string strOdinConnection = string.Empty;
            string strDBIP = "";
            string strDBName = "";
            string strDBLoginId = "";
            string strDBPassword = "";
            string strDecryptedPassword = "";

            try
            {
                // Cleared first so that a failed or empty lookup cannot leave an earlier manager's
                // queue path in place.
                PGWriteQueuePath = string.Empty;

                Database objWADB = DatabaseFactory.CreateDatabase(strWAConnString, true);
                DataSet objDSManager = objWADB.ExecuteDataSet("stp_ViewOdinManagerSettings", strManagerId.Trim());

                if (objDSManager.Tables.Count > 0 && objDSManager.Tables[0].Rows.Count > 0)
                {
                    strDBIP = objDSManager.Tables[0].Rows[0]["sDBIP"].ToString().Trim();
                    strDBName = objDSManager.Tables[0].Rows[0]["sDBName"].ToString().Trim();
                    strDBLoginId = objDSManager.Tables[0].Rows[0]["sDBLoginId"].ToString().Trim();
                    strDBPassword = objDSManager.Tables[0].Rows[0]["sDBPassword"].ToString().Trim();
                    PGWriteQueuePath = objDSManager.Tables[0].Rows[0]["sWriteQueuePath"].ToString().Trim();
                }
                else
                {
                    objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetOdinConnection", "Manager settings not found for Manager: " + strManagerId);
                }

                strDecryptedPassword = FT.iNetNet.CommonMethods.Decrypting(strDBPassword);
                strOdinConnection = "Server=" + strDBIP + ";DataBase=" + strDBName + ";Uid=" + strDBLoginId + ";Pwd=" + strDecryptedPassword;
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "GetOdinConnection", e.ToString());
            }

            return strOdinConnection;
        }

        /// <summary>
        /// True when the user's WebAdmin row (stp_GetUserDetails) marks him as an ODIN user. An
        /// empty bODINUser, a missing row or a failed lookup counts as false.
        /// </summary>
        private bool IsOdinUser(string strCustId, string strCustGroupId)
        {
            bool blnODINUser = false;

            try
            {
                Database objWADB = DatabaseFactory.CreateDatabase(strWAConnString, true);
                DataSet objDSUser = objWADB.ExecuteDataSet("stp_GetUserDetails", strCustId, strCustGroupId);

                if (objDSUser.Tables.Count > 0 && objDSUser.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull column into "", which is how a null value
                    // takes the false branch.
                    blnODINUser = Convert.ToString(objDSUser.Tables[0].Rows[0]["bODINUser"]) != "" ? Convert.ToBoolean(objDSUser.Tables[0].Rows[0]["bODINUser"]) : false;
                }
            }
            catch (Exception e)
            {
                objLogWriter.WriteLog(@"frmPGReconciliation.cs", "IsOdinUser", e.ToString());
            }

            return blnODINUser;
        }


        /// <summary>
        /// Returns nSpaceCnt zero characters. For example, 3 gives "000", and zero or a negative
        /// count gives "".
        /// </summary>
        private string FormFiller(int nSpaceCnt)
        {
            StringBuilder strbuild = new StringBuilder();
            for (int i = 0; i < nSpaceCnt; i++)
            {
                strbuild.Append("0");
            }
            return Convert.ToString(strbuild);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null is returned as null, which string concatenation renders as
        /// nothing.
        /// </summary>
        private string EscapeSqlValue(string strValue)
        {
            if (strValue == null)
            {
                return strValue;
            }
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// Writes the bank response as a text command. On failure it logs a "F" RELEASE entry; on
        /// success it sets the bank request flag to 'Y' and logs a "S" RELEASE entry. An exception
        /// shows a message box and logs "F" under strTransType instead.
        /// </summary>
        private void ProcessReconcileUnLienRequest(string strInterfaceType, string strTxnRefNo, string strClientId, string strCurrency, double nAmount, string strDateTime, string strBankId, string strFromAccNo, string strUserGroupID, string strFromCustId, string strProductType, string strManagerId ,string strMerchantID, string strTransType)
        {
            try
            {

                DataFetcher fetchHandle = new DataFetcher(strPGConnString);
                FT.PG.SendRequest.BankResponse objBankResponse = new FT.PG.SendRequest.BankResponse();

                // Stays empty, so the to-customer argument of the insert is always ''.
                String strConvertBankId = "";

                StringBuilder strBuild = new StringBuilder();
                // Every text value is quoted and escaped. The amount and the 0.00 charge go in
                // unquoted as numbers.
                strBuild.Append("Exec stp_InsertBankResponse '" + EscapeSqlValue(strInterfaceType) + "' , ");
                strBuild.Append("'" + EscapeSqlValue(strTxnRefNo) + "' , 0,");


                
                strBuild.Append("'" + EscapeSqlValue(strClientId) + "','" + strConvertBankId + "','" + EscapeSqlValue(strCurrency) + "'," + nAmount + " , ");
                strBuild.Append("0.00,'Y',");
                strBuild.Append("'F','" + EscapeSqlValue(strDateTime) + "',");
                strBuild.Append("'0', 'SUCCESS', ");
                strBuild.Append("'" + EscapeSqlValue(strBankId) + "', '" + EscapeSqlValue(strFromAccNo) + "', '" + EscapeSqlValue(strUserGroupID) + "'");

                string strBankResponse = Convert.ToString(strBuild);

                int nResult = 0;
                string strInsErrMessage = string.Empty;
                string strInsErrDesc = string.Empty;

                // A nonzero nResult signals failure, with the reason in strInsErrDesc. The
                // connection is closed straight after, whichever result comes back.
                fetchHandle.ExecuteQuery(strBankResponse, ref nResult, ref strInsErrDesc);
                fetchHandle.CloseConnection();


                // On failure it returns before the flag update, so the bank request flag is left
                // unchanged.
                if (nResult != 0)
                {
                    fetchHandle.CloseConnection();

                    objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "ProcessAllBankResponse", strInsErrDesc);

                    strInsErrMessage = "Error occured while inserting Bank Response";
                    InsertTransactionLog(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strMerchantID, strInsErrMessage, "F", "RELEASE");
                    return;
                }
                // Reached only when the insert succeeded, so the flag and the success log
                // entry are written only for a completed release.
                UpdateBankRequestFlag(strTxnRefNo, 'Y');

                InsertTransactionLog(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strMerchantID, "Transaction updated successfuly", "S", "RELEASE");
 

            }
            catch (Exception e)
            {
                // MessageBox.Show blocks until the user closes it, and only then is the failure
                // logged.
                MessageBox.Show("Update Transaction Failed", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                InsertTransactionLog(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strMerchantID, e.Message, "F", strTransType);
 


                objLogWriter.WriteLog(@"frmPGFailedTransactionUpdate", "ProcessReconcileUnLienRequest", e.ToString());
            }
        }


        /// <summary>
        /// Returns "" without calling the checksum component when either input is empty or
        /// whitespace. A null input throws at Trim before the try block, so that exception reaches
        /// the caller.
        /// </summary>
        private string GenerateCheckSumCitiBank(string fsChecksumKey, string fsPGCitiEncryptionKey)
        {
            string GetCHecksumkey = "";

            if (fsPGCitiEncryptionKey.Trim() == "" || fsChecksumKey.Trim() == "")
            {
                return "";
            }
            try
            {
                GetCHecksumkey = "";
                CHECKSUMLib.ChecksumObjClass m_objChecksum = new CHECKSUMLib.ChecksumObjClass();
                // The checksum comes from the CHECKSUMLib component. Any error it raises is logged
                // and gives "".
                GetCHecksumkey = m_objChecksum.CallChecksum(fsChecksumKey, fsPGCitiEncryptionKey).ToString();
            }

            catch (Exception ex)
            {
                GetCHecksumkey = "";
                objLogWriter.WriteLog("frmPGReconciliation.cs", "GenerateCheckSumCitiBank", ex.ToString());
            }

            return GetCHecksumkey;
        }

        /// <summary>
        /// Accepts a server certificate only when there are no SSL policy errors, the same rule as
        /// the default validation.
        /// </summary>
        private bool customXertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Reads a single setting by name from tbl_ApplicationConfig in the WebAdmin database,
        /// passing the key as a parameter. A missing row gives ""; a DBNull value also gives "",
        /// since its ToString is empty. Errors show a message box and return "".
        /// </summary>
        private string GetApplicationConfig(string key)
        {
            string strResult = "";
            SqlConnection sqlConn = new SqlConnection(GenericConfigManager.WEBADMIN_CONN_STRING);
            try
            {

                SqlCommand objSqlcmd = new SqlCommand();
                objSqlcmd.Connection = sqlConn;
                string strQuery = "select sParamValue from tbl_ApplicationConfig where sParamName=@key";
                objSqlcmd.CommandText = strQuery;
                objSqlcmd.CommandType = CommandType.Text;
                // A null key is sent as an empty string, because a null parameter value would not
                // be accepted.
                objSqlcmd.Parameters.AddWithValue("@key", key ?? string.Empty);
                sqlConn.Open();

                object objResultdt = objSqlcmd.ExecuteScalar();

                if (objResultdt != null)
                {
                    strResult = objResultdt.ToString();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGReconcilation.cs", "GetApplicationConfig", ex.ToString());
            }
            finally
            {
                // Closes and disposes only an open connection. When Open itself failed, nothing is
                // released here.
                if (sqlConn != null && sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }

            }

            return strResult;

        }

        /// <summary>
        /// Loads the four Kotak OAuth settings and POSTs a form-encoded token request. It parses
        /// the JSON reply and returns access_token. Any failure is logged and gives "".
        /// </summary>
        private string GetKotakAuthDtlsfromApplicationConfig()
        {
            string kotakAuthURLresult = string.Empty;
            try
            {

                // Each setting is fetched only while its field is null or empty. Once loaded, it
                // is reused by every later call on this form.
                if (string.IsNullOrEmpty(PGAuthURL_ApplnConfig))
                {
                    PGAuthURL_ApplnConfig = GetApplicationConfig("PG_KOTAK_OAUTH_URL");
                }

                if (string.IsNullOrEmpty(PGGrantType_ApplnConfig))
                {
                    PGGrantType_ApplnConfig = GetApplicationConfig("PG_KOTAK_GRANT_TYPE");
                }

                if (string.IsNullOrEmpty(PGClientId_ApplnConfig))
                {
                    PGClientId_ApplnConfig = GetApplicationConfig("PG_KOTAK_CLIENT_ID");
                }

                if (string.IsNullOrEmpty(PGClientSecret_ApplnConfig))
                {
                    PGClientSecret_ApplnConfig = GetApplicationConfig("PG_KOTAK_CLIENT_SECRET");
                }


                HttpWebRequest httpWebRequest = null;

                // These ServicePointManager settings are process-wide. They restrict later
                // requests to TLS 1.2 and add the validation callback to every HTTPS connection in
                // the process.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(customXertificateValidation);

                httpWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(PGAuthURL_ApplnConfig);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                string strJsonrequest = string.Empty;
                // The body lists grant_type, client_id and client_secret as name=value pairs
                // joined with '&'.
                strJsonrequest = "grant_type=" + PGGrantType_ApplnConfig + "&client_id=" + PGClientId_ApplnConfig + "&client_secret=" + PGClientSecret_ApplnConfig;



                Byte[] byteArray = Encoding.UTF8.GetBytes(strJsonrequest);

                // The length must be set before GetRequestStream is called, and it counts UTF-8
                // bytes rather than characters.
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.AllowAutoRedirect = true;
                Stream dataStream = httpWebRequest.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                // GetResponse throws WebException for error status codes, which ends in the catch
                // block with an empty result.
                Stream objResponseStream = ((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream();

                StringBuilder strBuilderResponseText = new StringBuilder();
                using (StreamReader sr = new StreamReader(objResponseStream, Encoding.UTF8))
                {
                    string line;
                    // ReadLine drops line breaks and the lines are joined with no separator, which
                    // leaves JSON content intact.
                    while ((line = sr.ReadLine()) != null)
                    {
                        strBuilderResponseText.Append(line);
                    }
                }

                KotakAuthResponse kotakAuthRespObj = new KotakAuthResponse();


                JSonHelper jSonObj = new JSonHelper();

                kotakAuthRespObj = jSonObj.ConvertJSonToObject<KotakAuthResponse>(strBuilderResponseText.ToString());

                // A reply without access_token leaves the property null, so the method returns
                // null rather than "".
                kotakAuthURLresult = kotakAuthRespObj.access_token;



            }
            catch (Exception e)
            {

                objLogWriter.WriteLog("frmPGReconcilation.cs", "GetKotakAuthDtlsfromApplicationConfig", e.ToString());

            }

            return kotakAuthURLresult;

        }

        /// <summary>
        /// Computes a CRC-32 of the ASCII bytes of the input and stores it in the shared CheckSum
        /// field. Empty input gives "". Characters outside ASCII are encoded as '?', and a null
        /// input makes GetBytes throw, which is caught and gives "".
        /// </summary>
        private string GenerateCheckSumForKotakBank(string strInputVal)
        {
            CheckSum = "";
            
            try
            {
                if (strInputVal != "")
                {
                    CheckSum = "";
                    CRC32 crc32 = new CRC32();
                    CRC32HASH cRC32HASH = new CRC32HASH();

                    var value = new System.IO.MemoryStream(Encoding.ASCII.GetBytes(strInputVal));
                    uint hash = crc32.GetCrc32(value);

                    // The unsigned value is written in decimal without padding, from 1 to 10
                    // digits. For example, a hash of 0x0000ABCD becomes "43981".
                    CheckSum = hash.ToString();


                }
              

            }
            catch (Exception e)
            {
                CheckSum = "";
                objLogWriter.WriteLog("frmPGReconcilation.cs", "GenerateCheckSumForKotakBank", e.ToString());
            }

            return CheckSum;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components only on an explicit dispose. The base Form then
            // disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInitReconcilation = new System.Windows.Forms.Button();
            this.btnStopReconcilation = new System.Windows.Forms.Button();
            this.lvMsgLog = new System.Windows.Forms.ListView();
            this.MsgLog = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTotalTransCount = new System.Windows.Forms.Label();
            this.lblProcessTrans = new System.Windows.Forms.Label();
            this.lblProcessTranCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnInitReconcilation
            // 
            this.btnInitReconcilation.Location = new System.Drawing.Point(13, 13);
            this.btnInitReconcilation.Name = "btnInitReconcilation";
            this.btnInitReconcilation.Size = new System.Drawing.Size(125, 23);
            this.btnInitReconcilation.TabIndex = 0;
            this.btnInitReconcilation.Text = "Initialize Reconciliation";
            this.btnInitReconcilation.UseVisualStyleBackColor = true;
            this.btnInitReconcilation.Click += new System.EventHandler(this.btnInitReconcilation_Click);
            // 
            // btnStopReconcilation
            // 
            this.btnStopReconcilation.Location = new System.Drawing.Point(357, 13);
            this.btnStopReconcilation.Name = "btnStopReconcilation";
            this.btnStopReconcilation.Size = new System.Drawing.Size(136, 23);
            this.btnStopReconcilation.TabIndex = 1;
            this.btnStopReconcilation.Text = "Stop Reconciliation";
            this.btnStopReconcilation.UseVisualStyleBackColor = true;
            this.btnStopReconcilation.Click += new System.EventHandler(this.btnStopReconcilation_Click);
            // 
            // lvMsgLog
            // 
            this.lvMsgLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MsgLog});
            this.lvMsgLog.GridLines = true;
            this.lvMsgLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMsgLog.Location = new System.Drawing.Point(15, 79);
            this.lvMsgLog.Name = "lvMsgLog";
            this.lvMsgLog.Size = new System.Drawing.Size(804, 307);
            this.lvMsgLog.TabIndex = 2;
            this.lvMsgLog.UseCompatibleStateImageBehavior = false;
            this.lvMsgLog.View = System.Windows.Forms.View.Details;
            // 
            // MsgLog
            // 
            this.MsgLog.Text = "Reconciliation Log";
            this.MsgLog.Width = 801;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(12, 53);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(117, 13);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total Transactions:";
            // 
            // lblTotalTransCount
            // 
            this.lblTotalTransCount.AutoSize = true;
            this.lblTotalTransCount.Location = new System.Drawing.Point(136, 53);
            this.lblTotalTransCount.Name = "lblTotalTransCount";
            this.lblTotalTransCount.Size = new System.Drawing.Size(0, 13);
            this.lblTotalTransCount.TabIndex = 4;
            // 
            // lblProcessTrans
            // 
            this.lblProcessTrans.AutoSize = true;
            this.lblProcessTrans.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessTrans.Location = new System.Drawing.Point(354, 52);
            this.lblProcessTrans.Name = "lblProcessTrans";
            this.lblProcessTrans.Size = new System.Drawing.Size(143, 13);
            this.lblProcessTrans.TabIndex = 5;
            this.lblProcessTrans.Text = "Processed transactions:";
            // 
            // lblProcessTranCount
            // 
            this.lblProcessTranCount.AutoSize = true;
            this.lblProcessTranCount.Location = new System.Drawing.Point(545, 52);
            this.lblProcessTranCount.Name = "lblProcessTranCount";
            this.lblProcessTranCount.Size = new System.Drawing.Size(0, 13);
            this.lblProcessTranCount.TabIndex = 6;
            // 
            // frmPGReconcilation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 473);
            this.Controls.Add(this.lblProcessTranCount);
            this.Controls.Add(this.lblProcessTrans);
            this.Controls.Add(this.lblTotalTransCount);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lvMsgLog);
            this.Controls.Add(this.btnStopReconcilation);
            this.Controls.Add(this.btnInitReconcilation);
            this.KeyPreview = true;
            this.Name = "frmPGReconcilation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PG Reconciliation";
            this.Load += new System.EventHandler(this.frmPGReconcilation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
