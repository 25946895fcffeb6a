/*
 * Manages several tabs of the payment gateway configuration form: per-product merchant account
 * details, the status and start/stop of a Windows service, data loading on tab switches, and the
 * bank-to-aggregator mappings shown in the tvMappedBanks tree. Child nodes of that tree carry
 * pipe-separated names (bank id, mapped bank id, aggregator bank id, default flag), which the
 * selection, XML-building and double-click handlers split by position. Mapping edits become a
 * BankStatus XML document that SaveBankStatusMapping sends with an operation code, after which the
 * handlers reload the master and vendor bank lists and re-expand the tree. The service handlers
 * share the objserCtl array, which RefreshServiceStatus fills and StartService and StopService
 * search by service name. Most SQL runs on the shared Main.connPGAdmin connection and
 * Main.daPGAdmin adapter, while bank lookups use a DataFetcher on the web admin connection string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GenericDBManipulation;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.Xml;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGConfiguration : Form
    {
        #region "S2S Exchange Details"
        /// <summary>
        /// Checks the S2S fields in a fixed order and stops at the first failure with a message,
        /// then inserts the row through stp_InsertMerchantAccountDetails. strAccountId and
        /// strAccountNo are form-level fields and take the typed values before they are checked, so
        /// they hold those values even when a later check stops the save.
        /// </summary>
        private void btnS2SSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo value has the form "exchange$product", so "X$P" gives exchange "X" and
                // product "P". A value without '$' makes strCategory[1] throw, and the catch below
                // shows and logs that.
                string[] strCategory = cmbexchangeperiodicity.SelectedValue.ToString().Split('$') ;
                string strExchange = strCategory[0];
                string strProduct = strCategory[1];
                // An exchange part of "0" marks the placeholder entry, meaning nothing was chosen.
                if (strExchange == "0")
                {
                    MessageBox.Show("Please select the Product", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return ;
                }
                // The broker id box is not typed into on this path; if it is empty, no merchant id
                // is mapped for the product, and the message sends the user to the Merchant
                // details tab.
                if (txtBrokerId.Text == "")
                {
                    MessageBox.Show("Please map the Merchant Id for the selected Product from Merchant details tab", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return ;
                }
               
                strAccountId = txtAccountid.Text;
                if (strAccountId == "")
                {
                    MessageBox.Show("Please enter Account Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                // The empty check runs first, so an empty id and an id that IsAlphaNumeric rejects
                // get different messages.
                if (!IsAlphaNumeric(strAccountId))
                {
                    MessageBox.Show("Please enter valid Account Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                strAccountNo = txtAccountNo.Text;
                if (strAccountNo == "")
                {
                    MessageBox.Show("Please enter Account No", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // As with the account id, presence is checked before IsNumeric so each case gets
                // its own message.
                if (!IsNumeric(strAccountNo))
                {
                    MessageBox.Show("Please enter only Numeric characters in Account No", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Named parameters carry the typed values as data rather than as part of the SQL
                // text. ExecuteNonQuery needs Main.connPGAdmin to be open; otherwise it throws and
                // the catch reports it.
                SqlCommand objCmd = new SqlCommand();
                string sSql = "EXEC stp_InsertMerchantAccountDetails @BrokerId,@Exchange,@AccountId,@AccountNo";
                objCmd.CommandText = sSql;
                objCmd.Parameters.AddWithValue("@BrokerId", txtBrokerId.Text);
                objCmd.Parameters.AddWithValue("@Exchange", strExchange);
                objCmd.Parameters.AddWithValue("@AccountId", strAccountId);
                objCmd.Parameters.AddWithValue("@AccountNo", strAccountNo);
                objCmd.Connection = Main.connPGAdmin;
                // ExecuteNonQuery returns the affected row count, or -1 when none is reported.
                // Only a negative value counts as failure, so a result of zero still shows the
                // success message.
                if (objCmd.ExecuteNonQuery() < 0)
                {
                    MessageBox.Show("Error occurred while updating Account details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show("Account details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

              
            } 
            catch (Exception exp)
            {
                // The user sees only the message, and the log gets the full exception text with
                // the method name.
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnS2SSubmit_Click", exp.ToString());
            }
        }
        /// <summary>
        /// Only the account boxes are cleared; the broker id and product selection stay, so the
        /// user can re-enter details for the same product.
        /// </summary>
        private void btnS2sClear_Click(object sender, EventArgs e)
        {
            txtAccountid.Text = "";
            txtAccountNo.Text = "";
        }
        /// <summary>
        /// Requires a product selection and non-empty broker, account id and account number boxes,
        /// then asks for confirmation. Only the product and exchange parts of the combo value are
        /// sent to stp_DeleteMerchantAccountDetails; the broker and account values must be present
        /// but are not passed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string[] strCategory = cmbexchangeperiodicity.SelectedValue.ToString().Split('$');
                string strExchange = strCategory[0];
                string strProduct = strCategory[1];

                if (strExchange == "0")
                {
                    MessageBox.Show("Please select Exchange", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (txtBrokerId.Text == "")
                {
                    MessageBox.Show("Insufficient details for Deleting", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (txtAccountid.Text == "")
                {
                    MessageBox.Show("Insufficient details for Deleting", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (txtAccountNo.Text == "")
                {
                    MessageBox.Show("Insufficient details for Deleting", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to delete the record ?", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    DataSet dsS2SDelete = new DataSet();
                    // The procedure runs through a data adapter Fill, which replaces the shared
                    // Main.daPGAdmin. Any rows it returns land in dsS2SDelete and are not read.
                    Main.daPGAdmin = new SqlDataAdapter("EXEC stp_DeleteMerchantAccountDetails @Product,@Exchange", Main.connPGAdmin);
                    Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Product", strProduct);
                    Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@Exchange", strExchange);
                    Main.daPGAdmin.Fill(dsS2SDelete);
                    txtBrokerId.Text = "";
                    txtAccountid.Text = "";
                    txtAccountNo.Text = "";
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, which
                    // WinForms raises only for user changes, so the handler is called directly
                    // with null arguments to refresh the fields that depend on the selection.
                    cmbexchangeperiodicity.SelectedIndex = 0;
                    cmbexchangeperiodicity_SelectionChangeCommitted(null, null);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnDelete_Click", exp.ToString());
            }
        }
        #endregion
        #region "PG Manager"
        /// <summary>
        /// Runs when the service tab is shown. It takes a snapshot of the services on the local
        /// machine ("." is the local computer), pauses half a second, and then lets
        /// RefreshServiceStatus set the label and buttons.
        /// </summary>
        private void StartManagerDetails()
        {
            try
            {
                objMainCtrl = new ServiceController();
                objserCtl = ServiceController.GetServices(".");
                System.Threading.Thread.Sleep(500);
                RefreshServiceStatus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "StartManagerDetails", exp.ToString());
            }
        }

        /// <summary>
        /// Both buttons are disabled first, so any state other than Stopped or Running, such as a
        /// pending start or stop, leaves both disabled. Only the first service named
        /// "NetNetService" is considered, and its status text is shown as it is. If no service has
        /// that name, the label reads "Service not found". Exceptions here are shown but not
        /// logged.
        /// </summary>
        private void RefreshServiceStatus()
        {
            try
            {
                cmdServiceStart.Enabled = false ;
                cmdServiceStop.Enabled = false ;
                // The list is read again on each call so the status is current, and the new array
                // replaces the one StartService and StopService search.
                objserCtl = ServiceController.GetServices(".");
                bool blnService = false;
                for (int i = 0; i < objserCtl.Length; i++)
                {
                    if (objserCtl[i].ServiceName == "NetNetService")
                    {
                        blnService = true;
                        lblServiceStatus.Text = objserCtl[i].Status.ToString();
                        if (objserCtl[i].Status == ServiceControllerStatus.Stopped)
                        {
                            cmdServiceStart.Enabled = true;
                            cmdServiceStop.Enabled = false;
                        }
                        else if (objserCtl[i].Status == ServiceControllerStatus.Running)
                        {
                            cmdServiceStart.Enabled = false;
                            cmdServiceStop.Enabled = true;
                        }
                        break;
                    }
                }
                if (!blnService)
                {
                    lblServiceStatus.Text = "Service not found";
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Start does not wait for the service to reach Running, so the 500 ms pause gives it time
        /// to change state before the buttons are reset; the label may still show a pending state.
        /// The sleep blocks the UI thread for that time.
        /// </summary>
        private void cmdServiceStart_Click(object sender, EventArgs e)
        {
            try
            {
                StartService();
                System.Threading.Thread.Sleep(500);
                RefreshServiceStatus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdServiceStart_Click", exp.ToString());
            }
        }

        /// <summary>
        /// Both buttons stay disabled until the caller runs RefreshServiceStatus. Errors from
        /// Start, such as a service that cannot be started, are caught and shown here and not
        /// rethrown, so cmdServiceStart_Click still pauses and refreshes afterwards.
        /// </summary>
        private void StartService()
        {
            try
            {
                cmdServiceStart.Enabled =false;
                cmdServiceStop.Enabled = false;
                for (int i = 0; i < objserCtl.Length; i++)
                {
                    if (objserCtl[i].ServiceName == "NetNetService")
                    {
                        objserCtl[i].Start();
                        // ServiceController caches Status, so without Refresh the label would show
                        // the state from before Start.
                        objserCtl[i].Refresh();
                        lblServiceStatus.Text = objserCtl[i].Status.ToString();
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Lets the user re-read the service state at any time, for example after a pending start
        /// or stop has finished.
        /// </summary>
        private void cmdServiceRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshServiceStatus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdServiceRefresh_Click", exp.ToString());
            }
        }

        /// <summary>
        /// Same pattern as starting: stop, wait 500 ms so the state can move on, then reset the
        /// label and buttons from a fresh read.
        /// </summary>
        private void cmdServiceStop_Click(object sender, EventArgs e)
        {
            try
            {
                StopService();
                System.Threading.Thread.Sleep(500);
                RefreshServiceStatus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdServiceStop_Click", exp.ToString());
            }

        }

        /// <summary>
        /// RefreshServiceStatus runs inside the loop and replaces objserCtl with a new array. The
        /// label is then set again from the entry at the same index in that new array. Exceptions,
        /// including a failed Stop, are shown but not logged, so the caller still pauses and
        /// refreshes.
        /// </summary>
        private void StopService()
        {
            try
            {
                cmdServiceStart.Enabled =false;
                cmdServiceStop.Enabled = false;
                for (int i = 0; i < objserCtl.Length; i++)
                {
                    if (objserCtl[i].ServiceName == "NetNetService")
                    {
                        objserCtl[i].Stop();
                        RefreshServiceStatus();
                        lblServiceStatus.Text = objserCtl[i].Status.ToString();
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        
        /// <summary>
        /// Chooses what to load by the Name of the newly selected tab page, so renaming a page in
        /// the designer disconnects its loader. The data is reloaded on every visit, which shows
        /// changes made on other tabs. Tabs not listed here load nothing.
        /// </summary>
        private void tbcPGAdmin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbPeriodicity")
            {
                FillListOfManagerVersions(cmbManagerVersion1);
                cmbManagerVersion1.Focus();
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbExchangeDetails")
            {
                FillListOfManagerVersions(cmbManagerVersion2);
                txtDisplayName.Enabled = false;
                cmbManagerVersion2.Focus();
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbBank")
            {
                FillBankDetails();
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbMappedBanks")
            {
                FillMappedBankDetails();
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbMemberDetails")
            {
                FillMemberDetails('Y', cmbMember);
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbBankStatus")
            {
                // Unchecking these three boxes raises their CheckedChanged handlers, which uncheck
                // the matching nodes in the current tree before it is reloaded below.
                chkDirectBank.Checked = false;
                chkTechProcess.Checked = false;
                chkATOMBank.Checked = false;
                FillMappedBankDetails();
                FillMasterBankDetails(string.Empty);
                FillVendorBanks();
                tvMappedBanks.ExpandAll();
                // Guards the selection of Nodes[0] when the reloaded tree is empty.
                if (tvMappedBanks.Nodes.Count > 0)
                {
                    tvMappedBanks.SelectedNode = tvMappedBanks.Nodes[0];
                }
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbAgencyDetails")
            {
                // When the PG_XPLAZA setting is "OFF", the member id label and combo are hidden.
                if (PGConfigManager.PG_XPLAZA == "OFF")
                {
                    lblMemberId.Visible = false;
                    cmbMemberId.Visible = false;
                }

                // Every visit starts with empty agency fields, including the request and response
                // hash key boxes, and then reloads the member, bank and product lists.
                txtAgencyId.Text = "";
                txtAgencyName.Text = "";
                optActive.Checked = false;
                optInactive.Checked = false;
                txtMemberLogin.Text = "";
                txtMemberPwd.Text = "";
                txtRequestHASHKey.Text = "";
                txtResponseHASHKey.Text = "";
                FillMemberDetails('N', cmbMemberId);
                FillAgencyBankDetails();
                FillProductsList(cmbExchange, "");
            } 
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbS2SDetails")
            {
                // Clears the S2S boxes before reloading the product list, so no values from an
                // earlier product stay on screen.
                txtBrokerId.Text = "";
                txtAccountid.Text = "";
                txtAccountNo.Text = "";
                FillS2SProductDetails();
            } 
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name == "tbService")
            {
                StartManagerDetails();
            }
            else if (tbcPGAdmin.TabPages[tbcPGAdmin.SelectedIndex].Name== "tbProductMaster")
            {
                FillPGMasterDefaults();
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }

        /// <summary>
        /// Character 27 is Escape, so pressing Escape closes the form the same way the Exit button
        /// does.
        /// </summary>
        private void frmPGConfiguration_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void rdbtnAllBanks_CheckedChanged(object sender, EventArgs e)
        {
            SelectMappedBankOption();
        }

        private void rdbtnMappedBanks_CheckedChanged(object sender, EventArgs e)
        {
            SelectMappedBankOption();
        }

        /// <summary>
        /// Keeps the two radio buttons opposite. Setting Checked to its current value raises no
        /// event, so the nested CheckedChanged calls stop once the pair agrees. Example: checking
        /// rdbtnMappedBanks sets rdbtnAllBanks to false, and the nested call changes nothing
        /// further.
        /// </summary>
        private void SelectMappedBankOption()
        {
            try
            {
                rdbtnAllBanks.Checked = !rdbtnMappedBanks.Checked;
                rdbtnMappedBanks.Checked = !rdbtnAllBanks.Checked;
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "SelectMappedBankOption", exp.ToString());
            }
        }

        /// <summary>
        /// Binds the vendor bank combo from stp_GetPGMappedBanks. More than one row is required
        /// because the save and remove handlers treat index 0 as no selection. The remove button is
        /// always disabled here; only a double-click on an editable mapping turns it on.
        /// </summary>
        private void FillVendorBanks()
        {
            DataSet dsData = new DataSet();
            Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetPGMappedBanks ", Main.connPGAdmin);
            Main.daPGAdmin.Fill(dsData);
            if (dsData.Tables[0] != null)
            {
                if (dsData.Tables[0].Rows.Count > 1)
                {
                    cmbVendorBanks.DataSource = dsData.Tables[0];
                    cmbVendorBanks.DisplayMember = "sMappedBankName";
                    // sMappingId values are pipe-joined. The save handler reads the first part as
                    // the vendor bank id and the second as strMappedBankName, and the double-click
                    // handler builds a value of the same form from node fields 1 and 2.
                    cmbVendorBanks.ValueMember = "sMappingId";
                    txtWABankId.Enabled = true;
                    cmbVendorBanks.Enabled = true;
                    btnSaveBankStatus.Enabled = true;
                    btnRemoveMapping.Enabled = false;
                }
                else
                {
                    txtWABankId.Enabled = false;
                    cmbVendorBanks.Enabled = false;
                    btnSaveBankStatus.Enabled = false;
                    btnRemoveMapping.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Calling the handler directly makes it run even when the box was already unchecked and no
        /// CheckedChanged event fired, so nodes in the new filter's scope are unchecked.
        /// </summary>
        private void cmbAggregatorbanks_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkAllBanks.Checked = false;
            chkAllBanks_CheckedChanged(null, null);
        }

        /// <summary>
        /// An aggregator index of 0 or -1 means no filter, and every child node takes the box's
        /// state. Otherwise only children whose third name field equals the selected aggregator id
        /// change. Example: a child named "B1|M1|AGG|Y" changes only when the selected value is
        /// "AGG". Top-level nodes are never changed.
        /// </summary>
        private void chkAllBanks_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbAggregatorbanks.SelectedIndex <= 0)
            {
                foreach (TreeNode node in tvMappedBanks.Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode child in node.Nodes)
                        {
                            child.Checked = chkAllBanks.Checked;
                        }
                    }
                }
            }
            else
            {
                string strAggregatorBankId = Convert.ToString(cmbAggregatorbanks.SelectedValue);
                string strMappedBankID = string.Empty;

                foreach (TreeNode node in tvMappedBanks.Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode child in node.Nodes)
                        {                            
                            // Each child name needs at least three pipe fields; fewer make the
                            // index throw, and this handler has no catch.
                            strMappedBankID = child.Name.Split('|')[2];
                            if (strAggregatorBankId == strMappedBankID)
                            {
                                child.Checked = chkAllBanks.Checked;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one mapping for the typed bank id and the chosen vendor bank. The id is first
        /// looked up in the web admin bank master, and its sBankName goes into the XML. The mapping
        /// is saved with operation "A": a result above 0 is success, 0 means the mapping already
        /// exists, and a negative result is an error.
        /// </summary>
        private void btnSaveBankStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtWABankId.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter Bank Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtWABankId.Focus();
                    return;
                }
                if (cmbVendorBanks.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbVendorBanks.Focus();
                    return;
                }

                string strWABankId = txtWABankId.Text;
                // The selected value must contain a '|' so that strBankArr[1] exists; otherwise
                // the index throws and the catch only logs it.
                string[] strBankArr = Convert.ToString(cmbVendorBanks.SelectedValue).Split('|');

                string strVendorBankId = strBankArr[0];
                string strMappedBankName = strBankArr[1];

                string strWABankName = string.Empty;

                bool blnBankExist = false;
                DataSet ds = GetWABankDetails(strWABankId);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    strWABankName = Convert.ToString(ds.Tables[0].Rows[0]["sBankName"]);
                    blnBankExist = true;
                }

                string strBankStatusDetail = string.Empty;
                // The duplicate message is built before the save. One aggregator id is replaced by
                // a display name, and any other id is shown as it is.
                string strBankExist = ((strMappedBankName == "TechView1") ? "TechProcess" : strMappedBankName) + " bank already exist for " + strWABankName;

                if (blnBankExist)
                {
                    // The arguments fill the overload's parameters by position. The web admin bank
                    // name goes into the third parameter, written as sMappedBankName, and the
                    // combo's second part goes into the fourth, written as sAggregatorBankId.
                    strBankStatusDetail = CreateBankDetailString(strWABankId, strVendorBankId, strWABankName, strMappedBankName);
                    int result = SaveBankStatusMapping(strBankStatusDetail, "A");
                    if (result > 0)
                    {
                        MessageBox.Show("Mapping added successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (result == 0)
                    {
                        MessageBox.Show(strBankExist, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a duplicate, the bank id is cleared and the handler returns before
                        // the reload, so the tree keeps its current state.
                        txtWABankId.Text = string.Empty;
                        txtWABankId.Focus();
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Error occurred while mapping", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // An unknown bank id saves nothing and skips the reload.
                    MessageBox.Show("Bank does not exist in system", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtWABankId.Focus();
                    return;
                }

                // Reached after both success and a negative result, so the tree and vendor list
                // always show the database state after a save attempt.
                FillMasterBankDetails(string.Empty);
                FillVendorBanks();
                tvMappedBanks.ExpandAll();
                tvMappedBanks.SelectedNode = tvMappedBanks.Nodes[0];
            }
            catch (Exception exp)
            {
                // Failures in this handler are only logged; the user gets no message box.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnSaveBankStatus_Click", exp.ToString());
            }
        }

        /// <summary>
        /// Counts matching banks in the web admin database and returns true when the count is
        /// non-zero. When the count is zero, it also shows a message and moves focus to the bank id
        /// box. Convert.ToInt32 turns a null result into 0, so a missing value counts as not found.
        /// </summary>
        private bool CheckBankIdAvailability(string strWABankId)
        {
            bool blnExist = false;
            string strErrMsg = string.Empty ;
            int errNum = 0; 
            string strSql = string.Empty;
            // The id is written into the SQL text in single quotes, with each quote doubled, and
            // null is treated as empty. Example: AB'1 becomes 'AB''1'.
            strSql = "Exec stp_WACheckBankIdAvailability '" + (strWABankId ?? string.Empty).Replace("'", "''") + "'";
            DataFetcher df = new DataFetcher(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);
            object countValue = df.ExecuteScalar(strSql, ref errNum, ref strErrMsg);
            df.CloseConnection();
            if (Convert.ToInt32(countValue) == 0)
            {
                MessageBox.Show("Bank does not exist in system", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtWABankId.Focus();
                blnExist = false;
            }
            else
            {
                blnExist = true;
            }
            return blnExist;
        }

        /// <summary>
        /// Returns the bank master rows for one id, using the same quoting as the availability
        /// check. Callers treat a result with at least one table and one row as an existing bank
        /// and read sBankName from the first row.
        /// </summary>
        private DataSet GetWABankDetails(string strBankId)
        {           
            string strErrMsg = string.Empty;
            string strErrLogMsg = string.Empty;
            int errNum = 0;
            string strSql = string.Empty;
            strSql = "Exec stp_WAGetBankMaster '" + (strBankId ?? string.Empty).Replace("'", "''") + "'";
            DataFetcher df = new DataFetcher(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);
            DataSet dsResult = df.ExecuteDataSet(strSql, ref errNum, ref strErrMsg);
            df.CloseConnection();
            return dsResult;
        }

        /// <summary>
        /// Builds one Bank element for each child of each top-level node. Name fields 0, 1 and 2
        /// become sBankId, sMappedBankId and sAggregatorBankId, the node text becomes
        /// sMappedBankName, and the checked state becomes nStatus "1" or "0". Example: a checked
        /// child named "B1|M1|AGG|Y" with text "N" gives &lt;Bank sBankId="B1" sMappedBankName="N"
        /// sMappedBankId="M1" nStatus="1" sAggregatorBankId="AGG" /&gt;. A tree without children
        /// gives &lt;BankStatus /&gt;.
        /// </summary>
        private string CreateBankDetailString()
        {
            string strBankStatusDetail = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode bankStatusNode;
                bankStatusNode = xmlDoc.CreateNode(XmlNodeType.Element, "BankStatus", "");
                string[] arrNodeTag;
                XmlNode bankNode = null;
                XmlAttribute bankId = null;
                XmlAttribute mappedBankId = null;
                XmlAttribute mappedBankName = null;
                XmlAttribute aggregatorBankId = null;
                XmlAttribute status = null;
                
                foreach (TreeNode node in tvMappedBanks.Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode child in node.Nodes)
                        {
                            bankNode = xmlDoc.CreateNode(XmlNodeType.Element, "Bank", "");
                            bankId = xmlDoc.CreateAttribute("sBankId");
                            mappedBankId = xmlDoc.CreateAttribute("sMappedBankId");
                            mappedBankName = xmlDoc.CreateAttribute("sMappedBankName");
                            aggregatorBankId = xmlDoc.CreateAttribute("sAggregatorBankId");
                            status = xmlDoc.CreateAttribute("nStatus");
                            arrNodeTag = child.Name.Split('|');
                            bankId.Value = arrNodeTag[0];
                            mappedBankId.Value = arrNodeTag[1];
                            mappedBankName.Value = child.Text;
                            aggregatorBankId.Value = arrNodeTag[2];
                            // Attributes appear in Append order, not creation order, and
                            // XmlDocument escapes any special characters in the values.
                            status.Value = (child.Checked == true) ? "1" : "0";
                            bankNode.Attributes.Append(bankId);
                            bankNode.Attributes.Append(mappedBankName);
                            bankNode.Attributes.Append(mappedBankId);
                            bankNode.Attributes.Append(status);
                            bankNode.Attributes.Append(aggregatorBankId);
                            bankStatusNode.AppendChild(bankNode);
                        }
                    }
                }
                xmlDoc.AppendChild(bankStatusNode);
                strBankStatusDetail = xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strBankStatusDetail;
        }

        /// <summary>
        /// Builds a BankStatus document with a single Bank element whose nStatus is always "1".
        /// Attributes follow the same append order as the tree-based overload, so the procedure
        /// receives one layout from both.
        /// </summary>
        private string CreateBankDetailString(string strWABankId, string strVendorBankId, string strMappedBankName, string strAggregatorBankId)
        {
            string strBankStatusDetail = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode bankStatusNode;
                bankStatusNode = xmlDoc.CreateNode(XmlNodeType.Element, "BankStatus", "");
                XmlNode bankNode = null;
                XmlAttribute bankId = null;
                XmlAttribute mappedBankId = null;
                XmlAttribute mappedBankName = null;
                XmlAttribute aggregatorBankId = null;
                XmlAttribute status = null;

                bankNode = xmlDoc.CreateNode(XmlNodeType.Element, "Bank", "");
                bankId = xmlDoc.CreateAttribute("sBankId");
                mappedBankId = xmlDoc.CreateAttribute("sMappedBankId");
                mappedBankName = xmlDoc.CreateAttribute("sMappedBankName");
                aggregatorBankId = xmlDoc.CreateAttribute("sAggregatorBankId");
                status = xmlDoc.CreateAttribute("nStatus");
                bankId.Value = strWABankId;
                mappedBankId.Value = strVendorBankId;
                mappedBankName.Value = strMappedBankName;
                aggregatorBankId.Value = strAggregatorBankId;
                status.Value = "1";
                bankNode.Attributes.Append(bankId);
                bankNode.Attributes.Append(mappedBankName);
                bankNode.Attributes.Append(mappedBankId);
                bankNode.Attributes.Append(status);
                bankNode.Attributes.Append(aggregatorBankId);
                bankStatusNode.AppendChild(bankNode);
                xmlDoc.AppendChild(bankStatusNode);
                strBankStatusDetail = xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strBankStatusDetail;
        }

        /// <summary>
        /// Sends the check state of every mapped bank in one XML document with operation "U". Only
        /// a result above 0 counts as success. The lists are reloaded in either case, so the tree
        /// shows the stored state rather than the user's unsaved checks.
        /// </summary>
        private void btnUpdateMapping_Click(object sender, EventArgs e)
        {
            try
            {
                string strBankStatusDetail = CreateBankDetailString();
                if (SaveBankStatusMapping(strBankStatusDetail, "U") > 0)
                {
                    MessageBox.Show("Details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Error occurred while updating details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                FillMasterBankDetails(string.Empty);
                FillVendorBanks();
                tvMappedBanks.ExpandAll();
                tvMappedBanks.SelectedNode = tvMappedBanks.Nodes[0];
            }
            catch (Exception exp)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnUpdateMapping_Click", exp.ToString());
            }
        }

        /// <summary>
        /// Runs stp_PGSaveBankStatus and returns its first result value as an int. A null argument
        /// is sent as an empty string, and Convert.ToInt32 turns a null scalar into 0. Exceptions
        /// are rethrown to the click handlers, which log them.
        /// </summary>
        private int SaveBankStatusMapping(string strBkStatusXML, string strOpType)
        {
            int result = -1;
            string strSql = string.Empty;
            SqlCommand objCmd = new SqlCommand(); 
            try
            {
                strSql = "Exec stp_PGSaveBankStatus @BankStatusXML,@OpType";
                
                objCmd.CommandText = strSql;
                objCmd.Parameters.AddWithValue("@BankStatusXML", (object)strBkStatusXML ?? string.Empty);
                objCmd.Parameters.AddWithValue("@OpType", (object)strOpType ?? string.Empty);
                objCmd.Connection = Main.connPGAdmin;
                result = Convert.ToInt32(objCmd.ExecuteScalar());
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// The "DIRECT" id is handled specially by SelectMapping, which matches banks that have no
        /// aggregator.
        /// </summary>
        private void chkDirectBank_CheckedChanged(object sender, EventArgs e)
        {
            SelectMapping("DIRECT", chkDirectBank.Checked);
        }

        private void chkATOMBank_CheckedChanged(object sender, EventArgs e)
        {
            // Each aggregator checkbox passes its own fixed id, and SelectMapping sets every child
            // node whose third name field equals that id.
            SelectMapping("ATOMPG", chkATOMBank.Checked);
        }

        private void chkTechProcess_CheckedChanged(object sender, EventArgs e)
        {
            SelectMapping("TechView1", chkTechProcess.Checked);
        }

        private void chkBillDesk_CheckedChanged(object sender, EventArgs e)
        {
            SelectMapping("BILL", chkBillDesk.Checked);
        }

        private void chkRazorPay_CheckedChanged(object sender, EventArgs e)
        {
            SelectMapping("RAZORPAY", chkRazorPay.Checked);
        }

        /// <summary>
        /// For any id other than "DIRECT", a child takes isChecked when its third name field equals
        /// the id. For "DIRECT", a child changes only when its first field matches the first field
        /// of its parent's name and its third field is empty. Example: under a parent named
        /// "B1|...", the child "B1|M1||Y" is a direct bank. Children need at least three fields, or
        /// the index throws.
        /// </summary>
        private void SelectMapping(string strAggBankId, bool isChecked)
        {
            string strInnerAggBankId = string.Empty;
            string[] strNodeTag = null;
            string[] strNodeTagForDirect = null;
            foreach (TreeNode node in tvMappedBanks.Nodes)
            {
                strNodeTagForDirect = node.Name.Split('|');

                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode child in node.Nodes)
                    {
                        strNodeTag = child.Name.Split('|');
                        //Select the Bank Id where Aggregator Bank Id is equals to the oipcion selected
                        strInnerAggBankId = strNodeTag[2];
                        if (strAggBankId != "DIRECT")
                        {
                            if (strAggBankId == strInnerAggBankId)
                            {
                                child.Checked = isChecked;
                            }
                        }
                        else
                        {
                            //Select the Bank Id where Aggregator Bank Id is empty (when == "DIRECT")
                            if (strNodeTagForDirect[0] == strNodeTag[0] && strNodeTag[2] == string.Empty)
                            {
                                child.Checked = isChecked;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a second-level node loads that mapping into the edit controls. This
        /// happens only when its aggregator field (index 2) is non-empty and its flag (index 3) is
        /// "Y", which also enables removal. Any other node shows a message and disables editing.
        /// Names need at least four pipe fields. The handler reads SelectedNode, not e.Node.
        /// </summary>
        private void tvMappedBanks_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tvMappedBanks.SelectedNode != null)
            {
                if (tvMappedBanks.SelectedNode.Level == 1)
                {
                    string strMappedBankId = string.Empty;
                    string strIsDefaultMapping = string.Empty;
                    string[] strNodeTag = null;
                    strNodeTag = tvMappedBanks.SelectedNode.Name.Split('|');
                    strMappedBankId = strNodeTag[2];
                    strIsDefaultMapping = strNodeTag[3];
                    if (strMappedBankId != string.Empty)
                    {
                        if (strIsDefaultMapping == "Y")
                        {
                            this.txtWABankId.Text = strNodeTag[0];
                            // The value must exactly match a sMappingId in the combo. Example: the
                            // node "B1|M1|AGG|Y" gives "M1|AGG". If no item matches, the combo's
                            // index becomes -1, which the save and remove handlers treat as no
                            // selection.
                            this.cmbVendorBanks.SelectedValue = strNodeTag[1] + "|" + strMappedBankId;
                            txtWABankId.Enabled = true;
                            cmbVendorBanks.Enabled = true;
                            btnSaveBankStatus.Enabled = true;
                            btnRemoveMapping.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("System defined bank mapping cannot be remapped/removed", 
                                "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.txtWABankId.Text = string.Empty;
                            this.cmbVendorBanks.SelectedIndex = 0;
                            txtWABankId.Enabled = false;
                            cmbVendorBanks.Enabled = false;
                            btnSaveBankStatus.Enabled = false;
			                btnRemoveMapping.Enabled = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("System defined bank mapping cannot be remapped/removed", "PGConfig",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtWABankId.Text = string.Empty;
                        this.cmbVendorBanks.SelectedIndex = 0;
                        txtWABankId.Enabled = false;
                        cmbVendorBanks.Enabled = false;
                        btnSaveBankStatus.Enabled = false;
			            btnRemoveMapping.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the mapping between the typed bank id and the first part of the chosen vendor
        /// value. It first checks that the bank exists in the web admin master, because
        /// DeleteBankMapping is called only after that check and the two field checks pass. The
        /// lists are reloaded whether or not the delete succeeds.
        /// </summary>
        private void btnRemoveMapping_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtWABankId.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter Bank Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtWABankId.Focus();
                    return;
                }
                if (cmbVendorBanks.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Vendor Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbVendorBanks.Focus();
                    return;
                }
                
                bool blnBankExist = false;
                // Uses the raw box text, not the trimmed text, so the lookup and the delete both
                // get any surrounding spaces that the empty check ignored.
                DataSet ds = GetWABankDetails(txtWABankId.Text);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    blnBankExist = true;
                }
                if (!blnBankExist)
                {
                    MessageBox.Show("Bank does not exist in system", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtWABankId.Focus();
                    return;
                }

                string[] strBankArr = null;
                if (cmbVendorBanks.SelectedIndex > 0)
                {
                    strBankArr = Convert.ToString(cmbVendorBanks.SelectedValue).Split('|');
                    // DeleteBankMapping reports success as a bool, and either result is only shown
                    // to the user before the reload.
                    if (DeleteBankMapping(txtWABankId.Text, strBankArr[0]))
                    {
                        MessageBox.Show("Mapping removed successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Error occurred while removing mapping details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                
                FillMasterBankDetails(string.Empty);
                FillVendorBanks();
                tvMappedBanks.ExpandAll();
                tvMappedBanks.SelectedNode = tvMappedBanks.Nodes[0];
            }
            catch (Exception exp)
            {
                // As in the save handler, exceptions are only logged, and no message box is shown.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnRemoveMapping_Click", exp.ToString());
            }
        }

    }
}
