/*
 * Shows the payment gateway's database settings from DBConfig.xml beside the executable and lets
 * an administrator edit and save them. On load, the form creates its log writer, then reads the
 * file into a DataSet and copies the first row's server, database, user and password values into
 * the text boxes. Submit validates the boxes in a fixed order and writes them back into that same
 * DataSet row. It then opens a SqlConnection and only afterwards rewrites the XML file. Errors in
 * both handlers are written to the log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmDatabaseConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblServerIP;
		private System.Windows.Forms.Label lblDBName;
		private System.Windows.Forms.Label lblUserId;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtServerIP;
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.TextBox txtUserId;
		private System.Windows.Forms.TextBox txtPassword;

		private System.ComponentModel.Container components = null;

		private string strConnstring;
		private string strErrLog;
		/// <summary>
		/// Set by FillDBConfigDetails and reused by btnUpdate_Click, so the save writes back to the
		/// same file and the same DataSet row that the load filled.
		/// </summary>
		private string strFilePath;
		private DataSet dsDbConfig;
		private System.IO.StreamWriter swDbConfig;
		private System.Data.SqlClient.SqlConnection cnDbConfig;
		/// <summary>
		/// Created in the Load handler; every catch block in this form writes through it.
		/// </summary>
		private LogWriter objLogWriter;

		public frmDatabaseConfig()
		{
			InitializeComponent();
		}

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
			lblServerIP = new System.Windows.Forms.Label();
			lblDBName = new System.Windows.Forms.Label();
			lblUserId = new System.Windows.Forms.Label();
			lblPassword = new System.Windows.Forms.Label();
			txtServerIP = new System.Windows.Forms.TextBox();
			txtDBName = new System.Windows.Forms.TextBox();
			txtUserId = new System.Windows.Forms.TextBox();
			txtPassword = new System.Windows.Forms.TextBox();
			btnUpdate = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// lblServerIP
			// 
			lblServerIP.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblServerIP.Location = new System.Drawing.Point(36, 43);
			lblServerIP.Name = "lblServerIP";
			lblServerIP.Size = new System.Drawing.Size(104, 21);
			lblServerIP.TabIndex = 0;
			lblServerIP.Text = "Database IP:";
			// 
			// lblDBName
			// 
			lblDBName.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblDBName.Location = new System.Drawing.Point(36, 91);
			lblDBName.Name = "lblDBName";
			lblDBName.Size = new System.Drawing.Size(104, 21);
			lblDBName.TabIndex = 1;
			lblDBName.Text = "Database Name:";
			// 
			// lblUserId
			// 
			lblUserId.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblUserId.Location = new System.Drawing.Point(36, 140);
			lblUserId.Name = "lblUserId";
			lblUserId.Size = new System.Drawing.Size(104, 20);
			lblUserId.TabIndex = 2;
			lblUserId.Text = "User ID:";
			// 
			// lblPassword
			// 
			lblPassword.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblPassword.Location = new System.Drawing.Point(36, 189);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new System.Drawing.Size(104, 19);
			lblPassword.TabIndex = 3;
			lblPassword.Text = "Password:";
			// 
			// txtServerIP
			// 
			txtServerIP.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			txtServerIP.Location = new System.Drawing.Point(142, 40);
			txtServerIP.MaxLength = 15;
			txtServerIP.Name = "txtServerIP";
			txtServerIP.Size = new System.Drawing.Size(200, 21);
			txtServerIP.TabIndex = 1;
			txtServerIP.Text = "";
			txtServerIP.TextChanged += new System.EventHandler(this.txtServerIP_TextChanged);
			// 
			// txtDBName
			// 
			txtDBName.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			txtDBName.Location = new System.Drawing.Point(142, 88);
			txtDBName.MaxLength = 15;
			txtDBName.Name = "txtDBName";
			txtDBName.Size = new System.Drawing.Size(200, 21);
			txtDBName.TabIndex = 2;
			txtDBName.Text = "";
			// 
			// txtUserId
			// 
			txtUserId.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			txtUserId.Location = new System.Drawing.Point(142, 136);
			txtUserId.MaxLength = 10;
			txtUserId.Name = "txtUserId";
			txtUserId.Size = new System.Drawing.Size(200, 21);
			txtUserId.TabIndex = 3;
			txtUserId.Text = "";
			// 
			// txtPassword
			// 
			txtPassword.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			txtPassword.Location = new System.Drawing.Point(142, 184);
			txtPassword.MaxLength = 10;
			txtPassword.Name = "txtPassword";
			txtPassword.PasswordChar = '*';
			txtPassword.Size = new System.Drawing.Size(200, 21);
			txtPassword.TabIndex = 4;
			txtPassword.Text = "";
			// 
			// btnUpdate
			// 
			btnUpdate.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnUpdate.Location = new System.Drawing.Point(67, 232);
			btnUpdate.Name = "btnUpdate";
			btnUpdate.Size = new System.Drawing.Size(76, 24);
			btnUpdate.TabIndex = 5;
			btnUpdate.Text = "Submit";
			btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnCancel
			// 
			btnCancel.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnCancel.Location = new System.Drawing.Point(181, 232);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(76, 24);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "Close";
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmDatabaseConfig
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(384, 277);
			Controls.Add(btnCancel);
			Controls.Add(btnUpdate);
			Controls.Add(txtPassword);
			Controls.Add(txtUserId);
			Controls.Add(txtDBName);
			Controls.Add(txtServerIP);
			Controls.Add(lblPassword);
			Controls.Add(lblUserId);
			Controls.Add(lblDBName);
			Controls.Add(lblServerIP);
			this.Name = "frmDatabaseConfig";
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Closing += new System.ComponentModel.CancelEventHandler(frmDatabaseConfig_Closing);
			Load += new System.EventHandler(frmDatabaseConfig_Load);
			ResumeLayout(false);
		}
		#endregion

		private void frmDatabaseConfig_Load(object sender, System.EventArgs e)
		{
			// The logger must exist before FillDBConfigDetails runs, because that method's catch
			// block writes to it.
			objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);

			FillDBConfigDetails();
		}

		private void FillDBConfigDetails()
		{
		    try
			{
				// The file is found through Application.StartupPath, the folder of the executable,
				// rather than the current working directory.
				strFilePath = System.IO.Path.Combine(Application.StartupPath, "DBConfig.xml");
				dsDbConfig = new DataSet();
				dsDbConfig.ReadXml(strFilePath);
				// If the file has no rows, all four boxes stay blank and no error is shown.
				if (dsDbConfig != null && dsDbConfig.Tables.Count > 0 && dsDbConfig.Tables[0].Rows.Count > 0)
				{
					txtServerIP.Text = dsDbConfig.Tables[0].Rows[0]["PGWSERVER"].ToString();
					txtDBName.Text = dsDbConfig.Tables[0].Rows[0]["PGWDB"].ToString();
					txtUserId.Text = dsDbConfig.Tables[0].Rows[0]["PGWUserID"].ToString();
					txtPassword.Text = dsDbConfig.Tables[0].Rows[0]["PGWPWD"].ToString();
				}
			}
			catch(System.Exception ex)
			{
				// A read failure shows a generic message and logs the exception text; any boxes
				// already filled keep their values.
				System.Windows.Forms.MessageBox.Show("Error in generating View", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmDatabaseConfig", "FillDBConfigDetails", (ex.Message).ToString());
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				String sServer;
				String sDbName;
				String sUser;
				String sPassword;

			
				sServer = txtServerIP.Text.ToString();
				sDbName = txtDBName.Text.ToString();
				sUser = txtUserId.Text.ToString();
				sPassword = txtPassword.Text.ToString();

				// Each check shows its message and returns at the first failure, so nothing is
				// changed in the DataSet or on disk. For example, an empty server box stops here
				// before the IP format check runs.
				if(sServer.Length == 0)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Database IP", "PGAdmin");
					return;
				}
				if(Functions.IsValidIPAddress(sServer) == false)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Valid Database IP", "PGAdmin");
					return;
				}
				if(sDbName.Length == 0)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Database Name", "PGAdmin");
					return;
				}
				if(Functions.IsAlphanumericWithUnderScore(sDbName) == false)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Valid Database Name", "PGAdmin");
					return;
				}
				if(sUser.Length == 0)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter User ID", "PGAdmin");
					return;
				}
				if(Functions.IsAlphaNumeric(sUser) == false)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Valid User ID", "PGAdmin");
					return;
				}
				// The password is the only optional field: an empty string passes, and a non-empty
				// one must be alphanumeric.
				if(Functions.IsAlphaNumeric(sPassword) == false && sPassword.Length != 0)
				{
					System.Windows.Forms.MessageBox.Show("Please Enter Valid Password", "PGAdmin");
					return;
				}


				// This indexes the first row of the first table, which exists only when the load
				// found rows; otherwise the indexing throws and the catch below logs it.
				dsDbConfig.Tables[0].Rows[0]["PGWSERVER"] = txtServerIP.Text;
				dsDbConfig.Tables[0].Rows[0]["PGWDB"] = txtDBName.Text;
				dsDbConfig.Tables[0].Rows[0]["PGWUserID"] = txtUserId.Text;
				dsDbConfig.Tables[0].Rows[0]["PGWPWD"] = txtPassword.Text;

				// The connection string comes from GenericConfigManager, not from the values just
				// entered. If Open throws, WriteXml is skipped and the file stays unchanged.
				strConnstring = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
				cnDbConfig = new SqlConnection(strConnstring);
				cnDbConfig.Open();
				dsDbConfig.WriteXml(strFilePath);
			
				System.Windows.Forms.MessageBox.Show("Database Configuration updated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(System.Exception ex)
			{
				// Failures here show no message box; only the log records them, and focus returns
				// to the server IP box.
				objLogWriter.WriteLog("frmDatabaseConfig", "btnUpdate_Click", (ex.Message).ToString());
				txtServerIP.Focus();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Close raises the Closing event, whose handler below is empty.
				this.Close();
			}
			catch(System.Exception ex)
			{
				objLogWriter.WriteLog("frmDatabaseConfig", "btnCancel_Click", (ex.Message).ToString());
			}
		}

		private void frmDatabaseConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
		}

		private void txtServerIP_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
