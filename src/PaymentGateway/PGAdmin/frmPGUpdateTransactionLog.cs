/*
 * Shows a filtered log of payment-gateway update transactions in a read-only grid. On load it sets
 * both date pickers to today, creates the log writer and fills the bank list from
 * stp_GetActiveBankDetails. The View button then re-reads the radio buttons through SelectOption,
 * checks the date range, formats the dates as strings and calls GetPGUpdateTransactionLog. That
 * method turns the status, type, bank and user selections into parameters for
 * stp_GetPGUpdateTransactionLogs, copies the returned rows into a table with display column names
 * and binds it to the grid. The Load, radio and View handlers catch exceptions and write them to
 * the log writer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Globalization;

namespace PaymentGateway.PGAdmin
{
    public class frmPGUpdateTransactionLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in Load and again on every View click; every catch block in the form writes
        /// through it.
        /// </summary>
        private LogWriter objLogWriter = null;
        /// <summary>
        /// With 1 the procedure gets empty date arguments, with 0 it gets the From and To strings.
        /// Load sets 1, but SelectOption resets it from the radio buttons before each query.
        /// </summary>
        private int intGenerateAllFlag = 0;
        /// <summary>
        /// Supplies the connection connPGAdmin and the adapter slot daPGAdmin, which FillBank and
        /// GetPGUpdateTransactionLog each replace with a new adapter.
        /// </summary>
        private frmMain Main = new frmMain();

        private DataSet dsUpdateTransactionLog;
        /// <summary>
        /// Scratch row reused while copying results; it is set back to null after each row is
        /// added.
        /// </summary>
        private DataRow drUpdateTransactionLog;

        private string strQuery = "";
        /// <summary>
        /// Filled by btnView_Click with invariant-culture strings just before
        /// GetPGUpdateTransactionLog reads them as parameters.
        /// </summary>
        private string strFromDate = "";
        private string strToDate = "";
        private System.ComponentModel.IContainer components;
        private DataGridView dtgrdPGUpdateTransactionLog;
        private GroupBox groupBox1;
        private Button btnView;
        private DateTimePicker dpUptoDate;
        private DateTimePicker dpFromDate;
        private Label lblUptoDate;
        private Label lblFromDate;
        private RadioButton rdbtnByDate;
        private RadioButton rdbtnAll;
        private GroupBox groupBox2;
        private RadioButton optTarnStatusFail;
        private RadioButton optTarnStatusSuccess;
        private RadioButton optTarnStatusAll;
        private TextBox txtUserId;
        private Label lblUserId;
        private ComboBox cmbTransType;
        private Label lblTransType;
        private ComboBox cmbBankId;
        private Label lblBankId;


        public frmPGUpdateTransactionLog()
        {
            InitializeComponent();
        }

        private void frmPGUpdateTransactionLog_Load(object sender, EventArgs e)
        {
            try
            {
                dpFromDate.CustomFormat = "dd-MMM-yyyy";
                dpUptoDate.CustomFormat = "dd-MMM-yyyy";

                // From starts at midnight today and To at the last tick of today,
                // 23:59:59.9999999, so the default range covers the whole day and passes the View
                // checks.
                dpFromDate.Value = DateTime.Now.Date;
                dpUptoDate.Value = ((DateTime.Now.Date).AddDays(1)).AddTicks(-1);

                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                intGenerateAllFlag = 1;

                FillDropdowns();
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGTransactionLog", "frmPGTransactionLog_Load", exp.Message.ToString());
            }
        }

        /// <summary>
        /// Switching between All and Date raises CheckedChanged on both buttons; SelectOption reads
        /// only the final state, so running it twice gives the same result.
        /// </summary>
        private void rdbtnAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SelectOption();
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGTransactionLog", "rdbtnAll_CheckedChanged", exp.Message.ToString());
            }
        }

        private void rdbtnByDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SelectOption();
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGTransactionLog", "rdbtnAll_CheckedChanged", exp.ToString());
            }
        }

        /// <summary>
        /// Enables the date pickers only in Date mode and sets intGenerateAllFlag to match; if
        /// neither button is checked, nothing changes.
        /// </summary>
        private void SelectOption()
        {
            try
            {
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

                    dpFromDate.CustomFormat = "dd-MMM-yyyy ";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
                }
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGTransactionLog", "SelectOption", exp.ToString());
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-derives intGenerateAllFlag from the radio buttons, since Load sets it to 1
                // while the designer starts with Date checked.
                this.SelectOption();

                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);

                // End of today: tomorrow's midnight minus one tick. A From or To value after it
                // lies in the future.
                DateTime dtCurrentDateTime = (DateTime.Now.Date).AddDays(1).AddTicks(-1);

                // These checks run in All mode too, on whatever values the disabled pickers hold;
                // the first failing check shows its warning and returns without querying.
                if (DateTime.Compare(dpFromDate.Value, dtCurrentDateTime) == 1)
                {
                    MessageBox.Show("From Date should not be greater than Current Date", "PG Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (dpFromDate.Value > dpUptoDate.Value)
                {
                    MessageBox.Show("From Date should not be greater than To Date", "PG Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (DateTime.Compare(dpUptoDate.Value, dtCurrentDateTime) == 1)
                {
                    MessageBox.Show("To Date should not be greater than Current Date", "PG Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // hh:mm:ss drops the fractional ticks, so the end-of-day value is sent as
                    // 11:59:59 PM. The '/' and 'tt' follow the invariant culture.
                    this.strFromDate = this.dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                    this.strToDate = this.dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);

                    GetPGUpdateTransactionLog();
                }
            }
            catch (Exception exp)
            {
                // Any exception from the checks or the query ends here: it is logged, the grid is
                // unbound so earlier rows do not remain, and an error box is shown.
                objLogWriter.WriteLog("frmPGTransactionLog", "btnView_Click", exp.ToString());
                dtgrdPGUpdateTransactionLog.DataSource = null;
                MessageBox.Show("Unable to retrieve the transaction log", "PG Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the filter values from the controls, runs the procedure and rebuilds a display
        /// table from the first result set. Exceptions are not caught here and reach btnView_Click.
        /// </summary>
        private void GetPGUpdateTransactionLog()
        {
            string strTransStatus = "";

            // Status code: All gives "A", Success gives "S", and anything else, including Failure,
            // gives "F".
            if (optTarnStatusAll.Checked == true)
            {
                strTransStatus = "A";
            }
            else if (optTarnStatusSuccess.Checked == true)
            {
                strTransStatus = "S";
            }
            else
            {
                strTransStatus = "F";
            }

            string strTransType = string.Empty;

            // "ALL" matches none of these branches, so for it the type sent stays an empty string.
            if (cmbTransType.SelectedItem == (object)"HOLD")
            {
                strTransType = "H";
            }
            else if (cmbTransType.SelectedItem == (object)"RELEASE")
            {
                strTransType = "R";
            }
            else if (cmbTransType.SelectedItem == (object)"FUND TRANSFER")
            {
                strTransType = "FT";
            }

            string strBankId = string.Empty;

            // Index 0, the first bank row, and -1, no selection, both send an empty bank id; only
            // later rows send their sBankId value.
            if (cmbBankId.SelectedIndex > 0)
            {
                strBankId = cmbBankId.SelectedValue.ToString();
            }
            else
            {
                strBankId = string.Empty;
            }


            // Only flag 0 puts the date parameters into the call; with flag 1 both dates are empty
            // literals, though @FromDate and @ToDate are still added below.
            if (intGenerateAllFlag == 0)
            {
                this.strQuery = " Exec stp_GetPGUpdateTransactionLogs @TransStatus, @FromDate, @ToDate, 'N', @BankId, @UserId, @TransType";
            }
            else if (intGenerateAllFlag == 1)
            {
                this.strQuery = " Exec stp_GetPGUpdateTransactionLogs @TransStatus, '', '', 'N', @BankId, @UserId, @TransType";
            }

            DataTable dtUpdateTransactionLog;
            DataSet dsUpdateTransactionLog = new DataSet();

            dtUpdateTransactionLog = new DataTable("UpdateTransactionLog");

            // A fresh adapter replaces Main.daPGAdmin for this query and is disposed right after
            // Fill.
            Main.daPGAdmin = new SqlDataAdapter(this.strQuery, Main.connPGAdmin);
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@TransStatus", strTransStatus);
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", strFromDate);
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", strToDate);
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", strBankId);
            // The user id is trimmed; the text box already forces upper case and at most 25
            // characters.
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@UserId", txtUserId.Text.Trim());
            Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@TransType", strTransType);
            // Fill puts the procedure's result rows into Tables[0] of the local data set.
            Main.daPGAdmin.Fill(dsUpdateTransactionLog);
            Main.daPGAdmin.Dispose();

            // The display table uses readable column names, all typed as strings, so amounts and
            // dates are stored as converted text.
            dtUpdateTransactionLog.Columns.Add(new DataColumn("User Id", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("TransType", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Transaction Ref No", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Amount", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Currency", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Bank Id", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Manager IP", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Product", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Merchant Id", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Status", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Message", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("DateTime", typeof(System.String)));
            dtUpdateTransactionLog.Columns.Add(new DataColumn("Bank Ref No", typeof(System.String)));

            // An empty result still falls through to the binding below, so after the warning the
            // grid shows an empty table instead of earlier rows.
            if (dsUpdateTransactionLog.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsUpdateTransactionLog.Tables[0].Rows.Count; i++)
                {
                    drUpdateTransactionLog = dtUpdateTransactionLog.NewRow();

                    drUpdateTransactionLog["User Id"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sFromCustId"];
                    drUpdateTransactionLog["TransType"] = dsUpdateTransactionLog.Tables[0].Rows[i]["TransType"];
                    drUpdateTransactionLog["Transaction Ref No"] = dsUpdateTransactionLog.Tables[0].Rows[i]["nTxnRefNo"];
                    drUpdateTransactionLog["Amount"] = dsUpdateTransactionLog.Tables[0].Rows[i]["nAmount"];
                    drUpdateTransactionLog["Currency"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sCurrency"];
                    drUpdateTransactionLog["Bank Id"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sBankId"];
                    drUpdateTransactionLog["Manager IP"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sManagerId"];
                    drUpdateTransactionLog["Product"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sProduct"];
                    drUpdateTransactionLog["Merchant Id"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sPID"];
                    drUpdateTransactionLog["Status"] = dsUpdateTransactionLog.Tables[0].Rows[i]["Status"];
                    drUpdateTransactionLog["Message"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sErrorMsg"];
                    drUpdateTransactionLog["DateTime"] = dsUpdateTransactionLog.Tables[0].Rows[i]["dtDateTime"];

                    // sBankRefNo may be absent from the result; without it the Bank Ref No cell
                    // stays DBNull.
                    if (dsUpdateTransactionLog.Tables[0].Columns.Contains("sBankRefNo"))
                    {
                        drUpdateTransactionLog["Bank Ref No"] = dsUpdateTransactionLog.Tables[0].Rows[i]["sBankRefNo"];
                    }

                    dtUpdateTransactionLog.Rows.Add(drUpdateTransactionLog);

                    drUpdateTransactionLog = null;
                }
            }
            else
            {
                MessageBox.Show("No records found", "PG Update Transaction Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Adding the display table after Fill makes it Tables[1]; the grid binds to its
            // default view.
            dsUpdateTransactionLog.Tables.Add(dtUpdateTransactionLog);
            dtgrdPGUpdateTransactionLog.DataSource = dsUpdateTransactionLog.Tables[1].DefaultView;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape closes the form even when a child
        /// control has focus.
        /// </summary>
        private void frmPGUpdateTransactionLog_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Called from Load: binds the bank list, then selects the first transaction type, "ALL".
        /// </summary>
        private void FillDropdowns()
        {
            FillBank();

            cmbTransType.SelectedIndex = 0;

        }

        /// <summary>
        /// Binds the bank combo directly to the first result table: sBankName is shown and sBankId
        /// is what SelectedValue returns.
        /// </summary>
        private void FillBank()
        {
            DataSet dsPG = new DataSet();

            Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetActiveBankDetails", Main.connPGAdmin);
            Main.daPGAdmin.Fill(dsPG);
            Main.daPGAdmin.Dispose();

            cmbBankId.DataSource = dsPG.Tables[0];
            cmbBankId.DisplayMember = "sBankName";
            cmbBankId.ValueMember = "sBankId";
        }

        /// <summary>
        /// Disposes the designer container, when there is one, before the base form cleanup.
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
        /// Designer layout: Date mode and All status start checked, the type list holds ALL, FUND
        /// TRANSFER, HOLD and RELEASE, the grid is read-only with full-row selection, and the Load,
        /// KeyPress, radio and View handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dtgrdPGUpdateTransactionLog = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.lblTransType = new System.Windows.Forms.Label();
            this.cmbBankId = new System.Windows.Forms.ComboBox();
            this.lblBankId = new System.Windows.Forms.Label();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.btnView = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.optTarnStatusFail = new System.Windows.Forms.RadioButton();
            this.optTarnStatusSuccess = new System.Windows.Forms.RadioButton();
            this.optTarnStatusAll = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdPGUpdateTransactionLog)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgrdPGUpdateTransactionLog
            // 
            this.dtgrdPGUpdateTransactionLog.AllowUserToAddRows = false;
            this.dtgrdPGUpdateTransactionLog.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdPGUpdateTransactionLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdPGUpdateTransactionLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdPGUpdateTransactionLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtgrdPGUpdateTransactionLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdPGUpdateTransactionLog.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgrdPGUpdateTransactionLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgrdPGUpdateTransactionLog.DefaultCellStyle = dataGridViewCellStyle3;
            this.dtgrdPGUpdateTransactionLog.Location = new System.Drawing.Point(12, 143);
            this.dtgrdPGUpdateTransactionLog.MultiSelect = false;
            this.dtgrdPGUpdateTransactionLog.Name = "dtgrdPGUpdateTransactionLog";
            this.dtgrdPGUpdateTransactionLog.ReadOnly = true;
            this.dtgrdPGUpdateTransactionLog.RowHeadersVisible = false;
            this.dtgrdPGUpdateTransactionLog.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdPGUpdateTransactionLog.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdPGUpdateTransactionLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdPGUpdateTransactionLog.Size = new System.Drawing.Size(759, 355);
            this.dtgrdPGUpdateTransactionLog.TabIndex = 18;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.cmbBankId);
            this.groupBox1.Controls.Add(this.lblBankId);
            this.groupBox1.Controls.Add(this.dpUptoDate);
            this.groupBox1.Controls.Add(this.dpFromDate);
            this.groupBox1.Controls.Add(this.lblUptoDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            this.groupBox1.Controls.Add(this.rdbtnByDate);
            this.groupBox1.Controls.Add(this.rdbtnAll);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(759, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(591, 45);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(141, 21);
            this.txtUserId.TabIndex = 12;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(533, 48);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(52, 13);
            this.lblUserId.TabIndex = 11;
            this.lblUserId.Text = "User ID:";
            // 
            // cmbTransType
            // 
            this.cmbTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransType.FormattingEnabled = true;
            this.cmbTransType.Items.AddRange(new object[] {
            "ALL",
            "FUND TRANSFER",
            "HOLD",
            "RELEASE"});
            this.cmbTransType.Location = new System.Drawing.Point(405, 43);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 10;
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(323, 48);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 9;
            this.lblTransType.Text = "Trans. Type:";
            // 
            // cmbBankId
            // 
            this.cmbBankId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankId.FormattingEnabled = true;
            this.cmbBankId.Location = new System.Drawing.Point(67, 45);
            this.cmbBankId.Name = "cmbBankId";
            this.cmbBankId.Size = new System.Drawing.Size(200, 21);
            this.cmbBankId.TabIndex = 8;
            // 
            // lblBankId
            // 
            this.lblBankId.AutoSize = true;
            this.lblBankId.Location = new System.Drawing.Point(7, 46);
            this.lblBankId.Name = "lblBankId";
            this.lblBankId.Size = new System.Drawing.Size(54, 13);
            this.lblBankId.TabIndex = 7;
            this.lblBankId.Text = "Bank ID:";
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
            this.btnView.Location = new System.Drawing.Point(304, 106);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(64, 25);
            this.btnView.TabIndex = 17;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.optTarnStatusFail);
            this.groupBox2.Controls.Add(this.optTarnStatusSuccess);
            this.groupBox2.Controls.Add(this.optTarnStatusAll);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 94);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 43);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // optTarnStatusFail
            // 
            this.optTarnStatusFail.Location = new System.Drawing.Point(169, 16);
            this.optTarnStatusFail.Name = "optTarnStatusFail";
            this.optTarnStatusFail.Size = new System.Drawing.Size(64, 18);
            this.optTarnStatusFail.TabIndex = 16;
            this.optTarnStatusFail.Text = "Failure";
            // 
            // optTarnStatusSuccess
            // 
            this.optTarnStatusSuccess.Location = new System.Drawing.Point(74, 16);
            this.optTarnStatusSuccess.Name = "optTarnStatusSuccess";
            this.optTarnStatusSuccess.Size = new System.Drawing.Size(74, 18);
            this.optTarnStatusSuccess.TabIndex = 15;
            this.optTarnStatusSuccess.Text = "Success";
            // 
            // optTarnStatusAll
            // 
            this.optTarnStatusAll.Checked = true;
            this.optTarnStatusAll.Location = new System.Drawing.Point(6, 16);
            this.optTarnStatusAll.Name = "optTarnStatusAll";
            this.optTarnStatusAll.Size = new System.Drawing.Size(50, 18);
            this.optTarnStatusAll.TabIndex = 14;
            this.optTarnStatusAll.TabStop = true;
            this.optTarnStatusAll.Text = "All";
            // 
            // frmPGUpdateTransactionLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 510);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dtgrdPGUpdateTransactionLog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnView);
            this.KeyPreview = true;
            this.Name = "frmPGUpdateTransactionLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PG Update Transaction Log";
            this.Load += new System.EventHandler(this.frmPGUpdateTransactionLog_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPGUpdateTransactionLog_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdPGUpdateTransactionLog)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
