/*
 * Lets an administrator view and replace the disclaimer text through stored procedures, using the
 * data adapter, command and connection exposed by a frmMain instance. On load, the log writer and
 * connection string are set up, then stp_GetDisclaimer fills the rich text box. Submit trims the
 * text, rejects an empty value, removes single quotes, passes the result to stp_UpdateDisclaimer
 * as a parameter, and then makes the box read-only. Escape closes the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
	public class frmDisclaimer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the count returned by ExecuteNonQuery for the update.
		/// </summary>
		private int iRetVal;
		private LogWriter objLogWriter;
		private System.Windows.Forms.Label lblDisclaimer;
		private System.Windows.Forms.RichTextBox richtxtDisclaimer;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A new frmMain instance is created with this form, and its daPGAdmin, cmdPGAdmin and
		/// connPGAdmin members carry every database call made here.
		/// </summary>
		frmMain Main = new frmMain();
		private string strErrMsg = "";
		private string strConnString ="";
		private string strQuery = "";

		public frmDisclaimer()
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
			lblDisclaimer = new System.Windows.Forms.Label();
			richtxtDisclaimer = new System.Windows.Forms.RichTextBox();
			btnUpdate = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// lblDisclaimer
			// 
			lblDisclaimer.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblDisclaimer.Location = new System.Drawing.Point(16, 16);
			lblDisclaimer.Name = "lblDisclaimer";
			lblDisclaimer.Size = new System.Drawing.Size(312, 24);
			lblDisclaimer.TabIndex = 0;
			lblDisclaimer.Text = "Disclaimers Notification: (Max 5000 Characters)";
			// 
			// richtxtDisclaimer
			// 
			richtxtDisclaimer.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			richtxtDisclaimer.Location = new System.Drawing.Point(16, 48);
			richtxtDisclaimer.MaxLength = 5000;
			richtxtDisclaimer.Name = "richtxtDisclaimer";
			richtxtDisclaimer.Size = new System.Drawing.Size(384, 136);
			richtxtDisclaimer.TabIndex = 1;
			richtxtDisclaimer.Text = "";
			// 
			// btnUpdate
			// 
			btnUpdate.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnUpdate.Location = new System.Drawing.Point(106, 200);
			btnUpdate.Name = "btnUpdate";
			btnUpdate.Size = new System.Drawing.Size(76, 24);
			btnUpdate.TabIndex = 2;
			btnUpdate.Text = "&Submit";
			btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnCancel
			// 
			btnCancel.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnCancel.Location = new System.Drawing.Point(207, 200);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(76, 24);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "&Close";
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmDisclaimer
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(424, 237);
			Controls.Add(btnCancel);
			Controls.Add(btnUpdate);
			Controls.Add(richtxtDisclaimer);
			Controls.Add(lblDisclaimer);
			KeyPreview = true;
			this.Name = "frmDisclaimer";
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Disclaimer";
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDisclaimer_KeyPress);
			Load += new System.EventHandler(Disclaimer_Load);
			ResumeLayout(false);
		}
		#endregion

		private void Disclaimer_Load(object sender, System.EventArgs e)
		{
			try
			{
				objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
				strConnString = (FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
				FillDisclaimer();
			}
			catch(System.Exception ex)
			{
				objLogWriter.WriteLog("frmDisclaimer", "Disclaimer_Load", (ex.Message).ToString());
			}
		}

		private void FillDisclaimer()
		{
			try
			{
				DataSet dsTemp = new DataSet();

				btnUpdate.Visible = true;
				richtxtDisclaimer.BackColor = Color.White;
				strQuery = "EXEC stp_GetDisclaimer";
				Main.daPGAdmin = new SqlDataAdapter(strQuery, Main.connPGAdmin);
				Main.daPGAdmin.Fill(dsTemp);
				Main.daPGAdmin.Dispose();
				// Only the first row's sDisclaimer column is used, and it is trimmed; if the
				// procedure returns no row, Rows[0] throws and the catch shows the error.
				string sDisclaimer = dsTemp.Tables[0].Rows[0]["sDisclaimer"].ToString().Trim();
				richtxtDisclaimer.Text = sDisclaimer;
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmDisclaimer", "FillDisclaimer", (ex.Message).ToString());
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strEnteredDisclaimer = richtxtDisclaimer.Text.ToString().Trim();
				btnUpdate.Visible = true;
			
				if(strEnteredDisclaimer == "")
				{
					System.Windows.Forms.MessageBox.Show("Please enter some Details", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Every apostrophe is removed, so "It's final" is saved as "Its final".
				strEnteredDisclaimer = strEnteredDisclaimer.Replace("'","");//Blocking not allowed Character

				strQuery = "EXEC stp_UpdateDisclaimer @sDisclaimer";
				Main.cmdPGAdmin.Connection  = Main.connPGAdmin;
				// The connection is opened here and closed in the finally block, so it is closed
				// even when ExecuteNonQuery throws.
				Main.cmdPGAdmin.Connection.Open();
				try
				{
					Main.cmdPGAdmin.CommandText =strQuery;
					// The command object is shared through Main, so parameters from an earlier
					// call are cleared before @sDisclaimer is added.
					Main.cmdPGAdmin.Parameters.Clear();
					Main.cmdPGAdmin.Parameters.Add(new SqlParameter("@sDisclaimer", strEnteredDisclaimer));
					iRetVal = Main.cmdPGAdmin.ExecuteNonQuery();
				}
				finally
				{
					Main.cmdPGAdmin.Connection.Close();
				}

				System.Windows.Forms.MessageBox.Show("Disclaimers Notification updated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);	
				// After a successful save the box becomes read-only, and it stays that way until
				// the form is opened again.
				richtxtDisclaimer.ReadOnly = true;
				richtxtDisclaimer.BackColor = Color.White;
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
				objLogWriter.WriteLog("frmDisclaimer", "btnUpdate_Click", (ex.Message).ToString());
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
					Close();
			}
			catch(System.Exception ex)
			{
				objLogWriter.WriteLog("frmDisclaimer", "btnCancel_Click", (ex.Message).ToString());
			}
		}

		private void frmDisclaimer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPreview is set, so the form sees key presses before the focused control, and
			// character 27 (Escape) closes it from any field.
			if ((int)e.KeyChar==27)
			{
				Close();
			}
		}
	}
}
