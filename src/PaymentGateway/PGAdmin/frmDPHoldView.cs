/*
 * Lets an operator look up DP hold and release records through the stored procedure
 * stp_GetDPHoldReleaseDetails, either in a grid or as a pipe-delimited text file. The period radio
 * buttons store a mode in intGenerateAllFlag through SelectOption, and both the View and Generate
 * handlers read that mode to choose one of three forms of the procedure call. The status radio
 * buttons become the @Status code A, S or F. Each query builds a new adapter in Main.daDPAdmin
 * over Main.connDPAdmin, and every catch block logs through the writer created in the Load
 * handler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmDPHoldView : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Checked by btnGenerate_Click before writing: 0 lets the file be written, and any other
		/// value logs strErrMsg instead. No code in this class assigns it after initialisation.
		/// </summary>
		private int intRetVal = 0;
		/// <summary>
		/// Period mode: 0 means a date range (flag 'N' with dates), 1 means all records (empty date
		/// literals), and 2 means a time range (flag 'T' with dates). It is set by the Load handler
		/// and by SelectOption.
		/// </summary>
		private int intGenerateAllFlag = 0;

		private string strErrMsg = "";
		private string strConnstring = "";
		private string strQuery="";
		private LogWriter objLogWriter;		
		private System.Data.DataSet dsHoldDetails;
		private System.Data.DataRow drHoldView;
		/// <summary>
		/// Rebuilt on every View click with ten string display columns and then bound to the grid.
		/// </summary>
		public System.Data.DataTable dtHoldView;
		/// <summary>
		/// Read again from PGConfigManager.PG_DPReportView on each View or Generate. When it is
		/// "ON", the beneficiary column takes sDPClientId instead of sDPBeneficiaryId.
		/// </summary>
		private string strDPView = "";
		private System.ComponentModel.IContainer components;		
		private System.Windows.Forms.Label lbldispHold;		
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Label lblSelfileloc;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Button btnBrowse;		
		private System.Windows.Forms.DataGridView dtgrdView;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dpUptoDate;
		private System.Windows.Forms.DateTimePicker dpFromDate;
		private System.Windows.Forms.Label lblUptoDate;
		private System.Windows.Forms.Label lblFromDate;
		private System.Windows.Forms.RadioButton rdbtnByDate;
		private System.Windows.Forms.RadioButton rdbtnAll;
		private System.Windows.Forms.SaveFileDialog fdHoldsaveFile;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton optTarnStatusFail;
		private System.Windows.Forms.RadioButton optTarnStatusSuccess;
		private System.Windows.Forms.RadioButton optTarnStatusAll;
		private System.Windows.Forms.RadioButton rdTime;
		/// <summary>
		/// Private frmMain instance whose adapter and connection fields are used for every query on
		/// this form.
		/// </summary>
		frmMain Main = new frmMain();
		public frmDPHoldView()
		{
			InitializeComponent();
		}
		/// <summary>
		/// rdbtnAll is checked in InitializeComponent before its CheckedChanged handler is
		/// attached, so no event fires for the initial state. This handler applies the "All" state
		/// itself: pickers disabled and mode 1.
		/// </summary>
		private void frmDPHoldView_Load(object sender, System.EventArgs e)
		{			
			try
			{
				// Created here, before any button can be clicked, because every handler's catch
				// block writes through it.
				objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
				if(rdbtnAll.Checked == true)
				{
					dpFromDate.Enabled = false;
					dpUptoDate.Enabled = false;
					intGenerateAllFlag = 1;	
				}
				
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","frmDPHoldView_Load",ex.ToString());
			}
		}		
		/// <summary>
		/// Validates the pickers, runs the procedure, copies the raw rows into dtHoldView with
		/// display formatting and binds the grid. Validation does not apply in Generate, which runs
		/// its own query.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			try
			{
				strConnstring = GenericConfigManager.DPGATEWAY_CONN_STRING;
				strDPView = PGConfigManager.PG_DPReportView;
				DateTime currtime = DateTime.Now;
				// Each check applies only while the pickers are enabled, so in "All" mode all
				// three are skipped. A failed check resets both pickers to now and returns without
				// querying.
				if((DateTime.Compare(dpFromDate.Value,currtime) == 1) && dpFromDate.Enabled == true)
				{
					MessageBox.Show("From Date should not be greater than Current Date","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					dpFromDate.Value = currtime;					
					dpUptoDate.Value = currtime;
					return;
				}
				// For example, a From value of the 10th with a To value of the 5th of the same
				// month is rejected here.
				if(dpFromDate.Value > dpUptoDate.Value && dpFromDate.Enabled==true && dpUptoDate.Enabled == true)
				{
					MessageBox.Show("From Date should not be greater than To Date","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					dpFromDate.Value = currtime;					
					dpUptoDate.Value = currtime;
					return;
				}

				if((DateTime.Compare(dpUptoDate.Value,currtime) == 1) && dpUptoDate.Enabled == true)
				{
					MessageBox.Show("To Date should not be greater than Current Date","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					dpFromDate.Value = currtime;					
					dpUptoDate.Value = currtime;
					return;
				}

				// Failure is the fallback whenever neither All nor Success is checked.
				string strphs="";
				if(optTarnStatusAll.Checked)
				{
					strphs="A";
				}
				else if(optTarnStatusSuccess.Checked)
				{
					strphs="S";
				}
				else
				{
					strphs="F";
				}
				// The invariant culture makes the string month-first with a 12-hour clock and
				// AM/PM on any machine. For example, 14:07:09 is sent as 02:07:09 PM. The dates
				// travel as strings, not as DateTime parameters.
				string FromDt = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
				string UptoDt = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

				// In mode 1 the @FromDt and @UptoDt parameters are still added below, but the text
				// passes empty literals instead. Mode 2 differs from mode 0 only in the 'T' flag.
				if(intGenerateAllFlag==0)
				{
					strQuery = " Exec stp_GetDPHoldReleaseDetails @Status, 1, @FromDt, @UptoDt, '', '', 'N', @DPView ";
				}
				else if(intGenerateAllFlag==1)
				{
					strQuery =" Exec stp_GetDPHoldReleaseDetails @Status, 1, '', '', '', '', 'N' , @DPView";
				}
				else if(intGenerateAllFlag==2)
				{
					strQuery =" Exec stp_GetDPHoldReleaseDetails @Status, 1, @FromDt, @UptoDt, '', '', 'T' , @DPView";
				}

				// Fresh objects on each click, so the previous result is discarded.
				dsHoldDetails     = new DataSet();
				dtHoldView        = new DataTable("HoldView");
				Main.daDPAdmin     = new SqlDataAdapter(strQuery,Main.connDPAdmin);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@Status", strphs);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDt", FromDt);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@UptoDt", UptoDt);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPView", strDPView ?? "");
				// Fill places the procedure's first result set in Tables[0].
				Main.daDPAdmin.Fill(dsHoldDetails);
				Main.daDPAdmin.Dispose();				

				// All columns are strings, so values copied from typed source columns, such as the
				// quantity, are converted on assignment.
				dtHoldView.Columns.Add(new DataColumn("Tran Ref Id",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Bank Ref Id",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("User Id",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Group Id",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("DP Beneficiary Id",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("ISIN No",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Qty",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Transaction Date",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Status",typeof(string)));
				dtHoldView.Columns.Add(new DataColumn("Initiated By",typeof(string)));

				// With no rows, a message is shown, but the empty table is still added and bound,
				// leaving the grid with headers only.
				if(dsHoldDetails.Tables[0].Rows.Count>0)
				{				
					for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
					{
						drHoldView          = dtHoldView.NewRow();

						drHoldView[0] = dsHoldDetails.Tables[0].Rows[i]["sDPTxnRefNo"];
						drHoldView[1] = dsHoldDetails.Tables[0].Rows[i]["sDPBankRefNo"] ;
						drHoldView[2] = dsHoldDetails.Tables[0].Rows[i]["sUserId"];
						drHoldView[3] = dsHoldDetails.Tables[0].Rows[i]["sGroupId"];
						if( strDPView == "ON")
						{
							drHoldView[4] = dsHoldDetails.Tables[0].Rows[i]["sDPClientId"];
						}
						else
						{
							drHoldView[4] = dsHoldDetails.Tables[0].Rows[i]["sDPBeneficiaryId"];
						}
						drHoldView[5] = dsHoldDetails.Tables[0].Rows[i]["sISINNo"];
						drHoldView[6] = dsHoldDetails.Tables[0].Rows[i]["nQuantity"];
						// Convert.ToString turns DBNull into "", so a missing date shows blank.
						// Otherwise the date is rendered day-first on a 12-hour clock with the
						// current culture, unlike the invariant query format.
						string s = Convert.ToString(dsHoldDetails.Tables[0].Rows[i]["dtDateTime"]);
						drHoldView[7] = string.IsNullOrEmpty(s) ? string.Empty : Convert.ToDateTime(dsHoldDetails.Tables[0].Rows[i]["dtDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt");
						// Only a response code whose text is exactly "0" is SUCCESS. Any other
						// value, including an empty one, is shown as FAILURE.
						if( dsHoldDetails.Tables[0].Rows[i]["nResponseCode"].ToString() == "0")
						{
							drHoldView[8] = "SUCCESS";
						}
						else
						{
							drHoldView[8] = "FAILURE";
						}
						// A DBNull or empty initiator is shown as "Self".
						if(Convert.ToString(dsHoldDetails.Tables[0].Rows[i]["sInitiatedBy"]) == "" || Convert.ToString(dsHoldDetails.Tables[0].Rows[i]["sInitiatedBy"]) == null)
						{
							drHoldView[9] = "Self";
						}
						else
						{
							drHoldView[9] = dsHoldDetails.Tables[0].Rows[i]["sInitiatedBy"];
						}
						dtHoldView.Rows.Add(drHoldView);
						drHoldView = null;
					}
				}
				else
				{
					MessageBox.Show("No records found","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				// The display table becomes Tables[1] only because Fill produced a single table.
				// If the procedure returned more result sets, the grid would bind to the
				// procedure's second result set instead.
				dsHoldDetails.Tables.Add(dtHoldView);
				dtgrdView.DataSource = dsHoldDetails.Tables[1].DefaultView;
			}
			catch(Exception ex)
			{
				// Any failure, such as a column name absent from the result, clears the grid
				// before the error message is shown.
				objLogWriter.WriteLog("frmDPHoldView","btnView_Click",ex.ToString());
				dtgrdView.DataSource = null;
				MessageBox.Show("Unable to retrieve the hold details", "DP Hold View", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Called from all three CheckedChanged handlers. It reads which button is checked rather
		/// than the sender, so the unchecking and checking events of one switch give the same
		/// outcome.
		/// </summary>
		private void SelectOption()
		{			
			try
			{
				if(rdbtnAll.Checked == true)
				{
					dpFromDate.Enabled = false;
					dpUptoDate.Enabled = false;					
					intGenerateAllFlag = 1;	
				}
				else if(rdbtnByDate.Checked == true)
				{
					dpFromDate.Enabled = true;
					dpUptoDate.Enabled = true;
					intGenerateAllFlag = 0;
					// Date mode resets both pickers to now and hides the time in the display. The
					// values still carry the current time of day, and that time is sent in the
					// query.
					dpFromDate.Value = DateTime.Now;
					dpUptoDate.Value = DateTime.Now;
					dpFromDate.CustomFormat = "dd-MMM-yyyy ";
					dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
				}
				else if(rdTime.Checked == true)  /* From Time */
				{					
					// Time mode keeps the current picker values and shows the time of day for
					// editing.
					dpFromDate.Enabled = true;
					dpUptoDate.Enabled = true;
					intGenerateAllFlag = 2;	
					dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
					dpUptoDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
				}
				
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","rdbtnAll_CheckedChanged",ex.ToString());
			}
		}
		private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SelectOption();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","rdbtnAll_CheckedChanged",ex.ToString());
			}
		}

		private void rdbtnByDate_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SelectOption();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","rdbtnAll_CheckedChanged",ex.ToString());
			}
		}

		private void rdTime_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SelectOption();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","rdbtnAll_CheckedChanged",ex.ToString());
			}
		}		
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Default name is DPHold followed by day, month, four-digit year, then 24-hour
				// hour, minute and second. For example, 14:05:09 on day 7 of month 3 gives
				// DPHold0703, then the year, then 140509.
				fdHoldsaveFile.FileName = "DPHold" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00")+ DateTime.Now.Hour.ToString("00")+ DateTime.Now.Minute.ToString("00")+ DateTime.Now.Second.ToString("00");
				// Replaces the filter set in InitializeComponent every time the dialog opens.
				fdHoldsaveFile.Filter = "Text Files(*.txt)|*.txt";
				if(fdHoldsaveFile.ShowDialog()==DialogResult.OK)
				{
					// Cancelling the dialog leaves any earlier path in the box.
					txtFile.Text = fdHoldsaveFile.FileName;
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPHoldView","btnBrowse_Click",ex.ToString());
			}
		}

		/// <summary>
		/// Re-runs the query from the current radio and picker state without the date checks done
		/// by View. It writes a header and then one line per raw row, eleven fields each, with both
		/// the raw response code and its SUCCESS or FAILURE text.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				if(txtFile.Text.Trim()=="")
				{
					MessageBox.Show("Please select the file to save the result","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				else
				{
					strDPView = PGConfigManager.PG_DPReportView;
					string strphs="";
					if(optTarnStatusAll.Checked)
					{
						strphs="A";
					}
					else if(optTarnStatusSuccess.Checked)
					{
						strphs="S";
					}
					else
					{
						strphs="F";
					}
					string sFromDt = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					string sUptoDt = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
					
					if(intGenerateAllFlag==0)
					{
						strQuery = " Exec stp_GetDPHoldReleaseDetails @Status, 1, @FromDt, @UptoDt, '', '', 'N', @DPView";
					}
					else if(intGenerateAllFlag==1)
					{
						strQuery =" Exec stp_GetDPHoldReleaseDetails @Status, 1, '', '', '', '', 'N', @DPView";
					}
					else if(intGenerateAllFlag==2)
					{
						strQuery = " Exec stp_GetDPHoldReleaseDetails @Status, 1, @FromDt, @UptoDt, '', '', 'T', @DPView";
					}
					dsHoldDetails     = new DataSet();					
					Main.daDPAdmin     = new SqlDataAdapter(strQuery,Main.connDPAdmin);
					Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@Status", strphs);
					Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDt", sFromDt);
					Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@UptoDt", sUptoDt);
					Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPView", strDPView ?? "");
					Main.daDPAdmin.Fill(dsHoldDetails);
					Main.daDPAdmin.Dispose();		
					// Opened only after Fill succeeds, so a failed query does not create or
					// truncate the target file. The false argument overwrites any existing file.
					StreamWriter sw=new StreamWriter(txtFile.Text.Trim(),false);							
					
					if(intRetVal==0)
					{
						sw.WriteLine("TranRefId|BankRefId|UserId|GroupId|PBeneficiaryId|ISN|Quantity|Date|ResponseCode|Status|InitiatedBy");
				
						for(int i=0;i<dsHoldDetails.Tables[0].Rows.Count;i++)
						{ 							
							string strStatus = "";
							if( dsHoldDetails.Tables[0].Rows[i]["nResponseCode"].ToString() == "0")
							{
								strStatus = "SUCCESS";
							}
							else
							{
								strStatus = "FAILURE";
							}
							string InitiatedBy;
							InitiatedBy = dsHoldDetails.Tables[0].Rows[i]["sInitiatedBy"].ToString();
							// DBNull.ToString() also yields "", so a null initiator is written as
							// Self, as in the grid.
							if(InitiatedBy == "")
							{
								InitiatedBy = "Self";
							}
							string strDate = Convert.ToString(dsHoldDetails.Tables[0].Rows[i]["dtDateTime"]);
							// Same day-first, current-culture formatting as the grid column.
							strDate = string.IsNullOrEmpty(strDate) ? string.Empty : Convert.ToDateTime(dsHoldDetails.Tables[0].Rows[i]["dtDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt");
							// Same switch as the grid: "ON" writes the client id into the
							// beneficiary field.
							if(strDPView == "ON")
							{
								sw.WriteLine(dsHoldDetails.Tables[0].Rows[i]["sDPTxnRefNo"].ToString()+ "|"+
									dsHoldDetails.Tables[0].Rows[i]["sDPBankRefNo"].ToString()           + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sUserId"].ToString()                + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sGroupId"].ToString()               + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sDPClientId"].ToString()           + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sISINNo"].ToString()                + "|"+
									dsHoldDetails.Tables[0].Rows[i]["nQuantity"].ToString()              + "|"+
									strDate      + "|"+
									dsHoldDetails.Tables[0].Rows[i]["nResponseCode"].ToString()           + "|"+
									strStatus + "|" + 
									InitiatedBy
									);
							}
							else
							{
								sw.WriteLine(dsHoldDetails.Tables[0].Rows[i]["sDPTxnRefNo"].ToString()+ "|"+
									dsHoldDetails.Tables[0].Rows[i]["sDPBankRefNo"].ToString()           + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sUserId"].ToString()                + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sGroupId"].ToString()               + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sDPBeneficiaryId"].ToString()     + "|"+
									dsHoldDetails.Tables[0].Rows[i]["sISINNo"].ToString()                + "|"+
									dsHoldDetails.Tables[0].Rows[i]["nQuantity"].ToString()              + "|"+
									strDate      + "|"+
									dsHoldDetails.Tables[0].Rows[i]["nResponseCode"].ToString()           + "|"+
									strStatus + "|" +
									InitiatedBy 
									);
							}
							
						}

						// Closing flushes the buffered lines to disk.
						sw.Close();
						MessageBox.Show("File generated successfully","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						// Cleared after success, so the next Generate asks for a path again.
						txtFile.Text="";
					}
					else
					{
						MessageBox.Show("Error In Generating File","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Error);
						objLogWriter.WriteLog("frmDPHoldView","btnGenerate_Click",strErrMsg);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error In Generating File","DP Hold View",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmDPHoldView","btnGenerate_Click",ex.ToString());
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
				objLogWriter.WriteLog("frmDPHoldView","btnCancel_Click",ex.ToString());
			}
		}
		
		/// <summary>
		/// KeyPreview is set to true in InitializeComponent, so Esc (character 27) closes the form
		/// whichever control has focus.
		/// </summary>
		private void frmDPHoldView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar==(char)27)
				this.Close();
		}

		#region " Windows Form Designer generated code "
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Both "All" radios start checked. Event handlers are attached after the Checked values
		/// are set, which is why the Load handler applies the initial period state itself.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbldispHold = new System.Windows.Forms.Label();
			this.btnView = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.lblSelfileloc = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.dtgrdView = new System.Windows.Forms.DataGridView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdTime = new System.Windows.Forms.RadioButton();
			this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
			this.dpFromDate = new System.Windows.Forms.DateTimePicker();
			this.lblUptoDate = new System.Windows.Forms.Label();
			this.lblFromDate = new System.Windows.Forms.Label();
			this.rdbtnByDate = new System.Windows.Forms.RadioButton();
			this.rdbtnAll = new System.Windows.Forms.RadioButton();
			this.fdHoldsaveFile = new System.Windows.Forms.SaveFileDialog();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.optTarnStatusFail = new System.Windows.Forms.RadioButton();
			this.optTarnStatusSuccess = new System.Windows.Forms.RadioButton();
			this.optTarnStatusAll = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbldispHold
			// 
			this.lbldispHold.Location = new System.Drawing.Point(29, 468);
			this.lbldispHold.Name = "lbldispHold";
			this.lbldispHold.Size = new System.Drawing.Size(432, 23);
			this.lbldispHold.TabIndex = 0;
			this.lbldispHold.Text = "To generate the Hold view file select the file location and click on generate ";
			// 
			// btnView
			// 
			this.btnView.Location = new System.Drawing.Point(340, 77);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(76, 24);
			this.btnView.TabIndex = 11;
			this.btnView.Text = "&View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(669, 492);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "&Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnGenerate
			// 
			this.btnGenerate.Location = new System.Drawing.Point(576, 492);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(76, 24);
			this.btnGenerate.TabIndex = 13;
			this.btnGenerate.Text = "&Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// lblSelfileloc
			// 
			this.lblSelfileloc.Location = new System.Drawing.Point(29, 498);
			this.lblSelfileloc.Name = "lblSelfileloc";
			this.lblSelfileloc.Size = new System.Drawing.Size(120, 16);
			this.lblSelfileloc.TabIndex = 0;
			this.lblSelfileloc.Text = "Select File Location:";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(154, 494);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(322, 21);
			this.txtFile.TabIndex = 12;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(483, 492);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(76, 24);
			this.btnBrowse.TabIndex = 12;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// dtgrdView
			// 
			this.dtgrdView.AllowUserToAddRows = false;
			this.dtgrdView.AllowUserToDeleteRows = false;
			this.dtgrdView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
			this.dtgrdView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dtgrdView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dtgrdView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.dtgrdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dtgrdView.Location = new System.Drawing.Point(21, 116);
			this.dtgrdView.MultiSelect = false;
			this.dtgrdView.Name = "dtgrdView";
			this.dtgrdView.ReadOnly = true;
			this.dtgrdView.RowHeadersVisible = false;
			this.dtgrdView.RowsDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtgrdView.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.dtgrdView.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			this.dtgrdView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dtgrdView.Size = new System.Drawing.Size(735, 345);
			this.dtgrdView.TabIndex = 11;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdTime);
			this.groupBox1.Controls.Add(this.dpUptoDate);
			this.groupBox1.Controls.Add(this.dpFromDate);
			this.groupBox1.Controls.Add(this.lblUptoDate);
			this.groupBox1.Controls.Add(this.lblFromDate);
			this.groupBox1.Controls.Add(this.rdbtnByDate);
			this.groupBox1.Controls.Add(this.rdbtnAll);
			this.groupBox1.Location = new System.Drawing.Point(21, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(735, 49);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select";
			// 
			// rdTime
			// 
			this.rdTime.Location = new System.Drawing.Point(167, 19);
			this.rdTime.Name = "rdTime";
			this.rdTime.Size = new System.Drawing.Size(57, 24);
			this.rdTime.TabIndex = 4;
			this.rdTime.Text = "Time";
			this.rdTime.CheckedChanged += new System.EventHandler(this.rdTime_CheckedChanged);
			// 
			// dpUptoDate
			// 
			this.dpUptoDate.CustomFormat = "dd-MMM-yyyy  hh:mm:ss tt";
			this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpUptoDate.Location = new System.Drawing.Point(535, 20);
			this.dpUptoDate.Name = "dpUptoDate";
			this.dpUptoDate.Size = new System.Drawing.Size(180, 21);
			this.dpUptoDate.TabIndex = 6;
			this.dpUptoDate.TabStop = false;
			// 
			// dpFromDate
			// 
			this.dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
			this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpFromDate.Location = new System.Drawing.Point(310, 20);
			this.dpFromDate.Name = "dpFromDate";
			this.dpFromDate.Size = new System.Drawing.Size(176, 21);
			this.dpFromDate.TabIndex = 5;
			this.dpFromDate.TabStop = false;
			// 
			// lblUptoDate
			// 
			this.lblUptoDate.Location = new System.Drawing.Point(505, 24);
			this.lblUptoDate.Name = "lblUptoDate";
			this.lblUptoDate.Size = new System.Drawing.Size(33, 16);
			this.lblUptoDate.TabIndex = 0;
			this.lblUptoDate.Text = "To:";
			// 
			// lblFromDate
			// 
			this.lblFromDate.Location = new System.Drawing.Point(264, 24);
			this.lblFromDate.Name = "lblFromDate";
			this.lblFromDate.Size = new System.Drawing.Size(40, 16);
			this.lblFromDate.TabIndex = 0;
			this.lblFromDate.Text = "From:";
			// 
			// rdbtnByDate
			// 
			this.rdbtnByDate.Location = new System.Drawing.Point(85, 19);
			this.rdbtnByDate.Name = "rdbtnByDate";
			this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
			this.rdbtnByDate.TabIndex = 3;
			this.rdbtnByDate.Text = "Date";
			this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
			// 
			// rdbtnAll
			// 
			this.rdbtnAll.Checked = true;
			this.rdbtnAll.Location = new System.Drawing.Point(19, 19);
			this.rdbtnAll.Name = "rdbtnAll";
			this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
			this.rdbtnAll.TabIndex = 2;
			this.rdbtnAll.TabStop = true;
			this.rdbtnAll.Text = "All";
			this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
			// 
			// fdHoldsaveFile
			// 
			this.fdHoldsaveFile.Filter = "TextFiles (*.txt)|*.txt";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.optTarnStatusFail);
			this.groupBox2.Controls.Add(this.optTarnStatusSuccess);
			this.groupBox2.Controls.Add(this.optTarnStatusAll);
			this.groupBox2.Location = new System.Drawing.Point(21, 63);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(257, 43);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Status";
			// 
			// optTarnStatusFail
			// 
			this.optTarnStatusFail.Location = new System.Drawing.Point(168, 14);
			this.optTarnStatusFail.Name = "optTarnStatusFail";
			this.optTarnStatusFail.Size = new System.Drawing.Size(64, 24);
			this.optTarnStatusFail.TabIndex = 10;
			this.optTarnStatusFail.Text = "Failure";
			// 
			// optTarnStatusSuccess
			// 
			this.optTarnStatusSuccess.Location = new System.Drawing.Point(85, 14);
			this.optTarnStatusSuccess.Name = "optTarnStatusSuccess";
			this.optTarnStatusSuccess.Size = new System.Drawing.Size(74, 24);
			this.optTarnStatusSuccess.TabIndex = 9;
			this.optTarnStatusSuccess.Text = "Success";
			// 
			// optTarnStatusAll
			// 
			this.optTarnStatusAll.Checked = true;
			this.optTarnStatusAll.Location = new System.Drawing.Point(23, 14);
			this.optTarnStatusAll.Name = "optTarnStatusAll";
			this.optTarnStatusAll.Size = new System.Drawing.Size(50, 24);
			this.optTarnStatusAll.TabIndex = 8;
			this.optTarnStatusAll.TabStop = true;
			this.optTarnStatusAll.Text = "All";
			// 
			// frmDPHoldView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(780, 525);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lbldispHold);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.lblSelfileloc);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.dtgrdView);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmDPHoldView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DP Hold View";
			this.Load += new System.EventHandler(this.frmDPHoldView_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPHoldView_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
