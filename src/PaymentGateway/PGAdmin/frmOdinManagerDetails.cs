/*
 * Reads ODIN manager settings from the database into a read-only grid, where the user can view,
 * add, edit or delete a row. On load and on refresh, LoadOdinManagerDetails runs a stored
 * procedure and copies each result row into a 29-column string table built by
 * CreateOdinManagerTable. It masks the three password fields, binds the table, and hides columns
 * by grid position. Link clicks in the first three grid columns pass the row's manager IP and row
 * index to a view form, an edit form or a confirmed delete. Closing an add or edit form reloads
 * the grid, and every catch block logs through the writer created in the Load handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GenericDBManipulation;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    public partial class frmOdinManagerDetails : Form
    {
        /// <summary>
        /// Created anew on each load call and closed right after the query, so the field only ever
        /// holds the latest instance.
        /// </summary>
        DataFetcher df;

        /// <summary>
        /// stores selected rows from grid
        /// </summary>
        DataRow drOMDetails;

        /// <summary>
        /// object reference for View Odin manager settings
        /// </summary>
        frmOdinManagerViewDetails objViewDetails = null;

        /// <summary>
        /// object reference for Add & Update Odin manager settings
        /// </summary>
        frmOdinManagerAddNUpdateDetails objAddNUpdateDetails = null;

        /// <summary>
        /// object reference for Logwriter
        /// </summary>
        LogWriter objLogWriter;

        /// <summary>
        /// object reference for deleting Odin manager settings
        /// </summary>
        OdinManagerMaster DeleteOdinManagerSettings;

        /// <summary>
        /// to display the row count
        /// </summary>
        public int iDataTableRowsCount = -1;

        // To assign the Selected row index to update and view the Odin manager settings details
        /// <summary>
        /// to decide whether to update the existing settings
        /// </summary>
        int iSelectedRowIndex = -1;

        /// <summary>
        /// No data is fetched here; the Load handler does that after creating the log writer that
        /// the loading code's catch blocks use.
        /// </summary>
        public frmOdinManagerDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Form load is used to get the odin manager settings details
        /// </summary>
        private void frmDetails_Load(object sender, EventArgs e)
        {
            // Must run before LoadOdinManagerDetails, because every catch block in the form writes
            // through objLogWriter.
            objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
            LoadOdinManagerDetails();
        }

        /// <summary>
        /// To create a datatable for Odin manager settings
        /// </summary>
        private DataTable CreateOdinManagerTable()
        {
            // Column order is a contract: LoadOdinManagerDetails fills rows by index 0 to 28, and
            // the grid shows table column n at grid index n+3 after the three link columns.
            // Inserting or reordering a column here shifts every index used there.
            DataTable OMtable = new DataTable("OMDetails");
            DataColumn DetailsColumn;

            try
            {
                #region DataTable Columns
                // All 29 columns are created with the String type.
                DetailsColumn = new DataColumn("Manager IP", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Mapped Manager IP", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Port", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Version", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Active", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("DataBase IP", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("DataBase Name", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("DB Login Id", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("DB Password", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Dealer Id", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Group Id", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Password", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("New password", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Password Change Flag", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Reconnect Attempt", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Reconnect Delay", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("KeepAlive Delay", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Read Queue Path", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Write Queue Path", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("ErrorLog Path", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Connection Status", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Status", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("User Type", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Login Code", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("KeepAlive", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("PG Message Code", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Encryption Key 1", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("Encryption Key 3", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                DetailsColumn = new DataColumn("ErrorMessage", System.Type.GetType("System.String"));
                OMtable.Columns.Add(DetailsColumn);

                #endregion

            }
            catch (Exception ex)
            {
                // On failure the table is still returned, with whatever columns were added before
                // the exception.
                objLogWriter.WriteLog("frmOdinManagerDetails", "CreateTable", ex.Message.ToString());
            }

            return OMtable;
        }

        /// <summary>
        /// Method to fetch the Odin Manager settings from the database
        /// </summary>
        public void LoadOdinManagerDetails()
        {
            try
            {
                // A fresh table is built on each call, so a reload replaces the grid contents
                // instead of appending to them.
                DataTable OMTable = CreateOdinManagerTable();

                DataSet dsOMInfo = new DataSet();
                string strGetOMInfo = "Exec stp_GetOdinManagerSettings";

                int iStatusCode = 0;
                string strStatusMsg = "";

                df = new DataFetcher(GenericConfigManager.WEBADMIN_CONN_STRING);
                // iStatusCode and strStatusMsg are filled by reference; a status of 0 is treated
                // as success below.
                dsOMInfo = df.ExecuteDataSet(strGetOMInfo, ref iStatusCode, ref strStatusMsg);
                // Closed before the rows are read; the DataSet already holds the fetched rows in
                // memory, so the loop below still works.
                df.CloseConnection();

                // On a non-zero status no rows are added, but the empty table is still bound
                // below, so the grid shows only headers.
                if (iStatusCode == 0)
                {
                    // Only the first result table is read, and the source column names used below
                    // must match the procedure's output.
                    for (int iCnt = 0; iCnt < dsOMInfo.Tables[0].Rows.Count; iCnt++)
                    {
                        drOMDetails = OMTable.NewRow();
                        drOMDetails[0] = dsOMInfo.Tables[0].Rows[iCnt]["sManagerIP"];
                        drOMDetails[1] = dsOMInfo.Tables[0].Rows[iCnt]["sMappedManagerIP"];
                        drOMDetails[2] = dsOMInfo.Tables[0].Rows[iCnt]["sPort"];
                        drOMDetails[3] = dsOMInfo.Tables[0].Rows[iCnt]["sVersion"];
                        drOMDetails[4] = dsOMInfo.Tables[0].Rows[iCnt]["sActive"];
                        drOMDetails[5] = dsOMInfo.Tables[0].Rows[iCnt]["sDBIP"];
                        drOMDetails[6] = dsOMInfo.Tables[0].Rows[iCnt]["sDBName"];
                        drOMDetails[7] = dsOMInfo.Tables[0].Rows[iCnt]["sDBLoginId"];

                        // Trimmed so that a whitespace-only value counts as empty and is not
                        // passed to Decrypting.
                        string strDBPassword = dsOMInfo.Tables[0].Rows[iCnt]["sDBpassword"].ToString().Trim();
                        string strDecryptedDBPassword = "";
                        if (!strDBPassword.Equals(""))
                        {
                            strDecryptedDBPassword = Functions.Decrypting(strDBPassword);
                        }

                        // Only the length of the decrypted text is used, so a decrypted value of 6
                        // characters becomes "******". An empty stored or decrypted value leaves
                        // the cell empty, and the plain text never enters the table.
                        if (strDecryptedDBPassword != "")
                        {
                            int iPasswordLength = strDecryptedDBPassword.Length;
                            char[] c = new char[iPasswordLength];
                            for (int j = 0; j < iPasswordLength; j++)
                            {
                                c[j] = '*';
                            }

                            string strMaskDBPassword = new string(c);

                            drOMDetails[8] = strMaskDBPassword;
                        }
                        else
                        {
                            drOMDetails[8] = "";


                        }
                        drOMDetails[9] = dsOMInfo.Tables[0].Rows[iCnt]["sDealerId"];
                        drOMDetails[10] = dsOMInfo.Tables[0].Rows[iCnt]["sGroupId"];

                        // Same masking as the DB password, here for the login password in table
                        // column 11.
                        string strPassword = dsOMInfo.Tables[0].Rows[iCnt]["sPassword"].ToString().Trim();
                        string strDecryptedPassword = "";
                        if (!strPassword.Equals(""))
                        {
                            strDecryptedPassword = Functions.Decrypting(strPassword);
                        }

                        if (strDecryptedPassword != "")
                        {
                            int iPasswordLength = strDecryptedPassword.Length;
                            char[] c = new char[iPasswordLength];
                            for (int j = 0; j < iPasswordLength; j++)
                            {
                                c[j] = '*';
                            }

                            string strMaskPassword = new string(c);

                            drOMDetails[11] = strMaskPassword;
                        }
                        else
                        {
                            drOMDetails[11] = "";
                        }


                        // Same masking again, for the new password in table column 12.
                        string strNewPassword = dsOMInfo.Tables[0].Rows[iCnt]["sNewpassword"].ToString().Trim();
                        string strDecryptedNewPassword = "";
                        if (!strNewPassword.Equals(""))
                        {
                            strDecryptedNewPassword = Functions.Decrypting(strNewPassword);
                        }
                        if (strDecryptedNewPassword != "")
                        {
                            int iPasswordLength = strDecryptedNewPassword.Length;
                            char[] c = new char[iPasswordLength];
                            for (int j = 0; j < iPasswordLength; j++)
                            {
                                c[j] = '*';
                            }

                            string strMaskNewPassword = new string(c);

                            drOMDetails[12] = strMaskNewPassword;
                        }
                        else
                        {
                            drOMDetails[12] = "";
                        }

                        drOMDetails[13] = dsOMInfo.Tables[0].Rows[iCnt]["sPasswordChangeFlag"];
                        drOMDetails[14] = dsOMInfo.Tables[0].Rows[iCnt]["sReconnectAttempt"];
                        drOMDetails[15] = dsOMInfo.Tables[0].Rows[iCnt]["sReconnectDelay"];
                        drOMDetails[16] = dsOMInfo.Tables[0].Rows[iCnt]["sKeepAliveDelay"];
                        drOMDetails[17] = dsOMInfo.Tables[0].Rows[iCnt]["sReadQueuePath"];
                        drOMDetails[18] = dsOMInfo.Tables[0].Rows[iCnt]["sWriteQueuePath"];
                        drOMDetails[19] = dsOMInfo.Tables[0].Rows[iCnt]["sErrorLogPath"];
                        drOMDetails[20] = dsOMInfo.Tables[0].Rows[iCnt]["sConnectionStatus"];
                        // The Status column is filled from sReason.
                        drOMDetails[21] = dsOMInfo.Tables[0].Rows[iCnt]["sReason"];
                        drOMDetails[22] = dsOMInfo.Tables[0].Rows[iCnt]["sUserType"];
                        drOMDetails[23] = dsOMInfo.Tables[0].Rows[iCnt]["sLoginCode"];
                        drOMDetails[24] = dsOMInfo.Tables[0].Rows[iCnt]["sKeepAlive"];
                        drOMDetails[25] = dsOMInfo.Tables[0].Rows[iCnt]["sPGMessageCode"];
                        drOMDetails[26] = dsOMInfo.Tables[0].Rows[iCnt]["sEncryptionKey1"];
                        drOMDetails[27] = dsOMInfo.Tables[0].Rows[iCnt]["sEncryptionKey3"];
                        drOMDetails[28] = dsOMInfo.Tables[0].Rows[iCnt]["sErrorMessage"];

                        OMTable.Rows.Add(drOMDetails);
                        // Cleared after each add so the field holds no row between iterations or
                        // after the load.
                        drOMDetails = null;
                    }
                }
                else
                {
                    objLogWriter.WriteLog("frmOdinManagerDetails", "LoadOdinManagerDetails", strStatusMsg);
                }

                // Binding appends one grid column per table column after the three designer link
                // columns, so table column n appears at grid index n+3. For example, Manager IP
                // lands at grid index 3, which is the cell the click handler reads.
                this.dgvOdinManager.DataSource = OMTable;
                // Mono's link cells don't take their column's UseColumnTextForLinkValue, so each
                // row's View, Edit and Delete cells are given their column's text.
                foreach (DataGridViewRow dgvrOM in this.dgvOdinManager.Rows)
                {
                    dgvrOM.Cells[0].Value = this.View.Text;
                    dgvrOM.Cells[1].Value = this.Edit.Text;
                    dgvrOM.Cells[2].Value = this.Delete.Text;
                }
                // Public count of loaded rows; it stays -1 until a load reaches this line and is 0
                // after a non-zero status.
                iDataTableRowsCount = OMTable.Rows.Count;

                // Indices 0 to 2 are the View, Edit and Delete links; 3 to 5 are Manager IP,
                // Mapped Manager IP and Port.
                this.dgvOdinManager.Columns[0].Width = 50;
                this.dgvOdinManager.Columns[1].Width = 50;
                this.dgvOdinManager.Columns[2].Width = 50;
                this.dgvOdinManager.Columns[3].Width = 80;
                this.dgvOdinManager.Columns[4].Width = 80;
                this.dgvOdinManager.Columns[5].Width = 80;

                // Subtracting 3 from the grid index gives the table column, so 7 hides Active and
                // 11 hides the masked DB Password.
                this.dgvOdinManager.Columns[7].Visible = false;
                this.dgvOdinManager.Columns[11].Visible = false;

                // These hide Password (14), New password (15), Password Change Flag (16), the
                // reconnect and keep-alive delays (17 to 19), ErrorLog Path (22) and Connection
                // Status (23).
                this.dgvOdinManager.Columns[14].Visible = false;
                this.dgvOdinManager.Columns[15].Visible = false;
                this.dgvOdinManager.Columns[16].Visible = false;
                this.dgvOdinManager.Columns[17].Visible = false;
                this.dgvOdinManager.Columns[18].Visible = false;
                this.dgvOdinManager.Columns[19].Visible = false;
                this.dgvOdinManager.Columns[22].Visible = false;
                this.dgvOdinManager.Columns[23].Visible = false;

                // These hide User Type, Login Code, KeepAlive, PG Message Code and both encryption
                // keys. Grid index 31 (ErrorMessage) stays visible, as do the queue paths, Status
                // and the database and dealer columns.
                this.dgvOdinManager.Columns[25].Visible = false;
                this.dgvOdinManager.Columns[26].Visible = false;
                this.dgvOdinManager.Columns[27].Visible = false;
                this.dgvOdinManager.Columns[28].Visible = false;
                this.dgvOdinManager.Columns[29].Visible = false;
                this.dgvOdinManager.Columns[30].Visible = false;
            }
            catch (Exception ex)
            {
                // Any exception while fetching, building or binding ends the load here, leaving
                // the grid in whatever state it had reached.
                objLogWriter.WriteLog("frmOdinManagerDetails", "LoadOdinManagerDetails", ex.ToString());
            }
        }

        /// <summary>
        /// event handler for add button click
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // to close already opened form
            if (objAddNUpdateDetails != null)
            { objAddNUpdateDetails.Close(); }
            // The Close call just above fires the earlier instance's FormClosed handler, so the
            // grid reloads before this new form is created; only one add/edit form is kept at a
            // time.
            objAddNUpdateDetails = new frmOdinManagerAddNUpdateDetails();
            // Reloading when the child closes is how added or edited rows reach this grid.
            objAddNUpdateDetails.FormClosed += new FormClosedEventHandler(objAddNUpdateDetails_FormClosed);
            // The child shares this form's MDI parent, so it opens as a sibling window rather than
            // inside this form.
            objAddNUpdateDetails.MdiParent = this.MdiParent;
            objAddNUpdateDetails.Show();
        }

        /// <summary>
        /// This method will be called when any cell in odin manager details grid is clicked
        /// </summary>
        private void dgvOdinManager_CellContentClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // Stored before the header check, so a header click records -1.
                iSelectedRowIndex = e.RowIndex;
                // RowIndex is -1 for header clicks, which are ignored.
                if (e.RowIndex != -1)
                {
                    // Grid column 3 is Manager IP (table column 0) and identifies the record for
                    // all three actions. Clicks on data columns (index 3 and above) match no
                    // branch below and do nothing more.
                    string strOdinManagerIP = dgvOdinManager.Rows[e.RowIndex].Cells[3].Value.ToString();
                    // To View details
                    if (e.ColumnIndex == 0)
                    {
                        try
                        {
                            if (objViewDetails != null)
                                objViewDetails.Close();
                            // The form receives the IP and grid row index; unlike the edit form it
                            // gets no FormClosed handler, so closing it does not reload the grid.
                            objViewDetails = new frmOdinManagerViewDetails(strOdinManagerIP, iSelectedRowIndex);
                            objViewDetails.MdiParent = this.MdiParent;
                            objViewDetails.Show();
                        }
                        catch (Exception ex)
                        {
                            objLogWriter.WriteLog("frmOdinManagerDetails", "dgvOdinManager_CellContentClick", ex.ToString());
                        }
                    }
                    else if (e.ColumnIndex == 1)// To edit the row
                    {
                        try
                        {
                            if (objAddNUpdateDetails != null)
                            { objAddNUpdateDetails.Close(); }
                            // Takes the same arguments as the view form to select the record to
                            // edit; closing it reloads the grid just as the add form does.
                            objAddNUpdateDetails = new frmOdinManagerAddNUpdateDetails(strOdinManagerIP, iSelectedRowIndex);
                            objAddNUpdateDetails.FormClosed += new FormClosedEventHandler(objAddNUpdateDetails_FormClosed);
                            objAddNUpdateDetails.MdiParent = this.MdiParent;
                            objAddNUpdateDetails.Show();
                        }
                        catch (Exception ex)
                        {
                            objLogWriter.WriteLog("frmOdinManagerDetails", "dgvOdinManager_CellContentClick", ex.ToString());
                        }
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        // To delete Odin manager settings details
                        try
                        {
                            // DeleteOMSettings asks for confirmation itself; the grid is reloaded
                            // afterwards whether or not the user confirmed.
                            DeleteOMSettings(strOdinManagerIP);
                            LoadOdinManagerDetails();
                        }
                        catch (Exception ex)
                        {
                            objLogWriter.WriteLog("frmOdinManagerDetails", "dgvOdinManager_CellContentClick", ex.ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the inner blocks, such as reading the IP cell.
                objLogWriter.WriteLog("frmOdinManagerDetails.cs", "dgvOdinManager_CellContentClick", ex.ToString());
            }
        }


        /// <summary>
        /// This method will be called when child form is closed
        /// </summary>
        private void objAddNUpdateDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs for both the add and edit forms, including when a new add or edit click closes
            // an existing instance.
            LoadOdinManagerDetails();
        }

        /// <summary>
        /// This method is to delete odin manager settings for selected records
        /// </summary>
        /// <remarks>
        /// The Ip address of the row selected
        /// </remarks>
        private void DeleteOMSettings(string strOdinManagerIP)
        {
            try
            {
                string strDBConnectionString = GenericConfigManager.WEBADMIN_CONN_STRING;
                // A new OdinManagerMaster is built on each call, before the confirmation, from the
                // same connection-string setting the loader uses.
                DeleteOdinManagerSettings = new OdinManagerMaster(strDBConnectionString);

                // Button1 (Yes) is the default button.
                if (MessageBox.Show("Are you sure you want to delete Odin Manager details ? ", "PGAdmin", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // A return of 0 means success, and any other value shows the error box.
                    // Nothing here refreshes the grid; the caller reloads it.
                    if (DeleteOdinManagerSettings.DeleteOdinManagerMaster(strOdinManagerIP) != 0)
                    {
                        MessageBox.Show("Error occurred while deleting Odin Manager Settings.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("OdinManager settings deleted successfully.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including any from the delete call, are only logged; the user sees
                // no message box.
                objLogWriter.WriteLog("PGAdmin", "btnSave_Click", ex.ToString());
            }
        }

        /// <summary>
        /// To close the form when ESC key is pressed
        /// </summary>
        private void frmOdinManagerDetails_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character; the designer sets KeyPreview, so the form receives it
            // even when the grid or a button has focus.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// To close form when close button is pressed
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// To refresh the form
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The log writer is recreated from the same config value as in the Load handler before
            // the reload.
            objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
            LoadOdinManagerDetails();
        }
    }
}
