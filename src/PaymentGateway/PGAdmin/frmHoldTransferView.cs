/*
 * A Windows Forms form that exports transaction details for a chosen date range as a CSV file and
 * then opens that file. The Download button handler checks the two date pickers, maps the selected
 * radio button to a request code, and runs a stored procedure through a SqlDataAdapter. It writes
 * the first result table to a time-stamped file under a Logs folder beside the executable, passing
 * every header and cell through GetWriteableValue. Errors are shown to the user and written to the
 * gateway log, and pressing Esc closes the form.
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
	public class frmHoldTransferView : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.GroupBox grpbxHldTrnsView;
        private System.Windows.Forms.RadioButton rdbBankWise;
        private System.Windows.Forms.RadioButton rdbClientWise;
        private System.Windows.Forms.RadioButton rdbClientBankWise;
        private System.Windows.Forms.Button btnDownload;       

		public frmHoldTransferView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Runs validation, query, file writing and launch in that order, and returns early at the
        /// first failed check or when the query returns no rows.
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Packs the year, month and day into one number, year*10000 + month*100 + day, so
                // comparing the numbers compares calendar days and ignores the time of day.
                long lFromDate = ((dpFromDate.Value.Year) * 100 + dpFromDate.Value.Month) * 100 + dpFromDate.Value.Day;
                long lToDate = ((dpUptoDate.Value.Year) * 100 + dpUptoDate.Value.Month) * 100 + dpUptoDate.Value.Day;

                // One captured instant serves both the future-date checks and the picker resets,
                // so every check and reset uses the same moment.
                DateTime currTime = DateTime.Now;

                //checking if From Date is greater than current Date
                if (DateTime.Compare(dpFromDate.Value, currTime) == 1)
                {
                    // This comparison uses the full picker value, including its time part, against
                    // the captured moment.
                    MessageBox.Show("From date should not be greater than Current Date", "PGAdmin",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After any failed check, both pickers are reset to the captured moment and no
                    // query runs.
                    dpFromDate.Value = currTime;
                    dpUptoDate.Value = currTime;
                    return;
                }

                // Uses the packed day numbers, so a range that starts and ends on the same day
                // passes even when the From time is later than the To time.
                if ((lFromDate - lToDate) > 0)
                {
                    MessageBox.Show("From date should not be greater than To Date", "PGAdmin", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = currTime;
                    dpUptoDate.Value = currTime;
                    return;
                }

                //checking if To Date is greater than current Date
                if (DateTime.Compare(dpUptoDate.Value, currTime) == 1)
                {
                    MessageBox.Show("To date should not be greater than Current Date", "PGAdmin",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = currTime;
                    dpUptoDate.Value = currTime;
                    return;
                }

                // If no radio button is checked, the client-wise code is kept. The numeric code is
                // sent to the procedure and the short label becomes the file-name prefix.
                string sReqType = "0";
                string sReqTypeDecsp = "CW";//Client Wise
                if (rdbClientWise.Checked)
                {
                    sReqType = "0";
                    sReqTypeDecsp = "CW";
                }
                else if (rdbBankWise.Checked)
                {
                    sReqType = "1";
                    sReqTypeDecsp = "BW";
                }
                else if (rdbClientBankWise.Checked)
                {
                    sReqType = "2";
                    sReqTypeDecsp = "CBW";
                }


                DataSet objDR = new DataSet();
                // Fill opens the closed connection for the query and closes it again afterwards.
                SqlConnection objConn = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
                string sCmd = "EXEC stp_GetClientBankWiseTransactionDetails @ReqType, @FromDate, @ToDate";

                SqlDataAdapter objSADA = new SqlDataAdapter(sCmd, objConn);
                objSADA.SelectCommand.Parameters.AddWithValue("@ReqType", sReqType);
                // Sends dates as strings without time. The invariant culture keeps the "/" whatever
                // the regional settings.
                objSADA.SelectCommand.Parameters.AddWithValue("@FromDate", dpFromDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
                objSADA.SelectCommand.Parameters.AddWithValue("@ToDate", dpUptoDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
                objSADA.Fill(objDR);

                // Only the first result table is exported. An empty result shows a message and
                // creates no file.
                DataTable tmpDt = objDR.Tables[0];
                if (tmpDt.Rows.Count == 0)
                {
                    MessageBox.Show("No record found in datagrid to export to file", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                String filePath = Path.Combine(System.Windows.Forms.Application.StartupPath.ToString(), "Logs");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The name is the request label plus a timestamp to the second, for example a BW-
                // prefix. File.CreateText overwrites a file that already has the same name.
                String fileName = Path.Combine(filePath, sReqTypeDecsp + "-" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv");

                StreamWriter wr = File.CreateText(fileName);
                // The header row comes from the column names and goes through the same comma
                // quoting as the data cells.
                String[] strSplit = new String[tmpDt.Columns.Count];

                for (int k = 0; k < tmpDt.Columns.Count; k++)
                {
                    strSplit[k] = tmpDt.Columns[k].ColumnName;
                    strSplit[k] = GetWriteableValue(strSplit[k]);
                }
                wr.WriteLine(string.Join(",", strSplit));

                for (int i = 0; i < tmpDt.Rows.Count; i++)
                {
                    String[] rowSplit = new String[tmpDt.Columns.Count];
                    for (int k = 0; k < tmpDt.Columns.Count; k++)
                    {
                        object o = tmpDt.Rows[i][k];
                        rowSplit[k] = GetWriteableValue(o);
                    }
                    wr.WriteLine(string.Join(",", rowSplit));
                }
                // The writer is closed before the launch so all written lines are flushed to disk
                // before the viewer reads the file.
                wr.Close();
                wr.Dispose();
                // Opens the CSV with the program the shell has associated with that file type.
                System.Diagnostics.Process.Start(fileName);
            }
            catch (Exception ex)
            {
                // Every failure in the handler, including SQL and file errors, is shown in a
                // message box and then logged under this form and method name.
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);

                LogWriter objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                objLogWriter.WriteLog("frmHoldTransferView", "btnDownload_Click", ex.Message.ToString());
            }
        }

        private void frmHoldTransferView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 27 is Escape. KeyPreview is set on the form, so the form sees this key
            // even when a child control has focus.
            if (e.KeyChar == (char)27)//Esc pressed
            {
                this.Close();
            }
        }
        /// <summary>
        /// Turns null or DBNull into an empty string. A value that contains a comma is wrapped in
        /// double quotes, so a,b is written as "a,b". Any other value is written as its ToString
        /// text.
        /// </summary>
        private static string GetWriteableValue(object o)
        {
            if (o == null || o == Convert.DBNull)
                return "";
            if (o.ToString().IndexOf(",") == -1)
                return o.ToString();
            return "\"" + o.ToString() + "\"";
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not during finalization.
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
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.grpbxHldTrnsView = new System.Windows.Forms.GroupBox();
            this.rdbClientBankWise = new System.Windows.Forms.RadioButton();
            this.rdbBankWise = new System.Windows.Forms.RadioButton();
            this.rdbClientWise = new System.Windows.Forms.RadioButton();
            this.btnDownload = new System.Windows.Forms.Button();
            this.grpbxHldTrnsView.SuspendLayout();
            this.SuspendLayout();
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
            this.dpUptoDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(79, 57);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(128, 21);
            this.dpUptoDate.TabIndex = 7;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
            this.dpFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(79, 17);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(128, 21);
            this.dpFromDate.TabIndex = 6;
            // 
            // lblToDate
            // 
            this.lblToDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToDate.Location = new System.Drawing.Point(16, 55);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(32, 24);
            this.lblToDate.TabIndex = 4;
            this.lblToDate.Text = "To:";
            this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFromDate
            // 
            this.lblFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromDate.Location = new System.Drawing.Point(24, 15);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(39, 24);
            this.lblFromDate.TabIndex = 5;
            this.lblFromDate.Text = "From:";
            this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpbxHldTrnsView
            // 
            this.grpbxHldTrnsView.Controls.Add(this.rdbClientBankWise);
            this.grpbxHldTrnsView.Controls.Add(this.rdbBankWise);
            this.grpbxHldTrnsView.Controls.Add(this.rdbClientWise);
            this.grpbxHldTrnsView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbxHldTrnsView.Location = new System.Drawing.Point(18, 95);
            this.grpbxHldTrnsView.Name = "grpbxHldTrnsView";
            this.grpbxHldTrnsView.Size = new System.Drawing.Size(189, 115);
            this.grpbxHldTrnsView.TabIndex = 8;
            this.grpbxHldTrnsView.TabStop = false;
            this.grpbxHldTrnsView.Text = "Selection Criteria";
            // 
            // rdbClientBankWise
            // 
            this.rdbClientBankWise.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbClientBankWise.Location = new System.Drawing.Point(16, 79);
            this.rdbClientBankWise.Name = "rdbClientBankWise";
            this.rdbClientBankWise.Size = new System.Drawing.Size(143, 24);
            this.rdbClientBankWise.TabIndex = 2;
            this.rdbClientBankWise.Text = "Clientwise-Bankwise";
            // 
            // rdbBankWise
            // 
            this.rdbBankWise.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbBankWise.Location = new System.Drawing.Point(16, 49);
            this.rdbBankWise.Name = "rdbBankWise";
            this.rdbBankWise.Size = new System.Drawing.Size(83, 24);
            this.rdbBankWise.TabIndex = 1;
            this.rdbBankWise.Text = "Bankwise";
            // 
            // rdbClientWise
            // 
            this.rdbClientWise.Checked = true;
            this.rdbClientWise.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbClientWise.Location = new System.Drawing.Point(16, 19);
            this.rdbClientWise.Name = "rdbClientWise";
            this.rdbClientWise.Size = new System.Drawing.Size(83, 24);
            this.rdbClientWise.TabIndex = 0;
            this.rdbClientWise.TabStop = true;
            this.rdbClientWise.Text = "Clientwise";
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownload.Location = new System.Drawing.Point(19, 230);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(188, 24);
            this.btnDownload.TabIndex = 9;
            this.btnDownload.Text = "View Details in .csv File";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // frmHoldTransferView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(230, 266);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.grpbxHldTrnsView);
            this.Controls.Add(this.dpUptoDate);
            this.Controls.Add(this.dpFromDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.lblFromDate);
            this.KeyPreview = true;
            this.Name = "frmHoldTransferView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Hold/Transfer View";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmHoldTransferView_KeyPress);
            this.grpbxHldTrnsView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
