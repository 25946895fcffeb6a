/*
 * Backs a payment gateway admin form's screens for three tasks: mapping vendor bank ids to a
 * selected bank, keeping member records, and showing or hiding per-bank credential fields for
 * agencies. Every database call runs a stored procedure on Main.connPGAdmin. The command is built
 * by CreatePGAdminCommand or passed as literal text, then read through the shared Main.daPGAdmin
 * adapter or executed directly. Combo boxes carry sentinel values: "0" for the "Select" row, "-1"
 * for "New" or no choice, and the placeholder bank id "A". The handlers branch on these to pick
 * add, update or clear modes. Most handlers catch every exception, show its message and log it
 * through objLogWriter.
 */
using System;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Security.Cryptography;

namespace PaymentGateway.PGAdmin
{
    #region ------------------ frmPGConfiguration -------------------

    public partial class frmPGConfiguration : Form
    {
        /// <summary>
        /// Last row returned by stp_GetPGMappedBankDetails. Both
        /// cmbMappedBankName_SelectedIndexChanged and CheckNewMappedBankAvailibility overwrite it,
        /// so it reflects whichever of them ran most recently.
        /// </summary>
        private System.Data.DataRow _drMappedBankDisplayName;
        /// <summary>
        /// When this holds "1", cmdUpdateMappedBank_Click updates the vendor bank chosen in
        /// cmbMappedBankName; any other value sends it down the add path, which first checks
        /// availability.
        /// </summary>
        private string strUpdateSelected;
        private LogWriter objLogWriter;
        /// <summary>
        /// Supplies the shared connection connPGAdmin and the adapter field daPGAdmin, which each
        /// query here replaces with a new adapter before filling.
        /// </summary>
        private frmMain Main;

        private System.Windows.Forms.ComboBox cmbExchange;
        private System.Windows.Forms.ComboBox cmbAgencyBank;
        private System.Windows.Forms.RadioButton optInactive;
        private System.Windows.Forms.RadioButton optActive;
        private System.Windows.Forms.TextBox txtAgencyName;
        private System.Windows.Forms.TextBox txtAgencyId;
        private System.Windows.Forms.TextBox txtMemberLogin;
        private System.Windows.Forms.Label lblMemberLogin;
        /// <summary>
        /// Shared by the member screen and the agency credential section. The member screen
        /// encrypts its text before saving; cmbMemberId_SelectedIndexChanged hides, shows or
        /// disables it per bank.
        /// </summary>
        private System.Windows.Forms.TextBox txtMemberPwd;
        private System.Windows.Forms.Label lblMemberPwd;
        private System.Windows.Forms.ComboBox cmbMemberId;

        private System.Windows.Forms.ComboBox cmbMember;
        private System.Windows.Forms.TextBox txtMemberName;
        private System.Windows.Forms.TextBox txtMemberId;

        private System.Windows.Forms.ComboBox cmbMappingBankName;
        private System.Windows.Forms.ComboBox cmbMappedBankName;
        private System.Windows.Forms.TextBox txtMappedBankId;
        private System.Windows.Forms.TextBox txtMappedBankDisplayName;
        private System.Windows.Forms.RadioButton optMappedBankInactive;
        private System.Windows.Forms.RadioButton optMappedBankActive;
        private System.Windows.Forms.RadioButton rdbtnNo;
        private System.Windows.Forms.RadioButton rdbtnYes;
        private System.Windows.Forms.TextBox txtRequestHASHKey;
        private System.Windows.Forms.Label lblRequestHASHKey;
        private System.Windows.Forms.TextBox txtResponseHASHKey;
        private System.Windows.Forms.Label lblResponseHASHKey;

        /// <summary>
        /// Fills the vendor bank detail fields for the bank chosen in cmbMappedBankName under the
        /// bank chosen in cmbMappingBankName. A value of "-1" means no vendor bank is selected and
        /// clears the fields. A returned row with sAvailibility "0" is taken as an existing mapping
        /// and loaded. A row with any other availability leaves the fields as they were, and an
        /// empty result clears them.
        /// </summary>
        private void cmbMappedBankName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string strBankId = cmbMappedBankName.SelectedValue.ToString().Trim();

                if (strBankId != "-1")
                {
                    System.Data.DataSet objDataSet = new DataSet();
                    string strMappingBankId = cmbMappingBankName.SelectedValue.ToString().Trim();
                    // The mapping bank id comes first and the vendor bank id second, the same
                    // order CheckNewMappedBankAvailibility uses for this procedure.
                    Main.daPGAdmin = new SqlDataAdapter(CreatePGAdminCommand("stp_GetPGMappedBankDetails", strMappingBankId, strBankId));
                    Main.daPGAdmin.Fill(objDataSet);
                    if (objDataSet.Tables[0] != null)
                    {
                        if (objDataSet.Tables[0].Rows.Count > 0)
                        {
                            this._drMappedBankDisplayName = objDataSet.Tables[0].Rows[0];
                            if (this._drMappedBankDisplayName["sAvailibility"].ToString().Trim() == "0")
                            {
                                this.txtMappedBankId.Text = this._drMappedBankDisplayName["sMappedBankId"].ToString().Trim();
                                this.txtMappedBankDisplayName.Text = this._drMappedBankDisplayName["sMappedBankName"].ToString().Trim();
                                // sActive must parse as a 16-bit integer, or Convert throws and
                                // the catch reports it. A value of 1 checks Active and 0 checks
                                // Inactive; anything else, e.g. 2, leaves both radio buttons
                                // unchecked.
                                int active = System.Convert.ToInt16(this._drMappedBankDisplayName["sActive"].ToString().Trim());
                                this.optMappedBankActive.Checked = (active == 1) ? true : false;
                                this.optMappedBankInactive.Checked = (active == 0) ? true : false;
                            }
                        }
                        else
                        {
                            this.txtMappedBankId.Text = string.Empty;
                            this.txtMappedBankDisplayName.Text = string.Empty;
                            this.optMappedBankInactive.Checked = false;
                            this.optMappedBankActive.Checked = false;
                        }
                    }
                }
                else
                {
                    this.txtMappedBankId.Text = string.Empty;
                    this.txtMappedBankDisplayName.Text = string.Empty;
                    this.optMappedBankInactive.Checked = false;
                    this.optMappedBankActive.Checked = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "PGConfig", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbMappedBankName_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Runs the availability check with notification on, so a free id also gets a confirming
        /// message; the boolean result is discarded.
        /// </summary>
        private void lnkCheckAvailability_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.CheckNewMappedBankAvailibility(true);
        }

        /// <summary>
        /// Saves a vendor bank mapping through stp_SetMappedBankDetails, in update mode when
        /// strUpdateSelected is "1" and in add mode otherwise. The procedure's first row carries an
        /// ErrorMessage column. An empty value means success; otherwise the text is split on '|'
        /// and its first two parts are shown on separate lines.
        /// </summary>
        private void cmdUpdateMappedBank_Click(object sender, EventArgs e)
        {
            try
            {
                int intptr;
                string strQuery = string.Empty;
                string[] strMsg = new string[2];
                DataSet objDataSet = new DataSet();
                if (this.strUpdateSelected == "1")
                {
                    // Update mode takes the vendor bank id from the cmbMappedBankName selection,
                    // not from txtMappedBankId. The status sent is 1 when Active is checked and 0
                    // otherwise, including when neither radio button is checked.
                    if (this.cmbMappedBankName.SelectedValue != null && this.cmbMappedBankName.SelectedValue.ToString().Trim() != "-1")
                    {
                        if (this.txtMappedBankDisplayName.Text.Length == 0)
                        {
                            MessageBox.Show("Please enter Vendor Bank Display Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.txtMappedBankDisplayName.Focus();
                        }
                        else
                        {
                            // The index is saved before the mapping-bank handler reruns, so the
                            // same list position is selected again after that handler has run.
                            intptr = this.cmbMappedBankName.SelectedIndex;
                            Main.daPGAdmin = new SqlDataAdapter(CreatePGAdminCommand("stp_SetMappedBankDetails", this.cmbMappingBankName.SelectedValue.ToString(), this.cmbMappedBankName.SelectedValue.ToString(), this.txtMappedBankDisplayName.Text.Trim(), (this.optMappedBankActive.Checked ? 1 : 0).ToString()));
                            Main.daPGAdmin.Fill(objDataSet);
                            if (objDataSet.Tables[0] != null && objDataSet.Tables[0].Rows.Count > 0)
                            {
                                strQuery = objDataSet.Tables[0].Rows[0]["ErrorMessage"].ToString().Trim();
                                if (strQuery.Length == 0)
                                {
                                    cmbMappingBankName_SelectedIndexChanged(null, null);
                                    cmbMappedBankName.SelectedIndex = intptr;
                                    MessageBox.Show("Vendor Bank details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // The error text must contain a '|'. With none, strMsg has one
                                    // element, strMsg[1] throws IndexOutOfRangeException, and the
                                    // outer catch shows and logs that instead.
                                    strMsg = strQuery.Split('|');
                                    MessageBox.Show(strMsg[0].ToString() + "\n" + strMsg[1].ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.txtMappedBankDisplayName.Select();
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.cmbMappedBankName.Focus();
                    }
                }
                else if (this.CheckNewMappedBankAvailibility(false))
                {
                    if (this.txtMappedBankDisplayName.Text.Length == 0)
                    {
                        MessageBox.Show("Please enter display name of the Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtMappedBankDisplayName.Focus();
                    }
                    else if (!(this.optMappedBankActive.Checked || this.optMappedBankInactive.Checked))
                    {
                        MessageBox.Show("Please select Active/Inactive status of the Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        intptr = this.cmbMappedBankName.SelectedIndex;
                        // The new vendor bank id is read from the typed txtMappedBankId rather
                        // than from the combo, since a new id is not yet in the list.
                        Main.daPGAdmin = new SqlDataAdapter(CreatePGAdminCommand("stp_SetMappedBankDetails", this.cmbMappingBankName.SelectedValue.ToString(), this.txtMappedBankId.Text.Trim(), this.txtMappedBankDisplayName.Text.Trim(), (this.optMappedBankActive.Checked ? 1 : 0).ToString()));
                        Main.daPGAdmin.Fill(objDataSet);
                        if (objDataSet.Tables[0] != null && objDataSet.Tables[0].Rows.Count > 0)
                        {
                            strQuery = objDataSet.Tables[0].Rows[0]["ErrorMessage"].ToString().Trim();
                            if (strQuery.Length == 0)
                            {
                                this.cmbMappingBankName_SelectedIndexChanged(null, null);
                                MessageBox.Show("Vendor Bank added successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                strMsg = strQuery.Split('|');
                                MessageBox.Show(strMsg[0].ToString() + "\n" + strMsg[1].ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.txtMappedBankDisplayName.Select();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdUpdateMappedBank_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected vendor bank mapping after a Yes/No confirmation. The command runs
        /// through ExecuteNonQuery directly, so connPGAdmin must already be open; the adapter Fill
        /// calls elsewhere open and close a closed connection themselves. Success is judged by a
        /// positive affected-row count as reported to ADO.NET.
        /// </summary>
        private void cmdDeleteMappedBank_Click(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                if (this.cmbMappedBankName.SelectedValue != null && this.cmbMappedBankName.SelectedValue.ToString().Trim() != "-1")
                {
                    // Button1, which is Yes here, is the default, so pressing Enter confirms the
                    // delete.
                    if (MessageBox.Show("Are you sure you want to delete selected Vendor Bank", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        cmd = CreatePGAdminCommand("stp_DeleteMappedBankDetails", this.cmbMappingBankName.SelectedValue.ToString(), this.cmbMappedBankName.SelectedValue.ToString());
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            this.cmbMappingBankName_SelectedIndexChanged(null, null);
                            MessageBox.Show("Vendor Bank deleted successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Error occurred while deleting Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cmbMappedBankName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdDeleteMappedBank_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Asks stp_GetPGMappedBankDetails whether txtMappedBankId can be mapped to the bank chosen
        /// in cmbMappingBankName. Returns true only when the first returned row has sAvailibility
        /// "1". False comes back for a missing selection ("-1"), a blank id, an empty result, a
        /// taken id, or any exception; exceptions are only logged, with no message box.
        /// bShowNotification controls just the success message, so add mode can call it quietly.
        /// </summary>
        private bool CheckNewMappedBankAvailibility(bool bShowNotification)
        {
            bool bResult = false;
            try
            {
                string strBankId = cmbMappingBankName.SelectedValue.ToString();
                if (strBankId.Equals("-1"))
                {
                    MessageBox.Show("Please select Mapping Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbMappingBankName.Select();
                    return false;
                }

                string strMappedBankId = txtMappedBankId.Text.Trim();
                if (strMappedBankId.Length == 0)
                {
                    MessageBox.Show("Please enter Bank Id to be Mapped with the selected Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMappedBankId.Focus();
                    return false;
                }

                System.Data.DataSet objDataSet = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter(CreatePGAdminCommand("stp_GetPGMappedBankDetails", strBankId, strMappedBankId));
                Main.daPGAdmin.Fill(objDataSet);
                if (objDataSet.Tables[0] != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    this._drMappedBankDisplayName = objDataSet.Tables[0].Rows[0];
                    if (this._drMappedBankDisplayName["sAvailibility"].ToString() == "1")
                    {
                        bResult = true;
                        if (bShowNotification)
                        {
                            MessageBox.Show("The Vendor Bank Id is available to be Mapped with the PaymentGateway Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        MessageBox.Show("The Vendor Bank Id is already mapped with the PaymentGateway Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtMappedBankId.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "CheckNewMappedBankAvailibility", ex.ToString());
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Binds ddlMember to a two-column Text/Value table of every member id from
        /// stp_GetMemberDetails called with '' and 'A'. Row 0 is always "Select"/"0", and each
        /// member id fills both columns. When cOpt is 'Y', a final "New"/"-1" row is added and the
        /// combo takes focus. For members M1 and M2 with cOpt 'Y', the list reads Select, M1, M2,
        /// New with values 0, M1, M2, -1. cmbMember_SelectedIndexChanged relies on these sentinels.
        /// </summary>
        private void FillMemberDetails(char cOpt, ComboBox ddlMember)
        {
            System.Data.DataSet objDataSet = null;
            try
            {

                objDataSet = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetMemberDetails '', 'A'", Main.connPGAdmin);
                Main.daPGAdmin.Fill(objDataSet);

                System.Data.DataTable dt = new DataTable();
                dt.Columns.Add("Text", typeof(string));
                dt.Columns.Add("Value", typeof(string));

                System.Data.DataRow dr = dt.NewRow();
                dr[0] = "Select";
                dr[1] = "0";
                dt.Rows.Add(dr);

                foreach (System.Data.DataRow dtRow in objDataSet.Tables[0].Rows)
                {
                    // The id goes into both columns, so the combo shows ids only; names are
                    // fetched separately by GetMemberDetails.
                    System.Data.DataRow dr1 = dt.NewRow();
                    dr1[0] = Convert.ToString(dtRow["sMemberId"]);
                    dr1[1] = Convert.ToString(dtRow["sMemberId"]);
                    dt.Rows.Add(dr1);
                    dr1 = null;
                }
                if (cOpt == 'Y')
                {
                    System.Data.DataRow dr2 = dt.NewRow();
                    dr2[0] = "New";
                    dr2[1] = "-1";
                    dt.Rows.Add(dr2);
                }
                ddlMember.DataSource = dt;
                ddlMember.DisplayMember = "Text";
                ddlMember.ValueMember = "Value";
                ddlMember.SelectedIndex = 0;
                if (cOpt == 'Y')
                {
                    ddlMember.Select();
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillMemberDetails", ex.ToString());
                return;
            }
            finally
            {
                objDataSet.Dispose();
            }
        }

        /// <summary>
        /// Maps the member combo's value to a mode. "Select" (index 0 or value "0") disables and
        /// clears both text boxes, and "New" ("-1") enables both for a fresh entry. Any other value
        /// loads that member, with the id locked and only the name editable. btnMemberSubmit_Click
        /// later reads txtMemberId.Enabled to tell add from modify, so the enabled state set here
        /// picks the operation.
        /// </summary>
        private void cmbMember_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cmbMember.SelectedIndex == 0 || cmbMember.SelectedValue.ToString().Trim() == "0")
                {
                    txtMemberId.Enabled = false; txtMemberId.Text = "";
                    txtMemberName.Enabled = false; txtMemberName.Text = "";
                }
                else if (cmbMember.SelectedValue.ToString().Trim() == "-1")
                {
                    txtMemberId.Enabled = true; txtMemberId.Text = "";
                    txtMemberName.Enabled = true; txtMemberName.Text = "";
                    txtMemberId.Focus();
                }
                else
                {
                    txtMemberId.Enabled = false;
                    txtMemberName.Enabled = true;
                    GetMemberDetails(cmbMember.SelectedValue.ToString().Trim());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbMember_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Validates the member fields, then saves through InsertMemberDetails: "A" when
        /// txtMemberId is editable (the "New" entry), "M" otherwise. A result of 0 refreshes the
        /// list and resets the form. A result of 1 means the member already exists and reopens a
        /// blank entry. Anything else, including the 2 returned after an exception, reports an
        /// error and resets.
        /// </summary>
        private void btnMemberSubmit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the "Select" value is refused here; "New" passes and is caught by the id
                // check below if txtMemberId is still blank.
                if (cmbMember.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Please select Member Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbMember.Focus();
                    return;
                }
                if (txtMemberId.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Member Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMemberId.Focus();
                    return;
                }
                if (txtMemberName.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Member Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMemberName.Focus();
                    return;
                }
                Int32 iResult = 0;
                if (txtMemberId.Enabled == true)
                {
                    iResult = InsertMemberDetails(txtMemberId.Text.Trim(), txtMemberName.Text.Trim(), txtMemberPwd.Text.Trim(), "A");
                }
                else
                {
                    iResult = InsertMemberDetails(txtMemberId.Text.Trim(), txtMemberName.Text.Trim(), txtMemberPwd.Text.Trim(), "M");
                }
                if (iResult == 0)
                {// succeeded
                    MessageBox.Show("Member details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The list is rebuilt so an added member appears; the index reset and clears
                    // that follow return the screen to its idle state.
                    FillMemberDetails('Y', cmbMember);
                    cmbMember.SelectedIndex = 0;
                    txtMemberId.Enabled = false; txtMemberId.Text = "";
                    txtMemberName.Enabled = false; txtMemberName.Text = "";
                    txtMemberPwd.Text = "";
                }
                else if (iResult == 1)
                {// already exists.
                    MessageBox.Show("Member details already exists, please re-enter", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMemberId.Enabled = true; txtMemberId.Text = "";
                    txtMemberName.Enabled = true; txtMemberName.Text = "";
                    txtMemberPwd.Text = "";
                    txtMemberId.Focus();
                }
                else
                {
                    MessageBox.Show("Error in updating Member details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbMember.SelectedIndex = 0;
                    txtMemberId.Enabled = false; txtMemberId.Text = "";
                    txtMemberName.Enabled = false; txtMemberName.Text = "";
                    txtMemberPwd.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnMemberSubmit_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Resets the member combo to "Select" and locks and empties the id and name boxes; the
        /// password box keeps its text.
        /// </summary>
        private void btnMemberClear_Click(System.Object sender, System.EventArgs e)
        {
            cmbMember.SelectedIndex = 0;

            txtMemberId.Enabled = false; txtMemberId.Text = "";
            txtMemberName.Enabled = false; txtMemberName.Text = "";
        }

        /// <summary>
        /// Deletes the selected member through InsertMemberDetails with "D". It sends the id, name
        /// and password currently in the text boxes, as loaded by GetMemberDetails. "Select" and
        /// "New" are both refused, since neither names an existing member. Any non-zero result,
        /// including 1, counts as failure.
        /// </summary>
        private void btnMemberDelete_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (cmbMember.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Please select a Member Id to delete", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbMember.Focus(); return;
                }
                if (cmbMember.SelectedValue.ToString() == "-1")
                {
                    MessageBox.Show("Please select a Member Id to delete", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbMember.Focus(); return;
                }
                if (MessageBox.Show("Are you sure you want to delete the record ?", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (InsertMemberDetails(txtMemberId.Text.Trim(), txtMemberName.Text.Trim(), txtMemberPwd.Text.Trim(), "D") == 0)
                    {   // succeeded
                        MessageBox.Show("Member details deleted successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        FillMemberDetails('Y', cmbMember);
                        cmbMember.SelectedIndex = 0;
                        txtMemberId.Enabled = false; txtMemberId.Text = "";
                        txtMemberName.Enabled = false; txtMemberName.Text = "";
                    }
                    else
                    {
                        MessageBox.Show("Error in deleting Member details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cmbMember.SelectedIndex = 0;
                        txtMemberId.Enabled = false; txtMemberId.Text = "";
                        txtMemberName.Enabled = false; txtMemberName.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnMemberDelete_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Loads one member through stp_GetMemberDetails with option "C" and copies the first row's
        /// id, name and decrypted password into the text boxes. A blank stored password stays blank
        /// instead of being passed to Functions.Decrypting. An empty result leaves the boxes
        /// unchanged.
        /// </summary>
        private void GetMemberDetails(string strMemberId)
        {
            System.Data.DataSet objDataSet = null;
            try
            {
                objDataSet = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter(CreatePGAdminCommand("stp_GetMemberDetails", strMemberId, "C"));
                Main.daPGAdmin.Fill(objDataSet);
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        txtMemberId.Text = System.Convert.ToString(objDataSet.Tables[0].Rows[0]["sMemberId"]);
                        txtMemberName.Text = System.Convert.ToString(objDataSet.Tables[0].Rows[0]["sMemberName"]);
                        string strPasword = System.Convert.ToString(objDataSet.Tables[0].Rows[0]["sMemberPassword"]);
                        if (strPasword.Trim() != string.Empty)
                            txtMemberPwd.Text = Functions.Decrypting(strPasword);
                        else
                            txtMemberPwd.Text = string.Empty;
                    }
                }
                else
                {
                    txtMemberId.Text = ""; txtMemberName.Text = "";
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "GetMemberDetails", ex.ToString());
                return;
            }
            finally
            {
                objDataSet.Dispose();
            }
        }

        /// <summary>
        /// Runs stp_InsertMemberDetails with the trimmed id, name and password plus the operation
        /// code ("A", "M" or "D" from the callers), and returns the procedure's scalar as an Int32.
        /// A non-blank password is trimmed and passed through Functions.Encrypting first; a blank
        /// one is sent as an empty string. ExecuteScalar needs connPGAdmin already open.
        /// Convert.ToInt32 turns a null scalar into 0, which callers read as success. Any exception
        /// is shown, logged and mapped to 2.
        /// </summary>
        private Int32 InsertMemberDetails(string strMemberId, string strMemberName, string strPassword, string stOpt)
        {
            Int32 iResult = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                if (strPassword.Trim() != string.Empty)
                    strPassword = Functions.Encrypting(strPassword.Trim());
                else
                    strPassword = string.Empty;
                cmd = CreatePGAdminCommand("stp_InsertMemberDetails", strMemberId.Trim(), strMemberName.Trim(), strPassword.Trim(), stOpt);
                iResult = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "InsertMemberDetails", ex.ToString());
                iResult = 2;
            }
            return iResult;
        }

        /// <summary>
        /// Binds cmbAgencyBank to the active master banks from stp_PGGetActiveMasterBanks, after
        /// FT.iNetNet.CommonMethods.FilterPGBankList, plus a placeholder row with id "A" and name
        /// "Select Bank".
        /// </summary>
        private void FillAgencyBankDetails()
        {
            try
            {
                DataSet objDataSet = new DataSet();
                DataTable dt = new DataTable();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_PGGetActiveMasterBanks", Main.connPGAdmin);
                Main.daPGAdmin.Fill(objDataSet);
                dt = objDataSet.Tables[0];
                DataTable dt1 = FT.iNetNet.CommonMethods.FilterPGBankList(dt);
                System.Data.DataRow dr = dt1.NewRow();
                dr["sBankId"] = "A";
                dr["sBankName"] = "Select Bank";
                dt1.Rows.Add(dr);
                System.Data.DataView dv = dt1.DefaultView;
                // cmbMemberId_SelectedIndexChanged treats index 0 as "no bank", so the placeholder
                // is first only while every real id sorts after "A"; "ATOMPG", for example, does
                // because "A" is its prefix.
                dv.Sort = "sBankId asc";
                this.cmbAgencyBank.DataSource = dv;
                this.cmbAgencyBank.DisplayMember = "sBankName";
                this.cmbAgencyBank.ValueMember = "sBankId";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillAgencyBankDetails", ex.ToString());
            }
        }

        /// <summary>
        /// Sets up the agency credential fields for the bank selected in cmbAgencyBank, then loads
        /// or clears the agency details. The placeholder at index 0 and any bank outside the listed
        /// ids hide all four credential pairs. Listed banks start with login, password and both
        /// hash keys visible, and later checks narrow that set. FED keeps only the request hash
        /// key. PAYTM and UPIPAYTM keep password and request hash key. PAYU and UPIPAYU relabel
        /// login as "Secret Key" and keep it with the request hash key.
        /// </summary>
        private void cmbMemberId_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.rdbtnYes.Enabled = true;
                this.rdbtnNo.Enabled = true;

                if (this.cmbAgencyBank.SelectedIndex > 0)
                {
                    // ATOMPG, ATOMPGDC and UPIATOM pass through every later check unchanged and
                    // keep all four fields visible and enabled.
                    if (this.cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPGDC" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIATOM" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "FED" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU")
                    {
                        // These four banks show login and password but lock them against editing;
                        // visibility is set in the following lines, apart from this enabled state.
                        if (this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT")
                        {
                            this.txtMemberLogin.Enabled = false;
                            this.txtMemberPwd.Enabled = false;
                        }
                        else
                        {
                            this.txtMemberLogin.Enabled = true;
                            this.txtMemberPwd.Enabled = true;
                        }
                        this.lblMemberLogin.Visible = true;
                        this.txtMemberLogin.Visible = true;
                        this.lblMemberPwd.Visible = true;
                        this.txtMemberPwd.Visible = true;
                        this.lblRequestHASHKey.Visible = true;
                        this.txtRequestHASHKey.Visible = true;
                        this.lblResponseHASHKey.Visible = true;
                        this.txtResponseHASHKey.Visible = true;

                        if (this.cmbAgencyBank.SelectedValue.ToString().Trim() == "FED")
                        {
                            this.lblResponseHASHKey.Visible = false;
                            this.txtResponseHASHKey.Visible = false;
                            this.lblMemberLogin.Visible = false;
                            this.txtMemberLogin.Visible = false;
                            this.lblMemberPwd.Visible = false;
                            this.txtMemberPwd.Visible = false;
                        }

                        if (this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM")
                        {
                            this.lblResponseHASHKey.Visible = false;
                            this.txtResponseHASHKey.Visible = false;
                            this.lblMemberLogin.Visible = false;
                            this.txtMemberLogin.Visible = false;
                            this.lblMemberPwd.Visible = true;
                            this.txtMemberPwd.Visible = true;
                        }

                        if (this.cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU" || this.cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU")
                        {
                            this.lblMemberLogin.Visible = true;
                            this.lblMemberLogin.Text = "Secret Key";
                            this.txtMemberLogin.Visible = true;
                            this.lblMemberPwd.Visible = false;
                            this.txtMemberPwd.Visible = false;
                            this.lblRequestHASHKey.Visible = true;
                            this.txtRequestHASHKey.Visible = true;
                            this.lblResponseHASHKey.Visible = false;
                            this.txtResponseHASHKey.Visible = false;
                        }
                    }
                    else
                    {
                        this.lblMemberLogin.Visible = false;
                        this.txtMemberLogin.Visible = false;
                        this.lblMemberPwd.Visible = false;
                        this.txtMemberPwd.Visible = false;
                        this.lblRequestHASHKey.Visible = false;
                        this.txtRequestHASHKey.Visible = false;
                        this.lblResponseHASHKey.Visible = false;
                        this.txtResponseHASHKey.Visible = false;
                    }
                }
                else
                {
                    this.lblMemberLogin.Visible = false;
                    this.txtMemberLogin.Visible = false;
                    this.lblMemberPwd.Visible = false;
                    this.txtMemberPwd.Visible = false;
                    this.lblRequestHASHKey.Visible = false;
                    this.txtRequestHASHKey.Visible = false;
                    this.lblResponseHASHKey.Visible = false;
                    this.txtResponseHASHKey.Visible = false;
                }
                // Agency details load only when the bank, member id and exchange combos each have
                // a choice past index 0; FillAgencyDetails receives the exchange value. Otherwise
                // every agency field is emptied and the status falls back to Inactive.
                if (this.cmbAgencyBank.Items.Count > 0 && this.cmbAgencyBank.SelectedIndex > 0 && this.cmbMemberId.Items.Count > 0 && this.cmbMemberId.SelectedIndex > 0 && this.cmbExchange.SelectedIndex > 0 && this.cmbExchange.Items.Count > 0)
                {
                    FillAgencyDetails(this.cmbExchange.SelectedValue.ToString());
                }
                else
                {
                    this.txtAgencyId.Text = "";
                    this.txtAgencyName.Text = "";
                    this.optActive.Checked = false;
                    this.optInactive.Checked = true;
                    this.txtMemberLogin.Text = "";
                    this.txtMemberPwd.Text = "";
                    this.txtRequestHASHKey.Text = "";
                    this.txtResponseHASHKey.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown but not written through objLogWriter.
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private SqlCommand CreatePGAdminCommand(string strProcedure, params string[] strValues)
        {
            SqlCommand cmd = new SqlCommand();
            StringBuilder sbQuery = new StringBuilder("EXEC " + strProcedure);
            for (int i = 0; i < strValues.Length; i++)
            {
                sbQuery.Append(i == 0 ? " @p" : ", @p").Append(i);
                // The ?? sends an empty string in place of null, so every placeholder written into
                // the text has a string value.
                cmd.Parameters.AddWithValue("@p" + i, strValues[i] ?? string.Empty);
            }
            cmd.CommandText = sbQuery.ToString();
            cmd.Connection = Main.connPGAdmin;
            return cmd;
        }
    }

    #endregion frmPGConfiguration
}
