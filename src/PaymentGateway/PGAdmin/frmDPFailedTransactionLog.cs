/*
 * Lists failed DP transactions in a grid for an admin user. Load creates the log writer, fills the
 * DP bank combo and selects the ALL transaction type. The All and Date radio buttons switch modes
 * through SelectOption, which keeps intGenerateAllFlag in step. View checks the dates, formats
 * them as invariant strings and calls GetTransactionLog. That method runs
 * stp_GetDPFailedTransactionLogs with type, bank, user and dates, copies each result row into a
 * fixed-column table with a checkbox column, binds it, and hides or locks grid columns by
 * position. All database work goes through the connection and adapter fields of a separate frmMain
 * instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using GenericDBManipulation;
using FT.GenericBL;
using FT.iNetNet;

namespace PaymentGateway.PGAdmin
{
    public class frmDPFailedTransactionLog : System.Windows.Forms.Form
    {
        #region Class Variables
        /// <summary>
        /// Picks the query text in GetTransactionLog: 0 filters by the date pickers and 1 ignores
        /// them. It starts at 0, and Load sets it to 1 because All is checked when the form opens.
        /// </summary>
        private int intGenerateAllFlag;        
        /// <summary>
        /// Connection string for DPGateway database
        /// </summary>
        private string strDPConnection = GenericConfigManager.DPGATEWAY_CONN_STRING;
        private int intDPMessageCode = Convert.ToInt32(PGConfigManager.PG_DPDeAllocationMsgCode);
        private LogWriter objLogWriter;
        /// <summary>
        /// Holds a row only while it is being filled; GetTransactionLog sets it back to null after
        /// each add.
        /// </summary>
        private DataRow drTransactionLog;
        /// <summary>
        /// When this setting is exactly "ON", the grid hides the DPBeneficiaryId column; otherwise
        /// it hides DPClientId.
        /// </summary>
        private string strDPView = PGConfigManager.PG_DPReportView;
        //For Global Connection
        // Create Instance of frmMain for Connection
        private frmMain Main = new frmMain();

        string strQuery = "";
        /// <summary>
        /// View writes these just before GetTransactionLog reads them; both stay empty until the
        /// first View.
        /// </summary>
        string strFromDate = "";
        string strToDate = "";

        //Create Object
        DataFetcher dfDPResp1 = new DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);

        /// <summary>
        /// DataTable For Transaction Log
        /// </summary>
        public DataTable dtTransactionLog;
        #endregion
        #region Form Components
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblUptoDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.RadioButton rdbtnByDate;
        private System.Windows.Forms.RadioButton rdbtnAll;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DataGridView dtgrdTransactionLog;
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.ComboBox cmbTransType;
        private System.Windows.Forms.Label lblTransType;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Class Constructor
        public frmDPFailedTransactionLog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The designer creates the To picker first, so both open with the From picker's value.
            dpUptoDate.Value = dpFromDate.Value;
        }
        #endregion
        #region Form Methods
        #region frmBankStat_Load
        private void frmDPFailedTransactionLog_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Created before anything else that can throw, since every catch in the form
                // writes through it.
                objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);

                // The designer checks All before it attaches the CheckedChanged handler, so
                // SelectOption never runs for the opening state; this block applies its All branch
                // by hand.
                if(rdbtnAll.Checked)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;

                    intGenerateAllFlag = 1;
                }
                // If the bank query fails, the catch logs it and the next line is skipped, leaving
                // no transaction type selected.
                FillBankDetails();
                // Index 0 is "ALL", which GetTransactionLog turns into an empty type filter.
                cmbTransType.SelectedIndex = 0;
            }
            catch(Exception ex)
            {						
                objLogWriter.WriteLog("frmDPFailedTransactionLog", "frmDPFailedTransactionLog_Load", ex.ToString());
            }
        }
        #endregion

        #region SelectOption
        /// <summary>
        /// Reads the radio buttons' current state rather than the sender, so repeated calls for one
        /// click give the same result.
        /// </summary>
        private void SelectOption()
        {
            try
            {
                if(rdbtnAll.Checked)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;

                    intGenerateAllFlag = 1;
                }
                else if(rdbtnByDate.Checked)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;

                    intGenerateAllFlag = 0;

                    dpFromDate.CustomFormat = "dd-MMM-yyyy ";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
                }
            }
            catch(Exception ex)
            {                
                objLogWriter.WriteLog("frmDPFailedTransactionLog" , "SelectOption" , ex.ToString());
            }
        }
        #endregion

        #region rdbtnAll_CheckedChanged
        /// <summary>
        /// One click raises CheckedChanged on the button losing its check and on the one gaining
        /// it, so SelectOption runs twice per switch.
        /// </summary>
        private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch(Exception ex)
            {                
                objLogWriter.WriteLog("frmDPFailedTransactionLog" , "rdbtnAll_CheckedChanged" , ex.Message.ToString());
            }
        }
        #endregion
        #region rdbtnByDate_CheckedChanged
        private void rdbtnByDate_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch(Exception ex)
            {                
                objLogWriter.WriteLog("frmDPFailedTransactionLog" , "rdbtnAll_CheckedChanged" , ex.ToString());
            }
        }
        #endregion

        #region btnView_Click
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                DateTime dtcurrent = System.DateTime.Now;					

                // Date checks apply only in Date mode, in this order: From after now, From after
                // To, To after now. The first that fails shows a warning, resets both pickers to
                // now and returns without querying. Values carry the time of day, so a From set to
                // a later time than To on the same day also fails.
                if(rdbtnByDate.Checked)
                {
                    // Compare returns 1 when the first value is later, so a From picker set to
                    // tomorrow hits this first warning.
                    if(System.DateTime.Compare(dpFromDate.Value, dtcurrent)==1) 
                    {
                        System.Windows.Forms.MessageBox.Show("From Date should not be greater than Current Date" , "DP Update Transaction" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
                        dpFromDate.Value = dtcurrent;
                        dpUptoDate.Value = dtcurrent;
                        return;
                    }
                    else if (dpFromDate.Value > dpUptoDate.Value) 
                    {
                        System.Windows.Forms.MessageBox.Show("From Date should not be greater than To Date" , "DP Update Transaction" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
                        dpFromDate.Value = dtcurrent;
                        dpUptoDate.Value = dtcurrent;
                        return;
                    }
                    else if (System.DateTime.Compare(dpUptoDate.Value, dtcurrent) == 1) 
                    {
                        System.Windows.Forms.MessageBox.Show("To Date should not be greater than Current Date" , "DP Update Transaction" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
                        dpFromDate.Value = dtcurrent;
                        dpUptoDate.Value = dtcurrent;
                        return;
                    }
                }
	
				// Formatted in every mode, though the All query text ignores them. The 12-hour
				// pattern turns 14:05 into "02:05:00 PM".
				strFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
				strToDate   = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                GetTransactionLog();
            }
            catch(Exception ex)
            {                
                objLogWriter.WriteLog("frmDPFailedTransactionLog" , "btnView_Click" , ex.ToString());
                // Clearing the grid stops an earlier result staying on screen as if it matched the
                // new filter.
                dtgrdTransactionLog.DataSource = null;
                MessageBox.Show("Unable to retrieve the transaction log", "DP Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region GetTransactionLog
        /// <summary>
        /// Has no catch of its own; exceptions reach the catch in btnView_Click, which logs them
        /// and tells the user.
        /// </summary>
        private void GetTransactionLog()
        {
            string sTransType = string.Empty;

            // HOLD and RELEASE become the one-letter codes passed as @TransType. ALL, or no
            // selection, sends an empty string.
            if (cmbTransType.SelectedItem == "HOLD")
            {
                sTransType = "H";
            }
            else if (cmbTransType.SelectedItem == "RELEASE")
            {
                sTransType = "R";
            }
            else
            {
                sTransType = "";
            }

            // Date mode passes @FromDate and @ToDate, while All mode passes empty literals in
            // their place; both pass 'N' as the third argument.
            if (intGenerateAllFlag == 0) // For Date Filter
            {
                strQuery = "Exec stp_GetDPFailedTransactionLogs @FromDate, @ToDate,'N', @TransType, @DPBankId, @UserId";
            }
            else if (intGenerateAllFlag == 1) // For All Filter
            {
                strQuery = "Exec stp_GetDPFailedTransactionLogs '', '','N', @TransType, @DPBankId, @UserId";
            }
            else if (intGenerateAllFlag == 2) // For Phishing Filter
            {
                strQuery = "Exec stp_GetDPFailedTransactionLogs @FromDate, @ToDate,'T', @TransType, @DPBankId, @UserId";
            }			
            
				DataSet dsTransactionTable = new DataSet() ;
				dtTransactionLog = new DataTable("TransactionLog");

				Main.daDPAdmin = new SqlDataAdapter(strQuery, Main.connDPAdmin);
				// Both date parameters are added in every mode; in All mode the query text does
				// not refer to them.
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", strFromDate);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", strToDate);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@TransType", sTransType);
				// Bank id and user id are sent with a leading space, so "AB" goes as " AB" and an
				// empty user id goes as a single space. If the bank combo has no rows,
				// SelectedValue is null, ToString throws, and View reports the error.
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPBankId", " " + cmbBank.SelectedValue.ToString());
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@UserId", " " + txtUserId.Text.Trim());
				// Fill opens Main.connDPAdmin itself if it is closed and returns it to that state
				// afterwards.
				Main.daDPAdmin.Fill(dsTransactionTable);
				Main.daDPAdmin.Dispose();
            
				// Order matters, because the grid code below hides and locks columns by index.
				// Select is 0, Transaction DateTime 9, DPBeneficiaryId 12, DPClientId 13, Broker
				// Id 15 and Exchange 16, so inserting a column here shifts every index used below.
				dtTransactionLog.Columns.Add(new DataColumn("Select", typeof(Boolean)));
				dtTransactionLog.Columns.Add(new DataColumn("Transaction Type", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("User Id", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("Group Id", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("Scrip Name", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("ISIN No", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("Qty", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("Status", typeof(string)));
				dtTransactionLog.Columns.Add(new DataColumn("Reason", typeof(string)));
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

				if (dsTransactionTable.Tables[0].Rows.Count > 0)
				{
					for (int iIndex= 0; iIndex < dsTransactionTable.Tables[0].Rows.Count; iIndex++)
					{
						drTransactionLog = dtTransactionLog.NewRow();
                        // The Select checkbox starts unticked for every row.
                        drTransactionLog[0] = false;
                        drTransactionLog["Transaction Type"] = dsTransactionTable.Tables[0].Rows[iIndex]["TransType"];
                        drTransactionLog["User Id"] = dsTransactionTable.Tables[0].Rows[iIndex]["sUserId"];
                        drTransactionLog["Group Id"] = dsTransactionTable.Tables[0].Rows[iIndex]["sGroupId"];
                        drTransactionLog["Scrip Name"] = dsTransactionTable.Tables[0].Rows[iIndex]["sScripname"];
                        drTransactionLog["ISIN No"] = dsTransactionTable.Tables[0].Rows[iIndex]["sISINNo"];
                        drTransactionLog["Qty"] = dsTransactionTable.Tables[0].Rows[iIndex]["nQuantity"];
                        // Status and Reason are fixed text for every row, not values read from the
                        // result.
                        drTransactionLog["Status"] ="FAILURE";
                        drTransactionLog["Reason"] ="INCOMPLETE TRANSACTION";
						// dtDateTime fills both this column and Date Time at index 18; this copy
						// is the one hidden at index 9.
						drTransactionLog["Transaction DateTime"] = dsTransactionTable.Tables[0].Rows[iIndex]["dtDateTime"];
                        drTransactionLog["TxnRefNo"] = dsTransactionTable.Tables[0].Rows[iIndex]["sDPTxnRefNo"];
                        drTransactionLog["User Code"] = dsTransactionTable.Tables[0].Rows[iIndex]["sDealerCode"];
                        drTransactionLog["DPBeneficiaryId"] = dsTransactionTable.Tables[0].Rows[iIndex]["sDPBeneficiaryId"];
                        drTransactionLog["DPClientId"] = dsTransactionTable.Tables[0].Rows[iIndex]["sDPClientId"];
                        drTransactionLog["DPName"] = dsTransactionTable.Tables[0].Rows[iIndex]["sDPBankId"];
                        drTransactionLog["Broker Id"] = dsTransactionTable.Tables[0].Rows[iIndex]["sBrokerId"];
                        drTransactionLog["Exchange"] = dsTransactionTable.Tables[0].Rows[iIndex]["sExchange"];
                        drTransactionLog["Manager IP"] = dsTransactionTable.Tables[0].Rows[iIndex]["sManagerId"];
                        drTransactionLog["Date Time"] = dsTransactionTable.Tables[0].Rows[iIndex]["dtDateTime"];
             
                        dtTransactionLog.Rows.Add(drTransactionLog);
						drTransactionLog = null;
					}
				}
				else  
				{
					// With no rows the warning appears, but the empty table is still added and
					// bound, so the column settings below still find all 19 columns.
					MessageBox.Show("No records found" , "DP Update Transaction" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
				}

            // Added after Fill, so when the procedure returns one result set this table sits at
            // Tables[1], which the grid binds to.
            dsTransactionTable.Tables.Add(dtTransactionLog);
            dtgrdTransactionLog.DataSource = dsTransactionTable.Tables[1].DefaultView;
            // The grid generates one column per table column in order, so these indexes follow the
            // list above. Select at index 0 is left writable so rows can be ticked.
            dtgrdTransactionLog.Columns[1].ReadOnly = true;
            dtgrdTransactionLog.Columns[2].ReadOnly = true;
            dtgrdTransactionLog.Columns[3].ReadOnly = true;
            dtgrdTransactionLog.Columns[4].ReadOnly = true;
            dtgrdTransactionLog.Columns[5].ReadOnly = true;
            dtgrdTransactionLog.Columns[6].ReadOnly = true;
            dtgrdTransactionLog.Columns[7].ReadOnly = true;
            dtgrdTransactionLog.Columns[8].ReadOnly = true;
            dtgrdTransactionLog.Columns[9].Visible = false;
            dtgrdTransactionLog.Columns[10].Visible = false;
            dtgrdTransactionLog.Columns[11].Visible = false;
            // Group Id is made read-only above and then hidden as well.
            dtgrdTransactionLog.Columns[3].Visible = false;

            // Exactly one of the two DP id columns stays visible, chosen by strDPView.
            if (strDPView == "ON")
            {
                dtgrdTransactionLog.Columns[12].Visible = false;
            }
            else
            {
                dtgrdTransactionLog.Columns[13].Visible = false;
            }
            // Broker Id and Exchange are hidden, while Manager IP and Date Time stay visible as
            // read-only.
            dtgrdTransactionLog.Columns[15].Visible = false;
            dtgrdTransactionLog.Columns[16].Visible = false;
            dtgrdTransactionLog.Columns[17].ReadOnly = true;
            dtgrdTransactionLog.Columns[18].ReadOnly = true;
        }
        #endregion
        private void frmDPFailedTransactionLog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //27 is ASCII for esc key
            if (e.KeyChar == Convert.ToChar(27))
                this.Close();
        }
        /// <summary>
        /// Binds the active DPs returned through CommonMethods.FilterDPList, showing sDPBankName
        /// and using sDPBankId as the value GetTransactionLog sends. It has no catch of its own, so
        /// Load's catch handles its failures.
        /// </summary>
        private void FillBankDetails()
        {
            DataSet DataRs;

            Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetActiveDPDetails", Main.connDPAdmin);

            DataRs = new DataSet();

            Main.daDPAdmin.Fill(DataRs);
            Main.daDPAdmin.Dispose();

            cmbBank.DataSource = CommonMethods.FilterDPList(DataRs.Tables[0]);
            cmbBank.DisplayMember = "sDPBankName";
            cmbBank.ValueMember = "sDPBankId";
        }

        #endregion

        #region Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.lblTransType = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.lblBank = new System.Windows.Forms.Label();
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
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.cmbBank);
            this.groupBox1.Controls.Add(this.lblBank);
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
            this.groupBox1.Size = new System.Drawing.Size(722, 116);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // cmbTransType
            // 
            this.cmbTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransType.FormattingEnabled = true;
            this.cmbTransType.Items.AddRange(new object[] {
            "ALL",
            "HOLD",
            "RELEASE"});
            this.cmbTransType.Location = new System.Drawing.Point(90, 49);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 5;
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(8, 52);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 18;
            this.lblTransType.Text = "Trans. Type:";
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(574, 49);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(130, 21);
            this.txtUserId.TabIndex = 7;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(517, 52);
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
            this.cmbBank.Location = new System.Drawing.Point(298, 49);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(200, 21);
            this.cmbBank.TabIndex = 6;
            // 
            // lblBank
            // 
            this.lblBank.AutoSize = true;
            this.lblBank.Location = new System.Drawing.Point(231, 52);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(60, 13);
            this.lblBank.TabIndex = 12;
            this.lblBank.Text = "DP Name:";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(314, 85);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(91, 25);
            this.btnView.TabIndex = 8;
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
            this.dpUptoDate.TabIndex = 4;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(201, 15);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(175, 21);
            this.dpFromDate.TabIndex = 3;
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
            this.rdbtnByDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnByDate.Location = new System.Drawing.Point(74, 15);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
            this.rdbtnByDate.TabIndex = 2;
            this.rdbtnByDate.Text = "Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Checked = true;
            this.rdbtnAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnAll.Location = new System.Drawing.Point(6, 15);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 1;
            this.rdbtnAll.TabStop = true;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // dtgrdTransactionLog
            // 
            this.dtgrdTransactionLog.AllowUserToAddRows = false;
            this.dtgrdTransactionLog.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdTransactionLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdTransactionLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.dtgrdTransactionLog.Location = new System.Drawing.Point(12, 134);
            this.dtgrdTransactionLog.MultiSelect = false;
            this.dtgrdTransactionLog.Name = "dtgrdTransactionLog";
            this.dtgrdTransactionLog.RowHeadersVisible = false;
            this.dtgrdTransactionLog.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdTransactionLog.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdTransactionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdTransactionLog.Size = new System.Drawing.Size(722, 323);
            this.dtgrdTransactionLog.TabIndex = 9;
            // 
            // frmDPFailedTransactionLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 469);
            this.Controls.Add(this.dtgrdTransactionLog);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmDPFailedTransactionLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DP Failed Transaction";
            this.Load += new System.EventHandler(this.frmDPFailedTransactionLog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdTransactionLog)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
