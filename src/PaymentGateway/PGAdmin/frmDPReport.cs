/*
 * Builds a pipe-delimited text report from a stored procedure, filtered by an optional date range,
 * a DP and one of three layouts, and writes it to a file the user picks. Load creates the logger,
 * selects the first layout and fills the DP list; the radio, format and browse handlers then set
 * the shared flags and the target path. btnGenerate_Click checks these inputs, runs the query
 * through the adapter slot on the Main form and writes one line per row. nGenerateAllFlag and
 * nOriginalFormatFlag are written by the event handlers and read only at generate time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data ;
using System.Data.SqlClient ;
using System.Data.Odbc ;
 
using System.IO ;

namespace PaymentGateway.PGAdmin
{
	/// <summary>
	/// Summary description for frmDPReport.
	/// </summary>
	public class frmDPReport : System.Windows.Forms.Form
	{
		#region class_variables
		private LogWriter objLogWriter;
		/// <summary>
		/// 1 means report all dates and send empty date strings; 0 means send the picker dates.
		/// </summary>
		private int nGenerateAllFlag;
		/// <summary>
		/// Chooses the output layout, 0 to 2, matching cmbFormat's index.
		/// </summary>
		private int nOriginalFormatFlag;
		/// <summary>
		/// Supplies connDPAdmin and the daDPAdmin slot; each query replaces daDPAdmin with a new
		/// adapter.
		/// </summary>
		private frmMain Main=new frmMain();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbldispHold;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Label lblSelfileloc;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblDPName;
		private System.Windows.Forms.ComboBox cmbDP;
		private System.Windows.Forms.ComboBox cmbFormat;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dpUptoDate;
		private System.Windows.Forms.DateTimePicker dpFromDate;
		private System.Windows.Forms.Label lblUptoDate;
		private System.Windows.Forms.Label lblFromDate;
		private System.Windows.Forms.RadioButton rdbtnByDate;
		private System.Windows.Forms.RadioButton rdbtnAll;
		private System.Windows.Forms.SaveFileDialog fdsaveFile;
		private System.Windows.Forms.RadioButton rdTime;
		#endregion

		#region Constructor
		public frmDPReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region formload
		private void frmDPReport_Load(object sender, System.EventArgs e)
		{	
			// Created first because every handler logs through it, and the next line already fires
			// cmbFormat_SelectedIndexChanged.
			objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
			
			cmbFormat.SelectedIndex=0;
			// The designer sets rdbtnAll.Checked before its CheckedChanged handler is attached, so
			// the initial state is applied here by hand.
			if (rdbtnAll.Checked==true)
			{
				dpFromDate.Enabled=false;
				dpUptoDate.Enabled=false;
				nGenerateAllFlag=1;
			}
			
			FillDPDetails() ;
			rdbtnAll.Focus(); 
		}
		#endregion

		#region FillDPDetails
		private void FillDPDetails()
		{
			try
			{
				// Calling Connection
				DataSet daPH = new DataSet() ;
				Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetDPDetails",Main.connDPAdmin);
				Main.daDPAdmin.Fill(daPH);

				// With no rows the combo is left unbound and keeps no items.
				if (daPH.Tables[0].Rows.Count!=0)
				{
					// Index 0 of this list is treated as "no DP chosen" by Browse and Generate.
					cmbDP.DataSource=FT.iNetNet.CommonMethods.FilterDPList(daPH.Tables[0]);
					cmbDP.DisplayMember="sDPBankName";
					cmbDP.ValueMember="sDPBankId";
				}
			}
			catch(Exception ex)
			{
				// Failures are only logged, so the form still opens, with an empty DP list.
				objLogWriter.WriteLog("frmDPReport", "FillDPDetails", ex.ToString());
			}
		}
		#endregion

		#region rdbtnAll_CheckedChanged
		/// <summary>
		/// Only rdbtnAll has this handler; checking Date or Time unchecks All, which fires it with
		/// Checked false and enables both pickers. Time has no other effect here.
		/// </summary>
		private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (rdbtnAll.Checked==true)
				{
					dpFromDate.Enabled=false;
					dpUptoDate.Enabled=false;
					nGenerateAllFlag=1;
				}
				else
				{
					dpFromDate.Enabled=true;
					dpUptoDate.Enabled=true;
					nGenerateAllFlag=0;
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPReport", "rdbtnAll_CheckedChanged", ex.Message.ToString());
			}
		}
		#endregion

		#region cmmbFormat_SelectedIndexChanged
		private void cmbFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Changing the layout resets the DP choice to index 0, so a DP must be picked
				// again.
				cmbDP.SelectedIndex=0;

				if (cmbFormat.SelectedIndex==0)
				{
					nOriginalFormatFlag=0;
				}
				else if (cmbFormat.SelectedIndex==1)
				{
					nOriginalFormatFlag=1;
				}
				else if (cmbFormat.SelectedIndex==2)
				{
					nOriginalFormatFlag=2;
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPReport", "cmbFormat_SelectedIndexChanged", ex.Message.ToString());
			}
		}
		#endregion

		#region btnBrowse_Click
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is suggested until a DP is chosen.
				if (cmbDP.SelectedIndex==0)
				{
					MessageBox.Show("Please select DP Name","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return ;
				}

				if (cmbFormat.SelectedIndex==0)
				{
					// The "00" format pads day, month, hour, minute and second to two digits but
					// leaves the four-digit year whole, giving prefix + ddMMyyyyHHmmss with a
					// 24-hour clock.
					fdsaveFile.FileName = "TIQ" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00")
										+ DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");;
				}
				else if (cmbFormat.SelectedIndex==1)
				{
					fdsaveFile.FileName = "CWIQ" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00")
										+ DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");;
				}
				else if (cmbFormat.SelectedIndex==2)
				{
					fdsaveFile.FileName = "CBWIQ" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00")
										+ DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");;
				}

				// Replaces the designer's filter each time the dialog opens.
				fdsaveFile.Filter = "Text Files(*.txt)|*.txt";
				if (fdsaveFile.ShowDialog() == DialogResult.OK)
				{	
					txtFile.Text=fdsaveFile.FileName;							
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("frmDPReport", "btnBrowse_Click", ex.ToString());
			}
		}

		#endregion

		#region btnGenerate_Click
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			StreamWriter sw = null;
			
			try
			{
				string strFromDateWeek="";
				string strToDateweek="";

				if (cmbDP.SelectedIndex==0)
				{
					MessageBox.Show("Please select DP Name","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return ;
				}

				// Only emptiness is checked; a bad path surfaces when the StreamWriter is opened
				// and lands in the catch.
				if (txtFile.Text.Trim() =="")
				{
					MessageBox.Show("Please select the file to save the result","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return ;
				}

				if (nGenerateAllFlag==0)
				{
					// Dates go to the procedure as invariant MM/dd/yyyy strings, so the time of
					// day is dropped.
					strFromDateWeek=dpFromDate.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
					strToDateweek  =dpUptoDate.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

					// Packs the date as yyyyMMdd so the range check ignores time: year 2024, month
					// 3, day 5 gives ((2024*100+3)*100)+5 = 20240305.
					long FromDateWeek=(((dpFromDate.Value.Year*100) + dpFromDate.Value.Month)*100) + dpFromDate.Value.Day;
					long ToDateWeek=(((dpUptoDate.Value.Year*100) + dpUptoDate.Value.Month)*100)+dpUptoDate.Value.Day;
					DateTime ddt=DateTime.Now;

					// Unlike the range check, this compares full timestamps against now; Compare
					// returns 1 when the picker is later. Every rejection resets both pickers to
					// now.
					if (System.DateTime.Compare(dpFromDate.Value,ddt)==1 )
					{
						MessageBox.Show("From date should not be greater than Current Date");
						dpFromDate.Value=ddt;
						dpUptoDate.Value=ddt;
						return;
					}

					if (FromDateWeek >ToDateWeek)
					{
						MessageBox.Show("From date should not be greater than To Date");
						dpFromDate.Value=ddt;
						dpUptoDate.Value=ddt;
						return;
					}

					if (System.DateTime.Compare(dpUptoDate.Value,ddt)==1 )
					{
						MessageBox.Show("To date should not be greater than Current Date");
						dpFromDate.Value=ddt;
						dpUptoDate.Value=ddt;
						return;
					}
				}
					
				// nFormat is the procedure's 1-based layout code, while nOriginalFormatFlag is the
				// 0-based code that picks the output columns; both derive from the same combo
				// index.
				int nFormat=0;
				string sdpbankid="";
				if (cmbFormat.SelectedIndex==0)
				{
					nFormat=1;
				}
				else if (cmbFormat.SelectedIndex==1)
				{
					nFormat=2;
				}
				else if (cmbFormat.SelectedIndex==2)
				{
					nFormat=3;
				}

				if (cmbDP.SelectedIndex!=0)
				{
					// SelectedValue comes from the sDPBankId column bound in FillDPDetails.
					sdpbankid=Convert.ToString(cmbDP.SelectedValue);	
				}

		
				string strReportQuery="";
				int flag=0;
				string strpath="";

				strReportQuery = " Exec stp_GetDPHoldReleaseReport @FromDate, @ToDate, @Format, @DPBankId, @ReportView";
				DataSet Ds = new DataSet();
				Main.daDPAdmin = new SqlDataAdapter(strReportQuery,Main.connDPAdmin);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", strFromDateWeek);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", strToDateweek);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@Format", nFormat);
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPBankId", sdpbankid ?? "");
				Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@ReportView", Convert.ToString((object)FT.GenericBL.PGConfigManager.PG_DPReportView));
				// Fill opens and closes the connection itself when it is closed; only the adapter
				// is disposed, and the connection stays with Main.
				Main.daDPAdmin.Fill(Ds);
				Main.daDPAdmin.Dispose();

				// append is false, so an existing file at this path is overwritten.
				sw = new StreamWriter(txtFile.Text.Trim(),false);

				if (flag==0)
				{
					if (nOriginalFormatFlag==0)
					{
						sw.WriteLine("DATE|ISIN|NETLIENQTY");

						for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
						{
							// Dates are written as ddMMyyyy with no separators, and fields are
							// joined by "|".
							string ss = Convert.ToDateTime(Ds.Tables[0].Rows[i]["dtDateTime"]).ToString("ddMMyyyy");
							sw.WriteLine(ss+"|"+Ds.Tables[0].Rows[i]["sISINNo"].ToString()+"|"+Ds.Tables[0].Rows[i]["nQuantity"].ToString());
						}
					}
					else if (nOriginalFormatFlag==1)
					{
						sw.WriteLine("DATE|USERID|BENEFICIARYID|ISIN|NETLIENQTY");

						for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
						{
							string ss = Convert.ToDateTime(Ds.Tables[0].Rows[i]["dtDateTime"]).ToString("ddMMyyyy");
							sw.WriteLine(ss+"|"+Ds.Tables[0].Rows[i]["sUserId"].ToString()+"|"+Ds.Tables[0].Rows[i]["sDPClientId"].ToString()+"|"+Ds.Tables[0].Rows[i]["sISINNo"].ToString()+"|"+Ds.Tables[0].Rows[i]["nQuantity"].ToString());
						}
					}
					else if (nOriginalFormatFlag==2)
					{
						sw.WriteLine("User ID|Group ID|DP Beneficiary ID|ISIN No.|Qty|Transaction Date");

						for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
						{
							// This layout reads the procedure's spaced column names and prints the
							// transaction time on a 12-hour clock with AM/PM. A null date makes
							// Convert.ToDateTime throw, which sends control to the catch after
							// earlier lines are already written.
							sw.WriteLine(Convert.ToString(Ds.Tables[0].Rows[i]["User ID"])+"|"+Convert.ToString(Ds.Tables[0].Rows[i]["Group ID"])+"|"+
							Convert.ToString(Ds.Tables[0].Rows[i]["DP Beneficiary ID"])+"|"+Convert.ToString(Ds.Tables[0].Rows[i]["ISIN No."])+"|"+
							Convert.ToString(Ds.Tables[0].Rows[i]["Qty"])+"|"+Convert.ToDateTime(Ds.Tables[0].Rows[i]["Transaction Date"]).ToString("dd/MM/yyyy hh:mm:ss tt"));
						}
					}
					// Closing here flushes the file before the success message; the second Close
					// and Dispose in finally do nothing on a closed writer.
					sw.Close();
					MessageBox.Show("File generated successfully","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Information );  
					// Clearing the path means the next report needs a new Browse or typed path.
					txtFile.Text="";
				}
				else
				{
					MessageBox.Show("Error In Generating File","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Error );  

					objLogWriter.WriteLog("frmDPReport", "btnGenerate_Click",  strpath);			
				}
			}
			catch (Exception ex)
			{
				// Failures are logged here and the user is told the file was not generated.
				objLogWriter.WriteLog("frmDPReport", "btnGenerate_Click", ex.ToString());
				MessageBox.Show("Error In Generating File","DP Report",MessageBoxButtons.OK,MessageBoxIcon.Error );  
			}
			finally
			{
				// Releases the file handle on early returns and on exceptions, and sw is still
				// null if the failure came before the file was opened.
				if (sw != null)
				{
					sw.Close();
					sw.Dispose();
				}
			}
		}
		#endregion

		#region frmDPReport_KeyPress
		private void frmDPReport_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 27 is the Escape character; KeyPreview lets the form see it before the focused
			// control does.
			if (e.KeyChar==(char)27)
			{
				this.Close();
			}
		}
		#endregion

		#region btnCancel_Click
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbldispHold = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.lblSelfileloc = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblDPName = new System.Windows.Forms.Label();
			this.cmbDP = new System.Windows.Forms.ComboBox();
			this.cmbFormat = new System.Windows.Forms.ComboBox();
			this.lblFormat = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdTime = new System.Windows.Forms.RadioButton();
			this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
			this.dpFromDate = new System.Windows.Forms.DateTimePicker();
			this.lblUptoDate = new System.Windows.Forms.Label();
			this.lblFromDate = new System.Windows.Forms.Label();
			this.rdbtnByDate = new System.Windows.Forms.RadioButton();
			this.rdbtnAll = new System.Windows.Forms.RadioButton();
			this.fdsaveFile = new System.Windows.Forms.SaveFileDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbldispHold
			// 
			this.lbldispHold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldispHold.Location = new System.Drawing.Point(17, 154);
			this.lbldispHold.Name = "lbldispHold";
			this.lbldispHold.Size = new System.Drawing.Size(447, 23);
			this.lbldispHold.TabIndex = 16;
			this.lbldispHold.Text = "To generate the DP Report file select the file location and click on generate ";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(634, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnGenerate
			// 
			this.btnGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnGenerate.Location = new System.Drawing.Point(545, 178);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(76, 24);
			this.btnGenerate.TabIndex = 8;
			this.btnGenerate.Text = "&Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// lblSelfileloc
			// 
			this.lblSelfileloc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelfileloc.Location = new System.Drawing.Point(17, 184);
			this.lblSelfileloc.Name = "lblSelfileloc";
			this.lblSelfileloc.Size = new System.Drawing.Size(79, 16);
			this.lblSelfileloc.TabIndex = 15;
			this.lblSelfileloc.Text = "Select File Location:";
			// 
			// txtFile
			// 
			this.txtFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFile.Location = new System.Drawing.Point(97, 180);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(349, 20);
			this.txtFile.TabIndex = 6;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowse.Location = new System.Drawing.Point(456, 178);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(76, 24);
			this.btnBrowse.TabIndex = 7;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblDPName
			// 
			this.lblDPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDPName.Location = new System.Drawing.Point(398, 91);
			this.lblDPName.Name = "lblDPName";
			this.lblDPName.Size = new System.Drawing.Size(62, 18);
			this.lblDPName.TabIndex = 23;
			this.lblDPName.Text = "DP Name:";
			this.lblDPName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbDP
			// 
			this.cmbDP.AllowDrop = true;
			this.cmbDP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbDP.IntegralHeight = false;
			this.cmbDP.Location = new System.Drawing.Point(466, 91);
			this.cmbDP.Name = "cmbDP";
			this.cmbDP.Size = new System.Drawing.Size(250, 21);
			this.cmbDP.TabIndex = 5;
			// 
			// cmbFormat
			// 
			this.cmbFormat.AllowDrop = true;
			this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbFormat.IntegralHeight = false;
			this.cmbFormat.Items.AddRange(new object[] {
																									"ISIN Wise",
																									"Client & ISIN Wise",
																									"Client – Beneficiary – ISIN Wise"});
			this.cmbFormat.Location = new System.Drawing.Point(67, 91);
			this.cmbFormat.Name = "cmbFormat";
			this.cmbFormat.Size = new System.Drawing.Size(278, 21);
			this.cmbFormat.TabIndex = 4;
			this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
			// 
			// lblFormat
			// 
			this.lblFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFormat.Location = new System.Drawing.Point(17, 95);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(56, 18);
			this.lblFormat.TabIndex = 21;
			this.lblFormat.Text = "Format:";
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
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(18, 18);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(698, 49);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Criteria:";
			// 
			// rdTime
			// 
			this.rdTime.Location = new System.Drawing.Point(157, 19);
			this.rdTime.Name = "rdTime";
			this.rdTime.Size = new System.Drawing.Size(57, 24);
			this.rdTime.TabIndex = 24;
			this.rdTime.Text = "Time";
			// 
			// dpUptoDate
			// 
			this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
			this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpUptoDate.Location = new System.Drawing.Point(511, 20);
			this.dpUptoDate.Name = "dpUptoDate";
			this.dpUptoDate.Size = new System.Drawing.Size(176, 20);
			this.dpUptoDate.TabIndex = 3;
			// 
			// dpFromDate
			// 
			this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
			this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpFromDate.Location = new System.Drawing.Point(293, 20);
			this.dpFromDate.Name = "dpFromDate";
			this.dpFromDate.Size = new System.Drawing.Size(176, 20);
			this.dpFromDate.TabIndex = 2;
			// 
			// lblUptoDate
			// 
			this.lblUptoDate.Location = new System.Drawing.Point(483, 24);
			this.lblUptoDate.Name = "lblUptoDate";
			this.lblUptoDate.Size = new System.Drawing.Size(33, 16);
			this.lblUptoDate.TabIndex = 0;
			this.lblUptoDate.Text = "To:";
			// 
			// lblFromDate
			// 
			this.lblFromDate.Location = new System.Drawing.Point(253, 24);
			this.lblFromDate.Name = "lblFromDate";
			this.lblFromDate.Size = new System.Drawing.Size(40, 16);
			this.lblFromDate.TabIndex = 0;
			this.lblFromDate.Text = "From:";
			// 
			// rdbtnByDate
			// 
			this.rdbtnByDate.Location = new System.Drawing.Point(82, 19);
			this.rdbtnByDate.Name = "rdbtnByDate";
			this.rdbtnByDate.Size = new System.Drawing.Size(60, 24);
			this.rdbtnByDate.TabIndex = 1;
			this.rdbtnByDate.Text = "Date";
			// 
			// rdbtnAll
			// 
			this.rdbtnAll.Checked = true;
			this.rdbtnAll.Location = new System.Drawing.Point(19, 19);
			this.rdbtnAll.Name = "rdbtnAll";
			this.rdbtnAll.Size = new System.Drawing.Size(54, 24);
			this.rdbtnAll.TabIndex = 0;
			this.rdbtnAll.TabStop = true;
			this.rdbtnAll.Text = "All";
			this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
			// 
			// fdsaveFile
			// 
			this.fdsaveFile.Filter = "TextFiles (*.txt)|*.txt";
			// 
			// frmDPReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 233);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblDPName);
			this.Controls.Add(this.cmbDP);
			this.Controls.Add(this.cmbFormat);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.lbldispHold);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.lblSelfileloc);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnBrowse);
			this.KeyPreview = true;
			this.Name = "frmDPReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DP Report";
			this.Load += new System.EventHandler(this.frmDPReport_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPReport_KeyPress);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
