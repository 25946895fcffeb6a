/*
 * Shows a filterable log of hold and release transactions, read through a stored procedure into a
 * read-only grid. On load the form opens a log writer, fills the DP list, picks the first
 * transaction type and matches the date pickers to the All/Date choice. The View button checks the
 * date range and stores it as invariant text in fields. GetUpdateTransactionLog then turns the
 * radio, combo and text filters into parameters, runs the query and copies the result into a table
 * with display column names. Both queries use the connection and adapter held by a frmMain
 * instance, and the load, radio and view handlers catch and log exceptions instead of letting them
 * escape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using FT.GenericBL;
using FT.iNetNet;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Holds the filter controls, the result grid and the query state that the View path builds up
    /// across calls.
    /// </summary>
    public class frmDPUpdateTransactionLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the Load handler; every catch block writes through it, so it must exist
        /// before any handler can log.
        /// </summary>
        private LogWriter objLogWriter;
        /// <summary>
        /// 1 queries without a date range and 0 passes the picked range; SelectOption sets it from
        /// the radio buttons, and the Load call sets it to 0 because the Date radio starts checked.
        /// </summary>
        private int intGenerateAllFlag = 1;
        /// <summary>
        /// Rebuilt on every query from intGenerateAllFlag.
        /// </summary>
        private string strQuery = "";
        /// <summary>
        /// Set only after btnView_Click's checks pass; in All mode they are still bound as
        /// parameters, but the query text uses empty literals in their place.
        /// </summary>
        private string strFromDate = "";
        private string strToDate = "";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dtgrdUpdateTransactionLog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblUptoDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.RadioButton rdbtnByDate;
        private System.Windows.Forms.RadioButton rdbtnAll;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label lblTransType;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.ComboBox cmbBankId;
        private System.Windows.Forms.ComboBox cmbTransType;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbtnStatusAll;
        private System.Windows.Forms.RadioButton rdbtnStatusSuccess;
        private System.Windows.Forms.RadioButton rdbtnStatusFailure;
        private System.Windows.Forms.GroupBox gbStatus;
        /// <summary>
        /// Supplies the connection and the data adapter field; both queries assign a new adapter to
        /// daDPAdmin on this instance and dispose it after Fill.
        /// </summary>
        frmMain Main = new frmMain();
        public frmDPUpdateTransactionLog()
        {
            InitializeComponent();
            // The designer creates the To picker first, so both open with the From picker's value.
            dpUptoDate.Value = dpFromDate.Value;
        }
        /// <summary>
        /// Order matters: the log writer comes first so later failures can be logged, and
        /// SelectOption runs after the controls are filled so the flag and picker state match the
        /// checked radio.
        /// </summary>
        private void frmDPUpdateTransactionLog_Load(object sender, System.EventArgs e)
        {
            try
            {
                objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
                FillBankDetails();
                // Index 0 is ALL, which maps to an empty transaction type filter.
                cmbTransType.SelectedIndex = 0;
                SelectOption();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPReleaseUpdateLog", "frmDPReleaseUpdateLog_Load", ex.Message.ToString());
            }
        }
        /// <summary>
        /// The date checks run in both modes, even when the pickers are disabled; any failed check
        /// resets both pickers to now and returns without querying.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.DateTime objCurrentDate = System.DateTime.Now;
                // Compare returns 1 when the first value is later, so a From time in the future is
                // rejected.
                if (System.DateTime.Compare(dpFromDate.Value, objCurrentDate) == 1)
                {
                    MessageBox.Show("From Date should not be greater than Current Date", "DP Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = objCurrentDate;
                    dpUptoDate.Value = objCurrentDate;
                    return;
                }
                if (dpFromDate.Value > dpUptoDate.Value)
                {
                    MessageBox.Show("From Date should not be greater than To Date", "DP Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = objCurrentDate;
                    dpUptoDate.Value = objCurrentDate;
                    return;
                }
                if (System.DateTime.Compare(dpUptoDate.Value, objCurrentDate) == 1)
                {
                    MessageBox.Show("To Date should not be greater than Current Date", "DP Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = objCurrentDate;
                    dpUptoDate.Value = objCurrentDate;
                    return;
                }
                // Month first with a 12-hour clock and AM/PM marker, invariant so the text does
                // not follow the user's locale; a time of 14:30:05 is written as 02:30:05 PM.
                strFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                strToDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                GetUpdateTransactionLog();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPReleaseUpdateLog", "btnView_Click", ex.ToString());
                // Clearing DataSource empties the grid, so rows from an earlier query don't appear
                // next to the error.
                dtgrdUpdateTransactionLog.DataSource = null;
                MessageBox.Show("Unable to retrieve the transaction log", "DP Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Both radio handlers call SelectOption, which reads the current Checked states, so it
        /// doesn't matter which of the pair fires.
        /// </summary>
        private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPReleaseUpdateLog", "rdbtnAll_CheckedChanged", ex.Message.ToString());
            }
        }
        private void rdbtnByDate_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPReleaseUpdateLog", "rdbtnAll_CheckedChanged", ex.ToString());
            }
        }
        /// <summary>
        /// Enables the pickers only in Date mode and sets the flag that GetUpdateTransactionLog
        /// reads; if neither radio is checked, nothing changes.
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
                    intGenerateAllFlag = 0;
                    dpFromDate.CustomFormat = "dd-MMM-yyyy ";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPReleaseUpdateLog", "SelectOption", ex.ToString());
            }
        }
        /// <summary>
        /// Maps UI choices to short codes, runs stp_GetUpdateTransactionLogs with them, and copies
        /// each row into a table with display headers bound to the grid; exceptions propagate to
        /// btnView_Click.
        /// </summary>
        private void GetUpdateTransactionLog()
        {
            string strStatus = "";
            // All gives A, Success gives S, and anything else, including Failure, gives F.
            if (rdbtnStatusAll.Checked == true)
            {
                strStatus = "A";
            }
            else if (rdbtnStatusSuccess.Checked == true)
            {
                strStatus = "S";
            }
            else
            {
                strStatus = "F";
            }
            // HOLD gives H and RELEASE gives R; ALL gives an empty string.
            string strTransType = string.Empty;
            if (cmbTransType.SelectedItem == "HOLD")
            {
                strTransType = "H";
            }
            else if (cmbTransType.SelectedItem == "RELEASE")
            {
                strTransType = "R";
            }
            else
            {
                strTransType = "";
            }
            // Convert.ToString turns a null SelectedValue, such as from an empty list, into an
            // empty string.
            string strBankId = Convert.ToString(cmbBankId.SelectedValue);
            string strUserId = txtUserId.Text.Trim();
            // The same procedure runs either way; in All mode the two date arguments are empty
            // literals, so the @FromDate and @ToDate parameters added below are not referenced by
            // the text.
            if (intGenerateAllFlag == 0)
            {
                strQuery = " Exec stp_GetUpdateTransactionLogs @Status, @FromDate, @ToDate, 'N', @TransType, @BankId, @UserId";
            }
            else if (intGenerateAllFlag == 1)
            {
                strQuery = " Exec stp_GetUpdateTransactionLogs @Status, '', '', 'N', @TransType, @BankId, @UserId";
            }
            SqlCommand cmdTransactionLog = new SqlCommand(strQuery, Main.connDPAdmin);
            cmdTransactionLog.Parameters.AddWithValue("@Status", strStatus);
            cmdTransactionLog.Parameters.AddWithValue("@FromDate", strFromDate);
            cmdTransactionLog.Parameters.AddWithValue("@ToDate", strToDate);
            cmdTransactionLog.Parameters.AddWithValue("@TransType", strTransType);
            cmdTransactionLog.Parameters.AddWithValue("@BankId", strBankId);
            cmdTransactionLog.Parameters.AddWithValue("@UserId", strUserId);
            DataSet dsTransactionLog = new DataSet();
            DataTable dtTransationLog;
            dtTransationLog = new DataTable("UpdateTransactionLog");
            Main.daDPAdmin = new SqlDataAdapter(cmdTransactionLog);
            Main.daDPAdmin.Fill(dsTransactionLog);
            Main.daDPAdmin.Dispose();
            // Column order here sets the grid's column order; the names are display headers,
            // mapped from the procedure's column names in the loop below.
            dtTransationLog.Columns.Add(new DataColumn("DP Name", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Trans Type", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("User Id", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Group Id", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Scrip Name", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("ISIN No", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Qty", typeof(int)));
            dtTransationLog.Columns.Add(new DataColumn("DPBeneficiaryId", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Status", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("Message", typeof(string)));
            dtTransationLog.Columns.Add(new DataColumn("DateTime", typeof(string)));
            DataRow dr;
            string dpBenId="";
            // The config switch picks which source column fills DPBeneficiaryId: ON reads
            // sDPBeneficiaryId and any other value reads sDPClientBeneficiaryId; the chosen column
            // must exist in the result or the row lookup throws.
            if (PGConfigManager.PG_DPReportView == "ON") 
            {
                dpBenId = "sDPBeneficiaryId";
            }
            else
            {
                dpBenId = "sDPClientBeneficiaryId";
            }
            // With no rows a message appears, but the empty table is still bound below, which
            // clears the grid's previous rows and keeps the headers.
            if (dsTransactionLog.Tables[0].Rows.Count > 0)
            {
                for (int iCnt = 0; iCnt < dsTransactionLog.Tables[0].Rows.Count; iCnt++)
                {
                    dr = dtTransationLog.NewRow();
                    dr["DP Name"] = dsTransactionLog.Tables[0].Rows[iCnt]["sDPBankId"];
                    dr["Trans Type"] = dsTransactionLog.Tables[0].Rows[iCnt]["TransType"];
                    dr["User Id"] = dsTransactionLog.Tables[0].Rows[iCnt]["sUserId"];
                    dr["Group Id"] = dsTransactionLog.Tables[0].Rows[iCnt]["sGroupId"];
                    dr["Scrip Name"] = dsTransactionLog.Tables[0].Rows[iCnt]["sScripname"];
                    dr["ISIN No"] = dsTransactionLog.Tables[0].Rows[iCnt]["sISINNo"];
                    dr["Qty"] = dsTransactionLog.Tables[0].Rows[iCnt]["nQuantity"];
                    dr["DPBeneficiaryId"] = dsTransactionLog.Tables[0].Rows[iCnt][dpBenId];
                    dr["Status"] = dsTransactionLog.Tables[0].Rows[iCnt]["Status"];
                    dr["Message"] = dsTransactionLog.Tables[0].Rows[iCnt]["sErrorMsg"];
                    dr["DateTime"] = dsTransactionLog.Tables[0].Rows[iCnt]["dtDateTime"];
                    dtTransationLog.Rows.Add(dr);
                    dr = null;
                }
            }
            else
            {
                MessageBox.Show("No records found", "DP Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Fill put the procedure's result at index 0, so when it returns one result set this
            // table lands at index 1, which is what the grid binds to.
            dsTransactionLog.Tables.Add(dtTransationLog);
            dtgrdUpdateTransactionLog.DataSource = dsTransactionLog.Tables[1].DefaultView;
        }
        /// <summary>
        /// Fires for keys typed into any child control because the designer sets KeyPreview;
        /// Keys.Escape converts to the escape character, code 27.
        /// </summary>
        private void frmDPUpdateTransactionLog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                this.Close();
            }
        }
        private void FillBankDetails()
        {
            DataSet dsDPDetails = new DataSet();
            Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetActiveDPDetails", Main.connDPAdmin);
            Main.daDPAdmin.Fill(dsDPDetails);
            Main.daDPAdmin.Dispose();
            cmbBankId.DataSource = CommonMethods.FilterDPList(dsDPDetails.Tables[0]);
            cmbBankId.DisplayMember = "sDPBankName";
            cmbBankId.ValueMember = "sDPBankId";
        }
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
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: Date mode and All status start checked, the user id box upper-cases
        /// input up to 25 characters, and the transaction type list holds ALL, HOLD and RELEASE in
        /// the order that the Load handler's index 0 relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dtgrdUpdateTransactionLog = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.cmbBankId = new System.Windows.Forms.ComboBox();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.lblBank = new System.Windows.Forms.Label();
            this.lblTransType = new System.Windows.Forms.Label();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.btnView = new System.Windows.Forms.Button();
            this.rdbtnStatusAll = new System.Windows.Forms.RadioButton();
            this.rdbtnStatusSuccess = new System.Windows.Forms.RadioButton();
            this.rdbtnStatusFailure = new System.Windows.Forms.RadioButton();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdUpdateTransactionLog)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gbStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgrdUpdateTransactionLog
            // 
            this.dtgrdUpdateTransactionLog.AllowUserToAddRows = false;
            this.dtgrdUpdateTransactionLog.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdUpdateTransactionLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdUpdateTransactionLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdUpdateTransactionLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtgrdUpdateTransactionLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdUpdateTransactionLog.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgrdUpdateTransactionLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgrdUpdateTransactionLog.DefaultCellStyle = dataGridViewCellStyle3;
            this.dtgrdUpdateTransactionLog.Location = new System.Drawing.Point(12, 141);
            this.dtgrdUpdateTransactionLog.MultiSelect = false;
            this.dtgrdUpdateTransactionLog.Name = "dtgrdUpdateTransactionLog";
            this.dtgrdUpdateTransactionLog.ReadOnly = true;
            this.dtgrdUpdateTransactionLog.RowHeadersVisible = false;
            this.dtgrdUpdateTransactionLog.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdUpdateTransactionLog.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdUpdateTransactionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdUpdateTransactionLog.Size = new System.Drawing.Size(722, 334);
            this.dtgrdUpdateTransactionLog.TabIndex = 18;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.cmbBankId);
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.lblBank);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.dpUptoDate);
            this.groupBox1.Controls.Add(this.dpFromDate);
            this.groupBox1.Controls.Add(this.lblUptoDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            this.groupBox1.Controls.Add(this.rdbtnByDate);
            this.groupBox1.Controls.Add(this.rdbtnAll);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(722, 79);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 94);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 29);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(577, 48);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(130, 21);
            this.txtUserId.TabIndex = 12;
            // 
            // cmbBankId
            // 
            this.cmbBankId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankId.FormattingEnabled = true;
            this.cmbBankId.Location = new System.Drawing.Point(302, 48);
            this.cmbBankId.Name = "cmbBankId";
            this.cmbBankId.Size = new System.Drawing.Size(200, 21);
            this.cmbBankId.TabIndex = 10;
            // 
            // cmbTransType
            // 
            this.cmbTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransType.FormattingEnabled = true;
            this.cmbTransType.Items.AddRange(new object[] {
            "ALL",
            "HOLD",
            "RELEASE"});
            this.cmbTransType.Location = new System.Drawing.Point(89, 48);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 8;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(519, 51);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(52, 13);
            this.lblUserId.TabIndex = 11;
            this.lblUserId.Text = "User ID:";
            // 
            // lblBank
            // 
            this.lblBank.AutoSize = true;
            this.lblBank.Location = new System.Drawing.Point(236, 51);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(60, 13);
            this.lblBank.TabIndex = 9;
            this.lblBank.Text = "DP Name:";
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(6, 51);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 7;
            this.lblTransType.Text = "Trans. Type:";
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(433, 15);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(171, 21);
            this.dpUptoDate.TabIndex = 6;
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
            this.lblUptoDate.Location = new System.Drawing.Point(402, 20);
            this.lblUptoDate.Name = "lblUptoDate";
            this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
            this.lblUptoDate.TabIndex = 5;
            this.lblUptoDate.Text = "To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(154, 19);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(40, 16);
            this.lblFromDate.TabIndex = 3;
            this.lblFromDate.Text = "From:";
            // 
            // rdbtnByDate
            // 
            this.rdbtnByDate.Checked = true;
            this.rdbtnByDate.Location = new System.Drawing.Point(74, 15);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
            this.rdbtnByDate.TabIndex = 2;
            this.rdbtnByDate.TabStop = true;
            this.rdbtnByDate.Text = "Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Location = new System.Drawing.Point(6, 15);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 1;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(314, 106);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(64, 25);
            this.btnView.TabIndex = 17;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // rdbtnStatusAll
            // 
            this.rdbtnStatusAll.AutoSize = true;
            this.rdbtnStatusAll.Checked = true;
            this.rdbtnStatusAll.Location = new System.Drawing.Point(9, 19);
            this.rdbtnStatusAll.Name = "rdbtnStatusAll";
            this.rdbtnStatusAll.Size = new System.Drawing.Size(39, 17);
            this.rdbtnStatusAll.TabIndex = 14;
            this.rdbtnStatusAll.TabStop = true;
            this.rdbtnStatusAll.Text = "All";
            this.rdbtnStatusAll.UseVisualStyleBackColor = true;
            // 
            // rdbtnStatusSuccess
            // 
            this.rdbtnStatusSuccess.AutoSize = true;
            this.rdbtnStatusSuccess.Location = new System.Drawing.Point(63, 19);
            this.rdbtnStatusSuccess.Name = "rdbtnStatusSuccess";
            this.rdbtnStatusSuccess.Size = new System.Drawing.Size(73, 17);
            this.rdbtnStatusSuccess.TabIndex = 15;
            this.rdbtnStatusSuccess.Text = "Success";
            this.rdbtnStatusSuccess.UseVisualStyleBackColor = true;
            // 
            // rdbtnStatusFailure
            // 
            this.rdbtnStatusFailure.AutoSize = true;
            this.rdbtnStatusFailure.Location = new System.Drawing.Point(157, 19);
            this.rdbtnStatusFailure.Name = "rdbtnStatusFailure";
            this.rdbtnStatusFailure.Size = new System.Drawing.Size(63, 17);
            this.rdbtnStatusFailure.TabIndex = 16;
            this.rdbtnStatusFailure.Text = "Failure";
            this.rdbtnStatusFailure.UseVisualStyleBackColor = true;
            // 
            // gbStatus
            // 
            this.gbStatus.Controls.Add(this.rdbtnStatusFailure);
            this.gbStatus.Controls.Add(this.rdbtnStatusSuccess);
            this.gbStatus.Controls.Add(this.rdbtnStatusAll);
            this.gbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbStatus.Location = new System.Drawing.Point(12, 91);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(266, 44);
            this.gbStatus.TabIndex = 13;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status";
            // 
            // frmDPUpdateTransactionLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 487);
            this.Controls.Add(this.gbStatus);
            this.Controls.Add(this.dtgrdUpdateTransactionLog);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmDPUpdateTransactionLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DP Update Transaction Log";
            this.Load += new System.EventHandler(this.frmDPUpdateTransactionLog_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPUpdateTransactionLog_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdUpdateTransactionLog)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
