/*
 * A Windows Forms screen that lists payment-gateway transactions still marked failed or incomplete
 * and lets an operator complete, ignore or roll back the ticked ones. View and every action
 * rebuild dtFailedTransaction from stp_GetPGIncompleteTransactions; the actions read the ticks
 * from that table and reload the list when they finish. Complete hands each ticked row to
 * frmPGReconcilation.ProcessTransaction. Ignore sets the bank request flag to 'I'. Rollback,
 * allowed only for RELEASE rows, deletes the fund allocation in the PG database and in the
 * manager's database, then calls SendToManager with action "R". Ignore and Rollback first resolve
 * each row's manager database connection and queue path into shared fields that SendToManager
 * reads. Results are recorded per row through InsertErrorMsg, and iNoOfUsers and iFailedCount
 * decide which summary message appears.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GenericDBManipulation;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGUpdateTransaction : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the Load handler and null until then. Every catch block in the form writes
        /// through it, so an exception raised before Load has run would itself fail inside its
        /// catch.
        /// </summary>
        private LogWriter objLogWriter;
        /// <summary>
        /// Shared fetcher on the PG connection string, used by SendToManager and FillBank. Rollback
        /// and UpdateBankRequestFlag replace it with a new fetcher on the same string, so later
        /// calls go through whichever instance was assigned last.
        /// </summary>
        private GenericDBManipulation.DataFetcher df = new GenericDBManipulation.DataFetcher(FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
        private string strPGConnection = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
        private string strWAConnection = FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING;
        /// <summary>
        /// Built for each ticked row in Ignore and Rollback from that row's manager settings, then
        /// passed on to SendToManager. Between rows it keeps the value built for the previous row.
        /// </summary>
        private string strOdinConnection = "";
        /// <summary>
        /// Set from sWriteQueuePath of the manager settings row. If the lookup returns no row, it
        /// keeps the path of the previous row, or the empty string on the first.
        /// </summary>
        private string PGWriteQueuePath = "";
        /// <summary>
        /// Together with intRetVal, this is the shared out-parameter pair for FillBank and the
        /// manager-settings lookups. Each call overwrites both, so they only describe the latest
        /// call.
        /// </summary>
        private string strErrMsg = "";
        private int intRetVal = 0;
        /// <summary>
        /// Number of ticked rows handled by the current action. It is reset to zero at the start of
        /// Ignore, Rollback and Complete.
        /// </summary>
        private int iNoOfUsers;
        /// <summary>
        /// Rows of the current action that failed. SendToManager's catch also increments it, so a
        /// rollback whose manager send throws counts against the summary.
        /// </summary>
        private int iFailedCount;
        /// <summary>
        /// 1 when All is selected and 0 when By Date is selected. GetFailedTransaction uses it to
        /// decide whether the date strings are passed to the procedure.
        /// </summary>
        private int intGenerateAllFlag = 0;
        /// <summary>
        /// Set only by View. The reload after an action reuses the range last viewed, even if the
        /// pickers have since been changed.
        /// </summary>
        private string strFromDate = "";
        private string strToDate = "";
        /// <summary>
        /// Rebuilt on every listing. The grid is bound to its DefaultView, so a tick lands in
        /// column 0 of these rows, and every handler reads the selection here rather than from the
        /// grid.
        /// </summary>
        public DataTable dtFailedTransaction;
        string PGAuthURL_ApplnConfig = string.Empty;
        string PGGrantType_ApplnConfig = string.Empty;
        string PGClientId_ApplnConfig = string.Empty;
        string PGClientSecret_ApplnConfig = string.Empty;

        /// <summary>
        /// Grid columns after the "Select" checkbox (column 0), each with the column of
        /// stp_GetPGIncompleteTransactions it holds. The handlers read the grid by these names, and
        /// Complete hands each ticked row back under the procedure's names to
        /// frmPGReconcilation.ProcessTransaction. The last seven are hidden.
        /// </summary>
        private static readonly string[,] arrTransactionColumns = new string[,] {
            { "TransType", "sTransType" },
            { "User Id", "sFromCustId" },
            { "Transaction Ref no", "nTxnRefNo" },
            { "Amount", "nAmount" },
            { "Currency", "sCurrency" },
            { "BankId", "sBankId" },
            { "Product", "sProductType" },
            { "Status", "sStatus" },
            { "Date Time", "sDateTime" },
            { "Manager IP", "sManagerId" },
            { "Merchant Id", "sMerchantId" },
            { "From Account No", "sFromAccNo" },
            { "Acc Cust Id", "sAccCustId" },
            { "ProductId", "sProductId" },
            { "Group Id", "sGroupId" },
            { "Sub Merchant Id", "sSubMerchantId" },
            { "IOB Token Id", "sIOBTokenId" },
            { "Bank Ref No", "sBankRefNo" } };
        /// <summary>
        /// Index into arrTransactionColumns, not a grid position. Entries 11 to 17 (From Account No
        /// through Bank Ref No) are hidden; the grid's own column 0 is Select, which this index
        /// does not count.
        /// </summary>
        private const int iFirstHiddenColumn = 11;

        public string CheckSum
        {
            get;
            set;
        }

        public frmPGUpdateTransaction()
        {
            InitializeComponent();
            // The designer creates the To picker first, so both open with the From picker's value.
            dpUptoDate.Value = dpFromDate.Value;
        }

        /// <summary>
        /// Queues deposit messages to the manager for one transaction and, unless the action is
        /// "R", records the fund allocation. It reads the details from stp_PGGetTransactionDetail
        /// and the product's periodicities from stp_GetMappedPGPeriodicity. Where the limits flag
        /// is on, it builds one deposit struct per periodicity and sends them together. It may then
        /// poll for the manager's answer. Finally it inserts the allocation request, or unwinds the
        /// request on failure. It returns true only when a detail row was found and nothing threw.
        /// </summary>
        private bool SendToManager(string strBankId, string strCustId, string strCustGroupId, string strTransRefNo, string strAmt, string strManagerId, string strManagerVer, string strTransType, string strPGQueuePath, string strOMConString, string strActionType)
        {
            int iRetVal = 0;
            string strErrMsg = string.Empty;
            bool blnOMSStatus = false;

            try
            {
                DataSet dsTrans = new DataSet();
                // The reference is embedded as a quoted literal, so each single quote is doubled
                // to keep the statement well formed.
                string strTransSql = "Exec stp_PGGetTransactionDetail '" + strTransRefNo.Replace("'", "''") + "'";
                dsTrans = df.ExecuteDataSet(strTransSql, ref iRetVal, ref strErrMsg);
                df.CloseConnection();

                DataSet dsPeriodicity = new DataSet();

                // Collects the structs added in the loop below and sends them in one batch at
                // SendDataToOMS. The message code comes from configuration through short.Parse, so
                // a non-numeric setting throws into the catch and counts as a failure.
                FT.PG.OMSDepositStruct.PGDeposit objOMS = new FT.PG.OMSDepositStruct.PGDeposit(strPGQueuePath, short.Parse(FT.GenericBL.PGConfigManager.PG_PGWMsgCode));

                string strManagerMajorMinVersion = strManagerVer;

                string strProductId = string.Empty;
                string strCashCollateral = string.Empty;
                // With no detail row, every step is skipped: the method returns false, and
                // iFailedCount is not incremented.
                if (dsTrans.Tables.Count > 0 && dsTrans.Tables[0].Rows.Count > 0)
                {
                    strProductId = Convert.ToString(dsTrans.Tables[0].Rows[0]["sProductId"]);
                    // Looks up the periodicities mapped to the product for the given manager
                    // version, with '1' as the fixed middle argument.
                    string strPeriodicitySql = "Exec stp_GetMappedPGPeriodicity '" + strProductId.Replace("'", "''") + "', '1', '" + strManagerMajorMinVersion.Replace("'", "''") + "'";
                    dsPeriodicity = df.ExecuteDataSet(strPeriodicitySql, ref iRetVal, ref strErrMsg);

                    // Starts at 1, so the allocation request is inserted unless the response check
                    // below runs and does not see status "1". When the limits flag is off, the
                    // method goes straight to that insert.
                    int iTransStatus = 1;
                    bool blnODINUser = false;
                    // With the limits flag off, no messages are sent and no periodicity mappings
                    // are written. blnODINUser also stays false, so the manager database is never
                    // touched here.
                    if (FT.GenericBL.PGConfigManager.PG_PGLimitsFlag == "ON")
                    {
                        if (dsPeriodicity.Tables.Count > 0)
                        {
                            //Get User Detail
                            int iRetValLimit = 0;
                            string strErrMsgLimit = string.Empty;
                            string strSql = "Exec stp_GetUserDetails '" + strCustId.Replace("'", "''") + "','" + strCustGroupId.Replace("'", "''") + "'";
                            DataFetcher dfUser = new DataFetcher(strWAConnection);
                            DataSet dsUserDetail = new DataSet();
                            dsUserDetail = dfUser.ExecuteDataSet(strSql, ref iRetValLimit, ref strErrMsgLimit);
                            if (dsUserDetail.Tables.Count > 0 && dsUserDetail.Tables[0].Rows.Count > 0)
                            {
                                // An empty bODINUser value counts as false. Any other value goes
                                // through Convert.ToBoolean, which throws into the catch if the
                                // text is not a boolean.
                                blnODINUser = Convert.ToString(dsUserDetail.Tables[0].Rows[0]["bODINUser"]) != "" ? Convert.ToBoolean(dsUserDetail.Tables[0].Rows[0]["bODINUser"]) : false;
                            }

                            // Each periodicity row adds one struct to the batch and, for
                            // non-rollback actions, one mapping row.
                            for (int i = 0; i < dsPeriodicity.Tables[0].Rows.Count; i++)
                            {
                                FT.PG.OMSDepositStruct.tagDepositStruct th;
                                th = new FT.PG.OMSDepositStruct.tagDepositStruct();
                                th.DealerId = Convert.ToString(dsTrans.Tables[0].Rows[0]["sLoginId"]);
                                th.Periodicity = long.Parse(Convert.ToString(dsPeriodicity.Tables[0].Rows[i]["nPGPeriodicityId"]));
                                strCashCollateral = Convert.ToString(dsTrans.Tables[0].Rows[0]["nAmount"]).Trim();
                                // The amount is held in hundredths as a whole number. For example,
                                // 125.50 gives 12550; 10.005 gives 1000.5, and the cast to long
                                // truncates that to 1000.
                                th.CashCollateral = (long)(decimal.Parse(strCashCollateral) * 100);
                                th.GroupId = Convert.ToString(dsTrans.Tables[0].Rows[0]["sGroupId"]).Trim();
                                th.ManagerId = strManagerId;
                                th.TransactionId = strTransRefNo;
                                th.ManagerVersion = strManagerMajorMinVersion;

                                // A rollback sends the flag "R". Every other action sends "Y".
                                if (strActionType == "R")
                                {
                                    th.RequestStatusFlag = "R";
                                }
                                else
                                {
                                    th.RequestStatusFlag = "Y";

                                }
                                // For manager versions in the 10X-plus list, when the response
                                // check is on, the flag is cleared. In that case the answer is
                                // read back through stp_PGCheckFundPeriodicityMapping instead.
                                if (FT.GenericBL.GenericConfigManager.MANAGER_VERSION_10XPLUS_SSO_LIST.ContainsKey(strManagerMajorMinVersion) && FT.GenericBL.PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN == "ON")  // For manager version from  10.X + , donot check the status.
                                {
                                    th.RequestStatusFlag = "";
                                }

                                objOMS.Add(th);

                                // Mapping rows are written only for non-rollback actions. A
                                // rollback only queues the messages.
                                if (strActionType != "R")
                                {
                                    // A blank product id is stored as "1". strProductId is not
                                    // reset afterwards, so later periodicities of the same
                                    // transaction reuse "1".
                                    if (strProductId.Trim() == "")
                                    {
                                        strProductId = "1";
                                    }
                                    // The same statement text is executed on the PG database and,
                                    // for bODINUser users, on the manager database. Both therefore
                                    // receive identical mapping rows.
                                    strPeriodicitySql = "Exec stp_PGInsertFundPeriodicityMapping '" + strProductId.Replace("'", "''") + "', " + th.Periodicity + ", ";
                                    strPeriodicitySql += "'" + th.DealerId.Replace("'", "''") + "', '" + th.GroupId.Replace("'", "''") + "', " + th.CashCollateral + ", ";
                                    strPeriodicitySql += "'" + strTransRefNo.Replace("'", "''") + "', 'Y', '" + th.DealerId.Replace("'", "''") + "', '" + strManagerMajorMinVersion.Replace("'", "''") + "'";
                                    df.ExecuteQuery(strPeriodicitySql, ref iRetVal, ref strErrMsg);
                                    df.CloseConnection();
                                    // A failed mapping insert is only logged. The loop goes on,
                                    // and the message already added stays in the batch.
                                    if (iRetVal != 0)
                                    {
                                        objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", strErrMsg);
                                    }
                                    // Only users flagged bODINUser also get the mapping row on the
                                    // manager database reached through strOMConString.
                                    if (blnODINUser)
                                    {
                                        DataFetcher df1 = new DataFetcher(strOMConString);
                                        df1.ExecuteQuery(strPeriodicitySql, ref iRetVal, ref strErrMsg);
                                        df1.CloseConnection();
                                        if (iRetVal != 0)
                                        {
                                            objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", strErrMsg);
                                        }
                                    }
                                }
                            }
                        }
                        // Called once after the loop whenever the limits flag is on. This happens
                        // even when no periodicity table came back and nothing was added to the
                        // batch.
                        objOMS.SendDataToOMS();

                        //Check response from ODIN for 10.X + manager version
                        if (strActionType != "R" && FT.GenericBL.GenericConfigManager.MANAGER_VERSION_10XPLUS_SSO_LIST.ContainsKey(strManagerMajorMinVersion) && FT.GenericBL.PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN == "ON")
                        {
                            objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", "UserId: " + strCustId + " - User Manager Version: " + strManagerMajorMinVersion + " - PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN: " + FT.GenericBL.PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN);

                            // Maximum number of polls. If it is zero or less, the loop does not
                            // run, iTransStatus stays 0, and the failure branch below is taken.
                            int intLoop = FT.GenericBL.ConfigManager.PG_FUNDTRANSFER_LOOPS;
                            int tstore = 1;
                            // From here on only an answered status "1" allows the allocation
                            // request. A different answer, or running out of polls, leads to the
                            // failure branch.
                            iTransStatus = 0;

                            string strSts = "";
                            string strErrorDesc = "";

                            Database db = DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, true);

                            for (tstore = 1; tstore <= intLoop; tstore++)
                            {
                                // The customer, group and reference are passed positionally as the
                                // procedure's parameter values, not concatenated into SQL text.
                                DataSet dsReturn = db.ExecuteDataSet("stp_PGCheckFundPeriodicityMapping", strCustId, strCustGroupId, strTransRefNo);
                                if (dsReturn.Tables.Count > 0)
                                {
                                    strSts = Convert.ToString(dsReturn.Tables[0].Rows[0]["nStatus"]);
                                    if (strSts == "1")
                                    {
                                        iTransStatus = 1;
                                    }
                                    else
                                    {
                                        iTransStatus = 0;
                                    }
                                    strErrorDesc = dsReturn.Tables[0].Rows[0]["sErrorDesc"].ToString();
                                }

                                // "-1" means the manager has not answered yet, so the method
                                // sleeps and polls again. Any other status, including an empty one
                                // when no table came back, ends polling. For example, with 3 loops
                                // and three "-1" replies, iTransStatus ends at 0.
                                if (strSts == "-1")
                                {
                                    System.Threading.Thread.Sleep(FT.GenericBL.ConfigManager.PG_FUNDTRANSFER_RESPONSE_SLEEP_INTERVAL);
                                }

                                else
                                {
                                    break;
                                }
                            }

                            objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", "UserId: " + strCustId + " - Transaction Status: " + strSts + " - intTranStatus: " + iTransStatus.ToString() + " - Error Desc: " + strErrorDesc);
                        }
                    }

                    //Insert PG DealerFund Allocation
                    if (strActionType != "R")
                    {
                        // Allocation handling runs for every non-rollback action, whether or not
                        // the limits flag was on.
                        string strDealerId = Convert.ToString(dsTrans.Tables[0].Rows[0]["sLoginId"]);
                        string strGroupId = Convert.ToString(dsTrans.Tables[0].Rows[0]["sGroupId"]).Trim();
                        int intUserType = 1;
                        // Amount in hundredths, rounded. For example, 99.999 gives 9999.9, which
                        // rounds to 10000.
                        double dblTransAmt = Math.Round(Convert.ToDouble(dsTrans.Tables[0].Rows[0]["nAmount"].ToString()) * 100);

                        // On success, one allocation request is inserted with user type 1 and
                        // source 'PG'. A nonzero return is only logged.
                        if (iTransStatus == 1)
                        {
                            string strSql = "Exec stp_PGInsertFundAllocationRequest " + intUserType + ", '" + strDealerId.Replace("'", "''") + "', ";
                            strSql += dblTransAmt + ", '" + strTransRefNo.Replace("'", "''") + "', 'PG', ";
                            strSql += "'" + strDealerId.Replace("'", "''") + "', '" + strGroupId.Replace("'", "''") + "'";
                            iRetVal = 0;
                            strErrMsg = "";
                            df.ExecuteQuery(strSql, ref iRetVal, ref strErrMsg);
                            df.CloseConnection();
                            if (iRetVal != 0)
                            {
                                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", strErrMsg);
                            }
                        }

                        else
                        {
                            // On failure, the bank request flag is set to "N" and the allocation
                            // matching dealer, group, type, reference and amount is deleted. For
                            // bODINUser users it is deleted on the manager database too.
                            Database db = DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, true);
                            db.ExecuteNonQuery("stp_PGUpdateBankRequestFlagForFailure", strTransRefNo, "N");
                            db.ExecuteNonQuery("stp_PGDeleteFundAllocationForPGFailure", strDealerId, strGroupId, intUserType, strTransRefNo, dblTransAmt);

                            if (blnODINUser)
                            {
                                Database db1 = DatabaseFactory.CreateDatabase(strOMConString, true);
                                db1.ExecuteNonQuery("stp_PGDeleteFundAllocationForPGFailure", strDealerId, strGroupId, intUserType, strTransRefNo, dblTransAmt);
                            }
                        }
                    }
                    // Reached only when a detail row was found and no step threw. A logged nonzero
                    // return from an insert still counts as success here.
                    blnOMSStatus = true;
                }

            }
            catch (Exception Exc)
            {
                // Every exception is logged here and counted. The caller compares iFailedCount
                // with the number of selected rows to decide whether to show the success message.
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "SendToManager", Exc.ToString());
                // Counted here because the Rollback handler does no counting of its own when
                // SendToManager fails.
                iFailedCount++;
                blnOMSStatus = false;
            }
            return blnOMSStatus;
        }

        /// <summary>
        /// The rollback button is shown only when RELEASE is the selected type. Rollback itself
        /// also rejects any ticked row that is not RELEASE.
        /// </summary>
        private void cmbTransType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Convert.ToString(cmbTransType.SelectedItem) == "RELEASE")
            {
                btnRollBackTrans.Visible = true;
            }

            else
            {
                btnRollBackTrans.Visible = false;
            }
        }

        /// <summary>
        /// For each ticked row, this resolves the manager's database settings and version, flags
        /// the bank request 'I', and logs success. The list is reloaded afterwards even when
        /// nothing was ticked, because the reload sits outside the ValidateTrans check.
        /// </summary>
        private void btnIgnoreTrans_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ValidateTrans("Ignore"))
                {
                    string strTransactionRefNo = "";
                    string strUserId = "";
                    string strLoginId = "";
                    string strProductId = "";
                    string strManagerIPAdd = "";
                    string strManagerMajorMin = "";
                    string strBankId = string.Empty;
                    string strMerchantId = "";
                    string strTransType = "";
                    double dblTransAmt = 0;
                    string strCurrency = "";


                    try
                    {
                        iFailedCount = 0;
                        iNoOfUsers = 0;

                        foreach (DataRow dr in dtFailedTransaction.Rows)
                        {
                            // Column 0 is the Select checkbox column of dtFailedTransaction.
                            if (Convert.ToBoolean(dr[0]))
                            {
                                iNoOfUsers += 1;

                                strUserId = Convert.ToString(dr["User Id"]).Trim();
                                strLoginId = dr["User Id"].ToString().Trim();
                                strProductId = dr["Product"].ToString().Trim();
                                strManagerIPAdd = Convert.ToString(dr["Manager IP"]).Trim();
                                strTransactionRefNo = Convert.ToString(dr["Transaction Ref no"]).Trim();
                                strBankId = Convert.ToString(dr["BankId"]).Trim();
                                strMerchantId = Convert.ToString(dr["Merchant Id"]).Trim();
                                strTransType = Convert.ToString(dr["TransType"]).Trim();
                                dblTransAmt = Convert.ToDouble((Convert.ToString(dr["Amount"]).Trim() != "") ? Convert.ToString(dr["Amount"]).Trim() : "0");
                                strCurrency = Convert.ToString(dr["Currency"]).Trim();

                                //get odin manager settings
                                string strSql = "Exec stp_ViewOdinManagerSettings '" + strManagerIPAdd.Trim().Replace("'", "''") + "'";
                                DataFetcher dfWA = new DataFetcher(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);
                                DataTable dtManager = new DataTable();
                                // Reads the manager settings by the row's Manager IP into the
                                // shared intRetVal and strErrMsg.
                                dtManager = dfWA.ExecuteTable(strSql, ref intRetVal, ref strErrMsg, 0);
                                string strDBIP = "";
                                string strDBName = "";
                                string strDBLoginId = "";
                                string strDBPassword = "";
                                string strDecryptedPassword = "";
                                // On a nonzero return, or when no row comes back, the DB fields
                                // stay empty, and the connection string below is built from empty
                                // parts.
                                if (intRetVal == 0)
                                {
                                    if (dtManager.Rows.Count > 0)
                                    {
                                        strDBIP = dtManager.Rows[0]["sDBIP"].ToString().Trim();
                                        strDBName = dtManager.Rows[0]["sDBName"].ToString().Trim();
                                        strDBLoginId = dtManager.Rows[0]["sDBLoginId"].ToString().Trim();
                                        strDBPassword = dtManager.Rows[0]["sDBPassword"].ToString().Trim();
                                        PGWriteQueuePath = dtManager.Rows[0]["sWriteQueuePath"].ToString().Trim();
                                    }
                                }
                                else
                                {
                                    objLogWriter.WriteLog("AuthenticateDiet.aspx", "CheckLoginDetails", strErrMsg.Trim());
                                }
                                dfWA.CloseConnection();
                                // The stored sDBPassword is passed through Decrypting before it
                                // goes into the connection string.
                                strDecryptedPassword = FT.iNetNet.CommonMethods.Decrypting(strDBPassword);
                                strOdinConnection = "Server=" + strDBIP + ";DataBase=" + strDBName + ";Uid=" + strDBLoginId + ";Pwd=" + strDecryptedPassword;

                                DataFetcher dfOM = new DataFetcher(strOdinConnection);
                                string Sql = "Exec stp_GetUserManagerVersion ";
                                object objRetVal = null;
                                int intQueryRetVal = 0;
                                string strQueryErrMsg = string.Empty;
                                objRetVal = dfOM.ExecuteScalar(Sql, ref intQueryRetVal, ref strQueryErrMsg);
                                if (objRetVal != null)
                                {
                                    strManagerMajorMin = Convert.ToString(objRetVal).Trim();
                                }
                                dfOM.CloseConnection();

                                // The bank request flag is set to 'I' through
                                // UpdateBankRequestFlag, which only logs its own failures. The row
                                // is therefore always logged as a success unless something above
                                // threw.
                                UpdateBankRequestFlag(strTransactionRefNo, 'I');
                                InsertErrorMsg(strUserId, strTransactionRefNo, dblTransAmt, strCurrency, strBankId, strProductId, strManagerIPAdd, strMerchantId, "Transaction ignored successfully", "S", strTransType);
                            }
                        }

                        // Nothing in this loop increments iFailedCount, so the message appears
                        // whenever at least one row was ticked and the loop finished.
                        if (iFailedCount < iNoOfUsers)
                        {
                            MessageBox.Show("Transaction Ignored Successfully", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception Exc)
                    {
                        // Any exception ends the loop at the current row. Rows before it have
                        // already been flagged 'I' and logged as successes.
                        MessageBox.Show("Ignore Transaction Failed", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnIgnoreTrans_Click", Exc.ToString());

                        // The failure is logged with the values of the row being handled when the
                        // exception was thrown.
                        InsertErrorMsg(strUserId, strTransactionRefNo, dblTransAmt, strCurrency, strBankId, strProductId, strManagerIPAdd, strMerchantId, Exc.Message, "F", strTransType);
                    }
                }

                GetFailedTransaction();
            }
            catch (Exception Exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnIgnoreTrans_Click", Exc.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the grid has rows and at least one row of dtFailedTransaction is
        /// ticked. It shows a prompt naming the action when none is ticked.
        /// </summary>
        private bool ValidateTrans(string strActionType)
        {
            bool blnFlag = false;
            try
            {
                // An empty grid returns false without any message.
                if (dtgrdFailedTransaction.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtFailedTransaction.Rows)
                    {
                        if (Convert.ToBoolean(dr[0]))
                        {
                            blnFlag = true;
                            break;
                        }
                    }

                    if (!blnFlag)
                    {
                        MessageBox.Show("Please select Transaction to " + strActionType, "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception Exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "ValidateTrans", Exc.ToString());
            }

            return blnFlag;
        }

        /// <summary>
        /// For each ticked RELEASE row, this deletes the fund allocation in the PG database and
        /// then in the manager's database, and sends rollback messages through SendToManager. A row
        /// that comes back true is logged as rolled back.
        /// </summary>
        private void btnRollBackTrans_Click(object sender, System.EventArgs e)
        {
            try
            {
                //check Any Transactions selected
                if (ValidateTrans("Rollback"))
                {

                    string strTransactionRefNo = "";
                    string strUserId = "";
                    string strLoginId = "";
                    string strProductId = "";
                    string strManagerIPAdd = "";
                    string strManagerMajorMin = "";
                    string strBankId = string.Empty;
                    string strCustGroupId = string.Empty;
                    string strMerchantId = "";
                    string strTransType = "";
                    string strTransAmt = "";
                    double dblTransAmt = 0;
                    string strCurrency = "";

                    try
                    {
                        iFailedCount = 0;
                        iNoOfUsers = 0;

                        foreach (DataRow dr in dtFailedTransaction.Rows)
                        {
                            if (Convert.ToBoolean(dr[0]))
                            {
                                iNoOfUsers += 1;

                                strUserId = Convert.ToString(dr["User Id"]).Trim();
                                strLoginId = dr["User Id"].ToString().Trim();
                                strProductId = dr["Product"].ToString().Trim();
                                strManagerIPAdd = Convert.ToString(dr["Manager IP"]).Trim();
                                strTransactionRefNo = Convert.ToString(dr["Transaction Ref no"]).Trim();
                                strBankId = Convert.ToString(dr["BankId"]).Trim();
                                strCustGroupId = Convert.ToString(dr["Group Id"]).Trim();
                                strMerchantId = Convert.ToString(dr["Merchant Id"]).Trim();
                                strTransType = Convert.ToString(dr["TransType"]).Trim();
                                strTransAmt = Convert.ToString(dr["Amount"]).Trim();
                                dblTransAmt = Convert.ToDouble((Convert.ToString(dr["Amount"]).Trim() != "") ? Convert.ToString(dr["Amount"]).Trim() : "0");
                                strCurrency = Convert.ToString(dr["Currency"]).Trim();

                                // A ticked row of any other type returns from the whole handler.
                                // Rows already rolled back stay done, but no summary message is
                                // shown and the list is not reloaded.
                                if (strTransType.Trim() != "RELEASE")
                                {
                                    iFailedCount += 1;
                                    MessageBox.Show("Rollback only release transaction", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                                //get odin manager settings
                                string strSql = "Exec stp_ViewOdinManagerSettings '" + strManagerIPAdd.Trim().Replace("'", "''") + "'";
                                DataFetcher dfWA = new DataFetcher(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);
                                DataTable dtManager = new DataTable();
                                // Same manager-settings lookup as Ignore. It fills
                                // strOdinConnection and PGWriteQueuePath, which are used for this
                                // row's sends below.
                                dtManager = dfWA.ExecuteTable(strSql, ref intRetVal, ref strErrMsg, 0);
                                string strDBIP = "";
                                string strDBName = "";
                                string strDBLoginId = "";
                                string strDBPassword = "";
                                string strDecryptedPassword = "";
                                if (intRetVal == 0)
                                {
                                    if (dtManager.Rows.Count > 0)
                                    {

                                        strDBIP = dtManager.Rows[0]["sDBIP"].ToString().Trim();
                                        strDBName = dtManager.Rows[0]["sDBName"].ToString().Trim();
                                        strDBLoginId = dtManager.Rows[0]["sDBLoginId"].ToString().Trim();
                                        strDBPassword = dtManager.Rows[0]["sDBPassword"].ToString().Trim();
                                        PGWriteQueuePath = dtManager.Rows[0]["sWriteQueuePath"].ToString().Trim();
                                    }
                                }
                                else
                                {
                                    objLogWriter.WriteLog("AuthenticateDiet.aspx", "CheckLoginDetails", strErrMsg.Trim());
                                }
                                dfWA.CloseConnection();
                                strDecryptedPassword = FT.iNetNet.CommonMethods.Decrypting(strDBPassword);
                                strOdinConnection = "Server=" + strDBIP + ";DataBase=" + strDBName + ";Uid=" + strDBLoginId + ";Pwd=" + strDecryptedPassword;

                                //get odin manager version
                                DataFetcher dfOM = new DataFetcher(strOdinConnection);
                                string Sql = "Exec stp_GetUserManagerVersion ";
                                object objRetVal = null;
                                int intQueryRetVal = 0;
                                string strQueryErrMsg = string.Empty;

                                objRetVal = dfOM.ExecuteScalar(Sql, ref intQueryRetVal, ref strQueryErrMsg);
                                if (objRetVal != null)
                                {
                                    strManagerMajorMin = Convert.ToString(objRetVal).Trim();
                                }
                                else
                                {
                                    // When the manager database returns no version, this fixed
                                    // version is used. SendToManager then matches periodicities
                                    // and the 10X-plus list against it.
                                    strManagerMajorMin = "9.1.0.5";
                                }
                                dfOM.CloseConnection();

                                intQueryRetVal = 0;
                                strQueryErrMsg = string.Empty;
                                // The PG database is changed first. The manager database is
                                // changed only after this delete succeeds.
                                string strSqlQuery = "Exec stp_PGDeleteFundAllocation '" + strTransactionRefNo.Replace("'", "''") + "'";
                                df = new DataFetcher(strPGConnection);
                                df.ExecuteQuery(strSqlQuery, ref intQueryRetVal, ref strQueryErrMsg);
                                // A failed PG delete counts the row as failed and moves to the
                                // next row. The manager database and SendToManager are skipped for
                                // that row.
                                if (intQueryRetVal != 0)
                                {
                                    objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnRollBackTrans_Click", strQueryErrMsg);
                                    iFailedCount += 1;
                                    continue;
                                }
                                else
                                {
                                    df.CloseConnection();
                                    DataFetcher df1 = new DataFetcher(strOdinConnection);

                                    intQueryRetVal = 0;
                                    strErrMsg = string.Empty;
                                    string strOdinSqlQuery = "Exec stp_PGDeleteFundAllocation '" + strTransactionRefNo.Replace("'", "''") + "'";
                                    // The return of the manager-database delete is not checked, so
                                    // the row carries on to SendToManager either way.
                                    df1.ExecuteQuery(strOdinSqlQuery, ref intQueryRetVal, ref strErrMsg);
                                    if (strTransType.Trim().ToUpper() == "RELEASE")
                                    {
                                        strTransType = "R";
                                    }

                                    else if (strTransType.Trim().ToUpper() == "HOLD")
                                    {
                                        strTransType = "H";
                                    }

                                    else
                                    {
                                        strTransType = "FT";
                                    }
                                    // Action "R" sends flag "R" messages only: no mapping rows, no
                                    // allocation insert and no response polling. A false return
                                    // writes no log row here.
                                    if (SendToManager(strBankId, strUserId, strCustGroupId, strTransactionRefNo, strTransAmt, strManagerIPAdd, strManagerMajorMin, strTransType, PGWriteQueuePath, strOdinConnection, "R"))
                                    {
                                        InsertErrorMsg(strLoginId, strTransactionRefNo, dblTransAmt, strCurrency, strBankId, strProductId, strManagerIPAdd, strMerchantId, "Transaction rollback successfully", "S", "RELEASE");
                                    }
                                }


                            }

                        }
                        // The success message appears when fewer rows failed than were ticked. For
                        // example, 3 ticked with 1 failed PG delete shows it.
                        if (iFailedCount < iNoOfUsers)
                        {

                            MessageBox.Show("Transaction Rollback successfully", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error occurred while rollback transaction", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnRollBackTrans_Click", ex.ToString());

                        // Logged under the type of the row being handled. If the handler had
                        // already mapped that type to its code, the code is logged.
                        InsertErrorMsg(strLoginId, strTransactionRefNo, dblTransAmt, strCurrency, strBankId, strProductId, strManagerIPAdd, strMerchantId, ex.Message, "F", strTransType);
                    }

                    // The list is reloaded only when something was ticked. The non-RELEASE early
                    // return skips this reload.
                    GetFailedTransaction();
                }
            }
            catch (Exception Exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnRollBackTrans_Click", Exc.ToString());
            }
        }

        /// <summary>
        /// Sets the bank request flag of one transaction on the PG database. The Ignore path passes
        /// 'I'. Errors are logged and never rethrown, so callers cannot see a failure.
        /// </summary>
        private void UpdateBankRequestFlag(string strTransactionRefNo, char cStatusFlag)
        {
            try
            {
                // update BankRequestFlag
                int iRetVal = 0;
                string strErrMsg = "";
                string strSqlQuery = "Exec stp_PGUpdateBankRequestFlag '" + strTransactionRefNo.Replace("'", "''") + "', '" + cStatusFlag.ToString() + "'";
                // Replaces the shared df, so SendToManager and FillBank use this new fetcher
                // afterwards.
                df = new DataFetcher(strPGConnection);
                df.ExecuteQuery(strSqlQuery, ref iRetVal, ref strErrMsg);
                df.CloseConnection();
                if (iRetVal != 0)
                {
                    df.CloseConnection();
                    objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "UpdateBankRequestFlag", strErrMsg);
                }
            }
            catch (Exception Exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "UpdateBankRequestFlag", Exc.ToString());
            }
        }

        /// <summary>
        /// Creates the log writer before anything else, because every catch in the form uses it.
        /// </summary>
        private void frmPGUpdateTransaction_Load(object sender, System.EventArgs e)
        {
            try
            {
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);

                // Mirrors SelectOption for the radio state set in the designer, so
                // intGenerateAllFlag matches what is shown before the first View.
                if (rdbtnAll.Checked == true)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;
                }

                // Binds the bank list before the first View. A failed load leaves the list
                // unbound, and GetFailedTransaction then asks for every bank.
                FillBank();
                // Raises cmbTransType_SelectedIndexChanged, so the rollback button starts hidden
                // with FUND TRANSFER selected.
                cmbTransType.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "frmPGUpdateTransaction_Load", exc.ToString());
            }
        }

        /// <summary>
        /// Both radio handlers call the same method. A switch fires both, and each call reads the
        /// current state of both radios.
        /// </summary>
        private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "rdbtnAll_CheckedChanged", exc.ToString());
            }
        }

        private void rdbtnByDate_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "rdbtnByDate_CheckedChanged", exc.ToString());
            }
        }

        /// <summary>
        /// All disables the date pickers and lists every date; Date lists the chosen range.
        /// </summary>
        private void SelectOption()
        {
            // When neither radio is checked, the pickers and the flag keep their previous values.
            if (rdbtnAll.Checked == true)
            {
                dpFromDate.Enabled = false;
                dpUptoDate.Enabled = false;
                intGenerateAllFlag = 1;
            }
            else if (rdbtnByDate.Checked == true)
            {
                dpFromDate.Enabled = true;
                dpUptoDate.Enabled = true;
                intGenerateAllFlag = 0;
            }
        }

        /// <summary>
        /// Checks the dates (only for Date) and lists the failed and incomplete transactions for
        /// the filters. A wrong date resets the pickers and lists nothing.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The current time is read once, so all three checks compare against the same
                // instant.
                DateTime newDateTime = System.DateTime.Now;

                if (rdbtnByDate.Checked == true)
                {
                    // Compare returns 1 when the first value is later. A From date in the future
                    // resets both pickers to now and stops.
                    if (DateTime.Compare(dpFromDate.Value, newDateTime) == 1)
                    {
                        MessageBox.Show("From Date should not be greater than Current Date", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpFromDate.Value = newDateTime;
                        dpUptoDate.Value = newDateTime;
                        return;
                    }
                    // The full picker values are compared, time included. For example, From on the
                    // 10th and To on the 9th resets both pickers.
                    if (dpFromDate.Value > dpUptoDate.Value)
                    {
                        MessageBox.Show("From Date should not be greater than To Date", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpFromDate.Value = newDateTime;
                        dpUptoDate.Value = newDateTime;
                        return;
                    }
                    // Only the To picker is reset. A From value that is still valid is kept.
                    if (DateTime.Compare(dpUptoDate.Value, newDateTime) == 1)
                    {
                        MessageBox.Show("To Date should not be greater than Current Date", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpUptoDate.Value = newDateTime;
                        return;
                    }
                }

                // Whole days, in the form the reconciliation screen sends to the same procedure.
                strFromDate = dpFromDate.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                strToDate = dpUptoDate.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                // The list is reloaded with the new range. Without View, the reload after an
                // action would keep using the previous strings.
                GetFailedTransaction();
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnView_Click", exc.ToString());
                // After an unexpected error, the grid is unbound so that no stale rows remain
                // selectable.
                dtgrdFailedTransaction.DataSource = null;
                MessageBox.Show("Unable to retrieve the transactions", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the FAILED and INCOMPLETE transactions from stp_GetPGIncompleteTransactions (the
        /// procedure the reconciliation screen reads) for All or the date range, the bank (the
        /// first entry of the bank list means every bank), the transaction type and the user,
        /// with an unticked "Select" column first. Export is enabled only while rows are listed.
        /// </summary>
        private void GetFailedTransaction()
        {
            try
            {
                string strTransType = Convert.ToString(cmbTransType.SelectedItem);
                // Index 0 is the first entry of the bank list and sends an empty string. Any other
                // index sends the selected sBankId.
                string strBankId = cmbBankId.SelectedIndex > 0 ? Convert.ToString(cmbBankId.SelectedValue) : string.Empty;
                string strUserId = txtUserId.Text.Trim();

                DataSet dsFailedTransaction = new DataSet();
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnection, true);

                // The last value is the age in seconds a transaction must reach to be listed; the
                // operator sees every transaction, however recent.
                if (intGenerateAllFlag == 0) /// By Date is selected
                {
                    // The third argument is always empty on this screen.
                    dsFailedTransaction = objPGDB.ExecuteDataSet("stp_GetPGIncompleteTransactions", strFromDate, strToDate, "", strTransType, strBankId, strUserId, 0);
                }
                else
                {
                    // All sends empty date strings, whatever dates were last viewed.
                    dsFailedTransaction = objPGDB.ExecuteDataSet("stp_GetPGIncompleteTransactions", "", "", "", strTransType, strBankId, strUserId, 0);
                }

                // A new table is built on every call, so any ticks from the previous listing are
                // lost.
                dtFailedTransaction = new DataTable("FailedTransaction");
                dtFailedTransaction.Columns.Add(new DataColumn("Select", typeof(bool)));
                for (int i = 0; i < arrTransactionColumns.GetLength(0); i++)
                {
                    dtFailedTransaction.Columns.Add(new DataColumn(arrTransactionColumns[i, 0], typeof(string)));
                }

                if (dsFailedTransaction.Tables.Count > 0 && dsFailedTransaction.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drTransaction in dsFailedTransaction.Tables[0].Rows)
                    {
                        DataRow drFailedTransaction = dtFailedTransaction.NewRow();
                        // Every row starts unticked.
                        drFailedTransaction[0] = false;
                        for (int i = 0; i < arrTransactionColumns.GetLength(0); i++)
                        {
                            // Each value is copied by name through the column map.
                            // Convert.ToString turns DBNull into an empty string.
                            drFailedTransaction[arrTransactionColumns[i, 0]] = Convert.ToString(drTransaction[arrTransactionColumns[i, 1]]);
                        }
                        dtFailedTransaction.Rows.Add(drFailedTransaction);
                    }
                    btnExport.Enabled = true;
                }
                else
                {
                    MessageBox.Show("No records found", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Export is disabled whenever the listing is empty.
                    btnExport.Enabled = false;
                }

                // The grid generates its columns from the table's column names, which is why the
                // column lookups below by map name find them.
                dtgrdFailedTransaction.DataSource = dtFailedTransaction.DefaultView;
                for (int i = 0; i < arrTransactionColumns.GetLength(0); i++)
                {
                    // Every copied column is read-only, so the Select checkbox is the only
                    // editable cell.
                    dtgrdFailedTransaction.Columns[arrTransactionColumns[i, 0]].ReadOnly = true;
                    if (i >= iFirstHiddenColumn)
                    {
                        dtgrdFailedTransaction.Columns[arrTransactionColumns[i, 0]].Visible = false;
                    }
                }
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "GetFailedTransaction", exc.ToString());
            }
        }

        /// <summary>
        /// Ticks or unticks every listed transaction.
        /// </summary>
        private void chkAllUsers_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // With no rows, a message is shown and the ticks are left alone.
                if (dtgrdFailedTransaction.Rows.Count > 0)
                {
                    // Commits any cell edit in progress first, so a checkbox still being edited
                    // does not overwrite the value set below.
                    dtgrdFailedTransaction.EndEdit();
                    foreach (DataRow dr in dtFailedTransaction.Rows)
                    {
                        dr[0] = chkAllUsers.Checked;
                    }
                }
                else
                {
                    MessageBox.Show("No records to select", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "chkAllUsers_CheckedChanged", exc.ToString());
            }
        }

        /// <summary>
        /// Verifies each ticked transaction with its bank and credits it, through the
        /// reconciliation screen's ProcessTransaction, which also writes each result to the
        /// update transaction log. A ticked transaction that is still listed as failed or
        /// incomplete afterwards counts as not completed. The success message appears when at
        /// least one ticked transaction was completed; the list is reloaded either way.
        /// </summary>
        private void btnCompleteTrans_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Commits a checkbox the operator has just clicked, so ValidateTrans and the loop
                // below see it in dtFailedTransaction.
                dtgrdFailedTransaction.EndEdit();

                if (ValidateTrans("Complete"))
                {
                    string strTransactionRefNo = "";
                    string strUserId = "";
                    string strProductId = "";
                    string strManagerIPAdd = "";
                    string strBankId = string.Empty;
                    string strMerchantId = "";
                    string strTransType = "";
                    double dblTransAmt = 0;
                    string strCurrency = "";

                    try
                    {
                        iFailedCount = 0;
                        iNoOfUsers = 0;
                        // Holds the references whose ProcessTransaction call returned without
                        // throwing. These are rechecked afterwards against the pending list.
                        System.Collections.Generic.List<string> lstTransRefNo = new System.Collections.Generic.List<string>();

                        // The rows are handed over under the column names of
                        // stp_GetPGIncompleteTransactions, the rows ProcessTransaction reads.
                        DataTable dtReconcile = new DataTable("PendingTransaction");
                        // Same columns as the grid, but named after the procedure columns, in map
                        // order.
                        for (int i = 0; i < arrTransactionColumns.GetLength(0); i++)
                        {
                            dtReconcile.Columns.Add(new DataColumn(arrTransactionColumns[i, 1], typeof(string)));
                        }

                        // One reconciliation form is shared by all rows and is disposed when the
                        // loop ends.
                        using (frmPGReconcilation objReconcilation = new frmPGReconcilation(objLogWriter))
                        {
                            foreach (DataRow dr in dtFailedTransaction.Rows)
                            {
                                if (Convert.ToBoolean(dr[0]))
                                {
                                    iNoOfUsers += 1;

                                    strUserId = Convert.ToString(dr["User Id"]).Trim();
                                    strProductId = Convert.ToString(dr["Product"]).Trim();
                                    strManagerIPAdd = Convert.ToString(dr["Manager IP"]).Trim();
                                    strTransactionRefNo = Convert.ToString(dr["Transaction Ref no"]).Trim();
                                    strBankId = Convert.ToString(dr["BankId"]).Trim();
                                    strMerchantId = Convert.ToString(dr["Merchant Id"]).Trim();
                                    strTransType = Convert.ToString(dr["TransType"]).Trim();
                                    strCurrency = Convert.ToString(dr["Currency"]).Trim();
                                    dblTransAmt = 0;

                                    try
                                    {
                                        // Parsed inside the per-row try, so a non-numeric amount
                                        // fails only this row.
                                        dblTransAmt = Convert.ToDouble((Convert.ToString(dr["Amount"]).Trim() != "") ? Convert.ToString(dr["Amount"]).Trim() : "0");

                                        DataRow drReconcile = dtReconcile.NewRow();
                                        for (int i = 0; i < arrTransactionColumns.GetLength(0); i++)
                                        {
                                            drReconcile[arrTransactionColumns[i, 1]] = dr[arrTransactionColumns[i, 0]];
                                        }
                                        // The row is added to dtReconcile before it is handed to
                                        // ProcessTransaction.
                                        dtReconcile.Rows.Add(drReconcile);

                                        objReconcilation.ProcessTransaction(drReconcile);
                                        // Only a call that did not throw adds the reference. A row
                                        // that threw has already been counted as failed.
                                        lstTransRefNo.Add(strTransactionRefNo);
                                    }
                                    catch (Exception exc)
                                    {
                                        // A failure here is logged and written as "F", and the
                                        // loop goes on with the next ticked row.
                                        iFailedCount += 1;
                                        objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnCompleteTrans_Click", exc.ToString());
                                        InsertErrorMsg(strUserId, strTransactionRefNo, dblTransAmt, strCurrency, strBankId, strProductId, strManagerIPAdd, strMerchantId, exc.Message, "F", strTransType);
                                    }
                                }
                            }
                        }

                        // References still listed as failed or incomplete are added to the
                        // failures. For example, 3 ticked, 1 threw and 1 still pending gives
                        // iFailedCount 2, which is below 3, so the success message appears.
                        iFailedCount += GetPendingTransactionCount(lstTransRefNo);

                        if (iFailedCount < iNoOfUsers)
                        {
                            MessageBox.Show("Transaction completed Successfully", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Error Occured While Updating Transaction", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error Occured While Updating Transaction", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnCompleteTrans_Click", ex.ToString());
                    }

                    GetFailedTransaction();
                }
            }
            catch (Exception Exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "btnCompleteTrans_Click", Exc.ToString());
            }
        }

        /// <summary>
        /// How many of the given transactions stp_GetPGIncompleteTransactions still lists as
        /// failed or incomplete, over all dates, banks, types and users.
        /// </summary>
        private int GetPendingTransactionCount(System.Collections.Generic.List<string> lstTransRefNo)
        {
            int iPendingCount = 0;

            // An empty list returns 0 without querying the database.
            if (lstTransRefNo.Count > 0)
            {
                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnection, true);
                // Empty filters and age 0 fetch every failed or incomplete transaction, whatever
                // filters are shown on the screen.
                DataSet dsPending = objPGDB.ExecuteDataSet("stp_GetPGIncompleteTransactions", "", "", "", "", "", "", 0);

                if (dsPending.Tables.Count > 0)
                {
                    foreach (DataRow drPending in dsPending.Tables[0].Rows)
                    {
                        // Both sides are trimmed references. A reference that the procedure
                        // returns twice is counted twice.
                        if (lstTransRefNo.Contains(Convert.ToString(drPending["nTxnRefNo"]).Trim()))
                        {
                            iPendingCount += 1;
                        }
                    }
                }
            }

            return iPendingCount;
        }

        /// <summary>
        /// Writes one row to the update transaction log (stp_InsertPGTransactionUpdateLog). The
        /// type text is stored as its code: "HOLD" as "H", "FUND TRANSFER" as "FT", "RELEASE" as
        /// "R"; any other value unchanged. Failures are only logged.
        /// </summary>
        private void InsertErrorMsg(string sUserId, string sTxnRefNo, double nAmount, string strCurrency, string strBankId, string Product, string strManagerId, string strPID, string strError, string strStatus, string strTransacType)
        {
            try
            {
                // Rollback passes "RELEASE" explicitly. Ignore and Complete pass the row's own
                // type text.
                string sTransType = string.Empty;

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

                Database objPGDB = DatabaseFactory.CreateDatabase(strPGConnection, true);
                // Values are passed positionally in the procedure's order, so the manager id goes
                // before the product, not in this method's parameter order.
                objPGDB.ExecuteNonQuery("stp_InsertPGTransactionUpdateLog", sUserId, sTxnRefNo, nAmount, strCurrency, strBankId, strManagerId, Product, strPID, strError, strStatus, sTransType);
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "InsertErrorMsg", ex.ToString());
            }
        }

        /// <summary>
        /// Fills the bank list from stp_GetActiveBankDetails (shows sBankName, gives sBankId).
        /// </summary>
        private void FillBank()
        {
            // Uses the shared df, intRetVal and strErrMsg, so a later lookup overwrites the error
            // text kept here.
            DataTable dtBank = df.ExecuteTable("Exec stp_GetActiveBankDetails", ref intRetVal, ref strErrMsg, 0);
            df.CloseConnection();

            // On failure, or when no table comes back, the list keeps no data source, and the bank
            // filter then has no entry to choose.
            if (intRetVal != 0 || dtBank == null)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "FillBank", strErrMsg);
                return;
            }

            // Display and value members are set before DataSource, so the list shows sBankName and
            // hands back sBankId.
            cmbBankId.DisplayMember = "sBankName";
            cmbBankId.ValueMember = "sBankId";
            cmbBankId.DataSource = dtBank;
        }

        private void frmPGUpdateTransaction_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Checks whether Esc Key Is Pressed
            if (e.KeyChar == (char)27)
            {
                // Closes the form; the same happens whichever control raised the key event.
                this.Close();
            }
        }
    }
}
