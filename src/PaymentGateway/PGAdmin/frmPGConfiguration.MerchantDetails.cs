/*
 * Drives the merchant-detail part of a payment-gateway configuration form. A product combo and a
 * bank-code combo decide which credential fields are shown and enabled, and together they load the
 * stored mapping for the chosen pair. Both selection handlers call FillAgencyDetails when both
 * combos have an item past index 0. For six bank codes they also call FillAggregatorBankList,
 * which fills a checked list of mapped banks. cmbAgencyUpdate_Click validates the form in a fixed
 * order, saves the mapping and then sends one status row per listed bank, while a separate product
 * combo fills broker and account boxes. Every query shown goes through the shared Main.connPGAdmin
 * connection, and each load replaces the shared Main.daPGAdmin adapter field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Summary description for frmPGConfiguration.
    /// </summary>
    public partial class frmPGConfiguration : System.Windows.Forms.Form
    {
        #region
        /// <summary>
        /// Sets up the credential fields for the chosen bank code, then loads or clears the stored
        /// details. Index 0 counts as no selection, so a real choice needs SelectedIndex above 0.
        /// For a code in the fourteen-code list, all eight credential labels and boxes are first
        /// shown, and then that code's own block below hides or relabels some of them. Those
        /// per-code blocks test disjoint codes, so at most one of them applies to any selection.
        /// </summary>
        private void cmbBank_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The block-third-party radio buttons are re-enabled on every selection change,
                // whatever code is chosen.
                rdbtnYes.Enabled = true;
                rdbtnNo.Enabled = true;
                if (cmbAgencyBank.SelectedIndex > 0)
                {
                    // The fourteen codes tested here get credential fields. Every comparison trims
                    // the value first, so padding around a stored code does not change which
                    // branch is taken.
                    if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "TechView1" || cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPGDC" || (cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIATOM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "FED" || cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM" || (cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU") || cmbAgencyBank.SelectedValue.ToString().Trim() == "HDFCEPI"))
                    {
                        // These two codes keep their login and password boxes visible but
                        // read-only; every other code in the list makes them editable.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT")
                        {
                            txtMemberLogin.Enabled = false;
                            txtMemberPwd.Enabled = false;
                        }
                        else
                        {
                            txtMemberLogin.Enabled = true;
                            txtMemberPwd.Enabled = true;
                        }
                        // All eight credential controls are shown before the per-code blocks run,
                        // so those blocks only need to hide or relabel. Moving this after them
                        // would undo their changes.
                        lblMemberLogin.Visible = true;
                        txtMemberLogin.Visible = true;
                        lblMemberPwd.Visible = true;
                        txtMemberPwd.Visible = true;
                        lblRequestHASHKey.Visible = true;
                        txtRequestHASHKey.Visible = true;
                        lblResponseHASHKey.Visible = true;    
                        txtResponseHASHKey.Visible = true;

                        // For this pair, login and password stay visible, relabelled as secret key
                        // and secret password, and both hash fields are hidden.
                        if(cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY")
                        {
                            lblMemberLogin.Text = "Secret Key";
                            lblMemberPwd.Text = "Secret Password";
                            lblRequestHASHKey.Visible = false;
                            txtRequestHASHKey.Visible = false;
                            lblResponseHASHKey.Visible = false;
                            txtResponseHASHKey.Visible = false;

                        }
                        // Only the login box stays, relabelled as a checksum key; the password and
                        // both hash fields are hidden.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "HDFCEPI")
                        {
                            lblMemberLogin.Text = "Checksum Key";
                            txtMemberLogin.Visible = true;
                            lblMemberPwd.Visible = false;
                            txtMemberPwd.Visible = false;
                            lblRequestHASHKey.Visible = false;
                            txtRequestHASHKey.Visible = false;
                            lblResponseHASHKey.Visible = false;
                            txtResponseHASHKey.Visible = false;
                            
                        }
                        // For this code only the request hash field stays visible; login, password
                        // and response hash are hidden.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim()== "FED")
                        {
                            lblResponseHASHKey.Visible = false;
                            txtResponseHASHKey.Visible = false;
                            lblMemberLogin.Visible = false;
                            txtMemberLogin.Visible = false;
                            lblMemberPwd.Visible = false;
                            txtMemberPwd.Visible = false;
                        }
                        // Only the password box, relabelled as secret password, stays visible;
                        // login and both hash fields are hidden.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM")
                        {
                            lblRequestHASHKey.Visible = false;
                            txtRequestHASHKey.Visible = false;
                            lblResponseHASHKey.Visible = false;
                            txtResponseHASHKey.Visible = false;
                            lblMemberLogin.Visible = false;
                            txtMemberLogin.Visible = false;
                            lblMemberPwd.Visible = true;
                            lblMemberPwd.Text = "Secret Password";
                            txtMemberPwd.Visible = true;
                        }

                        // Login, labelled secret key, and the request hash stay visible, while
                        // password and response hash are hidden. Traced further: the first code of
                        // this pair is also in the six-code list below, so the aggregator list is
                        // shown and filled. The second code is among the codes that hide that list
                        // just below.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU")
                        {
                            lblMemberLogin.Visible = true;
                            lblMemberLogin.Text = "Secret Key";
                            txtMemberLogin.Visible = true;
                            lblMemberPwd.Visible = false;
                            txtMemberPwd.Visible = false;
                            lblRequestHASHKey.Visible = true;
                            txtRequestHASHKey.Visible = true;
                            lblResponseHASHKey.Visible = false;
                            txtResponseHASHKey.Visible = false;

                        }

                        // The three codes here lock the merchant id and name boxes; any other code
                        // in the list unlocks them.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPGDC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIATOM")
                        {
                            txtAgencyId.Enabled = false;
                            txtAgencyName.Enabled = false;
                        }
                        else
                        {
                            txtAgencyId.Enabled = true;
                            txtAgencyName.Enabled = true;
                        }

                        // These seven codes hide the aggregator bank list. Codes not named here
                        // leave its visibility as the previous selection set it, until the
                        // six-code test below.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIATOM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "FED" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU")
                        {
                            lvAggregatorBank.Visible = false;
                        }
                    }
                    else
                    {
                        // A code with no credential fields unlocks the merchant boxes and hides
                        // the list and all eight credential controls.
                        txtAgencyId.Enabled = true;
                        txtAgencyName.Enabled = true;
                        lvAggregatorBank.Visible = false;
                        lblMemberLogin.Visible = false;
                        txtMemberLogin.Visible = false;
                        lblMemberPwd.Visible = false;
                        txtMemberPwd.Visible = false;
                        lblRequestHASHKey.Visible = false;
                        txtRequestHASHKey.Visible = false;
                        lblResponseHASHKey.Visible = false;
                        txtResponseHASHKey.Visible = false;
                    }

                    // Runs for any selected code, including one of these six that is outside the
                    // fourteen-code list. That lets the aggregator list be shown again after the
                    // branch above hid it. FillAggregatorBankList reads both combos, so it uses
                    // whichever product is currently selected.
                    if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "BILL" || cmbAgencyBank.SelectedValue.ToString().Trim() == "TechView1" || cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU")
                    {
                        lvAggregatorBank.Visible = true;
                        FillAggregatorBankList();
                    }

                    // The merchant-name label shows strSubMerchantId for this one code and
                    // strMerchantName for every other. The same split picks the validation message
                    // in cmbAgencyUpdate_Click.
                    if (cmbAgencyBank.SelectedValue.ToString().Trim() == "IOB")
                        lblAgencyName.Text = strSubMerchantId;
                    else
                        lblAgencyName.Text = strMerchantName;
                }
                else
                {
                    // No bank chosen: the list and all credential controls are hidden, and the
                    // merchant boxes keep their current enabled state.
                    lvAggregatorBank.Visible = false;
                    lblMemberLogin.Visible = false;
                    txtMemberLogin.Visible = false;
                    lblMemberPwd.Visible = false;
                    txtMemberPwd.Visible = false;
                    lblRequestHASHKey.Visible = false;
                    txtRequestHASHKey.Visible = false;
                    lblResponseHASHKey.Visible = false;
                    txtResponseHASHKey.Visible = false;
                }

                // Stored details are loaded only when both combos have an item past index 0.
                // FillAgencyDetails receives the product value and reads the bank code from the
                // combo itself.
                if (cmbAgencyBank.Items.Count > 0 && cmbAgencyBank.SelectedIndex > 0 && cmbExchange.SelectedIndex > 0 && cmbExchange.Items.Count > 0)
                {
                    FillAgencyDetails(cmbExchange.SelectedValue.ToString());
                }
                else
                {
                    // The clear path also sets the status to inactive, so a pair with nothing
                    // loaded starts as inactive.
                    txtAgencyId.Text = "";
                    txtAgencyName.Text = "";
                    optActive.Checked = false;
                    optInactive.Checked = true;
                    txtMemberLogin.Text = "";
                    txtMemberPwd.Text = "";
                    txtRequestHASHKey.Text = "";
                    txtResponseHASHKey.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Errors raised in this handler are shown but not logged. The two Fill methods
                // catch their own errors, so their failures never reach this catch.
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Does the same field setup as the bank handler, but runs on a product change and groups
        /// the codes differently: here six codes show all eight credential fields. A product value
        /// of "0" resets the bank combo instead of loading anything.
        /// </summary>
        private void cmbExchange_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                rdbtnYes.Enabled = true;
                rdbtnNo.Enabled = true;
                // Convert.ToString returns an empty string for a null SelectedValue, so an unbound
                // combo goes to the else branch rather than throwing here.
                if (Convert.ToString(cmbExchange.SelectedValue) == "0")
                {
                    // Selects the bank item whose value is "A"; nothing else in this method runs
                    // for this case.
                    cmbAgencyBank.SelectedValue = "A";
                }
                else
                {
                    if (cmbAgencyBank.SelectedIndex > 0)
                    {
                        // These six codes show every credential field. Two of them keep the login
                        // and password boxes read-only, and one then hides everything except the
                        // request hash.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPGDC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIATOM" || (cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || cmbAgencyBank.SelectedValue.ToString().Trim()== "FED" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT"))
                        {
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIHDFC" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PNBDIRECT")
                            {
                                txtMemberLogin.Enabled = false;
                                txtMemberPwd.Enabled = false;
                            }
                            else
                            {
                                txtMemberLogin.Enabled = true;
                                txtMemberPwd.Enabled = true;
                            }
                            lblMemberLogin.Visible = true;
                            txtMemberLogin.Visible = true;
                            lblMemberPwd.Visible = true;
                            txtMemberPwd.Visible = true;
                            lblRequestHASHKey.Visible = true;
                            txtRequestHASHKey.Visible = true;
                            lblResponseHASHKey.Visible = true;
                            txtResponseHASHKey.Visible = true;
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "FED")
                            {
                                lblResponseHASHKey.Visible = false;
                                txtResponseHASHKey.Visible = false;
                                lblMemberLogin.Visible = false;
                                txtMemberLogin.Visible = false;
                                lblMemberPwd.Visible = false;
                                txtMemberPwd.Visible = false;
                            }
                        }
                        else 
                        {
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIRAZORPAY")
                            {
                                lblMemberLogin.Text = "Secret Key";
                                lblMemberPwd.Text = "Secret Password";
                                lblMemberLogin.Visible = true;
                                txtMemberLogin.Visible = true;
                                lblMemberPwd.Visible = true;
                                txtMemberPwd.Visible = true;

                            }
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYTM")
                            {
                                
                                lblMemberPwd.Text = "Secret Password";
                                lblMemberLogin.Visible = false;
                                txtMemberLogin.Visible = false;
                                lblMemberPwd.Visible = true;
                                txtMemberPwd.Visible = true;

                            }
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU" || cmbAgencyBank.SelectedValue.ToString().Trim() == "UPIPAYU")
                            {
                                lblMemberLogin.Visible = true;
                                lblMemberLogin.Text = "Secret Key";
                                txtMemberLogin.Visible = true;
                                lblMemberPwd.Visible = false;
                                txtMemberPwd.Visible = false;
                                lblRequestHASHKey.Visible = true;
                                txtRequestHASHKey.Visible = true;
                                lblResponseHASHKey.Visible = false;
                                txtResponseHASHKey.Visible = false;
                            }
                           
                            if (cmbAgencyBank.SelectedValue.ToString().Trim() == "HDFCEPI")
                            {
                                lblMemberLogin.Visible = true;
                                txtMemberLogin.Visible = true;
                            }
                            else
                            {
                                lblMemberLogin.Visible = false;
                                txtMemberLogin.Visible = false;
                                lblMemberPwd.Visible = false;
                                txtMemberPwd.Visible = false;
                                lblRequestHASHKey.Visible = false;
                                txtRequestHASHKey.Visible = false;
                                lblResponseHASHKey.Visible = false;
                                txtResponseHASHKey.Visible = false;
                            }

                        }
                        // Shows and refills the aggregator list for the same six codes as the bank
                        // handler, so changing the product reloads the check states for the new
                        // product.
                        if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "BILL" || cmbAgencyBank.SelectedValue.ToString().Trim() == "TechView1" || cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU")
                        {
                            lvAggregatorBank.Visible = true;
                            FillAggregatorBankList();
                        }
                    }
                    else
                    {
                        // No bank chosen: all credential controls are hidden. Unlike the bank
                        // handler, this leaves the aggregator list's visibility unchanged.
                        lblMemberLogin.Visible = false;
                        txtMemberLogin.Visible = false;
                        lblMemberPwd.Visible = false;
                        txtMemberPwd.Visible = false;
                        lblRequestHASHKey.Visible = false;
                        txtRequestHASHKey.Visible = false;
                        lblResponseHASHKey.Visible = false;
                        txtResponseHASHKey.Visible = false;
                    }
                    

                    // With a product but no bank, only the status radios are reset to inactive and
                    // the text boxes keep their values. With no product, every field is cleared.
                    if (cmbExchange.Items.Count > 0 && cmbExchange.SelectedIndex > 0)
                    {
                        if (cmbAgencyBank.Items.Count > 0 && cmbAgencyBank.SelectedIndex > 0 && cmbExchange.Items.Count > 0 && cmbExchange.SelectedIndex > 0)
                        {
                            FillAgencyDetails(cmbExchange.SelectedValue.ToString());
                        }
                        else
                        {
                            
                            optActive.Checked = false;
                            optInactive.Checked = true;
                        }
                    }
                    else
                    {
                        txtAgencyId.Text = "";
                        txtAgencyName.Text = "";
                        optActive.Checked = false;
                        optInactive.Checked = true;
                        txtMemberLogin.Text = "";
                        txtMemberPwd.Text = "";
                        txtRequestHASHKey.Text = "";
                        txtResponseHASHKey.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike the bank handler, this one also writes the full exception to
                // objLogWriter.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbExchange_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Builds the checked list of banks that can be mapped under the selected code, then ticks
        /// them from the stored mapping for the current product and code. It reads two result sets:
        /// the stored mapping rows, each with a bank id and a status, and the full bank list. Each
        /// item's Tag keeps the bank id as text, and cmbAgencyUpdate_Click sends that id back when
        /// saving.
        /// </summary>
        private void FillAggregatorBankList()
        {
            try
            {
                // Clearing first keeps the repeated calls from both selection handlers from
                // stacking duplicate items.
                lvAggregatorBank.Items.Clear();
                string strMappedBank = cmbAgencyBank.SelectedValue.ToString().Trim();
                DataSet dsMappingDetails = new DataSet();
                SqlCommand cmdMapping = new SqlCommand("EXEC stp_GetPGAggregatorBankMapping @ExchangeId, @AgencyBank", Main.connPGAdmin);
                cmdMapping.Parameters.AddWithValue("@ExchangeId", cmbExchange.SelectedValue.ToString());
                // This parameter takes the untrimmed code, while the bank-list query below uses
                // the trimmed strMappedBank.
                cmdMapping.Parameters.AddWithValue("@AgencyBank", Convert.ToString(cmbAgencyBank.SelectedValue));
                // Assigning the shared Main.daPGAdmin field replaces any adapter held there. Fill
                // opens a closed connection for the call and closes it again afterwards.
                Main.daPGAdmin = new SqlDataAdapter(cmdMapping);
                Main.daPGAdmin.Fill(dsMappingDetails);

                DataSet dsBankDetails = new DataSet();
                SqlCommand cmdBanks = new SqlCommand("EXEC stp_GetPGMappedBanks @MappedBank", Main.connPGAdmin);
                cmdBanks.Parameters.AddWithValue("@MappedBank", strMappedBank);
                Main.daPGAdmin = new SqlDataAdapter(cmdBanks);
                Main.daPGAdmin.Fill(dsBankDetails);

                if (dsBankDetails.Tables[0] != null && dsBankDetails.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsBankDetails.Tables[0].Rows.Count; i++)
                    {
                        ListViewItem lstItem = new ListViewItem();
                        lstItem.Tag = dsBankDetails.Tables[0].Rows[i]["sMappedBankId"].ToString();
                        lstItem.Text = dsBankDetails.Tables[0].Rows[i]["sMappedBankName"].ToString();
                        // A row whose id is "-1" is left out. Every other bank is added before its
                        // check state is set, so Items.Count - 1 always points at the item just
                        // added.
                        if (dsBankDetails.Tables[0].Rows[i]["sMappedBankId"].ToString() != "-1")
                        {
                            lvAggregatorBank.Items.Add(lstItem);
                            // With no mapping rows at all, every listed bank starts checked.
                            // Otherwise a bank is checked only if a mapping row with its id has
                            // status "1", and a bank with no matching row stays unchecked.
                            // Example: banks 10, 11 and 12 with mapping rows (10, "1") and (11,
                            // "0") leave 10 checked and 11 and 12 unchecked.
                            if (dsMappingDetails.Tables[0].Rows.Count == 0)
                            {
                                lvAggregatorBank.Items[lvAggregatorBank.Items.Count - 1].Checked = true;
                            }
                            else if (dsMappingDetails.Tables[0] != null && dsMappingDetails.Tables[0].Rows.Count > 0)
                            {
                                for (int j = 0; j < dsMappingDetails.Tables[0].Rows.Count; j++)
                                {
                                    // The first mapping row with this bank id decides the state,
                                    // and break stops there, so any later rows for the same id are
                                    // ignored.
                                    if (dsMappingDetails.Tables[0].Rows[j]["sAggregatorMappedBankId"].ToString() == dsBankDetails.Tables[0].Rows[i]["sMappedBankId"].ToString())
                                    {
                                        if (dsMappingDetails.Tables[0].Rows[j]["sStatus"].ToString() == "1")
                                        {
                                            lvAggregatorBank.Items[lvAggregatorBank.Items.Count - 1].Checked = true;
                                            break;
                                        }
                                        else
                                        {
                                            lvAggregatorBank.Items[lvAggregatorBank.Items.Count - 1].Checked = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Logs the full exception under this method's name after showing the message.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillAggregatorBankList", ex.ToString());

            }
        }
        #endregion
        /// <summary>
        /// Loads the stored mapping for the selected bank code and the given product id. When the
        /// member setting is "ON" it also sends the selected member id; otherwise it sends an empty
        /// one. Only the first returned row is used. With no rows, every field is cleared and the
        /// status set to inactive, the same clearing both selection handlers do.
        /// </summary>
        private void FillAgencyDetails(string strExchangeId)
        {
            try
            {
                DataSet dsAgencyDetails = new DataSet();
                string strMemberId = "";
                if (PGConfigManager.PG_XPLAZA.Trim() == "ON")
                {
                    // When the setting is "ON", cmbMemberId needs a selected item, because
                    // ToString on a null SelectedValue throws; that exception ends in the message
                    // box below.
                    strMemberId = cmbMemberId.SelectedValue.ToString().Trim();
                }
                string strFillAgencySPName = "EXEC stp_GetBankProductMappingDetails @AgencyBank, @ExchangeId, @MemberId";
                SqlCommand cmdAgency = new SqlCommand(strFillAgencySPName, Main.connPGAdmin);
                cmdAgency.Parameters.AddWithValue("@AgencyBank", cmbAgencyBank.SelectedValue.ToString());
                // A null product id is sent as an empty string.
                cmdAgency.Parameters.AddWithValue("@ExchangeId", (object)strExchangeId ?? string.Empty);
                cmdAgency.Parameters.AddWithValue("@MemberId", strMemberId);
                Main.daPGAdmin = new SqlDataAdapter(cmdAgency);
                Main.daPGAdmin.Fill(dsAgencyDetails);

                if (dsAgencyDetails.Tables[0].Rows.Count > 0)
                {
                    txtAgencyId.Text = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sMerchantId"]);
                    txtAgencyName.Text = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sMerchantName"]);
                    // An empty sActive or nBlockThirdParty becomes "0" (Convert.ToString gives an
                    // empty string for DBNull). int.Parse then takes only integer text. "1"
                    // selects Active or Yes, and any other number, such as 0 or 2, selects
                    // Inactive or No. Non-numeric text throws into the catch, leaving the two
                    // merchant boxes already filled.
                    string strActive = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sActive"]) != string.Empty ? Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sActive"]) : "0";
                    string strBlockThirdParty = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["nBlockThirdParty"]) != string.Empty ? Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["nBlockThirdParty"]) : "0";
                    if (int.Parse(strActive) == 1)
                    {
                        optActive.Checked = true;
                    }
                    else
                    {
                        optInactive.Checked = true;
                    }
                    if (int.Parse(strBlockThirdParty) == 1)
                    {
                        rdbtnYes.Checked = true;
                    }
                    else
                    {
                        rdbtnNo.Checked = true;
                    }
                    txtMemberLogin.Text = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sMemberLoginId"]);
                    // The stored password goes through Functions.Decrypting only when it is
                    // non-empty, so an empty column leaves the box empty. cmbAgencyUpdate_Click
                    // encrypts it again with Functions.Encrypting on save.
                    string strPassword = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sMemberPassword"]) != string.Empty ? Functions.Decrypting(Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sMemberPassword"])) : string.Empty;
                    txtMemberPwd.Text = strPassword;
                    // The two hash columns are read only when the result set contains them. If
                    // they are absent, the boxes keep whatever they showed before.
                    if (dsAgencyDetails.Tables[0].Columns.Contains("sATOMRequestHASHKey"))
                    {
                        txtRequestHASHKey.Text = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sATOMRequestHASHKey"]);
                    }
                    if (dsAgencyDetails.Tables[0].Columns.Contains("sATOMResponseHASHKey"))
                    {
                        txtResponseHASHKey.Text = Convert.ToString(dsAgencyDetails.Tables[0].Rows[0]["sATOMResponseHASHKey"]);
                    }

                }
                else
                {
                    txtAgencyId.Text = "";
                    txtAgencyName.Text = "";
                    optActive.Checked = false;
                    optInactive.Checked = true;
                    txtMemberLogin.Text = "";
                    txtMemberPwd.Text = "";
                    txtRequestHASHKey.Text = "";
                    txtResponseHASHKey.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Validates the form in a fixed order: member, product, bank, then merchant fields or
        /// aggregator banks, then status. The first failure shows a message, focuses that control
        /// and returns with nothing written. After that it saves the mapping with one call and, for
        /// six codes, sends one status call per listed aggregator bank. Every call uses a single
        /// SqlCommand on Main.connPGAdmin.
        /// </summary>
        private void cmbAgencyUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                #region " Validations "

                // Check for Member Id
                string strMemberitemid = PGConfigManager.PG_XPLAZA.Trim();
                
                // The member combo is checked only when the setting is "ON"; as with the other
                // combos, index 0 counts as not chosen.
                if (strMemberitemid == "ON" && cmbMemberId.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Member Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbMemberId.Focus();
                    return;
                }

                // Check for Exchange
                if (cmbExchange.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Product Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbExchange.Focus();
                    return;
                }

                // Check for Agency Bank
                if (cmbAgencyBank.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Bank Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbAgencyBank.Focus();
                    return;
                }

                // Check for Agency Id
                if ((Convert.ToString(cmbAgencyBank.SelectedValue) != "ATOMPG" && Convert.ToString(cmbAgencyBank.SelectedValue) != "ATOMPGDC" 
                    && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIATOM" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIHDFC" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIRAZORPAY"))
                {
                    // Merchant id and name are required for every code except the five excluded in
                    // the condition above. For the one code whose label shows strSubMerchantId,
                    // the message names that field instead.
                    if (txtAgencyId.Text == "")
                    {
                        MessageBox.Show("Please enter Merchant Id", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtAgencyId.Focus();
                        return;
                    }
                    if (cmbAgencyBank.SelectedValue.ToString().Trim() == "IOB")
                    {
                        if (txtAgencyName.Text.Trim() == "")
                        {
                            MessageBox.Show("Please enter " + strSubMerchantId, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtAgencyName.Focus();
                            return;
                        }
                    }
                    else
                    {
                        if (txtAgencyName.Text == "")
                        {
                            MessageBox.Show("Please enter Merchant Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtAgencyName.Focus();
                            return;
                        }
                    }
                }
                else if (Convert.ToString(cmbAgencyBank.SelectedValue) != "ATOMPGDC" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIATOM" 
                    && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIHDFC" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIRAZORPAY" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIPAYTM" && Convert.ToString(cmbAgencyBank.SelectedValue) != "UPIPAYU")
                {
                    // Of the five codes excluded from the merchant checks, only the first is not
                    // excluded again here, so that code alone must have at least one aggregator
                    // bank ticked. intCount is a flag that becomes 1 on any checked item. Example:
                    // unchecked, checked, unchecked gives 1, so the check passes.
                    int intCount = 0;
                    for (int i = 0; i < lvAggregatorBank.Items.Count; i++)
                    {
                        if (lvAggregatorBank.Items[i].Checked)
                        {
                            intCount = 1;
                        }
                    }
                    if (intCount == 0)
                    {
                        MessageBox.Show("Please select atleast one Aggregator Bank", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lvAggregatorBank.Focus();
                        return;
                    }
                }
                // Check for Status : Active or Inactive
                if (!optActive.Checked && !optInactive.Checked)
                {
                    MessageBox.Show("Please select Active or Inactive", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    optActive.Focus();
                    return;
                }

                #endregion

                #region " Update the Exchange "
                // Same member rule as FillAgencyDetails: the id is sent only when the setting is
                // "ON", otherwise an empty string.
                string strMemberId = "";
                if (strMemberitemid == "ON")
                {
                    strMemberId = cmbMemberId.SelectedValue.ToString().Trim();
                }

                SqlCommand cmd = new SqlCommand();
                // Single quotes in the login id are replaced with backticks before saving.
                string strMemberLoginId = txtMemberLogin.Text.Trim().Replace("'", "`");
                // A non-empty password is stored encrypted with Functions.Encrypting, the
                // counterpart of the decryption in FillAgencyDetails. An empty box sends an empty
                // string.
                string strMemberPassword = txtMemberPwd.Text.Trim() != string.Empty ? Functions.Encrypting(txtMemberPwd.Text.Trim()) : string.Empty;
                // Defaults to 0, so with neither radio checked the flag is saved as 0.
                int intBlockThirdParty = 0;
                if (rdbtnYes.Checked)
                {
                    intBlockThirdParty = 1;
                }
                else if (rdbtnNo.Checked)
                {
                    intBlockThirdParty = 0;
                }
                string strEditExchange = "EXEC stp_UpdateBankProductMappingDetails @ExchangeId, @MerchantId, @MerchantName, @AgencyBank, @Active, " +
                    "@MemberLoginId, @MemberPassword, @MemberId, @BlockThirdParty, @RequestHASHKey, @ResponseHASHKey";
                cmd.Parameters.AddWithValue("@ExchangeId", cmbExchange.SelectedValue.ToString());
                cmd.Parameters.AddWithValue("@MerchantId", txtAgencyId.Text.Trim());
                cmd.Parameters.AddWithValue("@MerchantName", txtAgencyName.Text.Trim());
                cmd.Parameters.AddWithValue("@AgencyBank", cmbAgencyBank.SelectedValue.ToString());
                // Status is sent as the text "1" or "0", taken from the Active radio alone.
                cmd.Parameters.AddWithValue("@Active", (optActive.Checked ? 1 : 0).ToString());
                cmd.Parameters.AddWithValue("@MemberLoginId", strMemberLoginId);
                cmd.Parameters.AddWithValue("@MemberPassword", (object)strMemberPassword ?? string.Empty);
                cmd.Parameters.AddWithValue("@MemberId", strMemberId);
                cmd.Parameters.AddWithValue("@BlockThirdParty", intBlockThirdParty);
                cmd.Parameters.AddWithValue("@RequestHASHKey", txtRequestHASHKey.Text.Trim());
                cmd.Parameters.AddWithValue("@ResponseHASHKey", txtResponseHASHKey.Text.Trim());
                
                cmd.CommandText = strEditExchange;
                cmd.Connection = Main.connPGAdmin;

                // ExecuteNonQuery needs Main.connPGAdmin to be open already, because nothing here
                // opens it, unlike the Fill calls. Its return value alone decides the message
                // shown at the end.
                int intRowsAffected = cmd.ExecuteNonQuery();

                // Mapping rows are written only for these six codes. Every listed bank is sent,
                // with status 1 when checked and 0 when not, so unchecking a bank is stored rather
                // than skipped.
                if (cmbAgencyBank.SelectedValue.ToString().Trim() == "ATOMPG" || cmbAgencyBank.SelectedValue.ToString().Trim() == "BILL" || cmbAgencyBank.SelectedValue.ToString().Trim() == "TechView1" || cmbAgencyBank.SelectedValue.ToString().Trim() == "RAZORPAY" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYTM" || cmbAgencyBank.SelectedValue.ToString().Trim() == "PAYU")
                {
                    for (int i = 0; i < lvAggregatorBank.Items.Count; i++)
                    {
                        
                        string strMappedBank = "EXEC stp_InsertMappedBankAggregator @ExchangeId, @AgencyBank, @MappedBankId, @Status";
                            // The command still holds the eleven update parameters, so clearing
                            // them before each call leaves only the four this procedure takes.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ExchangeId", cmbExchange.SelectedValue.ToString());
                            cmd.Parameters.AddWithValue("@AgencyBank", cmbAgencyBank.SelectedValue.ToString());
                            cmd.Parameters.AddWithValue("@MappedBankId", lvAggregatorBank.Items[i].Tag.ToString());
                            // Example: three listed banks with only the second ticked send status
                            // "0", "1" and "0". Each call carries the bank id from that item's
                            // Tag.
                            cmd.Parameters.AddWithValue("@Status", ((lvAggregatorBank.Items[i].Checked) ? 1 : 0).ToString());
                            cmd.CommandText = strMappedBank;
                            cmd.ExecuteNonQuery();
                        
                    }
                }

                

                // Only the first update's result decides this message; the per-bank results are
                // not checked. A failing per-bank call throws into the catch instead, and the
                // calls before it have already been written.
                if (intRowsAffected < 0)
                {
                    MessageBox.Show("Error in updating Merchant details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Merchant details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure after validation is shown here but not logged.
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        /// <summary>
        /// Binds the product combo to the product list, with each item's value taken from sKey,
        /// then calls the selection handler directly with null arguments. The direct call is needed
        /// because SelectionChangeCommitted fires only on a user's change, so binding alone would
        /// leave the broker and account boxes empty for the first item.
        /// </summary>
        private void FillS2SProductDetails()
        {
            try
            {
                DataSet dsAccDetails = new DataSet();
                string strProduct = "Exec stp_GetProductsForS2SBank";
                Main.daPGAdmin = new SqlDataAdapter(strProduct, Main.connPGAdmin);
                Main.daPGAdmin.Fill(dsAccDetails);

                cmbexchangeperiodicity.DataSource = dsAccDetails.Tables[0];
                cmbexchangeperiodicity.DisplayMember = "sProductName";
                cmbexchangeperiodicity.ValueMember = "sKey";
                cmbexchangeperiodicity_SelectionChangeCommitted(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Splits the selected sKey on "$" into a product id and a broker id, shows the broker id
        /// and loads account details for that pair. Example: "12$345" gives product id "12" and
        /// broker id "345". A value with no "$" has no second part, so reading index 1 throws, and
        /// the catch shows and logs the error.
        /// </summary>
        private void cmbexchangeperiodicity_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            try
            {
                // With no selection or an empty list, the broker, account id and account number
                // boxes are all cleared.
                if (cmbexchangeperiodicity.SelectedIndex >= 0 && cmbexchangeperiodicity.Items.Count > 0)
                {
                    string[] strProdExchArray = cmbexchangeperiodicity.SelectedValue.ToString().Split("$".ToCharArray());
                    string strExchId = strProdExchArray[0];
                    string strBrokerId = strProdExchArray[1];
                    txtBrokerId.Text = strBrokerId;

                    DataSet dsAccountDetails = new DataSet();
                    SqlCommand cmdAccount = new SqlCommand("EXEC stp_GetMerchantAccountDetails @BrokerId, @ExchangeId", Main.connPGAdmin);
                    cmdAccount.Parameters.AddWithValue("@BrokerId", strBrokerId);
                    cmdAccount.Parameters.AddWithValue("@ExchangeId", strExchId);
                    Main.daPGAdmin = new SqlDataAdapter(cmdAccount);
                    Main.daPGAdmin.Fill(dsAccountDetails);
                    // Only the first returned row fills the account id and number; an empty result
                    // clears both boxes.
                    if (dsAccountDetails.Tables[0].Rows.Count > 0)
                    {
                        txtAccountid.Text = dsAccountDetails.Tables[0].Rows[0]["sAccountId"].ToString();
                        txtAccountNo.Text = dsAccountDetails.Tables[0].Rows[0]["sAccountNo"].ToString();
                    }
                    else
                    {
                        txtAccountid.Text = "";
                        txtAccountNo.Text = "";
                    }
                }
                else
                {
                    txtBrokerId.Text = "";
                    txtAccountid.Text = "";
                    txtAccountNo.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Logs the full exception under this handler's name after showing the message.
                objLogWriter.WriteLog("frmPGConfiguration.cs","cmbexchangeperiodicity_SelectionChangeCommitted",ex.ToString());
            }
        }

       
    }
}
