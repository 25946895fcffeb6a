/*
 * Checks library rules the admin screens depend on, each test building its input by hand and
 * calling one library method directly. The bank-list filter and the reply parser get their inputs
 * from the ToArray and Reply helpers at the bottom. The deposit test also reaches outside the
 * process: a private message queue under a fresh name, which the sender writes to and the test
 * reads back and then deletes.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Messaging;
using FT.iNetNet;
using FT.PG.DataSender;
using FT.PG.OMSDepositStruct;
using FT.PG.SendRequest;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Rules of the shared libraries that the screens rest on.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void BankListKeepsOnlyAllowedBanksAndThePlaceholder()
        {
            // One sBankId column; the rows are the "-" placeholder, three plain bank ids and one
            // id containing a quote.
            DataTable dtBanks = new DataTable();
            dtBanks.Columns.Add("sBankId");
            foreach (string strBank in new string[] { "-", "HDFC", "SBI", "KOTAK", "O'BANK" })
            {
                dtBanks.Rows.Add(strBank);
            }

            DataTable dtFiltered = CommonMethods.FilterPGBankList(dtBanks);

            // Input order is kept, and SBI and O'BANK are dropped.
            Assert.Equal(new[] { "-", "HDFC", "KOTAK" }, ToArray(dtFiltered, "sBankId"));
        }

        [Fact]
        public void StoredPasswordsRoundTripThroughCommonMethodsDecrypting()
        {
            // The stored form must differ from the plain text, and both decryptors must turn it
            // back; an empty string decrypts to empty.
            string strStored = Functions.Encrypting("Odin@123");

            Assert.NotEqual("Odin@123", strStored);
            Assert.Equal("Odin@123", CommonMethods.Decrypting(strStored));
            Assert.Equal("Odin@123", Functions.Decrypting(strStored));
            Assert.Equal("", Functions.Decrypting(""));
        }

        [Fact]
        public void BankRepliesThatAreShortOrNotPaidAreFailures()
        {
            // Replies pair by index with strBanks below, and each is expected to come back with
            // response code 1.
            NameValueCollection[] colReplies = {
                Reply("msg", "0520|05032024120000|MERCHANT1|UT2207|1000.00|Y"),
                Reply("fldMerchRefNbr", "UT2205", "fldTxnAmt", "1000", "fldTxnScAmt", "0", "BankRefNo", "YESUT2205", "Message", "Transaction Successful", "flgSuccess", ""),
                Reply("CititoMall", "0130|x|1|MERCHANT1|UT2204|1000.00|Y:"),
                Reply("TxnRefNo", "UT2206", "AMT", "1000", "STATUS", "F"),
                Reply("TxnRefNo", "UT2206", "AMT", "1000") };
            // TMB appears twice: once with a STATUS field and once with that field missing.
            string[] strBanks = { "KOTAK", "YES", "CITI", "TMB", "TMB" };
            for (int i = 0; i < strBanks.Length; i++)
            {
                BankResponse objResponse = new DataReceiver().FormResponseStruct(colReplies[i], "EPI", strBanks[i], "", "0");
                // The bank id is added to both sides so that a failing assertion names the bank
                // whose reply broke the rule.
                Assert.Equal(strBanks[i] + " 1", strBanks[i] + " " + objResponse.ResponseCode);
            }
        }

        [Fact]
        public void ValidatorsAcceptTheDefaultsOfTheManagerForm()
        {
            // A three-part address and an octet of 256 are refused.
            Assert.True(Functions.IsValidIPAddress("6.0.0.0"));
            Assert.False(Functions.IsValidIPAddress("6.0.0"));
            Assert.False(Functions.IsValidIPAddress("256.0.0.1"));
            // IsInteger accepts a leading minus, which IsNumeric refuses.
            Assert.True(Functions.IsInteger("-10001"));
            Assert.False(Functions.IsNumeric("-10001"));
            Assert.True(Functions.IsAlphabet("Y"));
            Assert.True(Functions.IsValidPort("1433"));
            Assert.False(Functions.IsValidPort("70000"));
            // The underscore is accepted only by the underscore variant.
            Assert.True(Functions.IsAlphanumericWithUnderScore("Odin_DB1"));
            Assert.False(Functions.IsAlphaNumeric("Odin_DB1"));
            // The second argument decides whether the space in "Broker One" is allowed.
            Assert.True(Functions.ContainOnlyAlphaNumeric("Broker One", true, false));
            Assert.False(Functions.ContainOnlyAlphaNumeric("Broker One", false, false));
            // Only symbols passes; a letter or digit among them fails.
            Assert.True(Functions.AllSpecial("*-*"));
            Assert.False(Functions.AllSpecial("A-1"));
        }

        [Fact]
        public void DepositMessageIsWrittenToTheManagerQueueInItsLayout()
        {
            // A Guid suffix gives each run its own queue, so messages left by other runs can't be
            // received here.
            string strQueuePath = @"localhost\private$\pgadmintest" + Guid.NewGuid().ToString("N");

            // 13000 comes back as the Int16 at offset 57 of the message.
            PGDeposit objDeposit = new PGDeposit(strQueuePath, 13000);
            tagDepositStruct objStruct = new tagDepositStruct();
            objStruct.ManagerId = "MGR1";
            objStruct.DealerId = "DEALER1";
            // The padded " GRP1 " is expected back as GRP1 at offset 92.
            objStruct.GroupId = " GRP1 ";
            objStruct.CashCollateral = 150000;
            objStruct.Periodicity = 7;
            objStruct.TransactionId = "TXN0001";
            objStruct.RequestStatusFlag = "Y";
            objStruct.ManagerVersion = "10.0.0.0";
            // Add stores the struct in the sender; SendDataToOMS then posts it, so the read below
            // depends on this order.
            objDeposit.Add(objStruct);
            objDeposit.SendDataToOMS();

            MessageQueue mqRead = new MessageQueue(strQueuePath);
            mqRead.Formatter = new BinaryMessageFormatter();
            // Receive waits up to ten seconds and throws MessageQueueException if nothing arrives.
            byte[] bytMessage = (byte[])mqRead.Receive(TimeSpan.FromSeconds(10)).Body;
            // The record is 150 bytes: text at 0 (50 bytes), 76 and 92 (16 each), 120 (20) and 140
            // (10), with an Int16 at 57, an Int32 at 108 and an Int64 at 112, and 140 + 10 ends it
            // at 150.
            Assert.Equal(150, bytMessage.Length);
            Assert.Equal("MGR1", PGTransactions.Text(bytMessage, 0, 50));
            Assert.Equal(13000, BitConverter.ToInt16(bytMessage, 57));
            Assert.Equal("DEALER1", PGTransactions.Text(bytMessage, 76, 16));
            Assert.Equal("GRP1", PGTransactions.Text(bytMessage, 92, 16));
            Assert.Equal(150000, BitConverter.ToInt32(bytMessage, 108));
            Assert.Equal(7L, BitConverter.ToInt64(bytMessage, 112));
            Assert.Equal("TXN0001", PGTransactions.Text(bytMessage, 120, 20));
            Assert.Equal("Y", PGTransactions.Text(bytMessage, 140, 10));
            MessageQueue.Delete(strQueuePath);
        }

        /// <summary>
        /// Reads alternating key and value arguments and expects an even count.
        /// </summary>
        private static NameValueCollection Reply(params string[] strPairs)
        {
            NameValueCollection colReply = new NameValueCollection();
            for (int i = 0; i < strPairs.Length; i += 2)
            {
                colReply.Add(strPairs[i], strPairs[i + 1]);
            }
            return colReply;
        }

        private static string[] ToArray(DataTable dtTable, string strColumn)
        {
            string[] strValues = new string[dtTable.Rows.Count];
            for (int i = 0; i < strValues.Length; i++)
            {
                // Convert.ToString turns a DBNull cell into an empty string.
                strValues[i] = Convert.ToString(dtTable.Rows[i][strColumn]);
            }
            return strValues;
        }
    }
}
