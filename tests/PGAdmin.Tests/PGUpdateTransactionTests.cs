/*
 * Holds the data helpers and the tests of the PG Update Transaction screen. PGTransactions writes
 * bank request and response rows through Db.Scalar and reads flags, update logs and row counts. It
 * also drains the manager's message queue into readable deposit strings, and both test classes
 * depend on it. Each update test opens the screen through Open, seeds requests, lists them with
 * View, ticks rows with Tick and presses a button by its handler name. It then checks message
 * boxes, database rows and queued messages. Seeding must follow Open, because Open clears the UT
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Text;
using System.Windows.Forms;
using FT.GenericBL;
using OfficeOpenXml;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Pending PG transactions for the tests of PG Update Transaction and PG Reconciliation: seeds
    /// bank requests (references starting "UT", client CLIENT1/GRP1, an ODIN user of the local
    /// manager 127.0.0.1), reads the PaymentGateway and OdinManager rows and the manager's queue.
    /// </summary>
    internal static class PGTransactions
    {
        /// <summary>
        /// Private queue on the local machine; PurgeQueue and Deposits both use it, so tests that
        /// read deposits purge it first.
        /// </summary>
        public const string ManagerQueue = @"localhost\private$\odinwrite";
        /// <summary>
        /// Tables cleared in PaymentGateway by Clear; the last two are also cleared in OdinManager.
        /// </summary>
        private static readonly string[] Tables = { "tbl_BankRequest", "tbl_BankResponse", "tbl_PGTransactionUpdateLog", "tbl_PGFundPeriodicityMapping", "tbl_PGFundAllocationRequest" };

        /// <summary>
        /// Keeps the server and credentials of the configured connection string and replaces only
        /// the database.
        /// </summary>
        public static string Connection(string strDatabase)
        {
            return new SqlConnectionStringBuilder(GenericConfigManager.PG_CONN_STRING) { InitialCatalog = strDatabase }.ConnectionString;
        }

        /// <summary>
        /// Shorthand for SqlIn on the PaymentGateway database.
        /// </summary>
        public static object Sql(string strSql, params object[] objValues)
        {
            return SqlIn("PaymentGateway", strSql, objValues);
        }

        /// <summary>Runs SQL with @p0, @p1, ... bound to the values; returns the first cell.</summary>
        public static object SqlIn(string strDatabase, string strSql, params object[] objValues)
        {
            return Db.Scalar(Connection(strDatabase), strSql, objValues);
        }

        /// <summary>
        /// A request sent minutes ago (but today) and not confirmed (FAILED), for CLIENT1/GRP1, product 1.
        /// </summary>
        public static void Request(string strRef, string strTransType, string strBankId, double dblAmount, string strAccNo = "50100001", double dblMinutesAgo = 10, string strBankRefNo = "")
        {
            // Clamps the send time to today's midnight so a request is never dated yesterday: at
            // 00:04 a request 10 minutes ago is sent at 00:00, one 0 minutes ago at 00:04.
            DateTime dtSent = DateTime.Now.AddMinutes(-dblMinutesAgo) < DateTime.Today ? DateTime.Today : DateTime.Now.AddMinutes(-dblMinutesAgo);
            // The UPI order id becomes "order_" plus the reference, which one reconciliation row
            // expects back as its bank reference; sFlag is not set here.
            Sql("INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sAccCustId, nAmount, sCurrency, " +
                "sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sUPIOrderID, sSubMerchantId, sIOBTokenId) " +
                "VALUES (@p0, @p1, @p2, 'MER1', 'CLIENT1', 'GRP1', @p3, 'CUST1', @p4, 'INR', '1', 'EQUITY', '127.0.0.1', @p5, @p6, @p7, 'SUB1', @p8)",
                strRef, strTransType, strBankId, strAccNo, dblAmount, dtSent, strBankRefNo, "order_" + strRef, "TOKEN" + strRef);
        }

        /// <summary>The bank's confirmation of a request whose funds were not credited yet (INCOMPLETE).</summary>
        public static void Confirmed(string strRef)
        {
            // Status 0 with bank reference B plus the reference; a status-0 response is what
            // BankRef and the checks on INCOMPLETE rows read.
            Sql("INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sBankRefNo) VALUES ('EPI', @p0, 0, 'B' + @p0)", strRef);
        }

        public static void Clear()
        {
            foreach (string strTable in Tables)
            {
                // Only references starting with UT are removed, so other rows in the databases are
                // kept.
                Sql("DELETE FROM " + strTable + " WHERE nTxnRefNo LIKE 'UT%'");
            }
            SqlIn("OdinManager", "DELETE FROM tbl_PGFundPeriodicityMapping WHERE nTxnRefNo LIKE 'UT%'");
            SqlIn("OdinManager", "DELETE FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo LIKE 'UT%'");
        }

        public static string Flag(string strRef)
        {
            return (string)Sql("SELECT sFlag FROM tbl_BankRequest WHERE nTxnRefNo = @p0", strRef);
        }

        /// <summary>The update log of a transaction: "status|type|message" per row.</summary>
        public static List<string> Log(string strRef)
        {
            List<string> lstLog = new List<string>();
            using (SqlConnection conn = new SqlConnection(Connection("PaymentGateway")))
            using (SqlCommand cmd = new SqlCommand("SELECT sStatus, sTransType, sErrorMsg FROM tbl_PGTransactionUpdateLog WHERE nTxnRefNo = @p0 ORDER BY nLogId", conn))
            {
                // The reference is bound as @p0, the same naming SqlIn uses.
                cmd.Parameters.AddWithValue("@p0", strRef);
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Rows come in nLogId order and are joined as status, type and message.
                        lstLog.Add(reader.GetString(0) + "|" + reader.GetString(1) + "|" + reader.GetString(2));
                    }
                }
            }
            return lstLog;
        }

        public static int Count(string strDatabase, string strTable, string strRef)
        {
            // Counts rows with the reference in any table of the chosen database that has an
            // nTxnRefNo column.
            return Convert.ToInt32(SqlIn(strDatabase, "SELECT COUNT(*) FROM " + strTable + " WHERE nTxnRefNo = @p0", strRef));
        }

        /// <summary>
        /// Any exception from the purge is swallowed, so a missing queue simply leaves nothing to
        /// empty.
        /// </summary>
        public static void PurgeQueue()
        {
            // MessageQueue.Exists does not see a queue another process made, so purge and let a
            // missing queue (nothing to empty) throw.
            try
            {
                using (MessageQueue mq = new MessageQueue(ManagerQueue))
                {
                    mq.Purge();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The deposit messages (code 13000, 150 bytes) waiting in the manager's queue, for the
        /// transactions "UT...": "dealer|group|paise|transaction|flag" each.
        /// </summary>
        public static List<string> Deposits()
        {
            List<string> lstDeposits = new List<string>();
            using (MessageQueue mq = new MessageQueue(ManagerQueue))
            {
                // Bodies are read with the binary formatter and cast to byte arrays below.
                mq.Formatter = new BinaryMessageFormatter();
                while (true)
                {
                    byte[] bytBody;
                    try
                    {
                        // Receive removes each message; when none arrives within 2 seconds it
                        // throws and the loop ends, so every call drains the queue and drops the
                        // messages of other references.
                        bytBody = (byte[])mq.Receive(TimeSpan.FromSeconds(2)).Body;
                    }
                    catch (MessageQueueException)
                    {
                        break;
                    }
                    // Reads the fields at fixed offsets in the order of the summary; the amount is
                    // a 32-bit integer in the machine's byte order, so 1500.5 rupees reads as
                    // 150050.
                    string strDeposit = Text(bytBody, 76, 16) + "|" + Text(bytBody, 92, 16) + "|" + BitConverter.ToInt32(bytBody, 108) + "|" + Text(bytBody, 120, 20) + "|" + Text(bytBody, 140, 10);
                    // Only messages whose transaction field starts with UT are kept.
                    if (Text(bytBody, 120, 20).StartsWith("UT"))
                    {
                        lstDeposits.Add(strDeposit);
                    }
                }
            }
            return lstDeposits;
        }

        /// <summary>A fixed-width text field of a manager message, without its NUL padding.</summary>
        public static string Text(byte[] bytBody, int iOffset, int iLength)
        {
            // Decodes ASCII and drops trailing NULs; a value filling the whole width keeps every
            // character.
            return Encoding.ASCII.GetString(bytBody, iOffset, iLength).TrimEnd('\0');
        }
    }

    [Collection("Hosts")]
    public class PGUpdateTransactionTests
    {
        /// <summary>
        /// Clears before opening so the grid shows only rows the test seeds afterwards.
        /// </summary>
        private static frmPGUpdateTransaction Open(out frmMain objMain)
        {
            PGTransactions.Clear();
            return FormDriver.Open<frmPGUpdateTransaction>(out objMain, "mnuPGUpdateTransaction_Click");
        }

        /// <summary>Lists all dates for the type and user, as the operator does with All.</summary>
        private static List<DataGridViewRow> View(frmPGUpdateTransaction frmScreen, string strTransType, string strUserId = "CLIENT1")
        {
            // Sets every filter the way the operator would before pressing View, so earlier filter
            // values do not linger.
            FormDriver.Get<RadioButton>(frmScreen, "rdbtnAll").Checked = true;
            FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedItem = strTransType;
            FormDriver.Get<TextBox>(frmScreen, "txtUserId").Text = strUserId;
            FormDriver.Call(frmScreen, "btnView_Click");
            // Rows of other references in the database are dropped so each test sees only its own.
            return Grid(frmScreen).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["Transaction Ref no"].Value).StartsWith("UT")).ToList();
        }

        private static DataGridView Grid(frmPGUpdateTransaction frmScreen)
        {
            return FormDriver.Get<DataGridView>(frmScreen, "dtgrdFailedTransaction");
        }

        private static void Tick(frmPGUpdateTransaction frmScreen, params string[] strRefs)
        {
            foreach (DataGridViewRow row in Grid(frmScreen).Rows)
            {
                // Sets the first (tick) column true for the listed references and false for all
                // others, so earlier ticks are cleared.
                row.Cells[0].Value = strRefs.Contains(Convert.ToString(row.Cells["Transaction Ref no"].Value));
            }
        }

        [Fact]
        public void ViewListsPendingTransactionsForTheFilters()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                PGTransactions.Request("UT1101", "HOLD", "HDFCS2S", 1500.5);
                // Sent now and confirmed, so it is listed as INCOMPLETE rather than FAILED.
                PGTransactions.Request("UT1102", "HOLD", "HDFC", 200, dblMinutesAgo: 0);
                PGTransactions.Confirmed("UT1102");
                PGTransactions.Request("UT1103", "FUND TRANSFER", "HDFC", 300);
                PGTransactions.Request("UT1104", "HOLD", "HDFC", 400);
                // Flag Y takes UT1104 out of the pending list.
                PGTransactions.Sql("UPDATE tbl_BankRequest SET sFlag = 'Y' WHERE nTxnRefNo = 'UT1104'");

                ComboBox cmbBank = FormDriver.Get<ComboBox>(frmScreen, "cmbBankId");
                Assert.Equal("SELECT BANK", ((DataRowView)cmbBank.Items[0])["sBankName"]);
                // Export stays disabled until a view fills the grid.
                Assert.False(FormDriver.Get<Button>(frmScreen, "btnExport").Enabled);

                List<DataGridViewRow> lstRows = View(frmScreen, "HOLD");
                // Only UT1101 and UT1102 qualify: UT1103 is another type and UT1104 is flagged Y;
                // amounts are shown with two decimals.
                Assert.Equal(new[] { "UT1101|HOLD|1500.50|HDFCS2S|FAILED", "UT1102|HOLD|200.00|HDFC|INCOMPLETE" },
                    lstRows.Select(r => string.Join("|", new[] { "Transaction Ref no", "TransType", "Amount", "BankId", "Status" }.Select(c => r.Cells[c].Value))).OrderBy(s => s));
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnExport").Enabled);
                Assert.True(Grid(frmScreen).Columns["Merchant Id"].Visible);
                Assert.False(Grid(frmScreen).Columns["Group Id"].Visible);

                // Filters by bank through SelectedValue; index 0 is the SELECT BANK row that turns
                // the filter off again.
                cmbBank.SelectedValue = "HDFCS2S";
                Assert.Equal(new[] { "UT1101" }, View(frmScreen, "HOLD").Select(r => r.Cells["Transaction Ref no"].Value));
                cmbBank.SelectedIndex = 0;

                FormDriver.Get<CheckBox>(frmScreen, "chkAllUsers").Checked = true;
                // Checking all users ticks the first cell of every listed row.
                Assert.All(Grid(frmScreen).Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));

                // An unknown user lists nothing, shows a message and disables export again.
                View(frmScreen, "HOLD", "NOSUCHUSER");
                Assert.Equal("No records found", objBoxes.Last);
                Assert.False(FormDriver.Get<Button>(frmScreen, "btnExport").Enabled);

                // Dates: the range is whole days; a wrong range is refused with its message.
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                DateTimePicker dpFrom = FormDriver.Get<DateTimePicker>(frmScreen, "dpFromDate");
                DateTimePicker dpTo = FormDriver.Get<DateTimePicker>(frmScreen, "dpUptoDate");
                FormDriver.Get<TextBox>(frmScreen, "txtUserId").Text = "CLIENT1";
                // With the pickers' initial values the view is not refused for its range.
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.NotEqual("From Date should not be greater than To Date", objBoxes.Last);
                // From yesterday to now includes UT1101 sent today; from three to two days ago
                // finds nothing.
                dpFrom.Value = DateTime.Now.AddDays(-1);
                dpTo.Value = DateTime.Now;
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Contains("UT1101", Grid(frmScreen).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Transaction Ref no"].Value));
                dpFrom.Value = DateTime.Now.AddDays(-3);
                dpTo.Value = DateTime.Now.AddDays(-2);
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("No records found", objBoxes.Last);
                // Three wrong ranges: both days in the future, from after to, and to in the
                // future. Each click adds one message, in that order, read back as the last three
                // texts.
                foreach (DateTime[] dtRange in new[] { new[] { DateTime.Now.AddDays(1), DateTime.Now.AddDays(1) }, new[] { DateTime.Now, DateTime.Now.AddDays(-1) }, new[] { DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1) } })
                {
                    dpFrom.Value = dtRange[0];
                    dpTo.Value = dtRange[1];
                    FormDriver.Call(frmScreen, "btnView_Click");
                }
                Assert.Equal(new[] { "From Date should not be greater than Current Date", "From Date should not be greater than To Date", "To Date should not be greater than Current Date" }, objBoxes.Texts.Skip(objBoxes.Texts.Count - 3));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        [Fact]
        public void CompleteVerifiesWithTheBankAndCreditsTheFunds()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                PGTransactions.PurgeQueue();
                PGTransactions.Request("UT1201", "HOLD", "HDFCS2S", 1500.5);
                View(frmScreen, "HOLD");
                Tick(frmScreen, "UT1201");
                // Completes only the ticked row.
                FormDriver.Call(frmScreen, "btnCompleteTrans_Click");

                Assert.Contains("Transaction completed Successfully", objBoxes.Texts);
                Assert.Equal("Y", PGTransactions.Flag("UT1201"));
                // The bank's answer supplies the reference recorded on the status-0 response.
                Assert.Equal("FCR7017UT1201", PGTransactions.Sql("SELECT sBankRefNo FROM tbl_BankResponse WHERE nTxnRefNo = 'UT1201' AND nResponseStatus = 0"));
                Assert.Equal(new[] { "S|H|Transaction Updated Successfully" }, PGTransactions.Log("UT1201"));
                // 1500.5 rupees is queued as 150050 with flag Y.
                Assert.Equal(new[] { "CLIENT1|GRP1|150050|UT1201|Y" }, PGTransactions.Deposits());
                foreach (string strDatabase in new[] { "PaymentGateway", "OdinManager" })
                {
                    // Both databases get a collateral of 150050 and an allocation of type 1 for
                    // the same amount.
                    Assert.Equal(150050L, Convert.ToInt64(PGTransactions.SqlIn(strDatabase, "SELECT nCashCollateral FROM tbl_PGFundPeriodicityMapping WHERE nTxnRefNo = 'UT1201'")));
                    Assert.Equal(150050m, Convert.ToDecimal(PGTransactions.SqlIn(strDatabase, "SELECT nAmount FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo = 'UT1201' AND nTransactionType = 1")));
                }
                // The grid is refreshed after completion, so the settled row is gone.
                Assert.DoesNotContain("UT1201", Grid(frmScreen).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Transaction Ref no"].Value));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        [Fact]
        public void CompleteLeavesARefusedTransactionPending()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                // Seeded with an empty account number; the bank refuses it below.
                PGTransactions.Request("UT1301", "HOLD", "HDFCS2S", 700, strAccNo: "");
                View(frmScreen, "HOLD");
                // Without a ticked row the screen only prompts for a selection.
                FormDriver.Call(frmScreen, "btnCompleteTrans_Click");
                Assert.Equal("Please select Transaction to Complete", objBoxes.Last);

                Tick(frmScreen, "UT1301");
                FormDriver.Call(frmScreen, "btnCompleteTrans_Click");
                // A refusal keeps flag N, writes one F log row and leaves the row listed.
                Assert.Equal("Error Occured While Updating Transaction", objBoxes.Last);
                Assert.Equal("N", PGTransactions.Flag("UT1301"));
                Assert.Equal(new[] { "F|H|Failure response received from bank" }, PGTransactions.Log("UT1301"));
                Assert.Single(View(frmScreen, "HOLD"));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        [Fact]
        public void IgnoreFlagsTheTickedTransactions()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                PGTransactions.Request("UT1401", "FUND TRANSFER", "HDFC", 250);
                PGTransactions.Request("UT1402", "FUND TRANSFER", "HDFC", 260);
                View(frmScreen, "FUND TRANSFER");
                // Without a ticked row the screen only prompts for a selection.
                FormDriver.Call(frmScreen, "btnIgnoreTrans_Click");
                Assert.Equal("Please select Transaction to Ignore", objBoxes.Last);

                Tick(frmScreen, "UT1401");
                FormDriver.Call(frmScreen, "btnIgnoreTrans_Click");
                Assert.Equal("Transaction Ignored Successfully", objBoxes.Last);
                Assert.Equal("I", PGTransactions.Flag("UT1401"));
                Assert.Equal("N", PGTransactions.Flag("UT1402"));
                Assert.Equal(new[] { "S|FT|Transaction ignored successfully" }, PGTransactions.Log("UT1401"));
                Assert.Equal(new[] { "UT1402" }, View(frmScreen, "FUND TRANSFER").Select(r => r.Cells["Transaction Ref no"].Value));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        [Fact]
        public void RollbackRestoresTheFundsOfAFailedRelease()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                PGTransactions.PurgeQueue();
                PGTransactions.Request("UT1501", "RELEASE", "HDFCS2S", 800);
                PGTransactions.Request("UT1502", "HOLD", "HDFCS2S", 900);
                foreach (string strDatabase in new[] { "PaymentGateway", "OdinManager" })
                {
                    // Seeds an allocation of type 2 for 80000 (800 rupees times 100) in both
                    // databases for the rollback to remove.
                    PGTransactions.SqlIn(strDatabase, "INSERT INTO tbl_PGFundAllocationRequest (nTransactionType, sAccountId, nAmount, nTxnRefNo, sSource, sEnteredBy, sGroupId) VALUES (2, 'CLIENT1', 80000, 'UT1501', 'PG', 'CLIENT1', 'GRP1')");
                }

                // A HOLD row still listed when RELEASE is chosen cannot be rolled back.
                View(frmScreen, "HOLD");
                // The rollback button is hidden while HOLD is chosen.
                Assert.False(FormDriver.Get<Button>(frmScreen, "btnRollBackTrans").Visible);
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedItem = "RELEASE";
                // Choosing RELEASE shows the button without refreshing the grid, so the HOLD row
                // is still there to tick.
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnRollBackTrans").Visible);
                Tick(frmScreen, "UT1502");
                FormDriver.Call(frmScreen, "btnRollBackTrans_Click");
                // The screen refuses to roll back a row that is not a release.
                Assert.Equal("Rollback only release transaction", objBoxes.Last);

                View(frmScreen, "RELEASE");
                Tick(frmScreen, "UT1501");
                FormDriver.Call(frmScreen, "btnRollBackTrans_Click");
                Assert.Equal("Transaction Rollback successfully", objBoxes.Last);
                // The rollback deletes the allocation in both databases, queues 80000 with flag R
                // and logs one success row.
                Assert.Equal(0, PGTransactions.Count("PaymentGateway", "tbl_PGFundAllocationRequest", "UT1501"));
                Assert.Equal(0, PGTransactions.Count("OdinManager", "tbl_PGFundAllocationRequest", "UT1501"));
                Assert.Equal(new[] { "CLIENT1|GRP1|80000|UT1501|R" }, PGTransactions.Deposits());
                Assert.Equal(new[] { "S|R|Transaction rollback successfully" }, PGTransactions.Log("UT1501"));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        [Fact]
        public void ExportWritesTheVisibleColumnsToAWorkbook()
        {
            frmMain objMain;
            // A unique temporary file keeps runs from colliding.
            string strFile = Path.Combine(Path.GetTempPath(), "pgupdate-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (MessageBoxes objBoxes = new MessageBoxes())
            using (Timer tmrSave = new Timer { Interval = 50 })
            {
                frmPGUpdateTransaction frmScreen = Open(out objMain);
                PGTransactions.Request("UT1601", "HOLD", "HDFCS2S", 1500.5);
                View(frmScreen, "HOLD");

                // Answers the save dialog as the operator does: types the file name and saves.
                SaveFileDialog fdSave = FormDriver.Get<SaveFileDialog>(frmScreen, "fdSaveFile");
                // A Windows Forms timer ticks on the UI thread while the modal save dialog runs
                // its message loop inside btnExport_Click. It waits until the dialog form is
                // visible and stops itself so it acts once, then types the file name and presses
                // save.
                tmrSave.Tick += delegate
                {
                    Form frmDialog = FormDriver.Get<Form>(fdSave, "form");
                    if (frmDialog != null && frmDialog.Visible)
                    {
                        tmrSave.Stop();
                        FormDriver.Get<ComboBox>(fdSave, "fileNameComboBox").Text = strFile;
                        FormDriver.Get<Button>(fdSave, "openSaveButton").PerformClick();
                    }
                };
                tmrSave.Start();
                FormDriver.Call(frmScreen, "btnExport_Click");
                // The export returns only after the dialog closes, so the message is already shown
                // here.
                Assert.Equal("File generated successfully", objBoxes.Last);

                DataGridView dgvGrid = Grid(frmScreen);
                // Skips the tick column at index 0 and hidden columns; these are the columns
                // expected in the sheet.
                List<DataGridViewColumn> lstColumns = dgvGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Index > 0 && c.Visible).ToList();
                using (ExcelPackage xlPackage = new ExcelPackage(new FileInfo(strFile)))
                {
                    // Index 1 is the first worksheet of the package.
                    ExcelWorksheet wsSheet = xlPackage.Workbook.Worksheets[1];
                    Assert.Equal("PGUpdateTransaction", wsSheet.Name);
                    Assert.Equal(lstColumns.Select(c => c.HeaderText), Enumerable.Range(1, lstColumns.Count).Select(i => wsSheet.Cells[1, i].Text));
                    // Nothing is written after the last visible column.
                    Assert.Equal("", wsSheet.Cells[1, lstColumns.Count + 1].Text);
                    for (int r = 0; r < dgvGrid.Rows.Count; r++)
                    {
                        // Grid row r is sheet row r + 2, since headers fill row 1.
                        Assert.Equal(lstColumns.Select(c => Convert.ToString(dgvGrid.Rows[r].Cells[c.Index].Value)), Enumerable.Range(1, lstColumns.Count).Select(i => wsSheet.Cells[r + 2, i].Text));
                    }
                    // The third sheet column of the data rows holds the seeded reference.
                    Assert.Contains("UT1601", Enumerable.Range(2, dgvGrid.Rows.Count).Select(r => wsSheet.Cells[r, 3].Text));
                }
                // Deletes the temporary workbook before closing the form and clearing the rows.
                File.Delete(strFile);
                objMain.Close();
                PGTransactions.Clear();
            }
        }
    }
}
