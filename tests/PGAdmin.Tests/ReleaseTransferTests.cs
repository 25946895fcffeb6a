/*
 * Drives the Release Transfer screen through release lines loaded from a temp file. Each line's
 * fourth to sixth fields are the hold, release transfer and release hold amounts. The tests tick
 * rows, call the edit, update, release and hold handlers, and check the screen's table, response
 * label and message texts. Afterwards they read tbl_ReleaseRequest and tbl_ReleaseResponse
 * directly. Only rows with nReleaseRequestId above the highest id taken before the test are
 * counted, which shows what was sent and what came back.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    [Collection("Hosts")]
    public class ReleaseTransferTests
    {
        [Fact]
        public void RowsAreEditedAndReleasedThroughTheBank()
        {
            // Requests written before this test have ids up to this value and are left out of the
            // query below.
            int iLastRequest = LastRequestId();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmReleaseTransfer frmScreen = Load(out objMain,
                    "CLIENT1|GRP1|NSE|1000|400|0|MERCHANT1", "CLIENT1|GRP1|NSE|800|0|300|MERCHANT1", "CLIENT1|GRP1|NSE|600|150|0|MERCHANT1");
                DataTable dtRows = FormDriver.Get<DataTable>(frmScreen, "dtReleaseTransfer");
                Assert.Equal(3, dtRows.Rows.Count);

                Tick(frmScreen, 0);
                // Edit copies the ticked row into dtUpdate, and Update writes 450 back to that row
                // and clears its tick.
                FormDriver.Call(frmScreen, "btnEdit_Click");
                FormDriver.Get<DataTable>(frmScreen, "dtUpdate").Rows[0]["Release Transfer Amount"] = "450";
                FormDriver.Call(frmScreen, "btnUpdate_Click");
                Assert.Equal("450", dtRows.Rows[0]["Release Transfer Amount"]);
                Assert.False((bool)dtRows.Rows[0]["Select"]);

                Tick(frmScreen, 0);
                FormDriver.Call(frmScreen, "btnReleaseTxfr_Click");
                Assert.Equal("Result:  Transaction  completed successfully", FormDriver.Get<Label>(frmScreen, "lblXMLResponse").Text);
                // The released row is removed on success, leaving two rows.
                Assert.Equal(2, dtRows.Rows.Count);
                Tick(frmScreen, 0);
                FormDriver.Call(frmScreen, "btnReleaseHold_Click");
                // Row 0 is now the 800 line. Releasing its hold of 300 removes it, so the 600 line
                // moves to row 0.
                Assert.Equal("600", dtRows.Rows[0]["Hold Amount"]);
                // Release Transfer All sends the last row's 150 without any tick and empties the
                // table.
                FormDriver.Call(frmScreen, "btnReleaseTxfrAll_Click");
                Assert.Equal(0, dtRows.Rows.Count);
                Assert.Empty(objBoxes.Texts);
                objMain.Close();
            }

            // LEFT JOIN keeps a request that has no response, with empty response fields, so a
            // missing response fails the compare rather than hiding the request.
            DataTable dtSent = Query("SELECT q.sTransactionId, q.sDescription, q.nAmount, q.sFromCustId, q.sFromAccNo, q.sToCustId, q.sToAccNo, q.sBankId, q.sExchange, q.nTxnRefNo, "
                + "r.sBankRefNo, r.nResponseCode, r.sResponseMsg, r.sGroupId FROM tbl_ReleaseRequest q LEFT JOIN tbl_ReleaseResponse r ON r.nTxnRefNo = q.nTxnRefNo "
                + "WHERE q.nReleaseRequestId > " + iLastRequest + " ORDER BY q.nReleaseRequestId");
            Assert.Equal(3, dtSent.Rows.Count);
            // Ordered by request id, in the order the requests were sent. Transfers carry 7005 and
            // the hold carries 7003.
            string[] strKinds = { "7005|Release Transfer|450", "7003|Release Hold|300", "7005|Release Transfer|150" };
            for (int i = 0; i < 3; i++)
            {
                DataRow drSent = dtSent.Rows[i];
                Assert.Equal(strKinds[i], drSent["sTransactionId"] + "|" + drSent["sDescription"] + "|" + Convert.ToDouble(drSent["nAmount"]));
                Assert.Equal("CUST0001|50100000001234|BRKCUST01|50100000000001|HDFCS2S|NSE",
                    drSent["sFromCustId"] + "|" + drSent["sFromAccNo"] + "|" + drSent["sToCustId"] + "|" + drSent["sToAccNo"] + "|" + drSent["sBankId"] + "|" + drSent["sExchange"]);
                // The bank reference is "FCR" followed by the transaction id and the reference
                // number. For example, 7005 and 123 give FCR7005123.
                Assert.Equal("FCR" + drSent["sTransactionId"] + drSent["nTxnRefNo"] + "|0|-|GRP1",
                    drSent["sBankRefNo"] + "|" + drSent["nResponseCode"] + "|" + drSent["sResponseMsg"] + "|" + drSent["sGroupId"]);
            }
            // Reference numbers are consecutive across the three sends, so the third is the first
            // plus 2.
            Assert.Equal(Convert.ToInt64(dtSent.Rows[0]["nTxnRefNo"]) + 2, Convert.ToInt64(dtSent.Rows[2]["nTxnRefNo"]));
        }

        [Fact]
        public void SelectionAndAmountChecksShowTheirMessages()
        {
            int iLastRequest = LastRequestId();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                // With no lines the uploaded file is empty, so the release calls below find no
                // ticked row.
                frmReleaseTransfer frmScreen = Load(out objMain);
                DataTable dtRows = FormDriver.Get<DataTable>(frmScreen, "dtReleaseTransfer");
                FormDriver.Call(frmScreen, "btnReleaseTxfr_Click");
                FormDriver.Call(frmScreen, "btnReleaseHold_Click");
                // The first line asks for a transfer of 150 and a hold of 200 against a hold
                // amount of 100. That yields both "greater than Hold Amount" texts.
                Upload(frmScreen, "CLIENT1|GRP1|NSE|100|150|200|MERCHANT1", "CLIENT1|GRP1|NSE|0|0|0|MERCHANT1", "CLIENT1|GRP1|NSE|100|50|0|NOSUCH");
                FormDriver.Call(frmScreen, "btnEdit_Click");
                Assert.Equal(new[] { "Please select a row for Release Transfer", "Please select a row for Release Hold",
                    "Your Release Transfer  Amount should not be greater than Hold Amount", "Your Release Hold  Amount should not be greater than Hold Amount",
                    "Please select a row to edit" }, objBoxes.Texts);
                Assert.Equal("0|0", dtRows.Rows[0]["Release Transfer Amount"] + "|" + dtRows.Rows[0]["Release Hold Amount"]);

                objBoxes.Texts.Clear();
                Tick(frmScreen, 0);
                FormDriver.Call(frmScreen, "btnEdit_Click");
                DataRow drEdit = FormDriver.Get<DataTable>(frmScreen, "dtUpdate").Rows[0];
                drEdit["Release Transfer Amount"] = "120";
                drEdit["Release Hold Amount"] = "130";
                FormDriver.Call(frmScreen, "btnUpdate_Click");
                // Update leaves row 0 at 0|0, so the edited 120 and 130 are not written back.
                Assert.Equal("0|0", dtRows.Rows[0]["Release Transfer Amount"] + "|" + dtRows.Rows[0]["Release Hold Amount"]);

                Tick(frmScreen, 0);
                FormDriver.Call(frmScreen, "btnReleaseTxfr_Click");
                // Tick only sets ticks, so row 0 is cleared first and each call then sees one row.
                dtRows.Rows[0]["Select"] = false;
                Tick(frmScreen, 1);
                FormDriver.Call(frmScreen, "btnReleaseHold_Click");
                dtRows.Rows[1]["Select"] = false;
                Tick(frmScreen, 2);
                FormDriver.Call(frmScreen, "btnReleaseTxfr_Click");
                Assert.Equal(new[] { "Your Release Transfer Amount is not valid", "Your Release Hold Amount is not valid", "Please enter valid Release Amount",
                    "Please enter valid Hold Amount", "Error in Retriving Broker Account Details" }, objBoxes.Texts);
                // Nothing was released, so all three rows remain.
                Assert.Equal(3, dtRows.Rows.Count);

                // A new upload replaces the rows the edit grid points at, so Update goes off.
                Tick(frmScreen, 0);
                FormDriver.Call(frmScreen, "btnEdit_Click");
                Upload(frmScreen, "CLIENT1|GRP1|NSE|900|0|0|MERCHANT1");
                Assert.False(FormDriver.Get<Button>(frmScreen, "btnUpdate").Enabled);
                objMain.Close();
            }
            // None of the refused actions wrote a request row.
            Assert.Equal(iLastRequest, LastRequestId());
        }

        [Fact]
        public void RowTheBankRefusesStaysWithItsMessage()
        {
            // Gives CLIENT2 a customer with an empty account number, which the bank answers with
            // "FROMACCTNO is missing".
            Query("INSERT INTO tbl_CustomerAccountDetails (sClientId, sGroupId, sCustomerId, sAccountNo) VALUES ('CLIENT2', 'GRP1', 'CUST0002', '')");
            int iLastRequest = LastRequestId();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmReleaseTransfer frmScreen = Load(out objMain, "CLIENT1|GRP1|NSE|500|200|0|MERCHANT1", "CLIENT2|GRP1|NSE|500|250|0|MERCHANT1");
                DataTable dtRows = FormDriver.Get<DataTable>(frmScreen, "dtReleaseTransfer");
                Tick(frmScreen, 0, 1);
                FormDriver.Call(frmScreen, "btnReleaseTxfr_Click");
                Assert.Equal("Response Message :FROMACCTNO is missing", FormDriver.Get<Label>(frmScreen, "lblXMLResponse").Text);
                // The accepted CLIENT1 row is removed, while the refused CLIENT2 row stays.
                Assert.Equal(1, dtRows.Rows.Count);
                Assert.Equal("CLIENT2", dtRows.Rows[0]["Client Id"]);
                Assert.Empty(objBoxes.Texts);
                objMain.Close();
            }

            DataTable dtSent = Query("SELECT q.sFromCustId, r.nResponseCode, r.sResponseMsg, r.sBankRefNo FROM tbl_ReleaseRequest q JOIN tbl_ReleaseResponse r ON r.nTxnRefNo = q.nTxnRefNo "
                + "WHERE q.nReleaseRequestId > " + iLastRequest + " ORDER BY q.nReleaseRequestId");
            Assert.Equal(2, dtSent.Rows.Count);
            Assert.Equal("CUST0001|0|-", dtSent.Rows[0]["sFromCustId"] + "|" + dtSent.Rows[0]["nResponseCode"] + "|" + dtSent.Rows[0]["sResponseMsg"]);
            // The refusal is stored with response code 4 and an empty bank reference.
            Assert.Equal("CUST0002|4|FROMACCTNO is missing|", dtSent.Rows[1]["sFromCustId"] + "|" + dtSent.Rows[1]["nResponseCode"] + "|" + dtSent.Rows[1]["sResponseMsg"] + "|" + dtSent.Rows[1]["sBankRefNo"]);
        }

        /// <summary>
        /// Opens S2S > Release Transfer and loads a release file written under a temp folder (what
        /// Browse's open dialog would put into the file box).
        /// </summary>
        private static frmReleaseTransfer Load(out frmMain objMain, params string[] strLines)
        {
            frmReleaseTransfer frmScreen = FormDriver.Open<frmReleaseTransfer>(out objMain, "mnuRelTxfr_Click");
            Upload(frmScreen, strLines);
            return frmScreen;
        }

        private static void Upload(frmReleaseTransfer frmScreen, params string[] strLines)
        {
            // A new folder per call lets the fixed name release.txt be reused without clashing
            // with earlier uploads.
            string strFolder = Path.Combine(Path.GetTempPath(), "pgadmin-release-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, "release.txt");
            File.WriteAllLines(strFile, strLines);
            FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
            FormDriver.Call(frmScreen, "btnUpload_Click");
            // The folder is deleted right after the handler, so the upload has to have read the
            // file within btnUpload_Click.
            Directory.Delete(strFolder, true);
        }

        /// <summary>
        /// Ticks the Select box of the given rows. The current cell moves off the Select column
        /// first (as a click on the row's Client Id does): Mono's DataGrid writes its cached check
        /// state of the current cell back into whatever row sits there when the rows change.
        /// </summary>
        private static void Tick(frmReleaseTransfer frmScreen, params int[] iRows)
        {
            DataGrid dgRows = FormDriver.Get<DataGrid>(frmScreen, "dgGridVeiw");
            dgRows.CurrentCell = new DataGridCell(iRows[0], 2);
            // Rows ticked earlier stay ticked, so callers clear Select themselves when one row
            // must act alone.
            foreach (int iRow in iRows)
            {
                ((DataTable)dgRows.DataSource).Rows[iRow]["Select"] = true;
            }
        }

        private static int LastRequestId()
        {
            // ISNULL makes an empty table read as 0, so every new request id is above it.
            return Convert.ToInt32(Query("SELECT ISNULL(MAX(nReleaseRequestId), 0) AS nLast FROM tbl_ReleaseRequest").Rows[0][0]);
        }

        private static DataTable Query(string strSql)
        {
            // Uses the program's own connection string, so the tests read the same database the
            // screens write.
            return Db.Table(GenericConfigManager.PG_CONN_STRING, strSql);
        }
    }
}
