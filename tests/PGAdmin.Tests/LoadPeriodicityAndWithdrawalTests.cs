/*
 * Tests three gateway jobs against the shared test databases. The first loads periodicities from
 * every reachable manager into the gateway's per-version tables. The second auto-accepts today's
 * fund-withdrawal requests that are past their product's cut-off. The third records a withdrawal
 * in both the manager's and the gateway's database, or in neither. Each test seeds rows with plain
 * SQL through Query, drives a screen or class, and compares rows as "|"-joined strings. A finally
 * block undoes the seeding so that later tests see the original data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using PaymentGW_Admin;
using RMSComp;
using Xunit;

namespace PGAdmin.Tests
{
    [Collection("Hosts")]
    public class LoadPeriodicityAndWithdrawalTests
    {
        private static readonly string strPGConn = GenericConfigManager.PG_CONN_STRING;
        /// <summary>
        /// Same server as the gateway database, but with the manager's catalogue and its own login;
        /// the tests use it to seed and read the manager's side.
        /// </summary>
        private static readonly string strOdinConn = new SqlConnectionStringBuilder(strPGConn) { InitialCatalog = "OdinManager", UserID = "odin", Password = "odin" }.ConnectionString;

        /// <summary>
        /// Runs SQL text and returns each row's values joined by "|".
        /// </summary>
        private static List<string> Query(string strConn, string strSql)
        {
            // Also used for INSERT, DELETE and EXEC text, which give an empty list.
            // Convert.ToString turns DBNull into "" and keeps the stored decimal scale, so an
            // amount of 12.5 reads as "12.50".
            return Db.Table(strConn, strSql).Rows.Cast<DataRow>().Select(dr => string.Join("|", dr.ItemArray.Select(Convert.ToString))).ToList();
        }

        /// <summary>Clicks Load and waits up to a minute for the worker to log its end.</summary>
        private static void Load(frmLoadPeriodicity frmScreen, TextBox txtLog)
        {
            // DoEvents lets the screen's log updates through while the loop waits. The loop ends
            // on the completion line or after 60 seconds, so a hung load fails the assertions
            // instead of stalling the run.
            FormDriver.Call(frmScreen, "cmdLoadPeriodicity_Click");
            DateTime dtUntil = DateTime.Now.AddSeconds(60);
            while (!txtLog.Text.Contains("Loading of periodicities completed") && DateTime.Now < dtUntil)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void LoadPeriodicityReplacesEachVersionsListFromTheReachableManagers()
        {
            // A second active manager whose database the server refuses, a new segment in the
            // reachable manager's database, and stale gateway rows of its version and of another.
            Query(GenericConfigManager.WEBADMIN_CONN_STRING, "INSERT INTO tbl_OdinManagerSettings (sManagerIP, sVersion, sActive, sDBIP, sDBName, sDBLoginId, sDBPassword) "
                + "VALUES ('127.0.0.2', '10.0.0.0', 'Y', '127.0.0.1', 'NoSuchOdinDb', 'odin', 'enOv6wsZDnI=')");
            // Adds market segment 5 to the manager's database; the first load is expected to turn
            // it into periodicities 64 and 128, for eight rows in all.
            Query(strOdinConn, "INSERT INTO tbl_MarketSegmentPeriodicity VALUES (5, 'MCX', 64, 128)");
            List<string> lstKept = Query(strPGConn, "SELECT 'INSERT INTO tbl_PeriodicityMaster VALUES (' + CONVERT(VARCHAR, nPeriodicityId) + ', ''' + sPeriodicityName + ''', ' + CONVERT(VARCHAR, nMarketSegmentId) + ', ''' + sActive + ''', ''10.0.0.0'')' FROM tbl_PeriodicityMaster WHERE sVersionNumber = '10.0.0.0'");
            List<string> lstKeptMappings = Query(strPGConn, "SELECT 'INSERT INTO tbl_PGMappedPeriodicity VALUES (''' + sProductId + ''', ' + CONVERT(VARCHAR, nPGPeriodicityId) + ', ''' + sActive + ''', ''10.0.0.0'')' FROM tbl_PGMappedPeriodicity WHERE sVersionNumber = '10.0.0.0'");
            // A stale row 999 under the reachable manager's version and under another version; the
            // load must drop only the first.
            Query(strPGConn, "INSERT INTO tbl_PeriodicityMaster VALUES (999, 'Old Daily', 9, '1', '10.0.0.0') INSERT INTO tbl_PeriodicityMaster VALUES (999, 'Old Daily', 9, '1', '9.1.0.5')");
            frmMain objMain = null;
            // The first question is answered No and the second Yes, so the bare click below does
            // nothing and the click inside Load goes ahead.
            using (MessageBoxes objBoxes = new MessageBoxes(DialogResult.No, DialogResult.Yes))
            {
                try
                {
                    frmLoadPeriodicity frmScreen = FormDriver.Open<frmLoadPeriodicity>(out objMain, "mnuLoadPeriodicity_Click");
                    TextBox txtLog = FormDriver.Get<TextBox>(frmScreen, "txtLog");
                    // No to the question: nothing starts.
                    FormDriver.Call(frmScreen, "cmdLoadPeriodicity_Click");
                    Assert.Equal("", txtLog.Text);
                    Load(frmScreen, txtLog);
                    Assert.StartsWith("Are you sure you want to load periodicities.", objBoxes.Texts[1]);
                    Assert.Contains("User Manager version for 127.0.0.1@|@OdinManager is 10.0.0.0", txtLog.Text);
                    // The refused manager reports no version, gets its message and is left out.
                    Assert.DoesNotContain("NoSuchOdinDb is", txtLog.Text);
                    Assert.Contains("Cannot connect to 127.0.0.1@|@NoSuchOdinDb :: ", txtLog.Text);
                    // Six periodicities already in the manager's database plus the two of segment
                    // 5 make eight.
                    Assert.Contains("8 Periodicities copied for 10.0.0.0", txtLog.Text);
                    Assert.True(FormDriver.Get<Button>(frmScreen, "cmdLoadPeriodicity").Enabled);
                    Assert.Equal(new[] { "1|NSE Cash Daily|1|1", "2|NSE Cash Expiry|1|1", "4|NSE F&O Daily|2|1", "8|NSE F&O Expiry|2|1",
                        "16|BSE Cash Daily|3|1", "32|BSE Cash Expiry|3|1", "64|MCX Daily|5|1", "128|MCX Expiry|5|1" },
                        Query(strPGConn, "SELECT nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive FROM tbl_PeriodicityMaster WHERE sVersionNumber = '10.0.0.0' ORDER BY nPeriodicityId"));
                    // The other version's stale row survives, because the load replaces only
                    // versions it read from a manager.
                    Assert.Equal(new[] { "999" }, Query(strPGConn, "SELECT nPeriodicityId FROM tbl_PeriodicityMaster WHERE sVersionNumber = '9.1.0.5'"));
                    // Product 1's segment (1) maps it to that segment's new periodicities; its old one is gone.
                    Assert.Equal(new[] { "1", "2" }, Query(strPGConn, "SELECT nPGPeriodicityId FROM tbl_PGMappedPeriodicity WHERE sProductId = '1' AND sVersionNumber = '10.0.0.0' ORDER BY nPGPeriodicityId"));

                    // A second load on the same screen reads the settings and the manager's list again.
                    Query(strOdinConn, "DELETE FROM tbl_MarketSegmentPeriodicity WHERE nMarketSegmentId = 5");
                    // Cleared so that the wait in Load matches only this run's completion line.
                    txtLog.Text = "";
                    Load(frmScreen, txtLog);
                    Assert.DoesNotContain("ignored", txtLog.Text);
                    // Segment 5 was deleted from the manager, so the reload leaves 6 rows, which
                    // shows it reads the manager's list afresh.
                    Assert.Equal(6, Query(strPGConn, "SELECT nPeriodicityId FROM tbl_PeriodicityMaster WHERE sVersionNumber = '10.0.0.0'").Count);
                }
                finally
                {
                    if (objMain != null)
                    {
                        objMain.Close();
                    }
                    Query(GenericConfigManager.WEBADMIN_CONN_STRING, "DELETE FROM tbl_OdinManagerSettings WHERE sManagerIP = '127.0.0.2'");
                    Query(strOdinConn, "DELETE FROM tbl_MarketSegmentPeriodicity WHERE nMarketSegmentId = 5");
                    Query(strPGConn, "DELETE FROM tbl_PeriodicityMaster WHERE nMarketSegmentId IN (5, 9) OR sVersionNumber = '10.0.0.0' "
                        + "DELETE FROM tbl_PGMappedPeriodicity WHERE sVersionNumber = '10.0.0.0' " + string.Join(" ", lstKept.Concat(lstKeptMappings)));
                }
            }
        }

        [Fact]
        public void AutoAcceptanceAcceptsTodaysRequestsPastTheirProductsCutOffAndNotifiesTheClient()
        {
            // The cut-offs below are 00:00 and 23:59: wait out those two minutes of the day.
            while (DateTime.Now.ToString("HH:mm") == "23:59" || DateTime.Now.ToString("HH:mm") == "00:00")
            {
                // Waits until the clock is strictly after the 00:00 cut-off and before the 23:59
                // one, so that FWA1 counts as past its cut-off and FWA2 does not.
                Thread.Sleep(1000);
            }
            // FWA1 is past product 1's cut-off, FWA2 before product 7's, product 9 of FWA3 has none, FWA4 is yesterday's.
            Query(strPGConn, "UPDATE tbl_FundWithdrawConfig SET dtCutOffTime = '1900-01-01 00:00:00' WHERE sProductId = '1' "
                + "UPDATE tbl_FundWithdrawConfig SET dtCutOffTime = '1900-01-01 23:59:00' WHERE sProductId = '7' "
                + "EXEC stp_PGInsertFundWithdrawalRequest 1, 1, 'CLIENT1', 25000, 'FWA1', 'CLIENT1', 'GRP1' "
                + "EXEC stp_PGInsertFundWithdrawalRequest 7, 7, 'CLIENT1', 10000, 'FWA2', 'CLIENT1', 'GRP1' "
                + "EXEC stp_PGInsertFundWithdrawalRequest 9, 9, 'CLIENT1', 10000, 'FWA3', 'CLIENT1', 'GRP1' "
                + "EXEC stp_PGInsertFundWithdrawalRequest 1, 1, 'CLIENT1', 10000, 'FWA4', 'CLIENT1', 'GRP1' "
                + "UPDATE tbl_PGFundWithdrawalRequest SET dRequestDateTime = DATEADD(day, -1, GETDATE()) WHERE sTxnRefNo = 'FWA4'");
            // Today's log is named yyyyMMdd.txt in the gateway log folder; its current length
            // marks where this test's lines begin, or 0 if it does not exist yet.
            string strLogFile = Path.Combine(PGConfigManager.PG_PGLog, DateTime.Now.ToString("yyyyMMdd") + ".txt");
            int iLogStart = File.Exists(strLogFile) ? File.ReadAllText(strLogFile).Length : 0;
            frmMain objMain = null;
            using (new MessageBoxes())
            {
                try
                {
                    frmPGFundWithdrawAutoAcceptance frmScreen = FormDriver.Open<frmPGFundWithdrawAutoAcceptance>(out objMain, "mnuFWAutoAccept_Click");
                    Assert.True(FormDriver.Get<Button>(frmScreen, "btnInitialize").Enabled);
                    // Initialize and Stop add the first two log lines. Then one direct call runs
                    // the tick; (object)null makes it a single argument, so FormDriver.Call does
                    // not substitute (null, EventArgs.Empty).
                    FormDriver.Call(frmScreen, "btnInitialize_Click");
                    FormDriver.Call(frmScreen, "btnStop_Click");
                    // One tick of the timer, on this thread.
                    FormDriver.Call(frmScreen, "BeginAutoFundWithdrawal", (object)null);

                    // FWA1 is accepted and FWA3 is reported for having no cut-off; FWA2 (before
                    // its cut-off) and FWA4 (yesterday's) leave no line.
                    Assert.Equal(new[] { "Fund Withdrawal Auto Acceptance process started", "Fund Withdrawal Auto Acceptance process stopped",
                        "Transaction updated successfully -> User Id - CLIENT1 :: Group Id - GRP1 :: Product Name - Equity :: Txn Ref No - FWA1",
                        "Product Cutoff Time not set - User Id - CLIENT1 :: Group Id - GRP1 :: Product Name -  :: Txn Ref No - FWA3" },
                        FormDriver.Get<ListView>(frmScreen, "lvMsgLog").Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("1", FormDriver.Get<Label>(frmScreen, "lblSuccessTransCount").Text);
                    Assert.Equal("1", FormDriver.Get<Label>(frmScreen, "lblFailureTransCount").Text);
                    // Only FWA1 changes to A; the inserted 25000 and 10000 read back as 250.00 and
                    // 100.00.
                    Assert.Equal(new[] { "FWA1|A|250.00", "FWA2|P|100.00", "FWA3|P|100.00", "FWA4|P|100.00" },
                        Query(strPGConn, "SELECT sTxnRefNo, sStatus, nAmount FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWA%' ORDER BY sTxnRefNo"));
                    // Only text written since iLogStart counts, so earlier runs on the same day
                    // cannot satisfy these checks.
                    string strLog = File.ReadAllText(strLogFile).Substring(iLogStart);
                    Assert.Contains("SendFundWithdraw : Fund Withdrawal : Dear CLIENT1 (Group GRP1), your request to withdraw Rs. 250.00 from product Equity has been Accepted on ", strLog);
                    Assert.Contains("Txn Ref No : FWA1", strLog);
                    Assert.DoesNotContain("Txn Ref No : FWA2", strLog);
                }
                finally
                {
                    if (objMain != null)
                    {
                        objMain.Close();
                    }
                    Query(strPGConn, "DELETE FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWA%'");
                }
            }
        }

        [Fact]
        public void FundWithdrawalRecordsTheRequestInBothDatabasesOrInNeither()
        {
            // FWB2 is already in the manager's database, so its second insert there fails. No queue
            // path: the message to the manager is not part of this.
            Query(strOdinConn, "EXEC stp_PGInsertFundWithdrawalRequest 1, 1, 'CLIENT1', 100, 'FWB2', 'CLIENT1', 'GRP1'");
            clsPGFundAllocation objFund = new clsPGFundAllocation();
            try
            {
                // Each case pairs a reference with the expected return: Y when both inserts
                // succeed, N when the manager's insert fails.
                foreach (string[] strCase in new[] { new[] { "FWB1", "Y" }, new[] { "FWB2", "N" } })
                {
                    Assert.Equal(strCase[1], objFund.FundWithdrawal(strCase[0], "127.0.0.1", strOdinConn, strPGConn, GenericConfigManager.WEBADMIN_CONN_STRING,
                        "CLIENT1", "GRP1", "1", "1", 12.5, "", 4095, "DEALER1"));
                }
                // The gateway holds only FWB1, so the failed FWB2 left no row there.
                Assert.Equal(new[] { "FWB1|12.50" }, Query(strPGConn, "SELECT sTxnRefNo, nAmount FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWB%'"));
                // The manager keeps FWB1 and the seeded FWB2 with its 100 read as 1.00, and no
                // second FWB2 row.
                Assert.Equal(new[] { "FWB1|12.50", "FWB2|1.00" }, Query(strOdinConn, "SELECT sTxnRefNo, nAmount FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWB%' ORDER BY sTxnRefNo"));
            }
            finally
            {
                Query(strPGConn, "DELETE FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWB%'");
                Query(strOdinConn, "DELETE FROM tbl_PGFundWithdrawalRequest WHERE sTxnRefNo LIKE 'FWB%'");
            }
        }
    }
}
