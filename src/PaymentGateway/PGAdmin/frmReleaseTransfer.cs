/*
 * Loads pipe-delimited lines from a text file into a grid of hold amounts, lets the operator edit
 * selected rows, and for selected rows (or every row) sends release-transfer or release-hold
 * requests. For each row it looks up broker and client accounts through stored procedures, gets a
 * reference number, records the request, posts an XML message to the URL in the text box, and logs
 * the response. A row is removed from the grid only when the response code is "0". The request
 * values (customers, accounts, amount, currency, date, reference) live in shared instance fields
 * that the handlers set before FormXMLString and FromXML read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Messaging;
using System.Net;
using System.Windows.Forms;

using FT.GenericBL;
using eBuzzBL;

namespace PaymentGateway.PGAdmin
{
	/// <summary>
	/// One working table, dtReleaseTransfer, backs the main grid. Upload fills it, Update writes
	/// edits back into it, and the three release handlers delete rows from it. Buttons are enabled
	/// in stages: Browse enables Upload, Upload enables Edit and the release buttons, and Edit
	/// enables Update and Clear.
	/// </summary>
	public class frmReleaseTransfer : Form
	{
		/// <summary>
		/// Read from configuration on load and used once to build dfReleaseTransfer. Every query in
		/// the form goes through that one fetcher, and each caller closes its connection right
		/// after the call.
		/// </summary>
		private string strConnstring = "";
		private string strQuery = "";
		private string strErrMsg = "";
		/// <summary>
		/// Holds the last XML body built by FormXMLString. A group code other than "1" or "2"
		/// leaves the previous value in place.
		/// </summary>
		private string strSendString = "";

		private Button btnUpload;
		private DataSet dsRelTransferDbDetails;

		private DataSet dsTransactionDetails;
		private System.IO.StreamWriter swErrorLog;
		private DataTable dtView;
		private DataTable dtUpdate;
		private GenericDBManipulation.DataFetcher dfReleaseTransfer;
		/// <summary>
		/// Sent as APPID in every request XML through the AppId property, and passed as the second
		/// argument of stp_InsertReleaseRequest.
		/// </summary>
		private string strAppId = "7000";
		private DataSet dsClientDetails;
		/// <summary>
		/// Reused for each new row while a file is uploaded.
		/// </summary>
		private DataRow dtUploadRow;
		/// <summary>
		/// Created in Load with the table name "RelTransfer", which matches the MappingName of the
		/// style built in AddCustomDataTableStyle. Handlers read its columns by position: 0 Select,
		/// 1 Date Time, 2 Client Id, 3 Group Id, 4 Exchange, 5 Hold Amount, 6 Release Transfer
		/// Amount, 7 Release Hold Amount, 8 Merchant Id.
		/// </summary>
		private DataTable dtReleaseTransfer;
		private LogWriter objLogWriter;
		private string strErrLog;
		private string strFilePath;
		/// <summary>
		/// Filled for the current row by ValidateUserAndBrokerDetails, together with
		/// dsClientDetails. The release handlers read the first row of each straight afterwards, so
		/// the validation call must come first for every row.
		/// </summary>
		private DataSet dsBrokerDetails;
		private string strCurrency;
		/// <summary>
		/// Set only by the release-hold handler and passed on to FromXML.
		/// </summary>
		private string strRBankID;
		private string strTransactionNo;
		/// <summary>
		/// XML body built for the current row and written as the POST body.
		/// </summary>
		private string strformat;
		/// <summary>
		/// Sent as TRANSACTIONID and stored by stp_InsertReleaseRequest. 7005 goes with group code
		/// "1" (release transfer) and 7003 with group code "2" (release hold).
		/// </summary>
		private int strRelTxfrTransactionId = 7005;
		private int strRelHoldTransactionId = 7003;
		/// <summary>
		/// Starts with a fixed value. FromXML assigns the same value again before each response
		/// insert.
		/// </summary>
		private string strBankID = "HDFCS2S";
		private string strInterfaceType = "S2S";
		/// <summary>
		/// Positions in dtReleaseTransfer of the rows copied into the edit grid. Filled by
		/// btnEdit_Click and cleared by Upload and Update.
		/// </summary>
		public ArrayList arrRownumberofselected_rows = new ArrayList();
		/// <summary>
		/// Set from GetDateQueryString just before each request is built and written into the
		/// DATETIME element.
		/// </summary>
		private string strDateTime = "";
		private string strStan = "";
		private string strAgencyId = "";
		private string strTranactionRefNo = "";
		/// <summary>
		/// Exposed through FlagRepeat, but both XML builders write a fixed Y into FLGREPEAT.
		/// </summary>
		private char cFlagRepeat = ' ';
		private string strToCustomerId = "";
		private string strToAccountNo = "";
		private string strFromCustomerId = "";
		private string strFromAccountNo = "";
		private string strDescription = "";
		private char cSuccessFlag = ' ';
		private char cFailureFlag = ' ';
		private SaveFileDialog fdsaveFile;
		private OpenFileDialog btnDialog;
		private TextBox txtFile;
		private Button btnBrowse;
		private DataGrid dgUpdate;
		private Button btnUpdate;
		private Label lblURL;
		private TextBox txtURL;
		public System.IO.StreamWriter swRelTransfer;
		private Label lblXMLResponse;
		private Button btnReleaseHold;
		/// <summary>
		/// Amount of the row being released: column 6 for a transfer, column 7 for a hold release.
		/// FormXMLString reads it through Amount, and the request and response inserts read it
		/// directly.
		/// </summary>
		private double dblAmount;
		/// <summary>
		/// Set only through the ServiceCharge property. It is placed, quoted, into the request
		/// insert.
		/// </summary>
		private double dblServiceChargeAmount;
		private DataGrid dgGridVeiw;
		private Label lblSelFileloc;
		private Button btnEdit;
		private Button btnReleaseTxfr;
		private Button btnReleaseTxfrAll;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn DateTime;
		private DataGridTextBoxColumn ClientId;
		private DataGridTextBoxColumn Exchange;
		private DataGridTextBoxColumn GroupId;
		private DataGridTextBoxColumn HoldAmount;
		private DataGridTextBoxColumn ReleaseTransferAmount;
		private DataGridTextBoxColumn ReleaseHoldAmount;
		private DataGridTextBoxColumn BrokerId;
		private Button btnClose;
		private Button btnClear;
		private Container components = null;

		public frmReleaseTransfer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// components is never assigned by InitializeComponent, so only the base disposal runs
		/// here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// dgUpdate starts hidden and Edit shows it. Its table style maps to a table named
		/// "dtUpdate". The Browse button is wired to btnBrowse_Click_1. KeyPreview lets the form's
		/// KeyPress handler see Escape before the focused control does.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgGridVeiw = new DataGrid();
			this.btnUpload = new Button();
			this.btnReleaseTxfr = new Button();
			this.btnClose = new Button();
			this.lblSelFileloc = new Label();
			this.fdsaveFile = new SaveFileDialog();
			this.btnDialog = new OpenFileDialog();
			this.txtFile = new TextBox();
			this.btnBrowse = new Button();
			this.dgUpdate = new DataGrid();
			this.dataGridTableStyle1 = new DataGridTableStyle();
			this.DateTime = new DataGridTextBoxColumn();
			this.ClientId = new DataGridTextBoxColumn();
			this.Exchange = new DataGridTextBoxColumn();
			this.GroupId = new DataGridTextBoxColumn();
			this.HoldAmount = new DataGridTextBoxColumn();
			this.ReleaseTransferAmount = new DataGridTextBoxColumn();
			this.ReleaseHoldAmount = new DataGridTextBoxColumn();
			this.BrokerId = new DataGridTextBoxColumn();
			this.btnEdit = new Button();
			this.btnUpdate = new Button();
			this.lblURL = new Label();
			this.txtURL = new TextBox();
			this.lblXMLResponse = new Label();
			this.btnReleaseHold = new Button();
			this.btnReleaseTxfrAll = new Button();
			this.btnClear = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgGridVeiw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgUpdate)).BeginInit();
			this.SuspendLayout();
			// 
			// dgGridVeiw
			// 
			this.dgGridVeiw.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.dgGridVeiw.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
			this.dgGridVeiw.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.dgGridVeiw.CaptionText = "Release Transfer & Release Hold  Details";
			this.dgGridVeiw.DataMember = "";
			this.dgGridVeiw.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgGridVeiw.Location = new Point(8, 44);
			this.dgGridVeiw.Name = "dgGridVeiw";
			this.dgGridVeiw.Size = new System.Drawing.Size(656, 200);
			this.dgGridVeiw.TabIndex = 0;
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new Point(585, 12);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(76, 24);
			this.btnUpload.TabIndex = 3;
			this.btnUpload.Text = "Up&load";
			this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
			// 
			// btnReleaseTxfr
			// 
			this.btnReleaseTxfr.Location = new Point(464, 253);
			this.btnReleaseTxfr.Name = "btnReleaseTxfr";
			this.btnReleaseTxfr.Size = new System.Drawing.Size(80, 24);
			this.btnReleaseTxfr.TabIndex = 7;
			this.btnReleaseTxfr.Text = "Release&Txfr";
			this.btnReleaseTxfr.Click += new EventHandler(this.btnReleaseTxfr_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new Point(587, 417);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// lblSelFileloc
			// 
			this.lblSelFileloc.Location = new Point(12, 17);
			this.lblSelFileloc.Name = "lblSelFileloc";
			this.lblSelFileloc.Size = new System.Drawing.Size(120, 16);
			this.lblSelFileloc.TabIndex = 6;
			this.lblSelFileloc.Text = "Select File Location:";
			// 
			// fdsaveFile
			// 
			this.fdsaveFile.Filter = "TextFiles (*.txt)|*.txt";
			// 
			// txtFile
			// 
			this.txtFile.Location = new Point(148, 13);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(304, 21);
			this.txtFile.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new Point(481, 12);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click_1);
			// 
			// dgUpdate
			// 
			this.dgUpdate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.dgUpdate.CaptionBackColor = System.Drawing.SystemColors.Control;
			this.dgUpdate.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUpdate.CaptionText = "Edit Release Transfer & Release Hold  Details";
			this.dgUpdate.DataMember = "";
			this.dgUpdate.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUpdate.Location = new Point(8, 311);
			this.dgUpdate.Name = "dgUpdate";
			this.dgUpdate.Size = new System.Drawing.Size(656, 96);
			this.dgUpdate.TabIndex = 9;
			this.dgUpdate.TableStyles.AddRange(new DataGridTableStyle[] {
            this.dataGridTableStyle1});
			this.dgUpdate.Visible = false;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dgUpdate;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            this.DateTime,
            this.ClientId,
            this.Exchange,
            this.GroupId,
            this.HoldAmount,
            this.ReleaseTransferAmount,
            this.ReleaseHoldAmount,
            this.BrokerId});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "dtUpdate";
			// 
			// DateTime
			// 
			this.DateTime.Format = "";
			this.DateTime.FormatInfo = null;
			this.DateTime.HeaderText = "Date Time";
			this.DateTime.MappingName = "Date Time";
			this.DateTime.Width = 145;
			// 
			// ClientId
			// 
			this.ClientId.Format = "";
			this.ClientId.FormatInfo = null;
			this.ClientId.HeaderText = "Client Id";
			this.ClientId.MappingName = "Client Id";
			this.ClientId.Width = 60;
			// 
			// Exchange
			// 
			this.Exchange.Format = "";
			this.Exchange.FormatInfo = null;
			this.Exchange.HeaderText = "Exchange";
			this.Exchange.MappingName = "Exchange";
			this.Exchange.Width = 90;
			// 
			// GroupId
			// 
			this.GroupId.Format = "";
			this.GroupId.FormatInfo = null;
			this.GroupId.HeaderText = "Group Id";
			this.GroupId.MappingName = "Group Id";
			this.GroupId.Width = 65;
			// 
			// HoldAmount
			// 
			this.HoldAmount.Format = "";
			this.HoldAmount.FormatInfo = null;
			this.HoldAmount.HeaderText = "Hold Amount";
			this.HoldAmount.MappingName = "Hold Amount";
			this.HoldAmount.Width = 90;
			// 
			// ReleaseTransferAmount
			// 
			this.ReleaseTransferAmount.Format = "";
			this.ReleaseTransferAmount.FormatInfo = null;
			this.ReleaseTransferAmount.HeaderText = "Release Transfer Amount";
			this.ReleaseTransferAmount.MappingName = "Release Transfer Amount";
			this.ReleaseTransferAmount.Width = 150;
			// 
			// ReleaseHoldAmount
			// 
			this.ReleaseHoldAmount.Format = "";
			this.ReleaseHoldAmount.FormatInfo = null;
			this.ReleaseHoldAmount.HeaderText = "Release Hold Amount";
			this.ReleaseHoldAmount.MappingName = "Release Hold Amount";
			this.ReleaseHoldAmount.Width = 180;
			// 
			// BrokerId
			// 
			this.BrokerId.Format = "";
			this.BrokerId.FormatInfo = null;
			this.BrokerId.HeaderText = "Merchant Id";
			this.BrokerId.MappingName = "Merchant Id";
			this.BrokerId.Width = 75;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new Point(8, 253);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(76, 24);
			this.btnEdit.TabIndex = 4;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new Point(11, 417);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.TabIndex = 9;
			this.btnUpdate.Text = "&Update";
			this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
			// 
			// lblURL
			// 
			this.lblURL.Location = new Point(98, 258);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(32, 16);
			this.lblURL.TabIndex = 13;
			this.lblURL.Text = "URL";
			// 
			// txtURL
			// 
			this.txtURL.Location = new Point(133, 255);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(215, 21);
			this.txtURL.TabIndex = 5;
			// 
			// lblXMLResponse
			// 
			this.lblXMLResponse.Location = new Point(12, 286);
			this.lblXMLResponse.Name = "lblXMLResponse";
			this.lblXMLResponse.Size = new System.Drawing.Size(480, 16);
			this.lblXMLResponse.TabIndex = 15;
			// 
			// btnReleaseHold
			// 
			this.btnReleaseHold.Location = new Point(358, 253);
			this.btnReleaseHold.Name = "btnReleaseHold";
			this.btnReleaseHold.Size = new System.Drawing.Size(88, 24);
			this.btnReleaseHold.TabIndex = 6;
			this.btnReleaseHold.Text = "Release&Hold";
			this.btnReleaseHold.Click += new EventHandler(this.btnReleaseHold_Click);
			// 
			// btnReleaseTxfrAll
			// 
			this.btnReleaseTxfrAll.Location = new Point(565, 253);
			this.btnReleaseTxfrAll.Name = "btnReleaseTxfrAll";
			this.btnReleaseTxfrAll.Size = new System.Drawing.Size(98, 24);
			this.btnReleaseTxfrAll.TabIndex = 8;
			this.btnReleaseTxfrAll.Text = "ReleaseTxfr&All";
			this.btnReleaseTxfrAll.Click += new EventHandler(this.btnReleaseTxfrAll_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new Point(299, 417);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(76, 24);
			this.btnClear.TabIndex = 10;
			this.btnClear.Text = "Clea&r";
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// 
			// frmReleaseTransfer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(672, 448);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnReleaseTxfrAll);
			this.Controls.Add(this.btnReleaseHold);
			this.Controls.Add(this.lblXMLResponse);
			this.Controls.Add(this.txtURL);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.lblURL);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.dgUpdate);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblSelFileloc);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnReleaseTxfr);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.dgGridVeiw);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmReleaseTransfer";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Release Transfer";
			this.KeyPress += new KeyPressEventHandler(this.frmReleaseTransfer_KeyPress);
			this.Load += new EventHandler(this.frmReleaseTransfer_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgGridVeiw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgUpdate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// These properties wrap the shared request fields so FormXMLString can pass them to the
		/// XML builders. The handlers write the backing fields directly, so either route changes
		/// the same value.
		/// </summary>
		public string strPDateTime
		{
			get{
				return strDateTime;
				   }
			set{
				strDateTime = value;
			   }
		}
		public string Stan
		{
			get
			{
				return strStan;
			}
			set
			{
				strStan = value;
			}
		}
		public string AppId
		{
			get
			{
				return strAppId;
			}
			set
			{
				strAppId = value;
			}
		}
		public string AgencyId
		{
			get
			{
				return strAgencyId;
			}
			set
			{
				strAgencyId = value;
			}
		}
		public string TransactionRefNo
		{
			get
			{
				return strTranactionRefNo;
			}
			set
			{
				strTranactionRefNo = value;
			}
		}
		public char FlagRepeat
		{
			get
			{
				return cFlagRepeat;
			}
			set
			{
				cFlagRepeat = value;
			}
		}
		public string ToCustomerId
		{
			get
			{
				return strToCustomerId;
			}
			set
			{
				strToCustomerId = value;
			}
		}
		public string ToAccountNo
		{
			get
			{
				return strToAccountNo;
			}
			set
			{
				strToAccountNo = value;
			}
		}
		public string FromCustomerId
		{
			get
			{
				return strFromCustomerId;
			}
			set
			{
				strFromCustomerId = value;
			}
		}
		public string FromAccountNo
		{
			get
			{
				return strFromAccountNo;
			}
			set
			{
				strFromAccountNo = value;
			}
		}
		public string Description
		{
			get
			{
				return strDescription;
			}
			set
			{
				strDescription = value;
			}
		}
		public double Amount
		{
			get
			{
				return dblAmount;
			}
			set
			{
				dblAmount = value;
			}
		}
		public double ServiceCharge
		{
			get
			{
				return dblServiceChargeAmount;
			}
			set
			{
				dblServiceChargeAmount=value;
			}
		}
		public string Currency
		{
			get
			{
				return strCurrency;
			}
			set
			{
				strCurrency = value;
			}
		}
		public string BankID
		{
			get
			{
				return strBankID;
			}
			set
			{
				strBankID = value;
			}
		}
		
		public char SuccessFlag
		{
			get
			{
				return cSuccessFlag;
			}
			set
			{
				cSuccessFlag = value;
			}
		}
		public char FailureFlag
		{
			get
			{
				return cFailureFlag;
			}
			set
			{
				cFailureFlag = value;
			}
		}

		#region "Get Date, Stan function"
		/// <summary>
		/// Builds day/month/year hour:minute:second with no zero padding and a 24-hour hour. For
		/// example, day 5, month 3, hour 9, minute 7, second 3 gives "5/3/&lt;year&gt; 9:7:3". Each
		/// part reads Now separately, so a second boundary crossed during the call can mix two
		/// moments.
		/// </summary>
		public string GetDateQueryString()
		{
			return System.DateTime.Now.Day.ToString() + "/" + System.DateTime.Now.Month.ToString() + "/" + 
				System.DateTime.Now.Year.ToString() + " " + System.DateTime.Now.Hour + ":" + 
				System.DateTime.Now.Minute.ToString()+ ":" + System.DateTime.Now.Second.ToString();
		}
		#endregion 

		#region "Function for Loading Grid"
		/// <summary>
		/// The style binds to the main grid only because its MappingName equals the DataTable name
		/// set in Load. Columns are matched by name, so display order can differ from table order:
		/// Exchange is shown before Group Id.
		/// </summary>
		private void AddCustomDataTableStyle()
		{
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = "RelTransfer"; 

			// Add the Checkbox column.
			DataGridColumnStyle boolCol = new DataGridBoolColumn();
			// Select is the only editable column. Edit and the release handlers read it as
			// ItemArray[0] to decide which rows to act on.
			boolCol.MappingName = "Select";
			boolCol.HeaderText = "Select";
			boolCol.Width = 60;
			ts1.GridColumnStyles.Add(boolCol);

			// Add a second column style.
			DataGridColumnStyle TextCol = new DataGridTextBoxColumn();
			TextCol.MappingName = "Date Time"; 
			TextCol.HeaderText = "Date Time";
			TextCol.Width = 145;
			// Every data column is read-only in the main grid, so values can change only through
			// the Edit/Update pair.
			TextCol.ReadOnly = true;
			ts1.GridColumnStyles.Add(TextCol); 


			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Client Id"; 
			TextCol.HeaderText = "Client Id";
			TextCol.ReadOnly = true;
			TextCol.Width = 60;
			ts1.GridColumnStyles.Add(TextCol); 

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Exchange"; 
			TextCol.HeaderText = "Exchange";
			TextCol.ReadOnly = true;
			TextCol.Width = 100;
			ts1.GridColumnStyles.Add(TextCol);

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Group Id"; 
			TextCol.HeaderText = "Group Id";
			TextCol.ReadOnly = true;
			TextCol.Width = 65;
			ts1.GridColumnStyles.Add(TextCol);

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Hold Amount"; 
			TextCol.HeaderText = "Hold Amount";
			TextCol.ReadOnly = true;
			TextCol.Width = 90;
			ts1.GridColumnStyles.Add(TextCol);

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Release Transfer Amount"; 
			TextCol.HeaderText = "Release Transfer Amount";
			TextCol.ReadOnly = true;
			TextCol.Width = 150;
			ts1.GridColumnStyles.Add(TextCol);

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Release Hold Amount"; 
			TextCol.HeaderText = "Release Hold Amount";
			TextCol.ReadOnly = true;
			TextCol.Width = 130;
			ts1.GridColumnStyles.Add(TextCol);

			TextCol = new DataGridTextBoxColumn(); 
			TextCol.MappingName = "Merchant Id"; 
			TextCol.HeaderText = "Merchant Id";
			TextCol.ReadOnly = true;
			TextCol.Width = 100;
			ts1.GridColumnStyles.Add(TextCol);

			// Add the DataGridTableStyle instances to 
			// the GridTableStylesCollection of the DataGrid.
			dgGridVeiw.TableStyles.Add(ts1); 
		}


		/// <summary>
		/// Turns off the new-row line in the main grid. It needs DataSource to be set already,
		/// because it looks up the currency manager for that source. Binding a DataTable gives a
		/// DataView list, which is why the cast works.
		/// </summary>
		private void CurrencyManager()
		{	((DataView) ((System.Windows.Forms.CurrencyManager) this.BindingContext[dgGridVeiw.DataSource,dgGridVeiw.DataMember]).List).AllowNew = false;}
		#endregion

		#region "Form Load and Upload Function"
		private void frmReleaseTransfer_Load(object sender, EventArgs e)
		{
			try
			{
				// Created first because every catch block in the form writes through this logger.
				objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
				txtURL.Text = PGConfigManager.PG_URL;
				strConnstring = GenericConfigManager.PG_CONN_STRING;
				dfReleaseTransfer = new GenericDBManipulation.DataFetcher(strConnstring);
				// The order of these Add calls fixes the column indexes used by Upload, Edit,
				// Update and the release handlers. Reordering them shifts every one of those
				// indexes.
				dtReleaseTransfer = new DataTable("RelTransfer");
				dtReleaseTransfer.Columns.Add(new DataColumn("Select", typeof(System.Boolean)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Date Time", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Client Id", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Group Id", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Exchange", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Hold Amount", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Release Transfer Amount", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Release Hold Amount", typeof(System.String)));
				dtReleaseTransfer.Columns.Add(new DataColumn("Merchant Id",typeof(System.String)));
				// All action buttons start disabled. Browse enables Upload, and the later buttons
				// are enabled as each earlier step completes.
				btnEdit.Enabled = false;
				btnUpdate.Enabled = false;
				btnReleaseTxfr.Enabled = false;
				btnReleaseTxfrAll.Enabled = false;
				btnUpload.Enabled = false;
				btnReleaseHold.Enabled = false;
				btnClear.Enabled = false;
				AddCustomDataTableStyle();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer", "frmReleaseTransfer_Load",ex.ToString());
			}
		}

		/// <summary>
		/// Each line must hold seven pipe-separated fields: client id, group id, exchange, hold
		/// amount, release-transfer amount, release-hold amount and merchant id. A line with fewer
		/// fields throws IndexOutOfRange, which is logged. Rows read before that line stay in the
		/// table, but the grid is not rebound and the release buttons are not enabled.
		/// </summary>
		private void btnUpload_Click(object sender, EventArgs e)
		{
			try
			{
				// FileShare.ReadWrite lets the file be opened while another process has it open
				// for reading or writing.
				System.IO.FileStream fsReleaseTransfer = new System.IO.FileStream(txtFile.Text, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);

				System.IO.StreamReader srReleaseTransfer = new System.IO.StreamReader(fsReleaseTransfer);

				// Clears the previous rows and any edit state, so stored edit positions cannot
				// refer to the new rows.
				dtReleaseTransfer.Rows.Clear();
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
				arrRownumberofselected_rows.Clear();
				
				for( int LnCount = 0; srReleaseTransfer.Peek() >= 0; LnCount++)  
				{	
					dtUploadRow=dtReleaseTransfer.NewRow();			
					string[] splitline;
					string selectline=srReleaseTransfer.ReadLine();
					// Blank lines produce no row, but btnEdit is still enabled on every pass,
					// including for a file with only blank lines.
					if(selectline != "")
					{
						// Fields shift one place right when stored, because column 0 is Select.
						// For "C1|G1|EX|1000|400|1200|M1", Client Id=C1, Group Id=G1, Exchange=EX
						// and Hold=1000.
						splitline = selectline.Split('|');
						dtUploadRow[0]= false;
						dtUploadRow[1]= System.DateTime.Now.ToString();
						dtUploadRow[2]=splitline[0];
						dtUploadRow[3]=splitline[1];
						dtUploadRow[4]=splitline[2];
						dtUploadRow[5]=splitline[3];

						// Each release amount is compared with the hold amount as doubles. With
						// hold 1000, a transfer of 400 is kept; a release hold of 1200 shows an
						// error and stores 0. A stored 0 is later rejected by the release handler
						// as an invalid release amount. Non-numeric text throws a FormatException,
						// which is logged.
						if(Convert.ToDouble(splitline[3].ToString().Trim()) < Convert.ToDouble(splitline[4].ToString().Trim()))
						{
							MessageBox.Show("Your Release Transfer  Amount should not be greater than Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							dtUploadRow[6]=0;
						}
						else
						{
							dtUploadRow[6]=splitline[4];		
						}
						if(Convert.ToDouble(splitline[3].ToString().Trim()) < Convert.ToDouble(splitline[5].ToString().Trim()))
						{
							MessageBox.Show("Your Release Hold  Amount should not be greater than Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							dtUploadRow[7]=0;
						}
						else
						{
							dtUploadRow[7]=splitline[5];		
						}
						dtUploadRow[8]=splitline[6];					
						dtReleaseTransfer.Rows.Add(dtUploadRow);
					}
					btnEdit.Enabled=true;
				}
				btnReleaseTxfr.Enabled = true;
				btnReleaseTxfrAll.Enabled = true;
				btnReleaseHold.Enabled = true;
				// Binding must come before CurrencyManager(), which reads the bound list.
				dgGridVeiw.DataSource=dtReleaseTransfer;
				CurrencyManager();

				// Upload stays disabled until Browse is used again.
				btnUpload.Enabled = false;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnUpload_Click",ex.Message.ToString());
			}
		}
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				// Builds RelTransfer followed by day and month as two digits, the full year, then
				// hour, minute and second as two digits. For example, day 5, month 3, 09:07:03
				// gives RelTransfer0503<year>090703.
				fdsaveFile.FileName="RelTransfer" + System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Month.ToString("00") +
					System.DateTime.Now.Year.ToString("00") + System.DateTime.Now.Hour.ToString("00") +
					System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
				fdsaveFile.Filter="Text Files(*.txt)|*.txt";
				if(fdsaveFile.ShowDialog() == DialogResult.OK)
				{
					txtFile.Text=fdsaveFile.FileName;
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnBrowse_Click",ex.Message.ToString());
			}
		}

		/// <summary>
		/// The dialog result is not checked. A cancelled dialog still copies whatever FileName
		/// holds into txtFile and enables Upload.
		/// </summary>
		private void btnBrowse_Click_1(object sender, EventArgs e)
		{
			try
			{
				btnDialog.ShowDialog();
				txtFile.Text = btnDialog.FileName;
				btnUpload.Enabled = true;
			}
			catch (Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnBrowse_Click_1",ex.Message.ToString());
			}
		}
		#endregion

		#region "Fuction for Editing and Updating"
		/// <summary>
		/// Copies every row whose Select box is ticked into dtUpdate and shows it in the edit grid.
		/// It records each row's position so Update can write the row back.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				dgUpdate.Visible=true;
				dtView=new DataTable();
				dtUpdate = new DataTable();
				// dtView ends up as the same table object bound to the main grid, that is
				// dtReleaseTransfer.
				dtView=(DataTable)dgGridVeiw.DataSource;

				// dtUpdate has no Select column, so each value moves one index left: dtUpdate
				// column k holds dtReleaseTransfer column k+1.
				dtUpdate.Columns.Add(new DataColumn("Date Time" ,typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Client Id",typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Group Id",typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Exchange" ,typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Hold Amount",typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Release Transfer Amount",typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Release Hold Amount",typeof(System.String)));
				dtUpdate.Columns.Add(new DataColumn("Merchant Id",typeof(System.String)));

				// Stops with a warning when no row is ticked, and hides the edit grid again.
				string strVal = "N";
				for(int i=0;i<=dtView.Rows.Count-1;i++)
				{
					if(Convert.ToBoolean(dtView.Rows[i].ItemArray[0])==true)
					{
						strVal="Y";
						break;
					}
					else
					{
						strVal="N";
					}
				}
				if(strVal=="N")
				{
					dgUpdate.Visible=false;
					MessageBox.Show("Please select a row to edit","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
					return;
				}
				// Positions are added in the same order as the rows of dtUpdate. Update depends on
				// that pairing.
				arrRownumberofselected_rows.Clear();
				for(int i=0;i<=dtView.Rows.Count-1;i++)
				{
					if (Convert.ToBoolean(dtView.Rows[i].ItemArray[0])==true)
					{
						arrRownumberofselected_rows.Add(i);
						DataRow dr = dtUpdate.NewRow();
						// The date text is parsed as a DateTime before it is stored in the string
						// column. Text that cannot be parsed throws, and the exception is logged.
						dr[0]=Convert.ToDateTime(dtView.Rows[i].ItemArray[1]);
						dr[1]=dtView.Rows[i].ItemArray[2];
						dr[2]=dtView.Rows[i].ItemArray[3];
						dr[3]=dtView.Rows[i].ItemArray[4];
						dr[4]=dtView.Rows[i].ItemArray[5];
						dr[5]=dtView.Rows[i].ItemArray[6];
						dr[6]=dtView.Rows[i].ItemArray[7];
						dr[7]=dtView.Rows[i].ItemArray[8];
						dtUpdate.Rows.Add(dr);
					}
				}			
				if(dtUpdate!= null)
				{
					dgUpdate.DataSource = dtUpdate;
				}
				// Update and Clear are enabled only after an edit table exists, since both
				// dereference dtUpdate.
				btnUpdate.Enabled = true;
				btnClear.Enabled = true;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnEdit_Click",ex.Message.ToString());
			}
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				for(int k=0;k<dtUpdate.Rows.Count;k++)
				{
					// arrRownumberofselected_rows holds the position in dtReleaseTransfer of each
					// edit row, in the same order as dtUpdate. Row k of the edit grid therefore
					// goes back to position arrRownumberofselected_rows[k]. These positions hold
					// only while dtReleaseTransfer keeps its rows. Upload and the release handlers
					// hide the edit grid and disable Update before they remove rows.
					int index=Convert.ToInt32(arrRownumberofselected_rows[k]);
					// Clears the Select flag, so an edited row must be ticked again before it is
					// released.
					dtReleaseTransfer.Rows[index][0] = false;
					dtReleaseTransfer.Rows[index][1] = dtUpdate.Rows[k][0];
					dtReleaseTransfer.Rows[index][2] = dtUpdate.Rows[k][1];
					dtReleaseTransfer.Rows[index][3] = dtUpdate.Rows[k][2];
					dtReleaseTransfer.Rows[index][4] = dtUpdate.Rows[k][3];
					dtReleaseTransfer.Rows[index][5] = dtUpdate.Rows[k][4];
					
					// Re-applies the upload rule to the edited values. Hold 500 with a transfer of
					// 600 shows an error and stores 0; a transfer of 300 is copied as entered.
					// Column 4 of dtUpdate is Hold, column 5 is Release Transfer and column 6 is
					// Release Hold.
					if(Convert.ToDouble(dtUpdate.Rows[k][4].ToString().Trim()) < Convert.ToDouble(dtUpdate.Rows[k][5].ToString().Trim()))
					{
						MessageBox.Show("Your Release Transfer Amount is not valid","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
						dtReleaseTransfer.Rows[index][6]=0;
					}
					else
					{
						dtReleaseTransfer.Rows[index][6] = dtUpdate.Rows[k][5];
					}
					if(Convert.ToDouble(dtUpdate.Rows[k][4].ToString().Trim()) < Convert.ToDouble(dtUpdate.Rows[k][6].ToString().Trim()))
					{
						MessageBox.Show("Your Release Hold Amount is not valid","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
						dtReleaseTransfer.Rows[index][7]=0;
					}
					else
					{
						dtReleaseTransfer.Rows[index][7] = dtUpdate.Rows[k][6];
					}
					dtReleaseTransfer.Rows[index][8] = dtUpdate.Rows[k][7];
					// Commits each row as it is written, leaving the table with no pending
					// changes.
					dtReleaseTransfer.AcceptChanges();
				}
				dgGridVeiw.DataSource=dtReleaseTransfer;
				// Drops the positions and edit rows and hides the edit grid. Update stays enabled,
				// but a second press finds no rows in dtUpdate and does nothing.
				arrRownumberofselected_rows.Clear();
				dtUpdate.Clear();
				dgUpdate.Visible=false;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnUpdate_Click",ex.Message.ToString());
			}
		}
		#endregion

		#region "Funtiion for Releasing Hold"
		/// <summary>
		/// Returns the text between the first opening tag and the first closing tag of nodeString.
		/// For "RESPCODE" and "...&lt;RESPCODE&gt;0&lt;/RESPCODE&gt;..." it returns "0", and an
		/// empty element returns "". When the closing tag is missing, the end index is -1,
		/// Substring throws, and the method logs and returns "".
		/// </summary>
		public string GetAtrribute( string XMLString, string nodeString )
		{
			try
			{
				int start, end;
				string startstring = nodeString, endstring = nodeString; 	
 
				if (!startstring.StartsWith("<"))
					startstring = "<" + startstring;
				if (!startstring.EndsWith(">"))
					startstring = startstring + ">";
  
				// A nodeString given as "<TAG>" still yields "</TAG>", because TrimStart drops the
				// leading bracket before "</" is added.
				if (!endstring.StartsWith("</"))
					endstring = "</" + endstring.TrimStart('<');
				if (!endstring.EndsWith(">"))
					endstring = endstring + ">";

				start = XMLString.IndexOf(startstring) + startstring.Length ; 

				end = XMLString.IndexOf(endstring);

				return XMLString.Substring(start, end - start);
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","GetAtrribute",ex.Message.ToString());
				return("");
			}
		}
		#endregion

		#region "Insert Transaction Into DB and Save it as Log"
		//Function for Getting Successfull and Failure responses and Insert 
		//Start of Function - FromXML
		public void FromXML(string Response, string groupCode, string BankId, string strGroupId)
		{
			// Reads REFNO, RESPCODE and RESPMSG from the response and stores them through
			// stp_InsertReleaseResponse. It also reads the shared customer, amount and currency
			// fields, so it must run after the handler has set them for the same row, as the
			// release handlers do.
			string strHostRefCode, strRespCode, strRespMsg;
			int iActCode=0;
			string strActMgs="";
			try
			{
				strHostRefCode = GetAtrribute(Response,"REFNO");
				strRespCode = GetAtrribute(Response,"RESPCODE");
				strRespMsg = GetAtrribute(Response,"RESPMSG");

				strBankID = "HDFCS2S";
				// On success the message is stored as "-" instead of the text returned by the
				// server.
				if(strRespCode == "0")
				{
					strRespMsg = "-";
				}

				// Text values are quoted with EscapeSql. The amount goes in unquoted, using the
				// double's default string form.
				string strInsertResponseMsgQuery = "Exec stp_InsertReleaseResponse ";
				strInsertResponseMsgQuery = strInsertResponseMsgQuery + "'" + strBankID + "', '" + strInterfaceType + "', ";
				strInsertResponseMsgQuery = strInsertResponseMsgQuery + "'" + EscapeSql(strHostRefCode) + "', '" + EscapeSql(strRespCode) + "', '" + EscapeSql(strRespMsg) + "', ";
				strInsertResponseMsgQuery = strInsertResponseMsgQuery + "'" + EscapeSql(strFromCustomerId) + "', '" + EscapeSql(strToCustomerId) + "', " + dblAmount + ", ";
				strInsertResponseMsgQuery = strInsertResponseMsgQuery + "'" + EscapeSql(strCurrency) + "', '" + EscapeSql(strGroupId) + "'";
				//ExecuteQuery
				dfReleaseTransfer.ExecuteQuery(strInsertResponseMsgQuery, ref iActCode, ref strActMgs);
				// Exceptions are logged and not rethrown, so a failed response insert does not
				// stop the calling handler.
				dfReleaseTransfer.CloseConnection();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","FromXML",ex.Message.ToString());
			}
		}
		#endregion
		
		#region "XML String- Fund Xfer And RHold, Release Hold, Form XML String"
		/// <summary>
		/// Builds the transfer request XML. DATETIME comes from the strDateTime field and not from
		/// a parameter, so GetDateQueryString must have set it first. STAN is empty, SOURCE is O
		/// and FLGREPEAT is Y. The RESPONSEINFO elements are empty placeholders.
		/// </summary>
		public string FundXFerAndRHold(string AppID, int TransactionID, string AgencyID, string TXNREFNO, string ToCustID, string ToCustAcctNo, string FromCustID, string FromCustAcctNo, double XFerAmount, string CurrencyCode)
		{
			try
			{
				string StrXferAmount="", StrCurrencyCode="", XFerRemark="";
				// Single quotes turn the values into attribute values. For 250.5 and INR the
				// element becomes <XFER AMOUNT='250.5' CURRENCY='INR'/>. The amount text follows
				// the current culture's number format.
				StrXferAmount ="'"+XFerAmount+"'";
				StrCurrencyCode ="'"+CurrencyCode+"'";
				XFerRemark = "Funds Transfer And Release Hold";

				return "<FCRTXN><KEYINFO><DATETIME>" + strDateTime + "</DATETIME><STAN></STAN>" +
					"<APPID>" + AppID.ToString() + "</APPID>" +
					"<TRANSACTIONID>" + TransactionID.ToString() + "</TRANSACTIONID>" +
					"<AGENCYID>" + AgencyID.ToString() + "</AGENCYID>" +
					"<TXNREFNO>" + TXNREFNO.ToString() + "</TXNREFNO><SOURCE>O</SOURCE></KEYINFO><TXNINFO>" +
					"<FLGREPEAT>Y</FLGREPEAT><XFERTXN><TOCUSTID>" + ToCustID + "</TOCUSTID>" +
					"<TOACCTNO>" + ToCustAcctNo + "</TOACCTNO>" +
					"<FROMCUSTID>" + FromCustID + "</FROMCUSTID>" +
					"<FROMACCTNO>" + FromCustAcctNo + "</FROMACCTNO>" +
					"<XFERDESC>" + XFerRemark + "</XFERDESC>" +
					"<XFER AMOUNT=" + StrXferAmount + " CURRENCY=" + StrCurrencyCode + "/></XFERTXN></TXNINFO><RESPONSEINFO><REFNO></REFNO><RESPCODE></RESPCODE><RESPMSG></RESPMSG></RESPONSEINFO></FCRTXN>";
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","FundXFerAndRHold",ex.Message.ToString());
				return "";
			}
		}

		/// <summary>
		/// Builds the hold-release XML with HOLDTXN in place of XFERTXN. The hold customer is
		/// FromCustID, and DATETIME again comes from strDateTime.
		/// </summary>
		public string ReleaseHold(string AppID, int TransactionID, string AgencyID, string TXNREFNO, string ToCustID, string ToCustAcctNo, string FromCustID, string FromCustAcctNo, double XFerAmount, string CurrencyCode)
		{
			try
			{
				string StrXferAmount="", StrCurrencyCode="", XFerRemark="";
				StrXferAmount ="'"+XFerAmount+"'";
				StrCurrencyCode ="'"+CurrencyCode+"'";
				XFerRemark = "Release Hold";
				return "<FCRTXN><KEYINFO><DATETIME>" + strDateTime + "</DATETIME><STAN></STAN>" +
					"<APPID>" + AppID.ToString() + "</APPID>" +
					"<TRANSACTIONID>" + TransactionID.ToString() + "</TRANSACTIONID>" +
					"<AGENCYID>" + AgencyID.ToString() + "</AGENCYID>" +
					"<TXNREFNO>" + TXNREFNO.ToString() + "</TXNREFNO><SOURCE>O</SOURCE></KEYINFO><TXNINFO>" +
					"<FLGREPEAT>Y</FLGREPEAT><HOLDTXN>"+
					"<HOLDCUSTID>"+FromCustID+"</HOLDCUSTID>"+
					"<HOLDACCTNO>" + FromAccountNo + "</HOLDACCTNO>"+
					"<HOLDDESC>" + XFerRemark + "</HOLDDESC>"+
					"<HOLD AMOUNT="+ StrXferAmount +" CURRENCY="+StrCurrencyCode+"/>" +
					"</HOLDTXN></TXNINFO><RESPONSEINFO><REFNO></REFNO><RESPCODE></RESPCODE><RESPMSG></RESPMSG></RESPONSEINFO></FCRTXN>";
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","ReleaseHold",ex.Message.ToString());
				return "";
			}
		}
		#endregion

		#region "Function for forming XML string"
		//Form XML String
		public string FormXMLString(string GroupCode)
		{
			// Group code "1" builds a transfer with the release-transfer transaction ID, and "2"
			// builds a hold release with the release-hold ID. Both read the shared request fields
			// through the properties, and the result is prefixed with "XML=". The string is logged
			// on every call.
			switch(GroupCode)
			{
				case "1":
					strSendString = "XML=" + FundXFerAndRHold(AppId, strRelTxfrTransactionId, AgencyId, TransactionRefNo, ToCustomerId, ToAccountNo, FromCustomerId, FromAccountNo, Amount, Currency);
					break;
				case "2":							
					strSendString = "XML=" + ReleaseHold(AppId, strRelHoldTransactionId, AgencyId, TransactionRefNo, ToCustomerId, ToAccountNo, FromCustomerId, FromAccountNo, Amount, Currency);
					break;
			}
			objLogWriter.WriteLog("frmReleaseTransfer","FormXMLString",strSendString);
			return strSendString;
		}
		#endregion

		/// <summary>
		/// Releases each ticked row as a transfer of its column 6 amount, stopping at the first
		/// failure. Rows released before a failure have already been removed from the grid.
		/// </summary>
		private void btnReleaseTxfr_Click(object sender, EventArgs e)
		{
			try
			{
				HttpWebRequest webReq;
				int iActCode = 0;
				string strActMgs = "";
				string strRespCode="";
				string strRespMsg="";

				
				dsTransactionDetails = new DataSet();

				//validating selected row
				string strVal = "N";
				// Warns and returns when no row is ticked, before anything is sent.
				for(int i=0;i<=dtReleaseTransfer.Rows.Count-1;i++)
				{
					if(Convert.ToBoolean(dtReleaseTransfer.Rows[i].ItemArray[0])==true)
					{
						strVal="Y";
						break;
					}
					else
					{
						strVal="N";
					}
				}
				if(strVal=="N")
				{
					MessageBox.Show("Please select a row for Release Transfer","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
					return;
				}
				// rowlength is captured once and lowered on every deletion, so the loop bound
				// follows the shrinking table.
				int rowlength = dtReleaseTransfer.Rows.Count;
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
				//end of validation
				//fetching selected row
				for(int i=0;i<rowlength;i++)
				{				
					if (Convert.ToBoolean(dtReleaseTransfer.Rows[i].ItemArray[0])==true)
					{
						string strGroupId="1";
						string strExchange = dtReleaseTransfer.Rows[i][4].ToString().Trim();
						strAgencyId = dtReleaseTransfer.Rows[i][8].ToString().Trim();
						string strClientId = dtReleaseTransfer.Rows[i][2].ToString().Trim();
						string strClientGroupID = dtReleaseTransfer.Rows[i][3].ToString().Trim();
						// A failed lookup returns at once. The rows after it are not processed,
						// and the edit grid reset at the end of the method is skipped.
						if(!ValidateUserAndBrokerDetails(strExchange,strAgencyId,strClientId,strClientGroupID))
						{
							return;
						}

						if(iActCode == 0)
						{
							int num = 9;
							// stp_getuniqueidtemp, called with 9, returns the value used as
							// TXNREFNO. A nonzero iActCode shows the message and stops the loop.
							object objRetVal = dfReleaseTransfer.ExecuteScalar("Exec stp_getuniqueidtemp " + num,ref iActCode,ref strActMgs);
							dfReleaseTransfer.CloseConnection();
							if(iActCode != 0)
							{
								MessageBox.Show(strActMgs,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
						
							if(iActCode == 0)
							{
								strTranactionRefNo = objRetVal.ToString();
							}

							strDateTime=GetDateQueryString().ToString();
	
							// The client account found by the lookup is the source of the funds
							// and the broker account is the target. Only the first row of each
							// result is used.
							strFromCustomerId = dsClientDetails.Tables[0].Rows[0]["sCustomerId"].ToString();
							strFromAccountNo = dsClientDetails.Tables[0].Rows[0]["sAccountNo"].ToString();
							strToCustomerId = dsBrokerDetails.Tables[0].Rows[0]["sAccountId"].ToString();
							strToAccountNo = dsBrokerDetails.Tables[0].Rows[0]["sAccountNo"].ToString();

							// The checks stop the loop rather than skipping the row. With hold
							// 1000, a release of 0 or 1200 shows an error and ends the run; a
							// release of 400 passes.
							if(Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString())<=0)
							{
								MessageBox.Show("Please enter valid Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							dblAmount = Convert.ToDouble(dtReleaseTransfer.Rows[i][6].ToString().Trim());
							if(dblAmount <= 0)
							{
								MessageBox.Show("Please enter valid Release Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							if(dblAmount > Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString()))
							{
								MessageBox.Show("Your Release Transfer  Amount should not be greater than Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							// Currency is fixed before FormXMLString, because the builders read it
							// through the Currency property.
							strCurrency = "INR";
							strformat = FormXMLString(strGroupId);

						}
						else
						{
							MessageBox.Show(strActMgs,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
						
						string strDesc = "Release Transfer";
						string strSqlInsQry;

						// The request is recorded before anything is posted. If the insert fails,
						// the method returns without sending.
						strSqlInsQry = "Exec stp_InsertReleaseRequest '" + strInterfaceType + "' , '" + strAppId + "' , '" + strRelTxfrTransactionId + "' , '" + EscapeSql(strAgencyId) + "' , '" + EscapeSql(strTranactionRefNo) + 
							"' , '" + EscapeSql(strFromCustomerId) + "' , '" + EscapeSql(strFromAccountNo) + "' , '" + EscapeSql(strToCustomerId) + "' , '" + EscapeSql(strToAccountNo) + "' , '" + strDesc + "' , " + dblAmount + " , '" + strCurrency + "' , '" + EscapeSql(strBankID) + "' , '" +
							dblServiceChargeAmount + "' ,'" + EscapeSql(strExchange) + "'";
						dfReleaseTransfer.ExecuteQuery(strSqlInsQry, ref iActCode, ref strActMgs);
						dfReleaseTransfer.CloseConnection();

						if(iActCode != 0)
						{
							MessageBox.Show("Error In Inserting Request","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}

						// The XML body is posted to the URL shown in txtURL, which Load filled
						// from configuration and the user may change.
						webReq = (HttpWebRequest)WebRequest.Create(txtURL.Text.Trim());
						webReq.Method = "POST";

						swRelTransfer = new System.IO.StreamWriter(webReq.GetRequestStream());
						swRelTransfer.Write(strformat);
						swRelTransfer.Close();

						// A failing HTTP status makes GetResponse throw a WebException. The outer
						// catch then shows the message, and the current row stays in the grid.
						System.IO.StreamReader srRelTransfer = new System.IO.StreamReader(((System.Net.HttpWebResponse)webReq.GetResponse()).GetResponseStream());

						string strXMLResponse = srRelTransfer.ReadToEnd();

						srRelTransfer.Close();

						string strResponse = "";

						strResponse = strXMLResponse;

						// The response is logged before its code is checked, so both successful
						// and failed responses are stored.
						FromXML(strResponse, strGroupId, strRBankID, strClientGroupID);//For Logging the Response 

						strRespMsg = GetAtrribute(strResponse, "RESPMSG");
						strRespCode = GetAtrribute(strResponse, "RESPCODE");
						
						// Any code other than "0" shows the server message and stops the loop,
						// leaving this row and the rows after it in place.
						if (strRespCode != "0")
						{
							lblXMLResponse.Text="Response Message :" + Convert.ToString(strRespMsg);					
							break;
						}
						
						// After the delete, the next row moves down into position i. Lowering i
						// and rowlength makes the loop revisit i. Example: three rows with rows 0
						// and 1 ticked; row 0 succeeds, i becomes 0 again, rowlength becomes 2,
						// and the former row 1 is handled next.
						dtReleaseTransfer.Rows[i].Delete();
						i--;
						rowlength--;

						// Commits the delete so the row is gone from Rows, keeping index i aligned
						// with the next row.
						dtReleaseTransfer.AcceptChanges();

						lblXMLResponse.Text="Result:  Transaction  completed successfully";
					}
				}
				// Hides the edit grid because the stored edit positions may no longer match the
				// table after rows were deleted.
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseTxfr_Click",ex.Message.ToString());
			}
		}
		/// <summary>
		/// Performs a GET on strpURL and returns the whole body. ReadToEnd consumes the stream on
		/// the first pass, so the loop runs at most once. Any failure is logged, and an empty
		/// string is returned.
		/// </summary>
		private string DownloadURL(string strpURL)
		{
			try
			{
				string strpXMLPacket="";
				System.IO.Stream objStrPXML = (((System.Net.HttpWebResponse)((System.Net.HttpWebRequest)System.Net.WebRequest.Create(strpURL)).GetResponse()).GetResponseStream());
				System.IO.StreamReader objPXMLRead = new System.IO.StreamReader(objStrPXML);
				while(objPXMLRead.Peek()>-1)
				{
					strpXMLPacket+= objPXMLRead.ReadToEnd();
				}
				objPXMLRead.Close();
				objStrPXML.Close();				
				return strpXMLPacket;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","DownloadURL",ex.Message.ToString());
				return "";
			}
		}
	
		/// <summary>
		/// Works like btnReleaseTxfr_Click but uses group code "2", the release-hold transaction ID
		/// and the column 7 amount. Each row is deleted only on response code "0", and the first
		/// failure stops the run.
		/// </summary>
		private void btnReleaseHold_Click(object sender, EventArgs e)
		{
			try
			{
				HttpWebRequest webReq;
				int iActCode = 0;
				string strActMgs = "";
				string strRespCode="";
				string strRespMsg="";

				//validating selected row
				string strVal = "N";
				for(int i=0;i<=dtReleaseTransfer.Rows.Count-1;i++)
				{
					if(Convert.ToBoolean(dtReleaseTransfer.Rows[i].ItemArray[0])==true)
					{
						strVal="Y";
						break;
					}
					else
					{
						strVal="N";
					}
				}
				if(strVal=="N")
				{
					MessageBox.Show("Please select a row for Release Hold","PGAdmin");			
					return;
				}
				int rowlength = dtReleaseTransfer.Rows.Count;
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
				//end of validation
				//fetching selected row
				for(int i=0;i<rowlength;i++)
				{				
					if (Convert.ToBoolean(dtReleaseTransfer.Rows[i].ItemArray[0])==true)
					{
						string strGroupId = "2";//group code 
						string strExchange = dtReleaseTransfer.Rows[i][4].ToString().Trim();
						strAgencyId = dtReleaseTransfer.Rows[i][8].ToString().Trim();
						// Set for each row and passed to FromXML.
						strRBankID = "HDFCS2S";
						string strClientId = dtReleaseTransfer.Rows[i][2].ToString().Trim();
						string strClientGroupID = dtReleaseTransfer.Rows[i][3].ToString().Trim();
						if(!ValidateUserAndBrokerDetails(strExchange,strAgencyId,strClientId,strClientGroupID))
						{
							return;
						}

						if(iActCode == 0)
						{
							int num = 9;
							object objRetVal = dfReleaseTransfer.ExecuteScalar("Exec stp_getuniqueidtemp " + num,ref iActCode,ref strActMgs);
							dfReleaseTransfer.CloseConnection();
							if(iActCode != 0)
							{
								MessageBox.Show(strActMgs,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
						
							if(iActCode == 0)
							{
								strTranactionRefNo = objRetVal.ToString();
							}

							strDateTime=GetDateQueryString().ToString();
	
							strFromCustomerId = dsClientDetails.Tables[0].Rows[0]["sCustomerId"].ToString();
							strFromAccountNo = dsClientDetails.Tables[0].Rows[0]["sAccountNo"].ToString();
							strToCustomerId = dsBrokerDetails.Tables[0].Rows[0]["sAccountId"].ToString();
							strToAccountNo = dsBrokerDetails.Tables[0].Rows[0]["sAccountNo"].ToString();

							if(Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString())<=0)
							{
								MessageBox.Show("Please enter valid Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							// Uses the Release Hold Amount column. Its upper bound is the Hold
							// Amount, as in the transfer path.
							dblAmount = Convert.ToDouble(dtReleaseTransfer.Rows[i][7].ToString().Trim());
							if(dblAmount <= 0)
							{
								MessageBox.Show("Please enter valid Release Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							if(dblAmount > Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString()))
							{
								MessageBox.Show("Your Release Hold  Amount should not be greater than Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
								break;
							}
							strCurrency = "INR";
							strformat = FormXMLString(strGroupId);
							// Logs the built XML a second time; FormXMLString has already logged
							// it once.
							objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseHold_Click",strformat);
						}
						else
						{
							MessageBox.Show(strActMgs);
						}
						
						string strDesc = "Release Hold";
						string strSqlInsQry;

						strSqlInsQry = "Exec stp_InsertReleaseRequest '" + strInterfaceType + "' , '" + strAppId + "' , '" + strRelHoldTransactionId + "' , '" + EscapeSql(strAgencyId) + "' , '" + EscapeSql(strTranactionRefNo) + 
							"' , '" + EscapeSql(strFromCustomerId) + "' , '" + EscapeSql(strFromAccountNo) + "' , '" + EscapeSql(strToCustomerId) + "' , '" + EscapeSql(strToAccountNo) + "' , '" + strDesc + "' , " + dblAmount + " , '" + strCurrency + "' , '" + EscapeSql(strBankID) + "' , '" +
							dblServiceChargeAmount + "' ,'" + EscapeSql(strExchange) + "'";
						dfReleaseTransfer.ExecuteQuery(strSqlInsQry, ref iActCode, ref strActMgs);
						dfReleaseTransfer.CloseConnection();

						if(iActCode != 0)
						{
							MessageBox.Show("Error In Inserting Request","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}

						webReq = (HttpWebRequest)WebRequest.Create(txtURL.Text.Trim());
						webReq.Method = "POST";

						swRelTransfer = new System.IO.StreamWriter(webReq.GetRequestStream());
						swRelTransfer.Write(strformat);
						swRelTransfer.Close();

						System.IO.StreamReader srRelTransfer = new System.IO.StreamReader(((System.Net.HttpWebResponse)webReq.GetResponse()).GetResponseStream());

						string strXMLResponse = srRelTransfer.ReadToEnd();

						srRelTransfer.Close();

						string strResponse = "";

						strResponse = strXMLResponse;

						FromXML(strResponse, strGroupId, strRBankID, strClientGroupID);//For Logging the Response 

						strRespMsg = GetAtrribute(strResponse, "RESPMSG");
						strRespCode = GetAtrribute(strResponse, "RESPCODE");
						
						if (strRespCode != "0")
						{
							lblXMLResponse.Text="Response Message :" + Convert.ToString(strRespMsg);					
							break;
						}
						
						dtReleaseTransfer.Rows[i].Delete();
						i--;
						rowlength--;

						dtReleaseTransfer.AcceptChanges();

						lblXMLResponse.Text="Result:  Transaction  completed successfully";
					}
				}

				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseHold_Click",ex.Message.ToString());
			}
		}

		/// <summary>
		/// Doubles every single quote so the value stays inside a quoted SQL string literal, and
		/// turns null into an empty string. For example, a'b becomes a''b. Numbers and fixed
		/// strings are concatenated without passing through this.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Loads the broker account for the merchant id and exchange, then the client account for
		/// the client id and group id. Both are stored in the shared datasets the release handlers
		/// read next. It returns false, after a message and a log entry, when either result has no
		/// rows.
		/// </summary>
		private bool ValidateUserAndBrokerDetails(string strExchange,string strAgencyId,string strClientId,string strGroupId)
		{
			try
			{
				int iActCode = 0;
				string strActMgs = "";
				string strBrokerRecord = " Exec stp_GetBrokerAccountDetails '" + EscapeSql(strAgencyId) + "','" + EscapeSql(strExchange) + "' ";
				dsBrokerDetails = new DataSet();
				dsBrokerDetails = dfReleaseTransfer.ExecuteDataSet(strBrokerRecord,ref iActCode, ref strActMgs);
				dfReleaseTransfer.CloseConnection();
				// Only the first table of the result is checked; its first row is what the
				// handlers use.
				if(dsBrokerDetails.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show("Error in Retriving Broker Account Details","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
					objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseTxfrAll_Click","Error in retriving Broker Details");
					return false;
				}

				dsClientDetails = new DataSet();
				string strClientRecord = " Exec stp_GetCustomerDetails '" + EscapeSql(strClientId) + "','" + EscapeSql(strGroupId) + "' ";
				dsClientDetails = dfReleaseTransfer.ExecuteDataSet(strClientRecord,ref iActCode, ref strActMgs);
				dfReleaseTransfer.CloseConnection();
				if(dsClientDetails.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show("Error in Retriving Client Account Details","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
					objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseTxfrAll_Click","Error in retriving Client Account Details");
					return false;
				}
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Sends a release transfer for every row in the table whether or not it is ticked, using
		/// column 6 as the amount. An empty table sends nothing. The first failure stops the run,
		/// and rows released before it are already removed.
		/// </summary>
		private void btnReleaseTxfrAll_Click(object sender, EventArgs e)
		{
			try
			{
				HttpWebRequest webReq;
				int iActCode = 0;
				string strActMgs = "";
				string strRespCode="";
				string strRespMsg="";

				dsTransactionDetails = new DataSet();

				//fetching selected row
				int rowlength = dtReleaseTransfer.Rows.Count;
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
				// The same deletion pattern as the single-row handlers applies: each success
				// removes row i and lowers i and rowlength, so every remaining row is visited
				// once.
				for(int i=0;i<rowlength;i++)
				{	
					string strGroupId="1";
					string strExchange = dtReleaseTransfer.Rows[i][4].ToString().Trim();
					strAgencyId = dtReleaseTransfer.Rows[i][8].ToString().Trim();

					string strClientId = dtReleaseTransfer.Rows[i][2].ToString().Trim();
					string strClientGroupID = dtReleaseTransfer.Rows[i][3].ToString().Trim();
					// A failed lookup for any row ends the whole run.
					if(!ValidateUserAndBrokerDetails(strExchange,strAgencyId,strClientId,strClientGroupID))
					{
						return;
					}

					if(iActCode == 0)
					{
						int num = 9;
						object objRetVal = dfReleaseTransfer.ExecuteScalar("Exec stp_getuniqueidtemp " + num,ref iActCode,ref strActMgs);
						dfReleaseTransfer.CloseConnection();
						if(iActCode != 0)
						{
							MessageBox.Show(strActMgs,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
						
						if(iActCode == 0)
						{
							strTranactionRefNo = objRetVal.ToString();
						}

						strDateTime=GetDateQueryString().ToString();
	
						strFromCustomerId = dsClientDetails.Tables[0].Rows[0]["sCustomerId"].ToString();
						strFromAccountNo = dsClientDetails.Tables[0].Rows[0]["sAccountNo"].ToString();
						strToCustomerId = dsBrokerDetails.Tables[0].Rows[0]["sAccountId"].ToString();
						strToAccountNo = dsBrokerDetails.Tables[0].Rows[0]["sAccountNo"].ToString();

						if(Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString())<=0)
						{
							MessageBox.Show("Please enter valid Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
						dblAmount = Convert.ToDouble(dtReleaseTransfer.Rows[i][6].ToString().Trim());
						if(dblAmount <= 0)
						{
							MessageBox.Show("Please enter valid Release Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
						if(dblAmount > Convert.ToDouble(dtReleaseTransfer.Rows[i][5].ToString()))
						{
							MessageBox.Show("Your Release Transfer  Amount should not be greater than Hold Amount","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
							break;
						}
						strCurrency = "INR";
						// Group code "1" builds a transfer message even though the row may not be
						// ticked.
						strformat = FormXMLString(strGroupId);

					}
					else
					{
						MessageBox.Show(strActMgs);
						break;
					}
						
					string strDesc = "Release Transfer";
					string strSqlInsQry;

					strSqlInsQry = "Exec stp_InsertReleaseRequest '" + strInterfaceType + "' , '" + strAppId + "' , '" + strRelTxfrTransactionId + "' , '" + EscapeSql(strAgencyId) + "' , '" + EscapeSql(strTranactionRefNo) + 
						"' , '" + EscapeSql(strFromCustomerId) + "' , '" + EscapeSql(strFromAccountNo) + "' , '" + EscapeSql(strToCustomerId) + "' , '" + EscapeSql(strToAccountNo) + "' , '" + strDesc + "' , " + dblAmount + " , '" + strCurrency + "' , '" + EscapeSql(strBankID) + "' , '" +
						dblServiceChargeAmount + "' ,'" + EscapeSql(strExchange) + "'";
					dfReleaseTransfer.ExecuteQuery(strSqlInsQry, ref iActCode, ref strActMgs);
					dfReleaseTransfer.CloseConnection();

					if(iActCode != 0)
					{
						MessageBox.Show("Error In Inserting Request","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}

					webReq = (HttpWebRequest)WebRequest.Create(txtURL.Text.Trim());
					webReq.Method = "POST";

					swRelTransfer = new System.IO.StreamWriter(webReq.GetRequestStream());
					swRelTransfer.Write(strformat);
					swRelTransfer.Close();

					System.IO.StreamReader srRelTransfer = new System.IO.StreamReader(((System.Net.HttpWebResponse)webReq.GetResponse()).GetResponseStream());

					string strXMLResponse = srRelTransfer.ReadToEnd();

					srRelTransfer.Close();

					string strResponse = "";

					strResponse = strXMLResponse;

					// The response is logged before its code decides whether the row is removed.
					FromXML(strResponse, strGroupId, strRBankID, strClientGroupID);//For Logging the Response 

					strRespMsg = GetAtrribute(strResponse, "RESPMSG");
					strRespCode = GetAtrribute(strResponse, "RESPCODE");
						
					if (strRespCode != "0")
					{
						lblXMLResponse.Text="Response Message :" + Convert.ToString(strRespMsg);					
						break;
					}
						
					// Rows are removed only on response code "0". A failed row and all rows after
					// it stay in the grid for another attempt.
					dtReleaseTransfer.Rows[i].Delete();
					i--;
					rowlength--;

					dtReleaseTransfer.AcceptChanges();

					lblXMLResponse.Text="Result:  Transaction  completed successfully";
				}
				dgUpdate.Visible=false;
				btnUpdate.Enabled = false;
				btnClear.Enabled = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmReleaseTransfer","btnReleaseTxfrAll_Click",ex.Message.ToString());
			}
		}

		#region "Buttons Close, Clear and Form_KeyPress"
		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				// Close raises the form's closing events, and Dispose releases the designer
				// components.
				Close();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnClose_Click",ex.Message.ToString());
			}
		}

		/// <summary>
		/// Empties the edit table and rebinds it, but keeps the stored positions. A later Update
		/// finds no rows and writes nothing back.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			try
			{
				dtUpdate.Clear();
				dgUpdate.DataSource=dtUpdate;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmReleaseTransfer","btnClear_Click",ex.Message.ToString());
			}
		}

		private void frmReleaseTransfer_KeyPress(object sender, KeyPressEventArgs e)
		{

			// Key code 27 is Escape. With KeyPreview on, pressing it closes the form from any
			// control.
			if(e.KeyChar == 27)
			{
				this.Close();
			}
		}

		#endregion
	}
}
