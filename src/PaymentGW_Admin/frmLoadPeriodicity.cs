/*
 * Rebuilds the stored periodicity master list in the PG database from the manager databases named
 * in the web admin settings. A click, after the user confirms, starts a BackgroundWorker whose
 * DoWork runs a chain in which each step calls the next from inside itself: read the settings,
 * build one connection string per active server and database pair, ask each database for its
 * version, fetch and reshape the periodicity list for each supported version, then for each
 * version replace the stored rows and run the product mapping procedure. The steps share the
 * form's dictionaries and data sets, which DoWork empties first. They report progress through
 * AddLogToList, which marshals text onto the UI thread. The steps catch their exceptions, so a
 * failure either ends the run at that step or skips one version without stopping the worker.
 */
namespace PaymentGW_Admin
{
    using FT.GenericBL;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using GenericDBManipulation;
    using PaymentGateway.PGAdmin;

    /// <summary>
    /// The worker methods run on a background thread but share this form's fields; the button stays
    /// disabled from the click until completion, so only one run uses them at a time.
    /// </summary>
    public class frmLoadPeriodicity : Form
    {
        private Button cmdLoadPeriodicity;
        private IContainer components = null;
        private TextBox txtLog;
        private Label label1;
        private BackgroundWorker bgw;
        /// <summary>
        /// File logger built from the PGLog app setting; every step writes here as well as to the
        /// on-screen log.
        /// </summary>
        private LogWriter objLogWriter;
        /// <summary>
        /// Result of stp_GetOdinManagerSettings; it is replaced on each load and set to null when
        /// no rows come back.
        /// </summary>
        private DataSet dsConnStrings = new DataSet();
        private OrderedDictionary dicConnStrings = new OrderedDictionary();
        /// <summary>
        /// Maps a connection string to the version text its database reported;
        /// GetPeriodicitiesFromODIN walks it in insertion order.
        /// </summary>
        private OrderedDictionary dicRelatedManagerVersions = new OrderedDictionary();
        /// <summary>
        /// Used by LoadManagerConnectionStringDetails and MapProductsForPeriodicities, each of
        /// which assigns a new instance before use; GetRelatedManagerVersion uses its own local
        /// instead.
        /// </summary>
        private DataFetcher df;
        /// <summary>
        /// Holds one table per version, named after the version. Kept on the form and emptied
        /// at the start of each load.
        /// </summary>
        private DataSet dsOdinPeriodicities = new DataSet("ODIN_PERIODICITIES");
        private string valueSeperator = "@|@";

        public frmLoadPeriodicity()
        {
            InitializeComponent();
            // ToString throws if the PGLog setting is missing, so the form cannot be constructed
            // without it.
            objLogWriter = new LogWriter(System.Configuration.ConfigurationManager.AppSettings["PGLog"].ToString());
        }

        /// <summary>
        /// Appends one line to the on-screen log. When called from the worker thread, it re-enters
        /// itself through Invoke on the UI thread, which blocks the worker until the text is added;
        /// on the UI thread it appends directly.
        /// </summary>
        private void AddLogToList(string m)
        {
            try 
            {  
                if(txtLog.InvokeRequired)
                {
                    AddLogToListDel d = new AddLogToListDel(AddLogToList);
                    txtLog.Invoke(d, new object[] {m});
                }
                else
                {
                    // The box is never cleared, so text from earlier runs stays above the current
                    // run.
                    txtLog.Text += m + System.Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Load Periodicity", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmLoadPeriodicity", "AddLogToList", ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts a full reload after the user confirms; answering No returns before anything is
        /// logged or changed.
        /// </summary>
        private void cmdLoadPeriodicity_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to load periodicities. This will delete all existing periodicity lists and reload?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.No) return;

                objLogWriter.WriteLog("frmLoadPeriodicity", "cmdLoadPeriodicity_Click", "Load Periodicity button clicked at " + DateTime.Now.ToString());
                // Stays disabled until bgw_RunWorkerCompleted, so a second click cannot start a
                // parallel run over the same fields.
                cmdLoadPeriodicity.Enabled = false;
                // A new worker is created for each run, and its handlers are attached before
                // RunWorkerAsync so the completion event cannot be missed.
                bgw = new BackgroundWorker();
                bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                bgw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                AddLogToList("Failed in processing your request !!!!!!");
                objLogWriter.WriteLog("frmLoadPeriodicity", "cmdLoadPeriodicity_Click", ex.Message.ToString());
                MessageBox.Show(ex.Message, "Load Periodicity", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Signature through which Invoke calls AddLogToList back on the UI thread.
        /// </summary>
        private delegate void AddLogToListDel(string message);

        /// <summary>
        /// Raised on the UI thread once DoWork returns. e.Error is not read here, and because the
        /// chain catches its own exceptions, the completion message appears even when a step
        /// failed.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_RunWorkerCompleted", "Load Periodicity process completed at " + DateTime.Now.ToString());
                cmdLoadPeriodicity.Enabled = true;
                txtLog.DeselectAll();
                AddLogToList("Loading of periodicities completed...");
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_RunWorkerCompleted", ex.Message.ToString());
                AddLogToList("Process completed but failed in resetting form !!!!!!");
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The whole chain runs synchronously inside
        /// LoadManagerConnectionStringDetails, so the worker completes only after the last version
        /// has been mapped or the chain has stopped.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Satrting process at " + DateTime.Now.ToString());
                AddLogToList("****************************************************************************************************************************************");
                AddLogToList("Starting...");

                // Each load starts from empty, so settings and periodicities are read again.
                dicConnStrings.Clear();
                dicRelatedManagerVersions.Clear();
                // Tables are removed, not only emptied, so versions from an earlier run cannot
                // reappear in the dump loop.
                dsOdinPeriodicities.Tables.Clear();
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Calling LoadManagerConnectionStringDetails() at " + DateTime.Now.ToString());
                LoadManagerConnectionStringDetails();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", ex.Message.ToString());
                AddLogToList("Failed in some step !!!!!!");
            }
        }

        /// <summary>
        /// Builds one connection string per distinct active server and database pair, then hands
        /// off to GetRelatedManagerVersion. Example: two active rows that both have sDBIP SRV1 and
        /// sDBName DB1 give one entry, and the second row is logged as ignored even if its login
        /// differs.
        /// </summary>
        private void MakeConnectionStrings()
        {
            try
            {
                AddLogToList("Making connection strings");

                System.Data.DataView dv;
                DataTable dt;
                string stConn;

                StringBuilder cnStringBuilder = new StringBuilder("");
                if (dsConnStrings != null && dsConnStrings.Tables.Count > 0 && dsConnStrings.Tables[0].Rows.Count > 0)
                {
                    dv = dsConnStrings.Tables[0].DefaultView;
                    // Only rows whose sActive is exactly Y are kept; the filter stays set on the
                    // table's DefaultView.
                    dv.RowFilter = "sActive = 'Y'";
                    dt = dv.ToTable();
                    foreach (DataRow drConnDetail in dt.Rows)
                    {
                        // The duplicate check uses only server and database, not login or
                        // password.
                        string key = drConnDetail["sDBIP"].ToString() + valueSeperator + drConnDetail["sDBName"].ToString();
                        
                        if (!(dicConnStrings.Contains(key)))
                        {
                            cnStringBuilder = new StringBuilder("");
                            cnStringBuilder.Append("server=" + drConnDetail["sDBIP"].ToString());
                            cnStringBuilder.Append(";database=" + drConnDetail["sDBName"].ToString());
                            cnStringBuilder.Append(";uid=" + drConnDetail["sDBLoginId"].ToString());
                            // The stored password is decrypted into the connection string text,
                            // and that text later also serves as the key of
                            // dicRelatedManagerVersions.
                            string sDbPassword = Functions.Decrypting(drConnDetail["sDBPassword"].ToString());
                            cnStringBuilder.Append(";pwd=" + sDbPassword);
                            stConn = cnStringBuilder.ToString();

                            dicConnStrings.Add(key, stConn); 
                            AddLogToList("Connection string " + drConnDetail["sDBIP"].ToString() + " (" + drConnDetail["sActiveStatus"].ToString() + ") read successfully");
                            objLogWriter.WriteLog("frmLoadPeriodicity", "MakeConnectionStrings", "Connection string " + drConnDetail["sDBIP"].ToString() + " (" + drConnDetail["sActiveStatus"].ToString() + ") read successfully");
                        }
                        else
                        {
                            AddLogToList("Connection string " + drConnDetail["sDBIP"].ToString() + " (" + drConnDetail["sActiveStatus"].ToString() + ") ignored");
                            objLogWriter.WriteLog("frmLoadPeriodicity", "MakeConnectionStrings", "Connection string " + drConnDetail["sDBIP"].ToString() + " (" + drConnDetail["sActiveStatus"].ToString() + ") ignored");
                        }
                    }

                    objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Calling GetRelatedManagerVersion() at " + DateTime.Now.ToString());
                    // This runs even when no row was active; with an empty dictionary the chain
                    // ends in GetPeriodicitiesFromODIN with "User Manager Version not found".
                    GetRelatedManagerVersion();
                }
                else
                {
                    AddLogToList("Connection settings is emty !!!!!!");
                    objLogWriter.WriteLog("frmLoadPeriodicity", "MakeConnectionStrings", "Connection settings is emty !!!!!!");
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "MakeConnectionStrings", ex.Message.ToString());
                AddLogToList("Failed in making connection string !!!!!!");
            }
        }

        /// <summary>
        /// First step of the chain: reads the manager database settings from the web admin database
        /// and calls MakeConnectionStrings only when at least one row came back.
        /// </summary>
        private void LoadManagerConnectionStringDetails()
        {
            AddLogToList("Getting All Manager Database Connection settings");
            try
            {
                df = new DataFetcher(GenericConfigManager.WEBADMIN_CONN_STRING);
                string stSql = "Exec stp_GetOdinManagerSettings";
                int rowCount = 0;
                string stError = "";

                dsConnStrings = df.ExecuteDataSet(stSql, ref rowCount, ref stError);
                // Closes the settings connection before the later steps open connections of their
                // own.
                df.CloseConnection();

                if (dsConnStrings != null && dsConnStrings.Tables.Count > 0 && dsConnStrings.Tables[0].Rows.Count > 0)
                {
                    AddLogToList("Manager Database Connection settings fetched successfully");
                    objLogWriter.WriteLog("frmLoadPeriodicity", "LoadManagerConnectionStringDetails", "Manager Database Connection settings fetched successfully");

                    objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Calling MakeConnectionStrings() at " + DateTime.Now.ToString());
                    MakeConnectionStrings();
                }
                else
                {
                    // Null marks the settings as unavailable; MakeConnectionStrings checks for
                    // null as well as for an empty result.
                    dsConnStrings = null;
                    AddLogToList("Failed to load Manager Database Connection settings !!!!!!");
                    objLogWriter.WriteLog("frmLoadPeriodicity", "LoadManagerConnectionStringDetails", "Failed to load Manager Database Connection settings !!!!!!");
                }

            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "LoadManagerConnectionStringDetails", ex.Message.ToString());
                AddLogToList("Failed in Loading Manager ConnectionString Details !!!!!!");
                // This MessageBox is raised from the worker thread, not the UI thread.
                MessageBox.Show(ex.Message, "Load Periodicity", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks each manager database for its version with stp_GetUserManagerVersion and fills
        /// dicRelatedManagerVersions. It then calls GetPeriodicitiesFromODIN even if every database
        /// failed, unless an exception escapes the loop.
        /// </summary>
        private void GetRelatedManagerVersion()
        {
            try
            {
                AddLogToList("Starting to get User Manager Version");
                string stSql = "stp_GetUserManagerVersion";
                int rowCount = 0;
                string stError = string.Empty;
                object objResult;

                foreach (DictionaryEntry item in dicConnStrings)
                {
                    // A local DataFetcher for each database, separate from the df field.
                    DataFetcher df = new DataFetcher(Convert.ToString(item.Value));

                    objResult = df.ExecuteScalar(stSql, ref rowCount, ref stError);

                    // A database whose version query returns null is skipped, with its error in the
                    // log, and gets no periodicity list. The key is the connection string, so each
                    // database is queried at most once here.
                    if (objResult == null)
                    {
                        AddLogToList("Cannot connect to " + Convert.ToString(item.Key) + " :: " + stError);
                    }
                    if (objResult != null && !dicRelatedManagerVersions.Contains(Convert.ToString(item.Value)))
                    {
                        dicRelatedManagerVersions.Add(Convert.ToString(item.Value), objResult.ToString());
                        AddLogToList("User Manager version for " + Convert.ToString(item.Key) + " is " + objResult.ToString());
                        objLogWriter.WriteLog("frmLoadPeriodicity", "GetRelatedManagerVersion", "User Manager version for " + Convert.ToString(item.Key) + " is " + objResult.ToString());
                    }
                }

                AddLogToList("Finished fetching User Manager Version");

                GetPeriodicitiesFromODIN();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "GetRelatedManagerVersion", ex.Message.ToString());
                AddLogToList("Failed in making connection string !!!!!!");
                MessageBox.Show(ex.Message, "Load Periodicity", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the lists for every version found, then handles each non-empty version table in
        /// turn: DumpPeriodicitiesToPGDB replaces the stored rows and MapProductsForPeriodicities
        /// maps products for that version. Mapping runs after the dump even when the dump rolled
        /// back, because DumpPeriodicitiesToPGDB reports failure only in the log.
        /// </summary>
        private void GetPeriodicitiesFromODIN()
        {
            if (dicRelatedManagerVersions.Count > 0)
            {
                IDictionaryEnumerator iterator = dicRelatedManagerVersions.GetEnumerator();
                while (iterator.MoveNext())
                {
                    objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Calling GetPeriodicityList() at " + DateTime.Now.ToString());
                    // The key is the connection string and the value is the version. When two
                    // databases report the same version, both lists end up in the one table named
                    // after that version.
                    GetPeriodicityList(iterator.Key.ToString(), iterator.Value.ToString());   
                }

                foreach (DataTable dtPeriodicity in dsOdinPeriodicities.Tables)
                {
                    // A table is empty when the transform failed. Empty tables are skipped, so their
                    // stored list is kept.
                    if (dtPeriodicity.Rows.Count > 0)
                    {
                        objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "Calling DumpPeriodicitiesToPGDB() at " + DateTime.Now.ToString());
                        DumpPeriodicitiesToPGDB(dtPeriodicity);

                        // The table name is the version text, set in GetPeriodicityList.
                        MapProductsForPeriodicities(dtPeriodicity.TableName);
                    }
                }

                AddLogToList("****************************************************************************************************************************************");
                objLogWriter.WriteLog("frmLoadPeriodicity", "bgw_DoWork", "End of process at " + DateTime.Now.ToString());
            }
            else
            {
                AddLogToList("User Manager Version not found");
            }
        }

        /// <summary>
        /// Fetches stp_GetDynamicPeriodicities from one manager database and merges the reshaped
        /// rows into dsOdinPeriodicities under a table named ver. A version that is not a key of
        /// MANAGER_VERSION_10XPLUS_LIST is skipped with nothing logged.
        /// </summary>
        private void GetPeriodicityList(string cs, string ver)
        {
            if (GenericConfigManager.MANAGER_VERSION_10XPLUS_LIST.ContainsKey(ver))
            {
                AddLogToList("Trying to get Periodicity list from odin");
                try
                {
                    using (SqlConnection con = new SqlConnection(cs))
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter("Exec stp_GetDynamicPeriodicities", con))
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.Connection = con;
                            cmd.CommandType = CommandType.Text;
                            DataSet dsPeriodicity = new DataSet();

                            // Fill opens and closes the connection itself; only the first result
                            // set is used.
                            adapter.Fill(dsPeriodicity);

                            if (dsPeriodicity != null && dsPeriodicity.Tables.Count > 0 && dsPeriodicity.Tables[0].Rows.Count > 0)
                            {
                                objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", "Periodicity list for " + ver + " fetched successfully at " + DateTime.Now.ToString());
                                AddLogToList("Periodicity list for " + ver + " fetched successfully");

                                // The table is copied so it can be renamed to the version;
                                // TransformTableSchema reads the name back into sVersionNumber.
                                DataTable dtPeriodicity = dsPeriodicity.Tables[0].Copy();
                                dtPeriodicity.TableName = ver;

                                DataTable dtPeriodicityConverted = TransformTableSchema(dtPeriodicity);

                                // Merge adds the table when its name is new, or adds its rows to
                                // the existing table when another database reported the same
                                // version.
                                dsOdinPeriodicities.Merge(dtPeriodicityConverted);
                            }
                            else
                            {
                                objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", "Periodicity list for " + ver + " is empty at " + DateTime.Now.ToString());
                                AddLogToList("Periodicity list for " + ver + " is empty !!!!!!");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    objLogWriter.WriteLog("frmLoadPeriodicity", "GetPeriodicityList", ex.Message.ToString());
                    // Any failure here, including a query error, is logged as a connection failure
                    // for this version, and the other versions continue.
                    AddLogToList("Cannot connect to " + ver + " :: " + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Turns each source row into two output rows whose column names match the mappings in
        /// DumpPeriodicitiesToPGDB. Example for version 10.2: a row with nMarketSegmentId 1,
        /// sMarketSegment Cash, nDailyPeriodicity 10 and nExpiryPeriodicity 11 yields (10, 1, Cash
        /// Daily, 1, 10.2) and (11, 1, Cash Expiry, 1, 10.2). On any failure the returned table
        /// keeps its columns and name but has no rows.
        /// </summary>
        private DataTable TransformTableSchema(DataTable dt)
        {
            AddLogToList("Transforming table schema for verion" + dt.TableName);
            DataTable dtOutput = new DataTable();

            try
            {
                dtOutput.TableName = dt.TableName;

                DataColumn periodicityId = null;
                periodicityId = new DataColumn("nPGPeriodicityId", typeof(System.Int64));
                dtOutput.Columns.Add(periodicityId);

                // The id is the primary key. Two equal ids, within one row pair or across
                // segments, make Rows.Add throw a ConstraintException. The catch below then
                // empties the table, so no rows are returned for this version.
                dtOutput.PrimaryKey = new DataColumn[] { periodicityId };
                
                DataColumn marketSegmentId = null;
                marketSegmentId = new DataColumn("nMarketSegmentId", typeof(System.Int32));
                dtOutput.Columns.Add(marketSegmentId);

                DataColumn periodicityName = null;
                periodicityName = new DataColumn("sPGPeriodicityName", typeof(System.String));
                dtOutput.Columns.Add(periodicityName);

                DataColumn periodicityActive = null;
                periodicityActive = new DataColumn("sActive", typeof(System.String));
                dtOutput.Columns.Add(periodicityActive);

                DataColumn versionNumber = null;
                versionNumber = new DataColumn("sVersionNumber", typeof(System.String));
                dtOutput.Columns.Add(versionNumber);

                foreach (DataRow dr in dt.Rows)
                {
                    DataRow newDailyPeriodicityRow = dtOutput.NewRow();
                    // The column converts the text to Int64; empty or non-numeric text throws and
                    // ends in the catch, and so does a missing source column.
                    newDailyPeriodicityRow["nPGPeriodicityId"] = dr["nDailyPeriodicity"].ToString();
                    newDailyPeriodicityRow["nMarketSegmentId"] = dr["nMarketSegmentId"].ToString();
                    newDailyPeriodicityRow["sPGPeriodicityName"] = dr["sMarketSegment"].ToString() + " Daily";
                    // Every loaded periodicity is stored as active.
                    newDailyPeriodicityRow["sActive"] = "1";
                    newDailyPeriodicityRow["sVersionNumber"] = dt.TableName.ToString();
                    dtOutput.Rows.Add(newDailyPeriodicityRow);

                    DataRow newExpiryPeriodicityRow = dtOutput.NewRow();
                    newExpiryPeriodicityRow["nPGPeriodicityId"] = dr["nExpiryPeriodicity"].ToString();
                    newExpiryPeriodicityRow["nMarketSegmentId"] = dr["nMarketSegmentId"].ToString();
                    newExpiryPeriodicityRow["sPGPeriodicityName"] = dr["sMarketSegment"].ToString() + " Expiry";
                    newExpiryPeriodicityRow["sActive"] = "1";
                    newExpiryPeriodicityRow["sVersionNumber"] = dt.TableName.ToString();
                    dtOutput.Rows.Add(newExpiryPeriodicityRow);
                }

                objLogWriter.WriteLog("frmLoadPeriodicity", "TransformTableSchema", "Table transformed for " + dt.TableName + " at " + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "TransformTableSchema", ex.Message.ToString());
                AddLogToList("Failed in transforming table schema !!!!!!");
                // Clear removes the rows already added but keeps the columns and the name, so the
                // caller still merges an empty table, which the dump loop then skips.
                dtOutput.Clear();
            }
            return dtOutput;
        }

        /// <summary>
        /// Replaces the stored rows for one version inside a single transaction: it deletes every
        /// row whose trimmed sVersionNumber equals the trimmed table name, bulk copies the new
        /// rows, then commits. If any part fails, the rollback leaves the previous rows in place.
        /// Returns the table it was given.
        /// </summary>
        private DataTable DumpPeriodicitiesToPGDB(DataTable dt)
        {
            AddLogToList("Deleteting old Periodicity list for " + dt.TableName);
            string strVersion = dt.TableName;
            int noOfRows = 0;
            SqlTransaction oSqlTran = null;
            SqlConnection connPG = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connPG;
                connPG.Open();
                oSqlTran = connPG.BeginTransaction("DeleteTransaction");
                cmd.Transaction = oSqlTran;
                cmd.CommandType = CommandType.Text;
                // Trimming both sides matches stored values that have stray spaces, e.g. a stored
                // " 10.2 " is deleted for version "10.2".
                cmd.CommandText = "delete from tbl_PeriodicityMaster where rtrim(ltrim(sVersionNumber))=@sVersionNumber";
                cmd.Parameters.AddWithValue("@sVersionNumber", strVersion.Trim());
                noOfRows = cmd.ExecuteNonQuery();

                objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", noOfRows.ToString() + " Periodicities deleted for " + strVersion + " at " + DateTime.Now.ToString());
                AddLogToList(noOfRows.ToString() + " Periodicities deleted for " + strVersion);

                // The bulk copy is given the open transaction, so its inserts commit or roll back
                // together with the delete.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connPG, SqlBulkCopyOptions.Default, oSqlTran))
                {
                    // Maps the names built in TransformTableSchema to the master table's columns.
                    bulkCopy.ColumnMappings.Add("nPGPeriodicityId", "nPeriodicityId");
                    bulkCopy.ColumnMappings.Add("sPGPeriodicityName", "sPeriodicityName");
                    bulkCopy.ColumnMappings.Add("nMarketSegmentId", "nMarketSegmentId");
                    bulkCopy.ColumnMappings.Add("sActive", "sActive");
                    bulkCopy.ColumnMappings.Add("sVersionNumber", "sVersionNumber");
                    bulkCopy.DestinationTableName = "tbl_PeriodicityMaster";

                    bulkCopy.WriteToServer(dt);
                }

                oSqlTran.Commit();

                AddLogToList(dt.Rows.Count.ToString() + " Periodicities copied for " + strVersion);
                objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", dt.Rows.Count.ToString() + " Periodicities copied for " + strVersion + " at " + DateTime.Now.ToString());

            }
            catch (Exception ex)
            {
                try
                {
                    if (oSqlTran != null)
                    {
                        // Rolling back to the transaction's own name undoes the whole transaction,
                        // including the delete.
                        oSqlTran.Rollback("DeleteTransaction");
                        objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", "Rollback for " + dt.TableName + " at " + DateTime.Now.ToString());
                        AddLogToList("Rollback for " + dt.TableName);
                    }
                }
                catch (Exception rbEx)
                {
                    objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", rbEx.Message.ToString());
                    AddLogToList("Rollback Exception for " + dt.TableName + " :: " + rbEx.Message.ToString());
                }
                objLogWriter.WriteLog("frmLoadPeriodicity", "DumpPeriodicitiesToPGDB", ex.Message.ToString());
                // This message is written for a failure anywhere in the try block, including the
                // bulk copy and the commit.
                AddLogToList("Failed to delete old Periodicity for " + strVersion + " :: " + ex.Message.ToString());
            }
            finally
            {
                // If Open failed, the state is not Open and this block does nothing.
                if (connPG != null && connPG.State == ConnectionState.Open)
                {
                    connPG.Close();
                    connPG.Dispose();
                }
            }

            return dt;
        }

        /// <summary>
        /// Runs stp_PGMapProductsForPeriodicities on the PG database for one version. The version
        /// is embedded as a quoted literal, with single quotes doubled and null turned into an
        /// empty string; for example, 10'2 becomes '10''2'. The success line is logged whenever the
        /// call returns without throwing.
        /// </summary>
        private void MapProductsForPeriodicities(string strVersion)
        {
            try
            {
                df = new DataFetcher(GenericConfigManager.PG_CONN_STRING);
                int rowsAffected = 0;
                string stError = string.Empty;

                df.ExecuteQuery("stp_PGMapProductsForPeriodicities '" + (strVersion ?? string.Empty).Replace("'", "''") + "'", ref rowsAffected, ref stError);
                df.CloseConnection();

                AddLogToList("Periodicities loaded for " + strVersion);
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmLoadPeriodicity", "MapProductsForPeriodicities", ex.Message.ToString());
                AddLogToList("Error occurred while mapping products and periodicities");
            }          
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the button, the read-only multiline log box and its label, and wires the button
        /// to cmdLoadPeriodicity_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdLoadPeriodicity = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdLoadPeriodicity
            // 
            this.cmdLoadPeriodicity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLoadPeriodicity.Location = new System.Drawing.Point(13, 13);
            this.cmdLoadPeriodicity.Name = "cmdLoadPeriodicity";
            this.cmdLoadPeriodicity.Size = new System.Drawing.Size(139, 23);
            this.cmdLoadPeriodicity.TabIndex = 0;
            this.cmdLoadPeriodicity.Text = "Load Periodicity";
            this.cmdLoadPeriodicity.UseVisualStyleBackColor = true;
            this.cmdLoadPeriodicity.Click += new System.EventHandler(this.cmdLoadPeriodicity_Click);
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.SystemColors.Info;
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(14, 68);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(707, 358);
            this.txtLog.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Log";
            // 
            // frmLoadPeriodicity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 454);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.cmdLoadPeriodicity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoadPeriodicity";
            this.Text = "Load Periodicity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
