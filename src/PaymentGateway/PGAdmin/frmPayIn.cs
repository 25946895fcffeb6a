/*
 * Builds pay-in reports from payment-gateway transactions and shows them in a grid or writes them
 * to a text file. Load fills the bank, product and product-name lists and, depending on a config
 * setting, removes two bank formats from the format list. The format list and the criteria radio
 * buttons set two flags and decide which filter controls are shown. View and Generate each repeat
 * the same checks and the same stored-procedure call from those flags, and each fills
 * dsTranDetails. View then copies the rows into a table for gvPayIn, and Generate writes them in
 * the chosen layout to the path that Browse put in txtFile.
 */
namespace PaymentGateway.PGAdmin
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Pay-in report form. Its handlers pass the user's choices to the two report methods only
    /// through the form's fields, mainly nGenerateAllFlag, nOriginalFormatFlag and the control
    /// states. View and Generate build the same query separately, so a change to one must be made
    /// in the other as well.
    /// </summary>
    public class frmPayIn : Form
    {
        /// <summary>
        /// Criteria mode. 1 means All, and the procedure gets empty strings in place of both dates.
        /// 0 means Date and 2 means Time, and both pass the picker values. SelectOption and Load
        /// set it, and View and Generate choose the query text from it.
        /// </summary>
        private int nGenerateAllFlag;
        /// <summary>
        /// Output format code. cmbFormat_SelectedIndexChanged sets it, Browse reads it for the
        /// suggested file name and Generate reads it for the file layout. It is not the list
        /// position: Deposit Upload is 1 and Detail is 0. From Segment Wise on it equals the
        /// full-list index that GetFormatIndex returns, so Bank Wise is 3 and LD Extract is 7.
        /// </summary>
        private int nOriginalFormatFlag;
        /// <summary>
        /// Set to 1, 2 or 3 when Success, Failure or All is ticked. Unticking a box leaves the
        /// value as it was.
        /// </summary>
        private int iSuccFailFlag;
        private Label lblFormat;
        /// <summary>
        /// Created first in Load from the configured log path. Every catch block in the form writes
        /// the class name, the method name and the exception text through it.
        /// </summary>
        private LogWriter objLogWriter;
        private RadioButton rdbtnAll;
        private RadioButton rdbtnByDate;
        private ComboBox cmbFormat;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnGenerate;
        private Button btnCancel;
        private SaveFileDialog fdsaveFile;
        private DateTimePicker dpUptoDate;
        private DateTimePicker dpFromDate;
        /// <summary>
        /// Result of the latest View or Generate query. Each click replaces it with a new DataSet,
        /// and only its first table is read.
        /// </summary>
        private DataSet dsTranDetails;
        private DataGrid dgPayIn;
        private Label lblToDate;
        private Label lblFromDate;
        private Button btnView;
        /// <summary>
        /// Row being built while View fills the grid table. Each loop takes it from NewRow, adds it
        /// to the table and then sets it back to null.
        /// </summary>
        private DataRow drPayin;
        private Label lblSelFileLoc;
        /// <summary>
        /// A frmMain instance created along with this form. Its connPGAdmin connection and
        /// daPGAdmin adapter carry every query here, and each query assigns a new adapter to
        /// daPGAdmin.
        /// </summary>
        private frmMain Main = new frmMain();
        private Label lbldispPayin;
        private GroupBox grpbxPayin;
        /// <summary>
        /// Replaced with an empty DataSet at each Generate run.
        /// </summary>
        private DataSet dsExchangeDetails;
        /// <summary>
        /// Success, Failure and All status boxes. Their handlers keep at most one ticked. When any
        /// one is ticked, View and Generate use the longer layout with response fields. Success or
        /// Failure also filters the rows on nResponseCode.
        /// </summary>
        private CheckBox chkAll;
        private CheckBox chkSucc;
        private CheckBox chKFailure;
        /// <summary>
        /// Bank list filled by FillBankDetails. The row at position 0 counts as no bank chosen.
        /// Only Bank &amp; Client Wise and Consolidated PayIn show it and require a choice.
        /// </summary>
        private ComboBox cmbBankId;
        private Label lblBankId;
        private System.ComponentModel.Container components;
        private RadioButton rdTime;
        /// <summary>
        /// Map from product id to product name, built once in Load. GetProductName reads it for the
        /// formats that show a product name in the Exchange Periodicity position.
        /// </summary>
        private Dictionary<string, string> dcProductMaster;
        /// <summary>
        /// Grid that View fills. Its columns are cleared and generated again from each new table.
        /// </summary>
        private DataGridView gvPayIn;
        private Label lblExchange;
        private CheckedListBox chklstExchange;

        public frmPayIn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                components != null)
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
            this.grpbxPayin = new System.Windows.Forms.GroupBox();
            this.rdTime = new System.Windows.Forms.RadioButton();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.lblFormat = new System.Windows.Forms.Label();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.dgPayIn = new System.Windows.Forms.DataGrid();
            this.lblSelFileLoc = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fdsaveFile = new System.Windows.Forms.SaveFileDialog();
            this.btnView = new System.Windows.Forms.Button();
            this.lbldispPayin = new System.Windows.Forms.Label();
            this.chkSucc = new System.Windows.Forms.CheckBox();
            this.chKFailure = new System.Windows.Forms.CheckBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.cmbBankId = new System.Windows.Forms.ComboBox();
            this.lblBankId = new System.Windows.Forms.Label();
            this.gvPayIn = new System.Windows.Forms.DataGridView();
            this.lblExchange = new System.Windows.Forms.Label();
            this.chklstExchange = new System.Windows.Forms.CheckedListBox();
            this.grpbxPayin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayIn)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxPayin
            // 
            this.grpbxPayin.Controls.Add(this.rdTime);
            this.grpbxPayin.Controls.Add(this.dpUptoDate);
            this.grpbxPayin.Controls.Add(this.dpFromDate);
            this.grpbxPayin.Controls.Add(this.lblToDate);
            this.grpbxPayin.Controls.Add(this.lblFromDate);
            this.grpbxPayin.Controls.Add(this.rdbtnByDate);
            this.grpbxPayin.Controls.Add(this.rdbtnAll);
            this.grpbxPayin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbxPayin.Location = new System.Drawing.Point(16, 8);
            this.grpbxPayin.Name = "grpbxPayin";
            this.grpbxPayin.Size = new System.Drawing.Size(744, 53);
            this.grpbxPayin.TabIndex = 1;
            this.grpbxPayin.TabStop = false;
            this.grpbxPayin.Text = "Criteria:";
            // 
            // rdTime
            // 
            this.rdTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdTime.Location = new System.Drawing.Point(140, 19);
            this.rdTime.Name = "rdTime";
            this.rdTime.Size = new System.Drawing.Size(64, 24);
            this.rdTime.TabIndex = 4;
            this.rdTime.Text = "Time";
            this.rdTime.CheckedChanged += new System.EventHandler(this.rdTime_CheckedChanged);
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            this.dpUptoDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(513, 19);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(162, 21);
            this.dpUptoDate.TabIndex = 3;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            this.dpFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(293, 19);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(160, 21);
            this.dpFromDate.TabIndex = 2;
            // 
            // lblToDate
            // 
            this.lblToDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToDate.Location = new System.Drawing.Point(474, 17);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(32, 24);
            this.lblToDate.TabIndex = 0;
            this.lblToDate.Text = "To:";
            this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFromDate
            // 
            this.lblFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromDate.Location = new System.Drawing.Point(249, 17);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(39, 24);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From:";
            this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdbtnByDate
            // 
            this.rdbtnByDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnByDate.Location = new System.Drawing.Point(70, 19);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(64, 24);
            this.rdbtnByDate.TabIndex = 1;
            this.rdbtnByDate.Text = " Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Checked = true;
            this.rdbtnAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnAll.Location = new System.Drawing.Point(16, 19);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 0;
            this.rdbtnAll.TabStop = true;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormat.Location = new System.Drawing.Point(11, 67);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(56, 24);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = "Format:";
            this.lblFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFormat
            // 
            this.cmbFormat.AllowDrop = true;
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFormat.IntegralHeight = false;
            this.cmbFormat.Items.AddRange(new object[] {
            "Deposit Upload",
            "Detail",
            "Segment Wise",
            "Bank Wise",
            "Bank & Client Wise",
            "LD PayIn Details",
            "Consolidated PayIn",
            "LD Extract"});
            this.cmbFormat.Location = new System.Drawing.Point(70, 68);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(140, 21);
            this.cmbFormat.TabIndex = 4;
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // dgPayIn
            // 
            this.dgPayIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPayIn.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.dgPayIn.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPayIn.CaptionText = "Pay In Details";
            this.dgPayIn.DataMember = "";
            this.dgPayIn.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPayIn.Location = new System.Drawing.Point(641, 530);
            this.dgPayIn.Name = "dgPayIn";
            this.dgPayIn.ReadOnly = true;
            this.dgPayIn.RowHeadersVisible = false;
            this.dgPayIn.Size = new System.Drawing.Size(80, 42);
            this.dgPayIn.TabIndex = 10;
            this.dgPayIn.Visible = false;
            // 
            // lblSelFileLoc
            // 
            this.lblSelFileLoc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelFileLoc.Location = new System.Drawing.Point(18, 556);
            this.lblSelFileLoc.Name = "lblSelFileLoc";
            this.lblSelFileLoc.Size = new System.Drawing.Size(118, 16);
            this.lblSelFileLoc.TabIndex = 0;
            this.lblSelFileLoc.Text = "Select File Location:";
            // 
            // txtFile
            // 
            this.txtFile.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFile.Location = new System.Drawing.Point(136, 553);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(355, 21);
            this.txtFile.TabIndex = 6;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(497, 551);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(76, 24);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate.Location = new System.Drawing.Point(303, 580);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(76, 24);
            this.btnGenerate.TabIndex = 8;
            this.btnGenerate.Text = "&Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(398, 580);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // fdsaveFile
            // 
            this.fdsaveFile.Filter = "TextFiles (*.txt)|*.txt";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(236, 100);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 24);
            this.btnView.TabIndex = 5;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // lbldispPayin
            // 
            this.lbldispPayin.Location = new System.Drawing.Point(16, 530);
            this.lbldispPayin.Name = "lbldispPayin";
            this.lbldispPayin.Size = new System.Drawing.Size(424, 23);
            this.lbldispPayin.TabIndex = 11;
            this.lbldispPayin.Text = "To generate the Pay In file select the file location and click on generate ";
            // 
            // chkSucc
            // 
            this.chkSucc.Location = new System.Drawing.Point(31, 100);
            this.chkSucc.Name = "chkSucc";
            this.chkSucc.Size = new System.Drawing.Size(72, 24);
            this.chkSucc.TabIndex = 12;
            this.chkSucc.Text = "Success";
            this.chkSucc.CheckedChanged += new System.EventHandler(this.chkSucc_CheckedChanged);
            // 
            // chKFailure
            // 
            this.chKFailure.Location = new System.Drawing.Point(111, 100);
            this.chKFailure.Name = "chKFailure";
            this.chKFailure.Size = new System.Drawing.Size(64, 24);
            this.chKFailure.TabIndex = 13;
            this.chKFailure.Text = "Failure";
            this.chKFailure.CheckedChanged += new System.EventHandler(this.chKFailure_CheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.Location = new System.Drawing.Point(187, 100);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 24);
            this.chkAll.TabIndex = 14;
            this.chkAll.Text = "All";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // cmbBankId
            // 
            this.cmbBankId.AllowDrop = true;
            this.cmbBankId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBankId.IntegralHeight = false;
            this.cmbBankId.Location = new System.Drawing.Point(580, 70);
            this.cmbBankId.Name = "cmbBankId";
            this.cmbBankId.Size = new System.Drawing.Size(180, 21);
            this.cmbBankId.TabIndex = 17;
            // 
            // lblBankId
            // 
            this.lblBankId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBankId.Location = new System.Drawing.Point(523, 69);
            this.lblBankId.Margin = new System.Windows.Forms.Padding(3);
            this.lblBankId.Name = "lblBankId";
            this.lblBankId.Size = new System.Drawing.Size(55, 24);
            this.lblBankId.TabIndex = 4;
            this.lblBankId.Text = "Bank Id:";
            this.lblBankId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gvPayIn
            // 
            this.gvPayIn.AllowUserToAddRows = false;
            this.gvPayIn.AllowUserToDeleteRows = false;
            this.gvPayIn.AllowUserToResizeRows = false;
            this.gvPayIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gvPayIn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvPayIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvPayIn.Location = new System.Drawing.Point(19, 130);
            this.gvPayIn.Name = "gvPayIn";
            this.gvPayIn.ReadOnly = true;
            this.gvPayIn.RowHeadersVisible = false;
            this.gvPayIn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPayIn.Size = new System.Drawing.Size(739, 389);
            this.gvPayIn.TabIndex = 18;
            // 
            // lblExchange
            // 
            this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.Location = new System.Drawing.Point(223, 67);
            this.lblExchange.Margin = new System.Windows.Forms.Padding(3);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(122, 27);
            this.lblExchange.TabIndex = 19;
            this.lblExchange.Text = "Product/Exchange:";
            this.lblExchange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chklstExchange
            // 
            this.chklstExchange.CheckOnClick = true;
            this.chklstExchange.FormattingEnabled = true;
            this.chklstExchange.Location = new System.Drawing.Point(346, 67);
            this.chklstExchange.Name = "chklstExchange";
            this.chklstExchange.Size = new System.Drawing.Size(176, 52);
            this.chklstExchange.TabIndex = 20;
            this.chklstExchange.ThreeDCheckBoxes = true;
            // 
            // frmPayIn
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(776, 608);
            this.Controls.Add(this.chklstExchange);
            this.Controls.Add(this.lblExchange);
            this.Controls.Add(this.gvPayIn);
            this.Controls.Add(this.lblBankId);
            this.Controls.Add(this.cmbBankId);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chKFailure);
            this.Controls.Add(this.chkSucc);
            this.Controls.Add(this.lbldispPayin);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblSelFileLoc);
            this.Controls.Add(this.dgPayIn);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.grpbxPayin);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "frmPayIn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pay In";
            this.Load += new System.EventHandler(this.frmPayIn_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPayIn_KeyPress);
            this.grpbxPayin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPayIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayIn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Sets the starting state in an order the later steps depend on. The logger comes first
        /// because every catch needs it. The format selection comes before the lists are filled.
        /// The product list is ticked only after it has been bound.
        /// </summary>
        private void frmPayIn_Load(object sender, EventArgs e)
        {
            try
            {
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                // Setting SelectedIndex raises cmbFormat_SelectedIndexChanged. That handler sets
                // nOriginalFormatFlag to 1 and hides the bank and product controls before any list
                // has data.
                cmbFormat.SelectedIndex = 0;
                chkSucc.Enabled = false;
                chkAll.Enabled = false;
                chKFailure.Enabled = false;
                // Both pickers start with a date-only display. Only the Time mode brings the clock
                // back, through SelectOption.
                dpFromDate.CustomFormat = "dd-MMM-yyyy";
                dpUptoDate.CustomFormat = "dd-MMM-yyyy";
                // Default range is all of today. The From value is midnight.
                dpFromDate.Value = DateTime.Now.Date;
                // Midnight of tomorrow minus one tick, so 23:59:59.9999999 today. It is the same
                // end-of-today bound that View uses to reject dates in the future.
                dpUptoDate.Value = DateTime.Now.Date.AddDays(1).AddTicks(-1);
                // The designer ticks All before it wires the CheckedChanged handler, so
                // SelectOption never ran for it. This block applies the All state by hand.
                if (rdbtnAll.Checked)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    nGenerateAllFlag = 1;
                }
                // Only a setting that converts to the text "0" removes the two bank formats. Any
                // other value keeps all eight entries.
                if (Convert.ToString(FT.GenericBL.PGConfigManager.PG_AdvRpt) == "0")
                {
                    // Remove the higher position first so the second call still hits "Bank Wise".
                    // After this, every format below "Segment Wise" sits two positions lower. The
                    // handlers in this form map the position back through GetFormatIndex.
                    cmbFormat.Items.RemoveAt(4);
                    cmbFormat.Items.RemoveAt(3);
                }
                // Each fill runs its own query and logs its own failure. A failed bank query
                // therefore does not stop the product lists from loading.
                FillBankDetails();
                FillProductMaster();
                FillExchanges();
                lblBankId.Visible = false;
                cmbBankId.Visible = false;
                // Ticks the first product row, which FillExchanges may have relabelled "Select
                // Product/All". If the list is empty this call throws, and the catch below logs
                // it.
                chklstExchange.SetItemChecked(0, true);
            }
            catch (Exception Ex)
            {
                // A failure here is only logged. The form still opens with whatever state had been
                // reached.
                objLogWriter.WriteLog("frmPayIn", "frmPayIn_Load", Ex.ToString());
            }
        }

        /// <summary>
        /// Binds chklstExchange to the product rows from stp_GetProducts. The items become
        /// DataRowView objects, which is why View and Generate cast them that way.
        /// </summary>
        private void FillExchanges()
        {
            try
            {
                DataSet dsExchange = new DataSet();
                string sqlstr = "EXEC stp_GetProducts ''";

                Main.daPGAdmin = new SqlDataAdapter(sqlstr, Main.connPGAdmin);
                Main.daPGAdmin.Fill(dsExchange);
                // If the first row's name, in any letter case, is "SELECT PRODUCT", it is
                // relabelled so that the user sees it as the choice for all products. The check on
                // table and row counts keeps an empty result from throwing here.
                if (dsExchange.Tables.Count > 0 && dsExchange.Tables[0].Rows.Count > 0 && Convert.ToString(dsExchange.Tables[0].Rows[0]["sProductName"]).ToUpper() == "SELECT PRODUCT")
                {
                    dsExchange.Tables[0].Rows[0]["sProductName"] = "Select Product/All";
                }
                // DisplayMember and ValueMember name the columns that View and Generate later read
                // through dr.Row["sProductId"].
                chklstExchange.DataSource = dsExchange.Tables[0];
                chklstExchange.DisplayMember = "sProductName";
                chklstExchange.ValueMember = "sProductId";
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "FillExchanges", Ex.ToString());
            }
        }

        /// <summary>
        /// Binds the bank list to the rows of stp_GetBankDetails. The combo shows sBankName and
        /// returns sBankId through SelectedValue.
        /// </summary>
        private void FillBankDetails()
        {
            try
            {
                DataSet dsBankDetails = new DataSet();
                string sqlstr = "EXEC stp_GetBankDetails";

                Main.daPGAdmin = new SqlDataAdapter(sqlstr, Main.connPGAdmin);
                Main.daPGAdmin.Fill(dsBankDetails);
                // If the procedure returns no table, Tables[0] throws and the combo stays unbound.
                // The catch logs the error.
                cmbBankId.DataSource = dsBankDetails.Tables[0];
                cmbBankId.DisplayMember = "sBankName";
                cmbBankId.ValueMember = "sBankId";
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "FillBankDetails", Ex.ToString());
            }
        }

        /// <summary>
        /// Builds dcProductMaster from stp_GetProductName. The map is created before the try, so a
        /// failed query leaves GetProductName an empty map rather than null.
        /// </summary>
        private void FillProductMaster()
        {
            dcProductMaster = new Dictionary<string, string>();
            try
            {
                String sSelectSQL = "Exec stp_GetProductName ''";

                DataSet objDataSet = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter(sSelectSQL, Main.connPGAdmin);
                Main.daPGAdmin.Fill(objDataSet);
                // Disposes the adapter right after the fill. daPGAdmin still refers to it until
                // the next query assigns a new one.
                Main.daPGAdmin.Dispose();

                if (objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow oRow in objDataSet.Tables[0].Rows)
                    {
                        // When ids repeat, the first row's name is kept and later rows with that
                        // id are skipped, so Add never meets a duplicate key.
                        if (!dcProductMaster.ContainsKey(Convert.ToString(oRow["sProductId"])))
                        {
                            dcProductMaster.Add(Convert.ToString(oRow["sProductId"]), Convert.ToString(oRow["sProductName"]));
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "FillProductMaster", Ex.ToString());
            }

        }

        /// <summary>
        /// Returns the product name for an id, or an empty string when the id is not in the map.
        /// Segment Wise, LD PayIn Details and Consolidated PayIn rows therefore show a blank name
        /// for unknown products.
        /// </summary>
        private string GetProductName(string strProductId)
        {
            string strProductName = "";
            try
            {
                if (dcProductMaster.ContainsKey(strProductId))
                {
                    strProductName = Convert.ToString(dcProductMaster[strProductId]);
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPayIn", "GetProductName", ex.ToString());
            }
            return strProductName;
        }

        /// <summary>
        /// Converts the selected position into the index it has in the full eight-item list. With
        /// all eight items the position is returned unchanged. With six items, position 3 (LD PayIn
        /// Details) gives 5 and position 5 (LD Extract) gives 7. Positions 0 to 2 are the same in
        /// both lists.
        /// </summary>
        private int GetFormatIndex()
        {
            int nIndex = cmbFormat.SelectedIndex;
            // When Load removed the two bank formats, positions from 3 on map back two higher.
            if (cmbFormat.Items.Count < 8 && nIndex >= 3)
            {
                nIndex += 2;
            }
            return nIndex;
        }

        #region EventHandlers
        /// <summary>
        /// Shared handler for the three criteria radio buttons. A switch raises CheckedChanged on
        /// both the button turning off and the one turning on, so this runs twice. It reads only
        /// the current Checked states, so both runs reach the same result.
        /// </summary>
        private void SelectOption()
        {
            try
            {
                // Goes back to the date-only display before the branches. Changing CustomFormat
                // alters only what is shown; the picker values keep their time parts.
                dpFromDate.CustomFormat = "dd-MMM-yyyy";
                dpUptoDate.CustomFormat = "dd-MMM-yyyy";
                if (rdbtnAll.Checked == true)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    // All mode disables the pickers. View still checks their values against today
                    // even though the query ignores them.
                    nGenerateAllFlag = 1;
                }
                else if (rdbtnByDate.Checked == true)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;
                    nGenerateAllFlag = 0;
                }
                else if (rdTime.Checked == true)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;
                    // Time mode passes the chosen clock times and sends 'Y' as the procedure's
                    // fifth argument in place of 'N'.
                    nGenerateAllFlag = 2;
                    dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
                }

            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "SelectOption", Ex.ToString());
            }
        }
        private void rdbtnAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectOption();
        }

        private void rdbtnByDate_CheckedChanged(object sender, EventArgs e)
        {
            SelectOption();
        }

        private void rdTime_CheckedChanged(object sender, EventArgs e)
        {
            SelectOption();
        }

        /// <summary>
        /// Suggests a file name from nOriginalFormatFlag and then opens the save dialog. The path
        /// is copied to the read-only txtFile only on OK, so cancelling keeps any earlier path.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                if (nOriginalFormatFlag == 1)
                {
                    // Names are the prefix followed by day, month, year, hour, minute and second.
                    // "00" pads to two digits but does not shorten the four-digit year, and the
                    // hour is on the 24-hour clock. A time of 14:05:09 adds "140509" at the end.
                    fdsaveFile.FileName = "PayInSmall" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 0)
                {
                    // Detail (0), Segment Wise (2) and Consolidated PayIn (6) share the plain
                    // "PayIn" prefix, so only the timestamp tells their files apart.
                    fdsaveFile.FileName = "PayIn" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 2)
                {
                    fdsaveFile.FileName = "PayIn" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 3)
                {
                    fdsaveFile.FileName = "PayInBWR" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 4)
                {
                    fdsaveFile.FileName = "PayInBWCWR" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 5)
                {
                    fdsaveFile.FileName = "LDPayInDetails" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 6)
                {
                    fdsaveFile.FileName = "PayIn" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                }
                else if (nOriginalFormatFlag == 7)
                {
                    // LD Extract puts year, month and day first, then an underscore, then hour and
                    // minute without seconds. Two files suggested within the same minute get the
                    // same name.
                    fdsaveFile.FileName = "receipt_request_" + DateTime.Now.Year.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" +
                      DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00");
                }
                // Replaces the designer's filter each time the dialog opens, so only .txt files
                // are offered.
                fdsaveFile.Filter = "Text Files(*.txt)|*.txt";

                if (fdsaveFile.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = fdsaveFile.FileName;
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "btnBrowse_Click", Ex.ToString());
            }
        }

        /// <summary>
        /// Clears the status boxes, hides the format-specific controls, then enables or shows those
        /// that fit the new format. Detail, Segment Wise and LD PayIn Details show the product list
        /// and enable the status boxes. Bank Wise, Bank &amp; Client Wise and Consolidated PayIn
        /// lock the boxes with Success ticked, and the last two also show the bank list. Deposit
        /// Upload and LD Extract disable everything.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unticking raises the box handlers, but they act only on a tick, so clearing
                // causes no chain of changes.
                chkAll.Checked = false;
                chkSucc.Checked = false;
                chKFailure.Checked = false;

                lblBankId.Visible = false;
                cmbBankId.Visible = false;
                lblExchange.Visible = false;
                chklstExchange.Visible = false;
                // Positions 0 to 2 are the same whether or not the bank formats were removed, so
                // they are compared directly. Later positions go through GetFormatIndex.
                if (cmbFormat.SelectedIndex == 0)
                {
                    nOriginalFormatFlag = 1;
                    chkSucc.Enabled = false;
                    chkAll.Enabled = false;
                    chKFailure.Enabled = false;
                }
                else if (cmbFormat.SelectedIndex == 1)
                {
                    nOriginalFormatFlag = 0;
                    chkSucc.Enabled = true;
                    chkAll.Enabled = true;
                    chKFailure.Enabled = true;
                    lblExchange.Visible = true;
                    chklstExchange.Visible = true;
                }
                else if (cmbFormat.SelectedIndex == 2)
                {
                    nOriginalFormatFlag = 2;
                    chkSucc.Enabled = true;
                    chkAll.Enabled = true;
                    chKFailure.Enabled = true;
                    lblExchange.Visible = true;
                    chklstExchange.Visible = true;
                }
                else if (GetFormatIndex() == 3)
                {
                    nOriginalFormatFlag = 3;
                    chkSucc.Enabled = false;
                    // Setting Checked raises chkSucc_CheckedChanged, which clears the other two
                    // boxes. The boxes are disabled, so the user cannot change the choice. View
                    // and Generate do not read the boxes for Bank Wise.
                    chkSucc.Checked = true;
                    chkAll.Enabled = false;
                    chKFailure.Enabled = false;
                }
                else if (GetFormatIndex() == 4)
                {
                    nOriginalFormatFlag = 4;
                    chkSucc.Enabled = false;
                    // Bank & Client Wise forces Success in the same way, but its View and Generate
                    // branches also ignore the boxes.
                    chkSucc.Checked = true;
                    chkAll.Enabled = false;
                    chKFailure.Enabled = false;
                    lblBankId.Visible = true;
                    cmbBankId.Visible = true;
                    // Goes back to the first bank row, which View and Generate reject. The user
                    // has to choose a bank again after every change of format.
                    cmbBankId.SelectedIndex = 0;
                }
                else if (GetFormatIndex() == 5)
                {
                    nOriginalFormatFlag = 5;
                    chkSucc.Enabled = true;
                    chkAll.Enabled = true;
                    chKFailure.Enabled = true;
                    lblExchange.Visible = true;
                    chklstExchange.Visible = true;
                }
                else if (GetFormatIndex() == 6)
                {
                    nOriginalFormatFlag = 6;
                    chkSucc.Enabled = false;
                    // For Consolidated PayIn the forced Success tick does matter: its View and
                    // Generate branches filter on it and keep only rows with nResponseCode 0.
                    chkSucc.Checked = true;
                    chkAll.Enabled = false;
                    chKFailure.Enabled = false;
                    lblBankId.Visible = true;
                    cmbBankId.Visible = true;
                    cmbBankId.SelectedIndex = 0;
                }
                else if (GetFormatIndex() == 7)
                {
                    // LD Extract keeps the product list hidden, so @Exchanges goes to its
                    // procedure as an empty string.
                    nOriginalFormatFlag = 7;
                    chkSucc.Enabled = false;
                    chkAll.Enabled = false;
                    chKFailure.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "cmbFormat_SelectedIndexChanged", Ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Same effect as pressing Escape, which frmPayIn_KeyPress handles.
            Close();
        }

        /// <summary>
        /// Checks the inputs, runs the report query and copies the result into a new table whose
        /// columns depend on the format, then binds it to gvPayIn. A failed check shows a warning
        /// and returns before any query runs.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                string strCondition = "";
                int nBankFormat;
                // End of today, the same bound Load uses. A From or To value on any later day is
                // rejected, while any time today passes.
                DateTime dtCurrent = DateTime.Now.Date.AddDays(1).AddTicks(-1);
                string strbankid = "";
                // The checks run in order: From not after today, From not after To, To not after
                // today. Only the first failure is reported.
                if (DateTime.Compare(dpFromDate.Value, dtCurrent) == 1)
                {
                    MessageBox.Show("From Date should not be greater than Current Date", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dpFromDate.Value > dpUptoDate.Value)
                {
                    MessageBox.Show("From Date should not be greater than To Date", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (DateTime.Compare(dpUptoDate.Value, dtCurrent) == 1)
                {
                    MessageBox.Show("To Date should not be greater than Current Date", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // nBankFormat is the procedure's third argument. Bank Wise gives 1, Bank & Client
                // Wise 2, Consolidated PayIn 3, and Deposit Upload or Detail 4. Segment Wise, LD
                // PayIn Details and LD Extract keep 0.
                nBankFormat = 0;
                if (GetFormatIndex() == 3)
                {
                    nBankFormat = 1;
                }
                else if (GetFormatIndex() == 4)
                {
                    nBankFormat = 2;
                }
                else if (GetFormatIndex() == 6)
                {
                    nBankFormat = 3;
                }
                else if (cmbFormat.SelectedIndex == 1 || cmbFormat.SelectedIndex == 0)
                {
                    nBankFormat = 4;
                }

                // The two formats that show the bank list need a real bank. Position 0 is treated
                // as no choice.
                if (GetFormatIndex() == 4 || GetFormatIndex() == 6)
                {
                    if (cmbBankId.SelectedIndex == 0)
                    {
                        MessageBox.Show("Please select Bank Id", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Applies only while the product list is shown. Ticking only the "all" row passes
                // this check.
                if (chklstExchange.Visible && chklstExchange.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select Product/Exchange", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // After the check above, the selection is never 0 here. strbankid therefore holds
                // the chosen bank id for these two formats and stays empty for all others.
                if (GetFormatIndex() == 4 || GetFormatIndex() == 6)
                {
                    if (cmbBankId.SelectedIndex != 0)
                    {
                        strbankid = Convert.ToString(cmbBankId.SelectedValue);
                    }
                }
                // Dates go to the procedure as text, month first with a 12-hour clock and AM/PM,
                // not as DateTime parameters. The invariant culture keeps the "/", ":" and AM/PM
                // whatever the regional settings.
                string sFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                // Following the format above, a To value at 14:30 is sent with the time part
                // "02:30:00 PM".
                string sToDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                // Sent as @Status to stp_GetTransactionDetails. A null setting is sent as an empty
                // string.
                string sStatus = Convert.ToString(FT.GenericBL.PGConfigManager.RECONCILIED_FAILED_PG_TXN);
                string exchanges = "";
                // Joins the ticked product ids in list order with "|", so ids 3 and 7 give "3|7"
                // once the trailing pipe is cut. The loop stops at the first ticked item whose id
                // is "0". If that is the first ticked item, the string stays empty whatever else
                // is ticked.
                if (chklstExchange.Visible)
                {
                    foreach (DataRowView dr in chklstExchange.CheckedItems)
                    {
                        if (Convert.ToString(dr.Row["sProductId"]) == "0")
                        {
                            break;
                        }
                        exchanges += dr.Row["sProductId"] + "|";
                    }
                    if (exchanges.EndsWith("|"))
                    {
                        exchanges = exchanges.Substring(0, exchanges.Length - 1);
                    }
                }
                // LD Extract uses its own procedure, which takes no bank format, bank id or
                // status. The mode flag picks empty dates with 'N' (All), the picker dates with
                // 'N' (Date) or the picker dates with 'Y' (Time).
                if (GetFormatIndex() == 7)
                {
                    if (nGenerateAllFlag == 0)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA @FromDate, @ToDate, 'N', @Exchanges";

                    }

                    else if (nGenerateAllFlag == 1)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA '', '', 'N', @Exchanges";
                    }

                    else if (nGenerateAllFlag == 2)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA @FromDate, @ToDate, 'Y', @Exchanges";

                    }
                }
                else
                {
                    if (nGenerateAllFlag == 0)
                    {
                        // nBankFormat is written into the command text as an integer. The other
                        // values are passed as parameters.
                        strCondition = "Exec stp_GetTransactionDetails @FromDate, @ToDate, " + nBankFormat + ", @BankId, 'N', @Exchanges, @Status";

                    }

                    else if (nGenerateAllFlag == 1)
                    {
                        strCondition = "Exec stp_GetTransactionDetails '', '', " + nBankFormat + ", @BankId, 'N', @Exchanges, @Status";
                    }

                    else if (nGenerateAllFlag == 2)
                    {
                        strCondition = "Exec stp_GetTransactionDetails @FromDate, @ToDate, " + nBankFormat + ", @BankId, 'Y', @Exchanges, @Status";

                    }
                }

                dsTranDetails = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter(strCondition, Main.connPGAdmin);
                // All five parameters are added whatever the command text is. In All mode
                // @FromDate and @ToDate do not appear in it, and for LD Extract @BankId and
                // @Status do not appear either.
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", sFromDate);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", sToDate);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", strbankid);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Exchanges", exchanges);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Status", sStatus ?? "");
                // Fill opens the connection itself when it is closed and closes it again
                // afterwards.
                Main.daPGAdmin.Fill(dsTranDetails);
                Main.daPGAdmin.Dispose();
                // The grid table is rebuilt for each View. Rows are filled by column position, so
                // the order of the Add calls in each branch must match the index assignments
                // below.
                DataTable dt1 = new DataTable("PayIn");

                //Columns for Deposit Upload
                if (cmbFormat.SelectedIndex == 0)
                {
                    dt1.Columns.Add(new DataColumn("User", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                    dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));

                    // Deposit Upload copies every returned row without a status filter.
                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        drPayin = dt1.NewRow();
                        drPayin[0] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sLoginId"]);
                        drPayin[1] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sGroupId"]);
                        drPayin[2] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sPGPeriodicityName"]);
                        drPayin[3] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["nAmount"]);
                        drPayin[4] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                        dt1.Rows.Add(drPayin);
                        drPayin = null;

                    }

                }

                //Columns for Detail
                else if (cmbFormat.SelectedIndex == 1)
                {

                    // Any ticked box selects the longer layout with ResponseFlag, Reason and
                    // Description. With All ticked no RowFilter is set, so every row appears in
                    // that layout. With no box ticked the shorter layout below is used.
                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("ResponseFlag", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Reason", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Description", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Transaction Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("PaymentId", typeof(string)));

                        // When the setting is "ON", the hold-amount column is added last, at index
                        // 15 in this layout and 12 in the short one. The row fill tests the same
                        // setting, so both places have to stay in step.
                        if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") dt1.Columns.Add(new DataColumn("Request Hold Amount", typeof(string)));
                        DataTable dtEx = new DataTable();
                        // The filter goes on the DefaultView of the table just fetched. ToTable
                        // then copies only the rows that pass: "nResponseCode = 0" keeps successes
                        // and "<> 0" keeps failures.
                        DataView dv = dsTranDetails.Tables[0].DefaultView;


                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }

                        dtEx = dv.ToTable();
                        for (int i = 0; i < dtEx.Rows.Count; i++)
                        {

                            drPayin = dt1.NewRow();
                            drPayin[0] = Convert.ToString(dtEx.Rows[i]["sLoginId"]);
                            drPayin[1] = Convert.ToString(dtEx.Rows[i]["sGroupId"]);
                            drPayin[2] = Convert.ToString(dtEx.Rows[i]["sPGPeriodicityName"]);
                            drPayin[3] = Convert.ToString(dtEx.Rows[i]["nAmount"]);
                            drPayin[4] = Convert.ToString(dtEx.Rows[i]["sMerchantId"]);
                            drPayin[5] = Convert.ToString(dtEx.Rows[i]["sBankRefNo"]);
                            drPayin[6] = Convert.ToString(dtEx.Rows[i]["sBankId"]);
                            // An empty account is shown as "NA". A database null converts to an
                            // empty string, so it also shows as "NA".
                            if (Convert.ToString(dtEx.Rows[i]["sFromAccNo"]).Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = Convert.ToString(dtEx.Rows[i]["sFromAccNo"]);
                            }
                            drPayin[8] = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]);
                            drPayin[9] = Convert.ToString(dtEx.Rows[i]["nResponseCode"]);
                            drPayin[10] = Convert.ToString(dtEx.Rows[i]["sResponseMsg"]);
                            drPayin[11] = Convert.ToString(dtEx.Rows[i]["sDescription"]);
                            drPayin[12] = Convert.ToString(dtEx.Rows[i]["sProductType"]);
                            drPayin[13] = Convert.ToString(dtEx.Rows[i]["nTxnRefNo"]);
                            drPayin[14] = Convert.ToString(dtEx.Rows[i]["sINBRefNo"]);
                            if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") drPayin[15] = Convert.ToString(dtEx.Rows[i]["nPartialTransActualAmount"]);
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }

                    }
                    else
                    {
                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Transaction Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("PaymentId", typeof(string)));
                        if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") dt1.Columns.Add(new DataColumn("Request Hold Amount", typeof(string)));
                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                        {
                            drPayin = dt1.NewRow();
                            drPayin[0] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sLoginId"]);
                            drPayin[1] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sGroupId"]);
                            drPayin[2] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sPGPeriodicityName"]);
                            drPayin[3] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["nAmount"]);
                            drPayin[4] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sMerchantId"]);
                            drPayin[5] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sBankRefNo"]);
                            drPayin[6] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sBankId"]);
                            if (Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sFromAccNo"]).Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sFromAccNo"]);
                            }
                            drPayin[8] = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]);
                            drPayin[9] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                            drPayin[10] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["nTxnRefNo"]);
                            drPayin[11] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sINBRefNo"]);
                            if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") drPayin[12] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["nPartialTransActualAmount"]);
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }
                    }

                }

                //Columns for Segment Wise
                else if (cmbFormat.SelectedIndex == 2)
                {

                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("ResponseFlag", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Reason", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Description", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Transaction Ref No", typeof(string)));
                        DataTable dtEx = new DataTable();
                        DataView dv = dsTranDetails.Tables[0].DefaultView;

                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }

                        dtEx = dv.ToTable();
                        for (int i = 0; i < dtEx.Rows.Count; i++)
                        {
                            drPayin = dt1.NewRow();
                            drPayin[0] = dtEx.Rows[i]["sLoginId"].ToString();
                            drPayin[1] = dtEx.Rows[i]["sGroupId"].ToString();
                            // Segment Wise puts the product name from dcProductMaster in the
                            // Exchange Periodicity column, not the periodicity name that Detail
                            // shows.
                            drPayin[2] = GetProductName(dtEx.Rows[i]["sProductId"].ToString());
                            drPayin[3] = dtEx.Rows[i]["nAmount"].ToString();
                            drPayin[4] = dtEx.Rows[i]["sMerchantId"].ToString();
                            drPayin[5] = dtEx.Rows[i]["sBankRefNo"].ToString();
                            drPayin[6] = dtEx.Rows[i]["sBankId"].ToString();
                            if (dtEx.Rows[i]["sFromAccNo"].ToString().Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = dtEx.Rows[i]["sFromAccNo"].ToString();
                            }
                            drPayin[8] = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]);
                            drPayin[9] = dtEx.Rows[i]["nResponseCode"].ToString();
                            drPayin[10] = dtEx.Rows[i]["sResponseMsg"].ToString();
                            drPayin[11] = dtEx.Rows[i]["sDescription"].ToString();
                            drPayin[12] = dtEx.Rows[i]["sProductType"].ToString();
                            drPayin[13] = Convert.ToString(dtEx.Rows[i]["nTxnRefNo"]);
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }
                    }
                    else
                    {

                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank Ref No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Transaction Ref No", typeof(string)));


                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                        {
                            drPayin = dt1.NewRow();
                            drPayin[0] = dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString();
                            drPayin[1] = dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString();
                            drPayin[2] = GetProductName(dsTranDetails.Tables[0].Rows[i]["sProductId"].ToString());
                            drPayin[3] = dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString();
                            drPayin[4] = dsTranDetails.Tables[0].Rows[i]["sMerchantId"].ToString();
                            drPayin[5] = dsTranDetails.Tables[0].Rows[i]["sBankRefNo"].ToString();
                            drPayin[6] = dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString();
                            if (dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString().Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString();
                            }
                            drPayin[8] = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]);
                            drPayin[9] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                            drPayin[10] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["nTxnRefNo"]);
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }
                    }

                }

                //Columns for Bank Wise
                else if (GetFormatIndex() == 3)
                {

                    // Bank Wise shows lien fields for every returned row. It reads sBrokerAccNo
                    // rather than the client account and never reads the status boxes.
                    dt1.Columns.Add(new DataColumn("Bank Id", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Broker Account Number", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Lien Amount", typeof(double)));
                    dt1.Columns.Add(new DataColumn("Lien Marking Date", typeof(DateTime)));
                    dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                    string sDateSeparator = Convert.ToString(FT.GenericBL.PGConfigManager.PG_LienDateSeparator);
                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        drPayin = dt1.NewRow();
                        drPayin[0] = dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString();
                        drPayin[1] = dsTranDetails.Tables[0].Rows[i]["sBrokerAccNo"].ToString();
                        drPayin[2] = dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString();
                        drPayin[3] = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]);
                        drPayin[4] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                        dt1.Rows.Add(drPayin);
                        drPayin = null;

                    }

                }

                //Columns for Bank and Client Wise
                else if (GetFormatIndex() == 4)
                {

                    dt1.Columns.Add(new DataColumn("User", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Customer Account Number", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Broker Account Number", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Lien Amount", typeof(double)));
                    dt1.Columns.Add(new DataColumn("Lien Marking Date", typeof(DateTime)));
                    // The expiry column is added only when the trimmed bank id is "INGHOLD".
                    // Connection Mode is then at index 6 instead of 5, which is why the later
                    // cells are set by column name.
                    if (strbankid.Trim() == "INGHOLD")
                    {
                        dt1.Columns.Add(new DataColumn("Lien Expiry Date", typeof(String)));
                    }

                    dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                    string sDateSeparator = Convert.ToString(FT.GenericBL.PGConfigManager.PG_LienDateSeparator);

                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        drPayin = dt1.NewRow();
                        drPayin[0] = dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString();
                        drPayin[1] = dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString();
                        drPayin[2] = dsTranDetails.Tables[0].Rows[i]["sBrokerAccNo"].ToString();
                        drPayin[3] = dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString();
                        drPayin[4] = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]);
                        if (strbankid.Trim() == "INGHOLD")
                        {
                            // Hyphens in the stored expiry date are replaced with the configured
                            // separator. With "/", a hyphenated value comes out with slashes.
                            drPayin["Lien Expiry Date"] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sHoldExpiryDate"]).Replace("-", sDateSeparator);
                        }
                        drPayin["Connection Mode"] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                        dt1.Rows.Add(drPayin);
                        drPayin = null;

                    }

                }

                //Columns for LD PayIn Details
                else if (GetFormatIndex() == 5)
                {
                    // LD PayIn Details adds a separate Time column and uses Reference No in place
                    // of Bank Ref No. Both branches have the same columns and differ only in
                    // filtering.
                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Reference No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("Time", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        DataTable dtEx = new DataTable();
                        DataView dv = dsTranDetails.Tables[0].DefaultView;

                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }

                        dtEx = dv.ToTable();
                        for (int i = 0; i < dtEx.Rows.Count; i++)
                        {
                            drPayin = dt1.NewRow();
                            drPayin[0] = dtEx.Rows[i]["sLoginId"].ToString();
                            drPayin[1] = dtEx.Rows[i]["sGroupId"].ToString();
                            drPayin[2] = GetProductName(dtEx.Rows[i]["sProductId"].ToString());
                            drPayin[3] = dtEx.Rows[i]["nAmount"].ToString();
                            drPayin[4] = dtEx.Rows[i]["sMerchantId"].ToString();
                            drPayin[5] = dtEx.Rows[i]["sBankRefNo"].ToString();
                            drPayin[6] = dtEx.Rows[i]["sBankId"].ToString();
                            if (dtEx.Rows[i]["sFromAccNo"].ToString().Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = dtEx.Rows[i]["sFromAccNo"].ToString();
                            }
                            drPayin[8] = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]);
                            // Builds hour, minute and second without zero padding, so 09:05:07
                            // appears as "9:5:7".
                            drPayin[9] = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"].ToString()).Hour.ToString() + ":" + Convert.ToDateTime(dtEx.Rows[i]["sDateTime"].ToString()).Minute.ToString() + ":" + Convert.ToDateTime(dtEx.Rows[i]["sDateTime"].ToString()).Second.ToString();
                            drPayin[10] = dtEx.Rows[i]["sProductType"].ToString();
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }
                    }
                    else
                    {

                        dt1.Columns.Add(new DataColumn("User", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Exchange Periodicity", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Deposit", typeof(double)));
                        dt1.Columns.Add(new DataColumn("BrokerID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Reference No", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Client A/C No.", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                        dt1.Columns.Add(new DataColumn("Time", typeof(string)));
                        dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));
                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                        {
                            drPayin = dt1.NewRow();
                            drPayin[0] = dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString();
                            drPayin[1] = dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString();
                            drPayin[2] = GetProductName(dsTranDetails.Tables[0].Rows[i]["sProductId"].ToString());
                            drPayin[3] = dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString();
                            drPayin[4] = dsTranDetails.Tables[0].Rows[i]["sMerchantId"].ToString();
                            drPayin[5] = dsTranDetails.Tables[0].Rows[i]["sBankRefNo"].ToString();
                            drPayin[6] = dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString();
                            if (dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString().Length == 0)
                            {
                                drPayin[7] = "NA";
                            }
                            else
                            {
                                drPayin[7] = dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString();
                            }
                            drPayin[8] = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]);
                            // The unfiltered branch uses the current culture's long time pattern
                            // instead. The same time can therefore look different depending on
                            // whether a status box is ticked.
                            drPayin[9] = ((DateTime)dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("T");
                            drPayin[10] = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductType"]);
                            dt1.Rows.Add(drPayin);
                            drPayin = null;

                        }
                    }

                }

                //Columns for Consolidated PayIn
                else if (GetFormatIndex() == 6)
                {

                    // Consolidated PayIn always goes through the status filter. Because the format
                    // handler locks Success on, only rows with nResponseCode 0 appear. The account
                    // is shown as stored, with no "NA" for empty values.
                    dt1.Columns.Add(new DataColumn("USER ID", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Group", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Product Code", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Amount", typeof(double)));
                    dt1.Columns.Add(new DataColumn("Bank ID", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Client Account No", typeof(string)));
                    dt1.Columns.Add(new DataColumn("Date", typeof(DateTime)));
                    dt1.Columns.Add(new DataColumn("Connection Mode", typeof(string)));



                    DataTable dtEx = new DataTable();
                    DataView dv = dsTranDetails.Tables[0].DefaultView;
                    if (chkSucc.Checked == true)
                    {
                        dv.RowFilter = "nResponseCode = 0";
                    }
                    else if (chKFailure.Checked == true)
                    {
                        dv.RowFilter = "nResponseCode <> 0";
                    }

                    dtEx = dv.ToTable();
                    for (int i = 0; i < dtEx.Rows.Count; i++)
                    {
                        drPayin = dt1.NewRow();
                        drPayin[0] = Convert.ToString(dtEx.Rows[i]["sLoginId"]);
                        drPayin[1] = Convert.ToString(dtEx.Rows[i]["sGroupId"]);
                        drPayin[2] = GetProductName(Convert.ToString(dtEx.Rows[i]["sProductId"]));
                        drPayin[3] = Convert.ToString(dtEx.Rows[i]["nAmount"]);
                        drPayin[4] = Convert.ToString(dtEx.Rows[i]["sBankId"]);
                        drPayin[5] = Convert.ToString(dtEx.Rows[i]["sFromAccNo"]);
                        drPayin[6] = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]);
                        drPayin[7] = Convert.ToString(dtEx.Rows[i]["sProductType"]);

                        dt1.Rows.Add(drPayin);
                        drPayin = null;

                    }
                }
                //Columns for GALVINIA
                else if (GetFormatIndex() == 7)
                {
                    // LD Extract shows the procedure's table as it is, with its own column names,
                    // in place of the table built above.
                    dt1 = dsTranDetails.Tables[0];
                }
                // Clearing first lets the columns generated from the new table replace those of
                // the previous format.
                gvPayIn.Columns.Clear();
                gvPayIn.DataSource = dt1;
                if (gvPayIn.Columns.Count > 0)
                {
                    foreach (DataGridViewColumn dataGridViewColumn in gvPayIn.Columns)
                    {
                        // Only columns named exactly "Date" get this display format. The lien date
                        // columns of the bank formats keep the default format.
                        if (dataGridViewColumn.Name == "Date")
                        {
                            gvPayIn.Columns[gvPayIn.Columns.IndexOf(dataGridViewColumn)].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss tt";
                        }
                    }
                }

            }

            catch (Exception ex)
            {
                // The grid is rebound only at the end of the try, so after a failure it keeps
                // showing the previous result.
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPayIn", "btnView_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Acts only when the box is ticked. Unticking leaves the other boxes as they are, so all
        /// three can end up clear, which selects the shorter layouts. Clearing the other two raises
        /// their handlers, which do nothing on an untick.
        /// </summary>
        private void chkSucc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkSucc.Checked)
                {
                    iSuccFailFlag = 1;
                    chkAll.Checked = false;
                    chKFailure.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "chkSucc_CheckedChanged", Ex.ToString());
            }
        }

        private void chKFailure_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking Failure clears Success and All, so at most one box stays ticked.
                if (chKFailure.Checked)
                {
                    iSuccFailFlag = 2;
                    chkAll.Checked = false;
                    chkSucc.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "chKFailure_CheckedChanged", Ex.ToString());
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking All clears Success and Failure. With All ticked the report uses the
                // longer layout but sets no row filter.
                if (chkAll.Checked)
                {
                    iSuccFailFlag = 3;
                    chkSucc.Checked = false;
                    chKFailure.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                objLogWriter.WriteLog("frmPayIn", "chkAll_CheckedChanged", Ex.ToString());
            }
        }
        #endregion

        #region Generate File Process
        /// <summary>
        /// Runs the same query as View, with the same bank, product and mode rules, and writes the
        /// result as text to the path in txtFile. It does not reuse View's data: the file reflects
        /// the database at the moment of the click.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            StreamWriter sw = null;
            try
            {
                string strCondition = "";
                string strProductName = "";

                // The path comes only from Browse and is cleared after each successful file, so
                // each new file needs Browse first.
                if (txtFile.Text.Trim() == "")
                {
                    MessageBox.Show("Please select the file to save the result", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int iYearFrom, iMonthFrom, iDayFrom, iYearUpto, iMonthUpto, iDayUpto;

                iYearFrom = dpFromDate.Value.Year;
                iMonthFrom = dpFromDate.Value.Month;
                iDayFrom = dpFromDate.Value.Day;
                iYearUpto = dpUptoDate.Value.Year;
                iMonthUpto = dpUptoDate.Value.Month;
                iDayUpto = dpUptoDate.Value.Day;

                // Same mapping from format to bank-format argument as in View. Keep the two in
                // step.
                int nBankFormat = 0;
                string strbankid = "";
                if (GetFormatIndex() == 3)
                {
                    nBankFormat = 1;
                }
                else if (GetFormatIndex() == 4)
                {
                    nBankFormat = 2;
                }
                else if (GetFormatIndex() == 6)
                {
                    nBankFormat = 3;
                }
                else if (cmbFormat.SelectedIndex == 1 || cmbFormat.SelectedIndex == 0)
                {
                    nBankFormat = 4;
                }

                if (GetFormatIndex() == 4 || GetFormatIndex() == 6)
                {
                    if (cmbBankId.SelectedIndex == 0)
                    {
                        MessageBox.Show("Please select Bank Id", "Pay In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (GetFormatIndex() == 4 || GetFormatIndex() == 6)
                {
                    if (cmbBankId.SelectedIndex != 0)
                    {
                        strbankid = Convert.ToString(cmbBankId.SelectedValue);
                    }
                }

                string sFromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                string sToDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                string sStatus = Convert.ToString(FT.GenericBL.PGConfigManager.RECONCILIED_FAILED_PG_TXN);

                // Same exchange string as View: ticked ids in list order, joined with "|", up to
                // the first id "0".
                string exchanges = "";
                if (chklstExchange.Visible)
                {
                    foreach (DataRowView dr in chklstExchange.CheckedItems)
                    {
                        if (Convert.ToString(dr.Row["sProductId"]) == "0")
                        {
                            break;
                        }
                        exchanges += dr.Row["sProductId"] + "|";
                    }
                    if (exchanges.EndsWith("|"))
                    {
                        exchanges = exchanges.Substring(0, exchanges.Length - 1);
                    }
                }

                if (GetFormatIndex() == 7)
                {
                    if (nGenerateAllFlag == 0)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA @FromDate, @ToDate, 'N', @Exchanges";

                    }

                    else if (nGenerateAllFlag == 1)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA '', '', 'N', @Exchanges";
                    }

                    else if (nGenerateAllFlag == 2)
                    {
                        strCondition = "Exec stp_GetTransactionDetailsForGALVINIA @FromDate, @ToDate, 'Y', @Exchanges";

                    }
                }
                else
                {
                    if (nGenerateAllFlag == 0)
                    {
                        strCondition = "Exec stp_GetTransactionDetails @FromDate, @ToDate, " + nBankFormat + ", @BankId, 'N', @Exchanges, @Status";

                    }

                    else if (nGenerateAllFlag == 1)
                    {
                        strCondition = "Exec stp_GetTransactionDetails '', '', " + nBankFormat + ", @BankId, 'N', @Exchanges, @Status";
                    }

                    else if (nGenerateAllFlag == 2)
                    {
                        strCondition = "Exec stp_GetTransactionDetails @FromDate, @ToDate, " + nBankFormat + ", @BankId, 'Y', @Exchanges, @Status";

                    }
                }
                dsTranDetails = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter(strCondition, Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", sFromDate);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", sToDate);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", strbankid);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Exchanges", exchanges);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Status", sStatus ?? "");
                Main.daPGAdmin.Fill(dsTranDetails);
                Main.daPGAdmin.Dispose();


                // Opened with append set to false, so an existing file at the path is overwritten.
                // The writer is created only after the query has returned, so a failed query never
                // creates the file. The branches below choose the layout by nOriginalFormatFlag
                // rather than by list position.
                sw = new StreamWriter(txtFile.Text.Trim(), false);
                dsExchangeDetails = new DataSet();
                //Detail
                if (nOriginalFormatFlag == 0)
                {
                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        String payMode = null;
                        // The header gets "|REQUESTHOLDAMOUNT" when the setting is "ON". Each row
                        // adds "|" and the amount under the same test, so header and rows keep the
                        // same number of fields.
                        if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") payMode = "|REQUESTHOLDAMOUNT";
                        // Fourteen fields, or fifteen with the hold amount. Unlike the grid, the
                        // file writes nPGPeriodicityId rather than the name, has no Connection
                        // Mode field and leaves empty accounts empty instead of writing "NA".
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|RESPONSEFLAG|RESPONSEMESSAGE|DESCRIPTION|TRANSACTIONREFNO|PAYMENTID" + payMode);
                        DataTable dtEx = new DataTable();
                        DataView dv = dsTranDetails.Tables[0].DefaultView;

                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }

                        dtEx = dv.ToTable();
                        for (int i = 0; i < dtEx.Rows.Count; i++)
                        {
                            String sPayMode = null;
                            if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") sPayMode = "|" + dtEx.Rows[i]["nPartialTransActualAmount"].ToString();
                            // Unlike the query dates, this date uses the current culture, so the
                            // "/" separator and the AM/PM designator follow the regional settings.
                            // The hour is on the 12-hour clock.
                            sw.WriteLine(dtEx.Rows[i]["sLoginId"].ToString() + "|" +
                            dtEx.Rows[i]["sGroupId"].ToString() + "|" +
                            dtEx.Rows[i]["nPGPeriodicityId"].ToString() + "|" +
                            dtEx.Rows[i]["nAmount"].ToString() + "|" +
                            dtEx.Rows[i]["sMerchantId"].ToString() + "|" +
                            dtEx.Rows[i]["sBankRefNo"].ToString() + "|" +
                            dtEx.Rows[i]["sBankId"].ToString() + "|" +
                            dtEx.Rows[i]["sFromAccNo"].ToString() + "|" +
                            Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt") + "|" +
                            dtEx.Rows[i]["nResponseCode"] + "|" +
                            dtEx.Rows[i]["sResponseMsg"] + "|" +
                            dtEx.Rows[i]["sDescription"] + "|" +
                            dtEx.Rows[i]["nTxnRefNo"].ToString() + "|" +
                            dtEx.Rows[i]["sINBRefNo"].ToString() + sPayMode);
                        }
                    }
                    else
                    {
                        String payMode = null;
                        if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") payMode = "|REQUESTHOLDAMOUNT";
                        // Short Detail layout with eleven fields, or twelve with the hold amount.
                        // No status filter is applied.
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|TRANSACTIONREFNO|PAYMENTID"+ payMode);
                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                        {
                            String sPayMode = null;
                            if (FT.GenericBL.PGConfigManager.PG_PARTIAL_AMOUNT_DISPLAY == "ON") sPayMode = "|" + dsTranDetails.Tables[0].Rows[i]["nPartialTransActualAmount"].ToString();
                            sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["nPGPeriodicityId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sMerchantId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sBankRefNo"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString() + "|" +
                            Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt") + "|" +
                            dsTranDetails.Tables[0].Rows[i]["nTxnRefNo"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sINBRefNo"].ToString() + sPayMode);
                        }
                    }
                }

                //Deposit Upload
                else if (nOriginalFormatFlag == 1)
                {
                    // Deposit Upload writes four fields per row for every returned row, with the
                    // periodicity id in the third field.
                    sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT");
                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString() + "|" +
                        dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" +
                        dsTranDetails.Tables[0].Rows[i]["nPGPeriodicityId"].ToString() + "|" +
                         dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString());
                    }
                }

                //Segment Wise
                else if (nOriginalFormatFlag == 2)
                {                    
                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        // Thirteen fields. The third field is the product name from
                        // GetProductName, which is empty when the id is unknown.
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|RESPONSEFLAG|RESPONSEMESSAGE|DESCRIPTION|TRANSACTIONREFNO");

                        DataTable dtEx = new DataTable();
                        DataView dv = dsTranDetails.Tables[0].DefaultView;

                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }

                        dtEx = dv.ToTable();
                        for (int i = 0; i < dtEx.Rows.Count; i++)
                        {

                            strProductName = GetProductName(Convert.ToString(dtEx.Rows[i]["sProductId"]));
                            sw.WriteLine(Convert.ToString(dtEx.Rows[i]["sLoginId"]) + "|" +
                                Convert.ToString(dtEx.Rows[i]["sGroupId"]) + "|" +
                                strProductName + "|" +
                                Convert.ToString(dtEx.Rows[i]["nAmount"]) + "|" +
                                Convert.ToString(dtEx.Rows[i]["sMerchantId"]) + "|" +
                                Convert.ToString(dtEx.Rows[i]["sBankRefNo"]) + "|" +
                                Convert.ToString(dtEx.Rows[i]["sBankId"]) + "|" +
                                Convert.ToString(dtEx.Rows[i]["sFromAccNo"]) + "|" +
                                Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt") + "|" +
                                dtEx.Rows[i]["nResponseCode"] + "|" +
                                dtEx.Rows[i]["sResponseMsg"] + "|" +
                                dtEx.Rows[i]["sDescription"] + "|" +
                                Convert.ToString(dtEx.Rows[i]["nTxnRefNo"]));
                        }


                    }
                    else
                    {
                        // Ten fields with no response data, written for every returned row.
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|TRANSACTIONREFNO");
                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; ++i)
                        {
                            strProductName = GetProductName(Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductId"]));
                            sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString() + "|" +
                                dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" +
                                strProductName + "|" +
                                dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString() + "|" +
                                dsTranDetails.Tables[0].Rows[i]["sMerchantId"].ToString() + "|" +
                                dsTranDetails.Tables[0].Rows[i]["sBankRefNo"].ToString() + "|" +
                                dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString() + "|" +
                                dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString() + "|" +
                                Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt") + "|" +
                                dsTranDetails.Tables[0].Rows[i]["nTxnRefNo"].ToString());
                        }
                    }

                }

                //Bank Wise
                else if (nOriginalFormatFlag == 3)
                {

                    // Bank Wise writes four fields per row. Connection Mode is not written, and
                    // neither the status boxes nor a filter are used.
                    string sDateSeparator = Convert.ToString(FT.GenericBL.PGConfigManager.PG_LienDateSeparator);
                    sw.WriteLine("BANK ID|BROKER ACCOUNT NUMBER|LIEN AMOUNT|LIEN MARKING DATE");
                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        // The date pattern is built around the configured separator. With "." it
                        // becomes dd.MM.yyyy.
                        string sDate = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("dd" + sDateSeparator + "MM" + sDateSeparator + "yyyy");
                        sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sBrokerAccNo"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString() + "|" +
                            sDate);
                    }
                }

                //Bank & client Wise
                else if (nOriginalFormatFlag == 4)
                {
                    string sDateSeparator = Convert.ToString(FT.GenericBL.PGConfigManager.PG_LienDateSeparator);
                    // The header gains LIEN EXPIRY DATE only when the selected bank id is exactly
                    // "INGHOLD".
                    if (strbankid == "INGHOLD")
                    {
                        sw.WriteLine("USER ID|CUSTOMER ACCOUNT NUMBER|BROKER ACCOUNT NUMBER|LIEN AMOUNT|LIEN MARKING DATE|LIEN EXPIRY DATE");
                    }
                    else
                    {
                        sw.WriteLine("USER ID|CUSTOMER ACCOUNT NUMBER|BROKER ACCOUNT NUMBER|LIEN AMOUNT|LIEN MARKING DATE");
                    }
                    for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; i++)
                    {
                        string sDate = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("dd" + sDateSeparator + "MM" + sDateSeparator + "yyyy");
                        String sExpiryDate = Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sHoldExpiryDate"]).Replace("-", sDateSeparator);
                        if (strbankid == "INGHOLD")
                        {
                            // Rows are fixed width with no separators between fields. The login is
                            // padded with spaces on the right to 10 characters. The two account
                            // numbers and the amount are padded with zeros on the left to 17, so
                            // "1500.00" becomes "00000000001500.00". PadLeft never cuts a longer
                            // value, so a long value pushes the later fields to the right.
                            sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString().PadRight(10, ' ') +
                                dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString().PadLeft(17, '0') +
                                dsTranDetails.Tables[0].Rows[i]["sBrokerAccNo"].ToString().PadLeft(17, '0') +
                                dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString().PadLeft(17, '0') + sDate + sExpiryDate);
                        }
                        else
                        {
                            sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString().PadRight(10, ' ') +
                                dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString().PadLeft(17, '0') +
                                dsTranDetails.Tables[0].Rows[i]["sBrokerAccNo"].ToString().PadLeft(17, '0') +
                                dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString().PadLeft(17, '0') + sDate);
                        }
                    }
                }
                //LD PayIn Details
                else if (nOriginalFormatFlag == 5)
                {
                    if (chkSucc.Checked || chKFailure.Checked || chkAll.Checked)
                    {
                        // Both LD branches write the same ten fields. DATE is date only, and TIME
                        // is built without zero padding, so 09:05:07 is written as "9:5:7".
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|REFERENCENO|BANKID|CLIENTACCNO|DATE|TIME");

                        DataTable dtEx = new DataTable();
                        DataView dv = dsTranDetails.Tables[0].DefaultView;

                        if (chkSucc.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode = 0";
                        }
                        else if (chKFailure.Checked == true)
                        {
                            dv.RowFilter = "nResponseCode <> 0";
                        }
                        dtEx = dv.ToTable();

                        for (int i = 0; i < dtEx.Rows.Count; ++i)
                        {

                            strProductName = GetProductName(Convert.ToString(dtEx.Rows[i]["sProductId"]));
                            string sTemp = Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).Hour.ToString() + ":" + Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).Minute.ToString() + ":" + Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).Second.ToString();
                            sw.WriteLine(dtEx.Rows[i]["sLoginId"].ToString() + "|" +
                            dtEx.Rows[i]["sGroupId"].ToString() + "|" +
                            strProductName + "|" +
                            dtEx.Rows[i]["nAmount"].ToString() + "|" +
                            dtEx.Rows[i]["sMerchantId"].ToString() + "|" +
                            dtEx.Rows[i]["sBankRefNo"].ToString() + "|" +
                            dtEx.Rows[i]["sBankId"].ToString() + "|" +
                            dtEx.Rows[i]["sFromAccNo"].ToString() + "|" +
                            Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).ToString("dd/MM/yyyy") + "|" + sTemp);
                        }

                    }
                    else
                    {
                        sw.WriteLine("USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|REFERENCENO|BANKID|CLIENTACCNO|DATE|TIME");
                        for (int i = 0; i < dsTranDetails.Tables[0].Rows.Count; ++i)
                        {
                            strProductName = GetProductName(Convert.ToString(dsTranDetails.Tables[0].Rows[i]["sProductId"]));
                            string sTemp = Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).Hour.ToString() + ":" + Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).Minute.ToString() + ":" + Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).Second.ToString();
                            sw.WriteLine(dsTranDetails.Tables[0].Rows[i]["sLoginId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" +
                            strProductName + "|" +
                            dsTranDetails.Tables[0].Rows[i]["nAmount"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sMerchantId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sBankRefNo"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sBankId"].ToString() + "|" +
                            dsTranDetails.Tables[0].Rows[i]["sFromAccNo"].ToString() + "|" +
                            Convert.ToDateTime(dsTranDetails.Tables[0].Rows[i]["sDateTime"]).ToString("dd/MM/yyyy") + "|" + sTemp);
                        }
                    }

                }

                //Consolidated-PayIn
                else if (nOriginalFormatFlag == 6)
                {
                    // Seven fields, without Connection Mode. As in the grid, the forced Success
                    // tick keeps only rows with nResponseCode 0.
                    sw.WriteLine("USER ID|Group|Product Code|Amount|Bank ID|Client Account No|Date");
                    DataTable dtEx = new DataTable();
                    DataView dv = dsTranDetails.Tables[0].DefaultView;
                    if (chkSucc.Checked == true)
                    {
                        dv.RowFilter = "nResponseCode = 0";
                    }
                    else if (chKFailure.Checked == true)
                    {
                        dv.RowFilter = "nResponseCode <> 0";
                    }

                    dtEx = dv.ToTable();
                    for (int i = 0; i < dtEx.Rows.Count; i++)
                    {
                        strProductName = GetProductName(Convert.ToString(dtEx.Rows[i]["sProductId"]));
                        sw.WriteLine(dtEx.Rows[i]["sLoginId"].ToString() + "|" +
                        dtEx.Rows[i]["sGroupId"].ToString() + "|" +
                        strProductName + "|" +
                        dtEx.Rows[i]["nAmount"].ToString() + "|" +
                        dtEx.Rows[i]["sBankId"].ToString() + "|" +
                        dtEx.Rows[i]["sFromAccNo"].ToString() + "|" +
                        Convert.ToDateTime(dtEx.Rows[i]["sDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt"));
                    }
                }
                //GALVINIA
                else if (nOriginalFormatFlag == 7)
                {
                    // LD Extract has no header line. It writes 32 fields per row in a fixed order,
                    // looked up by column name in the procedure's result. A missing column throws
                    // and stops the file at that row.
                    DataTable dtGalvinia = new DataTable();
                    dtGalvinia = dsTranDetails.Tables[0];
                    for (int i = 0; i < dtGalvinia.Rows.Count; i++)
                    {
                        sw.WriteLine(dtGalvinia.Rows[i]["VoucherNumber"].ToString() + "|" +
                        dtGalvinia.Rows[i]["VoucherDate"].ToString() + "|" +
                        dtGalvinia.Rows[i]["AccountCode"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Exchange"].ToString() + "|" +
                        dtGalvinia.Rows[i]["BranchCode"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Filler"].ToString() + "|" +
                        dtGalvinia.Rows[i]["nAmount"].ToString() + "|" +
                        dtGalvinia.Rows[i]["DebitCreditIndicator"].ToString() + "|" +
                        dtGalvinia.Rows[i]["ContraEntry"].ToString() + "|" +
                        dtGalvinia.Rows[i]["LoginId"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Depositamount"].ToString() + "|" +
                        dtGalvinia.Rows[i]["CreditDebitIndicator"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Narration1"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Narration2"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Narration3"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Narration4"].ToString() + "|" +
                        dtGalvinia.Rows[i]["BankReconciliation"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Filler1"].ToString() + "|" +
                        dtGalvinia.Rows[i]["AccountBankCode"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Filler2"].ToString() + "|" +
                        dtGalvinia.Rows[i]["AccountNumber"].ToString() + "|" +
                        dtGalvinia.Rows[i]["ReceiptChequenumber"].ToString() + "|" +
                        dtGalvinia.Rows[i]["ChequeBounceStatus"].ToString() + "|" +
                        dtGalvinia.Rows[i]["Filler3"].ToString() + "|" +
                        dtGalvinia.Rows[i]["ProductCode"].ToString() + "|" +
                        dtGalvinia.Rows[i]["EntryIndicator"].ToString() + "|" +
                        dtGalvinia.Rows[i]["EntryUniqueIdentifier"].ToString() + "|" +
                        dtGalvinia.Rows[i]["subproduct"].ToString() + "|" +
                        dtGalvinia.Rows[i]["ACCEPTEDMODE"].ToString() + "|" +
                        dtGalvinia.Rows[i]["utrno"].ToString() + "|" +
                        dtGalvinia.Rows[i]["purpose"].ToString() + "|" +
                        dtGalvinia.Rows[i]["LastFiller"].ToString());
                    }
                }
                // Close flushes the buffered lines before the success message. txtFile is then
                // cleared, so the next file needs a new Browse.
                sw.Close();
                MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtFile.Text = "";
            }
            catch (Exception ex)
            {
                // On any failure the user sees the message and the full exception goes to the log.
                // Lines written before the failure stay in the file once the finally block closes
                // it.
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPayIn", "btnGenerate_Click", ex.ToString());
            }
            finally
            {
                // Closes and disposes the writer on both the success and the error path.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }
        #endregion
        #region Common Functions
        /// <summary>
        /// KeyPreview lets the form see key presses first, whichever control has focus. Character
        /// 27 is Escape, which closes the form just as the Close button does.
        /// </summary>
        private void frmPayIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27) Close();
        }
        #endregion
    }

}
