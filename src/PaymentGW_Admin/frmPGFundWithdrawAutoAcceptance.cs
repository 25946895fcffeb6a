/*
 * Runs a timer that accepts today's pending fund withdrawal requests on its own. Load reads the
 * on/off flag and the product cutoff table and enables Initialize only when both allow it.
 * Initialize starts a thread-pool timer whose ticks fetch the pending rows, check each product's
 * cutoff time, mark eligible rows accepted, send the notification message and list each outcome in
 * colour. Counts and list writes made on timer threads are passed back to the UI thread, and a
 * lock keeps ticks from overlapping. Stop or closing the form disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using RMSComp;
using eBuzzBL;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace PaymentGW_Admin
{
    public partial class frmPGFundWithdrawAutoAcceptance : Form
    {
        #region Data Members

        string strPGConnString = GenericConfigManager.PG_CONN_STRING;
        string strWAConnString = GenericConfigManager.WEBADMIN_CONN_STRING;
        string PGWriteQueuePath = string.Empty;

        /// <summary>
        /// Created by Initialize and disposed by Initialize (before a new one), Stop and
        /// FormClosed; it is null until Initialize is first clicked.
        /// </summary>
        System.Threading.Timer tmAutoFW;

        LogWriter objLogWriter;
        /// <summary>
        /// Maps the status code given to AddListItem to the row colour: 1 green for success, 2 blue
        /// for start/stop notices, 3 red for errors. Any other code throws KeyNotFoundException in
        /// AddListItem.
        /// </summary>
        Dictionary<int, Color> Status = new Dictionary<int, Color>();

        /// <summary>
        /// Filled once on Load by GetFundWithdrawConfig; table 0 holds one row per product with
        /// sProductId and dtCutOffTime, read on every tick by ValidateCutOffTime.
        /// </summary>
        DataSet dsFundWithdrawConfig = new DataSet();

        /// <summary>
        /// Both counters are reset by Initialize and raised only on timer threads inside the tick
        /// lock, then shown through UpdateCountLabels.
        /// </summary>
        int nSuccessCount;
        int nFailureCount;

        /// <summary>
        /// Taken with TryEnter at the start of each tick so a tick that finds the previous one
        /// still running returns at once instead of processing the same rows twice.
        /// </summary>
        readonly object objTickLock = new object();

        #endregion

        #region Form Events

        public frmPGFundWithdrawAutoAcceptance()
        {
            InitializeComponent();
            // Timer callbacks run on thread-pool threads; their writes to lvMsgLog and the count
            // labels are marshalled to the UI thread. This turns off the cross-thread call check.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Stops further ticks once the form is closed; a null check is needed because the
            // timer exists only after Initialize.
            this.FormClosed += (s, ev) => { if (tmAutoFW != null) tmAutoFW.Dispose(); };
        }

        private void frmPGFundWithdrawAutoAcceptance_Load(object sender, EventArgs e)
        {
            try
            {
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                Status.Add(1, Color.Green);
                Status.Add(2, Color.Blue);
                Status.Add(3, Color.Red);
                lblSuccessTransCount.Text = "0";
                lblFailureTransCount.Text = "0";

                // With the feature flag "OFF" both buttons stay disabled, so no timer can be
                // started from this form.
                if (FT.GenericBL.PGConfigManager.AUTO_ACCEPTANCE_OF_FUND_WITHDRAWAL == "OFF")
                {
                    AddListItem("Fund Withdrawal Auto Acceptance flag is OFF", 3);
                    btnInitialize.Enabled = false;
                    btnStop.Enabled = false;
                }
                else
                {
                    GetFundWithdrawConfig();
                    // Initialize is enabled only when the cutoff table has at least one row; this
                    // check holds even when the product-wise cutoff flag is off.
                    if (dsFundWithdrawConfig != null && dsFundWithdrawConfig.Tables.Count > 0 && dsFundWithdrawConfig.Tables[0].Rows.Count > 0)
                    {
                        btnInitialize.Enabled = true;
                        btnStop.Enabled = false;
                    }
                    else
                    {
                        AddListItem("Cutoff Time not set for any of the products", 3);
                        btnInitialize.Enabled = false;
                        btnStop.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGFundWithdrawAutoAcceptance.cs", "frmPGFundWithdrawAutoAcceptance_Load", ex.ToString());
                btnInitialize.Enabled = false;
                btnStop.Enabled = false;
            }


        }

        #endregion

        private void AddListItem(string strMessage, int intStatus)
        {
            // When called from a timer thread, the call is re-run on the UI thread through Invoke,
            // which blocks the tick until the item is added.
            if (lvMsgLog.InvokeRequired)
            {
                lvMsgLog.Invoke(new Action<string, int>(AddListItem), strMessage, intStatus);
                return;
            }
            System.Windows.Forms.ListViewItem item = new ListViewItem();
            item.Text = strMessage;
            item.ForeColor = Status[intStatus];
            lvMsgLog.Items.Add(item);
        }

        #region Other Methods

        /// <summary>
        /// To get product wise Fund Withdrawal Config details
        /// </summary>
        public void GetFundWithdrawConfig()
        {
            try
            {
                Database objDB = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING);
                // Replaces the whole DataSet, so cutoff changes in the database are picked up only
                // when this runs again, which in this form is only on Load.
                dsFundWithdrawConfig = objDB.ExecuteDataSet("stp_GetFundWithdrawConfig");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to check application time with withdrawal cut off time
        /// 1 - Application time greater than cutoff time, or product wise cutoff check is OFF
        /// 2 - No Cutoff Time defined in table
        /// 0 - Application time not greater than cutoff time
        /// </summary>
        /// <param name="strProductCode"></param>
        /// <returns></returns>
        private int ValidateCutOffTime(string strProductCode)
        {
            int intResult = 0;
            // Current and cutoff times are both cut down to hours and minutes. Example: cutoff
            // 17:30 at 17:31 gives 1 and the row is accepted; at exactly 17:30 Compare returns 0,
            // so the result stays 0 and the row is left for a later tick.
            if (FT.GenericBL.PGConfigManager.PRODUCTWISE_FUND_WITHDRAWAL_CUTOFF == "ON")
            {
                TimeSpan tsCurTime = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);

                DataView dvProdCutOffConfig = dsFundWithdrawConfig.Tables[0].DefaultView;
                // Single quotes in the product code are doubled so they cannot end the filter
                // literal; a null code filters on an empty id and so finds no row, giving 2.
                dvProdCutOffConfig.RowFilter = "sProductId = '" + (strProductCode ?? string.Empty).Replace("'", "''") + "'";
                if (dvProdCutOffConfig != null && dvProdCutOffConfig.ToTable().Rows.Count > 0)
                {
                    // Only the first matching row is used if a product has more than one.
                    string strCutOffTime = Convert.ToString(dvProdCutOffConfig.ToTable().Rows[0]["dtCutOffTime"]);
                    if (!string.IsNullOrEmpty(strCutOffTime))
                    {
                        DateTime dtFundWIthdConig = Convert.ToDateTime(strCutOffTime);
                        TimeSpan tsCfgTime = new TimeSpan(dtFundWIthdConig.Hour, dtFundWIthdConig.Minute, 0);

                        if (TimeSpan.Compare(tsCurTime, tsCfgTime).Equals(1))
                        {
                            intResult = 1;
                        }
                    }
                    else
                    {
                        intResult = 2;
                    }
                }
                else
                {
                    intResult = 2;
                }
            }
            else
            {
                //if flag OFF then auto acceptance end to end.
                intResult = 1;
            }
            return intResult;
        }
        #endregion

        private void btnInitialize_Click(object sender, EventArgs e)
        {
            lvMsgLog.Items.Clear();
            AddListItem("Fund Withdrawal Auto Acceptance process started", 2);

            nSuccessCount = 0;
            nFailureCount = 0;
            UpdateCountLabels();


            //Instantiate Timer
            if (tmAutoFW != null)
                tmAutoFW.Dispose();
            // With this one-argument constructor the timer passes itself as the callback state.
            // Change starts the first tick after 1000 ms and repeats every configured interval in
            // milliseconds; Convert.ToInt32 throws here if that setting is not a whole number.
            tmAutoFW = new System.Threading.Timer(BeginAutoFundWithdrawal);
            //Start Timer
            tmAutoFW.Change(1000, Convert.ToInt32(PGConfigManager.AUTO_FUND_WITHDRAWAL_TIMER_INTERVAL));

            // Lets the pending repaints of the cleared list and reset labels run before Stop is
            // enabled.
            Application.DoEvents();
            btnStop.Enabled = true;
        }

        private void BeginAutoFundWithdrawal(object objThreadState)
        {
            //Convert Thread state to timer.
            System.Threading.Timer objtimer = (System.Threading.Timer)objThreadState;

            if (!Monitor.TryEnter(objTickLock))
                return;
            try
            {
                DataTable dt = GetPendingTransactions();

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        ProcessTransaction(dr);
                    }
                }

            }
            catch (Exception)
            {

                // The exception is rethrown after finally releases the lock; errors for single
                // rows are caught inside ProcessTransaction, so this path is reached only by
                // failures outside it.
                throw;
            }
            finally
            {
                Monitor.Exit(objTickLock);
            }
        }

        private void UpdateCountLabels()
        {
            // Marshalled for the same reason as AddListItem, since ProcessTransaction calls this
            // from the timer thread after each row.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateCountLabels));
                return;
            }
            lblSuccessTransCount.Text = nSuccessCount.ToString();
            lblFailureTransCount.Text = nFailureCount.ToString();
        }

        /// <summary>
        /// This method is to get the fund withdrawal transactions list which are pending for authorization
        ///     [ In Case of auto, have to fetch txns which are pending on that particular day ]
        /// </summary>
        /// <returns></returns>
        private DataTable GetPendingTransactions()
        {
            clsPGFundAllocation objPGFundAllocation = new clsPGFundAllocation();
            DataTable dtResult = new DataTable();
            try
            {
                // Builds a yyyymmdd number from today's dd-MM-yyyy text; for day 9 of month 12 in
                // year Y this gives ((Y*100)+12)*100+9 = Y*10000+1209. The from and to values are
                // the same day, so only today's requests are fetched.
                string strFromDate = DateTime.Now.ToString("dd-MM-yyyy");
                string strToDate = DateTime.Now.ToString("dd-MM-yyyy");
                int frmdd = Convert.ToInt32(strFromDate.Substring(0, 2));
                int frmmm = Convert.ToInt32(strFromDate.Substring(3, 2));
                int frmyy = Convert.ToInt32(strFromDate.Substring(6, 4));
                int todd = Convert.ToInt32(strToDate.Substring(0, 2));
                int tomm = Convert.ToInt32(strToDate.Substring(3, 2));
                int toyy = Convert.ToInt32(strToDate.Substring(6, 4));
                long lngFromDate = ((frmyy * 100) + frmmm) * 100 + frmdd;
                long lngToDate = ((toyy * 100) + tomm) * 100 + todd;


                // Requests rows with status code "P"; on any exception the error is logged and the
                // empty table created above is returned, so the tick processes nothing.
                dtResult = objPGFundAllocation.GetFundWithdrawalRequests(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, string.Empty,
                                                                    string.Empty, lngFromDate, lngToDate, "P", 1);
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGFundWithdrawAutoAcceptance.cs", "GetPendingTransactions", ex.ToString());
            }
            finally
            {
                objPGFundAllocation = null;
            }
            return dtResult;
        }

        private void ProcessTransaction(DataRow dr)
        {
            string strTxnNo = string.Empty, strClientId = string.Empty, strGrpId = string.Empty, strProdCode = string.Empty,
                  strProdName = string.Empty, strAmount = string.Empty, strLogMessage = string.Empty;

            try
            {
                strTxnNo = Convert.ToString(dr["sTxnRefNo"]).Trim();
                strClientId = Convert.ToString(dr["sClientId"]).Trim();
                strGrpId = Convert.ToString(dr["sGroupId"]).Trim();
                strProdCode = Convert.ToString(dr["ProductCode"]).Trim();
                strProdName = Convert.ToString(dr["Product"]).Trim();
                strAmount = Convert.ToString(dr["nAmount"]).Trim();

                strLogMessage = "User Id - " + strClientId + " :: Group Id - " + strGrpId + " :: Product Name - " + strProdName + " :: Txn Ref No - " + strTxnNo;

                // Result 1 accepts, 2 is counted as a failure, and 0 (cutoff not yet passed) does
                // nothing, leaving the row's status unchanged so it is checked again on a later
                // tick.
                int intResult = ValidateCutOffTime(strProdCode);
                if (intResult == 1)
                {
                    //Uodate in to DB.
                    if (AcceptRequest(strTxnNo, strClientId, strGrpId, "A"))
                    {
                        nSuccessCount++;
                        AddListItem("Transaction updated successfully -> " + strLogMessage, 1);

                        // The acceptance time sent with the message uses the local clock in
                        // dd/MM/yyyy HH:mm:ss form.
                        string strCurTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

                        //Send SMS
                        eBuzzBL.Message.SendFundWithdraw(strClientId, strGrpId, strProdName, strAmount, strCurTime, "Accepted", strTxnNo);
                    }
                    else
                    {
                        nFailureCount++;
                        AddListItem("Error occurred while processing the Transaction -> " + strLogMessage, 3);
                    }
                }
                else if (intResult == 2)
                {
                    nFailureCount++;
                    AddListItem("Product Cutoff Time not set - " + strLogMessage, 3);
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged and listed in red but not added to either counter;
                // if it comes from the message send, the row has already been counted as a
                // success.
                objLogWriter.WriteLog("frmPGFundWithdrawAutoAcceptance.cs", "ProcessTransaction", ex.ToString());
                AddListItem("Error occurred while processing the Transaction ->  " + strLogMessage, 3);
            }
            UpdateCountLabels();
        }


        private bool AcceptRequest(string strTxnNo, string strClientId, string strGroupId, string strStatus)
        {
            try
            {
                // Any exception from the update is caught and logged inside
                // UpdateWithdrawalRequestStatus, which then returns false.
                return UpdateWithdrawalRequestStatus(strTxnNo, strClientId, strStatus);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// This method is to update the fund withdrawal request status.
        /// </summary>
        /// <param name="strTxnRefNo"></param>
        /// <param name="strClienId"></param>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        private bool UpdateWithdrawalRequestStatus(string strTxnRefNo, string strClienId, string strStatus)
        {
            clsPGFundAllocation objPGFundAllocation = new clsPGFundAllocation();
            bool bRetVal = false;
            try
            {
                // Returns whatever the data layer reports; bRetVal stays false when the call
                // throws.
                bRetVal = objPGFundAllocation.UpdateFundWithdrawalStatus(FT.GenericBL.GenericConfigManager.PG_CONN_STRING, strClienId, strTxnRefNo, strStatus, 1);
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGFundWithdrawAutoAcceptance.cs", "UpdateWithdrawalRequestStatus", ex.ToString());
            }
            return bRetVal;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {

            // Disposing ends future ticks only; a tick already running finishes its rows, and the
            // Initialize and Stop buttons keep their enabled state.
            tmAutoFW.Dispose();
            AddListItem("Fund Withdrawal Auto Acceptance process stopped", 2);
        }

    }
}
