/*
 * Drives the PG report screens from end to end. Each test opens frmMain, reaches one child screen
 * through its menu handler or a shortcut key, and sets controls and calls handlers by name through
 * FormDriver. It then checks the bound grid, the exported file and the message texts collected by
 * objBoxes. Expected rows depend on the fixed sample data, so every date range is built from
 * dtDay, and objMain is closed before the MessageBoxes block ends. Being in the Hosts collection,
 * the class does not run in parallel with other classes in that collection under xUnit.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// The PG views and exports against the sample requests of db/PaymentGateway.sql (4 and 5 March 2024).
    /// </summary>
    [Collection("Hosts")]
    public class PGViewsTests
    {
        /// <summary>
        /// Midnight starting 5 March; a whole-day range runs to dtDay.AddDays(1).AddTicks(-1),
        /// which is 23:59:59.9999999.
        /// </summary>
        private static readonly DateTime dtDay = new DateTime(2024, 3, 5);

        [Fact]
        public void PayInListsFailedPayInsOfTheChosenProductsAndExportsThemAndBankAndClientWiseLiens()
        {
            frmMain objMain;
            // GetTempFileName creates an empty file, so every export here overwrites an existing
            // file.
            string strFile = Path.GetTempFileName();
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPayIn frmScreen = FormDriver.Open<frmPayIn>(out objMain, "mnuPayIn_Click");
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay, dtDay.AddDays(1).AddTicks(-1));
                // Format index 1 gives the pipe-separated export checked below.
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 1;
                FormDriver.Get<CheckBox>(frmScreen, "chKFailure").Checked = true;
                CheckedListBox chkProducts = FormDriver.Get<CheckedListBox>(frmScreen, "chklstExchange");
                // The first entry is unchecked, and then only products 1 and 2 are checked.
                chkProducts.SetItemChecked(0, false);
                foreach (string strProductId in new[] { "1", "2" })
                {
                    // Single picks the one item whose sProductId matches and throws if there are
                    // none or several.
                    chkProducts.SetItemChecked(Enumerable.Range(0, chkProducts.Items.Count).Single(i => (string)((DataRowView)chkProducts.Items[i])["sProductId"] == strProductId), true);
                }
                FormDriver.Call(frmScreen, "btnView_Click");

                DataTable dtGrid = (DataTable)FormDriver.Get<DataGridView>(frmScreen, "gvPayIn").DataSource;
                // Only the failed pay-ins of that day in products 1 and 2 are expected, in
                // reference order.
                Assert.Equal(new[] { "1002", "1006" }, dtGrid.Rows.Cast<DataRow>().Select(r => (string)r["Transaction Ref No"]));
                // The grid shows NA where the export below leaves the client account column empty.
                Assert.Equal("NA", dtGrid.Rows[0]["Client A/C No."]);
                Assert.Equal("Insufficient funds", dtGrid.Rows[0]["Reason"]);
                // The Date column holds a DateTime, compared by value and not as text.
                Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), dtGrid.Rows[0]["Date"]);

                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("File generated successfully", objBoxes.Last);
                // Dates are written dd/MM/yyyy with a 12-hour clock; 1006 has flag -1 and empty
                // bank ref and payment id.
                Assert.Equal(new[] {
                    "USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|RESPONSEFLAG|RESPONSEMESSAGE|DESCRIPTION|TRANSACTIONREFNO|PAYMENTID",
                    "CLIENT2|GRP1|4|2500.00|MERCHANT1|ICI0001002|ICI||05/03/2024 02:30:00 PM|1|Insufficient funds|Pay in|1002|PAY1002",
                    "CLIENT3|GRP2|1|700.00|MERCHANT1||KOTAK|70300000009012|05/03/2024 04:00:00 PM|-1||Pay in|1006|" }, File.ReadAllLines(strFile));

                // Format 4 with bank INGHOLD writes the lien file: a pipe-separated header and
                // then fixed-width data with no separators.
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 4;
                ComboBox cmbBank = FormDriver.Get<ComboBox>(frmScreen, "cmbBankId");
                cmbBank.SelectedValue = "INGHOLD";
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                // The data line is the user id padded to 10 characters, two 17-digit account
                // numbers, the amount zero-padded to 17 characters with two decimals, and two
                // dd/MM/yyyy dates.
                Assert.Equal(new[] {
                    "USER ID|CUSTOMER ACCOUNT NUMBER|BROKER ACCOUNT NUMBER|LIEN AMOUNT|LIEN MARKING DATE|LIEN EXPIRY DATE",
                    "CLIENT2   " + "00060200000005678" + "00060200000000002" + "00000000004000.00" + "05/03/2024" + "30/04/2024" }, File.ReadAllLines(strFile));
                objMain.Close();
            }
            // Deleted after the using block, once the screen no longer writes to it.
            File.Delete(strFile);
        }

        [Fact]
        public void PayInWithoutAdvancedReportsRunsTheFormatChosenBelowTheRemovedBankFormats()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPayIn frmScreen = FormDriver.Open<frmPayIn>(out objMain, "mnuPayIn_Click");
                ComboBox cmbFormat = FormDriver.Get<ComboBox>(frmScreen, "cmbFormat");
                // What Load does when PG_AdvRpt is "0": LD PayIn Details and Consolidated PayIn
                // move up to positions 3 and 4.
                cmbFormat.Items.RemoveAt(4);
                // Index 4 is removed before index 3 so that 3 still points at the intended item;
                // removing 3 first would shift the other one down.
                cmbFormat.Items.RemoveAt(3);
                cmbFormat.SelectedIndex = 3;
                Assert.Equal("LD PayIn Details", cmbFormat.Text);
                // Picking LD PayIn Details enables chkSucc.
                Assert.True(FormDriver.Get<CheckBox>(frmScreen, "chkSucc").Enabled);
                cmbFormat.SelectedIndex = 4;
                // Position 4 maps back to flag 6: Consolidated PayIn sits two places below where
                // it started, because two entries above it were removed.
                Assert.Equal(6, FormDriver.Get<int>(frmScreen, "nOriginalFormatFlag"));
                // No message is shown at any step.
                Assert.Empty(objBoxes.Texts);
                objMain.Close();
            }
        }

        [Fact]
        public void PayOutListsTransferRequestsAndExportsPayoutAndWithdrawals()
        {
            frmMain objMain;
            string strFile = Path.GetTempFileName();
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPayOut frmScreen = FormDriver.Open<frmPayOut>(out objMain, "mnuPayOut_Click");
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 1;
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                // Only 5 March, so the grid holds the single transfer TR0001.
                SetDates(frmScreen, "dpGenerateFrom", "dpGenerateTo", dtDay, dtDay);
                FormDriver.Call(frmScreen, "btnView_Click");
                DataTable dtGrid = (DataTable)FormDriver.Get<DataGrid>(frmScreen, "dtgrdView").DataSource;
                // The grid shows NA for the empty account and splits date and time into two
                // columns.
                Assert.Equal(new object[] { "TR0001", "NA", "CLIENT1", "GRP1", "1200.50", "NSE CASH", "05/03/2024", "10:20:30", "Payout to bank" }, dtGrid.Rows.Cast<DataRow>().Single().ItemArray);

                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 0;
                FormDriver.Get<TextBox>(frmScreen, "txtFileLocation").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerateFile_Click");
                Assert.Equal("File generated successfully", objBoxes.Last);
                // Format 0 also writes TR0002 from 4 March and leaves the account empty.
                Assert.Equal(new[] {
                    "TRANSFER-REFNO|ACCOUNT-ID|CLIENT-ID|GROUP-ID|AMOUNT|EXCHANGE|DATE|NARRATION",
                    "TR0002|ACC77|CLIENT2|GRP1|800.00|NSE FNO|04/03/2024 09:00:00 AM|Margin payout",
                    "TR0001||CLIENT1|GRP1|1200.50|NSE CASH|05/03/2024 10:20:30 AM|Payout to bank" }, File.ReadAllLines(strFile));

                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 2;
                FormDriver.Get<RadioButton>(frmScreen, "rdbtntime").Checked = true;
                // Format 2 with a time range of 11:00 to 12:00 on 5 March yields one withdrawal
                // line and no header.
                SetDates(frmScreen, "dpGenerateFrom", "dpGenerateTo", dtDay.AddHours(11), dtDay.AddHours(12));
                FormDriver.Get<TextBox>(frmScreen, "txtFileLocation").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerateFile_Click");
                Assert.Equal(new[] { "CLIENT1|500.00|NEFT|HDFC" }, File.ReadAllLines(strFile));
                objMain.Close();
            }
            File.Delete(strFile);
        }

        [Fact]
        public void HoldTransferViewWritesBankWiseTotalsToACsvUnderLogs()
        {
            frmMain objMain;
            // The CSV is written under Logs next to the executable.
            string strLogs = Path.Combine(Application.StartupPath, "Logs");
            // Remembered so that the folder is removed at the end only if this test created it.
            bool blnHadLogs = Directory.Exists(strLogs);
            // One second early, so that a file written in the same second as the start still
            // passes the LastWriteTime filter.
            DateTime dtStart = DateTime.Now.AddSeconds(-1);
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmHoldTransferView frmScreen = FormDriver.Open<frmHoldTransferView>(out objMain, "mnuHoldTrnsfrView_Click");
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay.AddDays(-1), dtDay);
                FormDriver.Get<RadioButton>(frmScreen, "rdbBankWise").Checked = true;
                FormDriver.Call(frmScreen, "btnDownload_Click");
                objMain.Close();
            }
            // Single requires exactly one BW-*.csv written since dtStart.
            FileInfo fiCsv = new DirectoryInfo(strLogs).GetFiles("BW-*.csv").Single(f => f.LastWriteTime >= dtStart);
            Assert.Equal(new[] {
                "BankId,BankName,HoldAmount,TransferAmount,Transactions",
                "HDFC,HDFC Bank,3000.00,1500.00,2",
                "INGHOLD,ING Vysya Bank Lien,4000.00,0.00,1" }, File.ReadAllLines(fiCsv.FullName));
            fiCsv.Delete();
            if (!blnHadLogs)
            {
                // Without recursion, Directory.Delete throws if anything else was written there.
                Directory.Delete(strLogs);
            }
        }

        [Fact]
        public void HoldViewOpensOnF7ListsHoldsPerPeriodicityAndExportsThemSegmentWise()
        {
            frmMain objMain;
            string strFile = Path.GetTempFileName();
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmHoldView frmScreen = OpenByKey<frmHoldView>(out objMain, Keys.F7);
                // Viewed with the screen's initial filters; the count label must match the three
                // rows.
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("Total No of Records : 3", FormDriver.Get<Label>(frmScreen, "lblTotalRecordNo").Text);
                DataView dvGrid = (DataView)FormDriver.Get<DataGrid>(frmScreen, "dtgrdView").DataSource;
                // 1003 appears twice, once per exchange periodicity.
                Assert.Equal(new[] { "1003 Normal", "1003 Expiry", "1004 FO Normal" },
                    dvGrid.Cast<DataRowView>().Select(r => r["HoldTxnRefNo"] + " " + r["Exchange Periodicity"]));

                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                // Only 4 March is exported.
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay.AddDays(-1), dtDay.AddDays(-1));
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 1;
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("File generated successfully", objBoxes.Last);
                // The expected timestamp uses the current culture's default DateTime text, so the
                // check follows the machine's culture.
                Assert.Equal(new[] {
                    "DATETIME|CLIENTID|EXCHANGE|GROUPID|HOLDAMOUNT|STATUS|HOLDTXNREFNO",
                    new DateTime(2024, 3, 4, 11, 0, 0) + "|CLIENT1|NSE CASH|GRP1|3000.00|1|1003" }, File.ReadAllLines(strFile));

                // The folder strFile + ".missing" does not exist, so the file can't be created and
                // the error message is shown.
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = Path.Combine(strFile + ".missing", "Hold.txt");
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("Error In Generating File", objBoxes.Last);
                objMain.Close();
            }
            File.Delete(strFile);
        }

        [Fact]
        public void ReleaseViewOpensOnF10ListsReleasedHoldsAndExportsTransfers()
        {
            frmMain objMain;
            string strFile = Path.GetTempFileName();
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmReleaseView frmScreen = OpenByKey<frmReleaseView>(out objMain, Keys.F10);
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 1;
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay, dtDay);
                FormDriver.Call(frmScreen, "btnView_Click");
                DataView dvGrid = (DataView)FormDriver.Get<DataGrid>(frmScreen, "dtgrdView").DataSource;
                // The one release on 5 March has status 0.
                Assert.Equal(new[] { "700000002 600.00 0" }, dvGrid.Cast<DataRowView>().Select(r => r["RelTxfrTxnRefNo"] + " " + r["Amount"] + " " + r["Status"]));

                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 0;
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnAll").Checked = true;
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("File generated successfully", objBoxes.Last);
                // Rdbtnall takes in both days; the rows are in time order, one with status 51 and
                // one with status 0.
                string[] strExpected = {
                    "DATETIME|FROMCUSTID|FROMACCTNO|TOCUSTID|TOACCTNO|AMOUNT|STATUS|RELTXFRREFRENCENO",
                    new DateTime(2024, 3, 4, 16, 45, 0) + "|CUST0002|60200000005678|BRKCUST01|50100000000001|90.00|51|700000003",
                    new DateTime(2024, 3, 5, 12, 0, 0) + "|CUST0001|50100000001234|BRKCUST01|50100000000001|1250.00|0|700000001" };
                Assert.Equal(strExpected, File.ReadAllLines(strFile));

                // A file that can't be written is reported.
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = Path.Combine(strFile + ".missing", "Release.txt");
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("Error In Generating File", objBoxes.Last);

                // So is a failed query, which leaves the file as it was.
                FormDriver.Set(frmScreen, "dfReleaseView", new GenericDBManipulation.DataFetcher("Data Source=127.0.0.1,1;Initial Catalog=PaymentGateway;User ID=pgadmin;Password=pgadmin;Connect Timeout=1"));
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("Error In Generating File", objBoxes.Last);
                // The file still holds the previous export, so it is not truncated before the
                // query succeeds.
                Assert.Equal(strExpected, File.ReadAllLines(strFile));
                objMain.Close();
            }
            File.Delete(strFile);
        }

        [Fact]
        public void UpdateTransactionLogFiltersByPeriodStatusTypeBankAndUser()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGUpdateTransactionLog frmScreen = FormDriver.Open<frmPGUpdateTransactionLog>(out objMain, "mnuPGUpdateTransactionLog_Click");
                // A whole day of 5 March, successes only, transaction type index 1.
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay, dtDay.AddDays(1).AddTicks(-1));
                FormDriver.Get<RadioButton>(frmScreen, "optTarnStatusSuccess").Checked = true;
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedIndex = 1;
                FormDriver.Call(frmScreen, "btnView_Click");
                DataGridView dgLog = FormDriver.Get<DataGridView>(frmScreen, "dtgrdPGUpdateTransactionLog");
                DataRowView drLog = ((DataView)dgLog.DataSource).Cast<DataRowView>().Single();
                // Only the first 11 columns are compared; Bank Ref No is read by name after them.
                Assert.Equal(new object[] { "CLIENT2", "FUND TRANSFER", "1002", "2500.00", "INR", "ICI", "127.0.0.1", "WEB", "MERCHANT1", "Success", "Transaction ignored successfully" },
                    drLog.Row.ItemArray.Take(11));
                Assert.Equal("ICI0001002", drLog["Bank Ref No"]);

                FormDriver.Get<RadioButton>(frmScreen, "rdbtnAll").Checked = true;
                FormDriver.Get<RadioButton>(frmScreen, "optTarnStatusFail").Checked = true;
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedIndex = 0;
                // All dates, failures only, every type, and bank HDFC leave just 1005.
                FormDriver.Get<ComboBox>(frmScreen, "cmbBankId").SelectedValue = "HDFC";
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal(new[] { "1005 RELEASE Failure" }, ((DataView)dgLog.DataSource).Cast<DataRowView>().Select(r => r["Transaction Ref No"] + " " + r["TransType"] + " " + r["Status"]));

                FormDriver.Get<TextBox>(frmScreen, "txtUserId").Text = "CLIENT2";
                // Adding user CLIENT2 excludes 1005, so the grid is rebound to an empty view and
                // the message is shown.
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("No records found", objBoxes.Last);
                Assert.Empty((DataView)dgLog.DataSource);
                objMain.Close();
            }
        }

        [Fact]
        public void FailedTransactionReportListsFailedAndIncompleteRequests()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGFailedTransactionLogs frmScreen = FormDriver.Open<frmPGFailedTransactionLogs>(out objMain, "mnuPGFailedTransReport_Click");
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                // The untouched pickers must not raise the date-order message.
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.DoesNotContain("From Date should not be greater than To Date", objBoxes.Texts);
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay, dtDay);
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedIndex = 1;
                FormDriver.Call(frmScreen, "btnView_Click");
                DataGridView dgFailed = FormDriver.Get<DataGridView>(frmScreen, "dtgrdFailedTransaction");
                Assert.Equal(new[] { "1002 CLIENT2 ICI 2500.00", "1006 CLIENT3 KOTAK 700.00" },
                    ((DataView)dgFailed.DataSource).Cast<DataRowView>().Select(r => r["Transaction Ref no"] + " " + r["User Id"] + " " + r["Bank Id"] + " " + r["Amount"]));
                // From Account No stays in the table but is hidden in this view.
                Assert.False(dgFailed.Columns["From Account No"].Visible);

                FormDriver.Get<RadioButton>(frmScreen, "rdbtnAll").Checked = true;
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedIndex = 2;
                // Type index 2 over all dates finds nothing.
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("No records found", objBoxes.Last);
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedIndex = 3;
                FormDriver.Get<ComboBox>(frmScreen, "cmbBankId").SelectedValue = "HDFC";
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal(new[] { "1005 RELEASE" }, ((DataView)dgFailed.DataSource).Cast<DataRowView>().Select(r => r["Transaction Ref no"] + " " + r["TransType"]));

                // Character 27 is Esc, and it closes the screen, which disposes it.
                FormDriver.Call(frmScreen, "OnKeyPress", new KeyPressEventArgs((char)27));
                Assert.True(frmScreen.IsDisposed);
                objMain.Close();
            }
        }

        [Fact]
        public void DateAndSelectionChecksShowTheirMessagesAndStopTheQuery()
        {
            frmMain objMain;
            // Tomorrow at midnight, always later than the current date.
            DateTime dtTomorrow = DateTime.Now.Date.AddDays(1);
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPayIn frmPayIn = FormDriver.Open<frmPayIn>(out objMain, "mnuPayIn_Click");
                FormDriver.Get<RadioButton>(frmPayIn, "rdbtnByDate").Checked = true;
                // From and To are both tomorrow, yet only the From message appears, because the
                // first failing check stops the view.
                SetDates(frmPayIn, "dpFromDate", "dpUptoDate", dtTomorrow, dtTomorrow);
                FormDriver.Call(frmPayIn, "btnView_Click");
                // To is a day before From.
                SetDates(frmPayIn, "dpFromDate", "dpUptoDate", dtDay, dtDay.AddDays(-1));
                FormDriver.Call(frmPayIn, "btnView_Click");
                // To at 00:01 tomorrow passes the order check but is later than the current date.
                SetDates(frmPayIn, "dpFromDate", "dpUptoDate", dtDay, dtTomorrow.AddMinutes(1));
                FormDriver.Call(frmPayIn, "btnView_Click");
                SetDates(frmPayIn, "dpFromDate", "dpUptoDate", dtDay, dtDay);
                // Format 6 with no bank chosen.
                FormDriver.Get<ComboBox>(frmPayIn, "cmbFormat").SelectedIndex = 6;
                FormDriver.Call(frmPayIn, "btnView_Click");
                FormDriver.Get<ComboBox>(frmPayIn, "cmbFormat").SelectedIndex = 5;
                // Format 5 with no product checked.
                FormDriver.Get<CheckedListBox>(frmPayIn, "chklstExchange").SetItemChecked(0, false);
                FormDriver.Call(frmPayIn, "btnView_Click");
                // Generate with no file name given.
                FormDriver.Call(frmPayIn, "btnGenerate_Click");
                // Each of the six calls adds exactly one message, in this order.
                Assert.Equal(new[] {
                    "From Date should not be greater than Current Date", "From Date should not be greater than To Date",
                    "To Date should not be greater than Current Date", "Please select Bank Id", "Please select Product/Exchange",
                    "Please select the file to save the result" }, objBoxes.Texts);
                // No call got far enough to bind the grid.
                Assert.Null(FormDriver.Get<DataGridView>(frmPayIn, "gvPayIn").DataSource);

                objMain.Close();

                // Pay Out's time range: the inverted range is refused and the grid keeps the last result.
                frmPayOut frmPayOut = FormDriver.Open<frmPayOut>(out objMain, "mnuPayOut_Click");
                FormDriver.Get<ComboBox>(frmPayOut, "cmbFormat").SelectedIndex = 2;
                // Format 2 with the initial filters shows two rows.
                FormDriver.Call(frmPayOut, "btnView_Click");
                DataGrid dgPayOut = FormDriver.Get<DataGrid>(frmPayOut, "dtgrdView");
                object objShown = dgPayOut.DataSource;
                Assert.Equal(2, ((DataTable)objShown).Rows.Count);
                FormDriver.Get<RadioButton>(frmPayOut, "rdbtntime").Checked = true;
                // 12:00 to 11:00 on 5 March is an inverted range.
                SetDates(frmPayOut, "dpGenerateFrom", "dpGenerateTo", dtDay.AddHours(12), dtDay.AddHours(11));
                FormDriver.Call(frmPayOut, "btnView_Click");
                Assert.Equal("From Date should not be greater than To Date", objBoxes.Last);
                // The refused query leaves the previous DataTable bound to the grid, the same
                // instance.
                Assert.Same(objShown, dgPayOut.DataSource);
                objMain.Close();

                frmHoldTransferView frmHoldTransfer = FormDriver.Open<frmHoldTransferView>(out objMain, "mnuHoldTrnsfrView_Click");
                SetDates(frmHoldTransfer, "dpFromDate", "dpUptoDate", dtDay, dtDay.AddDays(-1));
                FormDriver.Call(frmHoldTransfer, "btnDownload_Click");
                // This screen's message spells "date" in lower case.
                Assert.Equal("From date should not be greater than To Date", objBoxes.Last);
                // A year earlier has no rows, so there is nothing to export.
                SetDates(frmHoldTransfer, "dpFromDate", "dpUptoDate", dtDay.AddYears(-1), dtDay.AddYears(-1));
                FormDriver.Call(frmHoldTransfer, "btnDownload_Click");
                Assert.Equal("No record found in datagrid to export to file", objBoxes.Last);
                objMain.Close();
            }
        }

        /// <summary>
        /// Starts the main window and presses a shortcut key on it (the S2S menu is hidden; its items
        /// answer their keys); returns the screen it opened.
        /// </summary>
        private static T OpenByKey<T>(out frmMain objMain, Keys key) where T : Form
        {
            objMain = new frmMain();
            objMain.Show();
            // Builds a WM_KEYDOWN (0x100) message for the key and passes it to ProcessCmdKey
            // directly.
            FormDriver.Call(objMain, "ProcessCmdKey", Message.Create(objMain.Handle, 0x100, (IntPtr)key, IntPtr.Zero), key);
            // Lets the MDI child that was opened finish loading before MdiChildren is read.
            Application.DoEvents();
            // Single requires exactly one open child of type T.
            return objMain.MdiChildren.OfType<T>().Single();
        }

        private static void SetDates(Form frmScreen, string strFrom, string strTo, DateTime dtFrom, DateTime dtTo)
        {
            // Sets the From picker before the To picker.
            FormDriver.Get<DateTimePicker>(frmScreen, strFrom).Value = dtFrom;
            FormDriver.Get<DateTimePicker>(frmScreen, strTo).Value = dtTo;
        }
    }
}
