/*
 * Windows Forms admin screen that edits DP gateway settings in a SQL Server database through
 * stored procedures. It has two tabs: one for each DP's URLs, status, vendor link, key files and
 * authentication details, and one for the broker mapping of an active DP. Load creates the log
 * writer, then the connection held on the frmMain instance, then fills the first tab; every later
 * query reuses that connection, and commands open and close it around each run. Picking a DP
 * cascades: the vendor list is shown and rebound, the DP row's URLs and stored keys are loaded,
 * then its auth details. Key contents and the last vendor id live in form fields and carry from
 * loading through to Update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using FT.GenericBL;
using eBuzzBL;
using FT.iNetNet;
using System.IO;



namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Summary description for frmDPConfiguration.
    /// </summary>

    public class frmDPConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the Load handler; the catch blocks that write to it depend on Load having run
        /// first.
        /// </summary>
        private LogWriter objLogWriter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton optBankActive;
        private System.Windows.Forms.RadioButton optBankInActive;
        private System.Windows.Forms.RadioButton optBlockYes;
        private System.Windows.Forms.RadioButton optBlockNo;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.TabPage tbBroker;
        private System.Windows.Forms.ComboBox cmbBrokerDP;
        private System.Windows.Forms.Button cmbBrokerUpdate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox gbBrokerStatus;
        private System.Windows.Forms.RadioButton optBrokerInactive;
        private System.Windows.Forms.RadioButton optBrokerActive;
        private System.Windows.Forms.TextBox txtAgencyName;
        private System.Windows.Forms.Label lblAgencyName;
        private System.Windows.Forms.TextBox txtAgencyId;
        private System.Windows.Forms.Label lblAgencyId;
        private System.Windows.Forms.Label lblBrokerDPName;
        private System.Windows.Forms.TabPage tbDP;
        private System.Windows.Forms.Label lblStatusbank;
        private System.Windows.Forms.GroupBox gbDPStatus;
        private System.Windows.Forms.RadioButton optDPInactive;
        private System.Windows.Forms.RadioButton optDPActive;
        private System.Windows.Forms.TextBox txtDPReturnURL;
        private System.Windows.Forms.Label lblDPReturnURL;
        private System.Windows.Forms.TextBox txtDPDispName;
        private System.Windows.Forms.Label lblDPDispName;
        private System.Windows.Forms.Button cmdDPUpdate;
        private System.Windows.Forms.TextBox txtDPHVURL;
        private System.Windows.Forms.Label lblDPHVURL;
        private System.Windows.Forms.ComboBox cmbDPName;
        private System.Windows.Forms.Label lblDPDPName;
        private System.Windows.Forms.TabControl tbcDPAdmin;
        private System.Windows.Forms.GroupBox grpAuthDetails;
        private System.Windows.Forms.TextBox txtAuthPassword;
        private System.Windows.Forms.TextBox txtAuthUserName;
        private System.Windows.Forms.Label lblAuthPwd;
        private System.Windows.Forms.Label lblAuthUName;
        private System.Windows.Forms.TextBox txtRelId;
        private System.Windows.Forms.Label lblRelId;
        private TextBox txtDPHoldURL;
        private Label lblDPHoldURL;
        private TextBox textBox2;
        private Label label2;
        private TextBox txtDPReleaseURL;
        private Label lblDPReleaseURL;
        private TextBox txtDPHoldURLCNT;
        private Label label1;
        private Label lblMultiDPHVURL;
        private TextBox txtMultiDPReleaseURL;
        private Label lblMultiDPReleaseURL;
        private TextBox txtMultiDPHoldURL;
        private Label lblMultiDPHoldURL;
        private TextBox txtMultiDPHVURL;
        private ComboBox cmbDPVendor; 
        private Label lblDPVendorName;
        private GroupBox grpFileUpload;
        private Button btnBrowse;
        private TextBox txtFile;
        private Label lblFile;
        private OpenFileDialog fdFileOpen;
        private Button btnBrowse1;
        private TextBox txtFile1;
        private Label label3;
        private Button btnUpload;
        string strPublicKeyFileContent = "";
        /// <summary>
        /// Private-key counterpart of strPublicKeyFileContent, with the same lifecycle.
        /// </summary>
        string strPrivateKeyFileContent = "";
        
        /// <summary>
        /// A frmMain instance created here only to carry connDPAdmin and daDPAdmin. Every query on
        /// this form goes through that one connection, and each fill replaces the adapter.
        /// </summary>
        frmMain Main = new frmMain();
        /// <summary>
        /// Vendor id last loaded or committed for the selected DP.
        /// cmbDPVendor_SelectionChangeCommitted compares a new pick against it to decide whether to
        /// warn about relinking.
        /// </summary>
        string strDPVendor = "";

        /// <summary>
        /// Only builds the controls; no data is read until the Load event.
        /// </summary>
        public frmDPConfiguration()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Form Load
        /// </summary>
        private void frmDPConfiguration_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Must come before LoadConfig, because LoadConfig's catch block writes to
                // objLogWriter.
                objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
                // LoadConfig never changes its return value, so it returns 0 even after a caught
                // failure; in that case the error has already been shown and logged there.
                if (LoadConfig() != 0)
                {
                    objLogWriter.WriteLog("frmDPConfiguration", "frmDPConfiguration_Load", "Unable To Start the Application as either Web.Config File is missing");
                    Close();
                }
                // Runs the tab handler by hand so the initially selected tab (index 0, tbDP in the
                // designer) gets filled. The handler ignores sender and e, so nulls are safe here.
                tbcDPAdmin_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Load Configuration
        /// </summary>
        /// <returns></returns>
        private int LoadConfig()
        {
            int nRetStatus = 0;
            try
            {
                // Only constructs the connection and stores it on Main; nothing opens it here.
                // Each command opens and closes it later, and SqlDataAdapter.Fill opens and closes
                // it by itself when it is closed.
                Main.connDPAdmin = new SqlConnection(GenericConfigManager.DPGATEWAY_CONN_STRING);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "LoadConfig", ex.ToString());
            }
            return nRetStatus;
        }
        /// <summary>
        /// Tabcontrol SelectedIndexChanged Event
        /// </summary>
        private void tbcDPAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tabs are matched by TabPage.Name, so renaming a page in the designer silently stops
            // this handler from filling it.
            if (tbcDPAdmin.TabPages[tbcDPAdmin.SelectedIndex].Name == "tbDP")
            {
                cmbDPName.Focus();
                // Sets the multi-URL layout before FillDPDetails fills the fields. Repeating it
                // each time the tab is selected just reassigns the same sizes and labels.
                ShowHideMultiDPUrl();
                FillDPDetails();
            }
            else if (tbcDPAdmin.TabPages[tbcDPAdmin.SelectedIndex].Name == "tbBroker")
            {
                cmbBrokerDP.Focus();
                // Clears the broker fields and both radio buttons before the DP list is rebound,
                // so nothing from the last DP stays on screen when no mapping loads.
                txtAgencyId.Text = "";
                txtAgencyName.Text = "";
                optBrokerActive.Checked = false;
                optBrokerInactive.Checked = false;
                FillBrokerDPDetails();
            }
        }
        /// <summary>
        /// Update DP Details On Update
        /// </summary>
        private void cmdDPUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A null value, a "-" value or a blank value all count as no DP selected. The same
                // test guards delete and the selection handler.
                if (cmbDPName.SelectedValue != null && cmbDPName.SelectedValue.ToString().Trim() != "-" && cmbDPName.SelectedValue.ToString().Trim().Length > 0)
                {
                    int iP = 0;
                    int iVendor = 0;
                    string strDPVendorId1 = string.Empty;
                    // Index saved so the same DP can be selected again after FillDPDetails rebinds
                    // the list on success.
                    iP = cmbDPName.SelectedIndex;

                    // Checks run in on-screen order and stop at the first empty field, moving
                    // focus there. The return URL and the CNT hold URL are not required.
                    if (txtDPDispName.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter DP Display Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtDPDispName.Focus();
                        return;
                    }
                    if (txtDPHVURL.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter DP Holding View URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtDPHVURL.Focus();
                        return;
                    }
                    if (txtDPHoldURL.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter DP Hold URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtDPHoldURL.Focus();
                        return;
                    }
                    if (txtDPReleaseURL.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter DP Release URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtDPReleaseURL.Focus();
                        return;
                    }
                    // The second URL set is required only when the config value is exactly "ON";
                    // the match is case-sensitive, so "on" counts as off.
                    if (PGConfigManager.DP_MULTIDP_URL_OPTION != null && PGConfigManager.DP_MULTIDP_URL_OPTION == "ON")
                    {
                        if (txtMultiDPHVURL.Text.Trim() == "")
                        {
                            MessageBox.Show("Please enter DP Holding View URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtMultiDPHVURL.Focus();
                            return;
                        }
                        if (txtMultiDPHoldURL.Text.Trim() == "")
                        {
                            MessageBox.Show("Please enter DP Hold URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtMultiDPHoldURL.Focus();
                            return;
                        }
                        if (txtMultiDPReleaseURL.Text.Trim() == "")
                        {
                            MessageBox.Show("Please enter DP Release URL", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtMultiDPReleaseURL.Focus();
                            return;
                        }
                    }
                    SqlCommand sCmd = new SqlCommand();
                    String strquery = string.Empty;
                    int rowaff, rowAff2;

                    // The vendor path depends on visibility, which ShowHideDPVendorDetails sets
                    // from the selected row's IsDPVendorLinkedBank flag.
                    if (cmbDPVendor.Visible == true)
                    {
                        // Index 0 counts as no vendor chosen, and the update is refused while the
                        // vendor box is shown.
                        if (cmbDPVendor.SelectedIndex > 0)
                        {
                            iVendor = cmbDPVendor.SelectedIndex;
                            // Whatever this lookup returns is passed as @VendorGroupId, with null
                            // sent as an empty string.
                            strDPVendorId1 = CommonMethods.GetDPVendorGroupId(cmbDPVendor.SelectedValue.ToString());
                            // Key contents are read from disk only for the vendor value "SYNERGY"
                            // and only when both paths are filled. Otherwise the contents already
                            // held are sent. A read failure empties both and stops the update.
                            if (cmbDPVendor.SelectedValue.ToString().Trim() == "SYNERGY")
                            {
                                #region Key Upload

                                try
                                {
                                    if (txtFile.Text.Length > 0 && txtFile1.Text.Length > 0)
                                    {
                                        strPublicKeyFileContent = File.ReadAllText(txtFile.Text);
                                        strPrivateKeyFileContent = File.ReadAllText(txtFile1.Text);
                                    }
                                    // The paths are cleared after a good read. A second Update
                                    // without browsing again then sends the contents already held
                                    // in the fields.
                                    txtFile.Text = "";
                                    txtFile1.Text = "";
                                }
                                catch (Exception ex)
                                {
                                    objLogWriter.WriteLog("frmDPConfiguration", "btnUpload_Click", ex.ToString());
                                    txtFile.Text = "";
                                    txtFile1.Text = "";
                                    strPublicKeyFileContent = "";
                                    strPrivateKeyFileContent = "";
                                    MessageBox.Show("Error occured in File upload", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                #endregion
                            }
                            else
                            {
                                // Any other vendor sends empty strings for both keys, whatever
                                // FillDPURL loaded.
                                strPublicKeyFileContent = "";
                                strPrivateKeyFileContent = "";
                            }

                            // Arguments are passed by position, so their order must match the
                            // procedure's parameter order. This form passes 16 values, including
                            // the literal 1 in the 14th place.
                            strquery = "EXEC stp_UpdateDPDetails @DPId, @DispName, @HVURL, @ReturnURL, @Active, @HoldURL, @ReleaseURL, @HoldURLCNT, @MultiHVURL, @MultiHoldURL, @MultiReleaseURL, @VendorId, @VendorGroupId, 1, @PublicKey, @PrivateKey";
                            sCmd.Parameters.AddWithValue("@VendorId", cmbDPVendor.SelectedValue.ToString());
                            sCmd.Parameters.AddWithValue("@VendorGroupId", strDPVendorId1 ?? string.Empty);
                            sCmd.Parameters.AddWithValue("@PublicKey", strPublicKeyFileContent ?? string.Empty);
                            sCmd.Parameters.AddWithValue("@PrivateKey", strPrivateKeyFileContent ?? string.Empty);
                        }
                        else
                        {
                            MessageBox.Show("Please enter DP Vendor", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmbDPVendor.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // Here no vendor or key parameters are added. The two empty literals fill
                        // the 12th and 13th positions, where the vendor form of the call passes
                        // @VendorId and @VendorGroupId.
                        strquery = "EXEC stp_UpdateDPDetails @DPId, @DispName, @HVURL, @ReturnURL, @Active, @HoldURL, @ReleaseURL, @HoldURLCNT, @MultiHVURL, @MultiHoldURL, @MultiReleaseURL, '', ''";
                    }

                    sCmd.Parameters.AddWithValue("@DPId", cmbDPName.SelectedValue.ToString());
                    sCmd.Parameters.AddWithValue("@DispName", txtDPDispName.Text.Trim());
                    sCmd.Parameters.AddWithValue("@HVURL", txtDPHVURL.Text.Trim());
                    sCmd.Parameters.AddWithValue("@ReturnURL", txtDPReturnURL.Text.Trim());
                    // Active goes as the string "1" or "0" from the radio button.
                    sCmd.Parameters.AddWithValue("@Active", (optDPActive.Checked == true ? 1 : 0).ToString());
                    sCmd.Parameters.AddWithValue("@HoldURL", txtDPHoldURL.Text.Trim());
                    sCmd.Parameters.AddWithValue("@ReleaseURL", txtDPReleaseURL.Text.Trim());
                    sCmd.Parameters.AddWithValue("@HoldURLCNT", txtDPHoldURLCNT.Text.Trim());
                    // The second URL set is sent every time, even when its boxes are hidden, with
                    // whatever text they hold.
                    sCmd.Parameters.AddWithValue("@MultiHVURL", txtMultiDPHVURL.Text.Trim());
                    sCmd.Parameters.AddWithValue("@MultiHoldURL", txtMultiDPHoldURL.Text.Trim());
                    sCmd.Parameters.AddWithValue("@MultiReleaseURL", txtMultiDPReleaseURL.Text.Trim());

                    sCmd.CommandText = strquery;
                    sCmd.Connection = Main.connDPAdmin;

                    // Opening an already-open SqlConnection throws. Each path on this form closes
                    // the connection in a finally block, so it is always closed between clicks.
                    Main.connDPAdmin.Open();
                    try
                    {
                        // No transaction wraps the two commands. If the auth save throws after
                        // this update has run, the DP update stays, and the outer catch reports
                        // the error.
                        rowaff = sCmd.ExecuteNonQuery();

                        SqlCommand sCmd1 = new SqlCommand();
                        string strEncPwd = string.Empty;
                        // A blank password is sent as an empty string rather than encrypted.
                        // Otherwise the trimmed text goes through Functions.Encrypting, which
                        // pairs with the Decrypting call in FillDPAuthDetails.
                        if (txtAuthPassword.Text.Trim().Length > 0)
                        {
                            strEncPwd = Functions.Encrypting(txtAuthPassword.Text.Trim());
                        }
                        string strAuthQuery = "EXEC stp_DPSaveBankAuthDetails @DPId, @UserName, @Password";
                        sCmd1.Parameters.AddWithValue("@DPId", cmbDPName.SelectedValue.ToString());
                        sCmd1.Parameters.AddWithValue("@UserName", txtAuthUserName.Text);
                        sCmd1.Parameters.AddWithValue("@Password", strEncPwd ?? string.Empty);
                        sCmd1.CommandText = strAuthQuery;
                        sCmd1.Connection = Main.connDPAdmin;
                        rowAff2 = 0;
                        rowAff2 = sCmd1.ExecuteNonQuery();
                    }
                    finally
                    {
                        // Closes the connection even when either command throws; the exception
                        // then reaches the outer catch.
                        Main.connDPAdmin.Close();
                    }
                    // Both commands must report at least one row. A procedure that returns no row
                    // count makes ExecuteNonQuery give -1, and that is shown as an error here even
                    // though the command ran.
                    if (rowaff > 0 && rowAff2 > 0)
                    {
                        MessageBox.Show("DP details updated successfully", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The rebind re-runs the selection handler. Setting SelectedIndex back to
                        // iP then reloads the saved DP's details, and with them the vendor list.
                        FillDPDetails();
                        cmbDPName.SelectedIndex = iP;
                        if (cmbDPVendor.Visible == true)
                        {
                            // Puts back the vendor chosen before the reload and records it as the
                            // committed vendor, so the next change is compared against it.
                            cmbDPVendor.SelectedIndex = iVendor;
                            strDPVendor = cmbDPVendor.SelectedValue.ToString().Trim();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error Occured while updating DP details", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Please select DP Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbDPName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "cmdDPUpdate_Click", ex.ToString());
            }
        }
        /// <summary>
        /// Delete DP Details On Delete
        /// </summary>
        private void cmdDPDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                SqlCommand sCmd = new SqlCommand();
                // Same selection test as in Update; delete runs only after the user answers Yes.
                if (cmbDPName.SelectedValue != null && cmbDPName.SelectedValue.ToString().Trim() != "-" && cmbDPName.SelectedValue.ToString().Trim().Length > 0)
                {
                    if (MessageBox.Show("Are you sure you want to delete DP details", "DP Gateway Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {

                        sCmd.CommandText = "EXEC stp_DeleteDPDetails @DPId";
                        sCmd.Parameters.AddWithValue("@DPId", cmbDPName.SelectedValue.ToString());
                        sCmd.Connection = Main.connDPAdmin;

                        Main.connDPAdmin.Open();

                        int rowaff;
                        try
                        {
                            rowaff = sCmd.ExecuteNonQuery();
                        }
                        finally
                        {
                            Main.connDPAdmin.Close();
                        }
                        // Success means at least one row was reported; the list is then reloaded
                        // so the deleted DP drops out.
                        if (rowaff > 0)
                        {
                            MessageBox.Show("DP details deleted Successfully", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            FillDPDetails();
                        }
                        else
                        {
                            MessageBox.Show("Error occured while deleting DP details", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select DP Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "cmdDPDelete_Click", ex.ToString());
            }
        }
        /// <summary>
        /// Fill DP Details
        /// </summary>
        private void FillDPDetails()
        {
            try
            {
                DataSet dsDPDetails = new DataSet();
                // Each fill replaces Main.daDPAdmin with a new adapter, so no method on this form
                // keeps an adapter between calls.
                Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetDPDetails", Main.connDPAdmin);
                Main.daDPAdmin.Fill(dsDPDetails);

                // Assumes the procedure returns at least one result set; Tables[0] would throw
                // otherwise, and the catch below reports it.
                if (dsDPDetails.Tables[0].Rows.Count > 0)
                {
                    // The list is bound to the filtered rows, with the bank name shown and the
                    // bank id as the value. Later handlers cast SelectedItem to DataRowView, so
                    // this source must bind as rows.
                    cmbDPName.DataSource = CommonMethods.FilterDPList(dsDPDetails.Tables[0]);
                    cmbDPName.DisplayMember = "sDPBankName";
                    cmbDPName.ValueMember = "sDPBankId";
                    // Called by hand so the fields follow whichever item the new binding leaves
                    // selected.
                    cmbDPName_SelectedIndexChanged(null, null);
                }
                else
                {
                    MessageBox.Show("No DP Details found", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "FillDPDetails", ex.ToString());
            }
        }
        /// <summary>
        /// cmdDPName SelectedIndex_Changed
        /// </summary>
        private void cmbDPName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbDPName.SelectedValue != null && cmbDPName.SelectedValue.ToString().Trim() != "-" && cmbDPName.SelectedValue.ToString().Trim().Length > 0)
            {
                // ShowHideDPVendorDetails must run before FillDPURL, because FillDPURL checks
                // cmbDPVendor.Visible and reads its DataSource to pick the linked vendor.
                txtDPDispName.Text = cmbDPName.Text;
                ShowHideDPVendorDetails();
                FillDPURL(cmbDPName.SelectedValue.ToString());
                // Key file paths picked for the last DP are dropped so they are not uploaded with
                // the next one.
                txtFile.Text = "";
                txtFile1.Text = "";
            }
            else
            {
                txtDPDispName.Text = "";
                txtDPHVURL.Text = "";
                txtDPReturnURL.Text = "";
                if (cmbDPName.Items.Count > 0)
                {
                    // Moves to the first item, which raises this handler again if the index
                    // changes. When the first item is itself a placeholder, the repeated call
                    // lands here and setting 0 again changes nothing, so it stops.
                    cmbDPName.SelectedIndex = 0;
                }
                txtAuthUserName.Text = string.Empty;
                txtAuthPassword.Text = string.Empty;
                txtRelId.Text = string.Empty;

                txtDPHoldURL.Text = string.Empty;
                txtDPHoldURLCNT.Text = string.Empty;
                txtDPReleaseURL.Text = string.Empty;

                txtMultiDPHVURL.Text = "";
                txtMultiDPHoldURL.Text = "";
                txtMultiDPReleaseURL.Text = "";

                // Without a valid DP, the vendor box and the upload group are hidden, so Update
                // would take the path without a vendor.
                lblDPVendorName.Visible = false;
                cmbDPVendor.Visible = false;
                grpFileUpload.Visible = false;
                txtFile.Text = "";
                txtFile1.Text = "";
            }
        }
        /// <summary>
        /// Fill DP URL
        /// </summary>
        /// <param name="DPId"></param>
        private void FillDPURL(string DPId)
        {
            try
            {
                // Cleared first so that a DP whose row has no key columns does not keep the
                // previous DP's keys.
                strPublicKeyFileContent = "";
                strPrivateKeyFileContent = "";

                DataSet dsDPDetails = new DataSet();
                // The same procedure as in FillDPDetails, now given @DPId; only the first row
                // returned is read.
                Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetDPDetails @DPId", Main.connDPAdmin);
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPId", DPId ?? string.Empty);
                Main.daDPAdmin.Fill(dsDPDetails);

                if (dsDPDetails != null && dsDPDetails.Tables[0].Rows.Count > 0)
                {
                    txtDPHVURL.Text = dsDPDetails.Tables[0].Rows[0]["sDPBankURL"].ToString();
                    txtDPReturnURL.Text = dsDPDetails.Tables[0].Rows[0]["sDPReturnURL"].ToString();

                    // sActive must parse as an integer; a non-number throws, and the catch shows a
                    // general error and skips the auth details. Any value other than 1 selects
                    // Inactive.
                    if (int.Parse(dsDPDetails.Tables[0].Rows[0]["sActive"].ToString()) == 1)
                    {
                        optDPActive.Checked = true;
                    }
                    else
                    {
                        optDPInactive.Checked = true;
                    }

                    txtDPHoldURL.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sDPHoldURL"]);
                    txtDPReleaseURL.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sDPReleaseURL"]);
                    // The CNT hold URL comes from the sDPBankCNTURL column.
                    txtDPHoldURLCNT.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sDPBankCNTURL"]);

                    // The second URL set, the vendor id and the key columns are each read only if
                    // the result has that column, so the method also works when the procedure does
                    // not return them.
                    if (dsDPDetails.Tables[0].Columns.Contains("sMultiDPBankURL"))
                    {
                        txtMultiDPHVURL.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sMultiDPBankURL"]);
                    }
                    if (dsDPDetails.Tables[0].Columns.Contains("sMultiDPHoldURL"))
                    {
                        txtMultiDPHoldURL.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sMultiDPHoldURL"]);
                    }
                    if (dsDPDetails.Tables[0].Columns.Contains("sMultiDPReleaseURL"))
                    {
                        txtMultiDPReleaseURL.Text = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sMultiDPReleaseURL"]);
                    }

                    if (cmbDPVendor.Visible == true && dsDPDetails.Tables[0].Columns.Contains("sDPVendorId"))
                    {
                        // The vendor id is read from the DP list row bound to cmbDPName, not from
                        // the row just fetched.
                        var row = (DataRowView)cmbDPName.SelectedItem;
                        var dt1 = (DataTable)cmbDPVendor.DataSource;

                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // Only the vendor side is upper-cased. For example, with vendor row 2
                            // holding "synergy" and the DP row holding "SYNERGY", index 2 is
                            // selected and the upload group shown. A DP value of "Synergy" would
                            // match nothing, and the vendor box would keep its old selection.
                            if (Convert.ToString(dt1.Rows[i][0]).ToUpper() == Convert.ToString(row["sDPVendorId"]))
                            {
                                cmbDPVendor.SelectedIndex = i;
                                cmbDPVendor.SelectedValue = Convert.ToString(row["sDPVendorId"]);
                                strDPVendor = Convert.ToString(row["sDPVendorId"]).Trim();
                                //Show Upload only for Synergy
                                grpFileUpload.Visible = strDPVendor == "SYNERGY" ? true : false;
                                break;
                            }
                        }
                    }
                    if (dsDPDetails.Tables[0].Columns.Contains("sDPPublicKey"))
                    {
                        strPublicKeyFileContent = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sDPPublicKey"]);
                    }
                    if (dsDPDetails.Tables[0].Columns.Contains("sDPPrivateKey"))
                    {
                        strPrivateKeyFileContent = Convert.ToString(dsDPDetails.Tables[0].Rows[0]["sDPPrivateKey"]);
                    }
                }
                else
                {
                    txtDPHVURL.Text = "";
                    txtDPReturnURL.Text = "";
                    txtDPHoldURL.Text = "";
                    txtDPHoldURLCNT.Text = "";
                    txtDPReleaseURL.Text = "";
                    // The second URL set is cleared only when it is in use, so hidden boxes keep
                    // their text otherwise.
                    if (PGConfigManager.DP_MULTIDP_URL_OPTION != null && PGConfigManager.DP_MULTIDP_URL_OPTION == "ON")
                    {
                        txtMultiDPHVURL.Text = "";
                        txtMultiDPHoldURL.Text = "";
                        txtMultiDPReleaseURL.Text = "";
                    }
                }

                // Runs in both branches, so the auth fields are refreshed even when no DP row came
                // back.
                FillDPAuthDetails(DPId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error In Showing DP Details", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "FillDPURL", ex.ToString());
            }
        }
        /// <summary>
        /// Save Broker- DP Mapping On Update
        /// </summary>
        private void cmbBrokerUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Index 0 counts as no DP chosen, as in cmbBrokerDP_SelectedIndexChanged.
                if (cmbBrokerDP.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select DP Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbBrokerDP.Focus();
                    return;
                }
                if (txtAgencyId.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Broker Id", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAgencyId.Focus();
                    return;
                }
                // Both checks use Functions.ContainOnlyAlphaNumeric; the name check passes true as
                // the second argument where the id check passes false, and its warning allows
                // spaces. The id check runs on trimmed text after the blank check.
                if (Functions.ContainOnlyAlphaNumeric(txtAgencyId.Text.Trim(), false, false) == false)
                {
                    MessageBox.Show("Only alphanumeric characters are allowed in Broker Id", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAgencyId.Focus();
                    return;
                }
                // This test is on untrimmed text, so a name made only of spaces passes here and is
                // checked by the next test instead.
                if (txtAgencyName.Text == "")
                {
                    MessageBox.Show("Please enter Broker Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAgencyName.Focus();
                    return;
                }
                if (Functions.ContainOnlyAlphaNumeric(txtAgencyName.Text.Trim(), true, false) == false)
                {
                    MessageBox.Show("Only alphanumeric characters and Space are allowed in Broker Name", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAgencyName.Focus();
                    return;
                }
                // Both radio buttons can be unchecked after the tab handler clears them, so one
                // must be picked again.
                if (optBrokerActive.Checked == false && optBrokerInactive.Checked == false)
                {
                    MessageBox.Show("Please select Active or Inactive", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    optBrokerActive.Focus();
                    return;
                }

                SqlCommand sCmd = new SqlCommand();
                string strquery = "EXEC stp_UpdateDPBrokerMappingDetails @BrokerId, @BrokerName, @DPId, @Active, @RelationId";
                sCmd.Parameters.AddWithValue("@BrokerId", txtAgencyId.Text.Trim());
                sCmd.Parameters.AddWithValue("@BrokerName", txtAgencyName.Text.Trim());
                sCmd.Parameters.AddWithValue("@DPId", cmbBrokerDP.SelectedValue.ToString());
                sCmd.Parameters.AddWithValue("@Active", (optBrokerActive.Checked == true ? 1 : 0).ToString());
                // The relation id is optional and sent trimmed, even when blank.
                sCmd.Parameters.AddWithValue("@RelationId", txtRelId.Text.Trim());
                sCmd.CommandText = strquery;
                sCmd.Connection = Main.connDPAdmin;
                Main.connDPAdmin.Open();
                int rowaff;
                try
                {
                    rowaff = sCmd.ExecuteNonQuery();
                }
                finally
                {
                    Main.connDPAdmin.Close();
                }
                // Only a negative count counts as failure here. For example, -1 shows the error,
                // while 0 shows success. Update on the DP tab instead requires a count above zero.
                if (rowaff < 0)
                {
                    MessageBox.Show("Error in updating Broker details", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Broker details updated successfully", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fill Active DP Details For Broker DP Mapping
        /// </summary>
        private void FillBrokerDPDetails()
        {
            try
            {
                DataSet dsDPDetails = new DataSet();
                // Only active DPs are offered for mapping, filtered with the same
                // CommonMethods.FilterDPList as the DP tab.
                Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetActiveDPDetails", Main.connDPAdmin);
                Main.daDPAdmin.Fill(dsDPDetails);

                if (dsDPDetails.Tables[0].Rows.Count > 0)
                {
                    cmbBrokerDP.DataSource = CommonMethods.FilterDPList(dsDPDetails.Tables[0]);
                    cmbBrokerDP.DisplayMember = "sDPBankName";
                    cmbBrokerDP.ValueMember = "sDPBankId";
                }
                else
                {
                    MessageBox.Show("No active DP Details found", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "FillBrokerDPDetails", ex.ToString());
            }
        }
        /// <summary>
        /// Close Form On Exit
        /// </summary>
        private void cmdExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Fill Broker Details On DP-Broker Mapping SelectedIndexChanged
        /// </summary>
        private void cmbBrokerDP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // An empty list or index 0 resets the broker fields and defaults the status to
                // Inactive instead of querying.
                if (cmbBrokerDP.Items.Count > 0 && cmbBrokerDP.SelectedIndex > 0)
                {
                    FillAgencyDetails();
                }
                else
                {
                    txtAgencyId.Text = "";
                    txtAgencyName.Text = "";
                    optBrokerActive.Checked = false;
                    optBrokerInactive.Checked = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fill Broker Details
        /// </summary>
        private void FillAgencyDetails()
        {
            try
            {
                DataSet dsAgency = new DataSet();
                string strquery = "EXEC stp_GetDPBrokerMappingDetails @DPId";
                Main.daDPAdmin = new SqlDataAdapter(strquery, Main.connDPAdmin);
                // Convert.ToString turns a null SelectedValue into an empty string, so the
                // parameter is never null.
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPId", Convert.ToString(cmbBrokerDP.SelectedValue));
                Main.daDPAdmin.Fill(dsAgency);

                if (dsAgency.Tables.Count > 0 && dsAgency.Tables[0].Rows.Count > 0)
                {
                    // Only the first mapping row is shown. Convert.ToString gives an empty string
                    // for a database null.
                    txtAgencyId.Text = Convert.ToString(dsAgency.Tables[0].Rows[0]["sBrokerId"]);
                    txtAgencyName.Text = Convert.ToString(dsAgency.Tables[0].Rows[0]["sBrokerName"]);
                    txtRelId.Text = Convert.ToString(dsAgency.Tables[0].Rows[0]["sRelationId"]);

                    // A null or non-numeric sActive gives a string int.Parse cannot read; it
                    // throws, and the catch shows the message, leaving the id and name already
                    // filled.
                    if (int.Parse(Convert.ToString(dsAgency.Tables[0].Rows[0]["sActive"])) == 1)
                    {
                        optBrokerActive.Checked = true;
                    }
                    else
                    {
                        optBrokerInactive.Checked = true;
                    }
                }
                else
                {
                    txtAgencyId.Text = "";
                    txtAgencyName.Text = "";
                    optBrokerActive.Checked = false;
                    optBrokerInactive.Checked = true;
                    // The relation id is cleared only when no mapping comes back. The tab handler
                    // does not clear it, so it can carry over until this runs.
                    txtRelId.Text = "";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// FillDPAuthDetails
        /// </summary>
        /// <param name="strDPId"></param>
        private void FillDPAuthDetails(string strDPId)
        {
            try
            {
                DataSet dsAgency = new DataSet();
                string strquery = "EXEC stp_DPGetBankAuthDetails @DPId";
                Main.daDPAdmin = new SqlDataAdapter(strquery, Main.connDPAdmin);
                Main.daDPAdmin.SelectCommand.Parameters.AddWithValue("@DPId", strDPId ?? string.Empty);
                Main.daDPAdmin.Fill(dsAgency);

                if (dsAgency.Tables.Count > 0 && dsAgency.Tables[0].Rows.Count > 0)
                {
                    txtAuthUserName.Text = Convert.ToString(dsAgency.Tables[0].Rows[0]["sUserName"]);
                    // The stored password is decrypted into the masked box. Update re-encrypts
                    // whatever the box holds, so an unchanged box saves the same password again.
                    txtAuthPassword.Text = Functions.Decrypting(Convert.ToString(dsAgency.Tables[0].Rows[0]["sPassword"]));
                }
                else
                {
                    txtAuthUserName.Text = string.Empty;
                    txtAuthPassword.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FillDPAuthDetails", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// ShowHideMultiDPUrl
        /// </summary>
        private void ShowHideMultiDPUrl()
        {
            try
            {
                // Same exact "ON" test as in Update. The relabelling marks the first set as CDSL
                // and the second as NSDL.
                if (PGConfigManager.DP_MULTIDP_URL_OPTION != null && PGConfigManager.DP_MULTIDP_URL_OPTION == "ON")
                {
                    lblDPHVURL.Text = "DP Holding View URL (CDSL)";
                    lblDPHoldURL.Text = "DP Hold URL (CDSL)";
                    lblDPReleaseURL.Text = "DP Release URL (CDSL)";
                    lblMultiDPHVURL.Text = "DP Holding View URL (NSDL)";
                    lblMultiDPHoldURL.Text = "DP Hold URL (NSDL)";
                    lblMultiDPReleaseURL.Text = "DP Release URL (NSDL)";
                }
                else
                {
                    // Shrinks the form to close the gap left by the hidden second URL set. The
                    // form goes from 659 to 560 high and the tab control from 607 to 508, 99 fewer
                    // each. The upload group moves from y 470 to 368, where the first hidden box
                    // sat, and Update moves from 550 to 448, 102 up each.
                    this.ClientSize = new System.Drawing.Size(712, 560);
                    this.tbcDPAdmin.Size = new System.Drawing.Size(640, 508);
                    this.tbDP.Size = new System.Drawing.Size(632, 482);
                    this.tbBroker.Size = new System.Drawing.Size(632, 482);
                    this.grpFileUpload.Location = new System.Drawing.Point(55, 368);
                    this.cmdDPUpdate.Location = new System.Drawing.Point(276, 448);
                    this.cmdExit.Location = new System.Drawing.Point(312, 526);

                    // Hides the second URL set so it is not shown. Update still sends whatever
                    // text these boxes hold.
                    lblMultiDPHVURL.Visible = false;
                    txtMultiDPHVURL.Visible = false;
                    lblMultiDPHoldURL.Visible = false;
                    txtMultiDPHoldURL.Visible = false;
                    lblMultiDPReleaseURL.Visible = false;
                    txtMultiDPReleaseURL.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "ShowHideMultiDPUrl", ex.ToString());
            }
        }
        /// <summary>
        /// ShowHideDPVendor
        /// </summary>
        private void ShowHideDPVendorDetails()
        {
            try
            {
                DataSet ds1 = new DataSet();

                // Index 0 hides the vendor controls. Any other index reads IsDPVendorLinkedBank
                // from the bound row, and Convert.ToBoolean throws on a value it cannot convert,
                // which the catch reports.
                if (cmbDPName.SelectedIndex != 0)
                {
                    if (Convert.ToBoolean(((DataRowView)cmbDPName.SelectedItem).Row["IsDPVendorLinkedBank"]) == true)
                    {
                        lblDPVendorName.Visible = true;
                        cmbDPVendor.Visible = true;
                        // The vendor list is fetched again on every DP change. If it comes back
                        // empty, the box keeps its previous data source.
                        Main.daDPAdmin = new SqlDataAdapter("EXEC stp_GetDPVendors", Main.connDPAdmin);
                        Main.daDPAdmin.Fill(ds1);

                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            cmbDPVendor.DataSource = CommonMethods.FilterDPVendorList(ds1.Tables[0]);
                            cmbDPVendor.DisplayMember = "sVendorName";
                            cmbDPVendor.ValueMember = "sVendorId";
                        }
                    }
                    else
                    {
                        lblDPVendorName.Visible = false;
                        cmbDPVendor.Visible = false;
                        // For a DP without a linked vendor, the upload group is hidden too. In the
                        // linked branch its visibility is left for FillDPURL to set.
                        grpFileUpload.Visible = false;
                    }
                }
                else
                {
                    lblDPVendorName.Visible = false;
                    cmbDPVendor.Visible = false;
                    grpFileUpload.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "ShowHideDPVendorDetails", ex.ToString());
            }
        }
        /// <summary>
        /// cmbDPVendor_SelectedIndexChanged
        /// </summary>
        private void cmbDPVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// cmbDPVendor_SelectionChangeCommitted
        /// </summary>
        private void cmbDPVendor_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                //Show Upload only for Synergy
                grpFileUpload.Visible = cmbDPVendor.SelectedValue.ToString().Trim() == "SYNERGY" ? true : false;
                txtFile.Text = "";
                txtFile1.Text = "";

                // Warns only when a committed vendor exists and the new pick differs from it. It
                // then records the pick, so another change compares against it. For example, with
                // "A" held and "B" picked, the text reads "A will be delinked and B will be linked
                // with" followed by column 1 of the DP row. Nothing is saved until Update.
                if (cmbDPVendor.SelectedIndex > 0 && strDPVendor.Length > 0 && cmbDPVendor.SelectedValue.ToString().Trim() != strDPVendor)
                {
                    MessageBox.Show(strDPVendor + " will be delinked and " + cmbDPVendor.SelectedValue + "  will be linked with " + ((DataRowView)cmbDPName.SelectedItem).Row[1].ToString().Trim() + ". Click on Update to save record", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    strDPVendor = cmbDPVendor.SelectedValue.ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Add Commands On Form keyPress   
        /// </summary>
        private void frmDPConfiguration_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 27 is Escape. KeyPreview is set on the form, so this runs before the
            // focused control handles the key.
            if (e.KeyChar == (Char)27)
            {
                Close();
            }
        }
        /// <summary>
        /// Browse Public.key file
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Both browse buttons share one dialog, so each opens in the folder the other last
            // used.
            if(fdFileOpen.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = fdFileOpen.FileName;
            }
        }
        /// <summary>
        /// Browse Private.key file
        /// </summary>
        private void btnBrowse1_Click(object sender, EventArgs e)
        {
            if (fdFileOpen.ShowDialog() == DialogResult.OK)
            {
                txtFile1.Text = fdFileOpen.FileName;
            }
        }
        /// <summary>
        /// Read Public And Private key Files
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            
            try
            {   
                // Both paths are needed; with either missing, nothing is read, and the held
                // contents stay as they are.
                if (txtFile.Text.Length > 0 && txtFile1.Text.Length > 0)
                {
                    strPublicKeyFileContent = File.ReadAllText(txtFile.Text);
                    strPrivateKeyFileContent = File.ReadAllText(txtFile1.Text);
                }
                else
                {
                    MessageBox.Show("Select File(s) to upload", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtFile.Text = "";
                txtFile1.Text = "";
            }
            catch (Exception ex)
            {
                // A failed read clears both paths but keeps any key contents held from before,
                // while the same failure during Update also empties the contents.
                MessageBox.Show("Error occured in File upload", "DP Gateway Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmDPConfiguration", "btnUpload_Click", ex.ToString());
                txtFile.Text = "";
                txtFile1.Text = "";
            }
        }

        #region System generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container's components, then lets the base form release its
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdExit = new System.Windows.Forms.Button();
            this.tbBroker = new System.Windows.Forms.TabPage();
            this.txtRelId = new System.Windows.Forms.TextBox();
            this.lblRelId = new System.Windows.Forms.Label();
            this.cmbBrokerDP = new System.Windows.Forms.ComboBox();
            this.cmbBrokerUpdate = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gbBrokerStatus = new System.Windows.Forms.GroupBox();
            this.optBrokerInactive = new System.Windows.Forms.RadioButton();
            this.optBrokerActive = new System.Windows.Forms.RadioButton();
            this.txtAgencyName = new System.Windows.Forms.TextBox();
            this.lblAgencyName = new System.Windows.Forms.Label();
            this.txtAgencyId = new System.Windows.Forms.TextBox();
            this.lblAgencyId = new System.Windows.Forms.Label();
            this.lblBrokerDPName = new System.Windows.Forms.Label();
            this.tbDP = new System.Windows.Forms.TabPage();
            this.txtMultiDPReleaseURL = new System.Windows.Forms.TextBox();
            this.lblMultiDPReleaseURL = new System.Windows.Forms.Label();
            this.txtMultiDPHoldURL = new System.Windows.Forms.TextBox();
            this.lblMultiDPHoldURL = new System.Windows.Forms.Label();
            this.txtMultiDPHVURL = new System.Windows.Forms.TextBox();
            this.lblMultiDPHVURL = new System.Windows.Forms.Label();
            this.grpFileUpload = new System.Windows.Forms.GroupBox();
            this.btnBrowse1 = new System.Windows.Forms.Button();
            this.txtFile1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.cmbDPVendor = new System.Windows.Forms.ComboBox();
            this.lblDPVendorName = new System.Windows.Forms.Label();
            this.txtDPHoldURLCNT = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDPReleaseURL = new System.Windows.Forms.TextBox();
            this.lblDPReleaseURL = new System.Windows.Forms.Label();
            this.txtDPHoldURL = new System.Windows.Forms.TextBox();
            this.lblDPHoldURL = new System.Windows.Forms.Label();
            this.grpAuthDetails = new System.Windows.Forms.GroupBox();
            this.txtAuthPassword = new System.Windows.Forms.TextBox();
            this.txtAuthUserName = new System.Windows.Forms.TextBox();
            this.lblAuthPwd = new System.Windows.Forms.Label();
            this.lblAuthUName = new System.Windows.Forms.Label();
            this.lblStatusbank = new System.Windows.Forms.Label();
            this.gbDPStatus = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.optDPInactive = new System.Windows.Forms.RadioButton();
            this.optDPActive = new System.Windows.Forms.RadioButton();
            this.txtDPReturnURL = new System.Windows.Forms.TextBox();
            this.lblDPReturnURL = new System.Windows.Forms.Label();
            this.txtDPDispName = new System.Windows.Forms.TextBox();
            this.lblDPDispName = new System.Windows.Forms.Label();
            this.cmdDPUpdate = new System.Windows.Forms.Button();
            this.txtDPHVURL = new System.Windows.Forms.TextBox();
            this.lblDPHVURL = new System.Windows.Forms.Label();
            this.cmbDPName = new System.Windows.Forms.ComboBox();
            this.lblDPDPName = new System.Windows.Forms.Label();
            this.tbcDPAdmin = new System.Windows.Forms.TabControl();
            this.fdFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.btnUpload = new System.Windows.Forms.Button();
            this.tbBroker.SuspendLayout();
            this.gbBrokerStatus.SuspendLayout();
            this.tbDP.SuspendLayout();
            this.grpFileUpload.SuspendLayout();
            this.grpAuthDetails.SuspendLayout();
            this.gbDPStatus.SuspendLayout();
            this.tbcDPAdmin.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdExit
            // 
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdExit.Location = new System.Drawing.Point(312, 625);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(76, 24);
            this.cmdExit.TabIndex = 14;
            this.cmdExit.Text = "&Close";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // tbBroker
            // 
            this.tbBroker.Controls.Add(this.txtRelId);
            this.tbBroker.Controls.Add(this.lblRelId);
            this.tbBroker.Controls.Add(this.cmbBrokerDP);
            this.tbBroker.Controls.Add(this.cmbBrokerUpdate);
            this.tbBroker.Controls.Add(this.lblStatus);
            this.tbBroker.Controls.Add(this.gbBrokerStatus);
            this.tbBroker.Controls.Add(this.txtAgencyName);
            this.tbBroker.Controls.Add(this.lblAgencyName);
            this.tbBroker.Controls.Add(this.txtAgencyId);
            this.tbBroker.Controls.Add(this.lblAgencyId);
            this.tbBroker.Controls.Add(this.lblBrokerDPName);
            this.tbBroker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbBroker.Location = new System.Drawing.Point(4, 22);
            this.tbBroker.Name = "tbBroker";
            this.tbBroker.Size = new System.Drawing.Size(632, 482);
            this.tbBroker.TabIndex = 2;
            this.tbBroker.Text = "Broker Details";
            // 
            // txtRelId
            // 
            this.txtRelId.Location = new System.Drawing.Point(231, 153);
            this.txtRelId.MaxLength = 50;
            this.txtRelId.Name = "txtRelId";
            this.txtRelId.Size = new System.Drawing.Size(224, 21);
            this.txtRelId.TabIndex = 4;
            // 
            // lblRelId
            // 
            this.lblRelId.Location = new System.Drawing.Point(101, 156);
            this.lblRelId.Name = "lblRelId";
            this.lblRelId.Size = new System.Drawing.Size(79, 13);
            this.lblRelId.TabIndex = 0;
            this.lblRelId.Text = "Relation Id";
            // 
            // cmbBrokerDP
            // 
            this.cmbBrokerDP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrokerDP.Location = new System.Drawing.Point(231, 47);
            this.cmbBrokerDP.Name = "cmbBrokerDP";
            this.cmbBrokerDP.Size = new System.Drawing.Size(224, 21);
            this.cmbBrokerDP.TabIndex = 1;
            this.cmbBrokerDP.SelectedIndexChanged += new System.EventHandler(this.cmbBrokerDP_SelectedIndexChanged);
            // 
            // cmbBrokerUpdate
            // 
            this.cmbBrokerUpdate.Location = new System.Drawing.Point(278, 230);
            this.cmbBrokerUpdate.Name = "cmbBrokerUpdate";
            this.cmbBrokerUpdate.Size = new System.Drawing.Size(76, 25);
            this.cmbBrokerUpdate.TabIndex = 8;
            this.cmbBrokerUpdate.Text = "&Update";
            this.cmbBrokerUpdate.Click += new System.EventHandler(this.cmbBrokerUpdate_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(101, 195);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(120, 24);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status";
            // 
            // gbBrokerStatus
            // 
            this.gbBrokerStatus.Controls.Add(this.optBrokerInactive);
            this.gbBrokerStatus.Controls.Add(this.optBrokerActive);
            this.gbBrokerStatus.Location = new System.Drawing.Point(231, 180);
            this.gbBrokerStatus.Name = "gbBrokerStatus";
            this.gbBrokerStatus.Size = new System.Drawing.Size(224, 40);
            this.gbBrokerStatus.TabIndex = 5;
            this.gbBrokerStatus.TabStop = false;
            // 
            // optBrokerInactive
            // 
            this.optBrokerInactive.Checked = true;
            this.optBrokerInactive.Location = new System.Drawing.Point(112, 15);
            this.optBrokerInactive.Name = "optBrokerInactive";
            this.optBrokerInactive.Size = new System.Drawing.Size(96, 17);
            this.optBrokerInactive.TabIndex = 7;
            this.optBrokerInactive.TabStop = true;
            this.optBrokerInactive.Text = "InActive";
            // 
            // optBrokerActive
            // 
            this.optBrokerActive.Location = new System.Drawing.Point(16, 15);
            this.optBrokerActive.Name = "optBrokerActive";
            this.optBrokerActive.Size = new System.Drawing.Size(72, 16);
            this.optBrokerActive.TabIndex = 6;
            this.optBrokerActive.TabStop = true;
            this.optBrokerActive.Text = "Active";
            // 
            // txtAgencyName
            // 
            this.txtAgencyName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAgencyName.Location = new System.Drawing.Point(231, 119);
            this.txtAgencyName.MaxLength = 50;
            this.txtAgencyName.Name = "txtAgencyName";
            this.txtAgencyName.Size = new System.Drawing.Size(224, 21);
            this.txtAgencyName.TabIndex = 3;
            // 
            // lblAgencyName
            // 
            this.lblAgencyName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAgencyName.Location = new System.Drawing.Point(101, 124);
            this.lblAgencyName.Name = "lblAgencyName";
            this.lblAgencyName.Size = new System.Drawing.Size(120, 24);
            this.lblAgencyName.TabIndex = 0;
            this.lblAgencyName.Text = "Broker Name";
            // 
            // txtAgencyId
            // 
            this.txtAgencyId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAgencyId.Location = new System.Drawing.Point(231, 82);
            this.txtAgencyId.MaxLength = 50;
            this.txtAgencyId.Name = "txtAgencyId";
            this.txtAgencyId.Size = new System.Drawing.Size(224, 21);
            this.txtAgencyId.TabIndex = 2;
            // 
            // lblAgencyId
            // 
            this.lblAgencyId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAgencyId.Location = new System.Drawing.Point(101, 87);
            this.lblAgencyId.Name = "lblAgencyId";
            this.lblAgencyId.Size = new System.Drawing.Size(120, 24);
            this.lblAgencyId.TabIndex = 0;
            this.lblAgencyId.Text = "Broker Id";
            // 
            // lblBrokerDPName
            // 
            this.lblBrokerDPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBrokerDPName.Location = new System.Drawing.Point(101, 52);
            this.lblBrokerDPName.Name = "lblBrokerDPName";
            this.lblBrokerDPName.Size = new System.Drawing.Size(120, 24);
            this.lblBrokerDPName.TabIndex = 0;
            this.lblBrokerDPName.Text = "DP Name";
            // 
            // tbDP
            // 
            this.tbDP.Controls.Add(this.txtMultiDPReleaseURL);
            this.tbDP.Controls.Add(this.lblMultiDPReleaseURL);
            this.tbDP.Controls.Add(this.txtMultiDPHoldURL);
            this.tbDP.Controls.Add(this.lblMultiDPHoldURL);
            this.tbDP.Controls.Add(this.txtMultiDPHVURL);
            this.tbDP.Controls.Add(this.lblMultiDPHVURL);
            this.tbDP.Controls.Add(this.grpFileUpload);
            this.tbDP.Controls.Add(this.cmbDPVendor);
            this.tbDP.Controls.Add(this.lblDPVendorName);
            this.tbDP.Controls.Add(this.txtDPHoldURLCNT);
            this.tbDP.Controls.Add(this.label1);
            this.tbDP.Controls.Add(this.txtDPReleaseURL);
            this.tbDP.Controls.Add(this.lblDPReleaseURL);
            this.tbDP.Controls.Add(this.txtDPHoldURL);
            this.tbDP.Controls.Add(this.lblDPHoldURL);
            this.tbDP.Controls.Add(this.grpAuthDetails);
            this.tbDP.Controls.Add(this.lblStatusbank);
            this.tbDP.Controls.Add(this.gbDPStatus);
            this.tbDP.Controls.Add(this.txtDPReturnURL);
            this.tbDP.Controls.Add(this.lblDPReturnURL);
            this.tbDP.Controls.Add(this.txtDPDispName);
            this.tbDP.Controls.Add(this.lblDPDispName);
            this.tbDP.Controls.Add(this.cmdDPUpdate);
            this.tbDP.Controls.Add(this.txtDPHVURL);
            this.tbDP.Controls.Add(this.lblDPHVURL);
            this.tbDP.Controls.Add(this.cmbDPName);
            this.tbDP.Controls.Add(this.lblDPDPName);
            this.tbDP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbDP.Location = new System.Drawing.Point(4, 22);
            this.tbDP.Name = "tbDP";
            this.tbDP.Size = new System.Drawing.Size(632, 581);
            this.tbDP.TabIndex = 4;
            this.tbDP.Text = "DP Details";
            // 
            // txtMultiDPReleaseURL
            // 
            this.txtMultiDPReleaseURL.Location = new System.Drawing.Point(177, 437);
            this.txtMultiDPReleaseURL.MaxLength = 150;
            this.txtMultiDPReleaseURL.Name = "txtMultiDPReleaseURL";
            this.txtMultiDPReleaseURL.Size = new System.Drawing.Size(400, 21);
            this.txtMultiDPReleaseURL.TabIndex = 22;
            // 
            // lblMultiDPReleaseURL
            // 
            this.lblMultiDPReleaseURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMultiDPReleaseURL.Location = new System.Drawing.Point(53, 437);
            this.lblMultiDPReleaseURL.Name = "lblMultiDPReleaseURL";
            this.lblMultiDPReleaseURL.Size = new System.Drawing.Size(135, 30);
            this.lblMultiDPReleaseURL.TabIndex = 21;
            this.lblMultiDPReleaseURL.Text = "DP Release URL (NSDL)";
            // 
            // txtMultiDPHoldURL
            // 
            this.txtMultiDPHoldURL.Location = new System.Drawing.Point(178, 405);
            this.txtMultiDPHoldURL.MaxLength = 150;
            this.txtMultiDPHoldURL.Name = "txtMultiDPHoldURL";
            this.txtMultiDPHoldURL.Size = new System.Drawing.Size(400, 21);
            this.txtMultiDPHoldURL.TabIndex = 20;
            // 
            // lblMultiDPHoldURL
            // 
            this.lblMultiDPHoldURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMultiDPHoldURL.Location = new System.Drawing.Point(52, 405);
            this.lblMultiDPHoldURL.Name = "lblMultiDPHoldURL";
            this.lblMultiDPHoldURL.Size = new System.Drawing.Size(136, 24);
            this.lblMultiDPHoldURL.TabIndex = 19;
            this.lblMultiDPHoldURL.Text = "DP Hold URL (NSDL)";
            // 
            // txtMultiDPHVURL
            // 
            this.txtMultiDPHVURL.Location = new System.Drawing.Point(177, 368);
            this.txtMultiDPHVURL.MaxLength = 150;
            this.txtMultiDPHVURL.Name = "txtMultiDPHVURL";
            this.txtMultiDPHVURL.Size = new System.Drawing.Size(400, 21);
            this.txtMultiDPHVURL.TabIndex = 18;
            // 
            // lblMultiDPHVURL
            // 
            this.lblMultiDPHVURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMultiDPHVURL.Location = new System.Drawing.Point(55, 368);
            this.lblMultiDPHVURL.Name = "lblMultiDPHVURL";
            this.lblMultiDPHVURL.Size = new System.Drawing.Size(135, 33);
            this.lblMultiDPHVURL.TabIndex = 17;
            this.lblMultiDPHVURL.Text = "DP Holding View URL (NSDL)";
            // 
            // grpFileUpload
            // 
            this.grpFileUpload.Controls.Add(this.btnBrowse1);
            this.grpFileUpload.Controls.Add(this.txtFile1);
            this.grpFileUpload.Controls.Add(this.label3);
            this.grpFileUpload.Controls.Add(this.btnBrowse);
            this.grpFileUpload.Controls.Add(this.txtFile);
            this.grpFileUpload.Controls.Add(this.lblFile);
            this.grpFileUpload.Location = new System.Drawing.Point(55, 470);
            this.grpFileUpload.Name = "grpFileUpload";
            this.grpFileUpload.Size = new System.Drawing.Size(574, 74);
            this.grpFileUpload.TabIndex = 13;
            this.grpFileUpload.TabStop = false;
            this.grpFileUpload.Text = "File Upload";
            // 
            // btnBrowse1
            // 
            this.btnBrowse1.Location = new System.Drawing.Point(478, 44);
            this.btnBrowse1.Name = "btnBrowse1";
            this.btnBrowse1.Size = new System.Drawing.Size(76, 24);
            this.btnBrowse1.TabIndex = 29;
            this.btnBrowse1.Text = "Browse";
            this.btnBrowse1.Click += new System.EventHandler(this.btnBrowse1_Click);
            // 
            // txtFile1
            // 
            this.txtFile1.Location = new System.Drawing.Point(123, 44);
            this.txtFile1.MaxLength = 25;
            this.txtFile1.Name = "txtFile1";
            this.txtFile1.Size = new System.Drawing.Size(331, 21);
            this.txtFile1.TabIndex = 28;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "Private key File";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(478, 17);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(76, 24);
            this.btnBrowse.TabIndex = 25;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(123, 17);
            this.txtFile.MaxLength = 25;
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(331, 21);
            this.txtFile.TabIndex = 11;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 20);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(86, 13);
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "Public key File";
            // 
            // cmbDPVendor
            // 
            this.cmbDPVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDPVendor.Location = new System.Drawing.Point(178, 338);
            this.cmbDPVendor.Name = "cmbDPVendor";
            this.cmbDPVendor.Size = new System.Drawing.Size(192, 21);
            this.cmbDPVendor.TabIndex = 24;
            this.cmbDPVendor.SelectionChangeCommitted += new System.EventHandler(this.cmbDPVendor_SelectionChangeCommitted);
            // 
            // lblDPVendorName
            // 
            this.lblDPVendorName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPVendorName.Location = new System.Drawing.Point(55, 341);
            this.lblDPVendorName.Name = "lblDPVendorName";
            this.lblDPVendorName.Size = new System.Drawing.Size(136, 24);
            this.lblDPVendorName.TabIndex = 23;
            this.lblDPVendorName.Text = "DP Vendor";
            // 
            // txtDPHoldURLCNT
            // 
            this.txtDPHoldURLCNT.Location = new System.Drawing.Point(177, 174);
            this.txtDPHoldURLCNT.MaxLength = 150;
            this.txtDPHoldURLCNT.Name = "txtDPHoldURLCNT";
            this.txtDPHoldURLCNT.Size = new System.Drawing.Size(400, 21);
            this.txtDPHoldURLCNT.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(55, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 24);
            this.label1.TabIndex = 16;
            this.label1.Text = "DP Hold URL (CNT)";
            // 
            // txtDPReleaseURL
            // 
            this.txtDPReleaseURL.Location = new System.Drawing.Point(178, 140);
            this.txtDPReleaseURL.MaxLength = 150;
            this.txtDPReleaseURL.Name = "txtDPReleaseURL";
            this.txtDPReleaseURL.Size = new System.Drawing.Size(400, 21);
            this.txtDPReleaseURL.TabIndex = 5;
            // 
            // lblDPReleaseURL
            // 
            this.lblDPReleaseURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPReleaseURL.Location = new System.Drawing.Point(54, 143);
            this.lblDPReleaseURL.Name = "lblDPReleaseURL";
            this.lblDPReleaseURL.Size = new System.Drawing.Size(135, 29);
            this.lblDPReleaseURL.TabIndex = 14;
            this.lblDPReleaseURL.Text = "DP Release URL";
            // 
            // txtDPHoldURL
            // 
            this.txtDPHoldURL.Location = new System.Drawing.Point(178, 108);
            this.txtDPHoldURL.MaxLength = 150;
            this.txtDPHoldURL.Name = "txtDPHoldURL";
            this.txtDPHoldURL.Size = new System.Drawing.Size(400, 21);
            this.txtDPHoldURL.TabIndex = 4;
            // 
            // lblDPHoldURL
            // 
            this.lblDPHoldURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPHoldURL.Location = new System.Drawing.Point(54, 111);
            this.lblDPHoldURL.Name = "lblDPHoldURL";
            this.lblDPHoldURL.Size = new System.Drawing.Size(136, 24);
            this.lblDPHoldURL.TabIndex = 12;
            this.lblDPHoldURL.Text = "DP Hold URL";
            // 
            // grpAuthDetails
            // 
            this.grpAuthDetails.Controls.Add(this.txtAuthPassword);
            this.grpAuthDetails.Controls.Add(this.txtAuthUserName);
            this.grpAuthDetails.Controls.Add(this.lblAuthPwd);
            this.grpAuthDetails.Controls.Add(this.lblAuthUName);
            this.grpAuthDetails.Location = new System.Drawing.Point(55, 275);
            this.grpAuthDetails.Name = "grpAuthDetails";
            this.grpAuthDetails.Size = new System.Drawing.Size(574, 47);
            this.grpAuthDetails.TabIndex = 10;
            this.grpAuthDetails.TabStop = false;
            this.grpAuthDetails.Text = "Authentication Details";
            // 
            // txtAuthPassword
            // 
            this.txtAuthPassword.Location = new System.Drawing.Point(403, 17);
            this.txtAuthPassword.MaxLength = 25;
            this.txtAuthPassword.Name = "txtAuthPassword";
            this.txtAuthPassword.PasswordChar = '*';
            this.txtAuthPassword.Size = new System.Drawing.Size(151, 21);
            this.txtAuthPassword.TabIndex = 12;
            // 
            // txtAuthUserName
            // 
            this.txtAuthUserName.Location = new System.Drawing.Point(127, 17);
            this.txtAuthUserName.MaxLength = 25;
            this.txtAuthUserName.Name = "txtAuthUserName";
            this.txtAuthUserName.Size = new System.Drawing.Size(151, 21);
            this.txtAuthUserName.TabIndex = 11;
            // 
            // lblAuthPwd
            // 
            this.lblAuthPwd.AutoSize = true;
            this.lblAuthPwd.Location = new System.Drawing.Point(337, 20);
            this.lblAuthPwd.Name = "lblAuthPwd";
            this.lblAuthPwd.Size = new System.Drawing.Size(61, 13);
            this.lblAuthPwd.TabIndex = 1;
            this.lblAuthPwd.Text = "Password";
            // 
            // lblAuthUName
            // 
            this.lblAuthUName.AutoSize = true;
            this.lblAuthUName.Location = new System.Drawing.Point(52, 20);
            this.lblAuthUName.Name = "lblAuthUName";
            this.lblAuthUName.Size = new System.Drawing.Size(65, 13);
            this.lblAuthUName.TabIndex = 0;
            this.lblAuthUName.Text = "UserName";
            // 
            // lblStatusbank
            // 
            this.lblStatusbank.Location = new System.Drawing.Point(53, 242);
            this.lblStatusbank.Name = "lblStatusbank";
            this.lblStatusbank.Size = new System.Drawing.Size(100, 23);
            this.lblStatusbank.TabIndex = 10;
            this.lblStatusbank.Text = "Status";
            // 
            // gbDPStatus
            // 
            this.gbDPStatus.Controls.Add(this.textBox2);
            this.gbDPStatus.Controls.Add(this.label2);
            this.gbDPStatus.Controls.Add(this.optDPInactive);
            this.gbDPStatus.Controls.Add(this.optDPActive);
            this.gbDPStatus.Location = new System.Drawing.Point(177, 229);
            this.gbDPStatus.Name = "gbDPStatus";
            this.gbDPStatus.Size = new System.Drawing.Size(224, 40);
            this.gbDPStatus.TabIndex = 7;
            this.gbDPStatus.TabStop = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(8, -32);
            this.textBox2.MaxLength = 150;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(400, 21);
            this.textBox2.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(-116, -23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 24);
            this.label2.TabIndex = 14;
            this.label2.Text = "DP URL";
            // 
            // optDPInactive
            // 
            this.optDPInactive.Location = new System.Drawing.Point(112, 16);
            this.optDPInactive.Name = "optDPInactive";
            this.optDPInactive.Size = new System.Drawing.Size(96, 17);
            this.optDPInactive.TabIndex = 9;
            this.optDPInactive.TabStop = true;
            this.optDPInactive.Text = "InActive";
            // 
            // optDPActive
            // 
            this.optDPActive.Checked = true;
            this.optDPActive.Location = new System.Drawing.Point(8, 16);
            this.optDPActive.Name = "optDPActive";
            this.optDPActive.Size = new System.Drawing.Size(72, 16);
            this.optDPActive.TabIndex = 8;
            this.optDPActive.TabStop = true;
            this.optDPActive.Text = "Active";
            // 
            // txtDPReturnURL
            // 
            this.txtDPReturnURL.Location = new System.Drawing.Point(177, 204);
            this.txtDPReturnURL.MaxLength = 150;
            this.txtDPReturnURL.Name = "txtDPReturnURL";
            this.txtDPReturnURL.Size = new System.Drawing.Size(400, 21);
            this.txtDPReturnURL.TabIndex = 6;
            // 
            // lblDPReturnURL
            // 
            this.lblDPReturnURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPReturnURL.Location = new System.Drawing.Point(53, 207);
            this.lblDPReturnURL.Name = "lblDPReturnURL";
            this.lblDPReturnURL.Size = new System.Drawing.Size(136, 24);
            this.lblDPReturnURL.TabIndex = 0;
            this.lblDPReturnURL.Text = "Return  URL";
            // 
            // txtDPDispName
            // 
            this.txtDPDispName.Location = new System.Drawing.Point(177, 43);
            this.txtDPDispName.MaxLength = 20;
            this.txtDPDispName.Name = "txtDPDispName";
            this.txtDPDispName.Size = new System.Drawing.Size(192, 21);
            this.txtDPDispName.TabIndex = 2;
            // 
            // lblDPDispName
            // 
            this.lblDPDispName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPDispName.Location = new System.Drawing.Point(53, 46);
            this.lblDPDispName.Name = "lblDPDispName";
            this.lblDPDispName.Size = new System.Drawing.Size(136, 24);
            this.lblDPDispName.TabIndex = 0;
            this.lblDPDispName.Text = "DP Display Name";
            // 
            // cmdDPUpdate
            // 
            this.cmdDPUpdate.Location = new System.Drawing.Point(278, 550);
            this.cmdDPUpdate.Name = "cmdDPUpdate";
            this.cmdDPUpdate.Size = new System.Drawing.Size(76, 24);
            this.cmdDPUpdate.TabIndex = 13;
            this.cmdDPUpdate.Text = "&Update";
            this.cmdDPUpdate.Click += new System.EventHandler(this.cmdDPUpdate_Click);
            // 
            // txtDPHVURL
            // 
            this.txtDPHVURL.Location = new System.Drawing.Point(177, 77);
            this.txtDPHVURL.MaxLength = 150;
            this.txtDPHVURL.Name = "txtDPHVURL";
            this.txtDPHVURL.Size = new System.Drawing.Size(400, 21);
            this.txtDPHVURL.TabIndex = 3;
            // 
            // lblDPHVURL
            // 
            this.lblDPHVURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPHVURL.Location = new System.Drawing.Point(53, 80);
            this.lblDPHVURL.Name = "lblDPHVURL";
            this.lblDPHVURL.Size = new System.Drawing.Size(136, 31);
            this.lblDPHVURL.TabIndex = 0;
            this.lblDPHVURL.Text = "DP Holding View URL";
            // 
            // cmbDPName
            // 
            this.cmbDPName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDPName.Location = new System.Drawing.Point(177, 11);
            this.cmbDPName.Name = "cmbDPName";
            this.cmbDPName.Size = new System.Drawing.Size(192, 21);
            this.cmbDPName.TabIndex = 1;
            this.cmbDPName.SelectedIndexChanged += new System.EventHandler(this.cmbDPName_SelectedIndexChanged);
            // 
            // lblDPDPName
            // 
            this.lblDPDPName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDPDPName.Location = new System.Drawing.Point(53, 13);
            this.lblDPDPName.Name = "lblDPDPName";
            this.lblDPDPName.Size = new System.Drawing.Size(136, 24);
            this.lblDPDPName.TabIndex = 0;
            this.lblDPDPName.Text = "DP Name";
            // 
            // tbcDPAdmin
            // 
            this.tbcDPAdmin.Controls.Add(this.tbDP);
            this.tbcDPAdmin.Controls.Add(this.tbBroker);
            this.tbcDPAdmin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbcDPAdmin.Location = new System.Drawing.Point(30, 12);
            this.tbcDPAdmin.Name = "tbcDPAdmin";
            this.tbcDPAdmin.SelectedIndex = 0;
            this.tbcDPAdmin.Size = new System.Drawing.Size(640, 607);
            this.tbcDPAdmin.TabIndex = 0;
            this.tbcDPAdmin.SelectedIndexChanged += new System.EventHandler(this.tbcDPAdmin_SelectedIndexChanged);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(0, 0);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 0;
            // 
            // frmDPConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(712, 659);
            this.Controls.Add(this.tbcDPAdmin);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "frmDPConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DP Gateway Configuration";
            this.Load += new System.EventHandler(this.frmDPConfiguration_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDPConfiguration_KeyPress);
            this.tbBroker.ResumeLayout(false);
            this.tbBroker.PerformLayout();
            this.gbBrokerStatus.ResumeLayout(false);
            this.tbDP.ResumeLayout(false);
            this.tbDP.PerformLayout();
            this.grpFileUpload.ResumeLayout(false);
            this.grpFileUpload.PerformLayout();
            this.grpAuthDetails.ResumeLayout(false);
            this.grpAuthDetails.PerformLayout();
            this.gbDPStatus.ResumeLayout(false);
            this.gbDPStatus.PerformLayout();
            this.tbcDPAdmin.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
