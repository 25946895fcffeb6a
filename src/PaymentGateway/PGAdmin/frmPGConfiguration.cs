/*
 * Windows Forms admin screen for payment-gateway settings, with tabs for periodicities per manager
 * version, a product's display name, bank option and periodicity mapping, bank URLs and
 * credentials, and vendor-bank mappings. Form1_Load must run first: it creates objLogWriter, opens
 * Main.connPGAdmin, reads display settings from tbl_ApplicationConfig and loads the first tab.
 * Every query is a stored-procedure call on that shared connection, and Main.daPGAdmin is replaced
 * by a new adapter for each read. Combo changes reload the dependent lists, and list edits stay on
 * screen until the tab's save button writes them, either every item in turn or by clearing and
 * reinserting. Most handlers catch their own errors, show a message and log the details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using FT.iNetNet;
using System.Linq;
using Razorpay.Api;
using System.Windows;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Result of the last query on the Product tab; each loader replaces it.
        /// </summary>
        private DataSet dsConfig;
        /// <summary>
        /// "ON" shows the periodicity id after its name in the Product tab lists. Read from
        /// tbl_ApplicationConfig in Form1_Load.
        /// </summary>
        private string strPeriodicityIncludesPeriodicityId = "";
        /// <summary>
        /// Captions of the Merchant Details name field: strSubMerchantId for IOB, strMerchantName
        /// for every other bank. tbl_ApplicationConfig can override them in Form1_Load.
        /// </summary>
        private string strSubMerchantId = "Sub Merchant Id";
        private string strMerchantName = "Merchant Name";
        /// <summary>
        /// Manager version chosen in the Product Master version list.
        /// </summary>
        private string strManagerVersion = "";
        private string strAccountId = "";
        private string strAccountNo = "";
        private System.ServiceProcess.ServiceController objMainCtrl;
        private System.ServiceProcess.ServiceController[] objserCtl;

        public frmPGConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form first loads. Everything is in one try, so a failure part way, such as
        /// the connection not opening, shows the message and skips the rest: captions keep their
        /// defaults and no tab data is loaded.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Created first so that any later failure in this method can be logged. The catch
                // tests it for null in case this very line throws.
                objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);

                // Like the sibling screens, this form keeps its own frmMain for the shared
                // connection and adapter. The direct ExecuteNonQuery and ExecuteScalar calls on
                // Main.connPGAdmin need it open; Fill leaves an open connection open.
                Main = new frmMain();
                Main.connPGAdmin.Open();

                // The Vendor Banks tab starts in "Update Existing" mode (FillMappedBankDetails
                // checks optUpdateDetails), so the mapped-bank list is loaded in that mode from the
                // first visit.
                strUpdateSelected = "1";

                // Read once here and kept in the field, which the Product tab compares with "ON"
                // each time it fills a periodicity list.
                strPeriodicityIncludesPeriodicityId = GetApplicationConfig("PG_PERIODICITY_INCLUDES_PERIODICITYID");
                string strCaption = GetApplicationConfig("PG_SUBMERCHANTID_CAPTION");
                // A blank or whitespace-only setting keeps the default caption, so only a real
                // value replaces it.
                if (strCaption.Trim() != "")
                {
                    strSubMerchantId = strCaption;
                }
                strCaption = GetApplicationConfig("PG_MERCHANTNAME_CAPTION");
                if (strCaption.Trim() != "")
                {
                    strMerchantName = strCaption;
                }

                // The tab control starts on its first page and raises no change event for it, so
                // the handler is called directly to load that page. It reads neither argument.
                tbcPGAdmin_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                // The message is shown before logging. The null check below covers a failure while
                // creating the log writer itself.
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (objLogWriter != null)
                {
                    objLogWriter.WriteLog("frmPGConfiguration.cs", "Form1_Load", ex.ToString());
                }
            }
        }

        /// <summary>
        /// Binds a manager-version combo to stp_GetListOfManagerVersions. The procedure's first
        /// row is its placeholder (FillManagerVersion skips it); its sVersionNumber is "" or "0",
        /// the values the tabs treat as no version chosen.
        /// </summary>
        private void FillListOfManagerVersions(ComboBox cmbVersion)
        {
            try
            {
                DataSet dsVersions = new DataSet();
                // Main.daPGAdmin is replaced by a new adapter for each query in this form, so it
                // only holds the latest query, and nothing here relies on an earlier command.
                Main.daPGAdmin = new SqlDataAdapter("Exec stp_GetListOfManagerVersions", Main.connPGAdmin);
                Main.daPGAdmin.Fill(dsVersions);

                // The members are set before the data source, so the SelectedIndexChanged raised by
                // the binding already reads a version string and not a DataRowView.
                cmbVersion.DisplayMember = "sVersionNumber";
                cmbVersion.ValueMember = "sVersionNumber";
                cmbVersion.DataSource = dsVersions.Tables[0];
            }
            catch (Exception ex)
            {
                // A failed load leaves the combo with whatever it was bound to before.
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillListOfManagerVersions", ex.ToString());
            }
        }

        /// <summary>
        /// Binds a product combo to stp_GetProducts for a manager version; "" lists every product.
        /// Row 0 is the "Select Product" entry with sProductId "0".
        /// </summary>
        private void FillProductsList(ComboBox cmbProducts, string strVersion)
        {
            try
            {
                DataSet dsProducts = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetProducts @ManagerVersion", Main.connPGAdmin);
                // A null version is sent as an empty string, which lists every product as
                // described above.
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerVersion", strVersion ?? string.Empty);
                Main.daPGAdmin.Fill(dsProducts);

                // Members first, as in FillListOfManagerVersions, so the change handler raised by
                // the binding reads "0" for the placeholder.
                cmbProducts.DisplayMember = "sProductName";
                cmbProducts.ValueMember = "sProductId";
                cmbProducts.DataSource = dsProducts.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillProductsList", ex.ToString());
            }
        }

        private bool IsAlphaNumeric(string strValue)
        {
            return Functions.IsAlphaNumeric(strValue);
        }

        private bool IsNumeric(string strValue)
        {
            return Functions.IsNumeric(strValue);
        }

        /// <summary>
        /// Product tab: a new manager version reloads the product list for that version and
        /// clears what was shown for the previous product.
        /// </summary>
        private void cmbManagerVersion2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // SelectedValue is the sVersionNumber string because the members were set before
                // binding. Convert.ToString turns a null SelectedValue into "".
                string strVersion = Convert.ToString(cmbManagerVersion2.SelectedValue);
                // The placeholder "0" becomes "", so choosing no version lists every product
                // rather than none. A "" value passes through unchanged.
                if (strVersion == "0")
                {
                    strVersion = "";
                }

                // The product handler is detached while the list is rebound, so the binding
                // neither loads the placeholder product nor asks for a version.
                cmbExchangeSelection.SelectedIndexChanged -= new System.EventHandler(this.cmbExchangeSelection_SelectedIndexChanged);
                FillProductsList(cmbExchangeSelection, strVersion);
                cmbExchangeSelection.SelectedIndexChanged += new System.EventHandler(this.cmbExchangeSelection_SelectedIndexChanged);

                // The display name stays disabled until FillPGPeriodicitiesForProduct finds
                // periodicities for a chosen product. Both lists are emptied so no items from the
                // previous product remain on screen.
                txtDisplayName.Text = string.Empty;
                txtDisplayName.Enabled = false;
                lvPGPeriodicity.Items.Clear();
                lvPGMappedPeriodicity.Items.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbManagerVersion2_SelectedIndexChanged", ex.ToString());
            }
        }

        //------------- Periodicity --------------------------/
        /// <summary>
        /// Periodicity tab: loads the periodicities of the chosen manager version. Active ones
        /// ("1") are the PG periodicities and go to lvSelectedPeriodicity, the rest to
        /// lbPeriodicity. Each item's Tag holds nPGPeriodicityId.
        /// </summary>
        private void cmbManagerVersion1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Both lists are emptied before the version check, so choosing the placeholder
                // leaves them empty instead of showing the previous version's periodicities.
                lbPeriodicity.Items.Clear();
                lvSelectedPeriodicity.Items.Clear();

                string strVersion = Convert.ToString(cmbManagerVersion1.SelectedValue);
                // Both "" and the placeholder "0" mean no version, and no query is run for them.
                if (strVersion == "" || strVersion == "0")
                {
                    return;
                }

                DataSet dsPeriodicity = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetPGPeriodicityForManagerVersion @ManagerVersion", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerVersion", strVersion);
                Main.daPGAdmin.Fill(dsPeriodicity);
                // Guards against the procedure returning no result set. An empty table simply adds
                // nothing.
                if (dsPeriodicity.Tables.Count > 0)
                {
                    foreach (DataRow drPeriodicity in dsPeriodicity.Tables[0].Rows)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = Convert.ToString(drPeriodicity["sPGPeriodicityName"]);
                        // Kept as a string. cmdPeriodicityOk_Click passes Tag.ToString() back as
                        // @PeriodicityId, so a renamed item still updates its own row.
                        lvi.Tag = Convert.ToString(drPeriodicity["nPGPeriodicityId"]);
                        // Trim lets a padded "1" count as active. Any other value, including a
                        // null that Convert.ToString makes "", puts the item in the available
                        // list, so each row lands in exactly one of the two lists.
                        if (Convert.ToString(drPeriodicity["sActive"]).Trim() == "1")
                        {
                            lvSelectedPeriodicity.Items.Add(lvi);
                        }
                        else
                        {
                            lbPeriodicity.Items.Add(lvi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbManagerVersion1_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Moves the selected items, or all items, from one periodicity list to the other.
        /// </summary>
        private void MovePeriodicityItems(ListView lvSource, ListView lvTarget, bool blnAll)
        {
            ListViewItem[] arrItems;
            // The items are copied out first, because removing them changes the collection
            // being read.
            if (blnAll)
            {
                arrItems = new ListViewItem[lvSource.Items.Count];
                lvSource.Items.CopyTo(arrItems, 0);
            }
            else
            {
                arrItems = new ListViewItem[lvSource.SelectedItems.Count];
                lvSource.SelectedItems.CopyTo(arrItems, 0);
            }
            // Each item is removed before it is added because a ListViewItem can belong to only
            // one ListView at a time, and adding it while it is still in the source throws. Moved
            // items go to the end of the target, in their source order.
            foreach (ListViewItem lvi in arrItems)
            {
                lvSource.Items.Remove(lvi);
                lvTarget.Items.Add(lvi);
            }
        }

        private void cmdSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing moves without a selection. The warning puts focus on the list so the
                // user can pick an item.
                if (lbPeriodicity.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select atleast one Periodicity", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lbPeriodicity.Focus();
                    return;
                }
                // Only the highlighted items move. The database is not touched until
                // cmdPeriodicityOk_Click.
                MovePeriodicityItems(lbPeriodicity, lvSelectedPeriodicity, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdSelect_Click", ex.ToString());
            }
        }

        private void cmdDeSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvSelectedPeriodicity.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select atleast one PG Periodicity", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvSelectedPeriodicity.Focus();
                    return;
                }
                MovePeriodicityItems(lvSelectedPeriodicity, lbPeriodicity, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdDeSelect_Click", ex.ToString());
            }
        }

        private void cmdSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty source gets a warning instead of a silent no-op.
                if (lbPeriodicity.Items.Count <= 0)
                {
                    MessageBox.Show("No items to move!", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MovePeriodicityItems(lbPeriodicity, lvSelectedPeriodicity, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdSelectAll_Click", ex.ToString());
            }
        }

        private void cmdDeSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvSelectedPeriodicity.Items.Count <= 0)
                {
                    MessageBox.Show("No items to move!", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MovePeriodicityItems(lvSelectedPeriodicity, lbPeriodicity, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdDeSelectAll_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Double-clicking a periodicity selects it, as ">" does.
        /// </summary>
        private void lbPeriodicity_DoubleClick(object sender, System.EventArgs e)
        {
            // The check keeps a double-click on empty space from raising the "select at least one"
            // warning in cmdSelect_Click.
            if (lbPeriodicity.SelectedItems.Count > 0)
            {
                cmdSelect_Click(sender, e);
            }
        }

        /// <summary>
        /// Saves the Periodicity tab: every item of both lists is written for the chosen version,
        /// those in lvSelectedPeriodicity as active ("1") under the name shown (the list allows
        /// renaming), the rest as inactive ("0").
        /// </summary>
        private void cmdPeriodicityOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Read again at save time, so the rows go to whatever version the combo shows now.
                string strVersion = Convert.ToString(cmbManagerVersion1.SelectedValue);
                if (strVersion == "" || strVersion == "0")
                {
                    MessageBox.Show("Please select Manager Version", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbManagerVersion1.Focus();
                    return;
                }

                // At least one active periodicity is required, so a version cannot be saved with
                // all of them inactive.
                if (lvSelectedPeriodicity.Items.Count <= 0)
                {
                    MessageBox.Show("Please select atleast one PG Periodicity", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lbPeriodicity.Focus();
                    return;
                }

                // All active names are checked before any write, so one bad name saves nothing.
                // The offending item is selected to show the user which one failed.
                foreach (ListViewItem lvi in lvSelectedPeriodicity.Items)
                {
                    if (lvi.Text.Trim() == "" || Functions.AllSpecial(lvi.Text.Trim()))
                    {
                        MessageBox.Show("PG Periodicity Name cannot be empty or have only special characters", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lvSelectedPeriodicity.Focus();
                        lvi.Selected = true;
                        return;
                    }
                }

                // One command serves every row. Parameters.Clear before each call keeps the same
                // four names from being added twice.
                SqlCommand cmdPeriodicity = new SqlCommand("EXEC stp_PGSavePeriodicity @PeriodicityId, @PeriodicityName, @Active, @ManagerVersion", Main.connPGAdmin);
                for (int i = 0; i < lvSelectedPeriodicity.Items.Count; i++)
                {
                    cmdPeriodicity.Parameters.Clear();
                    cmdPeriodicity.Parameters.AddWithValue("@PeriodicityId", lvSelectedPeriodicity.Items[i].Tag.ToString());
                    cmdPeriodicity.Parameters.AddWithValue("@PeriodicityName", lvSelectedPeriodicity.Items[i].Text.Trim());
                    cmdPeriodicity.Parameters.AddWithValue("@Active", "1");
                    cmdPeriodicity.Parameters.AddWithValue("@ManagerVersion", strVersion);
                    // Rows are written one call at a time. An exception stops the loop at that row
                    // and goes to the catch, and the rows already executed stay as written.
                    cmdPeriodicity.ExecuteNonQuery();
                }
                // Inactive items are written too, with "0", so moving an item back to
                // lbPeriodicity deactivates it on save. Example: three periodicities with two
                // selected give two calls with "1" and one with "0".
                for (int i = 0; i < lbPeriodicity.Items.Count; i++)
                {
                    cmdPeriodicity.Parameters.Clear();
                    cmdPeriodicity.Parameters.AddWithValue("@PeriodicityId", lbPeriodicity.Items[i].Tag.ToString());
                    cmdPeriodicity.Parameters.AddWithValue("@PeriodicityName", lbPeriodicity.Items[i].Text.Trim());
                    cmdPeriodicity.Parameters.AddWithValue("@Active", "0");
                    cmdPeriodicity.Parameters.AddWithValue("@ManagerVersion", strVersion);
                    cmdPeriodicity.ExecuteNonQuery();
                }
                MessageBox.Show("Periodicity Details saved successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdPeriodicityOk_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Product tab: loads a product's display name and bank option, the periodicities it can
        /// use, and its current mapping, with the active flags shown as check marks.
        /// cmbManagerVersion2_SelectedIndexChanged detaches this handler while it rebinds the list,
        /// so the handler does not run for that rebinding.
        /// </summary>
        private void cmbExchangeSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {

                // A real product with no version is refused. With the placeholder product "0", no
                // warning appears and the loads below still run with the placeholder values.
                if(Convert.ToString(cmbManagerVersion2.SelectedValue) == "" || Convert.ToString(cmbManagerVersion2.SelectedValue)=="0")
                {
                    if (Convert.ToString(cmbExchangeSelection.SelectedValue) != "0")
                    {
                        MessageBox.Show("Please select Manager Version", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbManagerVersion2.Focus();
                        return;
                    }
                }

                // FillProductDetails runs first, and FillPGPeriodicitiesForProduct then sets
                // txtDisplayName.Enabled from its own result. Both catch and log their own errors,
                // so a failure in either does not stop the mapped list from loading.
                FillProductDetails(Convert.ToString(cmbManagerVersion2.SelectedValue));
                FillPGPeriodicitiesForProduct(Convert.ToString(cmbManagerVersion2.SelectedValue));
                
                // retreiving mapped Periodicities
                Main.daPGAdmin = new SqlDataAdapter("Exec stp_GetMappedPGPeriodicity @ProductId, '-1', @ManagerVersion", Main.connPGAdmin);
                // SelectedValue.ToString() throws on a null selection, and the catch below reports
                // it.
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerVersion", cmbManagerVersion2.SelectedValue.ToString());
                dsConfig = new DataSet();
                Main.daPGAdmin.Fill(dsConfig);
                // The list is cleared only after Fill succeeds. If the query throws, the previous
                // product's mapped items stay on screen.
                lvPGMappedPeriodicity.Items.Clear();

                for (int i = 0; i < dsConfig.Tables[0].Rows.Count; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Tag = Convert.ToString(dsConfig.Tables[0].Rows[i]["nPGPeriodicityId"]);
                    // An exact, case-sensitive "ON" adds the id to the text: name "Monthly" with
                    // id 3 shows as "Monthly - 3". The Tag keeps the bare id either way, and
                    // duplicate checks and saves use the Tag.
                    if (strPeriodicityIncludesPeriodicityId == "ON")
                    {
                        lvi.Text = Convert.ToString(dsConfig.Tables[0].Rows[i]["sPGPeriodicityName"]) + " - " + Convert.ToString(dsConfig.Tables[0].Rows[i]["nPGPeriodicityId"]);
                    }
                    else
                    {
                        lvi.Text = Convert.ToString(dsConfig.Tables[0].Rows[i]["sPGPeriodicityName"]);
                    }
                    lvPGMappedPeriodicity.Items.Add(lvi);

                    // Only exactly "1", untrimmed, checks the item. btnSavePPMapping_Click writes
                    // the check mark back as @Active.
                    if (Convert.ToString(dsConfig.Tables[0].Rows[i]["sActive"]) == "1")
                    {
                        // Items.Count - 1 is the item just added.
                        lvPGMappedPeriodicity.Items[lvPGMappedPeriodicity.Items.Count - 1].Checked = true;
                    }
                    else
                    {
                        lvPGMappedPeriodicity.Items[lvPGMappedPeriodicity.Items.Count - 1].Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbExchangeSelection_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Fills lvPGPeriodicity with the periodicities the selected product can be mapped to,
        /// reading product and version from the combos.
        /// </summary>
        private void FillPGPeriodicitiesForProduct(string strManagerVersion)
        {
            try
            {
                // The one @ManagerVersion parameter fills both the second and third arguments of
                // the call.
                Main.daPGAdmin = new SqlDataAdapter("Exec stp_GetPGPeriodicityForProduct @ProductId, @ManagerVersion, @ManagerVersion", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerVersion", cmbManagerVersion2.SelectedValue.ToString());
                dsConfig = new DataSet();
                Main.daPGAdmin.Fill(dsConfig);
                lvPGPeriodicity.Items.Clear();
                // txtDisplayName is editable only when the product has at least one periodicity.
                // Otherwise it is disabled, whatever FillProductDetails just put in it.
                if ((dsConfig.Tables.Count > 0) && (dsConfig.Tables[0].Rows.Count > 0))
                {
                    txtDisplayName.Enabled = true;
                    for (int i = 0; i < dsConfig.Tables[0].Rows.Count; i++)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Tag = Convert.ToString(dsConfig.Tables[0].Rows[i]["nPGPeriodicityId"]);
                        if (strPeriodicityIncludesPeriodicityId == "ON")
                        {
                            lvi.Text = Convert.ToString(dsConfig.Tables[0].Rows[i]["sPGPeriodicityName"]) + " - " + Convert.ToString(dsConfig.Tables[0].Rows[i]["nPGPeriodicityId"]);
                        }
                        else
                        {
                            lvi.Text = Convert.ToString(dsConfig.Tables[0].Rows[i]["sPGPeriodicityName"]);
                        }
                        lvPGPeriodicity.Items.Add(lvi);
                    }
                }
                else
                {
                    txtDisplayName.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Logged only, with no message box, so cmbExchangeSelection_SelectedIndexChanged
                // carries on and loads the mapped list.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillPGPeriodicitiesForProduct", ex.ToString());
            }
        }

        /// <summary>
        /// Puts the product's saved display name and bank-mapping option on screen from the first
        /// row of stp_GetProductName.
        /// </summary>
        private void FillProductDetails(string strManagerVersion)
        {
            try
            {
                Main.daPGAdmin = new SqlDataAdapter("Exec stp_GetProductName @ProductId, @ManagerVersion", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerVersion", strManagerVersion ?? string.Empty);
                dsConfig = new DataSet();
                Main.daPGAdmin.Fill(dsConfig);
                if ((dsConfig.Tables.Count > 0) && (dsConfig.Tables[0].Rows.Count > 0))
                {

                    string sDisplayName = Convert.ToString(dsConfig.Tables[0].Rows[0]["sDisplayName"]);

                    // nBankMapping 0 selects All Banks and any other value selects Mapped Banks;
                    // btnSavePPMapping_Click writes the same 0 and 1 back. A null value makes
                    // Convert.ToInt32 throw, and the catch below only logs it.
                    if (Convert.ToInt32(dsConfig.Tables[0].Rows[0]["nBankMapping"]) == 0)
                    {
                        rdbtnAllBanks.Checked = true;
                    }
                    else
                    {
                        rdbtnMappedBanks.Checked = true;
                    }
                    // Called after the radio button has been set from nBankMapping.
                    SelectMappedBankOption();
                    txtDisplayName.Text = sDisplayName;
                }
                else
                {
                    // With no row, only the display name is cleared, and the bank radio buttons
                    // keep their previous state.
                    txtDisplayName.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Logged only, as in FillPGPeriodicitiesForProduct.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillProductDetails", ex.ToString());
            }
        }

        /// <summary>
        /// Copies the highlighted available periodicities into the mapped list as checked (active)
        /// items, skipping any already mapped and naming the skipped ones in one warning. Example:
        /// selecting A and B when B is already mapped adds A and reports B. Nothing is saved until
        /// btnSavePPMapping_Click.
        /// </summary>
        private void btnAddPGPeriodicity_Click(object sender, System.EventArgs e)
        {
            try
            {
                string stAlreadySelectedItems = "";
                foreach (ListViewItem item in lvPGPeriodicity.SelectedItems)
                {
                    // check whether the item is already selected
                    bool bAlreadyExists = false;
                    foreach (ListViewItem itemcheck in lvPGMappedPeriodicity.Items)
                    {
                        // Duplicates are found by Tag (the periodicity id), not by text, so the "
                        // - id" suffix shown when the setting is "ON" does not affect the match.
                        if (item.Tag.ToString().Trim() == itemcheck.Tag.ToString().Trim())
                        {
                            bAlreadyExists = true;
                            stAlreadySelectedItems = stAlreadySelectedItems + "\r\n" + item.Text;
                            break;
                        }
                    }
                    if (!bAlreadyExists)
                    {
                        // A clone is added because the original already belongs to
                        // lvPGPeriodicity, and a ListViewItem cannot be in two lists.
                        lvPGMappedPeriodicity.Items.Add((ListViewItem)item.Clone());
                        lvPGMappedPeriodicity.Items[lvPGMappedPeriodicity.Items.Count - 1].Checked = true;
                    }
                }
                // Each skipped name was prefixed with a line break, so the message lists one name
                // per line.
                if (stAlreadySelectedItems.Trim().Length > 0)
                {
                    MessageBox.Show("The following items are already selected in the list  \r\n" + stAlreadySelectedItems, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnAddPGPeriodicity_Click", ex.ToString());
            }
        }

        private void btnRemovePGPeriodicity_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Removes the highlighted mapped periodicities from the screen only. The database
                // changes when the mapping is saved.
                foreach (ListViewItem item in lvPGMappedPeriodicity.SelectedItems)
                {
                    lvPGMappedPeriodicity.Items.Remove(item);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnRemovePGPeriodicity_Click", ex.ToString());
            }
        }

        private void btnAddPGPeriodicityAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Replaces the whole mapped list: earlier items and their check marks are
                // discarded, and every available periodicity comes back checked.
                lvPGMappedPeriodicity.Items.Clear();

                foreach (ListViewItem item in lvPGPeriodicity.Items)
                {
                    lvPGMappedPeriodicity.Items.Add((ListViewItem)item.Clone());
                    lvPGMappedPeriodicity.Items[lvPGMappedPeriodicity.Items.Count - 1].Checked = true;
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnAddPGPeriodicityAll_Click", ex.ToString());
            }
        }

        private void btnRemovePGPeriodicityAll_Click(object sender, System.EventArgs e)
        {
            // Clears the screen list only. Saving afterwards clears the product's mapping in the
            // database and inserts nothing.
            lvPGMappedPeriodicity.Items.Clear();
        }

        /// <summary>
        /// Saves the product master (display name and bank option) and then rebuilds the product's
        /// periodicity mapping from lvPGMappedPeriodicity. The checks run in order: version,
        /// product, display name, then the duplicate-name answer from the database, and the first
        /// failure returns before the mapping is touched.
        /// </summary>
        private void btnSavePPMapping_Click(object sender, System.EventArgs e)
        {

            try
            {
                if (Convert.ToString(cmbManagerVersion2.SelectedValue) == "" || Convert.ToString(cmbManagerVersion2.SelectedValue) == "0")
                {
                    MessageBox.Show("Please select Manager Version", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbManagerVersion2.Focus();
                    return;
                }

                if (Convert.ToString(cmbExchangeSelection.SelectedValue) == "" || Convert.ToString(cmbExchangeSelection.SelectedValue) == "0")
                {
                    MessageBox.Show("Please select Product", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbExchangeSelection.Focus();
                    return;
                }

                string stDisplayName = txtDisplayName.Text;
                // An empty display name is allowed. Only a non-empty name made wholly of special
                // characters is refused.
                if (stDisplayName.Trim() != string.Empty && Functions.AllSpecial(stDisplayName.Trim()))
                {
                    MessageBox.Show("Display Name cannot have only special characters", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDisplayName.Focus();
                    return;
                }

                // All Banks maps to 0 and anything else to 1, the same values FillProductDetails
                // reads back.
                int nBankMapping = rdbtnAllBanks.Checked == true ? 0 : 1;
                SqlCommand cmdCheck = new SqlCommand("Exec stp_PGSaveProductMaster @ProductId, @ManagerVersion, @DisplayName, @BankMapping", Main.connPGAdmin);
                cmdCheck.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                cmdCheck.Parameters.AddWithValue("@ManagerVersion", Convert.ToString(cmbManagerVersion2.SelectedValue));
                cmdCheck.Parameters.AddWithValue("@DisplayName", stDisplayName ?? string.Empty);
                cmdCheck.Parameters.AddWithValue("@BankMapping", nBankMapping);
                // A scalar answer of 1 means another product already has the display name, and the
                // mapping is left unchanged. The result is unboxed straight to int, so no row or a
                // non-int column throws and ends in the catch.
                if((int)cmdCheck.ExecuteScalar() == 1)
                {
                    MessageBox.Show("Display Name already exists for another product", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDisplayName.Focus();
                    return;

                }
                // The mapping is replaced, not merged: every existing row for the product and
                // version is cleared first, then one row is inserted per list item. An empty list
                // therefore leaves the product with no mapped periodicities.
                SqlCommand cmdMap = new SqlCommand("EXEC stp_ClearMappedPGPeriodicity @ProductId, @ManagerVersion", Main.connPGAdmin);
                cmdMap.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                cmdMap.Parameters.AddWithValue("@ManagerVersion", cmbManagerVersion2.SelectedValue.ToString());
                cmdMap.ExecuteNonQuery();

                for (int i = 0; i < lvPGMappedPeriodicity.Items.Count; i++)
                {
                    // The clear command object is reused: its text is switched to the insert call
                    // and its parameters are cleared on each pass.
                    string stMap = "EXEC stp_InsertMappedPGPeriodicity ";
                    stMap = stMap + "@ProductId, @PeriodicityId, @Active, @ManagerVersion";

                    cmdMap.CommandText = stMap;
                    cmdMap.Parameters.Clear();
                    cmdMap.Parameters.AddWithValue("@ProductId", cmbExchangeSelection.SelectedValue.ToString());
                    cmdMap.Parameters.AddWithValue("@PeriodicityId", lvPGMappedPeriodicity.Items[i].Tag.ToString());
                    // The check mark becomes "1" or "0", so unchecked items stay mapped but
                    // inactive.
                    cmdMap.Parameters.AddWithValue("@Active", (lvPGMappedPeriodicity.Items[i].Checked ? 1 : 0).ToString());
                    cmdMap.Parameters.AddWithValue("@ManagerVersion", cmbManagerVersion2.SelectedValue.ToString());
                    // An exception here ends the loop in the catch, and the clear and the inserts
                    // already made stay in effect.
                    cmdMap.ExecuteNonQuery();
                }
                MessageBox.Show("Mapping Details saved successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnSavePPMapping_Click", ex.ToString());
            }
        }

        //------------- Bank Details --------------------------/
        private void FillBankDetails()
        {
            try
            {
                // Bank Details tab: loads the banks, filtered by CommonMethods.FilterPGBankList,
                // into cmbBankBankName.
                DataSet ds = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetBankDetails", Main.connPGAdmin);
                Main.daPGAdmin.Fill(ds);

                cmbBankBankName.DataSource = CommonMethods.FilterPGBankList(ds.Tables[0]);
                cmbBankBankName.DisplayMember = "sBankName";
                cmbBankBankName.ValueMember = "sBankId";
                // Called directly so the detail fields follow whichever bank is selected after
                // rebinding, whether or not the binding raised the event.
                cmbBankBankName_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillBankDetails", ex.ToString());
            }
        }

        private void cmbBankBankName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A null, "-" or blank value is treated as no bank selected. cmdBankUpdate_Click and
            // cmdBankDelete_Click use the same test.
            if ((cmbBankBankName.SelectedValue != null) && (cmbBankBankName.SelectedValue.ToString().Trim() != "-") && (cmbBankBankName.SelectedValue.ToString().Trim().Length != 0))
            {
                // The editable display name starts as the name shown in the combo.
                txtBankBankName.Text = cmbBankBankName.Text;
                FillBankURL(cmbBankBankName.SelectedValue.ToString());
            }
            else
            {
                // Clears the text fields and sets reconciliation to No. The active and third-party
                // radio buttons and the credential fields keep their previous values.
                txtBankBankName.Text = "";
                txtBankBankURL.Text = "";
                txtBankReturnURL.Text = "";
                txtReconURL.Text = "";
                rdReconYes.Checked = false;
                rdReconNo.Checked = true;
            }
        }

        /// <summary>
        /// Loads one bank's URLs, reconciliation setting, and active and block flags from
        /// stp_GetBankDetails, and its login from stp_GetBankCredentials. Both queries run before
        /// any field is set.
        /// </summary>
        private void FillBankURL(string BankId)
        {
            try
            {
                DataSet ds = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetBankDetails @BankId", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", BankId ?? string.Empty);
                Main.daPGAdmin.Fill(ds);

                DataSet dsAuth = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetBankCredentials @BankId", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@BankId", BankId ?? string.Empty);
                Main.daPGAdmin.Fill(dsAuth);

                // Only the first row is used. With no row, only the three URL fields are cleared.
                if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
                {
                    txtBankBankURL.Text = ds.Tables[0].Rows[0]["sBankURL"].ToString();
                    txtBankReturnURL.Text = ds.Tables[0].Rows[0]["sReturnURL"].ToString();
                    // The reconciliation URL is shown only when reconciliation is on; otherwise
                    // the field is emptied.
                    if (Convert.ToBoolean(ds.Tables[0].Rows[0]["bReconciliation"]) == true)
                    {
                        rdReconYes.Checked = true;
                        rdReconNo.Checked = false;
                        txtReconURL.Text = ds.Tables[0].Rows[0]["sReconciliationURL"].ToString();
                    }
                    else
                    {
                        rdReconYes.Checked = false;
                        rdReconNo.Checked = true;
                        txtReconURL.Text = string.Empty;
                    }

                    // sActive and BlockThirdParty are parsed as integers, where 1 means yes and
                    // any other number means no. A non-numeric or null value throws and ends in
                    // the catch below, after the URL fields have already been set.
                    if (int.Parse(ds.Tables[0].Rows[0]["sActive"].ToString()) == 1)
                        optBankActive.Checked = true;
                    else
                        optBankInActive.Checked = true;

                    if (int.Parse(ds.Tables[0].Rows[0]["BlockThirdParty"].ToString()) == 1)
                        optBlockYes.Checked = true;
                    else
                        optBlockNo.Checked = true;
                }
                else
                {
                    txtBankBankURL.Text = "";
                    txtBankReturnURL.Text = "";
                    txtReconURL.Text = "";
                }

                if ((dsAuth != null) && (dsAuth.Tables[0].Rows.Count > 0))
                {
                    DataTable dtAuth = new DataTable();
                    dtAuth = dsAuth.Tables[0];
                    txtAuthUserName.Text = Convert.ToString(dtAuth.Rows[0]["sUserName"]);
                    // The password is stored encrypted and shown decrypted. A blank stored value
                    // stays blank and is never passed to Functions.Decrypting, and
                    // cmdBankUpdate_Click encrypts the password again on save.
                    if (Convert.ToString(dtAuth.Rows[0]["sPassword"]).Trim() != string.Empty)
                    {
                        txtAuthPassword.Text = Functions.Decrypting(Convert.ToString(dtAuth.Rows[0]["sPassword"]));
                    }
                    else
                    {
                        txtAuthPassword.Text = string.Empty;
                    }
                }
                else
                {
                    txtAuthUserName.Text = string.Empty;
                    txtAuthPassword.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A fixed message is shown, and the exception details go only to the log.
                MessageBox.Show("Error In Showing Bank Details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillBankURL", ex.ToString());
            }
        }

        /// <summary>
        /// Saves the selected bank's details and then its credentials, as two separate calls.
        /// </summary>
        private void cmdBankUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((cmbBankBankName.SelectedValue != null) && (cmbBankBankName.SelectedValue.ToString().Trim() != "-") && (cmbBankBankName.SelectedValue.ToString().Trim().Length != 0))
                {
                    // Remembered because FillBankDetails rebinds the combo after a successful
                    // save. The index is restored afterwards so the same bank stays selected.
                    int intIndex = cmbBankBankName.SelectedIndex;

                    // These checks compare the raw text with "", so a value of only spaces passes
                    // here and is saved trimmed, as an empty string.
                    if (txtBankBankName.Text == "")
                    {
                        MessageBox.Show("Please enter Bank Display Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtBankBankName.Focus();
                        return;
                    }

                    if (txtBankBankURL.Text == "")
                    {
                        MessageBox.Show("Please enter Bank URL", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtBankBankURL.Focus();
                        return;
                    }

                    if (txtBankReturnURL.Text == "")
                    {
                        MessageBox.Show("Please enter Return URL", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtBankReturnURL.Focus();
                        return;
                    }

                    // The reconciliation URL is required only when reconciliation is Yes. With No,
                    // whatever text is in the field is still sent.
                    if (rdReconYes.Checked == true && txtReconURL.Text == "")
                    {
                        MessageBox.Show("Please enter Reconciliation URL", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtReconURL.Focus();
                        return;
                    }

                    SqlCommand cmd = new SqlCommand();
                    string stBankUpdate = "EXEC stp_UpdateBankDetails @BankId, @BankName, @BankURL, @ReturnURL, @Active, @BlockThirdParty, @Reconciliation, @ReconciliationURL";
                    cmd.CommandText = stBankUpdate;
                    cmd.Connection = Main.connPGAdmin;
                    cmd.Parameters.AddWithValue("@BankId", cmbBankBankName.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@BankName", txtBankBankName.Text.Trim());
                    cmd.Parameters.AddWithValue("@BankURL", txtBankBankURL.Text.Trim());
                    cmd.Parameters.AddWithValue("@ReturnURL", txtBankReturnURL.Text.Trim());
                    cmd.Parameters.AddWithValue("@Active", (optBankActive.Checked == true ? 1 : 0).ToString());
                    cmd.Parameters.AddWithValue("@BlockThirdParty", (optBlockYes.Checked == true ? 1 : 0).ToString());
                    cmd.Parameters.AddWithValue("@Reconciliation", (rdReconYes.Checked == true ? 1 : 0).ToString());
                    cmd.Parameters.AddWithValue("@ReconciliationURL", txtReconURL.Text.Trim());
                    // r is the row count reported for the details update, and it alone decides the
                    // success message below. If the procedure reports no counts, ExecuteNonQuery
                    // returns -1 and the error branch is taken.
                    int r = cmd.ExecuteNonQuery();

                    // Credentials are saved whatever r is, so they can change even when the
                    // details update reports no rows.
                    SqlCommand cmdAuth = new SqlCommand();
                    string password = string.Empty;
                    // A blank password is saved as an empty string, not encrypted.
                    if (txtAuthPassword.Text.Trim().Length > 0)
                    {
                        password = Functions.Encrypting(txtAuthPassword.Text.Trim());
                    }
                    string stAuthBankDetailsUpdate = "EXEC stp_PGSaveBankAuthDetails @BankId, @UserName, @Password";
                    cmdAuth.CommandText = stAuthBankDetailsUpdate;
                    cmdAuth.Connection = Main.connPGAdmin;
                    cmdAuth.Parameters.AddWithValue("@BankId", cmbBankBankName.SelectedValue.ToString());
                    // The user name is sent untrimmed, unlike the bank fields above.
                    cmdAuth.Parameters.AddWithValue("@UserName", txtAuthUserName.Text);
                    cmdAuth.Parameters.AddWithValue("@Password", password ?? string.Empty);
                    cmdAuth.ExecuteNonQuery();

                    if (r > 0)
                    {
                        MessageBox.Show("Bank details updated successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        FillBankDetails();
                        cmbBankBankName.SelectedIndex = intIndex;
                    }
                    else
                    {
                        MessageBox.Show("Error occurred while updating Bank details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    MessageBox.Show("Please select Bank Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbBankBankName.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdBankUpdate_Click", ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the selected bank after a Yes/No confirmation whose default button is Yes.
        /// </summary>
        private void cmdBankDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                if ((cmbBankBankName.SelectedValue != null) && (cmbBankBankName.SelectedValue.ToString().Trim() != "-") && (cmbBankBankName.SelectedValue.ToString().Trim().Length != 0))
                {
                    if (MessageBox.Show("Are you sure you want to delete Bank details", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        cmd.CommandText = "EXEC stp_DeleteBankDetails @BankId";
                        cmd.Parameters.AddWithValue("@BankId", cmbBankBankName.SelectedValue.ToString());
                        cmd.Connection = Main.connPGAdmin;
                        // Success means at least one row was affected. On success the list is
                        // reloaded, and the selection is not restored.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            MessageBox.Show("Bank details deleted successfully", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            FillBankDetails();
                        }
                        else
                        {
                            MessageBox.Show("Error occurred while deleting Bank details", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select Bank Name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdBankDelete_Click", ex.ToString());
            }
        }
        //----------------- Mapping Banks -----------------//

        private void FillMasterBankDetails(string strAggBankId)
        {
            try
            {
                // Builds tvMappedBanks from stp_PGGetMasterBanks for an aggregator id. Each row
                // with cMainBank "Y" starts a root node, and the "N" rows that follow it with the
                // same sBankId become its children. A child appears only if its aggregator is in
                // the vendor list or, for a blank aggregator id, if its bank is in the bank list.
                // Roots left without children are removed. Rows must come grouped under their main
                // row, since each "N" row is matched only against the latest root.
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_PGGetMasterBanks @AggregatorBankId", Main.connPGAdmin);
                Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@AggregatorBankId", strAggBankId ?? string.Empty);
                Main.daPGAdmin.Fill(ds);
                dt = ds.Tables[0];

                List<string> lstVendor = CommonMethods.GetPGVendorList();
                List<string> lstBank = CommonMethods.GetPGBankList();

                tvMappedBanks.Nodes.Clear();
                tvMappedBanks.ExpandAll();
                if (dt.Rows.Count > 0)
                {
                    TreeNode tnBank = null;
                    string stBankMapper = string.Empty;
                    foreach (DataRow drBank in dt.Rows)
                    {
                        // stBankMapper holds the sBankId of the current root, and the "N" rows are
                        // matched against it.
                        if (Convert.ToString(drBank["cMainBank"]) == "Y")
                        {
                            tnBank = new TreeNode();
                            stBankMapper = string.Empty;
                            stBankMapper = Convert.ToString(drBank["sBankId"]);
                            tnBank.Text = Convert.ToString(drBank["sBankName"]);
                            // Each node's Name packs four columns separated by "|": sBankId,
                            // sMappedBankId, sAggregatorBankId and cNewMappedBank. Example: B1,
                            // M1, a blank aggregator and N give "B1|M1||N". RemoveByKey below
                            // finds nodes by this Name.
                            tnBank.Name = Convert.ToString(drBank["sBankId"]) + "|" + Convert.ToString(drBank["sMappedBankId"]) + "|" + Convert.ToString(drBank["sAggregatorBankId"]) + "|" + Convert.ToString(drBank["cNewMappedBank"]);
                            tvMappedBanks.Nodes.Add(tnBank);
                        }
                        TreeNode tnMappedBank = null;
                        // An "N" row whose sBankId differs from the current root is skipped.
                        if (Convert.ToString(drBank["cMainBank"]) == "N" && (stBankMapper == Convert.ToString(drBank["sBankId"])))
                        {
                            tnMappedBank = new TreeNode();
                            tnMappedBank.Text = Convert.ToString(drBank["sBankName"]);
                            tnMappedBank.Name = Convert.ToString(drBank["sBankId"]) + "|" + Convert.ToString(drBank["sMappedBankId"]) + "|" + Convert.ToString(drBank["sAggregatorBankId"]) + "|" + Convert.ToString(drBank["cNewMappedBank"]);
                            tnMappedBank.Checked = Convert.ToBoolean(drBank["nStatus"]);

                            // The colour marks the source of the mapping: a blank aggregator id
                            // and each listed aggregator id get their own colour, and any other id
                            // keeps the default colour.
                            if (Convert.ToString(drBank["sAggregatorBankId"]) == "")
                            {
                                tnMappedBank.ForeColor = Color.BlueViolet;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "ATOMPG")
                            {
                                tnMappedBank.ForeColor = Color.Blue;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "TechView1")
                            {
                                tnMappedBank.ForeColor = Color.DodgerBlue;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "BILL")
                            {
                                tnMappedBank.ForeColor = Color.SaddleBrown;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "RAZORPAY")
                            {
                                tnMappedBank.ForeColor = Color.DarkOliveGreen;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "PAYTM")
                            {
                                tnMappedBank.ForeColor = Color.Fuchsia;
                            }
                            else if (Convert.ToString(drBank["sAggregatorBankId"]) == "PAYU")
                            {
                                tnMappedBank.ForeColor = Color.OrangeRed;
                            }

                            // A child under a listed aggregator is added only if that aggregator
                            // is in CommonMethods.GetPGVendorList. Children with any other
                            // non-blank aggregator id are built but never added.
                            if (Convert.ToString(drBank["sAggregatorBankId"]) == "ATOMPG" || Convert.ToString(drBank["sAggregatorBankId"]) == "TechView1" || Convert.ToString(drBank["sAggregatorBankId"]) == "BILL" || Convert.ToString(drBank["sAggregatorBankId"]) == "RAZORPAY" || Convert.ToString(drBank["sAggregatorBankId"]) == "PAYU" || Convert.ToString(drBank["sAggregatorBankId"]) == "PAYTM")
                            {
                                if (lstVendor.Contains(Convert.ToString(drBank["sAggregatorBankId"])))
                                {
                                    tnBank.Nodes.Add(tnMappedBank);
                                }
                            }
                            // A child with a blank aggregator id is added only if its sBankId is
                            // in CommonMethods.GetPGBankList.
                            if (Convert.ToString(drBank["sAggregatorBankId"]) == "" && lstBank.Contains(Convert.ToString(drBank["sBankId"])))
                            {
                                tnBank.Nodes.Add(tnMappedBank);
                            }
                        }
                    }
                    // Empty roots are collected first and removed afterwards, because removing
                    // nodes inside the foreach would change the collection being enumerated.
                    List<string> lstempty = new List<string>();
                    foreach (TreeNode tnNode in tvMappedBanks.Nodes)
                    {
                        if (tnNode.Nodes.Count == 0)
                        {
                            lstempty.Add(tnNode.Name);
                        }
                    }

                    foreach (var item in lstempty)
                    {
                        tvMappedBanks.Nodes.RemoveByKey(item);
                    }

                    // The id field and the vendor selection are reset only when the query returned
                    // rows.
                    txtWABankId.Text = string.Empty;
                    cmbVendorBanks.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                // Logged only, so the tree may be left cleared or partly built.
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillMasterBankDetails", ex.ToString());
            }
        }

        /// <summary>
        /// Vendor Banks tab: binds the mapping-bank list, filtered by
        /// CommonMethods.FilterPGVendorList, to both cmbMappingBankName and cmbAggregatorbanks,
        /// loads the mapped banks for the selection and puts the tab in Update mode.
        /// </summary>
        private void FillMappedBankDetails()
        {
            try
            {
                DataSet ds = new DataSet();
                Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetPGMappingBanks", Main.connPGAdmin);
                Main.daPGAdmin.Fill(ds);
                if (ds.Tables[0] != null)
                {
                    DataTable dt = CommonMethods.FilterPGVendorList(ds.Tables[0]);

                    // An empty filtered table leaves both combos with their previous binding.
                    if (dt.Rows.Count > 0)
                    {
                        cmbMappingBankName.DataSource = dt;
                        cmbMappingBankName.DisplayMember = "sMappingBankName";
                        cmbMappingBankName.ValueMember = "sMappingBankId";
                        cmbAggregatorbanks.DataSource = dt;
                        cmbAggregatorbanks.DisplayMember = "sMappingBankName";
                        cmbAggregatorbanks.ValueMember = "sMappingBankId";
                    }
                }

                // Called directly so the mapped-bank list and the detail fields match the
                // selection after binding.
                cmbMappingBankName_SelectedIndexChanged(null, null);
                // If this changes the option, optUpdateDetails_CheckedChanged runs and resets both
                // combos to their first entries.
                optUpdateDetails.Checked = true;
                optAddDetails.Checked = false;
                lnkCheckAvailability.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillMappedBankDetails", ex.ToString());
            }
        }

        /// <summary>
        /// Runs when the Update option is checked or unchecked. The else branch is Add mode,
        /// entered whenever this option is unchecked.
        /// </summary>
        private void optUpdateDetails_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both combos return to their first entry before strUpdateSelected changes below, so a
            // cmbMappingBankName_SelectedIndexChanged raised here sees the previous mode.
            cmbMappingBankName.SelectedIndex = 0;
            cmbMappedBankName.SelectedIndex = 0;
            cmbMappingBankName.Select();
            if (optUpdateDetails.Checked == true)
            {
                // Update mode: an existing mapped bank is chosen from the list, its id cannot be
                // typed, and it can be deleted.
                strUpdateSelected = "1";
                cmbMappedBankName.Enabled = true;
                txtMappedBankId.Enabled = false;
                lnkCheckAvailability.Enabled = false;
                cmdUpdateMappedBank.Text = "Update";
                cmdDeleteMappedBank.Enabled = true;
            }
            else
            {
                // Add mode: a new id is typed and can be checked with the availability link. New
                // mappings default to active and cannot be deleted from this mode.
                strUpdateSelected = "0";
                cmbMappedBankName.Enabled = false;
                txtMappedBankId.Enabled = true;
                lnkCheckAvailability.Enabled = true;
                optMappedBankActive.Checked = true;
                cmdUpdateMappedBank.Text = "Add";
                cmdDeleteMappedBank.Enabled = false;
            }

        }

        /// <summary>
        /// Vendor Banks tab: when the mapping bank changes, reloads its mapped banks (in Update
        /// mode only) and resets the detail fields.
        /// </summary>
        private void cmbMappingBankName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {

                // A null SelectedValue throws here, and the catch reports it.
                string strValue = cmbMappingBankName.SelectedValue.ToString().Trim();
                // The mapped list is reloaded only in Update mode ("1"). In Add mode
                // cmbMappedBankName is disabled and keeps its binding.
                if (strUpdateSelected == "1")
                {
                    DataSet ds = new DataSet();
                    Main.daPGAdmin = new SqlDataAdapter("EXEC stp_GetPGMappedBanks @MappingBankId", Main.connPGAdmin);
                    Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@MappingBankId", strValue);
                    Main.daPGAdmin.Fill(ds);
                    if (ds.Tables[0] != null)
                    {
                        // With no mapped banks the combo keeps its previous binding, so it can
                        // still show the last bank's mappings.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            cmbMappedBankName.DataSource = ds.Tables[0];
                            cmbMappedBankName.DisplayMember = "sMappedBankName";
                            cmbMappedBankName.ValueMember = "sMappedBankId";
                        }
                    }
                }

                // The detail fields are cleared and Active is chosen on every change, in either
                // mode.
                txtMappedBankId.Text = string.Empty;
                txtMappedBankDisplayName.Text = string.Empty;
                optMappedBankInactive.Checked = false;
                optMappedBankActive.Checked = true;

                // The entry whose value is "-1" cannot be updated or added, and any other value
                // enables the button.
                if (strValue == "-1")
                {
                    cmdUpdateMappedBank.Enabled = false;
                }
                else
                {
                    cmdUpdateMappedBank.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbMappingBankName_SelectedIndexChanged", ex.ToString());
            }
        }
    }
}
