/*
 * Lets an administrator pick a server from the admin database's tbl_OCconnectiondetails list, load
 * a pipe-delimited text file of user rows, check each row against that server, show the rows in a
 * grid, and write them back through stp_UpdateUserDetails. Load fills the server list and disables
 * Submit. Browse sets the file path, and Upload reads and validates the file, binds the result to
 * the grid and enables Submit. Submit validates every grid row again, so edits made in the grid
 * are checked, and updates each row as it goes. Upload and Submit both build their server
 * connection with ManagerConnection and share the cmdMGR command for lookups, while admin-database
 * work goes through the Main instance's connection, adapter and command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmUserDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// A private frmMain instance whose connPGAdmin, daPGAdmin and cmdPGAdmin members carry
		/// every query this form runs against the admin database.
		/// </summary>
		private frmMain Main=new frmMain();
		#region "Declaration Part"
		/// <summary>
		/// Created in UserDetails_Load; every catch block in this form writes through it.
		/// </summary>
		private LogWriter objLogWriter;
		/// <summary>
		/// Holds the server row fetched by ManagerConnection and is rebuilt on each call.
		/// </summary>
		private DataSet dsOCMangerDetails;
		/// <summary>
		/// Server list bound to cmbMgrSelection, with the "Select" row inserted at index 0.
		/// </summary>
		private DataSet dsManagerSelection;
		private SqlConnection connMgr;
		/// <summary>
		/// Shared by Upload and Submit for the stp_GetIsUserDetails and stp_GetIsGroupDetails
		/// lookups; its Connection is reassigned, opened and closed around each call, and its
		/// parameters are cleared before each.
		/// </summary>
		SqlCommand cmdMGR=new SqlCommand();
		/// <summary>
		/// Row being built for the current file line; it is added to the table only after all four
		/// fields pass.
		/// </summary>
		DataRow dtUploadRow;
		string strMgrconnection="";
		#endregion
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.OpenFileDialog btnDialogue;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.ComboBox cmbMgrSelection;
		private System.Windows.Forms.Label lblUserid;
		private System.Windows.Forms.Label lblselfileLoc;
		private System.Windows.Forms.Button btnSubmitFile;
		private System.Windows.Forms.DataGrid dgUserDetails;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn UserID;
		private System.Windows.Forms.DataGridTextBoxColumn GroupID;
		private System.Windows.Forms.DataGridTextBoxColumn CustomerID;
		private System.Windows.Forms.DataGridTextBoxColumn CustomerAccountNo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmUserDetails()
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
		private void InitializeComponent()
		{
			this.btnUpload = new System.Windows.Forms.Button();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnDialogue = new System.Windows.Forms.OpenFileDialog();
			this.cmbMgrSelection = new System.Windows.Forms.ComboBox();
			this.lblUserid = new System.Windows.Forms.Label();
			this.lblselfileLoc = new System.Windows.Forms.Label();
			this.btnSubmitFile = new System.Windows.Forms.Button();
			this.dgUserDetails = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.UserID = new System.Windows.Forms.DataGridTextBoxColumn();
			this.GroupID = new System.Windows.Forms.DataGridTextBoxColumn();
			this.CustomerID = new System.Windows.Forms.DataGridTextBoxColumn();
			this.CustomerAccountNo = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgUserDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(238, 85);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(76, 24);
			this.btnUpload.TabIndex = 3;
			this.btnUpload.Text = "&Upload";
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(151, 56);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(224, 21);
			this.txtFile.TabIndex = 1;
			this.txtFile.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(86, 85);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(76, 24);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// cmbMgrSelection
			// 
			this.cmbMgrSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMgrSelection.Location = new System.Drawing.Point(152, 16);
			this.cmbMgrSelection.Name = "cmbMgrSelection";
			this.cmbMgrSelection.Size = new System.Drawing.Size(224, 21);
			this.cmbMgrSelection.TabIndex = 0;
			// 
			// lblUserid
			// 
			this.lblUserid.Location = new System.Drawing.Point(8, 19);
			this.lblUserid.Name = "lblUserid";
			this.lblUserid.Size = new System.Drawing.Size(152, 23);
			this.lblUserid.TabIndex = 3;
			this.lblUserid.Text = "Select Odin Connect IP :";
			// 
			// lblselfileLoc
			// 
			this.lblselfileLoc.Location = new System.Drawing.Point(8, 59);
			this.lblselfileLoc.Name = "lblselfileLoc";
			this.lblselfileLoc.Size = new System.Drawing.Size(128, 23);
			this.lblselfileLoc.TabIndex = 12;
			this.lblselfileLoc.Text = "Select File Location :";
			// 
			// btnSubmitFile
			// 
			this.btnSubmitFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSubmitFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSubmitFile.Location = new System.Drawing.Point(86, 281);
			this.btnSubmitFile.Name = "btnSubmitFile";
			this.btnSubmitFile.Size = new System.Drawing.Size(76, 24);
			this.btnSubmitFile.TabIndex = 4;
			this.btnSubmitFile.Text = "&Submit";
			this.btnSubmitFile.Click += new System.EventHandler(this.btnSubmitFile_Click);
			// 
			// dgUserDetails
			// 
			this.dgUserDetails.DataMember = "";
			this.dgUserDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgUserDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUserDetails.Location = new System.Drawing.Point(8, 121);
			this.dgUserDetails.Name = "dgUserDetails";
			this.dgUserDetails.Size = new System.Drawing.Size(368, 152);
			this.dgUserDetails.TabIndex = 11;
			this.dgUserDetails.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dgUserDetails;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												   this.UserID,
																												   this.GroupID,
																												   this.CustomerID,
																												   this.CustomerAccountNo});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// UserID
			// 
			this.UserID.Format = "";
			this.UserID.FormatInfo = null;
			this.UserID.HeaderText = "User ID";
			this.UserID.MappingName = "User ID";
			this.UserID.Width = 75;
			// 
			// GroupID
			// 
			this.GroupID.Format = "";
			this.GroupID.FormatInfo = null;
			this.GroupID.HeaderText = "Group ID";
			this.GroupID.MappingName = "Group ID";
			this.GroupID.Width = 75;
			// 
			// CustomerID
			// 
			this.CustomerID.Format = "";
			this.CustomerID.FormatInfo = null;
			this.CustomerID.HeaderText = "Customer ID";
			this.CustomerID.MappingName = "Customer ID";
			this.CustomerID.Width = 75;
			// 
			// CustomerAccountNo
			// 
			this.CustomerAccountNo.Format = "";
			this.CustomerAccountNo.FormatInfo = null;
			this.CustomerAccountNo.HeaderText = "Customer Account No";
			this.CustomerAccountNo.MappingName = "Customer Account No";
			this.CustomerAccountNo.Width = 75;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(238, 281);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(76, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmUserDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(400, 325);
			this.Controls.Add(this.lblselfileLoc);
			this.Controls.Add(this.cmbMgrSelection);
			this.Controls.Add(this.btnSubmitFile);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.dgUserDetails);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblUserid);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmUserDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "User Details";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmUserDetails_KeyPress);
			this.Load += new System.EventHandler(this.UserDetails_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgUserDetails)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region "Loading Part"
		/// <summary>
		/// The log writer is created first so that a failure inside fillManagerIp can be logged.
		/// Submit stays disabled until Upload binds a table to the grid, because Submit reads that
		/// table back from the grid's DataSource.
		/// </summary>
		private void UserDetails_Load(object sender, System.EventArgs e)
		{
			try
			{
				objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
				this.fillManagerIp();
				btnSubmitFile.Enabled=false;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","UserDetails_Load",ex.Message.ToString());
			}
		}
		private void fillManagerIp()
		{
			try
			{
				dsManagerSelection=new DataSet();
				// Only sManagerIp is read; the combo shows and returns this value, which
				// ManagerConnection later passes as @ManagerIp.
				Main.daPGAdmin=new SqlDataAdapter("Select sManagerIp from tbl_OCconnectiondetails",Main.connPGAdmin);
				Main.daPGAdmin.Fill(dsManagerSelection);
				Main.daPGAdmin.Dispose();
				// Index 0 is a "Select" placeholder: Browse, Upload and Submit take only an index
				// above 0 as a chosen server.
				DataRow drSelect=dsManagerSelection.Tables[0].NewRow();
				drSelect["sManagerIp"]="Select";
				dsManagerSelection.Tables[0].Rows.InsertAt(drSelect,0);
				// Binding happens after the insert so the placeholder shows as the first item.
				cmbMgrSelection.DataSource=dsManagerSelection.Tables[0];
				cmbMgrSelection.DisplayMember="sManagerIp";
				cmbMgrSelection.ValueMember="sManagerIp";
				
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","fillManagerIp",ex.Message.ToString());
			}

		}
		#endregion
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An index above 0 excludes both the placeholder at 0 and -1 when nothing is
				// selected.
				if (cmbMgrSelection.SelectedIndex > 0)
				{
					this.btnDialogue.ShowDialog();
					// The dialog result is not checked, so the text box takes whatever FileName
					// holds after the dialog closes.
					txtFile.Text=btnDialogue.FileName;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Please select Odin Connect IP","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","btnBrowse_Click",ex.Message.ToString());
			}
		}

		#region "Submit Part"
		/// <summary>
		/// Each row is validated and then updated right away, so the first failing row ends the
		/// handler. For example, with three rows where row 2 has an empty Customer ID, row 1 is
		/// already written, row 2 shows a message, row 3 is untouched, and the success message is
		/// not shown.
		/// </summary>
		private void btnSubmitFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strquery=" ";
				
				if (cmbMgrSelection.SelectedIndex > 0)
				{
					// ManagerConnection returns an empty string if the lookup fails.
					string  mgrConnect=this.ManagerConnection();
					connMgr=new SqlConnection(mgrConnect);
					DataTable  dtUserSubDetails= new DataTable("DataGridDetails");
					// The grid's DataSource is the table Upload built, so the table created on the
					// line above is replaced, and edits made in the grid are seen here.
					dtUserSubDetails=(DataTable)dgUserDetails.DataSource;

					if (dtUserSubDetails.Rows.Count > 0)//Lenth of datagrid
					{
						for(int i=0;i<dtUserSubDetails.Rows.Count;i++)
						{
							
							#region "UserID Validation"
							// ItemArray indexes 0 to 3 follow the column order set in Upload: User
							// ID, Group ID, Customer ID, Customer Account No.
							string userid=dtUserSubDetails.Rows[i].ItemArray[0].ToString();
							if(userid=="")
							{
								System.Windows.Forms.MessageBox.Show("Please enter User ID","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							if (!Functions.IsAlphaNumeric(userid))
							{
								System.Windows.Forms.MessageBox.Show("Please enter valid User ID","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							cmdMGR.Connection=connMgr;
							cmdMGR.Connection.Open();
							cmdMGR.CommandText="EXEC stp_GetIsUserDetails @UserId";
							cmdMGR.Parameters.Clear();
							cmdMGR.Parameters.AddWithValue("@UserId",userid);
							object  count=cmdMGR.ExecuteScalar();
							cmdMGR.Connection.Close();
							// The procedure's scalar is compared as text; "0" means the user is
							// not known on the selected server.
							if  (count.ToString()=="0")
							{
								System.Windows.Forms.MessageBox.Show(" User ID "+userid+" does not Exist in UserMaster ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							#endregion
							#region "GroupID Validation"
							// The group check compares the scalar that stp_GetIsGroupDetails
							// returns for this user with the entered group id as strings. For
							// example, if the server returns 5 and the grid holds "05", the
							// strings differ and the row is rejected.
							string groupid=dtUserSubDetails.Rows[i].ItemArray[1].ToString();
							cmdMGR.Connection=connMgr;
							cmdMGR.Connection.Open();
							cmdMGR.CommandText="EXEC stp_GetIsGroupDetails @UserId";
							cmdMGR.Parameters.Clear();
							cmdMGR.Parameters.AddWithValue("@UserId",userid);
							object cnt=cmdMGR.ExecuteScalar();
							cmdMGR.Connection.Close();

							if(groupid=="")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Group ID","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								// Clears the rejected cell in the bound table, so the grid shows
								// which value must be entered again.
								dtUserSubDetails.Rows[i][1]="";
								return;
							}
							if(groupid!=cnt.ToString())
							{
								System.Windows.Forms.MessageBox.Show("Your Group ID for "+userid+" is Invalid ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								dtUserSubDetails.Rows[i][1]="";
								return;
							}
							#endregion
							#region "CustomerID Validation"
							// Customer ID must be non-empty and pass Functions.IsAlphaNumeric, and
							// the account number must pass Functions.IsNumeric, which mirrors the
							// checks in Upload.
							string customerid=dtUserSubDetails.Rows[i].ItemArray[2].ToString();
							if(customerid=="")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Customer ID ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							if (!Functions.IsAlphaNumeric(customerid))
							{
								System.Windows.Forms.MessageBox.Show("Please enter valid Customer ID","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							#endregion
							#region "CustomerAccount no Validation"
							string customeraccountno=dtUserSubDetails.Rows[i].ItemArray[3].ToString();
							if(customeraccountno=="")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Customer Account No","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							if (!Functions.IsNumeric(customeraccountno))
							{
								System.Windows.Forms.MessageBox.Show("Please enter valid Customer Account No","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								return;
							}
							#endregion
							// The update runs on the admin database through Main.connPGAdmin,
							// while the lookups above ran on the selected server.
							strquery="Exec stp_UpdateUserDetails @UserId,@GroupId,@CustomerId,@CustomerAccountNo";
							Main.cmdPGAdmin.Connection=Main.connPGAdmin;
							Main.cmdPGAdmin.Connection.Open();
							// The finally block closes the connection even if ExecuteNonQuery
							// throws; the exception then reaches the outer catch, is logged, and
							// ends the loop.
							try
							{
								Main.cmdPGAdmin.CommandText=strquery;
								Main.cmdPGAdmin.Parameters.Clear();
								Main.cmdPGAdmin.Parameters.AddWithValue("@UserId",userid);
								Main.cmdPGAdmin.Parameters.AddWithValue("@GroupId",groupid);
								Main.cmdPGAdmin.Parameters.AddWithValue("@CustomerId",customerid);
								Main.cmdPGAdmin.Parameters.AddWithValue("@CustomerAccountNo",customeraccountno);
								Main.cmdPGAdmin.ExecuteNonQuery();
							}
							finally
							{
								Main.cmdPGAdmin.Connection.Close();
							}
						}
						// Reached only when every row has passed validation and been updated.
						System.Windows.Forms.MessageBox.Show("User details successfully updated","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Please upload  some file","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
				}
				else
				{	
					System.Windows.Forms.MessageBox.Show("Please select Odin Connect IP","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","btnSubmitFile_Click",ex.Message.ToString());
			}
		}
		#endregion

		#region "Upload Part"
		/// <summary>
		/// Reads the file line by line, splits each non-empty line on '|', and checks fields 0 to 3
		/// in the same order as Submit. For example, the line "A1|7|C9|1001" is added when user A1
		/// exists on the server, the server returns 7 as its group, C9 is alphanumeric and 1001 is
		/// numeric. The first invalid line stops reading with a message.
		/// </summary>
		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (cmbMgrSelection.SelectedIndex > 0)
				{
					// A path made only of spaces counts as empty.
					if(txtFile.Text.Trim()=="")
					{
						System.Windows.Forms.MessageBox.Show("Please select a file to upload ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					SqlConnection connUpload=new SqlConnection(this.ManagerConnection());
					DataTable  dtUploadFile= new DataTable("UserDetails");
					// These column names are the same strings as the MappingName values of the
					// grid's column styles.
					dtUploadFile.Columns.Add( new DataColumn("User ID",typeof(System.String)));
					dtUploadFile.Columns.Add( new DataColumn("Group ID",typeof(System.String)));
					dtUploadFile.Columns.Add( new DataColumn("Customer ID",typeof(System.String)));
					dtUploadFile.Columns.Add( new DataColumn("Customer Account No",typeof(System.String)));

					// FileShare.ReadWrite lets the file be opened while another program has it
					// open.
					StreamReader sr = new StreamReader(new FileStream(txtFile.Text,FileMode.Open,FileAccess.ReadWrite,FileShare.ReadWrite)); 
					dtUploadFile.Rows.Clear();
					// Peek returns -1 at end of stream, which ends the loop.
					for(int i=0; sr.Peek()>=0; i++)
					{
						dtUploadRow=dtUploadFile.NewRow();
						string[] strarray;						
						string strline=sr.ReadLine();						
						// Blank lines are skipped without adding a row.
						if(strline != "")
						{
							// A line with fewer than four fields makes a later strarray index
							// throw; the outer catch logs it and the grid is not rebound.
							strarray = strline.Split('|');

						#region "validation of User ID"
							string userid=strarray[0].ToString();
							
							if (userid == "")
							{
								System.Windows.Forms.MessageBox.Show("Please enter User Id ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								// Break ends the whole file loop, not just this line; rows already
								// added are still bound to the grid below.
								break;
							}
							cmdMGR.Connection=connUpload;
							cmdMGR.Connection.Open();
							cmdMGR.CommandText="EXEC stp_GetIsUserDetails @UserId";
							cmdMGR.Parameters.Clear();
							cmdMGR.Parameters.AddWithValue("@UserId",userid);
							object  count=cmdMGR.ExecuteScalar();
							cmdMGR.Connection.Close();
							if  (count.ToString()=="0")
							{
								System.Windows.Forms.MessageBox.Show("User Id "+userid+" does not Exist in UserMaster ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								dtUploadRow[0]="";
								break;
							}
							dtUploadRow[0]=strarray[0];
							#endregion
							#region "validation of Group ID"
							string groupid=strarray[1];
							if (groupid == "")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Group Id ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								break;
							}
							cmdMGR.Connection=connUpload;
								
							cmdMGR.Connection.Open();
							cmdMGR.CommandText="EXEC stp_GetIsGroupDetails @UserId";
							cmdMGR.Parameters.Clear();
							cmdMGR.Parameters.AddWithValue("@UserId",userid);
							object cnt=cmdMGR.ExecuteScalar();
							cmdMGR.Connection.Close();
							if(groupid != cnt.ToString())
							{
								System.Windows.Forms.MessageBox.Show("Your Group Id  for "+userid+" is Invalid ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								dtUploadRow[1]="";
								break;
							}
							dtUploadRow[1]=strarray[1];
						#endregion

							#region "validation of Customer ID"
							string customerid=strarray[2];
							if (customerid == "")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Customer Id ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								break;
							}
							if (!Functions.IsAlphaNumeric(customerid))
							{
								System.Windows.Forms.MessageBox.Show("Your Customer Id is Invalid","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								dtUploadRow[2]="";
								break;
							}
							dtUploadRow[2]=strarray[2];
							#endregion
							#region "validation of Customer Account No"
							string customeraccno=strarray[3];
							if (customeraccno == "")
							{
								System.Windows.Forms.MessageBox.Show("Please enter Customer Account No ","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								break;
							}
							
							if (!Functions.IsNumeric(customeraccno))
							{
								System.Windows.Forms.MessageBox.Show("Your Customer Account No is Invalid","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
								dtUploadRow[3]="";
								break;
							}
							dtUploadRow[3]=strarray[3];
							
							#endregion
							dtUploadFile.Rows.Add(dtUploadRow);
						}
					}
					// The table is bound and Submit enabled even when the loop stopped early, so
					// the grid then holds only the lines before the failing one.
					dgUserDetails.DataSource=dtUploadFile;
					this.btnSubmitFile.Enabled=true;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Please select Odin Connect IP","PGAdmin",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","btnUpload_Click",ex.Message.ToString());
			}
		}
		#endregion

		#region "Manager connection Part"
		/// <summary>
		/// Looks up the selected server through stp_GetOCconnectiondetails and builds an SQL Server
		/// connection string from the first row's sManagerIp, sDatabaseName, sLoginId and
		/// sPassword, with packet size 4096. Any exception, such as no row coming back, is logged
		/// and an empty string is returned.
		/// </summary>
		private string ManagerConnection()
		{
			try
			{
				dsOCMangerDetails=new DataSet();
				string sqlString="Exec stp_GetOCconnectiondetails @ManagerIp";
				Main.daPGAdmin=new SqlDataAdapter(sqlString,Main.connPGAdmin);
				Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerIp",Convert.ToString(cmbMgrSelection.SelectedValue));
				Main.daPGAdmin.Fill(dsOCMangerDetails);
				Main.daPGAdmin.Dispose();
				strMgrconnection="data source =" + dsOCMangerDetails.Tables[0].Rows[0]["sManagerIp"].ToString() + "; initial catalog =" + dsOCMangerDetails.Tables[0].Rows[0]["sDatabaseName"].ToString() + "; persist security info =False;user id="+dsOCMangerDetails.Tables[0].Rows[0]["sLoginId"].ToString()+";pwd="+dsOCMangerDetails.Tables[0].Rows[0]["sPassword"].ToString()+";packet size=4096";
				return strMgrconnection;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","ManagerConnection",ex.Message.ToString());
				return "";
			}
		}		
		#endregion
		
		#region "Close Part"
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("UserDetails","btnClose_Click",ex.Message.ToString());
			}
		}
		private void frmUserDetails_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 27 is Escape; KeyPreview is set to true in InitializeComponent, so the
			// form sees the key before the focused control does.
			if (e.KeyChar==(char) 27)
				this.Close();
		}
		#endregion
	}
}
