/*
 * Backs the product-master part of the payment gateway configuration form. It loads manager
 * versions and products from SQL Server stored procedures into the form's controls, adds and
 * deletes products, and shows the market segments that are available to and already mapped to the
 * selected product. Choosing a product in cmbProductName resolves the product's id by name and
 * then fills two list views, and the Select and DeSelect buttons move items between those views
 * through MoveListViewItem. The code shares the form field strManagerVersion, the controls and
 * objLogWriter. Most database methods open and close their own connection built from
 * GenericConfigManager.PG_CONN_STRING, while DeleteBankMapping uses Main.connPGAdmin. The product
 * combo's SelectedIndexChanged handler is detached whenever the code changes the combo itself, so
 * rebinding does not trigger a segment reload.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FT.GenericBL;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs stp_PGDeleteBankMapping on the shared Main.connPGAdmin connection, which this
        /// method neither opens nor closes. Returns true when ExecuteNonQuery reports a deleted
        /// row. Errors are logged and rethrown, so callers must handle them.
        /// </summary>
        private bool DeleteBankMapping(string strBankId, string strMappedBankId)
        {
            bool bReturn = false;
            string strSQL = string.Empty;
            SqlCommand objCommand = new SqlCommand();

            try
            {
                strSQL = "Exec stp_PGDeleteBankMapping @sBankId, @sMappedBankId";
                objCommand.CommandText = strSQL;
                // A null id becomes an empty string, so both procedure parameters always carry a
                // value.
                objCommand.Parameters.AddWithValue("@sBankId", strBankId ?? string.Empty);
                objCommand.Parameters.AddWithValue("@sMappedBankId", strMappedBankId ?? string.Empty);
                objCommand.Connection = Main.connPGAdmin;

                // ExecuteNonQuery returns -1 when the procedure reports no row counts, so that
                // case also gives false.
                if (objCommand.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
                else
                {
                    bReturn = false;
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "DeleteBankMapping", ex.ToString());
                throw;
            }
            return bReturn;
        }



        /// <summary>
        /// Choosing Yes for reconciliation only enables the URL box and keeps any text already in
        /// it.
        /// </summary>
        private void rdReconYes_CheckedChanged(object sender, EventArgs e)
        {
            txtReconURL.Enabled = true;
        }

        private void rdReconNo_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing No also empties the URL, so a URL entered earlier does not stay behind on a
            // disabled box.
            txtReconURL.Enabled = false;
            txtReconURL.Text = string.Empty;
        }

        /// <summary>
        /// Resets the product screen: reloads the version list and the product combo, empties both
        /// segment lists and puts the focus back on the product combo. It runs on first fill and
        /// after a product is deleted.
        /// </summary>
        private void FillPGMasterDefaults()
        {
            try
            {
                FillManagerVersion();
                FillProducts();
                // FillProducts rebinds the combo with its change handler detached, so the segment
                // lists are not reloaded for the new selection; they are emptied here so the old
                // product's segments do not stay on screen.
                lvOdinPeriodicities.Items.Clear();
                lvMappedOdinPeriodicities.Items.Clear();
                cmbProductName.Focus();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillPGMasterDefaults", ex.ToString());
            }
        }

        private bool AddProduct(string strMgrVersion, string strProductName, string strProductId)
        {
            bool bReturn = true;
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "stp_InsertNewProduct";
                SqlParameter p_version = new SqlParameter("@sVersionNumber", strMgrVersion);
                SqlParameter p_prodname = new SqlParameter("@sProductName", strProductName);
                // @sMsg is an output parameter of up to 100 characters; it is read only when the
                // row count is negative.
                SqlParameter p_success = new SqlParameter("@sMsg", SqlDbType.VarChar, 100);
                SqlParameter p_ProdId = new SqlParameter("@sProductId", strProductId);
                p_success.Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(p_version);
                myCommand.Parameters.Add(p_prodname);
                myCommand.Parameters.Add(p_success);
                myCommand.Parameters.Add(p_ProdId);
                // The connection opens only after all four parameters are attached and is closed
                // in the finally block on every path.
                myConnection.Open();
                int RowsAffected = myCommand.ExecuteNonQuery();
                if (RowsAffected > 0)
                {
                    bReturn = true;
                    // Rebinding the combo is needed so the new product can be found in its items
                    // by id below.
                    FillProducts();

                    // The handler stays off while the new product is selected, so this selection
                    // does not load its segment lists.
                    cmbProductName.SelectedIndexChanged -= new System.EventHandler(this.cmbProductName_SelectedIndexChanged);
                    for (int i = 0; i < cmbProductName.Items.Count; i++)
                    {
                        // Each combo item is a DataRowView of the table bound in FillProducts, so
                        // the new product is matched on its sProductId column and the loop stops
                        // at the first match.
                        if ((cmbProductName.Items[i] as System.Data.DataRowView)["sProductId"].ToString() == strProductId)
                        {
                            cmbProductName.SelectedIndex = i;
                            break;
                        }
                    }
                    cmbProductName.SelectedItem = -1;
                    cmbProductName.SelectedIndexChanged += new System.EventHandler(this.cmbProductName_SelectedIndexChanged);
                }
                else if (RowsAffected < 0)
                {
                    if (Convert.ToString(p_success.Value) != "")
                    {
                        bReturn = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "AddProduct", ex.ToString());
                bReturn = false;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            return bReturn;
        }

        private bool DeleteProduct(string sProductId)
        {
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConnection;

                // The connection was just created, so it is always closed here and is opened on
                // every call.
                if (myCommand.Connection.State != ConnectionState.Open)
                    myCommand.Connection.Open();

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "stp_DeleteNewProduct";
                SqlParameter p_ProdId = new SqlParameter("@sProductId", sProductId);
                SqlParameter p_msg = new SqlParameter("@sMsg", SqlDbType.VarChar, 200);
                p_msg.Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(p_ProdId);
                myCommand.Parameters.Add(p_msg);
                int iRetVal = myCommand.ExecuteNonQuery();
                if (iRetVal >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "DeleteProduct", ex.ToString());
                return false;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            // There are three guards: an empty selected value, the placeholder text "SELECT
            // PRODUCT", or a selected value of "0". Any one of them stops the delete with a
            // warning.
            if (Convert.ToString(cmbProductName.SelectedValue).ToUpper() == "" || Convert.ToString(cmbProductName.SelectedText).ToUpper() == "SELECT PRODUCT" || Convert.ToString(cmbProductName.SelectedValue) == "0")
            {
                MessageBox.Show("Please select a product", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbExchangeSelection.Focus();
                return;
            }

            // Answering No returns before any connection is created.
            if (MessageBox.Show("Are you sure you want to delete the product and all its mapping?", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return; //No

            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConnection;

                if (myCommand.Connection.State != ConnectionState.Open)
                    myCommand.Connection.Open();

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "stp_DeleteNewProduct";
                // SelectedValue holds the sProductId of the bound row, because FillProducts sets
                // ValueMember to that column.
                SqlParameter p_ProdId = new SqlParameter("@sProductId", cmbProductName.SelectedValue.ToString());
                SqlParameter p_msg = new SqlParameter("@sMsg", SqlDbType.VarChar, 200);
                p_msg.Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(p_ProdId);
                myCommand.Parameters.Add(p_msg);
                int iRetVal = myCommand.ExecuteNonQuery();
                // The message is shown before the row count is checked, so the user sees the
                // procedure's text whether or not anything was deleted.
                MessageBox.Show(p_msg.Value.ToString(), "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (iRetVal > 0)
                {
                    // This reload happens only when rows were deleted, which also drops the
                    // deleted product from the combo.
                    FillPGMasterDefaults();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdDelete_Click", ex.ToString());
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }



        /// <summary>
        /// Binds the product combo to the rows of stp_GetPGMarketSegmentProducts for the form field
        /// strManagerVersion; a null version is sent as an empty string.
        /// </summary>
        private void FillProducts()
        {
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("Exec stp_GetPGMarketSegmentProducts @sManagerVersion", myConnection);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sManagerVersion", strManagerVersion ?? string.Empty);

                //ByPass the SelectedIndexChanged event
                cmbProductName.SelectedIndexChanged -= new System.EventHandler(this.cmbProductName_SelectedIndexChanged);

                myDataAdapter.Fill(myDataSet);
                // Setting DataSource can move the selection. The handler was detached above so
                // that doing so does not query segments for whichever row becomes current.
                cmbProductName.DataSource = myDataSet.Tables[0];
                // The combo shows sProductName and returns sProductId as SelectedValue, which
                // cmdDelete_Click and AddProduct rely on.
                cmbProductName.DisplayMember = "sProductName";
                cmbProductName.ValueMember = "sProductId";

                cmbProductName.SelectedIndexChanged += new System.EventHandler(this.cmbProductName_SelectedIndexChanged);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillProducts", ex.ToString());
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Works like the parameterless overload, but the parameter hides the form field
        /// strManagerVersion, so the caller picks the version sent to the procedure.
        /// </summary>
        private void FillProducts(string strManagerVersion)
        {
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("Exec stp_GetPGMarketSegmentProducts @sManagerVersion", myConnection);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sManagerVersion", strManagerVersion ?? string.Empty);

                //ByPass the SelectedIndexChanged event
                cmbProductName.SelectedIndexChanged -= new System.EventHandler(this.cmbProductName_SelectedIndexChanged);

                myDataAdapter.Fill(myDataSet);
                cmbProductName.DataSource = myDataSet.Tables[0];
                cmbProductName.DisplayMember = "sProductName";
                cmbProductName.ValueMember = "sProductId";

                cmbProductName.SelectedIndexChanged += new System.EventHandler(this.cmbProductName_SelectedIndexChanged);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillProducts", ex.ToString());
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills lstManagerVersion with the sVersionNumber column returned by
        /// stp_GetListOfManagerVersions, clearing the list first so repeated calls do not add
        /// duplicates.
        /// </summary>
        private void FillManagerVersion()
        {
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("Exec stp_GetListOfManagerVersions ", myConnection);

                myDataAdapter.Fill(myDataSet);

                lstManagerVersion.Items.Clear();
                // The loop starts at index 1, so the first returned row is never listed; with
                // three rows, only rows 1 and 2 appear, and a single row leaves the list empty.
                for (int i = 1; i < myDataSet.Tables[0].Rows.Count; i++)
                {
                    ListViewItem lvManagerVersion = new ListViewItem();
                    lvManagerVersion.Text = myDataSet.Tables[0].Rows[i]["sVersionNumber"].ToString();
                    lstManagerVersion.Items.Add(lvManagerVersion);
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillManagerVersion", ex.ToString());
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }

        private void cmbProductName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Typed lowercase letters are turned into uppercase before the combo receives
                // them; other characters pass through unchanged.
                if (char.IsLower(e.KeyChar))
                    e.KeyChar = char.ToUpper(e.KeyChar);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads both segment lists for the newly chosen product. An empty selection or the
        /// "SELECT PRODUCT" placeholder, compared after upper-casing, only clears the two lists.
        /// </summary>
        private void cmbProductName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (Convert.ToString(cmbProductName.Text).ToUpper() == "" || Convert.ToString(cmbProductName.Text).ToUpper() == "SELECT PRODUCT")
                {
                    lvOdinPeriodicities.Items.Clear();
                    lvMappedOdinPeriodicities.Items.Clear();
                    return;
                }
                FillPGMarketSegmentsLists();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "cmbProductName_SelectedIndexChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Resolves the selected product's id from its displayed name and fills only the
        /// available-segment list for the given manager version. The mapped list is left as it is.
        /// </summary>
        private void FillPGMarketSegmentsLists(string strManagerVersion)
        {
            try
            {
                string strPGMarketSegmentName = "";
                strPGMarketSegmentName = cmbProductName.Text;
                string strPGMarketSegmentId = "";

                SqlConnection sqlConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.Connection.Open();
                sqlCommand.CommandText = "stp_GetProductId @sProductName";
                sqlCommand.Parameters.AddWithValue("@sProductName", strPGMarketSegmentName ?? string.Empty);
                // ExecuteScalar gives null when no product has that name; Convert.ToString turns
                // it into an empty string, which is then passed on as the product id.
                strPGMarketSegmentId = Convert.ToString(sqlCommand.ExecuteScalar());
                sqlCommand.Connection.Close();

                FillPGMarketSegmentList(strPGMarketSegmentId, strManagerVersion);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillPGMarketSegmentsLists", ex.ToString());
            }

        }

        /// <summary>
        /// Resolves the product id from the combo text with stp_GetProductId, then fills the
        /// available list and the mapped list, both with an empty manager version.
        /// </summary>
        private void FillPGMarketSegmentsLists()
        {
            try
            {
                string strPGMarketSegmentName = "";
                strPGMarketSegmentName = cmbProductName.Text;
                string strPGMarketSegmentId = "";

                SqlConnection sqlConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.Connection.Open();
                sqlCommand.CommandText = "stp_GetProductId @sProductName";
                sqlCommand.Parameters.AddWithValue("@sProductName", strPGMarketSegmentName ?? string.Empty);
                strPGMarketSegmentId = Convert.ToString(sqlCommand.ExecuteScalar());
                sqlCommand.Connection.Close();

                // The available list is filled first and the mapped list second; each clears only
                // its own list view.
                FillPGMarketSegmentList(strPGMarketSegmentId, "");
                FillMappedPGMarketSegmentList(strPGMarketSegmentId, "");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillPGMarketSegmentsLists", ex.ToString());
            }

        }

        /// <summary>
        /// Fills lvOdinPeriodicities from stp_GetPGMarketSegmentForManagerVersion for product p and
        /// version v. Each row becomes an item whose text is sMktSegName and whose Tag is
        /// nMarketSegmentId as a string. Null arguments are sent as empty strings.
        /// </summary>
        private void FillPGMarketSegmentList(string p, string v)
        {
            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("Exec stp_GetPGMarketSegmentForManagerVersion @sProductId, @sManagerVersion", myConnection);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sProductId", p ?? string.Empty);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sManagerVersion", v ?? string.Empty);
                myDataAdapter.Fill(myDataSet);
                // The list is cleared even when the query returns no rows, so an unknown product
                // shows an empty list.
                lvOdinPeriodicities.Items.Clear();
                if ((myDataSet != null) && (myDataSet.Tables.Count > 0) && (myDataSet.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        ListViewItem lvPGMarketSegments = new ListViewItem();
                        lvPGMarketSegments.Text = myRow["sMktSegName"].ToString();
                        lvPGMarketSegments.Tag = myRow["nMarketSegmentId"].ToString();
                        lvOdinPeriodicities.Items.Add(lvPGMarketSegments);
                    }
                }
                // The first column header is prefixed with the version; for v "2.0" it reads "2.0
                // PG Market Segments", and for the empty version it starts with two spaces.
                lvOdinPeriodicities.Columns[0].Text = v + "  PG Market Segments";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillPGMarketSegmentList", ex.ToString());
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }

        }

        /// <summary>
        /// Fills lvMappedOdinPeriodicities from stp_GetMappedPGMarketSegmentForProduct. Each item
        /// reads "name # version", carries the segment id in its Tag and starts checked. The method
        /// does nothing when no real product is chosen.
        /// </summary>
        private void FillMappedPGMarketSegmentList(string p, string v)
        {
            if (Convert.ToString(cmbProductName.Text).ToUpper() == "" || Convert.ToString(cmbProductName.Text).ToUpper() == "SELECT PRODUCT")
            {
                return;
            }

            SqlConnection myConnection = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                ArrayList lvTempList = new ArrayList();

                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdapter = new SqlDataAdapter("Exec stp_GetMappedPGMarketSegmentForProduct @sProductId, @sManagerVersion", myConnection);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sProductId", p ?? string.Empty);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@sManagerVersion", v ?? string.Empty);
                myDataAdapter.Fill(myDataSet);
                lvMappedOdinPeriodicities.Items.Clear();
                if ((myDataSet != null) && (myDataSet.Tables.Count > 0) && (myDataSet.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        bool bExist = false;
                        string strExistingVersion = "";
                        // The version of an existing item is the trimmed text after its first '#'.
                        // For "Equity # 2.0" that is "2.0". Because the list was cleared above,
                        // only rows added earlier in this same fill are compared.
                        foreach (ListViewItem lvItem in lvMappedOdinPeriodicities.Items)
                        {
                            strExistingVersion = lvItem.Text.Substring(lvItem.Text.IndexOf("#") + 1);
                            strExistingVersion = strExistingVersion.Trim();
                            // A row is skipped when an item with the same segment id exists and
                            // its version equals v. It is not compared with the row's own
                            // sManagerVersion.
                            if (myRow["nMarketSegmentId"].ToString() == lvItem.Tag.ToString() && v == strExistingVersion)
                            {
                                bExist = true;
                                break;
                            }
                        }

                        if (!bExist)
                        {
                            ListViewItem lvPGMarketSegments = new ListViewItem();
                            lvPGMarketSegments.Text = myRow["sMktSegName"].ToString() + " # " + myRow["sManagerVersion"].ToString();
                            lvPGMarketSegments.Tag = myRow["nMarketSegmentId"].ToString();
                            lvPGMarketSegments.Checked = true;
                            lvMappedOdinPeriodicities.Items.Add(lvPGMarketSegments);
                            lvTempList.Add(lvPGMarketSegments);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "FillMappedPGMarketSegmentList", ex.ToString());
                // After an error the method returns once the finally block has closed the
                // connection. Items added before the failure stay in the list.
                return;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }



        /// <summary>
        /// Moves the selected available segments into the mapped list as checked items. With
        /// nothing selected it only warns and focuses the available list.
        /// </summary>
        private void btnSelectOdinPeriodicities_Click(object sender, System.EventArgs e)
        {

            try
            {
                if (lvOdinPeriodicities.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select atleast one PG Market Segment", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvOdinPeriodicities.Focus();
                    return;
                }
                MoveListViewItem(lvOdinPeriodicities, lvMappedOdinPeriodicities, true);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnSelectOdinPeriodicities_Click", ex.ToString());
            }


        }

        /// <summary>
        /// Copies or removes the selected items of Source in two passes. First, each selected item
        /// with no match in Target (same Tag and a version after '#' equal to strManagerVersion)
        /// gets a new item. If the selected text has no '#', the version is appended and the new
        /// item is added to Target. If it has one, the text is copied and a replace flag is set.
        /// Second, when that flag is set, Source items that match the collected items on trimmed
        /// Tag and text are removed.
        /// </summary>
        private void MoveListViewItem(ListView Source, ListView Target, bool allowChecked)
        {
            try
            {
                ListView.SelectedListViewItemCollection dest = Source.SelectedItems;
                // SelectedItems is live, so its count is taken once. The first pass leaves Source
                // unchanged, which keeps the indices of dest valid.
                int count = dest.Count;
                ArrayList ar = new ArrayList();
                bool isrePlace = false;

                for (int i = 0; i < count; i++)
                {
                    bool bExist = false;
                    string strExistingVersion = "";
                    foreach (ListViewItem lvItem in Target.Items)
                    {
                        strExistingVersion = lvItem.Text.Substring(lvItem.Text.IndexOf("#") + 1);
                        strExistingVersion = strExistingVersion.Trim();
                        // The comparison uses the form field strManagerVersion, so the same
                        // segment may appear in Target once per manager version.
                        if (lvItem.Tag.ToString() == dest[i].Tag.ToString() && strManagerVersion == strExistingVersion)
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                    {
                        ListViewItem lvi = new ListViewItem();
                        if (!dest[i].Text.Contains("#"))
                        {
                            // Example: a selected item "Equity" with Tag "5" and strManagerVersion
                            // "2.0" becomes "Equity # 2.0" with Tag "5" in Target.
                            lvi.Text = dest[i].Text + " # " + strManagerVersion;
                        }
                        else
                        {
                            lvi.Text = dest[i].Text;
                            // Once set, the flag stays set for the rest of the call. This item and
                            // every later new item in the same call are collected for removal from
                            // Source and are not added to Target.
                            isrePlace = true;
                        }
                        lvi.Tag = dest[i].Tag;
                        if (allowChecked)
                        {
                            lvi.Checked = true;
                        }
                        if (!(isrePlace))
                        {
                            // Items moved into Target are not removed from Source here; only the
                            // replace path below takes items out of Source.
                            Target.Items.Add(lvi);
                        }
                        ar.Add(lvi);
                    }
                }
                // Removal waits until the first pass is over, because removing items earlier would
                // shift the live selection being indexed. Example: "Equity # 2.0" from the mapped
                // list has a '#', so it is removed from the mapped list and not added to the
                // available list.
                if (isrePlace)
                {
                    for (int i = 0; i < ar.Count; i++)
                    {
                        ListViewItem Dest = (ListViewItem)(ar[i]);
                        for (int j = 0; j < Source.Items.Count; j++)
                        {
                            if (Dest.Tag.ToString().Trim() == Source.Items[j].Tag.ToString().Trim() && Dest.Text.ToString().Trim() == Source.Items[j].Text.ToString().Trim())
                            {
                                Source.Items.RemoveAt(j);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "MoveListViewItem", ex.ToString());
            }
        }
        /// <summary>
        /// Returns the index of the first item in lv whose Tag string equals lvi's Tag, or -1 when
        /// none matches. Item text is not compared.
        /// </summary>
        private int FindIndex(ListView lv, ListViewItem lvi)
        {
            int iIndex = -1;
            for (int i = 0; i < lv.Items.Count; i++)
            {
                if (lv.Items[i].Tag.ToString() == lvi.Tag.ToString())
                {
                    iIndex = i;
                    break;
                }
            }
            return iIndex;

        }

        /// <summary>
        /// Moves the selected mapped items out with allowChecked false. Because mapped texts carry
        /// '#', MoveListViewItem removes them from the mapped list and does not add them to the
        /// available list.
        /// </summary>
        private void btnDeSelectOdinPeriodicities_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvMappedOdinPeriodicities.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select atleast one PG Market Segment", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    lvOdinPeriodicities.Focus();
                    return;
                }
                MoveListViewItem(lvMappedOdinPeriodicities, lvOdinPeriodicities, false);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every available item is selected first, so MoveListViewItem handles the whole list in
        /// one call. An empty list only shows a warning.
        /// </summary>
        private void btnSelectAllOdinPeriodicities_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvOdinPeriodicities.Items.Count <= 0)
                {
                    MessageBox.Show("No items to move!", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                foreach (ListViewItem lvi in lvOdinPeriodicities.Items)
                {
                    lvi.Selected = true;
                }
                MoveListViewItem(lvOdinPeriodicities, lvMappedOdinPeriodicities, true);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects every mapped item and passes them all to MoveListViewItem, which removes those
        /// carrying '#' from the mapped list.
        /// </summary>
        private void btnDeSelectAllOdinPeriodicities_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvMappedOdinPeriodicities.Items.Count <= 0)
                {
                    MessageBox.Show("No items to move!", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                foreach (ListViewItem lvi in lvMappedOdinPeriodicities.Items)
                {
                    lvi.Selected = true;
                }
                MoveListViewItem(lvMappedOdinPeriodicities, lvOdinPeriodicities, false);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when strFieldValue contains none of the listed characters, and false when
        /// one is found or an exception occurs. When strSpace is "Y", the list has 31 entries and a
        /// space is allowed. With any other value, a space is added as a 32nd entry and is
        /// rejected. Example: "AB C" is true with "Y" and false otherwise.
        /// </summary>
        public static bool ContainSpecialCharacters(string strFieldValue, string strSpace)
        {
            try
            {
                int iLength = 0;
                if (strSpace == "Y")
                {
                    iLength = 31;
                }
                else
                {
                    iLength = 32;
                }

                string[] arrSpecialCharacters = new string[iLength];
                arrSpecialCharacters[0] = "!";
                arrSpecialCharacters[1] = "#";
                arrSpecialCharacters[2] = "$";
                arrSpecialCharacters[3] = "%";
                arrSpecialCharacters[4] = "^";
                arrSpecialCharacters[5] = "+";
                arrSpecialCharacters[6] = "|";
                arrSpecialCharacters[7] = "=";
                arrSpecialCharacters[8] = "-";
                arrSpecialCharacters[9] = "~";
                arrSpecialCharacters[10] = "`";
                arrSpecialCharacters[11] = "*";
                arrSpecialCharacters[12] = "_";
                arrSpecialCharacters[13] = "\\";
                arrSpecialCharacters[14] = "/";
                arrSpecialCharacters[15] = "?";
                arrSpecialCharacters[16] = "\"";
                arrSpecialCharacters[17] = ":";
                arrSpecialCharacters[18] = ";";
                arrSpecialCharacters[19] = ",";
                arrSpecialCharacters[20] = "@";
                arrSpecialCharacters[21] = "&";
                arrSpecialCharacters[22] = "(";
                arrSpecialCharacters[23] = ")";
                arrSpecialCharacters[24] = "{";
                arrSpecialCharacters[25] = "}";
                arrSpecialCharacters[26] = "[";
                arrSpecialCharacters[27] = "]";
                arrSpecialCharacters[28] = "<";
                arrSpecialCharacters[29] = ">";
                arrSpecialCharacters[30] = ".";
                if (strSpace != "Y")
                {
                    arrSpecialCharacters[31] = " ";
                }
                // Each character is taken as a one-character string and compared against every
                // listed entry. The first match returns at once.
                for (int iCount = 0; iCount < strFieldValue.Length; iCount++)
                {
                    string chr = strFieldValue.Substring(iCount, 1);

                    for (int iCount1 = 0; iCount1 < arrSpecialCharacters.Length; iCount1++)
                    {
                        if (arrSpecialCharacters[iCount1] == chr)
                        {
                            //Special char found restrict

                            return false;
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Any exception, such as a null strFieldValue, makes the value count as invalid.
                return false;
            }
        }
    }
}
