/*
 * Drives the reconciliation screen end to end. Each test seeds bank requests through
 * PGTransactions, then starts the screen's timer with Reconcile and waits for update log rows. It
 * then checks flags, logs, bank references, queued deposit messages and the pending list.
 * Reconcile must run after seeding and before any check, because it stops the timer once every
 * awaited reference has a log row or two minutes pass. Each test clears the UT rows first and
 * last, and tests that read deposits purge the manager queue first so Deposits sees only messages
 * of that run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// PG Reconciliation against the bank stand-in, whose status services answer by the reference:
    /// one ending in 9 is unknown to the bank (failed), one ending in 8 in process, any other paid.
    /// </summary>
    [Collection("Hosts")]
    public class PGReconciliationTests
    {
        /// <summary>
        /// Starts the reconciliation as the operator does, waits until every given transaction has
        /// its update log row, and stops it.
        /// </summary>
        private static frmPGReconcilation Reconcile(out frmMain objMain, params string[] strRefs)
        {
            // Opens the screen through the main form's menu handler; objMain is handed back so the
            // caller can close the main form when it is done.
            frmPGReconcilation frmScreen = FormDriver.Open<frmPGReconcilation>(out objMain, "mnuPGReconciliation_Click");
            // Before 00:05:30, Request clamps send times to midnight, so a request seeded 10
            // minutes ago is only as old as the clock. Example at 00:03:00: TotalSeconds is 180
            // and the field becomes 160, while UT2101 (sent 00:00:00) is 180 seconds old and
            // UT2106 (sent 00:02:00) only 60.
            if (DateTime.Now.TimeOfDay.TotalSeconds < 330)
            {
                // Just after midnight the transactions seeded 10 minutes ago are sent at midnight:
                // they must be old enough, the one sent a minute ago still not.
                frmScreen.iEligibleTime = (int)DateTime.Now.TimeOfDay.TotalSeconds - 20;
            }
            // Starting must disable the start button; the assertion shows the click took effect
            // before waiting.
            FormDriver.Call(frmScreen, "btnInitReconcilation_Click");
            Assert.False(FormDriver.Get<Button>(frmScreen, "btnInitReconcilation").Enabled);
            // Polls every 250 ms for at most 120 seconds; running out of time does not fail here,
            // the later log assertions do.
            DateTime dtGiveUp = DateTime.Now.AddSeconds(120);
            // Pass only references expected to get a log row, otherwise the loop always runs the
            // full two minutes.
            while (strRefs.Any(r => PGTransactions.Log(r).Count == 0) && DateTime.Now < dtGiveUp)
            {
                Thread.Sleep(250);
            }
            // The tests then expect the start button enabled again and the stop message last in
            // the message list.
            FormDriver.Call(frmScreen, "btnStopReconcilation_Click");
            // Lets queued window messages run before the caller reads the form's controls.
            Application.DoEvents();
            return frmScreen;
        }

        /// <summary>
        /// Lists the references the incomplete-transactions procedure returns when called with six
        /// empty strings and 0; the tests read it as the set still pending after a run.
        /// </summary>
        private static string[] Pending()
        {
            using (var conn = new System.Data.SqlClient.SqlConnection(PGTransactions.Connection("PaymentGateway")))
            using (var adapter = new System.Data.SqlClient.SqlDataAdapter("EXEC stp_GetPGIncompleteTransactions '', '', '', '', '', '', 0", conn))
            {
                System.Data.DataTable dtPending = new System.Data.DataTable();
                adapter.Fill(dtPending);
                return dtPending.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["nTxnRefNo"]).ToArray();
            }
        }

        /// <summary>
        /// Reads the bank reference of the status-0 response; Convert.ToString turns a missing row
        /// or NULL into an empty string, so a failed lookup compares as "".
        /// </summary>
        private static string BankRef(string strRef)
        {
            return Convert.ToString(PGTransactions.Sql("SELECT sBankRefNo FROM tbl_BankResponse WHERE nTxnRefNo = @p0 AND nResponseStatus = 0", strRef));
        }

        [Fact]
        public void TimerReconcilesTodaysPendingTransactions()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                // Clearing and purging first keeps rows and messages of earlier runs from matching
                // the assertions.
                PGTransactions.Clear();
                PGTransactions.PurgeQueue();
                // Amounts are in rupees; 1500.5 reappears as 150050 in the deposit message below.
                PGTransactions.Request("UT2101", "HOLD", "HDFCS2S", 1500.5);
                PGTransactions.Request("UT2102", "FUND TRANSFER", "HDFC", 250);
                // The status-0 response makes UT2102 INCOMPLETE rather than FAILED, so it is
                // credited without asking its bank.
                PGTransactions.Confirmed("UT2102");
                PGTransactions.Request("UT2103", "HOLD", "HDFC", 300);
                PGTransactions.Request("UT2104", "RELEASE", "HDFC", 400);
                PGTransactions.Request("UT2105", "FUND TRANSFER", "HDFC", 500);
                // Changing the product id to 7 after seeding sends UT2105 down the fund allocation
                // path checked below.
                PGTransactions.Sql("UPDATE tbl_BankRequest SET sProductId = '7' WHERE nTxnRefNo = 'UT2105'");
                PGTransactions.Confirmed("UT2105");
                // Sent one minute ago, UT2106 stays under the eligible age and must be left alone.
                PGTransactions.Request("UT2106", "HOLD", "HDFCS2S", 600, dblMinutesAgo: 1);
                PGTransactions.Request("UT2107", "HOLD", "SBI", 700);

                // Waits only on UT2101 to UT2104; UT2106 and UT2107 never get a log row, so
                // waiting on them would use the whole timeout.
                frmPGReconcilation frmScreen = Reconcile(out objMain, "UT2101", "UT2102", "UT2103", "UT2104");

                // A failed transaction is asked of its bank; a confirmed one is credited directly.
                Assert.Equal("FCR7017UT2101", BankRef("UT2101"));
                // Y is the flag every settled transaction is expected to carry; the last test
                // shows N kept on those left pending.
                Assert.Equal("Y", PGTransactions.Flag("UT2101"));
                Assert.Equal(new[] { "S|H|Transaction Updated Successfully" }, PGTransactions.Log("UT2101"));
                Assert.Equal(new[] { "S|FT|Transaction Updated successfully" }, PGTransactions.Log("UT2102"));
                // A bank without a status service: a failed hold is credited, a failed release recorded as done.
                Assert.Equal(new[] { "S|H|Transaction Updated successfully" }, PGTransactions.Log("UT2103"));
                // The bank-less hold gets a response row with description SUCCESS written for it.
                Assert.Equal("SUCCESS", PGTransactions.Sql("SELECT sResponseDescription FROM tbl_BankResponse WHERE nTxnRefNo = 'UT2103'"));
                Assert.Equal(new[] { "S|R|Transaction updated successfuly" }, PGTransactions.Log("UT2104"));
                Assert.Equal("Y", PGTransactions.Flag("UT2104"));
                // IPO funds (product 7) become a fund allocation request instead of a deposit.
                Assert.Equal("Y", PGTransactions.Flag("UT2105"));
                // 500 rupees is stored as 50000 in the allocation request of type 7.
                Assert.Equal(50000m, Convert.ToDecimal(PGTransactions.Sql("SELECT nAmount FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo = 'UT2105' AND nTransactionType = 7")));
                // Deposits drains the queue, so it is read once. Only the three credited
                // transactions produce a deposit, at 100 per rupee (250 becomes 25000, 300 becomes
                // 30000); the release and the fund allocation add none.
                Assert.Equal(new[] { "CLIENT1|GRP1|150050|UT2101|Y", "CLIENT1|GRP1|25000|UT2102|Y", "CLIENT1|GRP1|30000|UT2103|Y" }, PGTransactions.Deposits().OrderBy(d => d));
                // Too recent, or of a bank not reconciled: left alone.
                Assert.Empty(PGTransactions.Log("UT2106"));
                Assert.Empty(PGTransactions.Log("UT2107"));
                // Assert.Subset takes the superset first: both untouched references must still be
                // in the pending list, whatever other rows it holds.
                Assert.Subset(new HashSet<string>(Pending()), new HashSet<string> { "UT2106", "UT2107" });

                // Notices go to one text file per day, named yyyyMMdd.txt, in the configured log
                // folder.
                string strNotices = File.ReadAllText(Path.Combine(PGConfigManager.PG_PGLog, DateTime.Now.ToString("yyyyMMdd") + ".txt"));
                Assert.Contains("Rs. 1500.50 has been transferred from account 50100001 with HDFCS2S", strNotices);
                Assert.Contains("Txn Ref No : UT2103", strNotices);

                // Collects the message log in display order so its first and last entries can be
                // checked.
                List<string> lstMessages = FormDriver.Get<ListView>(frmScreen, "lvMsgLog").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                Assert.Equal("PG Auto Reconciliation initialized...", lstMessages.First());
                Assert.Contains("Processing Transaction for Bank HDFCS2S..Transaction No:UT2101..UserId:CLIENT1..GroupId:GRP1..Transaction Type:HOLD..Status:FAILED", lstMessages);
                Assert.Equal("PG Auto Reconciliation stopped...", lstMessages.Last());
                // Only lower bounds, since pending transactions outside the UT range may be
                // counted too; the failure text shows the actual total.
                Assert.True(int.Parse(FormDriver.Get<Label>(frmScreen, "lblTotalTransCount").Text) >= 5, "total " + FormDriver.Get<Label>(frmScreen, "lblTotalTransCount").Text);
                Assert.True(int.Parse(FormDriver.Get<Label>(frmScreen, "lblProcessTranCount").Text) >= 4);
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnInitReconcilation").Enabled);
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        /// <summary>
        /// Seeds one request of 1000 per row of the table and expects each to be confirmed by its
        /// bank's status service, credited as 100000, given the listed bank reference and dropped
        /// from the pending list.
        /// </summary>
        [Fact]
        public void EachBankConfirmsAPaymentThatIsThenCredited()
        {
            // bank, type, reference, the bank's reference recorded
            string[][] arrBanks =
            {
                new[] { "ICI", "FUND TRANSFER", "UT2201", "ICIUT2201" },
                new[] { "ATOMPG", "FUND TRANSFER", "UT2202", "ATOMUT2202" },
                new[] { "TechView1", "FUND TRANSFER", "UT2203", "TPSLUT2203" },
                new[] { "CITI", "FUND TRANSFER", "UT2204", "CITIUT2204" },
                new[] { "YES", "FUND TRANSFER", "UT2205", "YESUT2205" },
                new[] { "TMB", "FUND TRANSFER", "UT2206", "TMBUT2206" },
                new[] { "KOTAK", "FUND TRANSFER", "UT2207", "KOTAKUT2207" },
                new[] { "UPIHDFC", "FUND TRANSFER", "UT2210", "UPIREF2210" },
                new[] { "FED", "FUND TRANSFER", "UT2211", "FEDUT2211" },
                new[] { "RAZORPAY", "FUND TRANSFER", "UT2212", "order_UT2212" },
                new[] { "PNBDIRECT", "FUND TRANSFER", "UT2213", "PNB2213" },
                new[] { "PAYTM", "FUND TRANSFER", "UT2214", "PTMUT2214" },
                new[] { "PAYU", "FUND TRANSFER", "UT2215", "PAYUUT2215" },
                new[] { "IOB", "FUND TRANSFER", "UT2216", "IOBUT2216" },
                new[] { "UTI", "FUND TRANSFER", "UT2217", "AXISUT2217" },
                new[] { "HDFCS2S", "HOLD", "UT2220", "FCR7017UT2220" },
            };
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                PGTransactions.Clear();
                PGTransactions.PurgeQueue();
                foreach (string[] arrBank in arrBanks)
                {
                    // For references starting UPIREF or PNB the expected bank reference is already
                    // stored on the request; all others get TRC plus the reference, so the value
                    // checked below must come from the bank's answer.
                    PGTransactions.Request(arrBank[2], arrBank[1], arrBank[0], 1000, strBankRefNo: arrBank[3].StartsWith("UPIREF") || arrBank[3].StartsWith("PNB") ? arrBank[3] : "TRC" + arrBank[2]);
                }
                // A lien released by CBI is recorded as done.
                PGTransactions.Request("UT2221", "RELEASE", "CBIHOLD", 800, strBankRefNo: "INB2221");

                // Waits for every table reference plus the release UT2221.
                Reconcile(out objMain, arrBanks.Select(b => b[2]).Concat(new[] { "UT2221" }).ToArray());

                // Both lists are read once before the loop, since Deposits empties the queue.
                string[] arrPending = Pending();
                List<string> lstDeposits = PGTransactions.Deposits();
                foreach (string[] arrBank in arrBanks)
                {
                    // The log's type code is H for HOLD and FT for every other row of the table.
                    string strType = arrBank[1] == "HOLD" ? "H" : "FT";
                    // Prefixing the bank id to both sides makes a failure name the bank; joining
                    // with ";" shows any extra log rows in one string.
                    Assert.Equal(arrBank[0] + ": S|" + strType + "|Transaction Updated Successfully", arrBank[0] + ": " + string.Join(";", PGTransactions.Log(arrBank[2])));
                    Assert.Equal(arrBank[0] + ": " + arrBank[3], arrBank[0] + ": " + BankRef(arrBank[2]));
                    Assert.Contains("CLIENT1|GRP1|100000|" + arrBank[2] + "|Y", lstDeposits);
                    Assert.DoesNotContain(arrBank[2], arrPending);
                }
                // The release gets one success log row and flag Y, like the bank-less release of
                // the first test.
                Assert.Equal(new[] { "S|R|Transaction updated successfuly" }, PGTransactions.Log("UT2221"));
                Assert.Equal("Y", PGTransactions.Flag("UT2221"));
                objMain.Close();
                PGTransactions.Clear();
            }
        }

        /// <summary>
        /// Per the class summary, references ending 9 and 8 get a failure and an in-process answer.
        /// Each ends with one F log row carrying the bank's message, keeps flag N and stays in the
        /// pending list.
        /// </summary>
        [Fact]
        public void FailedOrPendingAnswersLeaveTheTransactionPending()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                PGTransactions.Clear();
                PGTransactions.Request("UT2309", "FUND TRANSFER", "ICI", 100);
                PGTransactions.Request("UT2308", "FUND TRANSFER", "ICI", 200);
                PGTransactions.Request("UT2319", "FUND TRANSFER", "RAZORPAY", 300);

                Reconcile(out objMain, "UT2309", "UT2308", "UT2319");

                Assert.Equal(new[] { "F|FT|Failure response received from bank" }, PGTransactions.Log("UT2309"));
                Assert.Equal(new[] { "F|FT|Transaction Inprocess" }, PGTransactions.Log("UT2308"));
                Assert.Equal(new[] { "F|FT|The id provided does not exist" }, PGTransactions.Log("UT2319"));
                Assert.Subset(new HashSet<string>(Pending()), new HashSet<string> { "UT2309", "UT2308", "UT2319" });
                Assert.All(new[] { "UT2309", "UT2308", "UT2319" }, r => Assert.Equal("N", PGTransactions.Flag(r)));
                objMain.Close();
                PGTransactions.Clear();
            }
        }
    }
}
