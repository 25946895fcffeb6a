/*
 * Windows Forms dialog that collects a server address, database name, user ID and password and
 * checks each field. It proves the values work by opening a SQL Server connection with them, then
 * stores them with the stored procedure stp_InsertOCconnectiondetails, using the command and
 * connection held by a frmMain instance. The Load handler creates the log writer that the Load and
 * click handlers' catch blocks write to. Clear empties the four fields, and both the Close button
 * and the Escape key close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmOdinConnectSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the Load handler. The catch blocks in the Load and click handlers write their
		/// errors to it.
		/// </summary>
		private LogWriter objLogWriter;
		private System.Windows.Forms.Label lblOCIp;
		private System.Windows.Forms.TextBox txtOcip;
		private System.Windows.Forms.Label lblOCDb;
		private System.Windows.Forms.TextBox txtOcdb;
		private System.Windows.Forms.TextBox txtOcuid;
		private System.Windows.Forms.TextBox txtOcpwd;
		private System.Windows.Forms.Button btnSubmit;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnExit;
		private System.Data.DataSet dsUserdownloding;
		private Label lblOCUid;
		private Label lblOCPwd;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// A new frmMain is built along with this form. btnSubmit_Click borrows its cmdPGAdmin and
        /// connPGAdmin to run the insert.
        /// </summary>
        frmMain Main = new frmMain();
        /// <summary>
        /// Filled from GenericConfigManager.PG_CONN_STRING when the form loads.
        /// </summary>
        string strConnstring = "";

		public frmOdinConnectSettings()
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
				if (components != null) 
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
			this.txtOcip = new System.Windows.Forms.TextBox();
			this.lblOCIp = new System.Windows.Forms.Label();
			this.lblOCDb = new System.Windows.Forms.Label();
			this.txtOcdb = new System.Windows.Forms.TextBox();
			this.lblOCUid = new System.Windows.Forms.Label();
			this.lblOCPwd = new System.Windows.Forms.Label();
			this.txtOcuid = new System.Windows.Forms.TextBox();
			this.txtOcpwd = new System.Windows.Forms.TextBox();
			this.btnSubmit = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtOcip
			// 
			this.txtOcip.Location = new System.Drawing.Point(151, 24);
			this.txtOcip.MaxLength = 15;
			this.txtOcip.Name = "txtOcip";
			this.txtOcip.Size = new System.Drawing.Size(176, 21);
			this.txtOcip.TabIndex = 0;
			// 
			// lblOCIp
			// 
			this.lblOCIp.Location = new System.Drawing.Point(34, 27);
			this.lblOCIp.Name = "lblOCIp";
			this.lblOCIp.Size = new System.Drawing.Size(100, 24);
			this.lblOCIp.TabIndex = 1;
			this.lblOCIp.Text = "OdinConnect IP:";
			// 
			// lblOCDb
			// 
			this.lblOCDb.Location = new System.Drawing.Point(34, 78);
			this.lblOCDb.Name = "lblOCDb";
			this.lblOCDb.Size = new System.Drawing.Size(104, 23);
			this.lblOCDb.TabIndex = 2;
			this.lblOCDb.Text = "Database Name :";
			// 
			// txtOcdb
			// 
			this.txtOcdb.Location = new System.Drawing.Point(151, 74);
			this.txtOcdb.Name = "txtOcdb";
			this.txtOcdb.Size = new System.Drawing.Size(176, 21);
			this.txtOcdb.TabIndex = 1;
			// 
			// lblOCUid
			// 
			this.lblOCUid.Location = new System.Drawing.Point(34, 129);
			this.lblOCUid.Name = "lblOCUid";
			this.lblOCUid.Size = new System.Drawing.Size(100, 23);
			this.lblOCUid.TabIndex = 4;
			this.lblOCUid.Text = "User ID :";
			// 
			// lblOCPwd
			// 
			this.lblOCPwd.Location = new System.Drawing.Point(34, 179);
			this.lblOCPwd.Name = "lblOCPwd";
			this.lblOCPwd.Size = new System.Drawing.Size(100, 23);
			this.lblOCPwd.TabIndex = 5;
			this.lblOCPwd.Text = "Password:";
			// 
			// txtOcuid
			// 
			this.txtOcuid.Location = new System.Drawing.Point(151, 124);
			this.txtOcuid.Name = "txtOcuid";
			this.txtOcuid.Size = new System.Drawing.Size(176, 21);
			this.txtOcuid.TabIndex = 2;
			// 
			// txtOcpwd
			// 
			this.txtOcpwd.Location = new System.Drawing.Point(151, 174);
			this.txtOcpwd.Name = "txtOcpwd";
			this.txtOcpwd.PasswordChar = '*';
			this.txtOcpwd.Size = new System.Drawing.Size(176, 21);
			this.txtOcpwd.TabIndex = 3;
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new System.Drawing.Point(38, 227);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(76, 24);
			this.btnSubmit.TabIndex = 4;
			this.btnSubmit.Tag = "";
			this.btnSubmit.Text = "&Submit";
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(142, 227);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(76, 24);
			this.btnClear.TabIndex = 5;
			this.btnClear.Text = "Clea&r";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(247, 227);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(76, 24);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "&Close";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmOdinConnectSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(360, 277);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSubmit);
			this.Controls.Add(this.txtOcpwd);
			this.Controls.Add(this.txtOcuid);
			this.Controls.Add(this.txtOcdb);
			this.Controls.Add(this.txtOcip);
			this.Controls.Add(this.lblOCPwd);
			this.Controls.Add(this.lblOCUid);
			this.Controls.Add(this.lblOCDb);
			this.Controls.Add(this.lblOCIp);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmOdinConnectSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Odin Connect Details";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOdinConnectSettings_KeyPress);
			this.Load += new System.EventHandler(this.frmOdinConnectSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the log writer from the configured log path and caches the configured connection
		/// string.
		/// </summary>
		private void frmOdinConnectSettings_Load(object sender, System.EventArgs e)
        {
			try
			{
				objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                strConnstring = GenericConfigManager.PG_CONN_STRING;
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("OdinConnectSettings", "frmOdinConnectSettings_Load", ex.Message.ToString());
			}
        }

		/// <summary>
		/// Empties all four fields and puts focus back on the IP box, so entry restarts at the
		/// first field in tab order.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
                txtOcip.Text = "";
                txtOcdb.Text = "";
				txtOcuid.Text = "";
				txtOcpwd.Text = "";
                txtOcip.Focus();
            }
			catch(Exception ex)
			{
				objLogWriter.WriteLog("OdinConnectSettings", "btnClear_Click", ex.Message.ToString());
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{	
			try
			{
				Close();
			}
			catch(Exception ex)
			{
				objLogWriter.WriteLog("OdinConnectSettings", "btnExit_Click", ex.Message.ToString());
			}
		}

        /// <summary>
        /// Validates the fields, then test-opens a connection with them, then stores them. A
        /// failure at any stage stops the later stages.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                string  strOcip = txtOcip.Text.ToString(), strOcdb = txtOcdb.Text.ToString(), strOcuid = txtOcuid.Text.ToString(), strOcpwd = txtOcpwd.Text.ToString();
                // Checks run in field order and stop at the first failure, focusing that field.
                // For example, a valid IP with an empty database name shows the database message
                // and focuses txtOcdb.
                if(strOcip.Length == 0)
                {
                    MessageBox.Show("Please enter OdinConnect IP", "PGAdmin");
                    txtOcip.Focus();
                    return;
                }
                if(!Functions.IsValidIPAddress(strOcip))
                {
                    MessageBox.Show("Please enter valid OdinConnect IP", "PGAdmin");
                    txtOcip.Focus();
                    return;
                }
                if(strOcdb.Length == 0)
                {
                    MessageBox.Show("Please enter Database Name", "PGAdmin");
                    txtOcdb.Focus();
                    return;
                }
                if(!Functions.IsAlphanumericWithUnderScore(strOcdb))
                {
                    MessageBox.Show("Please enter valid Database Name", "PGAdmin");
                    txtOcdb.Focus();
                    return;
                }
                if(strOcuid.Length == 0)
                {
                    MessageBox.Show("Please enter User ID", "PGAdmin");
                    txtOcuid.Focus();
                    return;
                }
                if(!Functions.IsAlphaNumeric(strOcuid))
                {
                    MessageBox.Show("Please enter valid User ID", "PGAdmin");
                    txtOcuid.Focus();
                    return;
                }
                // The password is optional. An empty password passes, and a non-empty one must be
                // alphanumeric.
                if(!Functions.IsAlphaNumeric(strOcpwd) && strOcpwd.Length !=0)
                {
                    MessageBox.Show("Please enter valid  Password ", "PGAdmin");
                    txtOcpwd.Focus();
                    return;
                }

                string strSQL = "";
                // Opening and disposing this connection tests whether the server accepts the
                // trimmed values. If it fails, the exception goes to the outer catch and nothing
                // is stored. The stored parameters below use the untrimmed text.
                using (SqlConnection conn = new SqlConnection("data source=" + txtOcip.Text.Trim() + ";initial catalog=" + txtOcdb.Text.Trim() + ";persist security info=False;user id=" + txtOcuid.Text.Trim() + ";pwd=" + txtOcpwd.Text.Trim() + ";packet size=4096"))
                {
                    conn.Open();
                }
                strSQL = "Exec stp_InsertOCconnectiondetails @OcIp, @OcDb, @OcUid, @OcPwd";
                // The shared connection is opened here and closed in the finally block, so it is
                // closed even when the procedure call throws.
                Main.cmdPGAdmin.Connection = Main.connPGAdmin;
                Main.cmdPGAdmin.Connection.Open();
                try
                {
                Main.cmdPGAdmin.CommandText = strSQL;
                // The command object is shared with frmMain, so it is cleared first and only these
                // four parameters are sent.
                Main.cmdPGAdmin.Parameters.Clear();
                Main.cmdPGAdmin.Parameters.AddWithValue("@OcIp", txtOcip.Text);
                Main.cmdPGAdmin.Parameters.AddWithValue("@OcDb", txtOcdb.Text);
                Main.cmdPGAdmin.Parameters.AddWithValue("@OcUid", txtOcuid.Text);
                Main.cmdPGAdmin.Parameters.AddWithValue("@OcPwd", txtOcpwd.Text);
                Main.cmdPGAdmin.ExecuteNonQuery();
                }
                finally
                {
                Main.cmdPGAdmin.Connection.Close();
                }
                // Reached only when both the test connection and the procedure call succeeded.
                MessageBox.Show("OdinConnect details successfully inserted", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                // Errors from validation helpers, the test connection, opening the shared
                // connection or the procedure call are logged and also shown to the user.
                objLogWriter.WriteLog("OdinConnectSettings", "btnSubmit_Click", ex.Message.ToString());
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmOdinConnectSettings_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape even while a text
            // box has focus and closes just as the Close button does.
            if (e.KeyChar == ((char)Keys.Escape))
            {
                Close();
            }
        }
    }
}
