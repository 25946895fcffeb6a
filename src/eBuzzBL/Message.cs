using System;
using System.Text;
using FT.GenericBL;
using PaymentGateway.PGAdmin;

namespace eBuzzBL
{
    /// <summary>
    /// Client notifications (SMS / e-mail) about fund movements. No SMS or mail gateway is
    /// configured for PGAdmin, so each notification is composed and written to the PG log
    /// (PGConfigManager.PG_PGLog), where it can be picked up or checked.
    /// A notification never throws to the caller: the fund movement it reports has already
    /// been made. The return value says whether the notification was written.
    /// </summary>
    public static class Message
    {
        private const string strFileName = "Message.cs";

        /// <summary>
        /// Funds transferred from the client's bank account to the trading account.
        /// </summary>
        /// <param name="strpClientId">Client (login) id</param>
        /// <param name="strpGroupId">Group id</param>
        /// <param name="strpProductName">Product the funds were added to</param>
        /// <param name="strpAmount">Amount, as the caller formats it</param>
        /// <param name="strpDateTime">Transaction date and time, as the caller formats it</param>
        /// <param name="strpBank">Bank name (or bank id)</param>
        /// <param name="strpFromAccountNo">Account the funds came from</param>
        /// <param name="strpTxnRefNo">Transaction reference no</param>
        /// <param name="strpMode">Transfer mode, e.g. "Online"</param>
        public static bool SendFundTransfer(string strpClientId, string strpGroupId, string strpProductName, string strpAmount, string strpDateTime,
            string strpBank, string strpFromAccountNo, string strpTxnRefNo, string strpMode)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.Append("Fund Transfer : Dear ").Append(Value(strpClientId)).Append(" (Group ").Append(Value(strpGroupId)).Append("), ");
            sbMessage.Append("Rs. ").Append(Value(strpAmount)).Append(" has been transferred");
            sbMessage.Append(" from account ").Append(Value(strpFromAccountNo));
            sbMessage.Append(" with ").Append(Value(strpBank));
            sbMessage.Append(" to product ").Append(Value(strpProductName));
            sbMessage.Append(" on ").Append(Value(strpDateTime));
            sbMessage.Append(" (").Append(Value(strpMode)).Append("). ");
            sbMessage.Append("Txn Ref No : ").Append(Value(strpTxnRefNo));

            return Send("SendFundTransfer", sbMessage.ToString());
        }

        /// <summary>
        /// A fund withdrawal request of the client has been processed (accepted or rejected).
        /// </summary>
        /// <param name="strpClientId">Client (login) id</param>
        /// <param name="strpGroupId">Group id</param>
        /// <param name="strpProductName">Product the funds were withdrawn from</param>
        /// <param name="strpAmount">Amount, as the caller formats it</param>
        /// <param name="strpDateTime">Time the request was processed</param>
        /// <param name="strpStatus">Outcome, e.g. "Accepted"</param>
        /// <param name="strpTxnRefNo">Transaction reference no</param>
        public static bool SendFundWithdraw(string strpClientId, string strpGroupId, string strpProductName, string strpAmount, string strpDateTime,
            string strpStatus, string strpTxnRefNo)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.Append("Fund Withdrawal : Dear ").Append(Value(strpClientId)).Append(" (Group ").Append(Value(strpGroupId)).Append("), ");
            sbMessage.Append("your request to withdraw Rs. ").Append(Value(strpAmount));
            sbMessage.Append(" from product ").Append(Value(strpProductName));
            sbMessage.Append(" has been ").Append(Value(strpStatus));
            sbMessage.Append(" on ").Append(Value(strpDateTime)).Append(". ");
            sbMessage.Append("Txn Ref No : ").Append(Value(strpTxnRefNo));

            return Send("SendFundWithdraw", sbMessage.ToString());
        }

        private static bool Send(string strpMethodName, string strpMessage)
        {
            try
            {
                LogWriter objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
                objLogWriter.WriteLog(strFileName, strpMethodName, strpMessage);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Value(string strpValue)
        {
            return strpValue == null ? string.Empty : strpValue.Trim();
        }
    }
}
