/*
 * A Windows Forms screen that runs stp_GetDPHoldReleaseDetails and shows the resulting
 * hold/release rows in a grid (View) or writes them to a pipe-delimited text file (Generate). The
 * All/Date/Time radio buttons set intGenerateAllFlag through SelectOption, and both the View and
 * Generate handlers read that flag to pick one of three query texts. The status radio buttons
 * become a one-letter code, and the configured PG_DPReportView value is passed to the procedure
 * and also decides which id column is shown. Queries go through the adapter and connection fields
 * of the frmMain instance this form creates. Errors in handlers are caught and written through
 * objLogWriter, which Load creates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public class frmDPReleaseView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Query mode shared by the handlers: 0 sends the picked range with 'N', 1 sends empty
        /// dates with 'N', and 2 sends the picked range with 'T'. Load and SelectOption set it, and
        /// btnView_Click and btnGenerate_Click read it.
        /// </summary>
        int intGenerateAllFlag;
        /// <summary>
        /// Replaced by a new DataSet on every View or Generate. Table 0 holds the procedure's rows,
        /// and btnView_Click adds the display table after it.
        /// </summary>
        DataSet dsReleaseDetails;
        /// <summary>
        /// Scratch row reused while copying each result row into dtReleaseView. It is set to null
        /// after each add.
        /// </summary>
        DataRow drReleaseView;
        /// <summary>
        /// Display copy of the results with friendly column names. A new table is built on each
        /// View click.
        /// </summary>
        public DataTable dtReleaseView;
        /// <summary>
        /// Separate frmMain instance whose daDPAdmin and connDPAdmin members carry every query this
        /// form runs.
        /// </summary>
        frmMain Main = new frmMain();
        /// <summary>
        /// Assigned in the Load handler from the PG_PGLog setting. Every catch block in the form
        /// writes through it.
        /// </summary>
        LogWriter objLogWriter;
        
        private System.Windows.Forms.Label lblSelfileloc;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lbldispRelease;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DataGridView dtgrdView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblUptoDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.RadioButton rdbtnByDate;
        private System.Windows.Forms.RadioButton rdbtnAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGenerate;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog fdReleasesaveFile;
        private GroupBox groupBox2;
        private RadioButton optTarnStatusFail;
        private RadioButton optTarnStatusSuccess;
        private RadioButton optTarnStatusAll;
        private System.Windows.Forms.RadioButton rdTime;
        
        #region UserDefinedFunctions

        /// <summary>
        /// Only builds the controls. The log writer and the initial query mode are set later, in
        /// the Load handler.
        /// </summary>
        public frmDPReleaseView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The designer sets rdbtnAll.Checked before it attaches rdbtnAll_CheckedChanged, so that
        /// handler never fires at startup. This Load code repeats the All-mode setup itself:
        /// pickers disabled and flag 1.
        /// </summary>
        private void frmDPReleaseView_Load(object sender, System.EventArgs e)
        {
            try
            {
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                if (rdbtnAll.Checked == true)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;
                }
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "frmDPReleaseView_Load", excep.ToString());
            }
        }

        /// <summary>
        /// Reads which mode radio is checked, not which one raised the event, so all three handlers
        /// can share it. Date mode resets both pickers to now and hides the time part of the
        /// display. Time mode keeps the picked values and shows the time. The format change is
        /// display only. In Date mode the value still carries the time of day, so picking Date at
        /// 10:15 sends "...10:15:xx AM" to the query.
        /// </summary>
        private void SelectOption()
        {
            try
            {
                if (rdbtnAll.Checked == true)
                {
                    dpFromDate.Enabled = false;
                    dpUptoDate.Enabled = false;
                    intGenerateAllFlag = 1;
                }
                else if (rdbtnByDate.Checked == true)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;
                    intGenerateAllFlag = 0;
                    dpFromDate.Value = System.DateTime.Now;
                    dpUptoDate.Value = System.DateTime.Now;
                    dpFromDate.CustomFormat = "dd-MMM-yyyy ";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy ";
                }
                else if (rdTime.Checked == true)
                {
                    dpFromDate.Enabled = true;
                    dpUptoDate.Enabled = true;
                    intGenerateAllFlag = 2;
                    dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
                    dpUptoDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
                }
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPHoldView", "rdbtnAll_CheckedChanged", excep.ToString());
            }
        }

        /// <summary>
        /// The three mode handlers all just call SelectOption. Because it reads the current checked
        /// state, it doesn't matter which radio's CheckedChanged fires.
        /// </summary>
        private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "rdbtnAll_CheckedChanged", excep.Message.ToString());
            }
        }

        private void rdbtnByDate_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "rdbtnAll_CheckedChanged", excep.ToString());
            }
        }

        private void rdTime_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SelectOption();
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "rdbtnAll_CheckedChanged", excep.ToString());
            }
        }

        /// <summary>
        /// Validates the picked range, runs the procedure with the status, range and configured id,
        /// copies each result row into dtReleaseView with display formatting, and binds that table
        /// to the grid.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strDPReleaseView = "";
                string strDPBeneID = FT.GenericBL.PGConfigManager.PG_DPReportView;
                System.DateTime currentDate = System.DateTime.Now;
                // The date checks run only while the pickers are enabled, i.e. in Date or Time
                // mode, so All mode skips them. Any failed check resets both pickers to now and
                // returns before querying.
                if (System.DateTime.Compare(dpFromDate.Value, currentDate) == 1 && dpFromDate.Enabled == true)
                {
                    MessageBox.Show("From Date should not be greater than Current Date", "DP Release View",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = currentDate;
                    dpUptoDate.Value = currentDate;
                    return;
                }
                // Compares full date-time values, so on the same day a From of 3 PM and a To of 10
                // AM is rejected.
                if (dpFromDate.Value > dpUptoDate.Value && dpFromDate.Enabled == true && dpUptoDate.Enabled == true)
                {
                    MessageBox.Show("From Date should not be greater than To Date", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = currentDate;
                    dpUptoDate.Value = currentDate;
                    return;
                }
                if (System.DateTime.Compare(dpUptoDate.Value, currentDate) == 1 && dpUptoDate.Enabled == true)
                {
                    MessageBox.Show("To Date should not be greater than Current Date", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dpFromDate.Value = currentDate;
                    dpUptoDate.Value = currentDate;
                    return;
                }
                // Status code sent as @Status: All gives "A" and Success gives "S". Every other
                // case, including Failure, gives "F".
                string strStatus = "";
                if (optTarnStatusAll.Checked == true)
                {
                    strStatus = "A";
                }
                else if (optTarnStatusSuccess.Checked == true)
                {
                    strStatus = "S";
                }
                else
                {
                    strStatus = "F";
                }

                // These strings are month-first and use a 12-hour clock. For example, day 5 of
                // month 3 at 14:07:09 becomes "03/05/yyyy 02:07:09 PM". The "/" and "tt" follow
                // the invariant culture, so regional settings don't change this text.
                string fromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                string toDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

                // All mode passes empty literals in place of the dates. The @FromDate and @ToDate
                // parameters are still added below, but this text doesn't use them. The seventh
                // argument is 'T' only in Time mode.
                if (intGenerateAllFlag == 0)
                {
                    strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, @FromDate, @ToDate, '', '', 'N', @DPBeneID";
                }
                else if (intGenerateAllFlag == 1)
                {
                    strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, '', '', '', '', 'N', @DPBeneID";
                }
                else if (intGenerateAllFlag == 2)
                {
                    strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, @FromDate, @ToDate, '', '', 'T', @DPBeneID";
                }
                dsReleaseDetails = new DataSet();
                // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
                // afterwards, so no explicit open is done here.
                Main.daDPAdmin = new SqlDataAdapter(strDPReleaseView, Main.connDPAdmin);
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@Status", strStatus);
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", fromDate);
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", toDate);
                // A null config value is sent as an empty string, so the parameter always carries
                // a value.
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPBeneID", strDPBeneID ?? string.Empty);
                Main.daDPAdmin.Fill(dsReleaseDetails);
                Main.daDPAdmin.Dispose();

                // All nine columns are strings and are filled by position below. The column order
                // here must match the index order used in the loop.
                dtReleaseView = new DataTable("ReleaseView");
                dtReleaseView.Columns.Add(new DataColumn("Tran Ref Id", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("Bank Ref Id", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("User Id", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("Group Id", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("DP Beneficiary Id", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("ISIN No", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("Qty", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("Transaction Date", typeof(string)));
                dtReleaseView.Columns.Add(new DataColumn("Status", typeof(string)));

                // With no rows, a warning is shown, but the empty table is still added and bound,
                // so the grid shows the headers only.
                if (dsReleaseDetails.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsReleaseDetails.Tables[0].Rows.Count; i++)
                    {
                        drReleaseView = dtReleaseView.NewRow();
                        drReleaseView[0] = dsReleaseDetails.Tables[0].Rows[i]["sDPTxnRefNo"].ToString();
                        drReleaseView[1] = dsReleaseDetails.Tables[0].Rows[i]["sDPBankRefNo"].ToString();
                        drReleaseView[2] = dsReleaseDetails.Tables[0].Rows[i]["sUserId"].ToString();
                        drReleaseView[3] = dsReleaseDetails.Tables[0].Rows[i]["sGroupId"].ToString();
                        // When the configured value is exactly "ON", the beneficiary column shows
                        // sDPClientId. Any other value shows sDPBeneficiaryId. The same value is
                        // also the @DPBeneID argument.
                        if (strDPBeneID == "ON")
                        {
                            drReleaseView[4] = dsReleaseDetails.Tables[0].Rows[i]["sDPClientId"].ToString(); 
                        }
                        else
                        {
                            drReleaseView[4] = dsReleaseDetails.Tables[0].Rows[i]["sDPBeneficiaryId"].ToString(); 
                        }
                        drReleaseView[5] = dsReleaseDetails.Tables[0].Rows[i]["sISINNo"].ToString(); 
                        drReleaseView[6] = dsReleaseDetails.Tables[0].Rows[i]["nQuantity"].ToString();
                        // Convert.ToString turns DBNull into an empty string, so a missing date
                        // shows as blank. Otherwise the date is reformatted day-first with a
                        // 12-hour clock in the current culture. For example, 5 March at 14:07:09
                        // becomes "05/03/yyyy 02:07:09 PM" where "/" is the culture's separator.
                        string strdtdateTime = Convert.ToString(dsReleaseDetails.Tables[0].Rows[i]["dtDateTime"]);
                        drReleaseView[7] = (String.IsNullOrEmpty(strdtdateTime) ? string.Empty : Convert.ToDateTime(dsReleaseDetails.Tables[0].Rows[i]["dtDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt"));

                        // Only a response code whose text is "0" counts as SUCCESS. Any other
                        // code, an empty value or DBNull shows FAILURE.
                        if (dsReleaseDetails.Tables[0].Rows[i]["nResponseCode"].ToString() == "0")
                        {
                            drReleaseView[8] = "SUCCESS";
                        }
                        else
                        {
                            drReleaseView[8] = "FAILURE";
                        }
                        dtReleaseView.Rows.Add(drReleaseView);
                        drReleaseView = null;
                    }
                }
                else
                {
                   MessageBox.Show("No records found", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The display table joins the freshly filled dataset, and the grid binds to its
                // default view, replacing any earlier results.
                dsReleaseDetails.Tables.Add(dtReleaseView);
                dtgrdView.DataSource = (dsReleaseDetails.Tables[1]).DefaultView;
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "btnView_Click", excep.ToString());
                // Clears the grid on any failure so stale results from an earlier View aren't left
                // showing.
                dtgrdView.DataSource = null;
                MessageBox.Show("Unable to retrieve the release details", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Proposes a timestamped name and copies the chosen path into txtFile only when the dialog
        /// returns OK. Cancel leaves the box unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Name is "DPRelease" followed by day, month, year, hour, minute and second.
                // Year.ToString("00") still gives all four digits. For example, day 5, month 3,
                // 14:07:09 gives "DPRelease0503" + year + "140709".
                fdReleasesaveFile.FileName = "DPRelease" + System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Year.ToString("00") + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // Replaces the designer's filter text each time the dialog is shown.
                fdReleasesaveFile.Filter = "Text Files(*.txt)|*.txt";
                if (fdReleasesaveFile.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = fdReleasesaveFile.FileName;
                }
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "btnBrowse_Click", excep.ToString());
            }
        }

        /// <summary>
        /// Needs a path in txtFile. It runs the same query that View builds and writes one header
        /// line plus one pipe-delimited line per row, with ten fields each.
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strDPBeneID = FT.GenericBL.PGConfigManager.PG_DPReportView;
                int intAlertReturnValue = 0;
                string strErrorMessage = "";
                if (txtFile.Text.Trim() == "")
                {
                    MessageBox.Show("Please select the file to save the result", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string strDPReleaseView = "";

                    // Unlike btnView_Click, no range checks are made here, so the picked values
                    // are sent as they stand. In All mode they are computed but unused by the
                    // query text.
                    string fromDate = dpFromDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                    string toDate = dpUptoDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);

                    // The append argument is false, so an existing file at the path is
                    // overwritten. The file is opened before the query runs.
                    System.IO.StreamWriter objControlStreamWriter = new System.IO.StreamWriter(txtFile.Text.Trim(), false);
                    if (intAlertReturnValue == 0)
                    {
                        string strStatus = "";
                        if (optTarnStatusAll.Checked == true)
                        {
                            strStatus = "A";
                        }
                        else if (optTarnStatusSuccess.Checked == true)
                        {
                            strStatus = "S";
                        }
                        else
                        {
                            strStatus = "F";
                        }
                        if (intGenerateAllFlag == 0)
                        {
                            strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, @FromDate, @ToDate, '', '', 'N', @DPBeneID";
                        }
                        else if (intGenerateAllFlag == 1)
                        {
                            strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, '', '', '', '', 'N', @DPBeneID";
                        }
                        else if (intGenerateAllFlag == 2)
                        {
                            strDPReleaseView = " Exec stp_GetDPHoldReleaseDetails @Status, 2, @FromDate, @ToDate, '', '', 'T', @DPBeneID";
                        }
                        dsReleaseDetails = new DataSet();
                        Main.daDPAdmin = new SqlDataAdapter(strDPReleaseView, Main.connDPAdmin);
                        Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@Status", strStatus);
                        Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@FromDate", fromDate);
                        Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@ToDate", toDate);
                        Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPBeneID", strDPBeneID ?? string.Empty);
                        Main.daDPAdmin.Fill(dsReleaseDetails);
                        Main.daDPAdmin.Dispose(); 

                        // Header order matches the row lines: eight data fields, then the raw
                        // nResponseCode, then its SUCCESS/FAILURE text.
                        objControlStreamWriter.WriteLine("TranRefId" + "|" + "BankRefId" + "|" + "UserId" + "|" + "GroupId" + "|" + "PBeneficiaryId" + "|" + "ISN" + "|" + "Quantity" + "|" + "Date" + "|" + "ResponseCode" + "|" + "Status");
                        for (int i = 0; i < dsReleaseDetails.Tables[0].Rows.Count; i++)
                        {
                            string strErrCode = "";
                            if (dsReleaseDetails.Tables[0].Rows[i]["nResponseCode"].ToString() == "0")
                            {
                                strErrCode = "SUCCESS";
                            }
                            else
                            {
                                strErrCode = "FAILURE";
                            }
                            // Same blank-on-DBNull, day-first formatting as in btnView_Click, so
                            // the file and the grid show dates alike.
                            string strdtdateTime = Convert.ToString(dsReleaseDetails.Tables[0].Rows[i]["dtDateTime"]);
                            string strDate = (String.IsNullOrEmpty(strdtdateTime) ? string.Empty : Convert.ToDateTime(dsReleaseDetails.Tables[0].Rows[i]["dtDateTime"]).ToString("dd/MM/yyyy hh:mm:ss tt"));
                            // "ON" writes sDPClientId in the beneficiary position. Any other
                            // configured value writes sDPBeneficiaryId, matching the grid's
                            // choice.
                            if (strDPBeneID == "ON")
                            {
                                objControlStreamWriter.WriteLine(dsReleaseDetails.Tables[0].Rows[i]["sDPTxnRefNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sDPBankRefNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sUserId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sDPClientId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sISINNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["nQuantity"].ToString() + "|" + strDate +  "|" + dsReleaseDetails.Tables[0].Rows[i]["nResponseCode"].ToString() + "|" + strErrCode);
                            }
                            else
                            {
                                objControlStreamWriter.WriteLine(dsReleaseDetails.Tables[0].Rows[i]["sDPTxnRefNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sDPBankRefNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sUserId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sGroupId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sDPBeneficiaryId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["sISINNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[i]["nQuantity"].ToString() + "|" + strDate +  "|" + dsReleaseDetails.Tables[0].Rows[i]["nResponseCode"].ToString() + "|" + strErrCode);
                            }
                        }
                        // Closing flushes the writer before the success message. Clearing txtFile
                        // means a new path must be chosen before the next Generate.
                        objControlStreamWriter.Close();
                        MessageBox.Show("File generated successfully", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtFile.Text = "";
                    }
                    else
                    {
                        MessageBox.Show("Error In Generating File", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        objLogWriter.WriteLog("frmDPReleaseView", "btnGenerate_Click", strErrorMessage);
                    }
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show("Error In Generating File", "DP Release View", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPReleaseView", "btnGenerate_Click", excep.ToString());
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel, which matters when the form is
        /// shown modally.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception excep)
            {
                objLogWriter.WriteLog("frmDPReleaseView", "btnCancel_Click", excep.ToString());
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form receives Esc before the focused control does
        /// and closes from any field.
        /// </summary>
        private void frmDPReleaseView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\x1b") // 27 ~ For 'Esc' key.
            {
                this.Close();
            }
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing. The base class handles the rest
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout. rdbtnAll and optTarnStatusAll start checked, both pickers use a custom
        /// format that includes the time, KeyPreview is on, and the Load and KeyPress handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSelfileloc = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lbldispRelease = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.dtgrdView = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdTime = new System.Windows.Forms.RadioButton();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.fdReleasesaveFile = new System.Windows.Forms.SaveFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.optTarnStatusFail = new System.Windows.Forms.RadioButton();
            this.optTarnStatusSuccess = new System.Windows.Forms.RadioButton();
            this.optTarnStatusAll = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelfileloc
            // 
            this.lblSelfileloc.Location = new System.Drawing.Point(21, 497);
            this.lblSelfileloc.Name = "lblSelfileloc";
            this.lblSelfileloc.Size = new System.Drawing.Size(120, 16);
            this.lblSelfileloc.TabIndex = 0;
            this.lblSelfileloc.Text = "Select File Location:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(140, 492);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(335, 21);
            this.txtFile.TabIndex = 12;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(480, 490);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(76, 24);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lbldispRelease
            // 
            this.lbldispRelease.Location = new System.Drawing.Point(21, 470);
            this.lbldispRelease.Name = "lbldispRelease";
            this.lbldispRelease.Size = new System.Drawing.Size(469, 23);
            this.lbldispRelease.TabIndex = 0;
            this.lbldispRelease.Text = "To generate the Release view file select the file location and click on generate " +
    "";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(352, 77);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 24);
            this.btnView.TabIndex = 11;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dtgrdView
            // 
            this.dtgrdView.AllowUserToAddRows = false;
            this.dtgrdView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dtgrdView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dtgrdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgrdView.Location = new System.Drawing.Point(21, 113);
            this.dtgrdView.MultiSelect = false;
            this.dtgrdView.Name = "dtgrdView";
            this.dtgrdView.ReadOnly = true;
            this.dtgrdView.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dtgrdView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdView.Size = new System.Drawing.Size(739, 351);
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
            this.groupBox1.Location = new System.Drawing.Point(21, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(739, 53);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // rdTime
            // 
            this.rdTime.Location = new System.Drawing.Point(166, 19);
            this.rdTime.Name = "rdTime";
            this.rdTime.Size = new System.Drawing.Size(62, 24);
            this.rdTime.TabIndex = 4;
            this.rdTime.Text = "Time";
            this.rdTime.CheckedChanged += new System.EventHandler(this.rdTime_CheckedChanged);
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(562, 21);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(171, 21);
            this.dpUptoDate.TabIndex = 6;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm:ss tt";
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(330, 21);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(175, 21);
            this.dpFromDate.TabIndex = 5;
            // 
            // lblUptoDate
            // 
            this.lblUptoDate.Location = new System.Drawing.Point(531, 26);
            this.lblUptoDate.Name = "lblUptoDate";
            this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
            this.lblUptoDate.TabIndex = 0;
            this.lblUptoDate.Text = "To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(283, 25);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(40, 16);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From:";
            // 
            // rdbtnByDate
            // 
            this.rdbtnByDate.Location = new System.Drawing.Point(90, 19);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
            this.rdbtnByDate.TabIndex = 3;
            this.rdbtnByDate.Text = "Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Checked = true;
            this.rdbtnAll.Location = new System.Drawing.Point(18, 19);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 2;
            this.rdbtnAll.TabStop = true;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(664, 490);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 24);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(572, 490);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(76, 24);
            this.btnGenerate.TabIndex = 13;
            this.btnGenerate.Text = "&Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // fdReleasesaveFile
            // 
            this.fdReleasesaveFile.Filter = "TextFiles (*.txt)|*.txt";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.optTarnStatusFail);
            this.groupBox2.Controls.Add(this.optTarnStatusSuccess);
            this.groupBox2.Controls.Add(this.optTarnStatusAll);
            this.groupBox2.Location = new System.Drawing.Point(21, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 43);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // optTarnStatusFail
            // 
            this.optTarnStatusFail.Location = new System.Drawing.Point(167, 13);
            this.optTarnStatusFail.Name = "optTarnStatusFail";
            this.optTarnStatusFail.Size = new System.Drawing.Size(64, 24);
            this.optTarnStatusFail.TabIndex = 10;
            this.optTarnStatusFail.Text = "Failure";
            // 
            // optTarnStatusSuccess
            // 
            this.optTarnStatusSuccess.Location = new System.Drawing.Point(89, 14);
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
            // frmDPReleaseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 525);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.lblSelfileloc);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lbldispRelease);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.dtgrdView);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "frmDPReleaseView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DP Release View";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPReleaseView_KeyPress);
            this.Load += new System.EventHandler(this.frmDPReleaseView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
