/*
 * Lists payment holds from the database in a grid and exports them to a pipe-delimited text file,
 * either for every hold or for a date range. The radio buttons and format combo only set shared
 * fields; the View and Generate buttons read those fields, run stp_GetHoldDetails and reshape the
 * rows. "Periodicity Wise" output looks up the periodicities for each hold and repeats the hold
 * once per periodicity. "Segment Wise" output writes each hold once, with its product name taken
 * from a dictionary loaded when the form opens. All database access goes through the adapter and
 * connection of a frmMain instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
	/// <summary>
	/// Summary description for frmHoldView.
	/// </summary>
	public class frmHoldView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both output paths check this value, and output is built only while it is zero, which is
		/// its default.
		/// </summary>
		private int iRetVal;		
		/// <summary>
		/// Set to 1 while All is selected and 0 while Date is selected. It decides whether the
		/// procedure receives day numbers or '0','0'.
		/// </summary>
		private int nGenerateAllFlag;
		/// <summary>
		/// Mirrors the combo index: 0 means Periodicity Wise and 1 means Segment Wise.
		/// </summary>
		private int iFormatselection;

		private LogWriter objLogWriter;
		
		/// <summary>
		/// Receives the procedure's result as Tables[0], and btnView_Click then adds the reshaped
		/// grid table to it.
		/// </summary>
		private System.Data.DataSet dsHoldDetails;
		private System.Data.DataRow drHoldView;   	 
		public System.Data.DataTable dtHoldView;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdbtnAll;
		private System.Windows.Forms.RadioButton rdbtnByDate;
		private System.Windows.Forms.Label lblFromDate;
		private System.Windows.Forms.Label lblUptoDate;
		private System.Windows.Forms.DataGrid dtgrdView;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DateTimePicker dpFromDate;
		private System.Windows.Forms.DateTimePicker dpUptoDate;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.SaveFileDialog fdHoldsaveFile;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.ComboBox cmbFormat;
		private System.Windows.Forms.Label lblSelfileloc;
		private System.Windows.Forms.Label lbldispHold;
		private System.Windows.Forms.Label lblTotalRecordNo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmHoldView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
			this.dpFromDate = new System.Windows.Forms.DateTimePicker();
			this.lblUptoDate = new System.Windows.Forms.Label();
			this.lblFromDate = new System.Windows.Forms.Label();
			this.rdbtnByDate = new System.Windows.Forms.RadioButton();
			this.rdbtnAll = new System.Windows.Forms.RadioButton();
			this.dtgrdView = new System.Windows.Forms.DataGrid();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.lblSelfileloc = new System.Windows.Forms.Label();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fdHoldsaveFile = new System.Windows.Forms.SaveFileDialog();
			this.btnView = new System.Windows.Forms.Button();
			this.lblFormat = new System.Windows.Forms.Label();
			this.cmbFormat = new System.Windows.Forms.ComboBox();
			this.lbldispHold = new System.Windows.Forms.Label();
			this.lblTotalRecordNo = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dpUptoDate);
			this.groupBox1.Controls.Add(this.dpFromDate);
			this.groupBox1.Controls.Add(this.lblUptoDate);
			this.groupBox1.Controls.Add(this.lblFromDate);
			this.groupBox1.Controls.Add(this.rdbtnByDate);
			this.groupBox1.Controls.Add(this.rdbtnAll);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(587, 80);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select";
			// 
			// dpUptoDate
			// 
			this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
			this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpUptoDate.Location = new System.Drawing.Point(273, 49);
			this.dpUptoDate.Name = "dpUptoDate";
			this.dpUptoDate.Size = new System.Drawing.Size(120, 21);
			this.dpUptoDate.TabIndex = 3;
			// 
			// dpFromDate
			// 
			this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
			this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpFromDate.Location = new System.Drawing.Point(76, 49);
			this.dpFromDate.Name = "dpFromDate";
			this.dpFromDate.Size = new System.Drawing.Size(120, 21);
			this.dpFromDate.TabIndex = 2;
			// 
			// lblUptoDate
			// 
			this.lblUptoDate.Location = new System.Drawing.Point(222, 52);
			this.lblUptoDate.Name = "lblUptoDate";
			this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
			this.lblUptoDate.TabIndex = 4;
			this.lblUptoDate.Text = "To:";
			// 
			// lblFromDate
			// 
			this.lblFromDate.Location = new System.Drawing.Point(20, 52);
			this.lblFromDate.Name = "lblFromDate";
			this.lblFromDate.Size = new System.Drawing.Size(40, 23);
			this.lblFromDate.TabIndex = 2;
			this.lblFromDate.Text = "From:";
			// 
			// rdbtnByDate
			// 
			this.rdbtnByDate.Location = new System.Drawing.Point(95, 20);
			this.rdbtnByDate.Name = "rdbtnByDate";
			this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
			this.rdbtnByDate.TabIndex = 1;
			this.rdbtnByDate.Text = "Date";
			// 
			// rdbtnAll
			// 
			this.rdbtnAll.Checked = true;
			this.rdbtnAll.Location = new System.Drawing.Point(23, 20);
			this.rdbtnAll.Name = "rdbtnAll";
			this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
			this.rdbtnAll.TabIndex = 0;
			this.rdbtnAll.TabStop = true;
			this.rdbtnAll.Text = "All";
			this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
			// 
			// dtgrdView
			// 
			this.dtgrdView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.dtgrdView.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
			this.dtgrdView.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.dtgrdView.CaptionText = "Hold View Details";
			this.dtgrdView.DataMember = "";
			this.dtgrdView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtgrdView.Location = new System.Drawing.Point(16, 129);
			this.dtgrdView.Name = "dtgrdView";
			this.dtgrdView.ReadOnly = true;
			this.dtgrdView.Size = new System.Drawing.Size(587, 257);
			this.dtgrdView.TabIndex = 10;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(527, 445);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(76, 24);
			this.btnBrowse.TabIndex = 7;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(146, 447);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(375, 21);
			this.txtFile.TabIndex = 6;
			// 
			// lblSelfileloc
			// 
			this.lblSelfileloc.Location = new System.Drawing.Point(16, 450);
			this.lblSelfileloc.Name = "lblSelfileloc";
			this.lblSelfileloc.Size = new System.Drawing.Size(120, 16);
			this.lblSelfileloc.TabIndex = 6;
			this.lblSelfileloc.Text = "Select File Location:";
			// 
			// btnGenerate
			// 
			this.btnGenerate.Location = new System.Drawing.Point(225, 476);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(76, 24);
			this.btnGenerate.TabIndex = 8;
			this.btnGenerate.Text = "&Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(326, 476);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// fdHoldsaveFile
			// 
			this.fdHoldsaveFile.Filter = "TextFiles (*.txt)|*.txt";
			// 
			// btnView
			// 
			this.btnView.Location = new System.Drawing.Point(241, 94);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(76, 24);
			this.btnView.TabIndex = 5;
			this.btnView.Text = "&View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// lblFormat
			// 
			this.lblFormat.Location = new System.Drawing.Point(22, 101);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(59, 23);
			this.lblFormat.TabIndex = 10;
			this.lblFormat.Text = "Format:";
			// 
			// cmbFormat
			// 
			this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFormat.Items.AddRange(new object[] {
            "Periodicity Wise",
            "Segment Wise"});
			this.cmbFormat.Location = new System.Drawing.Point(92, 97);
			this.cmbFormat.Name = "cmbFormat";
			this.cmbFormat.Size = new System.Drawing.Size(120, 21);
			this.cmbFormat.TabIndex = 4;
			this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
			// 
			// lbldispHold
			// 
			this.lbldispHold.Location = new System.Drawing.Point(16, 424);
			this.lbldispHold.Name = "lbldispHold";
			this.lbldispHold.Size = new System.Drawing.Size(432, 23);
			this.lbldispHold.TabIndex = 11;
			this.lbldispHold.Text = "To generate the Hold view file select the file location and click on generate ";
			// 
			// lblTotalRecordNo
			// 
			this.lblTotalRecordNo.AutoSize = true;
			this.lblTotalRecordNo.Location = new System.Drawing.Point(17, 400);
			this.lblTotalRecordNo.Name = "lblTotalRecordNo";
			this.lblTotalRecordNo.Size = new System.Drawing.Size(132, 13);
			this.lblTotalRecordNo.TabIndex = 12;
			this.lblTotalRecordNo.Text = "Total No of Records : 0";
			// 
			// frmHoldView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(627, 509);
			this.Controls.Add(this.lblTotalRecordNo);
			this.Controls.Add(this.lbldispHold);
			this.Controls.Add(this.cmbFormat);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.lblSelfileloc);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.dtgrdView);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmHoldView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Hold View";
			this.Load += new System.EventHandler(this.frmHoldView_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmHoldView_KeyPress);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Used only for its daPGAdmin and connPGAdmin members. Each query replaces Main.daPGAdmin,
		/// so the adapter calls here must run one after another.
		/// </summary>
		frmMain Main = new frmMain();
		private string strErrMsg = "";
		private string strConnstring = "";
		private string strQuery = "";
		/// <summary>
		/// Maps product id to product name. It is filled once in the Load handler and read by
		/// GetProductName.
		/// </summary>
		private Dictionary<string, string> dcProductMaster;
		
		private void frmHoldView_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Created before anything else because every catch block in this form writes
				// through this logger.
				this.objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
				// Setting the index raises SelectedIndexChanged, which sets iFormatselection to 0.
				cmbFormat.SelectedIndex= 0;
				FillProductMaster();
				// The designer checks All before the CheckedChanged handler is attached, so the
				// date pickers and flag are set up here instead.
				if(rdbtnAll.Checked)
				{
					dpFromDate.Enabled=false;
					dpUptoDate.Enabled =false;
					nGenerateAllFlag = 1;
				}
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","frmHoldView_Load",ex.Message.ToString());
			}
		}

		private void FillProductMaster()
		{
			// A new dictionary is created before the query, so a failed load leaves it empty
			// rather than null.
			dcProductMaster = new Dictionary<string, string>();
			try
			{
				string strQuery = "Exec stp_GetProductName ''";
				DataSet objDataSet = new DataSet();
				Main.daPGAdmin = new SqlDataAdapter(strQuery, Main.connPGAdmin);
				Main.daPGAdmin.Fill(objDataSet);
				Main.daPGAdmin.Dispose();
				if (objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in objDataSet.Tables[0].Rows)
					{
						// If the procedure returns the same id twice, the first name is kept.
						if (!this.dcProductMaster.ContainsKey(Convert.ToString(dr["sProductId"])))
						{
							this.dcProductMaster.Add(Convert.ToString(dr["sProductId"]), Convert.ToString(dr["sProductName"]));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// After an error the dictionary may be partly filled, and missing ids then resolve
				// to empty names.
				this.objLogWriter.WriteLog("frmHoldView", "FillProductMaster", ex.ToString());
			}
		}//end of FillProductMaster
		/// <summary>
		/// Returns an empty string for an id that is not in the dictionary.
		/// </summary>
		private string GetProductName(string strProductId)
		{
			string strProductName = "";
			try
			{
				if (this.dcProductMaster.ContainsKey(strProductId))
				{
					strProductName = Convert.ToString(this.dcProductMaster[strProductId]);
				}
			}
			catch (Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView", "GetProductName", ex.ToString());
			}
			return strProductName;
		}
		//end of GetProductName
		private void btnView_Click(object sender, System.EventArgs e)
		{
			try
			{
				 strConnstring=FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
				// Packs the date as year*10000 + month*100 + day. For example, month 3 and day 5
				// end in 0305, so comparing these numbers orders dates by day only.
				long lFromDate=(dpFromDate.Value.Year*100+dpFromDate.Value.Month)*100+dpFromDate.Value.Day;
				long lUptoDate=(dpUptoDate.Value.Year*100+dpUptoDate.Value.Month)*100+dpUptoDate.Value.Day;
				DateTime dtCurrentDate = DateTime.Now ;
				// The three checks run even when All is selected and the pickers are disabled.
				// Each failure resets both pickers to now and stops.
				if(DateTime.Compare(this.dpFromDate.Value,dtCurrentDate)==1)
				{
					MessageBox.Show("From date should not be greater than Current Date");
					this.dpFromDate.Value=dtCurrentDate;
					this.dpUptoDate.Value=dtCurrentDate;
					return;				
				}
				// Compares the packed day numbers, so two times on the same day pass this check.
				if(lFromDate>lUptoDate)
				{
					MessageBox.Show("From date should not be greater than To Date");
					this.dpFromDate.Value=dtCurrentDate;
					this.dpUptoDate.Value=dtCurrentDate;
					return;				
				}
				if(DateTime.Compare(this.dpUptoDate.Value,dtCurrentDate)==1)
				{
					MessageBox.Show("To date should not be greater than Current Date");
					this.dpFromDate.Value=dtCurrentDate;
					this.dpUptoDate.Value=dtCurrentDate;
					return;				
				}
				if(nGenerateAllFlag==0)
				{				
					 strQuery=" Exec stp_GetHoldDetails '"+lFromDate+"', '"+lUptoDate+"' ";
				}
				else
				{
					 // '0','0' asks the procedure for holds of every date.
					 strQuery=" Exec stp_GetHoldDetails '0','0'";
				}
				dsHoldDetails = new DataSet();
				dtHoldView= new DataTable("HoldView");
				Main.daPGAdmin = new SqlDataAdapter(strQuery, Main.connPGAdmin);
				Main.daPGAdmin.Fill(dsHoldDetails);
				Main.daPGAdmin.Dispose();
				DataTable dtGetProduct = new DataTable();
				// Periodicity Wise format. A hold with three periodicity rows gives three grid
				// rows, and a hold with none gives no row at all.
				if(iFormatselection==0)
				{
					dtHoldView.Columns.Add(new DataColumn("DateTime",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("ClientID",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("Exchange Periodicity",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("GroupID",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("HoldAmount",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("Status",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("HoldTxnRefNo",typeof(System.String)));

					for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
					{
						
						DataSet daPeriodicity = new DataSet();
						// Position 5 is the hold transaction reference. It is the lookup key here
						// and is also shown as the last column.
						string strID = dsHoldDetails.Tables[0].Rows[i].ItemArray[5].ToString();
						string strPeriodicityQuery = "Exec stp_GetAdminPeriodicityID @sID";
						Main.daPGAdmin = new SqlDataAdapter(strPeriodicityQuery, Main.connPGAdmin);
						Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@sID", strID);
						Main.daPGAdmin.Fill(daPeriodicity);
						Main.daPGAdmin.Dispose();
						dtGetProduct = daPeriodicity.Tables[0];
						for(int j = 0;j<dtGetProduct.Rows.Count;j++)
						{
					
							drHoldView = dtHoldView.NewRow();
							// Source columns are taken by position: 4 is the date/time, 0 the
							// client, 6 the group, 2 the amount, 7 the status and 5 the reference.
							drHoldView[0] = dsHoldDetails.Tables[0].Rows[i].ItemArray[4];
							drHoldView[1] = dsHoldDetails.Tables[0].Rows[i].ItemArray[0];
							drHoldView[2] = dtGetProduct.Rows[j]["sPGPeriodicityName"];
							drHoldView[3] = dsHoldDetails.Tables[0].Rows[i].ItemArray[6];
							drHoldView[4] = dsHoldDetails.Tables[0].Rows[i].ItemArray[2];
							drHoldView[5] = dsHoldDetails.Tables[0].Rows[i].ItemArray[7];
							drHoldView[6] = dsHoldDetails.Tables[0].Rows[i].ItemArray[5];

							dtHoldView.Rows.Add(drHoldView);
							drHoldView = null;
						}
					}
				
					dsHoldDetails.Tables.Add(dtHoldView);
					// The built table becomes index 1 when the procedure returns a single result
					// set, and the grid binds to that index.
					dtgrdView.DataSource=dsHoldDetails.Tables[1].DefaultView;
				}
				
				
				else
				{
					dtHoldView.Columns.Add(new DataColumn("DateTime",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("ClientID",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("Exchange Periodicity",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("GroupID",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("HoldAmount",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("Status",typeof(System.String)));
					dtHoldView.Columns.Add(new DataColumn("HoldTxnRefNo",typeof(System.String)));
				
					if(iRetVal==0)
					{
						for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
						{
					
							drHoldView = dtHoldView.NewRow();
							drHoldView[0] = dsHoldDetails.Tables[0].Rows[i].ItemArray[4];
							drHoldView[1] = dsHoldDetails.Tables[0].Rows[i].ItemArray[0];
							// Segment Wise format. Source column 1 holds the product id, and it is
							// turned into a name.
							drHoldView[2] = this.GetProductName(dsHoldDetails.Tables[0].Rows[i][1].ToString());
							drHoldView[3] = dsHoldDetails.Tables[0].Rows[i].ItemArray[6];
							drHoldView[4] = dsHoldDetails.Tables[0].Rows[i].ItemArray[2];
							drHoldView[5] = dsHoldDetails.Tables[0].Rows[i].ItemArray[7];
							drHoldView[6] = dsHoldDetails.Tables[0].Rows[i].ItemArray[5];

							dtHoldView.Rows.Add(drHoldView);
							drHoldView = null;
						}
				
						dsHoldDetails.Tables.Add(dtHoldView);
						dtgrdView.DataSource=dsHoldDetails.Tables[1].DefaultView;
					}
				}
				// Reads Tables[1], so if no table was added the resulting error is caught below.
				lblTotalRecordNo.Text = "Total No of Records : " + dsHoldDetails.Tables[1].Rows.Count.ToString();
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","btnView_Click",ex.ToString());
				// Clears the grid so rows from an earlier view are not left showing after a
				// failure.
				dtgrdView.DataSource = null;
				MessageBox.Show("Unable to retrieve the hold details", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Suggests the name Hold followed by day, month, year, hour, minute and second.
				// Year.ToString("00") still gives all four digits.
				fdHoldsaveFile.FileName ="Hold"+ DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00")+DateTime.Now.Second.ToString("00");
				fdHoldsaveFile.Filter ="Text Files(*.txt)|*.txt"; 
				if(fdHoldsaveFile.ShowDialog()==DialogResult.OK)
				{
					txtFile.Text =fdHoldsaveFile.FileName;
				}
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","btnBrowse_Click",ex.Message.ToString());
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","btnCancel_Click",ex.Message.ToString());
			}
		}

		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sProductName="";
				// Only an empty or all-blank path is rejected. The query runs again here rather
				// than reusing the rows on screen.
				if(txtFile.Text.Trim()=="")
				{
					MessageBox.Show("Please select the file to save the result","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
				
					long lFromDate = (dpFromDate.Value.Year*100 + dpFromDate.Value.Month)*100 + dpFromDate.Value.Day;
					long lUptoDate = (dpUptoDate.Value.Year*100 + dpUptoDate.Value.Month)*100 + dpUptoDate.Value.Day;

					
					// The query follows the current radio and picker values, not what was last
					// viewed, and the dates are not checked here.
					if(nGenerateAllFlag==0)
					{
						strQuery=" Exec stp_GetHoldDetails '"+lFromDate+"', '"+lUptoDate+"' ";				
					}
					else if(nGenerateAllFlag==1)
					{
						strQuery=" Exec stp_GetHoldDetails '0','0'";
					}
					dsHoldDetails = new DataSet();
					Main.daPGAdmin = new SqlDataAdapter(strQuery, Main.connPGAdmin);
					Main.daPGAdmin.Fill(dsHoldDetails);
					Main.daPGAdmin.Dispose();
					DataTable dtGetProduct = new DataTable();
					// false means any existing file at the path is overwritten.
					StreamWriter sw = new StreamWriter(txtFile.Text.Trim(),false);
					if(iRetVal==0)
					{
						if(iFormatselection == 0)
						{
							// Each line has seven pipe-separated fields. Rows are expanded per
							// periodicity just as in the grid, but columns are read by name.
							sw.WriteLine("DATETIME|CLIENTID|EXCHANGE PERIODICITY|GROUPID|HOLDAMOUNT|STATUS|HOLDTXNREFNO");
							for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
							{
								DataSet daPeriodicity = new DataSet();
								string strID = dsHoldDetails.Tables[0].Rows[i].ItemArray[5].ToString();
								string strPeriodicityQuery = "Exec stp_GetAdminPeriodicityID @sID";
								Main.daPGAdmin = new SqlDataAdapter(strPeriodicityQuery, Main.connPGAdmin);
								Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@sID", strID);
								Main.daPGAdmin.Fill(daPeriodicity);
								Main.daPGAdmin.Dispose();
								dtGetProduct = daPeriodicity.Tables[0];
								for(int j = 0;j<dtGetProduct.Rows.Count;j++)
								{
									sw.WriteLine(""+dsHoldDetails.Tables[0].Rows[i]["sDateTime"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["sLoginId"].ToString()+"|"+dtGetProduct.Rows[j]["sPGPeriodicityName"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["sGroupId"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nAmount"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nProcessFlag"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nTxnRefNo"].ToString()+"");
								}
							}
						}
						else if(iFormatselection == 1)
						{
							// The header is the same except that the third field is EXCHANGE,
							// which holds the product name.
							sw.WriteLine("DATETIME|CLIENTID|EXCHANGE|GROUPID|HOLDAMOUNT|STATUS|HOLDTXNREFNO");
							for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
							{
								sProductName = this.GetProductName(dsHoldDetails.Tables[0].Rows[i][1].ToString());
								sw.WriteLine(""+dsHoldDetails.Tables[0].Rows[i]["sDateTime"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["sLoginId"].ToString()+"|"+sProductName+"|"+dsHoldDetails.Tables[0].Rows[i]["sGroupId"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nAmount"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nProcessFlag"].ToString()+"|"+dsHoldDetails.Tables[0].Rows[i]["nTxnRefNo"].ToString()+"");
							}
						}
						// Closing the writer flushes the lines to disk.
						sw.Close();
						MessageBox.Show("File generated successfully","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// Clearing the path means Browse must be used again before the next
						// export.
						txtFile.Text = "";
					}
					else
					{
						MessageBox.Show("Error In Generating File","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
						// Logs strErrMsg, the form's error-text field.
						this.objLogWriter.WriteLog("frmHoldView","btnGenerate_Click",strErrMsg);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error In Generating File","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.objLogWriter.WriteLog("frmHoldView","btnGenerate_Click",ex.Message.ToString());
			}
		}

		/// <summary>
		/// Only All is wired to this handler. It still runs when Date is chosen, because choosing
		/// Date unchecks All.
		/// </summary>
		private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(rdbtnAll.Checked)
				{
					dpFromDate.Enabled=false;
					dpUptoDate.Enabled =false;
					nGenerateAllFlag = 1;
				}
				else if(rdbtnByDate.Checked)
				{
					dpFromDate.Enabled=true;
					dpUptoDate.Enabled=true;
					nGenerateAllFlag = 0;
				}
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","rdbtnAll_CheckedChanged_1",ex.Message.ToString());
			}
		}

		/// <summary>
		/// Any index other than 0 or 1 leaves the previous format in place.
		/// </summary>
		private void cmbFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cmbFormat.SelectedIndex==0)
				{
					iFormatselection = 0;
				}
				else if(cmbFormat.SelectedIndex == 1)
				{
					iFormatselection = 1;
				}
			}
			catch(Exception ex)
			{
				this.objLogWriter.WriteLog("frmHoldView","cmbFormat_SelectedIndexChanged",ex.Message.ToString());
			}
		}

		private void frmHoldView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 27 is the Escape character. KeyPreview lets the form receive it even while a child
			// control has focus.
			if(e.KeyChar == 27)
			{
				this.Close();
			}
		}
	}
}
