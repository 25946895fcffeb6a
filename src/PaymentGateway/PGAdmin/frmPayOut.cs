/*
 * A Windows Forms screen that reads pay-out and withdrawal records from the admin SQL database
 * through stored procedures, shows them in a grid and writes them to pipe-delimited text files. On
 * load it builds a product-id-to-name dictionary, which fills the Exchange column. The radio
 * buttons set nGenerateAllRecordsFlag, and that flag picks which stored-procedure call and
 * parameters View and Generate send. The format combo picks one of three layouts by index. View
 * and Generate each run the query again on their own, so the file never comes from the grid
 * contents. Every query goes through the daPGAdmin and connPGAdmin members of the frmMain instance
 * this form creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmPayOut : Form
	{
		/// <summary>
		/// Selects the query shape: 0 = by date range, 1 = all records, 2 = timestamp range (only
		/// reachable while the third format is selected). Load and the radio-button handlers set
		/// it.
		/// </summary>
		private int nGenerateAllRecordsFlag;

		private Button btnCancel;

		private Button btnGenerateFile;

		private Button btnBrowseLocation;

		private TextBox txtFileLocation;

		private Button btnView;

		private RadioButton rdbtnByDate;

		private RadioButton rdbtnAll;

		private SaveFileDialog fdsaveFile;

		private DateTimePicker dpGenerateTo;

		private DateTimePicker dpGenerateFrom;

		private Label lblToDate;

		private Label lblFromDate;

		private DataGrid dtgrdView;

		private DataGridTextBoxColumn dgTbColFormat;

		private DataGridTableStyle dgTbstylePayout;

		private DataGridTextBoxColumn dgTbColTransferRefNo;

		private DataGridTextBoxColumn dgTbColAccId;

		private DataGridTextBoxColumn dgTbColClientId;

		private DataGridTextBoxColumn dgTbColAmount;

		private DataGridTextBoxColumn dgTbColExchange;

		private DataGridTextBoxColumn dgTbColDate;

		private DataGridTextBoxColumn dgTbColNarration;

		private Label lblselFileLoc;

		private Label lbldispPayout;

		private GroupBox grpbxPayout;

		private Label label1;

		private ComboBox cmbFormat;

		private CheckBox chkBankId;

		private CheckBox chkBankAcntNo;

		/// <summary>
		/// cmbFormat_SelectedIndexChanged sets this to 1 when the third format is chosen and to 0
		/// otherwise.
		/// </summary>
		private int nPayOutFormat;

		private RadioButton rdbtntime;

		/// <summary>
		/// Row buffer that btnView_Click reuses for each grid row it builds.
		/// </summary>
		private DataRow drPayout;

		/// <summary>
		/// Maps product id to product name. FillProductMaster builds it, and on a duplicate id the
		/// first name read is kept.
		/// </summary>
		private Dictionary<string, string> dcProductMaster;

		/// <summary>
		/// Created in frmPayOut_Load. The catch blocks of the handlers log through it.
		/// </summary>
		private LogWriter objLogWriter;

		private Container components = null;

		/// <summary>
		/// Every query replaces Main.daPGAdmin with a new adapter on Main.connPGAdmin and disposes
		/// it after Fill.
		/// </summary>
		private frmMain Main = new frmMain();

		public frmPayOut()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires every event handler. The order of the
		/// cmbFormat items matters, because the code branches on SelectedIndex 0, 1 and 2
		/// ("PayOut", "LD PayOut Details", "LD Extract"). The time radio button and both bank
		/// checkboxes start hidden. KeyPreview is on so the form sees Esc before the focused
		/// control does.
		/// </summary>
		private void InitializeComponent()
		{
			btnCancel = new System.Windows.Forms.Button();
			btnGenerateFile = new System.Windows.Forms.Button();
			btnBrowseLocation = new System.Windows.Forms.Button();
			txtFileLocation = new System.Windows.Forms.TextBox();
			lblselFileLoc = new System.Windows.Forms.Label();
			btnView = new System.Windows.Forms.Button();
			dtgrdView = new System.Windows.Forms.DataGrid();
			dgTbstylePayout = new System.Windows.Forms.DataGridTableStyle();
			dgTbColTransferRefNo = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColAccId = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColClientId = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColAmount = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColExchange = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColDate = new System.Windows.Forms.DataGridTextBoxColumn();
			dgTbColNarration = new System.Windows.Forms.DataGridTextBoxColumn();
			grpbxPayout = new System.Windows.Forms.GroupBox();
			rdbtntime = new System.Windows.Forms.RadioButton();
			chkBankAcntNo = new System.Windows.Forms.CheckBox();
			chkBankId = new System.Windows.Forms.CheckBox();
			cmbFormat = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			dpGenerateTo = new System.Windows.Forms.DateTimePicker();
			dpGenerateFrom = new System.Windows.Forms.DateTimePicker();
			lblToDate = new System.Windows.Forms.Label();
			lblFromDate = new System.Windows.Forms.Label();
			rdbtnByDate = new System.Windows.Forms.RadioButton();
			rdbtnAll = new System.Windows.Forms.RadioButton();
			fdsaveFile = new System.Windows.Forms.SaveFileDialog();
			dgTbColFormat = new System.Windows.Forms.DataGridTextBoxColumn();
			lbldispPayout = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)dtgrdView).BeginInit();
			grpbxPayout.SuspendLayout();
			SuspendLayout();
			btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnCancel.Location = new System.Drawing.Point(298, 470);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(76, 24);
			btnCancel.TabIndex = 12;
			btnCancel.Text = "&Close";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnGenerateFile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnGenerateFile.Location = new System.Drawing.Point(203, 470);
			btnGenerateFile.Name = "btnGenerateFile";
			btnGenerateFile.Size = new System.Drawing.Size(76, 24);
			btnGenerateFile.TabIndex = 11;
			btnGenerateFile.Text = "&Generate";
			btnGenerateFile.Click += new System.EventHandler(btnGenerateFile_Click);
			btnBrowseLocation.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnBrowseLocation.Location = new System.Drawing.Point(505, 440);
			btnBrowseLocation.Name = "btnBrowseLocation";
			btnBrowseLocation.Size = new System.Drawing.Size(76, 24);
			btnBrowseLocation.TabIndex = 10;
			btnBrowseLocation.Text = "&Browse";
			btnBrowseLocation.Click += new System.EventHandler(btnBrowseLocation_Click);
			txtFileLocation.BackColor = System.Drawing.SystemColors.HighlightText;
			txtFileLocation.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtFileLocation.Location = new System.Drawing.Point(144, 442);
			txtFileLocation.Name = "txtFileLocation";
			txtFileLocation.ReadOnly = true;
			txtFileLocation.Size = new System.Drawing.Size(355, 21);
			txtFileLocation.TabIndex = 9;
			lblselFileLoc.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblselFileLoc.Location = new System.Drawing.Point(16, 446);
			lblselFileLoc.Name = "lblselFileLoc";
			lblselFileLoc.Size = new System.Drawing.Size(120, 16);
			lblselFileLoc.TabIndex = 17;
			lblselFileLoc.Text = "Select File Location:";
			btnView.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnView.Location = new System.Drawing.Point(472, 48);
			btnView.Name = "btnView";
			btnView.Size = new System.Drawing.Size(76, 24);
			btnView.TabIndex = 8;
			btnView.Text = "&View";
			btnView.Click += new System.EventHandler(btnView_Click);
			dtgrdView.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
			dtgrdView.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			dtgrdView.CaptionText = "Pay Out Details";
			dtgrdView.DataMember = "";
			dtgrdView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dtgrdView.Location = new System.Drawing.Point(18, 95);
			dtgrdView.Name = "dtgrdView";
			dtgrdView.PreferredColumnWidth = 120;
			dtgrdView.ReadOnly = true;
			dtgrdView.RightToLeft = System.Windows.Forms.RightToLeft.No;
			dtgrdView.RowHeadersVisible = false;
			dtgrdView.RowHeaderWidth = 45;
			dtgrdView.Size = new System.Drawing.Size(1057, 314);
			dtgrdView.TabIndex = 13;
			dtgrdView.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[1] { dgTbstylePayout });
			dgTbstylePayout.DataGrid = dtgrdView;
			dgTbstylePayout.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[7] { dgTbColTransferRefNo, dgTbColAccId, dgTbColClientId, dgTbColAmount, dgTbColExchange, dgTbColDate, dgTbColNarration });
			dgTbstylePayout.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			dgTbstylePayout.MappingName = "PayOut";
			dgTbColTransferRefNo.Format = "";
			dgTbColTransferRefNo.FormatInfo = null;
			dgTbColTransferRefNo.HeaderText = "Transfer-Ref No.";
			dgTbColTransferRefNo.MappingName = "Transfer-Ref No.";
			dgTbColTransferRefNo.ReadOnly = true;
			dgTbColTransferRefNo.Width = 75;
			dgTbColAccId.Format = "";
			dgTbColAccId.FormatInfo = null;
			dgTbColAccId.HeaderText = "Account-ID";
			dgTbColAccId.MappingName = "Account-ID";
			dgTbColAccId.ReadOnly = true;
			dgTbColAccId.Width = 75;
			dgTbColClientId.Format = "";
			dgTbColClientId.FormatInfo = null;
			dgTbColClientId.HeaderText = "Client-ID";
			dgTbColClientId.MappingName = "Client-ID";
			dgTbColClientId.ReadOnly = true;
			dgTbColClientId.Width = 75;
			dgTbColAmount.Format = "";
			dgTbColAmount.FormatInfo = null;
			dgTbColAmount.HeaderText = "Amount";
			dgTbColAmount.MappingName = "Amount";
			dgTbColAmount.ReadOnly = true;
			dgTbColAmount.Width = 75;
			dgTbColExchange.Format = "";
			dgTbColExchange.FormatInfo = null;
			dgTbColExchange.HeaderText = "Exchange";
			dgTbColExchange.MappingName = "Exchange";
			dgTbColExchange.ReadOnly = true;
			dgTbColExchange.Width = 150;
			dgTbColDate.Format = "";
			dgTbColDate.FormatInfo = null;
			dgTbColDate.HeaderText = "Date";
			dgTbColDate.MappingName = "Date";
			dgTbColDate.ReadOnly = true;
			dgTbColDate.Width = 75;
			dgTbColNarration.Format = "";
			dgTbColNarration.FormatInfo = null;
			dgTbColNarration.HeaderText = "Narration";
			dgTbColNarration.MappingName = "Narration";
			dgTbColNarration.Width = 200;
			grpbxPayout.Controls.Add(rdbtntime);
			grpbxPayout.Controls.Add(chkBankAcntNo);
			grpbxPayout.Controls.Add(chkBankId);
			grpbxPayout.Controls.Add(cmbFormat);
			grpbxPayout.Controls.Add(label1);
			grpbxPayout.Controls.Add(dpGenerateTo);
			grpbxPayout.Controls.Add(dpGenerateFrom);
			grpbxPayout.Controls.Add(lblToDate);
			grpbxPayout.Controls.Add(lblFromDate);
			grpbxPayout.Controls.Add(rdbtnByDate);
			grpbxPayout.Controls.Add(rdbtnAll);
			grpbxPayout.Controls.Add(btnView);
			grpbxPayout.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpbxPayout.Location = new System.Drawing.Point(18, 8);
			grpbxPayout.Name = "grpbxPayout";
			grpbxPayout.Size = new System.Drawing.Size(685, 80);
			grpbxPayout.TabIndex = 1;
			grpbxPayout.TabStop = false;
			grpbxPayout.Text = "Select";
			rdbtntime.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			rdbtntime.Location = new System.Drawing.Point(136, 18);
			rdbtntime.Name = "rdbtntime";
			rdbtntime.Size = new System.Drawing.Size(64, 24);
			rdbtntime.TabIndex = 9;
			rdbtntime.Text = "Time";
			rdbtntime.Visible = false;
			rdbtntime.CheckedChanged += new System.EventHandler(rdbtntime_CheckedChanged);
			chkBankAcntNo.AutoSize = true;
			chkBankAcntNo.Location = new System.Drawing.Point(517, 20);
			chkBankAcntNo.Name = "chkBankAcntNo";
			chkBankAcntNo.Size = new System.Drawing.Size(120, 17);
			chkBankAcntNo.TabIndex = 5;
			chkBankAcntNo.Text = "Bank Account No";
			chkBankAcntNo.UseVisualStyleBackColor = true;
			chkBankAcntNo.Visible = false;
			chkBankId.AutoSize = true;
			chkBankId.Location = new System.Drawing.Point(445, 20);
			chkBankId.Name = "chkBankId";
			chkBankId.Size = new System.Drawing.Size(66, 17);
			chkBankId.TabIndex = 4;
			chkBankId.Text = "BankId";
			chkBankId.UseVisualStyleBackColor = true;
			chkBankId.Visible = false;
			cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbFormat.FormattingEnabled = true;
			cmbFormat.Items.AddRange(new object[3] { "PayOut", "LD PayOut Details", "LD Extract" });
			cmbFormat.Location = new System.Drawing.Point(284, 18);
			cmbFormat.Name = "cmbFormat";
			cmbFormat.Size = new System.Drawing.Size(139, 21);
			cmbFormat.TabIndex = 3;
			cmbFormat.SelectedIndexChanged += new System.EventHandler(cmbFormat_SelectedIndexChanged);
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(224, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(54, 13);
			label1.TabIndex = 6;
			label1.Text = " Format:";
			dpGenerateTo.CalendarFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dpGenerateTo.CustomFormat = "dd-MMM-yyyy";
			dpGenerateTo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			dpGenerateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dpGenerateTo.Location = new System.Drawing.Point(284, 50);
			dpGenerateTo.Name = "dpGenerateTo";
			dpGenerateTo.Size = new System.Drawing.Size(167, 21);
			dpGenerateTo.TabIndex = 7;
			dpGenerateFrom.CalendarFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dpGenerateFrom.CustomFormat = "dd-MMM-yyyy";
			dpGenerateFrom.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			dpGenerateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dpGenerateFrom.Location = new System.Drawing.Point(61, 50);
			dpGenerateFrom.Name = "dpGenerateFrom";
			dpGenerateFrom.Size = new System.Drawing.Size(167, 21);
			dpGenerateFrom.TabIndex = 6;
			lblToDate.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblToDate.Location = new System.Drawing.Point(248, 49);
			lblToDate.Name = "lblToDate";
			lblToDate.Size = new System.Drawing.Size(32, 24);
			lblToDate.TabIndex = 5;
			lblToDate.Text = "To:";
			lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblFromDate.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblFromDate.Location = new System.Drawing.Point(16, 49);
			lblFromDate.Name = "lblFromDate";
			lblFromDate.Size = new System.Drawing.Size(40, 24);
			lblFromDate.TabIndex = 4;
			lblFromDate.Text = "From:";
			lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			rdbtnByDate.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			rdbtnByDate.Location = new System.Drawing.Point(67, 18);
			rdbtnByDate.Name = "rdbtnByDate";
			rdbtnByDate.Size = new System.Drawing.Size(56, 24);
			rdbtnByDate.TabIndex = 2;
			rdbtnByDate.Text = " Date";
			rdbtnByDate.CheckedChanged += new System.EventHandler(rdbtnByDate_CheckedChanged);
			rdbtnAll.Checked = true;
			rdbtnAll.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			rdbtnAll.Location = new System.Drawing.Point(16, 18);
			rdbtnAll.Name = "rdbtnAll";
			rdbtnAll.Size = new System.Drawing.Size(40, 24);
			rdbtnAll.TabIndex = 1;
			rdbtnAll.TabStop = true;
			rdbtnAll.Text = "All";
			rdbtnAll.CheckedChanged += new System.EventHandler(rdbtnAll_CheckedChanged);
			fdsaveFile.Filter = "TextFiles (*.txt)|*.txt";
			dgTbColFormat.Format = "";
			dgTbColFormat.FormatInfo = null;
			dgTbColFormat.Width = 75;
			lbldispPayout.Location = new System.Drawing.Point(16, 419);
			lbldispPayout.Name = "lbldispPayout";
			lbldispPayout.Size = new System.Drawing.Size(464, 19);
			lbldispPayout.TabIndex = 18;
			lbldispPayout.Text = "To generate the Pay Out file select the file location and click on generate ";
			base.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			base.ClientSize = new System.Drawing.Size(1085, 515);
			base.Controls.Add(lbldispPayout);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnGenerateFile);
			base.Controls.Add(btnBrowseLocation);
			base.Controls.Add(txtFileLocation);
			base.Controls.Add(lblselFileLoc);
			base.Controls.Add(dtgrdView);
			base.Controls.Add(grpbxPayout);
			base.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			base.KeyPreview = true;
			base.Name = "frmPayOut";
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Pay Out";
			base.Load += new System.EventHandler(frmPayOut_Load);
			base.KeyPress += new System.Windows.Forms.KeyPressEventHandler(frmPayOut_KeyPress);
			((System.ComponentModel.ISupportInitialize)dtgrdView).EndInit();
			grpbxPayout.ResumeLayout(false);
			grpbxPayout.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Prepares the form. The log writer is made first, the format is set, the date pickers are
		/// locked for "All" mode, the product names are loaded and the bank checkboxes are shown
		/// when configured.
		/// </summary>
		private void frmPayOut_Load(object sender, EventArgs e)
		{
			try
			{
				// Created before anything else because each catch block in this form writes
				// through it.
				objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
				// Setting the index raises cmbFormat_SelectedIndexChanged, which unchecks the bank
				// boxes, hides the time option and checks rdbtnAll.
				cmbFormat.SelectedIndex = 0;
				if (rdbtnAll.Checked)
				{
					dpGenerateFrom.Enabled = false;
					dpGenerateTo.Enabled = false;
					nGenerateAllRecordsFlag = 1;
				}
				// Must run before any View or Generate, because GetProductName reads the
				// dictionary built here.
				FillProductMaster();
				// The optional bank columns are offered only when the config value is exactly
				// "ON"; the string comparison is case-sensitive.
				if (PGConfigManager.PG_DynamicBankSelectionKeyForToClientAcnt == "ON")
				{
					chkBankId.Visible = true;
					chkBankAcntNo.Visible = true;
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "frmPayOut_Load", exc.Message);
			}
		}

		/// <summary>
		/// Runs stp_GetProductName with an empty argument and copies sProductId/sProductName pairs
		/// into the dictionary. If the result is empty the dictionary stays empty and every product
		/// name later resolves to "".
		/// </summary>
		private void FillProductMaster()
		{
			// Created before the try so GetProductName always has a dictionary, even when the
			// query fails.
			dcProductMaster = new Dictionary<string, string>();
			try
			{
				string cmdText = "Exec stp_GetProductName ''";
				DataSet ds = new DataSet();
				Main.daPGAdmin = new SqlDataAdapter(cmdText, Main.connPGAdmin);
				Main.daPGAdmin.Fill(ds);
				Main.daPGAdmin.Dispose();
				if (ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
				{
					return;
				}
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Skips duplicate ids, so the first row for an id wins. Add would throw on a
					// duplicate key.
					if (!dcProductMaster.ContainsKey(Convert.ToString(dr["sProductId"])))
					{
						dcProductMaster.Add(Convert.ToString(dr["sProductId"]), Convert.ToString(dr["sProductName"]));
					}
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "FillProductMaster", exc.ToString());
			}
		}

		/// <summary>
		/// Returns the cached name for a product id, or "" when the id is unknown.
		/// </summary>
		private string GetProductName(string strProductId)
		{
			string productName = "";
			try
			{
				if (dcProductMaster.ContainsKey(strProductId))
				{
					productName = Convert.ToString(dcProductMaster[strProductId]);
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "GetProductName", exc.ToString());
			}
			return productName;
		}

		/// <summary>
		/// Runs when rdbtnAll is checked and again when it is unchecked. The date-only display
		/// format is restored in both cases, but the flag and pickers change only when it becomes
		/// checked.
		/// </summary>
		private void rdbtnAll_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				dpGenerateFrom.CustomFormat = "dd-MMM-yyyy";
				dpGenerateTo.CustomFormat = "dd-MMM-yyyy";
				if (rdbtnAll.Checked)
				{
					dpGenerateFrom.Enabled = false;
					dpGenerateTo.Enabled = false;
					nGenerateAllRecordsFlag = 1;
					// Both pickers are reset to now because btnView_Click still checks them
					// against the current time in "All" mode.
					DateTime currentTime = DateTime.Now;
					dpGenerateFrom.Value = currentTime;
					dpGenerateTo.Value = currentTime;
					dpGenerateFrom.CustomFormat = "dd-MMM-yyyy";
					dpGenerateTo.CustomFormat = "dd-MMM-yyyy";
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "rdbtnAll_CheckedChanged", exc.Message);
			}
		}

		/// <summary>
		/// Builds a default file name stamped with the current time, then lets the user pick the
		/// save path.
		/// </summary>
		private void btnBrowseLocation_Click(object sender, EventArgs e)
		{
			try
			{
				if (cmbFormat.SelectedIndex == 1)
				{
					// Each part uses the "00" format, which pads to at least two digits, so day,
					// month, hour, minute and second are two digits and the year stays four. The
					// name order is day, month, year, hour, minute, second.
					fdsaveFile.FileName = "LDPayOutDetails" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
					fdsaveFile.Filter = "Text Files(*.txt)|*.txt";
				}
				else if (cmbFormat.SelectedIndex == 2)
				{
					// The third format uses year, month, day, then "_", then hour and minute, with
					// no seconds.
					fdsaveFile.FileName = "payment_request_" + DateTime.Now.Year.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00");
					fdsaveFile.Filter = "Text Files(*.txt)|*.txt";
				}
				else
				{
					fdsaveFile.FileName = "PayOut" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
					fdsaveFile.Filter = "Text Files(*.txt)|*.txt";
				}
				// Only OK updates the path. Because txtFileLocation is read-only, this dialog is
				// the only way to set the path.
				if (fdsaveFile.ShowDialog() == DialogResult.OK)
				{
					txtFileLocation.Text = fdsaveFile.FileName;
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "btnBrowseLocation_Click", exc.Message);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "btnCancel_Click", exc.Message);
			}
		}

		/// <summary>
		/// Checks the picker values against each other and against now, then picks the command from
		/// the format and flag, fetches the rows, and either reshapes them into a display table or
		/// binds the raw result.
		/// </summary>
		private void btnView_Click(object sender, EventArgs e)
		{
			try
			{
				string cmdText = "";
				string fromValue = "";
				string toValue = "";
				DateTime currentTime = DateTime.Now;
				// DateTime.Compare yields 1 when the From value is later than now, which includes
				// a later time on the same day.
				if (DateTime.Compare(dpGenerateFrom.Value, currentTime) == 1)
				{
					MessageBox.Show("From date should not be greater than Current Date");
					dpGenerateFrom.Value = currentTime;
					dpGenerateTo.Value = currentTime;
					return;
				}
				if (cmbFormat.SelectedIndex == 2 && rdbtntime.Checked)
				{
					// In timestamp mode the upper limit moves to the last tick of today, so a To
					// value of 11:59 PM today passes the check further down. Full timestamps are
					// compared here.
					currentTime = DateTime.Now.Date.AddDays(1.0).AddTicks(-1L);
					if (dpGenerateFrom.Value > dpGenerateTo.Value)
					{
						MessageBox.Show("From Date should not be greater than To Date");
						return;
					}
				}
				else
				{
					// Packs each date as an integer, yyyyMMdd multiplied by 100, so only calendar
					// days are compared and times of day are ignored. For example, month 7 and day
					// 4 become the digits 0704 after the year.
					long fromDate = ((dpGenerateFrom.Value.Year * 100 + dpGenerateFrom.Value.Month) * 100 + dpGenerateFrom.Value.Day) * 100;
					long toDate = ((dpGenerateTo.Value.Year * 100 + dpGenerateTo.Value.Month) * 100 + dpGenerateTo.Value.Day) * 100;
					if (fromDate > toDate)
					{
						MessageBox.Show("From date should not be greater than To Date");
						dpGenerateFrom.Value = currentTime;
						dpGenerateTo.Value = currentTime;
						return;
					}
				}
				// This uses currentTime, which is still "now" outside timestamp mode and end of
				// today inside it.
				if (DateTime.Compare(dpGenerateTo.Value, currentTime) == 1)
				{
					MessageBox.Show("To date should not be greater than Current Date");
					dpGenerateFrom.Value = currentTime;
					dpGenerateTo.Value = currentTime;
					return;
				}
				// The third format passes invariant-culture "MM/dd/yyyy hh:mm:ss tt" strings. The
				// last argument is 'Y' only in timestamp mode, and "All" sends empty strings in
				// the command text itself.
				if (cmbFormat.SelectedIndex == 2)
				{
					string formatedFromDate = dpGenerateFrom.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					string formatedTodate = dpGenerateTo.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					fromValue = formatedFromDate;
					toValue = formatedTodate;
					if (nGenerateAllRecordsFlag == 0)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA @FromDate, @ToDate, 'N'";
					}
					else if (nGenerateAllRecordsFlag == 1)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA '', '', 'N'";
					}
					else if (nGenerateAllRecordsFlag == 2)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA @FromDate, @ToDate, 'Y'";
					}
				}
				else
				{
					// The other formats pass yyyyMMdd integers as strings, and "All" sends '0','0'
					// literally. Flag 2 cannot reach this branch, because leaving the third format
					// checks rdbtnAll, which sets the flag back to 1.
					long fromDate = (dpGenerateFrom.Value.Year * 100 + dpGenerateFrom.Value.Month) * 100 + dpGenerateFrom.Value.Day;
					long toDate = (dpGenerateTo.Value.Year * 100 + dpGenerateTo.Value.Month) * 100 + dpGenerateTo.Value.Day;
					fromValue = fromDate.ToString();
					toValue = toDate.ToString();
					if (nGenerateAllRecordsFlag == 0)
					{
						cmdText = " Exec stp_GetTransferRequestDetails @FromDate, @ToDate ";
					}
					else if (nGenerateAllRecordsFlag == 1)
					{
						cmdText = " Exec stp_GetTransferRequestDetails '0','0'";
					}
				}
				DataSet ds = new DataSet();
				Main.daPGAdmin = new SqlDataAdapter(cmdText, Main.connPGAdmin);
				// Both parameters are added every time; the commands with literal values just
				// don't reference them.
				Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", fromValue);
				Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", toValue);
				Main.daPGAdmin.Fill(ds);
				Main.daPGAdmin.Dispose();
				DataTable payOutInfo = new DataTable();
				// First format: the account becomes "NA" when blank, Exchange takes the product
				// name, and Date keeps a 12-hour time.
				if (cmbFormat.SelectedIndex == 0)
				{
					payOutInfo.Columns.Add(new DataColumn("Transfer-Ref No.", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Account-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Client-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Group-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Amount", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Exchange", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Date", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Narration", typeof(string)));
					// Optional bank columns come after Narration, at positions 8 and 9, in the
					// order they were added.
					if (chkBankId.Checked)
					{
						payOutInfo.Columns.Add(new DataColumn("BankId", typeof(string)));
					}
					if (chkBankAcntNo.Checked)
					{
						payOutInfo.Columns.Add(new DataColumn("BankAccountNo", typeof(string)));
					}
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						drPayout = payOutInfo.NewRow();
						drPayout[0] = Convert.ToString(ds.Tables[0].Rows[i]["sReferenceNo"]);
						if (Convert.ToString(ds.Tables[0].Rows[i]["sAccountNo"]).Trim().Length == 0)
						{
							drPayout[1] = "NA";
						}
						else
						{
							drPayout[1] = Convert.ToString(ds.Tables[0].Rows[i]["sAccountNo"]);
						}
						drPayout[2] = Convert.ToString(ds.Tables[0].Rows[i]["sLoginId"]);
						drPayout[3] = Convert.ToString(ds.Tables[0].Rows[i]["sGroupId"]);
						drPayout[4] = Convert.ToString(ds.Tables[0].Rows[i]["sAmount"]);
						drPayout[5] = GetProductName(Convert.ToString(ds.Tables[0].Rows[i]["sProductId"]));
						drPayout[6] = Convert.ToDateTime(ds.Tables[0].Rows[i]["dUTCDatetime"]).ToString("dd/MM/yyyy hh:mm:ss tt");
						drPayout[7] = Convert.ToString(ds.Tables[0].Rows[i]["sDescription"]);
						// If only one box is checked, its value goes to index 8. If both are
						// checked, the block below overwrites 8 with the bank id and puts the
						// account number in 9.
						if (chkBankId.Checked)
						{
							drPayout[8] = Convert.ToString(ds.Tables[0].Rows[i]["sBankId"]);
						}
						if (chkBankAcntNo.Checked)
						{
							drPayout[8] = Convert.ToString(ds.Tables[0].Rows[i]["sBankAccountNo"]);
						}
						if (chkBankId.Checked && chkBankAcntNo.Checked)
						{
							drPayout[8] = Convert.ToString(ds.Tables[0].Rows[i]["sBankId"]);
							drPayout[9] = Convert.ToString(ds.Tables[0].Rows[i]["sBankAccountNo"]);
						}
						payOutInfo.Rows.Add(drPayout);
					}
					dtgrdView.DataSource = payOutInfo;
				}
				else if (cmbFormat.SelectedIndex == 1)
				{
					payOutInfo.Columns.Add(new DataColumn("Transfer-Ref No.", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Account-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Client-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Group-ID", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Amount", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Exchange", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Date", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Time", typeof(string)));
					payOutInfo.Columns.Add(new DataColumn("Narration", typeof(string)));
					if (chkBankId.Checked)
					{
						payOutInfo.Columns.Add(new DataColumn("BankId", typeof(string)));
					}
					if (chkBankAcntNo.Checked)
					{
						payOutInfo.Columns.Add(new DataColumn("BankAccountNo", typeof(string)));
					}
					for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
					{
						drPayout = payOutInfo.NewRow();
						drPayout[0] = Convert.ToString(ds.Tables[0].Rows[j]["sReferenceNo"]);
						if (Convert.ToString(ds.Tables[0].Rows[j]["sAccountNo"]).Trim().Length == 0)
						{
							drPayout[1] = "NA";
						}
						else
						{
							drPayout[1] = Convert.ToString(ds.Tables[0].Rows[j]["sAccountNo"]);
						}
						drPayout[2] = Convert.ToString(ds.Tables[0].Rows[j]["sLoginId"]);
						drPayout[3] = Convert.ToString(ds.Tables[0].Rows[j]["sGroupId"]);
						drPayout[4] = Convert.ToString(ds.Tables[0].Rows[j]["sAmount"]);
						drPayout[5] = GetProductName(Convert.ToString(ds.Tables[0].Rows[j]["sProductId"]));
						drPayout[6] = Convert.ToDateTime(ds.Tables[0].Rows[j]["dUTCDatetime"]).ToString("dd/MM/yyyy");
						// Time is built as hour:minute:second with no zero padding, so 9:05:03
						// shows as "9:5:3".
						drPayout[7] = Convert.ToDateTime(ds.Tables[0].Rows[j]["dUTCDatetime"].ToString()).Hour.ToString() + ":" + Convert.ToDateTime(ds.Tables[0].Rows[j]["dUTCDatetime"].ToString()).Minute.ToString() + ":" + Convert.ToDateTime(ds.Tables[0].Rows[j]["dUTCDatetime"].ToString()).Second.ToString();
						// The second layout adds a Time column, so Narration moves to index 8 and
						// the bank columns shift to 9 and 10.
						drPayout[8] = Convert.ToString(ds.Tables[0].Rows[j]["sDescription"]).Trim();
						if (chkBankId.Checked)
						{
							drPayout[9] = Convert.ToString(ds.Tables[0].Rows[j]["sBankId"]);
						}
						if (chkBankAcntNo.Checked)
						{
							drPayout[9] = Convert.ToString(ds.Tables[0].Rows[j]["sBankAccountNo"]);
						}
						if (chkBankId.Checked && chkBankAcntNo.Checked)
						{
							drPayout[9] = Convert.ToString(ds.Tables[0].Rows[j]["sBankId"]);
							drPayout[10] = Convert.ToString(ds.Tables[0].Rows[j]["sBankAccountNo"]);
						}
						payOutInfo.Rows.Add(drPayout);
					}
					dtgrdView.DataSource = payOutInfo;
				}
				else if (cmbFormat.SelectedIndex == 2)
				{
					// The third format shows the stored procedure's own columns unchanged.
					dtgrdView.DataSource = ds.Tables[0];
				}
			}
			catch (Exception exc)
			{
				objLogWriter.WriteLog("frmPayOut", "btnView_Click", exc.Message);
				// The grid is cleared on any failure, so stale rows are never left showing.
				dtgrdView.DataSource = null;
				MessageBox.Show("Unable to retrieve the pay out details", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Requires a chosen path, then repeats View's command selection without its date checks.
		/// It overwrites the file with pipe-delimited rows in the selected layout and clears the
		/// path on success.
		/// </summary>
		private void btnGenerateFile_Click(object sender, EventArgs e)
		{
			try
			{
				string productName = "";
				if (txtFileLocation.Text.Trim() == "")
				{
					MessageBox.Show("Please select the file to save the result", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				string cmdText = "";
				string fromValue = "";
				string toValue = "";
				if (cmbFormat.SelectedIndex == 2)
				{
					string formatedFromDate = dpGenerateFrom.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					string formatedTodate = dpGenerateTo.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					fromValue = formatedFromDate;
					toValue = formatedTodate;
					if (nGenerateAllRecordsFlag == 0)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA @FromDate, @ToDate, 'N'";
					}
					else if (nGenerateAllRecordsFlag == 1)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA '', '', 'N'";
					}
					else if (nGenerateAllRecordsFlag == 2)
					{
						cmdText = "Exec stp_PGGetFundsWithdrawalRequestsForGALVINIA @FromDate, @ToDate, 'Y'";
					}
				}
				else
				{
					long formatedFromDate = (dpGenerateFrom.Value.Year * 100 + dpGenerateFrom.Value.Month) * 100 + dpGenerateFrom.Value.Day;
					long formatedTodate = (dpGenerateTo.Value.Year * 100 + dpGenerateTo.Value.Month) * 100 + dpGenerateTo.Value.Day;
					fromValue = formatedFromDate.ToString();
					toValue = formatedTodate.ToString();
					if (nGenerateAllRecordsFlag == 0)
					{
						cmdText = " Exec stp_GetTransferRequestDetails @FromDate, @ToDate ";
					}
					else if (nGenerateAllRecordsFlag == 1)
					{
						cmdText = " Exec stp_GetTransferRequestDetails '0','0'";
					}
				}
				DataSet ds = new DataSet();
				Main.daPGAdmin = new SqlDataAdapter(cmdText, Main.connPGAdmin);
				Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", fromValue);
				Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", toValue);
				Main.daPGAdmin.Fill(ds);
				Main.daPGAdmin.Dispose();
				// append: false, so an existing file at the path is replaced.
				StreamWriter streamWriter = new StreamWriter(txtFileLocation.Text.Trim(), append: false);
				string saveFormat = string.Empty;
				if (cmbFormat.SelectedIndex == 1)
				{
					// Header fields match the order of the data fields written below. The optional
					// bank headers are added the same way the bank fields are added.
					saveFormat = "TRANSFER-REFNO|ACCOUNT-ID|CLIENT-ID|GROUP-ID|AMOUNT|EXCHANGE|DATE|TIME|NARRATION";
					if (chkBankId.Checked)
					{
						saveFormat += "|BANKID";
					}
					if (chkBankAcntNo.Checked)
					{
						saveFormat += "|BANKACCOUNTNO";
					}
					streamWriter.WriteLine(saveFormat);
					for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
					{
						productName = GetProductName(Convert.ToString(ds.Tables[0].Rows[k]["sProductId"]));
						string time = Convert.ToDateTime(ds.Tables[0].Rows[k]["dUTCDatetime"].ToString()).Hour.ToString() + ":" + Convert.ToDateTime(ds.Tables[0].Rows[k]["dUTCDatetime"].ToString()).Minute.ToString() + ":" + Convert.ToDateTime(ds.Tables[0].Rows[k]["dUTCDatetime"].ToString()).Second.ToString();
						// Unlike the grid, a blank sAccountNo is written as-is, not as "NA".
						saveFormat = Convert.ToString(ds.Tables[0].Rows[k]["sReferenceNo"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sAccountNo"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sLoginId"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sGroupId"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sAmount"]) + "|" + productName + "|" + Convert.ToDateTime(ds.Tables[0].Rows[k]["dUTCDatetime"]).ToString("dd/MM/yyyy") + "|" + time + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sDescription"]);
						if (chkBankId.Checked)
						{
							saveFormat = saveFormat + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sBankId"]);
						}
						if (chkBankAcntNo.Checked)
						{
							saveFormat = saveFormat + "|" + Convert.ToString(ds.Tables[0].Rows[k]["sBankAccountNo"]);
						}
						streamWriter.WriteLine(saveFormat);
					}
					streamWriter.Close();
					MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtFileLocation.Text = "";
				}
				else if (cmbFormat.SelectedIndex == 2)
				{
					// The third format writes no header, only four fields per row: client id,
					// amount, payment mode and bank id. It ignores the bank checkboxes.
					for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
					{
						saveFormat = Convert.ToString(ds.Tables[0].Rows[k]["sClientId"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["nAmount"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["PaymentMode"]) + "|" + Convert.ToString(ds.Tables[0].Rows[k]["BankId"]);
						streamWriter.WriteLine(saveFormat);
					}
					streamWriter.Close();
					MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtFileLocation.Text = "";
				}
				else
				{
					// Default layout for the first format: one Date field that includes a 12-hour
					// time with AM/PM.
					saveFormat = "TRANSFER-REFNO|ACCOUNT-ID|CLIENT-ID|GROUP-ID|AMOUNT|EXCHANGE|DATE|NARRATION";
					if (chkBankId.Checked)
					{
						saveFormat += "|BANKID";
					}
					if (chkBankAcntNo.Checked)
					{
						saveFormat += "|BANKACCOUNTNO";
					}
					streamWriter.WriteLine(saveFormat);
					for (int l = 0; l < ds.Tables[0].Rows.Count; l++)
					{
						productName = GetProductName(Convert.ToString(ds.Tables[0].Rows[l]["sProductId"]));
						saveFormat = Convert.ToString(ds.Tables[0].Rows[l]["sReferenceNo"]) + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sAccountNo"]) + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sLoginId"]) + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sGroupId"]) + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sAmount"]) + "|" + productName + "|" + Convert.ToDateTime(ds.Tables[0].Rows[l]["dUTCDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt") + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sDescription"]);
						if (chkBankId.Checked)
						{
							saveFormat = saveFormat + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sBankId"]);
						}
						if (chkBankAcntNo.Checked)
						{
							saveFormat = saveFormat + "|" + Convert.ToString(ds.Tables[0].Rows[l]["sBankAccountNo"]);
						}
						streamWriter.WriteLine(saveFormat);
					}
					streamWriter.Close();
					MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtFileLocation.Text = "";
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error In Generating File", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				objLogWriter.WriteLog("frmPayOut", "btnGenerateFile_Click", exc.Message);
			}
		}

		/// <summary>
		/// Character 27 is Esc; with KeyPreview set, pressing it anywhere on the form closes it.
		/// </summary>
		private void frmPayOut_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\u001b')
			{
				Close();
			}
		}

		/// <summary>
		/// The third format forces both bank checkboxes on and locks them, and shows the time
		/// option. Any other format unlocks and clears the checkboxes and falls back to "All".
		/// </summary>
		private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbFormat.SelectedIndex == 2)
			{
				chkBankId.Checked = true;
				chkBankAcntNo.Checked = true;
				chkBankId.Enabled = false;
				chkBankAcntNo.Enabled = false;
				nPayOutFormat = 1;
				rdbtntime.Visible = true;
				// The early return leaves the current radio selection as it is when switching to
				// the third format.
				return;
			}
			chkBankId.Checked = false;
			chkBankAcntNo.Checked = false;
			chkBankId.Enabled = true;
			chkBankAcntNo.Enabled = true;
			nPayOutFormat = 0;
			rdbtntime.Visible = false;
			// Checking rdbtnAll runs its handler, which sets the flag back to 1 and locks the
			// pickers.
			rdbtnAll.Checked = true;
		}

		/// <summary>
		/// Timestamp mode: the range defaults to all of today, from midnight to one tick before the
		/// next midnight, and the pickers show hour and minute.
		/// </summary>
		private void rdbtntime_CheckedChanged(object sender, EventArgs e)
		{
			if (rdbtntime.Checked)
			{
				nGenerateAllRecordsFlag = 2;
				dpGenerateFrom.Enabled = true;
				dpGenerateTo.Enabled = true;
				dpGenerateFrom.Value = DateTime.Now.Date;
				dpGenerateTo.Value = DateTime.Now.Date.AddDays(1.0).AddTicks(-1L);
				dpGenerateFrom.CustomFormat = "dd-MMM-yyyy hh:mm tt";
				dpGenerateTo.CustomFormat = "dd-MMM-yyyy hh:mm tt";
			}
		}

		/// <summary>
		/// Date-range mode: enables the pickers with a date-only display and keeps their current
		/// values.
		/// </summary>
		private void rdbtnByDate_CheckedChanged(object sender, EventArgs e)
		{
			if (rdbtnByDate.Checked)
			{
				nGenerateAllRecordsFlag = 0;
				dpGenerateFrom.Enabled = true;
				dpGenerateTo.Enabled = true;
				dpGenerateFrom.CustomFormat = "dd-MMM-yyyy";
				dpGenerateTo.CustomFormat = "dd-MMM-yyyy";
			}
		}
	}
}
