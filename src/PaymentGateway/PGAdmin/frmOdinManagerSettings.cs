/*
 * Gives an admin window that lists manager connection settings from the PG database in an editable
 * grid, and lets the user insert, update or delete them and view a row's passwords. On load the
 * form builds a 24-column DataTable, fills it from stp_GetAllManagerDetails with the passwords
 * masked, binds it to the DataGrid and applies a matching table style. Rows are picked with the
 * DELETE checkbox column. Submit compares the stored row count with the grid's row count, then
 * either updates the first checked row or inserts the first row past the stored count, after
 * ValidateRowData checks it. Passwords are typed into separate text boxes, which the Password
 * button fills, and are encrypted with Functions.Encrypting before they are sent. All database
 * calls go through one frmMain instance's connection, command and adapter, with values bound as @p
 * parameters.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using eBuzzBL;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmOdinManagerSettings : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// A fresh frmMain instance whose connPGAdmin, cmdPGAdmin and daPGAdmin members carry every
		/// database call in this form. cmdPGAdmin is one shared command object, so each use resets
		/// its text and parameters.
		/// </summary>
		private frmMain Main = new frmMain();
		/// <summary>
		/// Backing table for the grid, named "ManagerDetails". Its 24 columns are addressed by
		/// index everywhere: 0 is the DELETE checkbox, 1 the manager IP, 5 and 6 the masked
		/// passwords, and 7 to 23 the remaining settings.
		/// </summary>
		DataTable dtMangerDetails = null;
		/// <summary>
		/// Scratch row used only while LoadManagerDetails copies one database row into
		/// dtMangerDetails.
		/// </summary>
		DataRow drManagerDetails = null;
		/// <summary>
		/// Replaced by a new DataSet on every LoadManagerDetails call. Tables[0] holds the raw
		/// result of stp_GetAllManagerDetails.
		/// </summary>
		DataSet dsManagerDetails = null;				
		/// <summary>
		/// Created in the Load handler, and used by every catch block to record the method name and
		/// exception message.
		/// </summary>
		LogWriter objLogWriter = null;
		private System.Windows.Forms.DataGrid dgManagerView;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnPassword;
		private System.Windows.Forms.TextBox txtMangerId;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblManagerId;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblview;
		private System.Windows.Forms.GroupBox grpPassword;
		private System.Windows.Forms.Button btnRefresh;
		/// <summary>
		/// The grid, the table and the log writer are all set up later in the Load event, not here.
		/// </summary>
		public frmOdinManagerSettings()
		{
			
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer component container when called with disposing true, then lets the
		/// base Form release its own resources.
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
			this.dgManagerView = new System.Windows.Forms.DataGrid();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.txtMangerId = new System.Windows.Forms.TextBox();
			this.txtNewPassword = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnPassword = new System.Windows.Forms.Button();
			this.lblManagerId = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.lblview = new System.Windows.Forms.Label();
			this.grpPassword = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.dgManagerView)).BeginInit();
			this.grpPassword.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgManagerView
			// 
			this.dgManagerView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgManagerView.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
			this.dgManagerView.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.dgManagerView.CaptionText = "PG Service Details Used For Limits Updation";
			this.dgManagerView.DataMember = "";
			this.dgManagerView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgManagerView.Location = new System.Drawing.Point(8, 13);
			this.dgManagerView.Name = "dgManagerView";
			this.dgManagerView.Size = new System.Drawing.Size(664, 160);
			this.dgManagerView.TabIndex = 0;
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(120, 118);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(76, 24);
			this.btnUpdate.TabIndex = 1;
			this.btnUpdate.Text = "&Submit";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(583, 221);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(205, 221);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(394, 221);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.TabIndex = 3;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// txtMangerId
			// 
			this.txtMangerId.Location = new System.Drawing.Point(144, 16);
			this.txtMangerId.Name = "txtMangerId";
			this.txtMangerId.Size = new System.Drawing.Size(136, 21);
			this.txtMangerId.TabIndex = 5;
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(144, 84);
			this.txtNewPassword.MaxLength = 8;
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(136, 21);
			this.txtNewPassword.TabIndex = 6;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(144, 50);
			this.txtPassword.MaxLength = 8;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(136, 21);
			this.txtPassword.TabIndex = 7;
			// 
			// btnPassword
			// 
			this.btnPassword.Location = new System.Drawing.Point(9, 221);
			this.btnPassword.Name = "btnPassword";
			this.btnPassword.Size = new System.Drawing.Size(76, 24);
			this.btnPassword.TabIndex = 8;
			this.btnPassword.Text = "&Password";
			this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
			// 
			// lblManagerId
			// 
			this.lblManagerId.Location = new System.Drawing.Point(8, 20);
			this.lblManagerId.Name = "lblManagerId";
			this.lblManagerId.Size = new System.Drawing.Size(100, 23);
			this.lblManagerId.TabIndex = 9;
			this.lblManagerId.Text = "ManagerId";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 55);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(100, 23);
			this.lblPassword.TabIndex = 10;
			this.lblPassword.Text = "Password";
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.Location = new System.Drawing.Point(8, 87);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(100, 23);
			this.lblNewPassword.TabIndex = 11;
			this.lblNewPassword.Text = "New Password";
			// 
			// lblview
			// 
			this.lblview.Location = new System.Drawing.Point(8, 184);
			this.lblview.Name = "lblview";
			this.lblview.Size = new System.Drawing.Size(624, 23);
			this.lblview.TabIndex = 12;
			this.lblview.Text = "For Submiting or Modifying Password Please Select One Row and Click on Password b" +
				"utton  ";
			// 
			// grpPassword
			// 
			this.grpPassword.Controls.Add(this.lblManagerId);
			this.grpPassword.Controls.Add(this.lblPassword);
			this.grpPassword.Controls.Add(this.lblNewPassword);
			this.grpPassword.Controls.Add(this.txtNewPassword);
			this.grpPassword.Controls.Add(this.btnUpdate);
			this.grpPassword.Controls.Add(this.txtMangerId);
			this.grpPassword.Controls.Add(this.txtPassword);
			this.grpPassword.Location = new System.Drawing.Point(160, 250);
			this.grpPassword.Name = "grpPassword";
			this.grpPassword.Size = new System.Drawing.Size(296, 150);
			this.grpPassword.TabIndex = 13;
			this.grpPassword.TabStop = false;
			// 
			// frmOdinManagerSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(680, 405);
			this.Controls.Add(this.grpPassword);
			this.Controls.Add(this.lblview);
			this.Controls.Add(this.btnPassword);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgManagerView);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.Name = "frmOdinManagerSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "OdinManager Details";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOdinManagerSettings_KeyPress);
			this.Load += new System.EventHandler(this.frmOdinManagerSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgManagerView)).EndInit();
			this.grpPassword.ResumeLayout(false);
			this.grpPassword.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the grid's table style: one checkbox column followed by text columns, in the same
		/// order as dtMangerDetails. The MaxLength values limit what can be typed into each cell.
		/// </summary>
		private void AddCustomDataTableStyle() 
		{
			try
			{
				DataGridTableStyle ts1 = new DataGridTableStyle();
				// Must equal the DataTable name set in the Load handler, or the DataGrid ignores
				// this style and shows default columns.
				ts1.MappingName = "ManagerDetails";

				// The checkbox column bound to the bool DELETE column. The insert, update, delete
				// and password actions all read it to find the chosen row.
				DataGridColumnStyle boolCol = new DataGridBoolColumn();
				boolCol.MappingName = "DELETE";
				boolCol.HeaderText = "DELETE";
				boolCol.NullText = "";
				boolCol.Width = 50;					
				ts1.GridColumnStyles.Add(boolCol);	
		
				DataGridTextBoxColumn TxtBoxCol = new DataGridTextBoxColumn();
				// Each column's MappingName must match a column name added in the Load handler.
				// The header text is only what the user sees.
				TxtBoxCol.TextBox.MaxLength = 50;
				TxtBoxCol.MappingName = "MANAGER IP";
				TxtBoxCol.HeaderText = "MANAGER IP";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 90;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	
		
				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 15;
				TxtBoxCol.MappingName = "MAPPED MANAGER IP";
				TxtBoxCol.HeaderText = "MAPPED MANAGER IP";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 130;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "PORT";
				TxtBoxCol.HeaderText = "PORT";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 50;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "DEALER ID";
				TxtBoxCol.HeaderText = "DEALER ID";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 75;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 8;
				// Both password columns show '*' and are read-only. Passwords are changed only
				// through the text boxes below the grid.
				TxtBoxCol.MappingName = "PASSWORD";
				TxtBoxCol.HeaderText = "PASSWORD";
				TxtBoxCol.NullText = "";
				TxtBoxCol.TextBox.PasswordChar = '*';
				TxtBoxCol.Width = 75;	
				TxtBoxCol.ReadOnly = true;
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.MappingName = "NEW PASSWORD";
				TxtBoxCol.HeaderText = "NEW PASSWORD";
				TxtBoxCol.TextBox.MaxLength = 8;
				TxtBoxCol.TextBox.PasswordChar = '*';
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 105;
				TxtBoxCol.ReadOnly = true;
				ts1.GridColumnStyles.Add(TxtBoxCol);

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 1;
				TxtBoxCol.MappingName = "PASSWORD CHANGE FLAG";
				TxtBoxCol.HeaderText = "PASSWORD CHANGE FLAG";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 155;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 20;
				TxtBoxCol.MappingName = "READ QUEUE PATH";
				TxtBoxCol.HeaderText = "READ QUEUE PATH";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 115;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 20;
				TxtBoxCol.MappingName = "ERROR LOG PATH";
				TxtBoxCol.HeaderText = "ERROR LOG PATH";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 110;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	
				
				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 20;
				TxtBoxCol.MappingName = "ERROR LOG INITIALS";
				TxtBoxCol.HeaderText = "ERROR LOG INITIALS";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 130;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 20;
				TxtBoxCol.MappingName = "MESSAGE LOG PATH";
				TxtBoxCol.HeaderText = "MESSAGE LOG PATH";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 20;
				TxtBoxCol.MappingName = "MESSAGE LOG INITIALS";
				TxtBoxCol.HeaderText = "MESSAGE LOG INITIALS";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 143;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "RECONNECT ATTEMPT";
				TxtBoxCol.HeaderText = "RECONNECT ATTEMPT";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 140;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	
				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "RECONNECT DELAY";
				TxtBoxCol.HeaderText = "RECONNECT DELAY";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "KEEP ALIVE DELAY";
				TxtBoxCol.HeaderText = "KEEP ALIVE DELAY";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "USER TYPE";
				TxtBoxCol.HeaderText = "USER TYPE";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 90;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "MESSAGE CODE";
				TxtBoxCol.HeaderText = "MESSAGE CODE";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 100;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "KEEP ALIVE";
				TxtBoxCol.HeaderText = "KEEP ALIVE";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 100;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 10;
				TxtBoxCol.MappingName = "PGMESSAGE CODE";
				TxtBoxCol.HeaderText = "PGMESSAGE CODE";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 15;
				TxtBoxCol.MappingName = "VERSION";
				TxtBoxCol.HeaderText = "VERSION";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 70;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 3;
				TxtBoxCol.MappingName = "ACTIVE";
				TxtBoxCol.HeaderText = "ACTIVE";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 60;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 5;
				TxtBoxCol.MappingName = "ENCRYPTION KEY1";
				TxtBoxCol.HeaderText = "ENCRYPTION KEY1";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				TxtBoxCol = new DataGridTextBoxColumn();
				TxtBoxCol.TextBox.MaxLength = 5;
				TxtBoxCol.MappingName = "ENCRYPTION KEY3";
				TxtBoxCol.HeaderText = "ENCRYPTION KEY3";
				TxtBoxCol.NullText = "";
				TxtBoxCol.Width = 120;	
				ts1.GridColumnStyles.Add(TxtBoxCol);	

				// The style takes effect once it is in TableStyles, because its MappingName
				// matches the bound table's name.
				dgManagerView.TableStyles.Add(ts1);
			}
			catch (Exception Ex)
			{
				// Any failure while building the style is logged and otherwise ignored, so the
				// grid keeps its default layout.
				objLogWriter.WriteLog("frmOdinManagerSettings","AddCustomDataTableStyle",Ex.Message.ToString());
			}
		}

	
		/// <summary>
		/// Setup order matters here. The table's columns must exist before LoadManagerDetails adds
		/// rows to it, and dsManagerDetails exists only after that call creates it. The style is
		/// added last.
		/// </summary>
		private void frmOdinManagerSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The log writer is assigned first, so that the catch blocks in the methods called
				// below have a writer to log to.
				objLogWriter  = new LogWriter(PGConfigManager.PG_PGLog);
				String sConnectionString = GenericConfigManager.PG_CONN_STRING;
				// The table name "ManagerDetails" is the key that links it to the
				// DataGridTableStyle built in AddCustomDataTableStyle.
				dtMangerDetails = new DataTable("ManagerDetails");
				// Only DELETE is typed bool, so it renders as a checkbox. Every other column is a
				// string, even numeric ones such as PORT, and is checked as text in
				// ValidateRowData.
				dtMangerDetails.Columns.Add(new DataColumn("DELETE", typeof(bool)));
				dtMangerDetails.Columns.Add(new DataColumn("MANAGER IP", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("MAPPED MANAGER IP", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("PORT", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("DEALER ID", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("PASSWORD", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("NEW PASSWORD", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("PASSWORD CHANGE FLAG", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("READ QUEUE PATH", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("ERROR LOG PATH", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("ERROR LOG INITIALS", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("MESSAGE LOG PATH", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("MESSAGE LOG INITIALS", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("RECONNECT ATTEMPT", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("RECONNECT DELAY", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("KEEP ALIVE DELAY", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("USER TYPE", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("MESSAGE CODE", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("KEEP ALIVE", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("PGMESSAGE CODE", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("VERSION", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("ACTIVE", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("ENCRYPTION KEY1", typeof(string)));
				dtMangerDetails.Columns.Add(new DataColumn("ENCRYPTION KEY3", typeof(string)));				
						
				// Fills dtMangerDetails, binds it to the grid, and leaves dsManagerDetails
				// pointing at a new DataSet.
				LoadManagerDetails();
				// Adds the grid table to the DataSet that LoadManagerDetails just created, next to
				// the raw query result in Tables[0].
				dsManagerDetails.Tables.Add(dtMangerDetails);					
	
				AddCustomDataTableStyle();
				
				// The password panel stays disabled until the Password button loads a selected
				// row's passwords into it.
				lblManagerId.Enabled = false;
				txtMangerId.Enabled = false;
				lblPassword.Enabled = false;
				txtPassword.Enabled = false;
				lblNewPassword.Enabled = false;
				txtNewPassword.Enabled = false;
			}
			catch(Exception Ex)
			{
				objLogWriter.WriteLog("frmOdinManagerSettings","frmOdinManagerSettings_Load",Ex.Message.ToString());
			}
		}

		private string AddParameters(IDbCommand cmdQuery, object[] objValues)
		{
			string sParamList = "";
			// Clearing is required because the same command or adapter command is reused, and
			// leftover parameters from an earlier call would otherwise still be sent.
			cmdQuery.Parameters.Clear();
			for (int k = 0; k < objValues.Length; k++)
			{
				IDbDataParameter objParam = cmdQuery.CreateParameter();
				objParam.ParameterName = "@p" + k;
				// Every value is sent as a string, so the stored procedures receive text even for
				// checkbox or numeric columns. Convert.ToString turns a null value into an empty
				// string.
				objParam.Value = Convert.ToString(objValues[k]);
				cmdQuery.Parameters.Add(objParam);
				// Adds a comma only before the second and later names, so the list has no leading
				// or trailing comma.
				sParamList += (k == 0 ? "" : ",") + objParam.ParameterName;
			}
			return sParamList;
		}

		/// <summary>
		/// Handles Submit. It first reads the stored row count, then compares it with the grid's
		/// row count. An equal count means the first checked row is updated; a different count
		/// means the row at the stored count's index is inserted. It ends by clearing the password
		/// boxes and reloading the grid.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				int iRetvalue = 0;
				int irowCnt = 0;
				object objValue = null;

				// Returns a single scalar: the number of manager rows currently stored in the
				// database.
				string sRecordCount = "exec stp_GetManagerDetailsCount";
				Main.cmdPGAdmin.Connection = Main.connPGAdmin;
				// Each command opens the shared connection and closes it in finally, so the
				// connection is not left open when ExecuteScalar or ExecuteNonQuery throws.
				Main.cmdPGAdmin.Connection.Open();
				try
				{
					Main.cmdPGAdmin.CommandText = sRecordCount;
					objValue = Main.cmdPGAdmin.ExecuteScalar();
				}
				finally
				{
					Main.cmdPGAdmin.Connection.Close();
				}

				if (iRetvalue == 0) 
				{
					// A null scalar makes ToString throw. That ends in the outer catch, which
					// shows and logs the error.
					irowCnt = Convert.ToInt32(objValue.ToString());	

					// Counts that match are treated as an edit of loaded rows. For example, with 5
					// stored rows and 5 grid rows, the checked row is updated. If the user has
					// added a sixth row in the grid, the else branch inserts grid row 5.
					if (irowCnt == dtMangerDetails.Rows.Count)
					{
						string sQuery = "";
						string sEncrptPsd = "";

						// IsRowSelected returns "" for an empty table, so only "N" (rows present,
						// none checked) stops here.
						if (IsRowSelected() == "N")
						{
							MessageBox.Show("Please Select a Row For Inserting  by Using The CheckBox","PGAdmin");
							return;
						}
		
						for (int i=0;i<dtMangerDetails.Rows.Count;i++)
						{
							// Reads the DELETE checkbox through its string form. Only the first
							// checked row is processed, because of the break after the update.
							if (Convert.ToBoolean(dtMangerDetails.Rows[i][0].ToString()))
							{								
								// Existing row: a failed check has already shown its own message
								// box, so the handler just returns.
								if (!ValidateRowData(i,false)) 
									return;
								//To handle updation request of manager ip
								string sOldDtl="Exec stp_GetAllManagerDetails";
								// Reloads the stored rows so that row i's manager IP can be
								// compared with the database row at the same index. This relies on
								// the grid keeping the order returned by stp_GetAllManagerDetails.
								DataSet dsOld=new DataSet();
								Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sOldDtl, Main.connPGAdmin);
								Main.daPGAdmin.Fill(dsOld);
								Main.daPGAdmin.Dispose();
								string sPassword= txtPassword.Text.Trim();
								sEncrptPsd = Functions.Encrypting(sPassword);
								// With an empty Password box, the stored encrypted password from
								// stp_GetPasswordDetails is sent back unchanged instead of an
								// encryption of the empty text. If no stored row exists, the
								// submit stops.
								if(sPassword == "")
								{
									string sManager =dtMangerDetails.Rows[i].ItemArray[1].ToString().Trim();  
									string sManagerQuery = "Exec stp_GetPasswordDetails @p0";							
									DataSet dsgetpwd = new DataSet();
									Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sManagerQuery, Main.connPGAdmin);
									AddParameters(Main.daPGAdmin.SelectCommand, new object[] { sManager });
									Main.daPGAdmin.Fill(dsgetpwd);
									Main.daPGAdmin.Dispose();
									if(dsgetpwd.Tables[0].Rows.Count <= 0)
									{
										MessageBox.Show("Please enter Password ","PGAdmin");
										return;
									}
									sEncrptPsd = dsgetpwd.Tables[0].Rows[0]["sPassword"].ToString();	
									string sGetdecrptPsd = Functions.Decrypting(sEncrptPsd);
								}
								// The new password is always taken from the New Password text box
								// and encrypted, whether or not it is empty.
								string sNewPassEncrpt = Functions.Encrypting(txtNewPassword.Text);
							
								//To handle updation request of manager ip
								if(dtMangerDetails.Rows[i].ItemArray[1].ToString()!=dsOld.Tables[0].Rows[i]["sManagerIp"].ToString())
								{
									// The manager IP works as the row's key for updates, so an
									// edited IP in column 1 is refused rather than sent to the
									// update procedure.
									MessageBox.Show("ManagerIp cannot be modified,To add other entry please delete the previous one ","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Stop);
									return;
								}

								// Sends 23 values as @p0 to @p22: grid columns 1 to 4, then the
								// encrypted current and new passwords in place of the masked
								// columns 5 and 6, then grid columns 7 to 23.
								sQuery = "Exec stp_GetUpdatedManagerDetails " + AddParameters(Main.cmdPGAdmin, new object[] { dtMangerDetails.Rows[i].ItemArray[1] 
									, dtMangerDetails.Rows[i].ItemArray[2], dtMangerDetails.Rows[i].ItemArray[3]
									, dtMangerDetails.Rows[i].ItemArray[4], sEncrptPsd, sNewPassEncrpt
									, dtMangerDetails.Rows[i].ItemArray[7], dtMangerDetails.Rows[i].ItemArray[8]
									, dtMangerDetails.Rows[i].ItemArray[9], dtMangerDetails.Rows[i].ItemArray[10]
									, dtMangerDetails.Rows[i].ItemArray[11], dtMangerDetails.Rows[i].ItemArray[12]
									, dtMangerDetails.Rows[i].ItemArray[13], dtMangerDetails.Rows[i].ItemArray[14]
									, dtMangerDetails.Rows[i].ItemArray[15], dtMangerDetails.Rows[i].ItemArray[16]
									, dtMangerDetails.Rows[i].ItemArray[17], dtMangerDetails.Rows[i].ItemArray[18]
									, dtMangerDetails.Rows[i].ItemArray[19], dtMangerDetails.Rows[i].ItemArray[20]
									, dtMangerDetails.Rows[i].ItemArray[21], dtMangerDetails.Rows[i].ItemArray[22]
									, dtMangerDetails.Rows[i].ItemArray[23] });
								Main.cmdPGAdmin.Connection =  Main.connPGAdmin;
								Main.cmdPGAdmin.Connection.Open();
								try
								{
									Main.cmdPGAdmin.CommandText = sQuery;
									Main.cmdPGAdmin.ExecuteNonQuery();
								}
								finally
								{
									Main.cmdPGAdmin.Connection.Close();
								}
								MessageBox.Show("Manager Details Inserted Successfully","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Information);
								// Stops after the first checked row, so each Submit updates at
								// most one row.
								break;
							}
						}
					}
					else
					{
						// Rows at or after the stored count are treated as new. The loop starts at
						// that index and breaks after one insert, so only the first new row is
						// sent per click. The checkbox is not consulted for which row is inserted.
						int irowCount =  irowCnt;
						string sQuery = "";
						string sEncrptPsd = "";

						if (IsRowSelected() == "N")
						{
							MessageBox.Show("Please select a row for Inserting ","PGAdmin");
							return;
						}

						for ( int i =  irowCount ; i < dtMangerDetails.Rows.Count;i++)
						{
							// For a new row, the new password is checked from the text box, as
							// the grid cell holds only a mask.
							if (!ValidateRowData(i,true)) 
								return;

							// Same password rule as the update branch: a typed password is
							// encrypted, and an empty box falls back to the stored encrypted value
							// for this manager IP.
							string sPassword= txtPassword.Text.Trim();
							sEncrptPsd = Functions.Encrypting(sPassword);
							if(sPassword == "")
							{
								string sManager =dtMangerDetails.Rows[i].ItemArray[1].ToString().Trim();  
								string sManagerQuery = "Exec stp_GetPasswordDetails @p0";				
								DataSet dsgetpwd = new DataSet();
								Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sManagerQuery, Main.connPGAdmin);
								AddParameters(Main.daPGAdmin.SelectCommand, new object[] { sManager });
								Main.daPGAdmin.Fill(dsgetpwd);
								Main.daPGAdmin.Dispose();
								if(dsgetpwd.Tables[0].Rows.Count <= 0)
								{
									MessageBox.Show("Please enter Password ","PGAdmin");
									return;
								}
								sEncrptPsd = dsgetpwd.Tables[0].Rows[0]["sPassword"].ToString();	
								string sGetdecrptPsd = Functions.Decrypting(sEncrptPsd);
							}
							string sNewPassEncrpt = Functions.Encrypting(txtNewPassword.Text);
							// Uses the same 23-parameter layout as the update call, so both
							// procedures get the values in the same order.
							sQuery = "Exec stp_InsertManagerDetails " + AddParameters(Main.cmdPGAdmin, new object[] { dtMangerDetails.Rows[i].ItemArray[1] 
								, dtMangerDetails.Rows[i].ItemArray[2], dtMangerDetails.Rows[i].ItemArray[3]
								, dtMangerDetails.Rows[i].ItemArray[4], sEncrptPsd, sNewPassEncrpt
								, dtMangerDetails.Rows[i].ItemArray[7], dtMangerDetails.Rows[i].ItemArray[8]
								, dtMangerDetails.Rows[i].ItemArray[9], dtMangerDetails.Rows[i].ItemArray[10]
								, dtMangerDetails.Rows[i].ItemArray[11], dtMangerDetails.Rows[i].ItemArray[12]
								, dtMangerDetails.Rows[i].ItemArray[13], dtMangerDetails.Rows[i].ItemArray[14]
								, dtMangerDetails.Rows[i].ItemArray[15], dtMangerDetails.Rows[i].ItemArray[16]
								, dtMangerDetails.Rows[i].ItemArray[17], dtMangerDetails.Rows[i].ItemArray[18]
								, dtMangerDetails.Rows[i].ItemArray[19], dtMangerDetails.Rows[i].ItemArray[20]
								, dtMangerDetails.Rows[i].ItemArray[21], dtMangerDetails.Rows[i].ItemArray[22]
								, dtMangerDetails.Rows[i].ItemArray[23] });

							Main.cmdPGAdmin.Connection =  Main.connPGAdmin;
							Main.cmdPGAdmin.Connection.Open();
							try
							{
								Main.cmdPGAdmin.CommandText = sQuery;
								Main.cmdPGAdmin.ExecuteNonQuery();
							}
							finally
							{
								Main.cmdPGAdmin.Connection.Close();
							}
							MessageBox.Show("Manager Details inserted successfully","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Information);
							break;
						}
					}

					// Runs after either branch unless it returned early. It disables and empties
					// the password panel, except the manager ID box's enabled state, then reloads
					// the grid from the database.
					lblManagerId.Enabled = false;
					lblPassword.Enabled = false;
					txtMangerId.Text = "";
					txtPassword.Enabled = false;
					lblNewPassword.Enabled = false;
					txtPassword.Text = "";
					txtNewPassword.Enabled = false;
					txtNewPassword.Text = "";
					RefreshManagerDetails();
				}
				else
				{
					MessageBox.Show("Error In Updating Table","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			catch (Exception Ex)
			{
				// Any exception, including a failed count conversion or a database error, is shown
				// to the user and logged. The grid is then not reloaded.
				MessageBox.Show(Ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmOdinManagerSettings","btnUpdate_Click",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// Checks one grid row column by column, in index order, and stops at the first failure
		/// after showing a message naming that field. Column 0 and any index without a case pass
		/// through. An exception is logged and counts as a failed check.
		/// </summary>
		private bool ValidateRowData(int i,bool NewOrExistingRow) // true = new row, false = existing row
		{
			try
			{
				string sSQL = "";
				for(int j=0;j<dtMangerDetails.Columns.Count;j++)
				{
					switch (j)
					{
						// The manager IP only has to be non-empty. Unlike the mapped IP below, it
						// gets no format check.
						case 1: if (dtMangerDetails.Rows[i].ItemArray[j].ToString() == "")
									{
										MessageBox.Show("Please enter Manager IP ","PGAdmin");
										return false;
									}
									break;
						
						// The mapped manager IP must be non-empty and pass
						// Functions.IsValidIPAddress.
						case 2: string sMappedManagerIp = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sMappedManagerIp == "")
									{
										MessageBox.Show("Please enter Mapped Manager IP","PGAdmin");
										return false;
									}
									if (!Functions.IsValidIPAddress(sMappedManagerIp))
									{
										MessageBox.Show("Please enter valid Mapped Manager IP","PGAdmin");
										return false;
									}
									break;
						// The port must be non-empty and pass Functions.IsNumeric. Its range is
						// not checked here.
						case 3: string sPort = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sPort == "")
									{
										MessageBox.Show("Please enter Port No","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sPort))
									{
										MessageBox.Show("Please enter valid Port No","PGAdmin");
										return false;
									}
									break;
						// The dealer ID must be non-empty and pass Functions.IsAlphaNumeric.
						case 4: string sDealerId = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sDealerId == "")
									{
										MessageBox.Show("Please enter Dealer ID","PGAdmin");
										return false;
									}
									if (!Functions.IsAlphaNumeric(sDealerId))
									{
										MessageBox.Show("Please enter valid Dealer ID","PGAdmin");
										return false;
									}
									break;			
						
						// The Password text box is used, not the masked cell. A typed value passes
						// at once. An empty box passes only if stp_GetPasswordDetails returns a
						// stored row for this manager IP.
						case 5: string sPassword = txtPassword.Text;
									if (sPassword == "")
									{
										string sManager =dtMangerDetails.Rows[i].ItemArray[1].ToString().Trim();  
										sSQL = "Exec stp_GetPasswordDetails @p0";										
										DataSet dsgetpwd = new DataSet();
										Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sSQL, Main.connPGAdmin);
										AddParameters(Main.daPGAdmin.SelectCommand, new object[] { sManager });
										Main.daPGAdmin.Fill(dsgetpwd);
										Main.daPGAdmin.Dispose();
										if(dsgetpwd.Tables[0].Rows.Count <= 0)
										{
											MessageBox.Show("Please enter Password ","PGAdmin");
											return false;
										}
										sPassword = dsgetpwd.Tables[0].Rows[0]["sPassword"].ToString();	
									}
									break;
						// For both new and existing rows the value comes from the text box, since
						// the cell holds only a mask.
						case 6: string sNewPassword = txtNewPassword.Text;
									// No emptiness check comes first, so an empty New Password
									// passes or fails according to what Functions.IsAlphaNumeric
									// returns for "".
									if (!Functions.IsAlphaNumeric(sNewPassword))
									{
										MessageBox.Show("Please enter valid New Password","PGAdmin");
										return false;
									}
									break;
						case 7: string sFlag = dtMangerDetails.Rows[i].ItemArray[j].ToString();	
									if (sFlag == "")
									{
										MessageBox.Show("Please enter Password Change Value","PGAdmin");										
										return false;
									}
									// The flag must parse to exactly 0 or 1. A non-numeric flag
									// makes int.Parse throw, so the catch below logs it and
									// returns false without a message box.
									if (int.Parse(sFlag) != 0 && int.Parse(sFlag) != 1)
									{
										MessageBox.Show("Please enter  Password Change Value as 1 or 0 ","PGAdmin");
										return false;
									}
									break;					
						// Columns 8 to 12, the queue and log paths and initials, only have to be
						// non-empty. Their content is not checked.
						case 8: if (dtMangerDetails.Rows[i].ItemArray[j].ToString().ToString() == "")
									{
										MessageBox.Show("Please enter Read Queue Path","PGAdmin");
										return false;
									}
									break;						
						case 9: if (dtMangerDetails.Rows[i].ItemArray[j].ToString().ToString() == "")
									{
										MessageBox.Show("Please enter Error Log Path","PGAdmin");
										return false;
									}
									break;
						case 10: if (dtMangerDetails.Rows[i].ItemArray[j].ToString().ToString() == "")
									{
										MessageBox.Show("Please enter Error Log Initials","PGAdmin");
										return false;
									}
									break;
						case 11: if (dtMangerDetails.Rows[i].ItemArray[j].ToString().ToString() == "")
									{
										MessageBox.Show("Please enter Message Log Path","PGAdmin");
										return false;
									}
									break;
						case 12: if (dtMangerDetails.Rows[i].ItemArray[j].ToString().ToString() == "")
									{
										MessageBox.Show("Please enter Message Log Initials","PGAdmin");
										return false;
									}
									break;
						// Columns 13 to 17 must be non-empty and pass Functions.IsNumeric.
						case 13: string sReConnAtt = dtMangerDetails.Rows[i].ItemArray[j].ToString();									
									if (sReConnAtt == "")
									{
										MessageBox.Show("Please enter Reconnect Attempt Value","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sReConnAtt))
									{
										MessageBox.Show("Please enter valid Reconnect Attempt Value","PGAdmin");
										return false;
									}
									break;
						case 14: string sReConnDelay = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sReConnDelay == "")
									{
										MessageBox.Show("Please enter Reconnect Delay","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sReConnDelay))
									{
										MessageBox.Show("Please enter valid Reconnect Delay","PGAdmin");
										return false;
									}									
									break;
						case 15: string sKeepAliveDelay = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sKeepAliveDelay == "")
									{
										MessageBox.Show("Please enter Keep Alive Delay ","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sKeepAliveDelay))
									{
										MessageBox.Show("Please enter valid Keep Alive Delay","PGAdmin");
										return false;
									}
									break;
						case 16: string sUserType = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sUserType == "")
									{
										MessageBox.Show("Please enter User Type","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sUserType))
									{
										MessageBox.Show("Please enter valid User Type","PGAdmin");
										return false;
									}
									break;
						case 17: string sMessageCode = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sMessageCode == "")
									{
										MessageBox.Show("Please enter Message Code","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sMessageCode))
									{
										MessageBox.Show("Please enter valid Message Code","PGAdmin");
										return false;
									}									
									break;
						case 18: string sKeepAlive = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sKeepAlive == "")
									{
										MessageBox.Show("Please enter Keep Alive Value","PGAdmin");
										return false;
									}
									// Keep alive uses Functions.IsInteger, unlike the
									// Functions.IsNumeric used by the neighbouring numeric
									// columns.
									if (!Functions.IsInteger(sKeepAlive))
									{
										MessageBox.Show("Please enter valid Keep Alive","PGAdmin");
										return false;
									}									
									break;
						case 19: string sPGMessageCode = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sPGMessageCode == "")
									{
										MessageBox.Show("Please enter PGMessageCode","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sPGMessageCode))
									{
										MessageBox.Show("Please enter valid PGMessageCode","PGAdmin");
										return false;
									}									
									break;
						case 20: string sVersion = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sVersion == "")
									{
										MessageBox.Show("Please enter Version No.","PGAdmin");
										return false;
									}
									// The version must pass Functions.IsValidIPAddress, the same
									// test applied to the mapped manager IP in case 2.
									if (!Functions.IsValidIPAddress(sVersion))
									{
										MessageBox.Show("Please enter valid Version No.","PGAdmin");
										return false;
									}									
									break;
						case 21: string sActive = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sActive == "")
									{
										MessageBox.Show("Please enter Active Value","PGAdmin");
										return false;
									}
									// The active value must be non-empty and pass
									// Functions.IsAlphabet. The grid column also caps it at 3
									// characters.
									if (!Functions.IsAlphabet(sActive))
									{
										MessageBox.Show("Please enter valid Active Value","PGAdmin");
										return false;
									}									
									break;
						// Both encryption key columns must be non-empty and pass
						// Functions.IsNumeric, with at most 5 characters typed in the grid.
						case 22: string sEncKey1 = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sEncKey1 == "")
									{
										MessageBox.Show("Please enter EncryptionKey1","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sEncKey1))
									{
										MessageBox.Show("Please enter valid EncryptionKey1","PGAdmin");
										return false;
									}
									break;
						case 23: string sEncKey3 = dtMangerDetails.Rows[i].ItemArray[j].ToString();
									if (sEncKey3 == "")
									{
										MessageBox.Show("Please enter EncryptionKey3","PGAdmin");
										return false;
									}
									if (!Functions.IsNumeric(sEncKey3))
									{
										MessageBox.Show("Please enter valid EncryptionKey3","PGAdmin");
										return false;
									}
									break;
					}
				}
				// Reached only when all 24 column indexes have been visited without a failed
				// check.
				return true;
			}
			catch (Exception Ex)
			{
				// Any exception counts as invalid, so callers stop submitting.
				objLogWriter.WriteLog("frmOdinManagerSettings","ValidateRowData",Ex.Message.ToString());
				return false;
			}
		}

		/// <summary>
		/// Closing can also be done with Escape, through the form's KeyPress handler.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception Ex)
			{
				objLogWriter.WriteLog("frmOdinManagerSettings","btnClose_Click",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// Deletes every checked row by its manager IP after one confirmation, then reloads the
		/// grid. Each delete opens and closes the shared connection on its own, so rows removed
		/// before a failure stay removed.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// "N" means rows exist and none is checked. An empty table returns "" and goes on
				// to the row-count test.
				if(IsRowSelected()== "N")
				{
					MessageBox.Show("Please select a row to delete by using the checkbox ","PGAdmin");
					return;
				}
				if(dtMangerDetails.Rows.Count > 0)
				{
					// The confirmation is offered only when the grid's first row has both a
					// manager IP (column 1) and a port (column 3). Otherwise the handler ends
					// without a message.
					string sFirstManager =dtMangerDetails.Rows[0].ItemArray[1].ToString();
					string sGateAl =dtMangerDetails.Rows[0].ItemArray[3].ToString();
					if(sFirstManager != "" && sGateAl != ""){
						if(MessageBox.Show("Are you sure you want to delete the record","PGADMIN",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
						{
							for(int i=0;i<dtMangerDetails.Rows.Count;i++)
							{
								// Unlike Submit, every checked row is deleted, not just the first
								// one.
								if(Convert.ToBoolean(dtMangerDetails.Rows[i].ItemArray[0])==true)
								{
									string sQuery = "";
									string sManager =dtMangerDetails.Rows[i].ItemArray[1].ToString();
									// The manager IP is the only value passed, as @p0, so it
									// identifies which stored row is removed.
									sQuery = "Exec stp_DeleteManagerDetails " + AddParameters(Main.cmdPGAdmin, new object[] { sManager });
									Main.cmdPGAdmin.Connection =  Main.connPGAdmin;
									Main.cmdPGAdmin.Connection.Open();
									try
									{
										Main.cmdPGAdmin.CommandText = sQuery;
										Main.cmdPGAdmin.ExecuteNonQuery();
									}
									finally
									{
										Main.cmdPGAdmin.Connection.Close();
									}
								}
							}
							MessageBox.Show("Your selected record is deleted successfully","PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Information);
							// Reloads the grid so that the deleted rows disappear and the
							// checkboxes reset to unchecked.
							RefreshManagerDetails();
						}
					}
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmOdinManagerSettings","btnDelete_Click",Ex.Message.ToString());
			}	
		}

		/// <summary>
		/// Reads all stored managers and appends one grid row per result row into dtMangerDetails,
		/// which must already have its 24 columns. Rows are added, not replaced, so callers clear
		/// the table first when reloading.
		/// </summary>
		private void LoadManagerDetails()
		{
			try
			{
				// A new DataSet is created on every call, so dsManagerDetails stops pointing at
				// the one used before.
				dsManagerDetails = new DataSet();
				string sQuery = " Exec stp_GetAllManagerDetails ";
				Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sQuery, Main.connPGAdmin);
				Main.daPGAdmin.Fill(dsManagerDetails);
				Main.daPGAdmin.Dispose();			
				for(int i=0;i<dsManagerDetails.Tables[0].Rows.Count;i++)
				{
					drManagerDetails = dtMangerDetails.NewRow();
					// Every loaded row starts unchecked, so no row is selected until the user
					// ticks one.
					drManagerDetails[0] = false;
					drManagerDetails[1] = dsManagerDetails.Tables[0].Rows[i]["sManagerIp"];
					drManagerDetails[2] = dsManagerDetails.Tables[0].Rows[i]["sMappedManagerIp"];
					drManagerDetails[3] = dsManagerDetails.Tables[0].Rows[i]["sPort"];
					drManagerDetails[4] = dsManagerDetails.Tables[0].Rows[i]["sDealerId"];
					// The password is decrypted only to measure its length, and the cell gets that
					// many asterisks. For example, a password that decrypts to "abc12" is shown as
					// "*****". The plain text never reaches the grid.
					int iLen = Functions.Decrypting(dsManagerDetails.Tables[0].Rows[i]["sPassword"].ToString().Trim()).Length;
					char[] tochars= new char[iLen];		
					for (int j=0;j<iLen;j++)
					{
						tochars[j]='*';
					}
					String sMaskdPassWord = new String(tochars);
					drManagerDetails[5] = sMaskdPassWord;
					// The new password is masked the same way, and an empty decrypted value leaves
					// the cell empty.
					string sNewPass = Functions.Decrypting(dsManagerDetails.Tables[0].Rows[i]["sNewpassword"].ToString().Trim());
					if (sNewPass != "")
					{
						int NewPassLen = sNewPass.Length;
						char[] NewPasstochars= new char[NewPassLen];		
						for (int j=0;j<NewPassLen;j++)
						{
							NewPasstochars[j]='*';
						}
						String sMaskNewPass = new String(NewPasstochars);
						drManagerDetails[6] = sMaskNewPass;
					}
					else
					{
						drManagerDetails[6] = "";
					}
					// Columns 7 to 23 copy the stored values as they are, matched by the result's
					// column names.
					drManagerDetails[7] = dsManagerDetails.Tables[0].Rows[i]["sPasswordChangeFlag"];
					drManagerDetails[8] = dsManagerDetails.Tables[0].Rows[i]["sReadQueuePath"];
					drManagerDetails[9] = dsManagerDetails.Tables[0].Rows[i]["sErrorLogPath"];
					drManagerDetails[10] = dsManagerDetails.Tables[0].Rows[i]["sErrorLogInitials"];
					drManagerDetails[11] = dsManagerDetails.Tables[0].Rows[i]["sMessageLogPath"];
					drManagerDetails[12] = dsManagerDetails.Tables[0].Rows[i]["sMessageLogInitials"];
					drManagerDetails[13] = dsManagerDetails.Tables[0].Rows[i]["sReconnectAttemp"];
					drManagerDetails[14] = dsManagerDetails.Tables[0].Rows[i]["sReconnectDelay"];
					drManagerDetails[15] = dsManagerDetails.Tables[0].Rows[i]["sKeepAliveDelay"];
					drManagerDetails[16] = dsManagerDetails.Tables[0].Rows[i]["sUserType"];
					drManagerDetails[17] = dsManagerDetails.Tables[0].Rows[i]["sMessageCode"];
					drManagerDetails[18] = dsManagerDetails.Tables[0].Rows[i]["sKeepAllive"];
					drManagerDetails[19] = dsManagerDetails.Tables[0].Rows[i]["sPGMessageCode"];
					drManagerDetails[20] = dsManagerDetails.Tables[0].Rows[i]["sVersion"];
					drManagerDetails[21] = dsManagerDetails.Tables[0].Rows[i]["sActive"];
					drManagerDetails[22] = dsManagerDetails.Tables[0].Rows[i]["sEncryptionKey1"];
					drManagerDetails[23] = dsManagerDetails.Tables[0].Rows[i]["sEncryptionKey3"];
					dtMangerDetails.Rows.Add(drManagerDetails);	
					drManagerDetails = null;
				}
				// Binding to the table by name lets the "ManagerDetails" table style apply to the
				// grid.
				dgManagerView.DataSource = dtMangerDetails;
			}
			catch(Exception Ex)
			{
				// Errors are only logged here, so a failed load leaves the grid empty or partly
				// filled without telling the user.
				objLogWriter.WriteLog("frmOdinManagerSettings","LoadManagerDetails",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// Reloads the grid from the database. Clear removes the rows but keeps the columns, so
		/// LoadManagerDetails can append fresh rows without duplicating the old ones.
		/// </summary>
		private void RefreshManagerDetails()
		{
			try
			{
				string sQuery = "";
				dtMangerDetails.Clear();
				sQuery = "Exec stp_GetAllManagerDetails";				
				Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sQuery, Main.connPGAdmin);
				// This Fill adds to the current dsManagerDetails. LoadManagerDetails then replaces
				// that field with a new DataSet and runs the query again, and the grid rows come
				// from that second read.
				Main.daPGAdmin.Fill(dsManagerDetails);
				Main.daPGAdmin.Dispose();
				LoadManagerDetails();
			}
			catch (Exception Ex)
			{
				// Errors from LoadManagerDetails are caught and logged inside it, so this handler
				// only sees failures from Clear or the Fill above.
				MessageBox.Show(Ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmOdinManagerSettings","RefreshManagerDetails",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// RefreshManagerDetails handles its own errors, so this catch is reached only by
		/// exceptions that escape it.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				RefreshManagerDetails();
			}
			catch(Exception Ex)
			{
				objLogWriter.WriteLog("frmOdinManagerSettings","btnRefresh_Click",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// Returns "Y" as soon as a checked row is found, "N" when rows exist but none is checked,
		/// and "" for an empty table or after an exception. For example, three rows with only the
		/// second checked give "Y" after two passes. Callers test only for "N".
		/// </summary>
		private string IsRowSelected()
		{
			try
			{
				string sRetVal = "";
				for (int i = 0; i <= dtMangerDetails.Rows.Count-1; i++)
				{
					if (Convert.ToBoolean(dtMangerDetails.Rows[i].ItemArray[0]) == true)
					{
						sRetVal = "Y";
						break;
					}
					else
						sRetVal = "N";
				}
				return sRetVal;
			}
			catch (Exception Ex)
			{
				objLogWriter.WriteLog("frmOdinManagerSettings","IsRowSelected",Ex.Message.ToString());
				return "";
			}

		}

		/// <summary>
		/// Loads the first checked row's passwords into the password panel and enables it, so that
		/// Submit can use them. The manager ID box is filled but stays disabled, because only its
		/// label is enabled here.
		/// </summary>
		private void btnPassword_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sSelectRow = IsRowSelected();
				string sDecrptPsd = "";
				string sNewPass = "";
				string sQuery = "";
				if ( sSelectRow == "N")
				{
					MessageBox.Show("Please Select a Row For Inserting  by Using The CheckBox","PGAdmin");
					return;
				}
				for (int i=0;i<dtMangerDetails.Rows.Count;i++)
				{
					if (Convert.ToBoolean(dtMangerDetails.Rows[i].ItemArray[0]) == true )
					{
						lblManagerId.Enabled = true;
						lblPassword.Enabled = true;
						txtPassword.Enabled = true;
						lblNewPassword.Enabled = true;
						txtNewPassword.Enabled = true;
						btnUpdate.Enabled = true;
						// The manager IP shown here is also the key for the password lookup just
						// below.
						txtMangerId.Text = dtMangerDetails.Rows[i].ItemArray[1].ToString();
						sQuery = "Exec stp_GetPasswordDetails @p0";
						DataSet dsPwdDtls = new DataSet();
						Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sQuery, Main.connPGAdmin);
						AddParameters(Main.daPGAdmin.SelectCommand, new object[] { txtMangerId.Text });
						Main.daPGAdmin.Fill(dsPwdDtls);
						Main.daPGAdmin.Dispose();
						// When no stored row exists, the password boxes keep whatever text they
						// already held.
						if(dsPwdDtls.Tables[0].Rows.Count > 0)
						{
							// The decrypted current and new passwords go into masked text boxes.
							// These boxes, not the grid cells, are what Submit encrypts and sends.
							sDecrptPsd = Functions.Decrypting(dsPwdDtls.Tables[0].Rows[0]["sPassword"].ToString());
							txtPassword.Text = sDecrptPsd;
							sNewPass = Functions.Decrypting(dsPwdDtls.Tables[0].Rows[0]["sNewpassword"].ToString());
							txtNewPassword.Text = sNewPass;
						}
						// Only the first checked row is loaded, which matches the single row that
						// Submit updates.
						break;
					}
				}
			}

			catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmOdinManagerSettings","btnPassword_Click",Ex.Message.ToString());
			}
		}

		/// <summary>
		/// KeyPreview is set on the form, so this handler sees key presses even while a child
		/// control has focus.
		/// </summary>
		private void frmOdinManagerSettings_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character code 27 is Escape, which closes the form like the Close button.
			if ((e.KeyChar) == 27)
			{
				this.Close();
				return;
			}
		}
	}
}
