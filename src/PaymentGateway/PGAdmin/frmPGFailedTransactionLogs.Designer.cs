using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;



using System.Windows.Forms;

using System.Data.SqlClient;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Report of failed payment gateway transactions.
    /// </summary>
    public class frmPGFailedTransactionLogs : System.Windows.Forms.Form
    {
        LogWriter objLogWriter;
        private int intGenerateAllFlag = 0, intRetVal;
        DataRow drFailedTransaction;
        public DataTable dtFailedTransaction;
        int iNoOfUsers, iFailedCount;
        string strOdinConnection;
        DataSet dsMappedPeriodicity;

        private System.ComponentModel.IContainer components = null;

        private Button btnView;
        private Label lblUptoDate;
        private Label lblFromDate;
        private DateTimePicker dpUptoDate;
        private DateTimePicker dpFromDate;
        private RadioButton rdbtnByDate;
        private RadioButton rdbtnAll;
        private GroupBox groupBox1;
        private DataGridView dtgrdFailedTransaction;
        private Label lblUserId;
        private Label lblBankId;
        private Label lblTransType;
        private TextBox txtUserId;
        private ComboBox cmbBankId;
        private ComboBox cmbTransType;

        frmMain Main = new frmMain();

        string strQuery = "", strErrMsg = "", strFromDate = "", strToDate = "";
        GenericDBManipulation.DataFetcher df = new GenericDBManipulation.DataFetcher(FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
        private string strPGConnection = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
        private string strWAConnection = FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING;
        private string PGWriteQueuePath = "";

        String strDealerCode = "", strGroupCode = "";

        public frmPGFailedTransactionLogs()
        {
            InitializeComponent();
            // The designer creates the To picker first, so both open with the From picker's value.
            dpUptoDate.Value = dpFromDate.Value;
        }

        #region Events
        private void frmPGFailedTransactionLogs_Load(object sender, System.EventArgs e)
        {

            try
            {

                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);

                if (rdbtnAll.Checked == true)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;
                }
                FillDropdowns();

            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "frmPGFailedTransactionLogs_Load", exc.ToString());
            }

        }

        private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "rdbtnAll_CheckedChanged", exc.Message.ToString());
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
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "rdbtnAll_CheckedChanged", exc.ToString());
            }
        }

        /// <summary>
        /// To Check whether All or By Date is selected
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
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "SelectOption", exc.ToString());
            }
        }

        /// <summary>
        /// Validates the selected dates and shows the failed transactions in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                DateTime newDateTime = System.DateTime.Now;

                if (rdbtnByDate.Checked == true)
                {
                    if (DateTime.Compare(dpFromDate.Value, newDateTime) == 1)
                    {
                        MessageBox.Show("From Date should not be greater than Current Date", "PG Update Failed Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpFromDate.Value = newDateTime;
                        dpUptoDate.Value = newDateTime;
                        return;
                    }
                    if (dpFromDate.Value > dpUptoDate.Value)
                    {
                        MessageBox.Show("From Date should not be greater than To Date", "PG Update Failed Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpFromDate.Value = newDateTime;
                        dpUptoDate.Value = newDateTime;
                        return;
                    }
                    if (DateTime.Compare(dpUptoDate.Value, newDateTime) == 1)
                    {
                        MessageBox.Show("To Date should not be greater than Current Date", "PG Update Failed Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dpUptoDate.Value = newDateTime;
                        return;
                    }

                }

                strFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                strToDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            
                
                GetFailedTransaction();
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "btnView_Click", exc.ToString());
                dtgrdFailedTransaction.DataSource = null;
                MessageBox.Show("Unable to retrieve the failed transactions", "PG Failed Transaction", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Retrieves the failed transactions for the selected filters and binds them to the grid.
        /// </summary>
        private void GetFailedTransaction()
        {
            try
            {
                string strTransType = string.Empty;
                strTransType = cmbTransType.SelectedIndex > 0 ? cmbTransType.SelectedItem.ToString() : string.Empty;
                string strBankId = string.Empty;
                strBankId = cmbBankId.SelectedIndex > 0 ? cmbBankId.SelectedValue.ToString() : string.Empty;

                if (intGenerateAllFlag == 0) /// By Date is selected
                {
                    strQuery = " Exec stp_GetPGFailedTransactionLogs @FromDate, @ToDate," +
                        "'N',@TransType,@BankId,@UserId";
                }
                else if (intGenerateAllFlag == 1) /// Generate All Accounts 
                {
                    strQuery = " Exec stp_GetPGFailedTransactionLogs '', '', 'N',@TransType," +
                        "@BankId,@UserId";
                }

                //Retrieving Failed Transaction Records
                DataSet dsFailedTransaction = new DataSet();

                   
                dtFailedTransaction = new DataTable("FailedTransaction");

                Main.daPGAdmin = new SqlDataAdapter(strQuery, Main.connPGAdmin);
                if (intGenerateAllFlag == 0)
                {
                    Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", this.strFromDate);
                    Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", this.strToDate);
                }
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@TransType", strTransType);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", strBankId);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@UserId", txtUserId.Text.Trim());
                Main.daPGAdmin.Fill(dsFailedTransaction);
                Main.daPGAdmin.Dispose();

                dtFailedTransaction.Columns.Add(new DataColumn("TransType", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("User Id", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("From Account No", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Transaction Ref no", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Amount", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Currency", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Bank Id", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Product", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Manager IP", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("ProductId", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Group Id", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Merchant Id", typeof(string)));
                dtFailedTransaction.Columns.Add(new DataColumn("Date Time", typeof(string)));

                if (dsFailedTransaction.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsFailedTransaction.Tables[0].Rows.Count; i++)
                    {
                        drFailedTransaction = dtFailedTransaction.NewRow();

                        drFailedTransaction["User Id"] = dsFailedTransaction.Tables[0].Rows[i]["sFromCustId"];
                        drFailedTransaction["TransType"] = dsFailedTransaction.Tables[0].Rows[i]["sTransType"];
                        drFailedTransaction["From Account No"] = dsFailedTransaction.Tables[0].Rows[i]["sFromAccNo"];
                        drFailedTransaction["Transaction Ref no"] = dsFailedTransaction.Tables[0].Rows[i]["nTxnRefNo"];
                        drFailedTransaction["Amount"] = dsFailedTransaction.Tables[0].Rows[i]["nAmount"];
                        drFailedTransaction["Currency"] = dsFailedTransaction.Tables[0].Rows[i]["sCurrency"];
                        drFailedTransaction["Bank Id"] = dsFailedTransaction.Tables[0].Rows[i]["sBankId"];
                        drFailedTransaction["Product"] = dsFailedTransaction.Tables[0].Rows[i]["sProductType"];
                        drFailedTransaction["Manager IP"] = dsFailedTransaction.Tables[0].Rows[i]["sManagerId"];
                        drFailedTransaction["ProductId"] = dsFailedTransaction.Tables[0].Rows[i]["sProductId"];
                        drFailedTransaction["Group Id"] = dsFailedTransaction.Tables[0].Rows[i]["sGroupId"];
                        drFailedTransaction["Merchant Id"] = dsFailedTransaction.Tables[0].Rows[i]["sMerchantId"];
                        drFailedTransaction["Date Time"] = dsFailedTransaction.Tables[0].Rows[i]["sDateTime"];

                        dtFailedTransaction.Rows.Add(drFailedTransaction);
                        drFailedTransaction = null;
                    }

                }

                else
                {
                    MessageBox.Show("No records found", "PG Failed Transaction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                dsFailedTransaction.Tables.Add(dtFailedTransaction);

                dtgrdFailedTransaction.DataSource = dsFailedTransaction.Tables[1].DefaultView;
                dtgrdFailedTransaction.Columns[0].ReadOnly = true;
                dtgrdFailedTransaction.Columns[3].ReadOnly = true;
                dtgrdFailedTransaction.Columns[4].ReadOnly = true;
                dtgrdFailedTransaction.Columns[5].ReadOnly = true;

                dtgrdFailedTransaction.Columns[6].ReadOnly = true;
                dtgrdFailedTransaction.Columns[7].ReadOnly = true;
                dtgrdFailedTransaction.Columns[8].ReadOnly = true;
                dtgrdFailedTransaction.Columns[2].Visible = false;

                dtgrdFailedTransaction.Columns[9].Visible = false;
                dtgrdFailedTransaction.Columns[10].Visible = false;
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGFailedTransactionLogs", "btnView_Click", exc.ToString());
            }


        }

        private void frmPGFailedTransactionLogs_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Checks whether Esc Key Is Pressed
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fill specified Dropdowns
        /// </summary>
        private void FillDropdowns()
        {
            FillBank();
            cmbTransType.SelectedIndex = 0;
        }

        /// <summary>
        /// Populate the bank drop down with the active banks
        /// </summary>
        private void FillBank()
        {
            DataSet dsRetVal = new DataSet();

            Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetActiveBankDetails", Main.connPGAdmin);
            Main.daPGAdmin.Fill(dsRetVal);
            Main.daPGAdmin.Dispose();

            cmbBankId.DataSource = dsRetVal.Tables[0]; ;
            cmbBankId.DisplayMember = "sBankName";
            cmbBankId.ValueMember = "sBankId";

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dtgrdFailedTransaction = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.lblTransType = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.cmbBankId = new System.Windows.Forms.ComboBox();
            this.lblBankId = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdFailedTransaction)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgrdFailedTransaction
            // 
            this.dtgrdFailedTransaction.AllowUserToAddRows = false;
            this.dtgrdFailedTransaction.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdFailedTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdFailedTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdFailedTransaction.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtgrdFailedTransaction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdFailedTransaction.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgrdFailedTransaction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgrdFailedTransaction.DefaultCellStyle = dataGridViewCellStyle3;
            this.dtgrdFailedTransaction.Location = new System.Drawing.Point(3, 129);
            this.dtgrdFailedTransaction.MultiSelect = false;
            this.dtgrdFailedTransaction.Name = "dtgrdFailedTransaction";
            this.dtgrdFailedTransaction.RowHeadersVisible = false;
            this.dtgrdFailedTransaction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdFailedTransaction.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdFailedTransaction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdFailedTransaction.Size = new System.Drawing.Size(695, 433);
            this.dtgrdFailedTransaction.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.cmbBankId);
            this.groupBox1.Controls.Add(this.lblBankId);
            this.groupBox1.Controls.Add(this.btnView);
            this.groupBox1.Controls.Add(this.dpUptoDate);
            this.groupBox1.Controls.Add(this.dpFromDate);
            this.groupBox1.Controls.Add(this.lblUptoDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            this.groupBox1.Controls.Add(this.rdbtnByDate);
            this.groupBox1.Controls.Add(this.rdbtnAll);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(695, 111);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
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
            this.cmbTransType.Location = new System.Drawing.Point(362, 46);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 6;
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(280, 48);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 21;
            this.lblTransType.Text = "Trans. Type:";
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;            
            this.txtUserId.Location = new System.Drawing.Point(555, 47);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(108, 21);
            this.txtUserId.TabIndex = 7;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(497, 50);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(52, 13);
            this.lblUserId.TabIndex = 19;
            this.lblUserId.Text = "User ID:";
            // 
            // cmbBankId
            // 
            this.cmbBankId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankId.DropDownWidth = 200;
            this.cmbBankId.FormattingEnabled = true;
            this.cmbBankId.Location = new System.Drawing.Point(74, 45);
            this.cmbBankId.Name = "cmbBankId";
            this.cmbBankId.Size = new System.Drawing.Size(200, 21);
            this.cmbBankId.TabIndex = 5;
            // 
            // lblBankId
            // 
            this.lblBankId.AutoSize = true;
            this.lblBankId.Location = new System.Drawing.Point(6, 49);
            this.lblBankId.Name = "lblBankId";
            this.lblBankId.Size = new System.Drawing.Size(54, 13);
            this.lblBankId.TabIndex = 17;
            this.lblBankId.Text = "Bank ID:";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(313, 77);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(64, 25);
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
            this.lblUptoDate.Location = new System.Drawing.Point(402, 20);
            this.lblUptoDate.Name = "lblUptoDate";
            this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
            this.lblUptoDate.TabIndex = 0;
            this.lblUptoDate.Text = "To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(154, 19);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(40, 16);
            this.lblFromDate.TabIndex = 0;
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
            // frmPGFailedTransactionLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 573);
            this.Controls.Add(this.dtgrdFailedTransaction);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmPGFailedTransactionLogs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PG Failed Transaction Report";
            this.Load += new System.EventHandler(this.frmPGFailedTransactionLogs_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPGFailedTransactionLogs_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdFailedTransaction)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
