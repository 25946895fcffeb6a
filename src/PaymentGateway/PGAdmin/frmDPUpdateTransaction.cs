/*
 * Windows Forms screen that lists incomplete DP hold and release transactions and lets an operator
 * complete, ignore or roll back the rows ticked in the grid. View checks the dates and calls
 * GetTransactionLog, which runs the listing procedure and copies its rows into dtTransactionLog,
 * the table the grid shows and each action handler walks. Complete and Rollback rebuild
 * strAuthConn for each row from manager settings, then call the helper methods, which write
 * holding updates, bank responses, manager messages and log entries through RunQuery and
 * FetchTable. iNoOfUsers and iFailedCount are reset per action and decide whether success is
 * reported and the list reloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GenericDBManipulation;

namespace PaymentGateway.PGAdmin
{
    public class frmDPUpdateTransaction : Form
    {
        clsDPResponse objDPResponse = new clsDPResponse();
        /// <summary>
        /// Picks the listing query in GetTransactionLog: 0 filters by the picked dates and 1 lists
        /// everything. SelectOption and the Load handler keep it in step with the radio buttons.
        /// GetTransactionLog also has a branch for 2, which passes the dates with 'T' in place of
        /// 'N'.
        /// </summary>
        private int intGenerateAllFlag = 0;

        /// <summary>
        /// Connection string for the per-manager database, rebuilt for each selected row by
        /// btnCompleteTrans_Click and btnRollbackTrans_Click. InsertDPHoldResponse,
        /// InsertDPReleaseReponse, SendResponseToManager and ProcessBankRequest read it, so they
        /// see the row currently being processed. Before either handler has run it is an empty
        /// string.
        /// </summary>
        private String strAuthConn = "";

        /// <summary>
        /// Read and parsed once, when the form is constructed; a non-numeric setting makes
        /// Convert.ToInt32 throw from the constructor. SendResponseToManager declares a parameter
        /// with the same name, so inside that method the caller's value is used and not this field.
        /// </summary>
        int intDPMessageCode = Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_DPDeAllocationMsgCode);
        /// <summary>
        /// Connection string for the DP gateway database; every RunQuery call in this form and the
        /// manager-details lookup in SendResponseToManager run against it.
        /// </summary>
        String strDPConnection = FT.GenericBL.GenericConfigManager.DPGATEWAY_CONN_STRING;

        /// <summary>
        /// Created in the Load handler with the configured log path, and used by most catch blocks.
        /// UpdateDPResponseStatus, ProcessBankRequest and CheckHoldingViewResponse write through
        /// the static LogWriter.WriteLog with a "DP" category instead.
        /// </summary>
        private LogWriter objLogWriter;
        /// <summary>
        /// Holds the raw procedure result as Tables[0]. GetTransactionLog then appends
        /// dtTransactionLog, which becomes Tables[1], the table the grid binds to.
        /// </summary>
        private DataSet dsTransactionLog;
        /// <summary>
        /// Scratch row reused while result rows are copied; it is set back to null after each
        /// Rows.Add.
        /// </summary>
        private DataRow drTransactionLog;
        /// <summary>
        /// Display table behind the grid. Column 0 is the boolean Select flag, read by index in
        /// SelectCheckBoxes, ValidateTrans and all three action handlers. The action handlers read
        /// the other columns by name. Every GetTransactionLog call replaces it with a new instance.
        /// </summary>
        public DataTable dtTransactionLog;
        /// <summary>
        /// When this setting is "ON", the code that checks it uses DPClientId in place of the
        /// beneficiary id in failure log entries and manager requests, and the grid hides
        /// DPBeneficiaryId. Any other value uses the beneficiary id and hides DPClientId.
        /// </summary>
        String strDPView = FT.GenericBL.PGConfigManager.PG_DPReportView;

        /// <summary>
        /// Return code shared by the FetchTable calls in the Complete and Rollback handlers; it is
        /// reset to 0 before each row.
        /// </summary>
        private int intRetVal = 0;
        /// <summary>
        /// Number of ticked rows the current action has processed, compared with iFailedCount once
        /// the loop ends.
        /// </summary>
        private int iNoOfUsers;
        /// <summary>
        /// Failures counted by the action handlers and by the helpers they call. One row can add
        /// more than one: for example, a failed bank-response insert and a failed manager lookup
        /// for the same holding both count.
        /// </summary>
        private int iFailedCount;

        /// <summary>
        /// Supplies connDPAdmin, the connection used for the listing, bank-list and DP-details
        /// queries, and daDPAdmin, the slot each of those adapters is stored in before Fill.
        /// </summary>
        frmMain Main = new frmMain();
        /// <summary>
        /// Procedure text for the FetchTable calls in Complete and Rollback; GetTransactionLog also
        /// stores its listing query here.
        /// </summary>
        String strQuery = "";
        /// <summary>
        /// Error text from FetchTable. Whether it is empty later decides between the
        /// unmapped-account message and the database-error message.
        /// </summary>
        String strErrMsg = "";

        String strFromDate = "";
        String strToDate = "";
        /// <summary>
        /// Scrip name of the row an action is processing. The helpers read this field, not a
        /// parameter, when they write log entries, so it must be set before they are called.
        /// </summary>
        String strScripName = "";

        /// <summary>
        /// Write-queue path from the current row's manager settings. An empty value makes Complete
        /// and Rollback log a failure for that row and move on to the next one.
        /// </summary>
        String PGWriteQueuePath = "";
        private DataFetcher dfDPResp;
        /// <summary>
        /// The helper methods call CloseConnection on this fetcher after each RunQuery, and again
        /// in their finally blocks when IsConnected is true. RunQuery itself opens and disposes its
        /// own SqlConnection.
        /// </summary>
        private GenericDBManipulation.DataFetcher dfDPResp1 = new GenericDBManipulation.DataFetcher(FT.GenericBL.GenericConfigManager.DPGATEWAY_CONN_STRING);

        /// <summary>
        /// Designer container released in Dispose; InitializeComponent never assigns it, so it
        /// stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblUptoDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.RadioButton rdbtnByDate;
        private System.Windows.Forms.RadioButton rdbtnAll;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DataGridView dtgrdTransactionLog;
        private System.Windows.Forms.Button btnCompleteTrans;
        private System.Windows.Forms.CheckBox chkAllUsers;
        private System.Windows.Forms.Label lblTransType;
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.ComboBox cmbTransType;
        private System.Windows.Forms.Button btnIgnoreTrans;
        private System.Windows.Forms.Button btnRollbackTrans;
        private System.Windows.Forms.Label lblNote;

        /// <summary>
        /// Builds the controls only; the Load handler does the setup that needs data.
        /// </summary>
        public frmDPUpdateTransaction()
        {
            InitializeComponent();
        }

        private void frmDPUpdateTransaction_Load(object sender, EventArgs e)
        {
            try
            {
                lblNote.Text = "*Note:Please verify with the bank before updating any transaction";
                // The action buttons stay disabled until View has loaded a list to act on.
                btnCompleteTrans.Enabled = false;
                btnIgnoreTrans.Enabled = false;
                btnRollbackTrans.Enabled = false;
                // Created before the other steps so they and the other handlers can log through
                // it.
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);


                // The designer checks rdbtnByDate, so All is normally unchecked here. This repeats
                // SelectOption's All branch for the case where All starts checked.
                if (rdbtnAll.Checked)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;

                }

                // Loads the DP combo before any query, because GetTransactionLog reads
                // cmbBank.SelectedValue.
                FillBankDetails();

                // Selecting the first item raises cmbTransType_SelectedIndexChanged, which sets
                // the rollback button's visibility for the initial type.
                cmbTransType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Any failure here, including the bank-list query, is only logged; the form still
                // opens.
                objLogWriter.WriteLog("frmDPTransactionLog", "frmDPTransactionLog_Load", ex.ToString());
            }
        }

        /// <summary>
        /// Switches between listing everything and listing by date. Both radio buttons call it from
        /// CheckedChanged, and changing a radio group raises that event on both buttons. For that
        /// reason it reads the Checked state of the controls and not the sender.
        /// </summary>
        private void SelectOption()
        {

            try
            {


                if (rdbtnAll.Checked)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;
                }
                else if (rdbtnByDate.Checked)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;
                    // In date mode the pickers feed @FromDate and @ToDate of the listing query.
                    intGenerateAllFlag = 0;
                    dpFromDate.CustomFormat = "dd-MMM-yyyy ";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
                   
                }


            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog", "SelectOption", ex.ToString());
            }

        }

        private void rdbtnAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog", "rdbtnAll_CheckedChanged", ex.Message.ToString());
            }

        }

        private void rdbtnByDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog", "rdbtnAll_CheckedChanged", ex.ToString());
            }
        }



        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Enabled before validation; GetTransactionLog disables them again when the query
                // returns no rows.
                btnCompleteTrans.Enabled = true;
                btnIgnoreTrans.Enabled = true;
                btnRollbackTrans.Enabled = true;
                // Each date is formatted as "dd-MMM-yyyy" and parsed back, which drops the time of
                // day so the checks compare calendar days only. A picker value of this afternoon
                // becomes today at midnight, so it does not count as later than startDate.
                DateTime startDate = Convert.ToDateTime(DateTime.Now.ToString("dd-MMM-yyyy"));
                DateTime startfDate = Convert.ToDateTime(dpFromDate.Value.ToString("dd-MMM-yyyy"));
                DateTime endDate = Convert.ToDateTime(dpUptoDate.Value.ToString("dd-MMM-yyyy"));

                // The range checks apply only in date mode. In All mode the picker values are
                // still formatted below, but the listing text does not use them.
                if (rdbtnByDate.Checked)
                {
                    // DateTime.Compare returns 1 when the first value is later. The checks run in
                    // order: from after today, then from after to, then to after today. Each one
                    // resets both pickers to today and stops without querying; a from date of
                    // tomorrow fails the first check even when to is later still.
                    if (DateTime.Compare(startfDate,startDate) == 1)
                    {
                        System.Windows.Forms.MessageBox.Show("From Date should not be greater than Current Date", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dpFromDate.Value = startDate;
                        dpUptoDate.Value = startDate;
                        return;
                    }
                    else if (startfDate > endDate)
                    {
                        System.Windows.Forms.MessageBox.Show("From Date should not be greater than To Date", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dpFromDate.Value = startDate;
                        dpUptoDate.Value = startDate;
                        return;
                    }
                    else if (DateTime.Compare(endDate, startDate) == 1)
                    {
                        System.Windows.Forms.MessageBox.Show("To Date should not be greater than Current Date", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dpFromDate.Value = startDate;
                        dpUptoDate.Value = startDate;
                        return;
                    }
                }

                // Formatted with the time of day, month first, a 12-hour clock and an AM/PM
                // marker. The invariant culture keeps the text independent of the machine's
                // regional settings.
                strFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                strToDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

                GetTransactionLog();
            }
            catch (Exception ex)
            {
                // A failed load logs the exception, clears the grid and tells the user; the action
                // buttons enabled above stay enabled.
                objLogWriter.WriteLog("frmDPTransactionLog", "btnView_Click", ex.ToString());
                dtgrdTransactionLog.DataSource = null;
                MessageBox.Show("Unable to retrieve the transactions", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GetTransactionLog()
        {
            string strTransType = string.Empty;
            
            // Maps the type combo to the one-letter code sent as @TransType; any other selection
            // leaves it empty.
            if (cmbTransType.SelectedItem == "HOLD")
            {
                strTransType = "H";
            }
            else if (cmbTransType.SelectedItem == "RELEASE")
            {
                strTransType = "R";
            }
            // Chooses the procedure text from intGenerateAllFlag. The third argument is 'N' for
            // flags 0 and 1 and 'T' for flag 2.
            if (intGenerateAllFlag == 0)
            {

                strQuery = "Exec stp_GetDPIncompleteTransactions @FromDate, @ToDate,'N', @TransType, @DPBankId, @UserId";

            }
            else if (intGenerateAllFlag == 1)
            {
                // All mode passes empty literals for the dates. The @FromDate and @ToDate
                // parameters are still added below, but this text does not refer to them.
                strQuery = "Exec stp_GetDPIncompleteTransactions '', '','N', @TransType, @DPBankId, @UserId";
            }
            else if (intGenerateAllFlag == 2)
            {
                strQuery = "Exec stp_GetDPIncompleteTransactions @FromDate, @ToDate,'T', @TransType, @DPBankId, @UserId";
            }


            dsTransactionLog = new DataSet();
            dtTransactionLog = new DataTable("TransactionLog");
            
            // Runs on frmMain's connDPAdmin. Fill opens that connection if it is closed and closes
            // it again afterwards.
            SqlDataAdapter daTransactionLog = new SqlDataAdapter(strQuery, Main.connDPAdmin);
            daTransactionLog.SelectCommand.Parameters.AddWithValue("@FromDate", strFromDate);
            daTransactionLog.SelectCommand.Parameters.AddWithValue("@ToDate", strToDate);
            daTransactionLog.SelectCommand.Parameters.AddWithValue("@TransType", strTransType);
            // A leading space is put in front of both the bank id and the trimmed user id before
            // they are sent. cmbBank.SelectedValue must be set: a null value throws here, and
            // btnView_Click then reports the load as failed.
            daTransactionLog.SelectCommand.Parameters.AddWithValue("@DPBankId", " " + cmbBank.SelectedValue.ToString());
            daTransactionLog.SelectCommand.Parameters.AddWithValue("@UserId", " " + txtUserId.Text.Trim());
            // Stored on Main before Fill and disposed right after, so once this returns
            // Main.daDPAdmin refers to a disposed adapter.
            Main.daDPAdmin = daTransactionLog;
            Main.daDPAdmin.Fill(dsTransactionLog);
            Main.daDPAdmin.Dispose();

            // Builds the display table column by column. The order matters for column 0, the
            // Select flag that other code reads by index.
            dtTransactionLog.Columns.Add(new DataColumn("Select", typeof(bool)));
            dtTransactionLog.Columns.Add(new DataColumn("Transaction Type", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("User Id", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Group Id", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Scrip Name", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("ISIN No", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Qty", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Status", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Bank Response", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Transaction DateTime", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("TxnRefNo", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("User Code", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("DPBeneficiaryId", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("DPClientId", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("DPName", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Broker Id", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Exchange", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Manager IP", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("Date Time", typeof(string)));
            dtTransactionLog.Columns.Add(new DataColumn("DPBeneficiaryIdVal", typeof(string)));
            

            if (dsTransactionLog.Tables[0].Rows.Count > 0)
            {
                // Copies each result row into the display table under the display column names,
                // with every row starting unticked.
                for (int i = 0; i < dsTransactionLog.Tables[0].Rows.Count; i++)
                {
                    drTransactionLog = dtTransactionLog.NewRow();
                    drTransactionLog[0] = false;
                    drTransactionLog["Transaction Type"] = dsTransactionLog.Tables[0].Rows[i]["TransType"];
                    drTransactionLog["User Id"] = dsTransactionLog.Tables[0].Rows[i]["sUserId"];
                    drTransactionLog["Group Id"] = dsTransactionLog.Tables[0].Rows[i]["sGroupId"];
                    drTransactionLog["Scrip Name"] = dsTransactionLog.Tables[0].Rows[i]["sScripname"];
                    drTransactionLog["ISIN No"] = dsTransactionLog.Tables[0].Rows[i]["sISINNo"];
                    drTransactionLog["Qty"] = dsTransactionLog.Tables[0].Rows[i]["nQuantity"];
                    drTransactionLog["Status"] = dsTransactionLog.Tables[0].Rows[i]["sStatus"];
                    drTransactionLog["Bank Response"] = dsTransactionLog.Tables[0].Rows[i]["sDescription"];
                    // Transaction DateTime and Date Time both come from dtDateTime; the grid hides
                    // the first and shows the second.
                    drTransactionLog["Transaction DateTime"] = dsTransactionLog.Tables[0].Rows[i]["dtDateTime"];
                    drTransactionLog["TxnRefNo"] = dsTransactionLog.Tables[0].Rows[i]["sDPTxnRefNo"];
                    drTransactionLog["User Code"] = dsTransactionLog.Tables[0].Rows[i]["sDealerCode"];
                    // DPBeneficiaryId is filled from sDPClientBeneficiaryId for display. The
                    // hidden DPBeneficiaryIdVal is filled from sDPBeneficiaryId, and the action
                    // handlers read that one.
                    drTransactionLog["DPBeneficiaryId"] = dsTransactionLog.Tables[0].Rows[i]["sDPClientBeneficiaryId"];
                    drTransactionLog["DPClientId"] = dsTransactionLog.Tables[0].Rows[i]["sDPClientId"];
                    drTransactionLog["DPName"] = dsTransactionLog.Tables[0].Rows[i]["sDPBankId"];
                    drTransactionLog["Broker Id"] = dsTransactionLog.Tables[0].Rows[i]["sBrokerId"];
                    drTransactionLog["Exchange"] = dsTransactionLog.Tables[0].Rows[i]["sExchange"];
                    // Manager IP carries sManagerId; the Complete and Rollback handlers pass it to
                    // the manager-settings lookup.
                    drTransactionLog["Manager IP"] = dsTransactionLog.Tables[0].Rows[i]["sManagerId"];
                    drTransactionLog["Date Time"] = dsTransactionLog.Tables[0].Rows[i]["dtDateTime"];
                    
                    drTransactionLog["DPBeneficiaryIdVal"] = dsTransactionLog.Tables[0].Rows[i]["sDPBeneficiaryId"];

                    dtTransactionLog.Rows.Add(drTransactionLog);
                    drTransactionLog = null;
                }

                
                
               
            }

            else
            {
                // With no rows the buttons are disabled again, but the empty table is still bound
                // below, so the grid is cleared.
                System.Windows.Forms.MessageBox.Show("No records found", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               
                btnCompleteTrans.Enabled = false;
                btnIgnoreTrans.Enabled = false;
                btnRollbackTrans.Enabled = false;
                
            }

            // Adding the table makes it Tables[1], next to the raw result, and the grid binds to
            // its DefaultView.
            dsTransactionLog.Tables.Add(dtTransactionLog);
            dtgrdTransactionLog.DataSource = dsTransactionLog.Tables[1].DefaultView;
           
                // These column settings must come after binding, because the grid generates its
                // columns from the bound table. Select is left editable so the user can tick rows.
                dtgrdTransactionLog.Columns["Transaction Type"].ReadOnly = true;
                dtgrdTransactionLog.Columns["User Id"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Group Id"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Scrip Name"].ReadOnly = true;
                dtgrdTransactionLog.Columns["ISIN No"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Qty"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Status"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Bank Response"].ReadOnly = true;
                // Hidden columns still hold values the action handlers read from dtTransactionLog,
                // such as TxnRefNo, Broker Id, Exchange and DPBeneficiaryIdVal.
                dtgrdTransactionLog.Columns["Transaction DateTime"].Visible = false;
                dtgrdTransactionLog.Columns["TxnRefNo"].Visible = false;
                dtgrdTransactionLog.Columns["User Code"].Visible = false;
                dtgrdTransactionLog.Columns["Group Id"].Visible = false;
                if (strDPView == "ON")
                {
                    dtgrdTransactionLog.Columns["DPBeneficiaryId"].Visible = false;
                }
                else
                {
                    dtgrdTransactionLog.Columns["DPClientId"].Visible = false;
                }
                dtgrdTransactionLog.Columns["DPName"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Broker Id"].Visible = false;
                dtgrdTransactionLog.Columns["Exchange"].Visible = false;
                dtgrdTransactionLog.Columns["Manager IP"].ReadOnly = true;
                dtgrdTransactionLog.Columns["Date Time"].ReadOnly = true;
                dtgrdTransactionLog.Columns["DPBeneficiaryIdVal"].Visible = false;
                

        }

        private void chkAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Acts only when the grid has rows. Otherwise any change to the box, including
                // unticking it, shows the no-records warning.
                if (dtgrdTransactionLog.Rows.Count > 0)
                {
                    if (chkAllUsers.Checked)
                    {
                        // Rebinds the grid to the same dtTransactionLog instance after every
                        // Select flag has been set.
                        dtgrdTransactionLog.DataSource = SelectCheckBoxes(0, true);
                    }
                    else
                    {
                        dtgrdTransactionLog.DataSource = SelectCheckBoxes(0,false);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No records to select", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog", "chkAllUsers_CheckedChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Sets the column at index iRowToCheck to bCheck in every row of dtTransactionLog; the
        /// only caller passes 0, the Select column. Rows changed before an exception keep their new
        /// value, and the table is returned whether or not the loop finished.
        /// </summary>
        private DataTable SelectCheckBoxes(int iRowToCheck,bool bCheck)
        {

            try
            {
                int i = 0;
                foreach (DataRow drBillDetails in dtTransactionLog.Rows)
                {
                    drBillDetails[iRowToCheck] = bCheck;
                    i++;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPTransactionLog", "SelectCheckBoxes", ex.ToString());
            }

            return dtTransactionLog;

        }

        #region InsertDPHoldResponse

        /// <summary>
        /// Applies a hold result to the holding view and reports it. It first looks up the user and
        /// group for objDPResponse.ClientId on strAuthConn and copies them onto objDPResponse.
        /// Nothing more happens unless that lookup returns a row and strRecordsPresent is "Y". A
        /// holding with Status true gets a holding update, a success bank response, a manager
        /// allocation message and a success entry. A holding with Status false only gets a failure
        /// bank response.
        /// </summary>
        public void InsertDPHoldResponse(clsDPResponse objDPResponse, DataTable dtHoldings, string strRecordsPresent)
        {
            try
            {

                string strQueryTmp = "";
                int iRetValTmp = 0;
                string strErrMsgTmp = "";

                string strUserIdTmp = "";

                // Looks up by client id and passes empty strings for the other two arguments. The
                // Complete handler uses the same procedure the other way round, with the client id
                // empty and user and group filled.
                strQueryTmp = "Exec stp_GetODINDPGatewayDetails @p0, '', ''";
                DataTable dtDPDetailsTmp = FetchTable(strAuthConn, strQueryTmp, ref iRetValTmp, ref strErrMsgTmp, objDPResponse.ClientId);
                if (iRetValTmp == 0)
                {
                    if ((dtDPDetailsTmp != null) && (dtDPDetailsTmp.Rows.Count > 0))
                    {
                        strUserIdTmp = dtDPDetailsTmp.Rows[0]["sClientId"].ToString().Trim();
                        objDPResponse.UserId = strUserIdTmp;

                        string strGroupId = dtDPDetailsTmp.Rows[0]["sGroupId"].ToString().Trim();
                        objDPResponse.GroupId = strGroupId;

                        if (strRecordsPresent == "Y")
                        {
                            for (int idr = 0; idr < dtHoldings.Rows.Count; idr++)
                            {

                                if (Convert.ToBoolean(dtHoldings.Rows[idr]["Status"]))
                                {
                                    strQueryTmp = "Exec stp_UpdateHoldingView @p0, @p1, @p2, ";
                                    strQueryTmp = strQueryTmp + "@p3, @p4, @p5, ";
                                    strQueryTmp = strQueryTmp + "@p6 ";

                                    iRetValTmp = 0;
                                    strErrMsgTmp = "";

                                    // QtyReceived is passed as it stands; unlike the release path,
                                    // its sign is never changed.
                                    RunQuery(strDPConnection, strQueryTmp, ref iRetValTmp, ref strErrMsgTmp, strUserIdTmp, strGroupId, objDPResponse.DPBankId.Trim(), objDPResponse.ClientId, objDPResponse.DPBenificiaryId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), dtHoldings.Rows[idr]["QtyReceived"]);
                                    dfDPResp1.CloseConnection();
                                    // A failed holding update logs a failure, counts it and
                                    // returns at once, so later holdings in dtHoldings are not
                                    // processed. The finally block still runs.
                                    if (iRetValTmp != 0)
                                    {
                                        strErrMsgTmp = "Error occured while updating Holding View";
                                        if (strDPView == "ON")
                                        {
                                            InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"].ToString().Trim()), objDPResponse.DPClientId, strErrMsgTmp, "F", "HOLD", objDPResponse.DPBankId);
                                        }
                                        else
                                        {
                                            InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"].ToString().Trim()), objDPResponse.DPBenificiaryId, strErrMsgTmp, "F", "HOLD", objDPResponse.DPBankId);
                                        }
                                        iFailedCount++;
                                        return;
                                    }


                                    // InsertDPBankResponse returns false only when it throws. A
                                    // procedure error is logged and counted inside it but still
                                    // returns true, so the manager message is sent in that case
                                    // too.
                                    bool bReponseSuccess = InsertDPBankResponse("", strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse, 0, "HOLD RESPONSE SUCCESS", "HOLD");
                                    // The config value is parsed for every holding; a non-numeric
                                    // setting throws and lands in the catch below.
                                    int intHoldSetVal = Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_DPAllocationMsgCode);

                                    bool bResponseManagerSuccess = false;

                                    if (bReponseSuccess)
                                    {
                                        bResponseManagerSuccess = SendResponseToManager(intHoldSetVal, strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse, "HOLD RESPONSE SUCCESS", "HOLD");
                                    }

                                    // The success entry is written only after the manager message.
                                    // SendResponseToManager also returns true when it found no
                                    // manager row and sent nothing.
                                    if (bResponseManagerSuccess)
                                    {
                                        InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse.DPBenificiaryId, "Transaction updated successfully", "S", "HOLD", objDPResponse.DPBankId);
                                    }

                                }
                                else
                                {
                                    // A holding the bank marked as failed gets response code 1,
                                    // with no holding update and no manager message.
                                    InsertDPBankResponse("", strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse, 1, "HOLD RESPONSE FAILURE", "HOLD");
                                }

                            }
                        }
                    }
                }
                else
                {
                    objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertDPHoldResponse", strErrMsgTmp);
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertDPHoldResponse ", ex.Message);
            }
            finally
            {
                if(dfDPResp1 != null)
                {
                    if (dfDPResp1.IsConnected)
                    {
                        dfDPResp1.CloseConnection();
                    }
                }
            }
        }

        #endregion

        #region InsertDPReleaseReponse

        /// <summary>
        /// Release counterpart of InsertDPHoldResponse, with the same lookup, holding update and
        /// early return on failure. It differs in the sign of the quantity sent to the holding view
        /// and sends no manager message. Once the bank response is recorded it marks the response
        /// status "Y" through UpdateDPResponseStatus. Holdings with Status false are skipped
        /// without any record.
        /// </summary>
        private void InsertDPReleaseReponse(clsDPResponse objDPResponse, DataTable dtHoldings, string strRecordsPresent)
        {
            string strQueryTmp = "";
            int iRetValTmp = 0;
            string strErrMsgTmp = "";

            string strUserIdTmp = "";

            try
            {

                strQueryTmp = "Exec stp_GetODINDPGatewayDetails @p0, '', ''";
                DataTable dtDPDetailsTmp = FetchTable(strAuthConn, strQueryTmp, ref iRetValTmp, ref strErrMsgTmp, objDPResponse.ClientId);
                if (iRetValTmp == 0)
                {
                    if ((dtDPDetailsTmp != null) && (dtDPDetailsTmp.Rows.Count > 0))
                    {
                        strUserIdTmp = dtDPDetailsTmp.Rows[0]["sClientId"].ToString().Trim();
                        objDPResponse.UserId = strUserIdTmp;

                        string strGroupId = dtDPDetailsTmp.Rows[0]["sGroupId"].ToString().Trim();
                        objDPResponse.GroupId = strGroupId;

                        if (strRecordsPresent == "Y")
                        {
                            for (int idr = 0; idr < dtHoldings.Rows.Count; idr++)
                            {

                                if (Convert.ToBoolean(dtHoldings.Rows[idr]["Status"]))
                                {
                                    strQueryTmp = "Exec stp_UpdateHoldingView @p0, @p1, @p2, ";
                                    strQueryTmp = strQueryTmp + "@p3, @p4, @p5, ";
                                    strQueryTmp = strQueryTmp + "@p6 ";

                                    iRetValTmp = 0;
                                    strErrMsgTmp = "";

                                    // As in AllDPResponse, a release adds to the holdings for PNB
                                    // and deducts from them for every other DP.
                                    int iQtyTmp = Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]);
                                    if (objDPResponse.DPBankId.Trim() != "PNB")
                                    {
                                        iQtyTmp = -1 * iQtyTmp;
                                    }
                                    // For example, a QtyReceived of 50 reaches the holding view as
                                    // 50 for the bank id excepted above and as -50 for any other
                                    // bank.
                                    RunQuery(strDPConnection, strQueryTmp, ref iRetValTmp, ref strErrMsgTmp, strUserIdTmp, strGroupId, objDPResponse.DPBankId.Trim(), objDPResponse.ClientId, objDPResponse.DPBenificiaryId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), iQtyTmp);
                                    dfDPResp1.CloseConnection();
                                    // As in the hold path, a failed update stops the loop for the
                                    // remaining holdings.
                                    if (iRetValTmp != 0)
                                    {
                                        strErrMsgTmp = "Error occured while updating Holding View";
                                        if (strDPView == "ON")
                                        {
                                            InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"].ToString().Trim()), objDPResponse.DPClientId, strErrMsgTmp, "F", "RELEASE", objDPResponse.DPBankId);
                                        }
                                        else
                                        {
                                            InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"].ToString().Trim()), objDPResponse.DPBenificiaryId, strErrMsgTmp, "F", "RELEASE", objDPResponse.DPBankId);
                                        }
                                        iFailedCount++;
                                        return;
                                    }

                                    // UpdateDPResponseStatus runs unless InsertDPBankResponse
                                    // threw, because that is the only case in which it returns
                                    // false.
                                    if (InsertDPBankResponse("", strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse, 0, "RELEASE RESPONSE SUCCESS", "RELEASE"))
                                    {
                                        UpdateDPResponseStatus(strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString(), objDPResponse.TransactionReferenceNo, "Y");
                                    }

                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertDPHoldResponse ", ex.Message);
            }
            finally
            {
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                {
                    dfDPResp1.CloseConnection();
                }
            }
        }

        #endregion

        #region InsertDPBankResponse

        public bool InsertDPBankResponse(string strAppId, string strUserId, string strGroupId, string strISINNo, int intQuantity, clsDPResponse objDPResponse, int intResponseCode, string strResponseMsg, string strTranType)
        {
            bool bSuccess = true;
            try
            {
                string strQueryTmp = "";
                int iRetVal = 0;
                string strErrMsg = "";

                strQueryTmp = "Exec stp_InsertDPBankResponse @p0, @p1, ";
                strQueryTmp = strQueryTmp + "@p2, @p3, @p4, ";
                strQueryTmp = strQueryTmp + "@p5, @p6, ";
                strQueryTmp = strQueryTmp + "@p7, @p8, ";
                strQueryTmp = strQueryTmp + "@p9, @p10, ";
                strQueryTmp = strQueryTmp + "@p11, @p12, @p13 ";

                // MessageValue is sent as text; every caller in this form passes an empty
                // strAppId.
                RunQuery(strDPConnection, strQueryTmp, ref iRetVal, ref strErrMsg, strAppId, Convert.ToString(objDPResponse.MessageValue),
                    objDPResponse.TransactionReferenceNo, strUserId, strGroupId,
                    objDPResponse.Exchange, objDPResponse.DPBankId,
                    objDPResponse.ClientId, objDPResponse.DPBenificiaryId,
                    strISINNo, intQuantity,
                    objDPResponse.BankRefNo, intResponseCode, strResponseMsg);
                dfDPResp1.CloseConnection();
                if (iRetVal != 0)
                {
                    strErrMsg = "Failed to update record in database"; 
                    if (strDPView == "ON")
                    {
                        InsertErrorMsg(strUserId, strGroupId, strScripName, strISINNo, intQuantity, objDPResponse.DPClientId, strErrMsg, "F", strTranType, objDPResponse.DPBankId);
                    }
                    else
                    {
                        InsertErrorMsg(strUserId, strGroupId, strScripName, strISINNo, intQuantity, objDPResponse.DPBenificiaryId, strErrMsg, "F", strTranType, objDPResponse.DPBankId);
                    }
                    iFailedCount++;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
                objLogWriter.WriteLog("AllDPResponse.cs", "InsertDPBankResponse", ex.ToString());
            }
            finally
            {
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                {
                    dfDPResp1.CloseConnection();
                }
            }
            return bSuccess;
        }


        #endregion

        #region SendResponseToManager

        /// <summary>
        /// Finds the manager id and dealer code for the transaction reference and ISIN in the
        /// gateway database. It then has clsDPOMSRequest send a message using intDPMessageCode, the
        /// parameter and not the field. With no matching row nothing is sent and true is returned.
        /// A lookup error logs a failure and counts it, but also returns true; only an exception
        /// returns false.
        /// </summary>
        public bool SendResponseToManager(int intDPMessageCode, string strUserId, string strGroupId, string strISINNo, int intQuantity, clsDPResponse objDPResponse, string strResponseMsg, string strTranType)
        {
            bool bSuccess = true;
            try
            {
                string sqlQuery = "";
                int iRetVal = 0;
                string strErrorMsg = "";

                sqlQuery = "Exec stp_GetDPOMSDetails @p0, @p1 ";
                DataTable dtDPDetailsTmp = FetchTable(strDPConnection, sqlQuery, ref iRetVal, ref strErrorMsg, objDPResponse.TransactionReferenceNo, strISINNo);
                dfDPResp1.CloseConnection();
                if (iRetVal == 0)
                {
                    // dtDPDetailsTmp cannot be null here, because FetchTable returns an empty
                    // table rather than null.
                    if (dtDPDetailsTmp.Rows.Count > 0)
                    {
                        string strManagerIP = dtDPDetailsTmp.Rows[0]["sManagerId"].ToString();
                        string strDealerCode = dtDPDetailsTmp.Rows[0]["sDealerCode"].ToString();

                        clsDPOMSRequest objDPAlloc = new clsDPOMSRequest();
                        // The two calls differ only in the DP account they pass: DPClientId when
                        // strDPView is "ON", the beneficiary id otherwise.
                        if (strDPView == "ON")
                        {
                            objDPAlloc.DPAllocDeallocRequest(strManagerIP, strAuthConn, strDPConnection, strUserId, strGroupId, objDPResponse.Exchange, objDPResponse.DPBankId, strISINNo, objDPResponse.DPClientId, intQuantity, 0, strDealerCode, 0, 0, intDPMessageCode, strResponseMsg, objDPResponse.TransactionReferenceNo, "", "");
                        }
                        else
                        {
                            objDPAlloc.DPAllocDeallocRequest(strManagerIP, strAuthConn, strDPConnection, strUserId, strGroupId, objDPResponse.Exchange, objDPResponse.DPBankId, strISINNo, objDPResponse.DPBenificiaryId, intQuantity, 0, strDealerCode, 0, 0, intDPMessageCode, strResponseMsg, objDPResponse.TransactionReferenceNo, "", "");
                        }

                    }
                }
                else
                {
                    strErrorMsg = "Error occured while sending response to manager";
                    if (strDPView == "ON")
                    {
                        InsertErrorMsg(strUserId, strGroupId, strScripName, strISINNo, intQuantity, objDPResponse.DPClientId, strErrorMsg, "F", strTranType, objDPResponse.DPBankId);
                    }
                    else
                    {
                        InsertErrorMsg(strUserId, strGroupId, strScripName, strISINNo, intQuantity, objDPResponse.DPBenificiaryId, strErrorMsg, "F", strTranType, objDPResponse.DPBankId);
                    }
                    iFailedCount++;
                }
                
            }
            catch (Exception ex)
            {
                bSuccess = false;
                objLogWriter.WriteLog("AllDPResponse.cs", "SendHoldResponseToManager", ex.ToString());
            }
            finally
            {
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                {
                    dfDPResp1.CloseConnection();
                }
            }
            return bSuccess;
        }

        #endregion

        public void InsertErrorMsg(string sUserId, string sGroupId, string sScripName, string sISINNo, int nQuantity, string sDPBeneficiaryId, string strError, string strStatus, string strTrnType, string strDPBank)
        {
            try
            {
                string sqlQuery = "";
                int iRetVal = 0;
                string sErrorMsg = "";

                char chrTrnType = ' ';
                if (strTrnType.Trim() == "HOLD")
                {
                    chrTrnType = 'H';
                }
                else if(strTrnType.Trim() == "RELEASE")
                {
                    chrTrnType = 'R';
                }

                sqlQuery = "Exec stp_DPInsertTransactionUpdateLog @p0, @p1, ";
                sqlQuery = sqlQuery + "@p2, @p3, @p4,";
                sqlQuery = sqlQuery + "@p5, @p6, @p7, @p8,@p9";
                RunQuery(strDPConnection, sqlQuery, ref iRetVal, ref sErrorMsg, sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPBeneficiaryId, strError, strStatus, chrTrnType.ToString(), strDPBank);
                dfDPResp1.CloseConnection();
                if (iRetVal != 0)
                {
                    objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertErrorMsg", sErrorMsg);
                }
               
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertErrorMsg", ex.ToString());
            }
            finally
            {
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                {
                    dfDPResp1.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Escape (character 27) closes the form. The form sees key presses before its controls
        /// because KeyPreview is set in InitializeComponent.
        /// </summary>
        private void frmDPUpdateTransaction_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                Close();
            }
        }

        #region UpdateDPResponseStatus

        /// <summary>
        /// Sets the response-status flag for one user, group, ISIN and transaction reference. This
        /// form passes "Y" after a recorded release response and "I" when a transaction is ignored.
        /// Errors go to the static log under the "DP" category and are not reported to the caller.
        /// </summary>
        private void UpdateDPResponseStatus(string strUserId,string strGroupId,string strISINNo,string strTransRefNo,string strFlag)
        {
            try
            {
                string strQueryTmp = "";
                int iRetVal = 0;
                string strErrMsg = "";

                strQueryTmp = "Exec stp_DPUpdateResponseStatus @p0, @p1, @p2, @p3,@p4";
                
                RunQuery(strDPConnection, strQueryTmp, ref iRetVal, ref strErrMsg, strUserId, strGroupId, strISINNo, strTransRefNo, strFlag);
                dfDPResp1.CloseConnection();
                if (iRetVal != 0)
                {
                    LogWriter.WriteLog("frmDPTransactionLog.cs", "UpdateDPResponseStatus", strErrMsg,"DP");
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("frmDPTransactionLog.cs", "UpdateDPResponseStatus", ex.ToString(), "DP");
            }
            finally
            {
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                {
                    dfDPResp1.CloseConnection();
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads the active DPs on frmMain's admin connection and passes them through the shared
        /// FilterDPList helper. The result is bound so the combo shows sDPBankName and
        /// cmbBank.SelectedValue returns sDPBankId. Exceptions are not caught here and reach the
        /// Load handler's catch.
        /// </summary>
        private void FillBankDetails()
        {
            DataSet dsDP = new DataSet();
            Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetActiveDPDetails", Main.connDPAdmin);
            Main.daDPAdmin.Fill(dsDP);
            Main.daDPAdmin.Dispose();

            DataTable dtTempDP = FT.iNetNet.CommonMethods.FilterDPList(dsDP.Tables[0]);

            cmbBank.DataSource = dtTempDP;
            cmbBank.DisplayMember = "sDPBankName";
            cmbBank.ValueMember = "sDPBankId";
            
        }

        #region UpdateManager

        /// <summary>
        /// Re-sends the manager message and writes a log entry for each holding row. It uses the
        /// user and group from the first row of dtDPDetails and also copies them onto
        /// objDPResponse. SendResponseToManager always gets the allocation code, "HOLD RESPONSE
        /// SUCCESS" and "HOLD", whatever strTransType is; strTransType and strStatus only shape the
        /// log entry. Nothing happens when dtDPDetails is null or empty.
        /// </summary>
        private void UpdateManager(clsDPResponse objDPResponse, DataTable dtDPDetails, DataTable dtHoldings, string strTransType, string strStatus)
        {

            string strUserIdTmp = "";

            if ((dtDPDetails != null) && (dtDPDetails.Rows.Count > 0))
            {
                strUserIdTmp = dtDPDetails.Rows[0]["sClientId"].ToString().Trim();
                objDPResponse.UserId = strUserIdTmp;

                string strGroupId = dtDPDetails.Rows[0]["sGroupId"].ToString().Trim();
                objDPResponse.GroupId = strGroupId;


                int intHoldSetVal = Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_DPAllocationMsgCode);

                for (int idr = 0; idr < dtHoldings.Rows.Count; idr++)
                {

                    bool bResponseManagerSuccess = SendResponseToManager(intHoldSetVal, strUserIdTmp, strGroupId, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse, "HOLD RESPONSE SUCCESS", "HOLD");

                    if (bResponseManagerSuccess)
                    {
                        string strRespMsg = string.Empty;
                        // Rollback passes "R". Complete passes "C", which falls through to the
                        // last branch and logs the updated text.
                        if (strStatus == "R")
                        {
                            strRespMsg = "Transaction rollback successfully";
                        }
                        else if (strStatus == "I")
                        {
                            strRespMsg = "Transaction ignored successfully";
                        }
                        else
                        {
                            strRespMsg = "Transaction updated successfully";
                        }
                        // The success entry uses the beneficiary id whatever strDPView is set to.
                        InsertErrorMsg(strUserIdTmp, strGroupId, strScripName, dtHoldings.Rows[idr]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[idr]["QtyReceived"]), objDPResponse.DPBenificiaryId, strRespMsg, "S", strTransType, objDPResponse.DPBankId);
                    }

                }
            }
        }

        #endregion

        private void cmbTransType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Rollback is allowed only for release transactions
            if (cmbTransType.SelectedItem == "HOLD")
            {
                // The button is hidden rather than disabled; btnRollbackTrans_Click still checks
                // each ticked row's type itself.
                btnRollbackTrans.Visible = false;
                
            }
            else if (cmbTransType.SelectedItem == "RELEASE")
            {
                btnRollbackTrans.Visible = true;
            }
        }

        /// <summary>
        /// Marks every ticked row as ignored. It sets the response status to "I" and writes a
        /// success entry, with no holding, bank or manager call.
        /// </summary>
        private void btnIgnoreTrans_Click(object sender, EventArgs e)
        {
            // Counters are reset on each click. Nothing in the loop increments iFailedCount, so
            // once at least one row is ticked the success message is shown and the list reloaded.
            iNoOfUsers = 0;
            iFailedCount = 0;

            string sUserId = "";
            string sGroupId = "";

            string sQty = "";
            string sISIN = "";
            string sTxnRefNo = "";

            string sDPBeneficiaryId = "";
            string sDPClientId = "";
            string sDPBankName = "";

            
            strScripName = "";

            string sBrokerId = "";
            string sExchange = "";
            string sTranType = "";

            try
            {
                // An empty grid does nothing here; ValidateTrans warns when rows exist but none is
                // ticked.
                if (dtgrdTransactionLog.Rows.Count > 0)
                {
                    if (ValidateTrans("Ignore"))
                    {

                        foreach (DataRow drTran in dtTransactionLog.Rows)
                        {
                            if (Convert.ToBoolean(drTran[0]))
                            {

                                iNoOfUsers++;


                                sUserId = "";
                                sGroupId = "";

                                sQty = "";
                                sISIN = "";
                                sTxnRefNo = "";

                                sDPBeneficiaryId = "";
                                sDPClientId = "";
                                sDPBankName = "";

                                strScripName = "";

                                sBrokerId = "";
                                sExchange = "";
                                sTranType = "";

                                sUserId = drTran["User Id"].ToString().Trim();
                                sGroupId = drTran["Group Id"].ToString().Trim();


                                sQty = drTran["Qty"].ToString().Trim();
                                sISIN = drTran["ISIN No"].ToString().Trim();
                                sTxnRefNo = drTran["TxnRefNo"].ToString().Trim();
                                sDPBeneficiaryId = drTran["DPBeneficiaryIdVal"].ToString().Trim();
                                sDPClientId = drTran["DPClientId"].ToString().Trim();
                                sDPBankName = drTran["DPName"].ToString().Trim();

                                strScripName = drTran["Scrip Name"].ToString().Trim();

                                sBrokerId = drTran["Broker Id"].ToString().Trim();
                                sExchange = drTran["Exchange"].ToString().Trim();
                                sTranType = Convert.ToString(drTran["Transaction Type"]).Trim();

                                clsDPResponse objDpRes = new clsDPResponse();
                                
                                objDpRes.MessageValue = 3;
                                objDpRes.ClientId = sDPClientId;
                                objDpRes.Result = sISIN + "," + sQty + ",true," + sQty;
                                objDpRes.DPBankId = sDPBankName;
                                objDpRes.BrokerId = sBrokerId;
                                objDpRes.Exchange = sExchange;
                                objDpRes.DPBenificiaryId = sDPBeneficiaryId;
                                objDpRes.DPClientId = sDPClientId;
                                objDpRes.TransactionReferenceNo = sTxnRefNo;
                                objDpRes.BankRefNo = "0";

                                UpdateDPResponseStatus(sUserId, sGroupId, sISIN, sTxnRefNo, "I");
                                // Qty must parse as an integer; otherwise Convert.ToInt32 throws
                                // and the catch skips the remaining rows. The entry uses the
                                // beneficiary id whatever strDPView is set to.
                                InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, Convert.ToInt32(sQty), sDPBeneficiaryId, "Transaction ignored successfully", "S", sTranType , sDPBankName);
                            }
                        }
                    }
                    // With no ticked rows both counters are 0, so no message is shown.
                    if (iFailedCount < iNoOfUsers)
                    {
                        System.Windows.Forms.MessageBox.Show("Transaction ignored successfully", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GetTransactionLog();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the remaining rows unprocessed and logs a failure for the
                // row in progress, using the locals as they stood.
                System.Windows.Forms.MessageBox.Show("Error occurred while ignoring transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, Convert.ToInt32(sQty), sDPBeneficiaryId, ex.Message, "F",sTranType, sDPBankName);
            }
        }

        #region PROCESSRECONCILETRANS
        /// <summary>
        /// Builds the request text through FormQueryString, with the literal "8" and the target
        /// URL, but only for the DP id tested below. For any other bank sReqParams stays empty and
        /// nothing is sent. An exception ends the call with nothing logged.
        /// </summary>
        private void ProcessReconcileTransaction(string strStatus, string strTargetUrl, clsDPSendRequest objDPReq)
        {
            string sReqParams = String.Empty;
            try
            {
                string strDPBank = objDPReq.DPBankId;
                if (strDPBank == "HDFC")
                {
                    sReqParams = objDPReq.FormQueryString("8", strTargetUrl);
                }

                if (sReqParams != string.Empty)
                {
                    ProcessBankRequest(objDPReq.DPBankId, strTargetUrl, sReqParams);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region processbankrequest

        /// <summary>
        /// Sends the request to the bank as a GET, carrying the text in a single sRequestParm query
        /// value, and reads the whole reply. It unescapes the reply and cuts it so it starts at the
        /// DPIFTXN element. If CheckHoldingViewResponse finds the success code, the reply goes to
        /// AllDPResponse.ProcessDPResponse on strAuthConn. The request, the raw reply and the
        /// trimmed reply are all written to the DP log. Any exception, including the WebException
        /// GetResponse throws for an error status, is logged and ends the call.
        /// </summary>
        private void ProcessBankRequest(string strDPBankId, String strURL, String strReqParams)
        {
            try
            {

                String strPostContents = strReqParams;
                String requestResponseURL = "sRequestParm=" + strPostContents;

                string strReqInURL = strURL + "?" + requestResponseURL;
                LogWriter.WriteLog("frmDPUpdatetransaction.cs", "ProcessBankRequest", "Request to Bank :" + strReqInURL, "DP");

                var request = (HttpWebRequest)WebRequest.Create(new Uri(strReqInURL));
                request.Method = "GET";

                var response = (HttpWebResponse)request.GetResponse();

                var responseStream = response.GetResponseStream();

                BinaryReader reader = new BinaryReader(responseStream);

                string strResponse = string.Empty;

                // Reads 4096-byte blocks until a read returns none. A 10000-byte body arrives as
                // 4096, 4096 and 1808 bytes, and then an empty block ends the loop. Each block is
                // decoded as ASCII, so any byte above 127 becomes '?'.
                while (true)
                {
                    byte[] s1 = reader.ReadBytes(4096);
                    if (s1.Length == 0) break;

                    strResponse = strResponse + Encoding.ASCII.GetString(s1);

                }

                reader.Close();
                response.Close();

                LogWriter.WriteLog("frmDPUpdatetransaction.cs", "ProcessBankRequest", "Unformatted Response from Bank: \\n" + strResponse, "DP");

                // The reply carries its XML escaped. Only &lt; and &gt; are turned back; other
                // entities such as &amp; are left as they are.
                string strResponse2 = (strResponse.Replace("&lt;", "<")).Replace("&gt;", ">");
                // If the marker is missing, IndexOf returns -1 and Substring throws, which the
                // catch logs. Anything before the marker is dropped.
                int nPos = strResponse2.IndexOf("<DPIFTXN>");
                strResponse2 = strResponse2.Substring(nPos);

                LogWriter.WriteLog("frmDPUpdatetransaction.cs", "ProcessBankRequest", "Response after formatting : \\n" + strResponse2, "DP");

                NameValueCollection objNVCResponse = new NameValueCollection();
                // Wrapped under the ResponseParameter key, which CheckHoldingViewResponse reads it
                // from.
                objNVCResponse.Add("ResponseParameter", strResponse2);

                if (CheckHoldingViewResponse(objNVCResponse, strDPBankId))
                {
                    AllDPResponse objDPResponse = new AllDPResponse(strAuthConn);
                    objDPResponse.ProcessDPResponse(strDPBankId, objNVCResponse);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("frmDPUpdateTransaction.cs", "ProcessBankRequest", ex.ToString(),"DP");
            }
        }
        #region CHECK HOLDING VIEW RESPONSE

        /// <summary>
        /// Returns true only when the response code read from the reply XML is exactly "0000". A
        /// parse error, a missing code or any other value gives false.
        /// </summary>
        private bool CheckHoldingViewResponse(NameValueCollection nvcResponse, string strDPBankId)
        {
            bool bResponse = false;
            try
            {
                string strResponseParameter = nvcResponse["ResponseParameter"];
                string sResCode = string.Empty;

                XmlDocument objXDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // reply refers to.
                objXDoc.XmlResolver = null;
                objXDoc.LoadXml(strResponseParameter);

                if (strDPBankId == "HDFC")
                {
                    string sMessageType = string.Empty;

                    // When several TXNHDR elements carry MSGTP, the last one wins.
                    foreach (XmlNode objNode in objXDoc.GetElementsByTagName("TXNHDR"))
                    {
                        XmlElement thisElement = (XmlElement)objNode;

                        if (thisElement.GetElementsByTagName("MSGTP")[0] != null)
                        {
                            sMessageType = thisElement.GetElementsByTagName("MSGTP")[0].InnerText;
                        }

                    }

                    XmlNodeList objTDtlList = null;
                    // An unrecognised or missing message type leaves objTDtlList null, so the
                    // foreach below throws and the catch returns false.
                    if (sMessageType == "HDRP") //Response to Holding view request
                    {
                        objTDtlList = objXDoc.GetElementsByTagName("TXNDTL1");
                    }
                    else if (sMessageType == "HARP" || sMessageType == "HRRP") //Response to Holding Request or Releasing Request
                    {
                        objTDtlList = objXDoc.GetElementsByTagName("TXNDTL");
                    }

                    // Only the last RESPCD found counts: details coded "0000" and then "0001" end
                    // with "0001" and so give false.
                    foreach (XmlNode objNode in objTDtlList)
                    {
                        XmlElement thisElement = (XmlElement)objNode;

                        if (thisElement.GetElementsByTagName("RESPCD")[0] != null)
                        {
                            sResCode = thisElement.GetElementsByTagName("RESPCD")[0].InnerText;
                        }

                    }
                }
                else
                {
                    // Every other bank is read from TXNDTL elements without checking the message
                    // type.
                    foreach (XmlNode objNode in objXDoc.GetElementsByTagName("TXNDTL"))
                    {
                        XmlElement thisElement = (XmlElement)objNode;

                        if (thisElement.GetElementsByTagName("RESPCD")[0] != null)
                        {
                            sResCode = thisElement.GetElementsByTagName("RESPCD")[0].InnerText;
                        }

                    }
                }
                if (sResCode == "0000")
                {
                    bResponse = true;
                }
                else
                {
                    bResponse = false;
                }
            }
            catch (Exception ex)
            {
                bResponse = false;
                LogWriter.WriteLog("frmDPUpdateTransaction.cs", "CheckHoldingViewResponse", ex.ToString(),"DP");
            }
            return bResponse;
        }
        #endregion

        /// <summary>
        /// Builds the client key for the bank request. For example, DP id "AB" with the 8-character
        /// value "12345678" gives "AB12345678", while a 16-character value comes back unchanged.
        /// The Complete handler passes the beneficiary id column as OrigDPId and the gateway
        /// account number as OrigBeneficiaryId.
        /// </summary>
        private string GetClientKey(object OrigDPId, object OrigBeneficiaryId)
        {
            // DEFINE VARIABLE
            string strClientKey = string.Empty;
            // LENGTH OF THE BENEIFICIARY IS 8
            if (Convert.ToString(OrigBeneficiaryId).Trim().
            Length == 8)
            {
                // TAKE CLIENT KEY AS DPID + BENEFICIARY ID
                strClientKey = Convert.ToString(OrigDPId) +
                Convert.ToString(OrigBeneficiaryId);
            }
            else
            // LENGTH OF THE BENEIFICIARY IS NOT 8 IS THERE
            {
                strClientKey = Convert.ToString(OrigBeneficiaryId);
            }
            // RETURN STRING
            return strClientKey;
        }
        #endregion

        /// <summary>
        /// Returns true as soon as one Select flag is ticked, and otherwise shows a warning naming
        /// the action. An empty grid returns false with no message, so the caller does nothing.
        /// </summary>
        private bool ValidateTrans(string strActionType)
        {
            bool bTransPresent = false;

            if (dtgrdTransactionLog.Rows.Count > 0)
            {
                foreach (DataRow drTran in dtTransactionLog.Rows)
                {
                    if (Convert.ToBoolean(drTran[0]))
                    {
                        bTransPresent = true;
                        break;
                    }
                }
                if (bTransPresent == false)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a Transaction to '" + strActionType + "'", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return bTransPresent;
        }

        /// <summary>
        /// For each ticked row it finds the manager's database from the web admin settings, looks
        /// up the client's gateway account there, then acts on the row's status and type. A FAILED
        /// row is redone: it is resent to the bank for one DP id, or applied through
        /// InsertDPHoldResponse or InsertDPReleaseReponse for the others. An INCOMPLETE hold is
        /// re-sent to the manager through UpdateManager. Every RELEASE row that gets that far
        /// receives a completion entry. Rows that cannot be resolved are logged as failures and
        /// counted.
        /// </summary>
        private void btnCompleteTrans_Click(object sender, EventArgs e)
        {
            string sUserId = "";
            string sGroupId = "";

            string sQty = "";
            string sISIN = "";
            string sTxnRefNo = "";

            string sDPBeneficiaryId = "";
            string sDPClientId = "";
            string sDPBankName = "";

            strScripName = "";

            string sBrokerId = "";
            string sExchange = "";
            string sManagerId = "";
            string sTranType = "";
            string sStatus = string.Empty;

            string strTargetURL = string.Empty;
            string strRelationId = string.Empty;

            int nQty = 0;

            try
            {
                iNoOfUsers = 0;
                iFailedCount = 0;
                if (ValidateTrans("Complete"))
                {
                    foreach (DataRow drTran in dtTransactionLog.Rows)
                    {
                        if (Convert.ToBoolean(drTran[0]))
                        {
                            iNoOfUsers++;

                            sUserId = "";
                            sGroupId = "";

                            sQty = "";
                            sISIN = "";
                            sTxnRefNo = "";

                            sDPBeneficiaryId = "";
                            sDPClientId = "";
                            sDPBankName = "";

                            strScripName = "";

                            sBrokerId = "";
                            sExchange = "";
                            sManagerId = "";
                            sTranType = "";
                            sStatus = "";

                            sUserId = drTran["User Id"].ToString().Trim();
                            sGroupId = drTran["Group Id"].ToString().Trim();


                            sQty = drTran["Qty"].ToString().Trim();
                            sISIN = drTran["ISIN No"].ToString().Trim();
                            sTxnRefNo = drTran["TxnRefNo"].ToString().Trim();
                            sDPBeneficiaryId = drTran["DPBeneficiaryIdVal"].ToString().Trim();
                            sDPClientId = drTran["DPClientId"].ToString().Trim();
                            sDPBankName = drTran["DPName"].ToString().Trim();

                            strScripName = drTran["Scrip Name"].ToString().Trim();

                            sBrokerId = drTran["Broker Id"].ToString().Trim();
                            sExchange = drTran["Exchange"].ToString().Trim();
                            sManagerId = drTran["Manager IP"].ToString().Trim();
                            sTranType = Convert.ToString(drTran["Transaction Type"]).Trim();

                            sStatus = Convert.ToString(drTran["Status"]).Trim();

                            intRetVal = 0;
                            strErrMsg = "";
                            // A Qty that does not parse throws, and the catch below ends the whole
                            // loop rather than just this row.
                            nQty = Convert.ToInt32(sQty);

                            //Get Odin details
                            strQuery = "Exec stp_ViewOdinManagerSettings @p0";
                            DataTable dtOdinRes = new DataTable();
                            // The manager settings come from the web admin database, keyed by the
                            // row's Manager IP column.
                            dtOdinRes = FetchTable(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING, strQuery, ref intRetVal, ref strErrMsg, sManagerId.Trim());

                            string strServerIPTmp = "";
                            string strDatabaseTmp = "";
                            string strDBLoginIdTmp = "";
                            string strDBPasswordTmp = "";
                            if (intRetVal == 0)
                            {
                                if (dtOdinRes.Rows.Count > 0)
                                {
                                    strServerIPTmp = dtOdinRes.Rows[0]["sDBIP"].ToString().Trim();
                                    strDatabaseTmp = dtOdinRes.Rows[0]["sDBName"].ToString().Trim();
                                    strDBLoginIdTmp = dtOdinRes.Rows[0]["sDBLoginId"].ToString().Trim();
                                    strDBPasswordTmp = dtOdinRes.Rows[0]["sDBPassword"].ToString().Trim();
                                    PGWriteQueuePath = dtOdinRes.Rows[0]["sWriteQueuePath"].ToString().Trim();
                                }
                            }
                            else
                            {
                                objLogWriter.WriteLog("AuthenticateDiet.aspx", "CheckLoginDetails", strErrMsg.Trim());
                            }

                            // The stored password is decrypted by the shared helper and combined
                            // with server, database and login into strAuthConn. The gateway lookup
                            // below and the helper methods use it for this row. When the settings
                            // lookup returned nothing, these parts are empty.
                            String strPasswordTmp = FT.iNetNet.CommonMethods.Decrypting(strDBPasswordTmp);
                            strAuthConn = "Server=" + strServerIPTmp + ";DataBase=" + strDatabaseTmp + ";Uid=" + strDBLoginIdTmp + ";Pwd=" + strPasswordTmp;


                            strQuery = "Exec stp_GetODINDPGatewayDetails '', @p0, @p1 ";
                            // Looks up the gateway account by user and group, with the client id
                            // argument empty. FetchTable returns an empty table on failure, so
                            // Rows.Count is safe, and both an error and an empty result take the
                            // else branch.
                            DataTable dtDP = FetchTable(strAuthConn, strQuery, ref intRetVal, ref strErrMsg, sUserId, sGroupId);
                            if (intRetVal == 0 && dtDP.Rows.Count >= 1)
                            {
                                if (dtDP != null)
                                {
                                    // The account number becomes ClientId of the bank request and,
                                    // together with the beneficiary id, forms its client key.
                                    string strBeneficiaryAccountNumber = Convert.ToString(dtDP.Rows[0]["nBeneficiaryAccountNumber"]);
                                    DataTable dtHoldings = new DataTable();
                                    // One-row table sent as HoldReleaseDetails with the bank
                                    // request; the two "N" flags and serial 1 are fixed values for
                                    // a single holding.
                                    dtHoldings.Columns.Add("ISIN",typeof(string));
                                    dtHoldings.Columns.Add("Quantity",typeof(string));
                                    dtHoldings.Columns.Add("ScripName",typeof(string));
                                    dtHoldings.Columns.Add("AllowPart",typeof(string));
                                    dtHoldings.Columns.Add("DuplicateFlag",typeof(string));
                                    dtHoldings.Columns.Add("SRNO",typeof(string));

                                    

                                    DataRow drHoldings = dtHoldings.NewRow();
                                    drHoldings[0] = sISIN;
                                    drHoldings[1] = sQty;
                                    drHoldings[2] = strScripName;
                                    drHoldings[3] = "N";
                                    drHoldings[4] = "N";
                                    drHoldings[5] = 1;

                                    dtHoldings.Rows.Add(drHoldings);

                                    
                                    if (PGWriteQueuePath.Trim() == "")
                                    {
                                        strErrMsg = "Write Queue Path not found";
                                        if (strDPView == "ON")
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPClientId, strErrMsg, "F", sTranType, sDPBankName);
                                        }
                                        else
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPBeneficiaryId, strErrMsg, "F", sTranType, sDPBankName);
                                        }
                                        iFailedCount++;
                                        // continue skips only the rest of this row; its failure
                                        // was counted above.
                                        continue;
                                    }

                                    DataSet dsDP = new DataSet();
                                    // The first row returned for this bank gives the target URL
                                    // and relation id that the bank request uses.
                                    SqlDataAdapter daDPDetails = new SqlDataAdapter("EXEC stp_GetDPDetails @DPBankId", Main.connDPAdmin);
                                    daDPDetails.SelectCommand.Parameters.AddWithValue("@DPBankId", sDPBankName);
                                    Main.daDPAdmin = daDPDetails;
                                    Main.daDPAdmin.Fill(dsDP);

                                    if ((dsDP != null) && (dsDP.Tables[0].Rows.Count > 0))
                                    {
                                        strTargetURL = Convert.ToString(dsDP.Tables[0].Rows[0]["sDPBankURL"]);
                                        //FILL Relation ID
                                        strRelationId = Convert.ToString(dsDP.Tables[0].Rows[0]["sRelationId"]);
                                    }
                                    

                                    clsDPResponse objDpRes = new clsDPResponse();
                                    
                                    // MessageValue is 4 for RELEASE and 3 for anything else.
                                    objDpRes.MessageValue = (sTranType == "RELEASE" ? 4 : 3);
                                    objDpRes.ClientId = sDPClientId;
                                    // Packed as ISIN, quantity, true, quantity and split straight
                                    // back into dtDPDetails. ISIN X with Qty 100 gives
                                    // "X,100,true,100", so QtySent and QtyReceived are both 100
                                    // and Status is true, which sends the helpers down their
                                    // success branch.
                                    objDpRes.Result = sISIN + "," + sQty + ",true," + sQty;
                                    objDpRes.DPBankId = sDPBankName;
                                    objDpRes.BrokerId = sBrokerId;
                                    objDpRes.Exchange = sExchange;
                                    objDpRes.DPBenificiaryId = sDPBeneficiaryId;
                                    objDpRes.DPClientId = sDPClientId;
                                    objDpRes.TransactionReferenceNo = sTxnRefNo;
                                    objDpRes.BankRefNo = "0";

                                    DataTable dtDPDetails = new DataTable();
                                    dtDPDetails.Columns.Add(new DataColumn("ISIN", typeof(string)));
                                    dtDPDetails.Columns.Add(new DataColumn("QtySent", typeof(int)));
                                    dtDPDetails.Columns.Add(new DataColumn("Status", typeof(bool)));
                                    dtDPDetails.Columns.Add(new DataColumn("QtyReceived", typeof(int)));

                                    DataRow drDPDetails = dtDPDetails.NewRow();
                                    string[] arrHShares = objDpRes.Result.Split(',');
                                    string HsISIN = arrHShares[0].ToString().Trim();
                                    string HsQuantity = arrHShares[1].ToString().Trim();
                                    bool bStatus = Convert.ToBoolean(arrHShares[2]);
                                    string HsQty = arrHShares[3].ToString().Trim();
                                    int intVal = Convert.ToInt32(HsQuantity);
                                    int hsQty = Convert.ToInt32(HsQty);
                                    drDPDetails[0] = HsISIN;
                                    drDPDetails[1] = intVal;
                                    drDPDetails[2] = bStatus;
                                    drDPDetails[3] = hsQty;
                                    dtDPDetails.Rows.Add(drDPDetails);
                                    drDPDetails = null;






                                    // For this DP id only FAILED rows are resent to the bank, and
                                    // INCOMPLETE holds go to UpdateManager with status "C". Other
                                    // combinations get nothing here except the release entry
                                    // below.
                                    if (sDPBankName == "HDFC")
                                    {
                                        if (sStatus.Trim() == "FAILED")
                                        {
                                            clsDPSendRequest objDPReq = new clsDPSendRequest();
                                            objDPReq.DPBankId = sDPBankName;
                                            objDPReq.MessageVersion = "DPIF0200";
                                            // The request type follows whether the row is a
                                            // release or a hold, and the URL suffix chosen below
                                            // matches it.
                                            objDPReq.MessageType = (sTranType == "RELEASE" ? "HRRQ" : "HARQ");
                                            objDPReq.RelationID = strRelationId;
                                            objDPReq.SystemID = sBrokerId;
                                            objDPReq.Exchange = "NSE";
                                            // Timestamp written as year, month, day and hour
                                            // digits followed by ":mm:ss".
                                            objDPReq.DateTime = DateTime.Now.ToString("yyyyMMddHH:mm:ss");
                                            objDPReq.TransactionReferenceNo = sTxnRefNo;
                                            objDPReq.DPBenificiaryId = sDPBeneficiaryId;
                                            // ClientId and ClientKey come from the gateway account
                                            // found above, not from the grid row.
                                            objDPReq.ClientId = strBeneficiaryAccountNumber.Trim();
                                            objDPReq.ClientKey = GetClientKey(sDPBeneficiaryId, strBeneficiaryAccountNumber.Trim());
                                            objDPReq.CurrentPageNo = 1;
                                            objDPReq.ISIN = sISIN;
                                            objDPReq.UserId = sUserId;

                                            objDPReq.HoldReleaseDetails = dtHoldings;
                                            if (sTranType == "RELEASE")
                                            {
                                                ProcessReconcileTransaction(sStatus, strTargetURL + "/ReleaseHolding", objDPReq);
                                            }
                                            else
                                            {
                                                ProcessReconcileTransaction(sStatus, strTargetURL + "/AddHolding", objDPReq);
                                            }
                                        }
                                        else if (sStatus.Trim() == "INCOMPLETE" && sTranType.Trim() == "HOLD")
                                        {
                                            UpdateManager(objDpRes, dtDP, dtDPDetails, sTranType, "C");
                                        }
                                        // Every RELEASE row that reaches this point is logged as
                                        // completed, whatever its status and whatever the resend
                                        // did.
                                        if (sTranType.Trim() == "RELEASE")
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, Convert.ToInt32(sQty), sDPBeneficiaryId, "Transaction completed successfully", "S", sTranType, sDPBankName);
                                        }
                                    }
                                    //ELSE OTHER THAN HDFC
                                    else
                                    {
                                        // For the other banks a FAILED row is applied locally
                                        // through the hold or release helper instead of being
                                        // resent.
                                        if (sStatus.Trim() == "FAILED")
                                        {
                                            if (sTranType.Trim() == "HOLD")
                                            {
                                                InsertDPHoldResponse(objDpRes, dtDPDetails, "Y");
                                            }
                                            else
                                            {
                                                InsertDPReleaseReponse(objDpRes, dtDPDetails, "Y");
                                            }
                                        }
                                        else
                                        {
                                            if (sStatus.Trim() == "INCOMPLETE" && sTranType.Trim() == "HOLD")
                                            {
                                                UpdateManager(objDpRes, dtDP, dtDPDetails, sTranType, "C");
                                            }
                                        }
                                        if (sTranType.Trim() == "RELEASE")
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, Convert.ToInt32(sQty), sDPBeneficiaryId, "Transaction completed successfully", "S", sTranType, sDPBankName);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An empty strErrMsg means the lookups ran but found no account; a
                                // non-empty one means one of the two FetchTable calls for this row
                                // failed.
                                if (strErrMsg == "")
                                {
                                    strErrMsg = "Beneficiary account is not mapped with the Client";
                                }
                                else
                                {
                                    strErrMsg = "Error occured while connecting to database";
                                }
                                if (strDPView == "ON")
                                {
                                    InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPClientId, strErrMsg, "F", sTranType, sDPBankName);
                                }
                                else
                                {
                                    InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPBeneficiaryId, strErrMsg, "F", sTranType, sDPBankName);
                                }
                                iFailedCount++;
                            }



                        }
                    }
                    // Success is reported when fewer failures were counted than rows were ticked.
                    // Three ticked rows with two failures show success; three failures show the
                    // error. Because helpers can count more than one failure per row, the count
                    // can exceed the rows.
                    if (iFailedCount < iNoOfUsers)
                    {
                        System.Windows.Forms.MessageBox.Show("Transaction completed Successfully", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GetTransactionLog();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error Occured While Updating Transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. Rows already handled keep their changes, and a
                // failure entry is logged for the row in progress.
                System.Windows.Forms.MessageBox.Show("Error Occured While Updating Transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPTransactionLog", "SelectCheckBoxes", ex.ToString());
                InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPBeneficiaryId, ex.Message, "F", sTranType, sDPBankName);
            }
        }

        /// <summary>
        /// Rolls back ticked release rows. After the same manager-settings and gateway lookups as
        /// Complete, it flags objDpRes as a rollback and calls UpdateManager with status "R". That
        /// re-sends the manager message and logs "Transaction rollback successfully". No
        /// holding-view or bank call is made here.
        /// </summary>
        private void btnRollbackTrans_Click(object sender, EventArgs e)
        {
            iNoOfUsers = 0;
            iFailedCount = 0;


            string sUserId = String.Empty;
            string sGroupId = String.Empty;

            string sQty = String.Empty;
            string sISIN = String.Empty;
            string sTxnRefNo = String.Empty;

            string sDPBeneficiaryId = String.Empty;
            string sDPClientId = String.Empty;
            string sDPBankName = String.Empty;


            strScripName = String.Empty;
            string sBrokerId = String.Empty;
            string sExchange = String.Empty;
            string sManagerId = String.Empty;
            string sTranType = String.Empty;

            int nQty = 0;

            try
            {
                if (ValidateTrans("Rollback"))
                {
                    foreach (DataRow drTran in dtTransactionLog.Rows)
                    {
                        if (Convert.ToBoolean(drTran[0]))
                        {
                            iNoOfUsers++;

                            sUserId = String.Empty;
                            sGroupId = String.Empty;

                            sQty = String.Empty;
                            sISIN = String.Empty;
                            sTxnRefNo = String.Empty;

                            sDPBeneficiaryId = String.Empty;
                            sDPClientId = String.Empty;
                            sDPBankName = String.Empty;

                            strScripName = String.Empty;
                            sBrokerId = String.Empty;
                            sExchange = String.Empty;
                            sManagerId = String.Empty;
                            sTranType = String.Empty;

                            sUserId = drTran["User Id"].ToString().Trim();
                            sGroupId = drTran["Group Id"].ToString().Trim();


                            sQty = drTran["Qty"].ToString().Trim();
                            sISIN = drTran["ISIN No"].ToString().Trim();
                            sTxnRefNo = drTran["TxnRefNo"].ToString().Trim();
                            sDPBeneficiaryId = drTran["DPBeneficiaryIdVal"].ToString().Trim();
                            sDPClientId = drTran["DPClientId"].ToString().Trim();
                            sDPBankName = drTran["DPName"].ToString().Trim();

                            strScripName = drTran["Scrip Name"].ToString().Trim();

                            sBrokerId = drTran["Broker Id"].ToString().Trim();
                            sExchange = drTran["Exchange"].ToString().Trim();
                            sManagerId = drTran["Manager IP"].ToString().Trim();
                            sTranType = Convert.ToString(drTran["Transaction Type"]).Trim();
                            nQty = Convert.ToInt32(sQty);

                            // The first ticked row that is not a release ends the whole click with
                            // a warning. Rows before it have already been processed, and no
                            // summary message is shown.
                            if (sTranType.Trim() != "RELEASE")
                            {
                                System.Windows.Forms.MessageBox.Show("Rollback only release transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            intRetVal = 0;
                            strErrMsg = "";

                            //Get Odin details
                            strQuery = "Exec stp_ViewOdinManagerSettings @p0";
                            DataTable dtOdinRes = new DataTable();
                            dtOdinRes = FetchTable(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING, strQuery, ref intRetVal, ref strErrMsg, sManagerId.Trim());

                            string strServerIPTmp = "";
                            string strDatabaseTmp = "";
                            string strDBLoginIdTmp = "";
                            string strDBPasswordTmp = "";
                            if (intRetVal == 0)
                            {
                                if (dtOdinRes.Rows.Count > 0)
                                {
                                    strServerIPTmp = dtOdinRes.Rows[0]["sDBIP"].ToString().Trim();
                                    strDatabaseTmp = dtOdinRes.Rows[0]["sDBName"].ToString().Trim();
                                    strDBLoginIdTmp = dtOdinRes.Rows[0]["sDBLoginId"].ToString().Trim();
                                    strDBPasswordTmp = dtOdinRes.Rows[0]["sDBPassword"].ToString().Trim();
                                    PGWriteQueuePath = dtOdinRes.Rows[0]["sWriteQueuePath"].ToString().Trim();
                                }
                            }
                            else
                            {
                                objLogWriter.WriteLog("AuthenticateDiet.aspx", "CheckLoginDetails", strErrMsg.Trim());
                            }

                            // Same connection-string construction as in the Complete handler;
                            // strAuthConn then serves this row's gateway lookup and UpdateManager.
                            String strPasswordTmp = FT.iNetNet.CommonMethods.Decrypting(strDBPasswordTmp);
                            strAuthConn = "Server=" + strServerIPTmp + ";DataBase=" + strDatabaseTmp + ";Uid=" + strDBLoginIdTmp + ";Pwd=" + strPasswordTmp;


                            strQuery = "Exec stp_GetODINDPGatewayDetails '', @p0, @p1 ";
                            DataTable dtDP = FetchTable(strAuthConn, strQuery, ref intRetVal, ref strErrMsg, sUserId, sGroupId);
                            if (intRetVal == 0 && dtDP.Rows.Count >= 1)
                            {
                                if (dtDP != null)
                                {
                                    DataTable dtHoldings = new DataTable() { Columns = { 
                                { "ISIN", typeof(string) },
                                { "Quantity", typeof(string) },
                                { "ScripName", typeof(string) }
                    } };

                                    DataRow drHoldings = dtHoldings.NewRow();
                                    drHoldings[0] = sISIN;
                                    drHoldings[1] = sQty;
                                    drHoldings[2] = strScripName;
                                    dtHoldings.Rows.Add(drHoldings);




                                    if (PGWriteQueuePath.Trim() == "")
                                    {
                                        strErrMsg = "Write Queue Path not found";
                                        if (strDPView == "ON")
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPClientId, strErrMsg, "F", sTranType, sDPBankName);
                                        }
                                        else
                                        {
                                            InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPBeneficiaryId, strErrMsg, "F", sTranType, sDPBankName);
                                        }
                                        iFailedCount++;
                                        continue;
                                    }

                                    clsDPResponse objDpRes = new clsDPResponse();
                                    
                                    objDpRes.MessageValue = 3;
                                    objDpRes.ClientId = sDPClientId;
                                    objDpRes.Result = sISIN + "," + sQty + ",true," + sQty;
                                    objDpRes.DPBankId = sDPBankName;
                                    objDpRes.BrokerId = sBrokerId;
                                    objDpRes.Exchange = sExchange;
                                    objDpRes.DPBenificiaryId = sDPBeneficiaryId;
                                    objDpRes.DPClientId = sDPClientId;
                                    objDpRes.TransactionReferenceNo = sTxnRefNo;
                                    objDpRes.BankRefNo = "0";

                                    objDpRes.bIsRollback = true;

                                    DataTable dtDPDetails = new DataTable();
                                    dtDPDetails.Columns.Add(new DataColumn("ISIN", typeof(string)));
                                    dtDPDetails.Columns.Add(new DataColumn("QtySent", typeof(int)));
                                    dtDPDetails.Columns.Add(new DataColumn("Status", typeof(bool)));
                                    dtDPDetails.Columns.Add(new DataColumn("QtyReceived", typeof(int)));

                                    DataRow drDPDetails = dtDPDetails.NewRow();
                                    // Same pack-and-split as in Complete, giving one holding row
                                    // with Status true and QtyReceived equal to the row's Qty.
                                    string[] arrHShares = objDpRes.Result.Split(',');
                                    string HsISIN = arrHShares[0].ToString().Trim();
                                    string HsQuantity = arrHShares[1].ToString().Trim();
                                    bool bStatus = Convert.ToBoolean(arrHShares[2]);
                                    string HsQty = arrHShares[3].ToString().Trim();
                                    int intVal = Convert.ToInt32(HsQuantity);
                                    int hsQty = Convert.ToInt32(HsQty);
                                    drDPDetails[0] = HsISIN;
                                    drDPDetails[1] = intVal;
                                    drDPDetails[2] = bStatus;
                                    drDPDetails[3] = hsQty;
                                    dtDPDetails.Rows.Add(drDPDetails);
                                    drDPDetails = null;


                                    // Always true here, because non-release rows returned earlier.
                                    if (sTranType.Trim() == "RELEASE")
                                    {
                                        UpdateManager(objDpRes, dtDP, dtDPDetails, sTranType, "R");
                                    }

                                }
                            }
                            else
                            {
                                if (strErrMsg == "")
                                {
                                    strErrMsg = "Beneficiary account is not mapped with the Client";
                                }
                                else
                                {
                                    strErrMsg = "Error occured while connecting to database";
                                }
                                if (strDPView == "ON")
                                {
                                    InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPClientId, strErrMsg, "F", sTranType, sDPBankName);
                                }
                                else
                                {
                                    InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, nQty, sDPBeneficiaryId, strErrMsg, "F", sTranType, sDPBankName);
                                }
                                iFailedCount++;
                            }


                        }
                    }
                    // Same counting rule as Complete: success when fewer failures than ticked rows
                    // were counted.
                    if (iFailedCount < iNoOfUsers)
                    {
                        System.Windows.Forms.MessageBox.Show("Transaction rollback successfully", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GetTransactionLog();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error Occured While Updating Transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred while rollback transaction", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
                InsertErrorMsg(sUserId, sGroupId, strScripName, sISIN, Convert.ToInt32(sQty), sDPBeneficiaryId, ex.Message, "F",sTranType,sDPBankName);
            }
        }

        /// <summary>
        /// Runs the query on a fresh connection and returns its first result table; the adapter
        /// opens and closes the connection itself. On success iRet is 0 and strError is left as it
        /// was. On failure iRet is -1, strError holds the exception message, and an empty table is
        /// returned, never null.
        /// </summary>
        private DataTable FetchTable(string strConnection, string strSql, ref int iRet, ref string strError, params object[] arrValues)
        {
            DataTable dtResult = new DataTable();
            try
            {
                using (SqlConnection conn = new SqlConnection(strConnection))
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    AddParameters(da.SelectCommand, arrValues);
                    da.Fill(dtResult);
                }
                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -1;
                strError = ex.Message;
            }
            return dtResult;
        }

        /// <summary>
        /// Opens a fresh connection and runs the statement with ExecuteNonQuery, ignoring the
        /// affected-row count. iRet is 0 on success and -1 on failure, with the exception message
        /// in strError; the connection is disposed either way.
        /// </summary>
        private void RunQuery(string strConnection, string strSql, ref int iRet, ref string strError, params object[] arrValues)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(strConnection))
                using (SqlCommand cmd = new SqlCommand(strSql, conn))
                {
                    AddParameters(cmd, arrValues);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                iRet = 0;
            }
            catch (Exception ex)
            {
                iRet = -1;
                strError = ex.Message;
            }
        }

        private static void AddParameters(SqlCommand cmd, object[] arrValues)
        {
            for (int i = 0; i < arrValues.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, arrValues[i] ?? string.Empty);
            }
        }

        /// <summary>
        /// Disposes the designer components, when there are any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places the filter controls, action buttons and grid, fills the type
        /// combo with HOLD and RELEASE, and makes the user id upper-case with at most 25
        /// characters. It starts in date mode with rdbtnByDate checked, sets KeyPreview for the
        /// Escape handler and wires the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnRollbackTrans = new System.Windows.Forms.Button();
            this.btnIgnoreTrans = new System.Windows.Forms.Button();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblTransType = new System.Windows.Forms.Label();
            this.lblUserId = new System.Windows.Forms.Label();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.lblBank = new System.Windows.Forms.Label();
            this.btnCompleteTrans = new System.Windows.Forms.Button();
            this.chkAllUsers = new System.Windows.Forms.CheckBox();
            this.btnView = new System.Windows.Forms.Button();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.dtgrdTransactionLog = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdTransactionLog)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.btnRollbackTrans);
            this.groupBox1.Controls.Add(this.btnIgnoreTrans);
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.cmbBank);
            this.groupBox1.Controls.Add(this.lblBank);
            this.groupBox1.Controls.Add(this.btnCompleteTrans);
            this.groupBox1.Controls.Add(this.chkAllUsers);
            this.groupBox1.Controls.Add(this.btnView);
            this.groupBox1.Controls.Add(this.dpUptoDate);
            this.groupBox1.Controls.Add(this.dpFromDate);
            this.groupBox1.Controls.Add(this.lblUptoDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            this.groupBox1.Controls.Add(this.rdbtnByDate);
            this.groupBox1.Controls.Add(this.rdbtnAll);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(728, 130);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(6, 114);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 18;
            // 
            // btnRollbackTrans
            // 
            this.btnRollbackTrans.Location = new System.Drawing.Point(541, 80);
            this.btnRollbackTrans.Name = "btnRollbackTrans";
            this.btnRollbackTrans.Size = new System.Drawing.Size(149, 25);
            this.btnRollbackTrans.TabIndex = 13;
            this.btnRollbackTrans.Text = "&Rollback Transaction";
            this.btnRollbackTrans.UseVisualStyleBackColor = true;
            this.btnRollbackTrans.Click += new System.EventHandler(this.btnRollbackTrans_Click);
            // 
            // btnIgnoreTrans
            // 
            this.btnIgnoreTrans.Location = new System.Drawing.Point(229, 80);
            this.btnIgnoreTrans.Name = "btnIgnoreTrans";
            this.btnIgnoreTrans.Size = new System.Drawing.Size(129, 25);
            this.btnIgnoreTrans.TabIndex = 11;
            this.btnIgnoreTrans.Text = "&Ignore Transaction";
            this.btnIgnoreTrans.UseVisualStyleBackColor = true;
            this.btnIgnoreTrans.Click += new System.EventHandler(this.btnIgnoreTrans_Click);
            // 
            // cmbTransType
            // 
            this.cmbTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransType.FormattingEnabled = true;
            this.cmbTransType.Items.AddRange(new object[] {
            "HOLD",
            "RELEASE"});
            this.cmbTransType.Location = new System.Drawing.Point(364, 48);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 7;
            this.cmbTransType.SelectedIndexChanged += new System.EventHandler(this.cmbTransType_SelectedIndexChanged);
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(560, 49);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(130, 21);
            this.txtUserId.TabIndex = 8;
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(282, 52);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 7;
            this.lblTransType.Text = "Trans Type :";
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(502, 51);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(52, 13);
            this.lblUserId.TabIndex = 15;
            this.lblUserId.Text = "User ID:";
            // 
            // cmbBank
            // 
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.DropDownWidth = 200;
            this.cmbBank.FormattingEnabled = true;
            this.cmbBank.Location = new System.Drawing.Point(66, 49);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(200, 21);
            this.cmbBank.TabIndex = 6;
            // 
            // lblBank
            // 
            this.lblBank.AutoSize = true;
            this.lblBank.Location = new System.Drawing.Point(7, 51);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(60, 13);
            this.lblBank.TabIndex = 12;
            this.lblBank.Text = "DP Name:";
            // 
            // btnCompleteTrans
            // 
            this.btnCompleteTrans.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCompleteTrans.Location = new System.Drawing.Point(378, 80);
            this.btnCompleteTrans.Name = "btnCompleteTrans";
            this.btnCompleteTrans.Size = new System.Drawing.Size(147, 25);
            this.btnCompleteTrans.TabIndex = 12;
            this.btnCompleteTrans.Text = "&Complete Transaction";
            this.btnCompleteTrans.UseVisualStyleBackColor = true;
            this.btnCompleteTrans.Click += new System.EventHandler(this.btnCompleteTrans_Click);
            // 
            // chkAllUsers
            // 
            this.chkAllUsers.AutoSize = true;
            this.chkAllUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllUsers.Location = new System.Drawing.Point(6, 85);
            this.chkAllUsers.Name = "chkAllUsers";
            this.chkAllUsers.Size = new System.Drawing.Size(78, 17);
            this.chkAllUsers.TabIndex = 9;
            this.chkAllUsers.Text = "Select All";
            this.chkAllUsers.UseVisualStyleBackColor = true;
            this.chkAllUsers.CheckedChanged += new System.EventHandler(this.chkAllUsers_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(105, 80);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(64, 25);
            this.btnView.TabIndex = 10;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(433, 15);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(171, 21);
            this.dpUptoDate.TabIndex = 5;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(201, 15);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(175, 21);
            this.dpFromDate.TabIndex = 4;
            // 
            // lblUptoDate
            // 
            this.lblUptoDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUptoDate.Location = new System.Drawing.Point(402, 20);
            this.lblUptoDate.Name = "lblUptoDate";
            this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
            this.lblUptoDate.TabIndex = 0;
            this.lblUptoDate.Text = "To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromDate.Location = new System.Drawing.Point(154, 19);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(40, 16);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From:";
            // 
            // rdbtnByDate
            // 
            this.rdbtnByDate.Checked = true;
            this.rdbtnByDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnByDate.Location = new System.Drawing.Point(74, 15);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
            this.rdbtnByDate.TabIndex = 3;
            this.rdbtnByDate.TabStop = true;
            this.rdbtnByDate.Text = "Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnAll.Location = new System.Drawing.Point(6, 15);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 2;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // dtgrdTransactionLog
            // 
            this.dtgrdTransactionLog.AllowUserToAddRows = false;
            this.dtgrdTransactionLog.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdTransactionLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdTransactionLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdTransactionLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtgrdTransactionLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdTransactionLog.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgrdTransactionLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgrdTransactionLog.DefaultCellStyle = dataGridViewCellStyle3;
            this.dtgrdTransactionLog.Location = new System.Drawing.Point(12, 148);
            this.dtgrdTransactionLog.MultiSelect = false;
            this.dtgrdTransactionLog.Name = "dtgrdTransactionLog";
            this.dtgrdTransactionLog.RowHeadersVisible = false;
            this.dtgrdTransactionLog.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdTransactionLog.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdTransactionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdTransactionLog.Size = new System.Drawing.Size(728, 375);
            this.dtgrdTransactionLog.TabIndex = 14;
            // 
            // frmDPUpdateTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 535);
            this.Controls.Add(this.dtgrdTransactionLog);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmDPUpdateTransaction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DP Update Transaction";
            this.Load += new System.EventHandler(this.frmDPUpdateTransaction_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPUpdateTransaction_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdTransactionLog)).EndInit();
            this.ResumeLayout(false);

        }
        
    }
}
