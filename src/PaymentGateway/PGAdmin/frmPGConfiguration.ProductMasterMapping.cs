/*
 * Maps a product to payment gateway market segments per manager version, and supports that mapping
 * screen. The map button checks the product name and looks up its id. It then collects the
 * distinct manager versions from the mapped list and adds the product once per version. For each
 * version it rewrites the checked segments, numbering them in list order. The up and down buttons
 * reorder that list and so decide those numbers. Other handlers reload segments for a chosen
 * version, toggle gateway mappings, reset defaults and read one application setting from the web
 * admin database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGConfiguration : Form
    {
        private void cmdMapPeriodicity_Click(object sender, EventArgs e)
        {
            // The pattern matches a single ASCII letter or digit and is tried on each character in
            // turn, so a name passes if any one character is alphanumeric; "#@!" is rejected,
            // "#A!" passes.
            Regex regex = new Regex("^([A-Za-z0-9]+)$");

            string strProductName = cmbProductName.Text;

            // ToUpper makes the placeholder test case-insensitive, so "select product" is rejected
            // as well.
            if (Convert.ToString(cmbProductName.Text).ToUpper() == "" || Convert.ToString(cmbProductName.Text).ToUpper() == "SELECT PRODUCT")
            {
                MessageBox.Show("Please enter a product name", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbProductName.Focus();
                return;
            }

            string strRetProductName;
            SqlConnection con;
            string strProductId;


            bool blnIsCheckedFlag = false;
            bool bMatchFlag = false;
            for (int i = 0; i < strProductName.Length; i++)
            {
                if (regex.IsMatch(strProductName.Substring(i, 1)))
                {
                    bMatchFlag = true;
                    break;
                }
            }
            if (!bMatchFlag)
            {
                MessageBox.Show("Product name should not contain only special characters", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbProductName.Focus();
                return;
            }
            strRetProductName = strProductName;

            //Get the product id
            strProductId = "";
            con = new SqlConnection(FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = con;
            myCommand.Connection.Open();
            myCommand.CommandText = "exec stp_GetProductId @ProductName";
            myCommand.Parameters.AddWithValue("@ProductName", strProductName);
            // Convert.ToString turns a null or DBNull result into "", so an empty id means no
            // product of this name exists yet; the insert loop relies on that.
            strProductId = Convert.ToString(myCommand.ExecuteScalar());
            myCommand.Connection.Close();

            // Only checked rows get mapped, and at least one must be checked before anything is
            // deleted.
            for (int i = 0; i < lvMappedOdinPeriodicities.Items.Count; i++)
            {
                if (lvMappedOdinPeriodicities.Items[i].Checked)
                {
                    blnIsCheckedFlag = true;
                    break;
                }
            }
            if (!blnIsCheckedFlag)
            {
                MessageBox.Show("Please check atleast one PG Market Segment to map with the product", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Are you sure you want to map the product with selected mapping?", "PGConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
            {
                return;
            }


            // Slots are sized by the manager version list's item count; slots left unfilled stay
            // null and the insert loop skips them.
            string[] mySelectedManagerVersion = new string[lstManagerVersion.Items.Count];
            int count = 0;

            foreach (ListViewItem listViewItem in lvMappedOdinPeriodicities.Items)
            {
                // The version is the text after the first '#'; with no '#', IndexOf gives -1 and
                // the whole text is used. "Intraday # 3.1" yields "3.1". Unchecked rows contribute
                // versions too.
                var strMappingVersion = listViewItem.Text.Substring(listViewItem.Text.IndexOf("#")+1).Trim();
              
                // A linear scan keeps each version once, in first-seen order.
                bool blnProductExists = false;
                for (int i = 0; i < mySelectedManagerVersion.Length; i++)
                {
                    if (mySelectedManagerVersion[i] == strMappingVersion)
                    {
                        blnProductExists = true;
                    }
                }
                if (!blnProductExists)
                {
                    mySelectedManagerVersion[count] = strMappingVersion;
                    count++;
                }
            }

            // Delete the mapping
            DeleteProduct(strProductId);

            // A failed AddProduct aborts the remaining versions with a warning. By then
            // DeleteProduct has already run.
            for (int countcurrcury = 0; countcurrcury < mySelectedManagerVersion.Length; countcurrcury++)
            {
                if (mySelectedManagerVersion[countcurrcury] != null)
                {
                    // Insert into product master
                    if (!AddProduct(mySelectedManagerVersion[countcurrcury], strRetProductName, strProductId))
                    {
                        MessageBox.Show("Failed to add product/Product already exists", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A new product has an id only once stp_InsertNewProduct has added it; the
                    // segment mapping below is stored under that id.
                    if (strProductId == "")
                    {
                        // myCommand still holds the stp_GetProductId text and the same name
                        // parameter, so reopening con reruns that lookup and picks up the id just
                        // created.
                        con.Open();
                        strProductId = Convert.ToString(myCommand.ExecuteScalar());
                        con.Close();
                    }

                    int i = 0;
                    int count1 = 0;
                    // blnDelete makes the old segment rows for this product and version get
                    // deleted once, just before the first insert. A version whose rows are all
                    // unchecked still goes through AddProduct but gets no segment delete or
                    // insert.
                    bool blnDelete = false;

                    // Insert into mapped ODIN
                    SqlConnection objConnection = new SqlConnection(FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
                    SqlCommand objCommand = new SqlCommand();
                    objCommand.Connection = objConnection;
                    objCommand.Connection.Open();


                    try
                    {
                       foreach (ListViewItem listViewItem in lvMappedOdinPeriodicities.Items)
                        {
                            if (mySelectedManagerVersion[countcurrcury] == listViewItem.Text.Substring(listViewItem.Text.IndexOf("#")+1).Trim() && listViewItem.Checked)
                                    {

                                        if (!blnDelete)
                                        {
                                            objCommand.CommandType = CommandType.Text;
                                            objCommand.CommandText = "exec stp_DeleteMappedPGMarketSegment @ProductId, @ManagerVersion";
                                            objCommand.Parameters.Clear();
                                            objCommand.Parameters.AddWithValue("@ProductId", strProductId);
                                            objCommand.Parameters.AddWithValue("@ManagerVersion", mySelectedManagerVersion[countcurrcury]);
                                            objCommand.ExecuteNonQuery();
                                            blnDelete = true;
                                        }
                                        objCommand.CommandText = "exec stp_InsertMappedPGMarketSegment @ProductId, @SegmentId, @ManagerVersion, @Sequence";
                                        objCommand.Parameters.Clear();
                                        objCommand.Parameters.AddWithValue("@ProductId", strProductId);
                                        // A row with a null Tag throws here. The catch reports it
                                        // and the loop moves on to the next version.
                                        objCommand.Parameters.AddWithValue("@SegmentId", listViewItem.Tag.ToString());
                                        objCommand.Parameters.AddWithValue("@ManagerVersion", mySelectedManagerVersion[countcurrcury]);
                                        // count1 restarts at 1 for every version and rises only on
                                        // checked rows, so Sequence follows the on-screen order.
                                        // Checked rows at positions 0 and 3 for version "3.1" get
                                        // 1 and 2.
                                        objCommand.Parameters.AddWithValue("@Sequence", ++count1);
                                        i = i + Convert.ToInt32(objCommand.ExecuteNonQuery());
                                    }
                        }

                        
                    }
                    catch (Exception ex)
                    {
                        // The error is shown and logged, the remaining versions are still
                        // processed, and the success message below still appears.
                        MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        objLogWriter.WriteLog("frmPGConfiguration.cs", "cmdMapPeriodicity_Click", ex.ToString());
                    }
                    finally
                    {
                        // The connection is closed and disposed only while it is still open.
                        if (objConnection != null)
                        {
                            if (objConnection.State == ConnectionState.Open)
                            {
                                objConnection.Close();
                                objConnection.Dispose();
                            }
                        }
                    }
                }
            }
            MessageBox.Show("Product mapped to selected PG Market Segments.", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        private void cmdResetProductMaster_Click(object sender, EventArgs e)
        {
            FillPGMasterDefaults();
        }

        /// <summary>
        /// Reads sParamValue for one parameter name from tbl_ApplicationConfig. It returns "" when
        /// no row matches, and "" after showing and logging any error. A null key is sent as
        /// DBNull.
        /// </summary>
        private string GetApplicationConfig(string key)
        {
            string appConfigValue = "";

            SqlConnection connection = new SqlConnection(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = connection;

                myCommand.CommandText = "select sParamValue from tbl_ApplicationConfig where sParamName=@ParamName";
                myCommand.Parameters.AddWithValue("@ParamName", (object)key ?? DBNull.Value);
                myCommand.CommandType = CommandType.Text;

                connection.Open();

                Object oResult = myCommand.ExecuteScalar();
                // A DBNull value also yields "", since its ToString is empty.
                if (oResult != null)
                {
                    appConfigValue = oResult.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGConfiguration.cs", "GetApplicationConfig", ex.ToString());
            }

            finally
            {
                if ((connection != null))
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }

            return appConfigValue;
        }

        

        private void lstManagerVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared; the count check ignores that
            // case. The chosen version is kept in strManagerVersion, and the available list is
            // emptied before being refilled for it.
            if (lstManagerVersion.SelectedItems.Count > 0)
            {
                strManagerVersion = lstManagerVersion.SelectedItems[0].Text;
                lvOdinPeriodicities.Items.Clear();

                FillPGMarketSegmentsLists(strManagerVersion);
                
            }
        }
        

        /// <summary>
        /// Moves the selected mapped row one place up, which changes the Sequence numbers the map
        /// button assigns. Errors are only logged.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Select gives the list focus so the changed selection shows.
                lvMappedOdinPeriodicities.Select();
                if (lvMappedOdinPeriodicities.Items.Count > 0)
                {
                    //Selecting the first item if not set
                    if (lvMappedOdinPeriodicities.SelectedItems.Count == 0)
                    {
                        lvMappedOdinPeriodicities.Items[0].Selected = true;
                    }
                    if (lvMappedOdinPeriodicities.SelectedItems[0].Index == 0)
                    {
                        MessageBox.Show("Selected item is already at the top position", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    int selectedItemIndex = lvMappedOdinPeriodicities.SelectedItems[0].Index;
                    ListViewItem selectedItem = lvMappedOdinPeriodicities.SelectedItems[0];
                    //Exchanging item to upper position
                    lvMappedOdinPeriodicities.Items.RemoveAt(selectedItemIndex);
                    // A row at index 3 is removed and reinserted at 2, swapping it with the row
                    // above.
                    lvMappedOdinPeriodicities.Items.Insert(selectedItemIndex - 1, selectedItem);

                    lvMappedOdinPeriodicities.Items[selectedItemIndex - 1].Selected = true;
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnUp_Click", ex.ToString());
            }
        }

        private void chkPaytm_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the gateway key and the box's new state to SelectMapping; the PayU handler
            // below does the same with its own key.
            SelectMapping("PAYTM", chkPaytm.Checked);
        }

        private void chkPayu_CheckedChanged(object sender, EventArgs e)
        {
            SelectMapping("PAYU", chkPayu.Checked);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                lvMappedOdinPeriodicities.Select();
                if (lvMappedOdinPeriodicities.Items.Count > 0)
                {
                    //Selecting the first item if not set
                    if (lvMappedOdinPeriodicities.SelectedItems.Count == 0)
                    {
                        lvMappedOdinPeriodicities.Items[0].Selected = true;
                    }
                    // With nothing selected, the first row was just selected, so in a one-row list
                    // this warning shows at once.
                    if (lvMappedOdinPeriodicities.SelectedItems[0].Index == lvMappedOdinPeriodicities.Items.Count - 1)
                    {
                        MessageBox.Show("Selected item is already at the bottom position", "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    int selectedItemIndex = lvMappedOdinPeriodicities.SelectedItems[0].Index;
                    ListViewItem selectedItem = lvMappedOdinPeriodicities.SelectedItems[0];
                    //Exchanging item to down position
                    lvMappedOdinPeriodicities.Items.RemoveAt(selectedItemIndex);
                    // After RemoveAt the next row slides down to selectedItemIndex, so inserting
                    // at +1 puts the moved row just after it. With 4 rows and index 1 selected,
                    // removal leaves 3 and the row returns at 2.
                    lvMappedOdinPeriodicities.Items.Insert(selectedItemIndex + 1, selectedItem);

                    lvMappedOdinPeriodicities.Items[selectedItemIndex + 1].Selected = true;
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGConfiguration.cs", "btnDown_Click", ex.ToString());
            }
        }
        /// <summary>
        /// Components created for the form are released only on explicit disposal; base disposal
        /// always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
    }
}
