using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Messaging;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// DP Gateway > DP Update Transaction: list open DP transactions, complete them (HDFC's DP host on
    /// the bank stand-in, the manager's queue), ignore them, roll back releases.
    /// </summary>
    [Collection("Hosts")]
    public class DPUpdateTransactionTests
    {
        private static readonly string OdinConnection = new SqlConnectionStringBuilder(GenericConfigManager.DPGATEWAY_CONN_STRING) { InitialCatalog = "OdinManager", UserID = "odin", Password = "odin" }.ConnectionString;

        [Fact]
        public void ViewListsOpenTransactionsOfTheTypeAndUserAndSelectAllTicksThem()
        {
            AddTransaction("9101", "H", "DPLIST1", "HDFC", "INE002A01018", 11, 1);
            AddTransaction("9102", "H", "DPLIST1", "HDFC", "INE009A01021", 12, 0);
            AddTransaction("9103", "R", "DPLIST1", "HDFC", "INE009A01021", 13, null);
            AddTransaction("9104", "H", "DPLIST1", "HDFC", "INE040A01034", 14, 1);
            Exec(GenericConfigManager.DPGATEWAY_CONN_STRING, "UPDATE tbl_DPTransaction SET sResponseStatus = 'I' WHERE sDPTxnRefNo = '9104'");
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                Assert.Equal("-", FormDriver.Get<ComboBox>(frmScreen, "cmbBank").SelectedValue);

                View(frmScreen, "HOLD", "DPLIST1");
                Assert.Equal(new[] { "9101 FAILED 11", "9102 INCOMPLETE 12" }, Rows(frmScreen).Select(r => r["TxnRefNo"] + " " + r["Status"] + " " + r["Qty"]));
                Assert.Equal("IN30154910000001", Rows(frmScreen)[0]["DPBeneficiaryId"]);
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnCompleteTrans").Enabled);

                FormDriver.Get<CheckBox>(frmScreen, "chkAllUsers").Checked = true;
                Assert.All(frmScreen.dtTransactionLog.Rows.Cast<System.Data.DataRow>(), r => Assert.True((bool)r["Select"]));

                View(frmScreen, "RELEASE", "DPLIST1");
                Assert.Equal(new[] { "9103 FAILED" }, Rows(frmScreen).Select(r => r["TxnRefNo"] + " " + r["Status"]));
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnRollbackTrans").Visible);

                View(frmScreen, "HOLD", "NOSUCHUSER");
                Assert.Equal("No records found", objBoxes.Last);
                Assert.False(FormDriver.Get<Button>(frmScreen, "btnCompleteTrans").Enabled);

                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                FormDriver.Get<TextBox>(frmScreen, "txtUserId").Text = "DPLIST1";
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal(2, Rows(frmScreen).Count);
                FormDriver.Get<DateTimePicker>(frmScreen, "dpFromDate").Value = DateTime.Now.AddDays(-2);
                FormDriver.Get<DateTimePicker>(frmScreen, "dpUptoDate").Value = DateTime.Now.AddDays(-1);
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Empty(Rows(frmScreen));

                FormDriver.Get<DateTimePicker>(frmScreen, "dpFromDate").Value = DateTime.Now.AddDays(1);
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("From Date should not be greater than Current Date", objBoxes.Last);
                objMain.Close();
            }
        }

        [Fact]
        public void CompleteResendsFailedHdfcHoldsToTheDPAndSendsEveryDoneHoldToTheManager()
        {
            MapClient("DPHOLD2", "IN301549", 20000002);
            MapClient("DPHOLD2B", "IN301549", 2000002); // a 7-digit account: the DP refuses the client key
            AddTransaction("9201", "H", "DPHOLD2", "HDFC", "INE002A01018", 10, 1, "20000002");
            AddTransaction("9202", "H", "DPHOLD2", "HDFC", "INE009A01021", 20, 0, "20000002");
            AddTransaction("9203", "H", "DPHOLD2", "SIB", "INE040A01034", 30, 1, "20000002");
            AddTransaction("9204", "H", "DPHOLD2B", "HDFC", "INE062A01020", 40, 1, "2000002");
            PGTransactions.PurgeQueue();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                View(frmScreen, "HOLD", "");
                Tick(frmScreen, "9201", "9202", "9203", "9204");
                FormDriver.Call(frmScreen, "btnCompleteTrans_Click");
                Assert.Contains("Transaction completed Successfully", objBoxes.Texts);
                Assert.Equal(new[] { "9204" }, Rows(frmScreen).Select(r => r["TxnRefNo"]).Where(s => s.StartsWith("92")));
                objMain.Close();
            }

            Dictionary<string, byte[]> dicMessages = ReadManagerQueue(3);
            AssertAllocation(dicMessages["INE002A01018"], 9201, "DPHOLD2", "IN301549", 10);
            AssertAllocation(dicMessages["INE009A01021"], 9202, "DPHOLD2", "20000002", 20);
            AssertAllocation(dicMessages["INE040A01034"], 9203, "DPHOLD2", "20000002", 30);
            // stp_GetManagerDealerID, which each message ran, is only its SELECT: run again, it doesn't
            // fail on the settings rows WebAdmin.sql adds after it (ExecuteNonQuery reads every result,
            // where Exec's ExecuteScalar stops at the first).
            using (SqlConnection conWebAdmin = new SqlConnection(GenericConfigManager.WEBADMIN_CONN_STRING))
            {
                conWebAdmin.Open();
                new SqlCommand("EXEC stp_GetManagerDealerID '127.0.0.1'", conWebAdmin).ExecuteNonQuery();
            }

            string strDP = GenericConfigManager.DPGATEWAY_CONN_STRING;
            Assert.Equal("1 0 HDFCDP9201 HOLD RESPONSE SUCCESS 0", Db.Scalar(strDP, "SELECT sMessageType + ' ' + CONVERT(VARCHAR(5), nResponseCode) + ' ' + sBankRefNo + ' ' + sResponseMsg + ' ' + sRespCode FROM tbl_DPBankResponse WHERE sDPTxnRefNo = '9201'"));
            Assert.Equal("3 0 0", Db.Scalar(strDP, "SELECT sMessageType + ' ' + CONVERT(VARCHAR(5), nResponseCode) + ' ' + sBankRefNo FROM tbl_DPBankResponse WHERE sDPTxnRefNo = '9203'"));
            Assert.Equal(0, Number("SELECT COUNT(*) FROM tbl_DPBankResponse WHERE sDPTxnRefNo IN ('9202', '9204')"));
            Assert.Equal(10, Number("SELECT nQuantity FROM tbl_DPHoldingView WHERE sUserId = 'DPHOLD2' AND sISINNo = 'INE002A01018'"));
            Assert.Equal(30, Number("SELECT nQuantity FROM tbl_DPHoldingView WHERE sUserId = 'DPHOLD2' AND sISINNo = 'INE040A01034'"));
            Assert.Equal(2, Number("SELECT COUNT(*) FROM tbl_DPTransactionUpdateLog WHERE sUserId = 'DPHOLD2' AND sErrorMsg = 'Transaction updated successfully' AND cStatus = 'S' AND cTransType = 'H'"));
        }

        [Fact]
        public void CompleteReleasesFailedReleasesFromTheHoldingsAndLogsUnmappedClients()
        {
            MapClient("DPREL3", "IN301549", 30000003);
            AddTransaction("9301", "R", "DPREL3", "HDFC", "INE467B01029", 5, 1, "30000003");
            AddTransaction("9302", "R", "DPREL3X", "HDFC", "INE467B01029", 6, 1, "30000099");
            AddTransaction("9303", "R", "DPREL3", "SBI", "INE002A01018", 9, 1, "30000003");
            string strDP = GenericConfigManager.DPGATEWAY_CONN_STRING;
            Exec(strDP, "EXEC stp_UpdateHoldingView 'DPREL3', 'GRP1', 'HDFC', '30000003', 'IN301549', 'INE467B01029', 50");
            Exec(strDP, "EXEC stp_UpdateHoldingView 'DPREL3', 'GRP1', 'SBI', '30000003', 'IN301549', 'INE002A01018', 100");
            PGTransactions.PurgeQueue();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                View(frmScreen, "RELEASE", "");
                Tick(frmScreen, "9301", "9302", "9303");
                FormDriver.Call(frmScreen, "btnCompleteTrans_Click");
                Assert.Contains("Transaction completed Successfully", objBoxes.Texts);
                objMain.Close();
            }

            // The DP's answer to the HDFC release is passed on to the manager.
            AssertAllocation(ReadManagerQueue(1)["INE467B01029"], 9301, "DPREL3", "IN301549", -5);
            Assert.Equal(45, Number("SELECT nQuantity FROM tbl_DPHoldingView WHERE sUserId = 'DPREL3' AND sISINNo = 'INE467B01029'"));
            Assert.Equal(91, Number("SELECT nQuantity FROM tbl_DPHoldingView WHERE sUserId = 'DPREL3' AND sISINNo = 'INE002A01018'"));
            Assert.Equal("2 0 RELEASE RESPONSE SUCCESS", Db.Scalar(strDP, "SELECT sMessageType + ' ' + CONVERT(VARCHAR(5), nResponseCode) + ' ' + sResponseMsg FROM tbl_DPBankResponse WHERE sDPTxnRefNo = '9301'"));
            Assert.Equal("Y N", Db.Scalar(strDP, "SELECT MAX(CASE WHEN sDPTxnRefNo = '9301' THEN sResponseStatus END) + ' ' + MAX(CASE WHEN sDPTxnRefNo = '9302' THEN sResponseStatus END) FROM tbl_DPTransaction"));
            Assert.Equal("Transaction completed successfully S R", LastLog("DPREL3"));
            Assert.Equal("Beneficiary account is not mapped with the Client F R", LastLog("DPREL3X"));
        }

        [Fact]
        public void IgnoreClosesTheTickedTransactions()
        {
            AddTransaction("9401", "H", "DPIGN4", "HDFC", "INE002A01018", 8, 1);
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                View(frmScreen, "HOLD", "DPIGN4");
                FormDriver.Call(frmScreen, "btnIgnoreTrans_Click");
                Assert.Equal("Please select a Transaction to 'Ignore'", objBoxes.Last);

                Tick(frmScreen, "9401");
                FormDriver.Call(frmScreen, "btnIgnoreTrans_Click");
                Assert.Equal(new[] { "Transaction ignored successfully", "No records found" }, objBoxes.Texts.Skip(1));
                objMain.Close();
            }
            Assert.Equal("I", Db.Scalar(GenericConfigManager.DPGATEWAY_CONN_STRING, "SELECT sResponseStatus FROM tbl_DPTransaction WHERE sDPTxnRefNo = '9401'"));
            Assert.Equal("Transaction ignored successfully S H", LastLog("DPIGN4"));
        }

        [Fact]
        public void RollbackSendsTheReleasedSharesBackToTheManager()
        {
            MapClient("DPRB5", "IN301549", 50000005);
            AddTransaction("9501", "R", "DPRB5", "HDFC", "INE154A01025", 7, 1, "50000005");
            AddTransaction("9502", "H", "DPRB5", "HDFC", "INE154A01025", 9, 1, "50000005");
            PGTransactions.PurgeQueue();
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                View(frmScreen, "HOLD", "DPRB5");
                Tick(frmScreen, "9502");
                FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedItem = "RELEASE";
                FormDriver.Call(frmScreen, "btnRollbackTrans_Click");
                Assert.Equal("Rollback only release transaction", objBoxes.Last);

                View(frmScreen, "RELEASE", "DPRB5");
                Tick(frmScreen, "9501");
                FormDriver.Call(frmScreen, "btnRollbackTrans_Click");
                Assert.Equal(new[] { "Transaction rollback successfully", "No records found" }, objBoxes.Texts.Skip(1));
                objMain.Close();
            }
            AssertAllocation(ReadManagerQueue(1)["INE154A01025"], 9501, "DPRB5", "50000005", 7);
            Assert.Equal("Transaction rollback successfully S R", LastLog("DPRB5"));
        }

        [Fact]
        public void RollbackLogsEachRowsOwnFailure()
        {
            AddTransaction("9601", "R", "DPRB6", "HDFC", "INE154A01025", 3, 1, "60000006", "10.0.0.99");
            AddTransaction("9602", "R", "DPRB6X", "HDFC", "INE154A01025", 4, 1, "60000099");
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDPUpdateTransaction frmScreen = FormDriver.Open<frmDPUpdateTransaction>(out objMain, "mnuDPUpdateTransaction_Click");
                View(frmScreen, "RELEASE", "");
                Tick(frmScreen, "9601", "9602");
                FormDriver.Call(frmScreen, "btnRollbackTrans_Click");
                Assert.Equal("Error Occured While Updating Transaction", objBoxes.Last);
                objMain.Close();
            }
            Assert.Equal("Error occured while connecting to database F R", LastLog("DPRB6"));
            Assert.Equal("Beneficiary account is not mapped with the Client F R", LastLog("DPRB6X"));
        }

        private static void View(frmDPUpdateTransaction frmScreen, string strType, string strUserId)
        {
            FormDriver.Get<RadioButton>(frmScreen, "rdbtnAll").Checked = true;
            FormDriver.Get<ComboBox>(frmScreen, "cmbTransType").SelectedItem = strType;
            FormDriver.Get<TextBox>(frmScreen, "txtUserId").Text = strUserId;
            FormDriver.Call(frmScreen, "btnView_Click");
        }

        private static List<Dictionary<string, string>> Rows(frmDPUpdateTransaction frmScreen)
        {
            return FormDriver.Get<DataGridView>(frmScreen, "dtgrdTransactionLog").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().ToDictionary(c => c.OwningColumn.Name, c => Convert.ToString(c.Value))).ToList();
        }

        private static void Tick(frmDPUpdateTransaction frmScreen, params string[] strTxnRefNos)
        {
            foreach (DataGridViewRow dgvRow in FormDriver.Get<DataGridView>(frmScreen, "dtgrdTransactionLog").Rows)
            {
                if (strTxnRefNos.Contains(Convert.ToString(dgvRow.Cells["TxnRefNo"].Value)))
                {
                    dgvRow.Cells["Select"].Value = true;
                }
            }
        }

        /// <summary>An open DP transaction of GRP1 on the local manager (dealer code DC01, broker BRK1, NSE).</summary>
        private static void AddTransaction(string strTxnRefNo, string strType, string strUserId, string strBank, string strISIN, int iQty,
            int? iResponseCode, string strDPClientId = "10000001", string strManagerId = "127.0.0.1")
        {
            Exec(GenericConfigManager.DPGATEWAY_CONN_STRING, "INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sBrokerId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sScripName, sISINNo, nQuantity, nResponseCode, sDescription) VALUES (@p0, @p1, @p2, 'GRP1', 'DC01', @p3, 'BRK1', 'NSE', @p4, @p5, 'IN301549', 'SCRIP ' + @p6, @p6, @p7, @p8, 'DP answer')",
                strTxnRefNo, strType, strUserId, strManagerId, strBank, strDPClientId, strISIN, iQty, (object)iResponseCode ?? DBNull.Value);
        }

        private static void MapClient(string strUserId, string strDPId, long lAccount)
        {
            Exec(OdinConnection, "INSERT INTO tbl_DPGatewayClients (sClientId, sGroupId, sDPId, nBeneficiaryAccountNumber) VALUES (@p0, 'GRP1', @p1, @p2)", strUserId, strDPId, lAccount);
        }

        private static string LastLog(string strUserId)
        {
            return (string)Db.Scalar(GenericConfigManager.DPGATEWAY_CONN_STRING, "SELECT TOP 1 sErrorMsg + ' ' + cStatus + ' ' + cTransType FROM tbl_DPTransactionUpdateLog WHERE sUserId = @p0 ORDER BY nLogId DESC", strUserId);
        }

        private static int Number(string strSql)
        {
            return Convert.ToInt32(Db.Scalar(GenericConfigManager.DPGATEWAY_CONN_STRING, strSql));
        }

        private static void Exec(string strConnection, string strSql, params object[] objValues)
        {
            Db.Scalar(strConnection, strSql, objValues);
        }

        /// <summary>The next messages on the manager's queue, by the ISIN they carry.</summary>
        private static Dictionary<string, byte[]> ReadManagerQueue(int iCount)
        {
            MessageQueue mqRead = new MessageQueue(PGTransactions.ManagerQueue);
            mqRead.Formatter = new BinaryMessageFormatter();
            Dictionary<string, byte[]> dicMessages = new Dictionary<string, byte[]>();
            for (int i = 0; i < iCount; i++)
            {
                byte[] bytMessage = (byte[])mqRead.Receive(TimeSpan.FromSeconds(10)).Body;
                dicMessages[PGTransactions.Text(bytMessage, 78 + 64, 14)] = bytMessage;
            }
            return dicMessages;
        }

        /// <summary>
        /// The allocation message of clsDPOMSRequest for an integrated 10.0.0.0 manager (structure block
        /// at 78, 2 bytes of indent), new structure: 212 bytes.
        /// </summary>
        private static void AssertAllocation(byte[] bytMessage, int iTxnRefNo, string strUserId, string strBeneficiaryId, int iQty)
        {
            Assert.Equal(212, bytMessage.Length);
            Assert.Equal("127.0.0.1", PGTransactions.Text(bytMessage, 0, 50));
            Assert.Equal(30007, BitConverter.ToInt16(bytMessage, 57));
            Assert.Equal(146, BitConverter.ToInt32(bytMessage, 70));
            Assert.Equal(123, BitConverter.ToInt16(bytMessage, 76));
            Assert.Equal(iTxnRefNo, BitConverter.ToInt32(bytMessage, 78));
            Assert.Equal(13031, BitConverter.ToInt32(bytMessage, 78 + 7));
            Assert.Equal("DEALER1", PGTransactions.Text(bytMessage, 78 + 11, 15));
            Assert.Equal("DC01", PGTransactions.Text(bytMessage, 78 + 26, 6));
            Assert.Equal(strUserId, PGTransactions.Text(bytMessage, 78 + 32, 16));
            Assert.Equal("GRP1", PGTransactions.Text(bytMessage, 78 + 48, 16));
            Assert.Equal(strBeneficiaryId, PGTransactions.Text(bytMessage, 78 + 78, 9));
            Assert.Equal(iQty, BitConverter.ToInt32(bytMessage, 78 + 87));
            Assert.Equal("Y", PGTransactions.Text(bytMessage, 78 + 123, 1));
        }
    }
}
