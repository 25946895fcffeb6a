// File Name     : PG_DepositStruct.cs
// Description   : Performs all functions used to check and send data(deposits) to OMS

using System;
using System.Data.OleDb;
using System.Collections;
using MSMQHandler;
using GenericDBManipulation;
using FT.GenericBL;
using FT.iNetNet;
using System.Data;

namespace FT.PG.OMSDepositStruct
{
    // Class with functions to write to Poject log(which is already in use)
    public class DepositLogWriter
    {
        /// <summary>
        /// Opened anew on each WriteLog call and closed before that call returns, so no file handle
        /// stays open between entries.
        /// </summary>
        private System.IO.StreamWriter swLog;        
        private string strLogPath;
        /// <summary>
        /// Creates the folder when it is missing and ensures a trailing backslash, so the daily
        /// file name can be appended directly.
        /// </summary>
        public DepositLogWriter(string strpFolderPath)
        {
            strLogPath = strpFolderPath;

            if (!System.IO.Directory.Exists(strLogPath))
                System.IO.Directory.CreateDirectory(strLogPath);

            //Add "\\" to the last entry of the directory so that log filename will be appended to it
            if (!strLogPath.EndsWith("\\"))
                strLogPath += "\\";
        }

        public void WriteLog(string strpMessage)
        {
            try
            {
                // Appends to a file named by zero-padded year, month and day, so month 3 and day 7
                // become 03 and 07, giving one file per calendar day.
                swLog = new System.IO.StreamWriter(strLogPath + DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") +
                    DateTime.Now.Day.ToString("00") + ".txt", true);

                // Each entry is an HH:mm:ss stamp, the message, then a separator line of 20
                // asterisks; any IO error is swallowed, so logging never stops the caller.
                swLog.WriteLine(DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + " : " + strpMessage);
                swLog.WriteLine(new string('*', 20));
                swLog.Close();
            }
            catch (Exception ex) { }
        }   
    }

    // Struct messagecode
    internal enum PGMessageCode
    {
        /// <summary>
        /// Only this code is named here; GenerateBytes compares the numeric message code against
        /// 13000 and 13015 directly.
        /// </summary>
        PAYMENT_UPDATE = 13000
    }

    // Struct for the message header
    internal struct tagMessageHeader
    {
        public long lTimeStamp;
        public string sAlphaChar;
        public PGMessageCode enumMsgCode;
        public short shortErrorCode;
        public char[] cTimeStamp1;
        public short shortMessageLength;
        public short shortMarketSegmentId;
    }

    // Struct for the deposit
    public struct tagDepositStruct
    {
        /// <summary>
        /// Monetary and periodicity fields are long here, but GenerateBytes narrows most of them to
        /// 32 bits, so values outside the Int32 range throw OverflowException there.
        /// </summary>
        public string DealerId { get; set; }
        public string GroupId { get; set; }
        public long CashCollateral { get; set; }
        public long Periodicity { get; set; }
        public string ManagerId { get; set; }
        public string TransactionId { get; set; }
        public string RequestStatusFlag { get; set; }
        public string ManagerVersion { get; set; }     
        public short OperationCode { get; set; }
        public long CashDeposit { get; set; }
        public long NotionalDeposit { get; set; }
        public long MiscDeposit { get; set; }
        public long ManualCollateral { get; set; }
        public string Reserved { get; set; }
    }

    // Class with methods to check and send deposit message structure to OMS
    public class PGDeposit
    {
        /// <summary>
        /// Holds the most recent deposit: Add fills it for logging, and SendDataToOMS overwrites it
        /// with each stored entry in turn.
        /// </summary>
        private tagDepositStruct depositstruct;
        private tagMessageHeader messageheader;
        /// <summary>
        /// Keyed by Periodicity, so entries are sent in ascending Periodicity order and a second
        /// Add with the same Periodicity throws ArgumentException.
        /// </summary>
        private SortedList slData;
        private string strQueuePath;
        /// <summary>
        /// Decides which byte layout GenerateBytes builds; only 13000 and 13015 produce a buffer.
        /// </summary>
        private short shortMessageCode;
        private DepositLogWriter lwlog;
        OrdrEQueuewriter qwSendData;

        public PGDeposit(string strpQueuePath, short shortpMessageCode)
        {
            messageheader = new tagMessageHeader();
            slData = new SortedList();
            depositstruct = new tagDepositStruct();
            shortMessageCode = shortpMessageCode;
            strQueuePath = strpQueuePath;
            // The queue writer is created once here in binary format and reused for every message
            // this instance sends.
            qwSendData = new OrdrEQueuewriter(strQueuePath, MSMQHandler.MessageFormat.BinaryFormat);
        }
        // Add method (used to transfer data from the client to the service)
        public void Add(tagDepositStruct pdepositstruct)
        {
            depositstruct.DealerId = pdepositstruct.DealerId;
            depositstruct.GroupId = pdepositstruct.GroupId.Trim();
            depositstruct.CashCollateral = pdepositstruct.CashCollateral;
            depositstruct.Periodicity = pdepositstruct.Periodicity;
            depositstruct.ManagerId = pdepositstruct.ManagerId;
            depositstruct.ManagerVersion = pdepositstruct.ManagerVersion;           
            depositstruct.OperationCode = pdepositstruct.OperationCode;
            depositstruct.CashDeposit = pdepositstruct.CashDeposit;
            depositstruct.NotionalDeposit = pdepositstruct.NotionalDeposit;
            depositstruct.MiscDeposit = pdepositstruct.MiscDeposit;
            depositstruct.ManualCollateral = pdepositstruct.ManualCollateral;
            // A null or empty Reserved becomes an empty string before storing, so GenerateBytes
            // can encode it as ASCII without a null argument.
            pdepositstruct.Reserved = string.IsNullOrEmpty(pdepositstruct.Reserved) ? "" : pdepositstruct.Reserved;        
            depositstruct.Reserved = pdepositstruct.Reserved;            

            // The stored value is the parameter itself, a struct copy, so it keeps TransactionId
            // and RequestStatusFlag, which the field copy above does not take.
            slData.Add(pdepositstruct.Periodicity, pdepositstruct);

            if (PGConfigManager.PG_PGLogFlag == "ON")
            {
                //intialise LogWriter object
                lwlog = new DepositLogWriter(PGConfigManager.PG_PGLog);

                // Only the manager id is logged for each added deposit.
                lwlog.WriteLog(depositstruct.ManagerId);
            }
        }

        /// <summary>
        /// Entries are not removed after sending, so a second call sends every stored deposit
        /// again.
        /// </summary>
        public void SendDataToOMS()
        {
            if (PGConfigManager.PG_PGLogFlag == "ON")
            {
                //intialise LogWriter object
                lwlog = new DepositLogWriter(PGConfigManager.PG_PGLog);

                string strMessage = "Data to be written into Queue";

                lwlog.WriteLog(strMessage);
            }        

            // Each stored deposit becomes one queue message, in key order; a failed write is
            // logged and its exception is passed on to the caller.
            for (int i = 0; i < slData.Count; i++)
            {
                depositstruct = (tagDepositStruct)slData.GetByIndex(i);

                WriteToQueue(GenerateBytes(depositstruct));
            }
        }

        /// <summary>
        /// Builds the fixed-size payload for one deposit. Strings are ASCII and numbers come from
        /// BitConverter, so byte order follows the machine, which is little-endian on x86 and x64.
        /// </summary>
        private byte[] GenerateBytes(tagDepositStruct pdepositstruct)
        {
            byte[] b1, b2, b3, b4, b5, b6, b7, b8, b9, b11, bOperationCode, b12, b13, b14, b15;
            // The timestamp is whole seconds elapsed since the epoch built on this line, in local
            // time, truncated by the cast to Int64.
            TimeSpan timespan = DateTime.Now.Subtract(new DateTime(1980, 1, 1));
            Int64 timeStart = (Int64)timespan.TotalSeconds;

            // An empty ManagerVersion means the version must be looked up: the manager's own
            // database settings are read from the admin database, and that database is then asked
            // for its version. A null version does not enter this branch.
            if (pdepositstruct.ManagerVersion == string.Empty)
            {             
                string strQuery = "";
                int iReturn = 0;
                string strtError = string.Empty;

                // Single quotes are doubled so the manager id stays inside the quoted argument.
                strQuery = "Exec stp_ViewOdinManagerSettings '" + pdepositstruct.ManagerId.Trim().Replace("'", "''") + "'";

                DataFetcher df = new DataFetcher(GenericConfigManager.WEBADMIN_CONN_STRING);
                DataTable dtTable = new DataTable();

                dtTable = df.ExecuteTable(strQuery, ref iReturn, ref strtError);

                string strDBName = "", strDBIP = "", strDBLoginId = "", strDBPassword = "", strDecryptPassword = "", strDBConStr = "";

                // If the lookup fails or returns no rows, every connection part stays empty and
                // the connection string is built from empty values; GetManagerVersion then returns
                // its default when that connection fails.
                if ((iReturn == 0) && (dtTable.Rows.Count > 0))
                {
                    strDBIP = dtTable.Rows[0]["sDBIP"].ToString().Trim();
                    strDBName = dtTable.Rows[0]["sDBName"].ToString().Trim();
                    strDBLoginId = dtTable.Rows[0]["sDBLoginId"].ToString().Trim();
                    strDBPassword = dtTable.Rows[0]["sDBPassword"].ToString().Trim();
                }

                df.CloseConnection();

                // The stored password is decrypted before it goes into the connection string.
                strDecryptPassword = CommonMethods.Decrypting(strDBPassword);

                strDBConStr = "Server=" + strDBIP + ";DataBase=" + strDBName + ";Uid=" + strDBLoginId + ";Pwd=" + strDecryptPassword;

                // The looked-up version changes only this local copy of the struct, so the stored
                // entry is looked up again on the next send.
                pdepositstruct.ManagerVersion = GetManagerVersion(strDBConStr);
            }

             b1 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.ManagerId);
             b2 = BitConverter.GetBytes(timeStart);
             b3 = BitConverter.GetBytes(shortMessageCode);
             b4 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.DealerId);
             b5 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.GroupId.Trim());
             b6 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.CashCollateral));
            // Versions listed in MANAGER_VERSION_10XPLUS_LIST get Periodicity as 8 bytes, others
            // as 4; both layouts leave 8 bytes before the next field, so the choice only changes
            // how many of them are filled.
            if (GenericConfigManager.MANAGER_VERSION_10XPLUS_LIST.ContainsKey(pdepositstruct.ManagerVersion))
            { b7 = BitConverter.GetBytes(Convert.ToInt64(pdepositstruct.Periodicity)); }
            else { b7 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.Periodicity)); }
            // TransactionId and RequestStatusFlag must be non-null here, since ASCII GetBytes
            // throws ArgumentNullException on null.
            b8 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.TransactionId);
             b9 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.RequestStatusFlag);
             bOperationCode = BitConverter.GetBytes(pdepositstruct.OperationCode);
             b11 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.CashDeposit));
             b12 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.NotionalDeposit));
             b13 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.MiscDeposit));
             b14 = BitConverter.GetBytes(Convert.ToInt32(pdepositstruct.ManualCollateral));
             b15 = System.Text.Encoding.ASCII.GetBytes(pdepositstruct.Reserved);

            byte[] bapData = null;

            // The 13000 layout is 150 bytes: manager id at 0, timestamp at 50, message code at 57,
            // dealer at 76, group at 92, cash collateral at 108, periodicity at 112, transaction
            // id at 120 and status flag at 140. Unwritten bytes stay zero, which pads short
            // strings.
            if (shortMessageCode.ToString() == "13000")
            {
                bapData = new byte[150];

                Buffer.BlockCopy(b1, 0, bapData, 0, b1.Length);
                Buffer.BlockCopy(b2, 0, bapData, 50, b2.Length);
                Buffer.BlockCopy(b3, 0, bapData, 57, b3.Length);
                Buffer.BlockCopy(b4, 0, bapData, 76, b4.Length);
                Buffer.BlockCopy(b5, 0, bapData, 92, b5.Length);
                Buffer.BlockCopy(b6, 0, bapData, 108, b6.Length);
                Buffer.BlockCopy(b7, 0, bapData, 112, b7.Length);
                Buffer.BlockCopy(b8, 0, bapData, 120, b8.Length);
                Buffer.BlockCopy(b9, 0, bapData, 140, b9.Length);
            }
            else if (shortMessageCode.ToString() == "13015")
            {
                // The 13015 layout is 326 bytes: it adds the operation code at 108, moves cash
                // collateral to 110, places cash, notional, misc deposit and manual collateral at
                // 114 to 126, then periodicity at 130, transaction id at 138, reserved text at 188
                // and status flag at 316.
                bapData = new byte[326];

                Buffer.BlockCopy(b1, 0, bapData, 0, b1.Length);
                Buffer.BlockCopy(b2, 0, bapData, 50, b2.Length);
                Buffer.BlockCopy(b3, 0, bapData, 57, b3.Length);
                Buffer.BlockCopy(b4, 0, bapData, 76, b4.Length);
                Buffer.BlockCopy(b5, 0, bapData, 92, b5.Length);
                Buffer.BlockCopy(bOperationCode, 0, bapData, 108, bOperationCode.Length);
                Buffer.BlockCopy(b6, 0, bapData, 110, b6.Length);
                Buffer.BlockCopy(b11, 0, bapData, 114, b11.Length);
                Buffer.BlockCopy(b12, 0, bapData, 118, b12.Length);
                Buffer.BlockCopy(b13, 0, bapData, 122, b13.Length);
                Buffer.BlockCopy(b14, 0, bapData, 126, b14.Length);
                Buffer.BlockCopy(b7, 0, bapData, 130, b7.Length);
                Buffer.BlockCopy(b8, 0, bapData, 138, b8.Length);
                Buffer.BlockCopy(b15, 0, bapData, 188, b15.Length);
                Buffer.BlockCopy(b9, 0, bapData, 316, b9.Length);
            }          
            // Any other message code returns null, and that null is passed on to WriteToQueue.
            return bapData;

        }

        /// <summary>
        /// Queue errors arrive as QueueWriteException and are logged, then passed back to the
        /// caller.
        /// </summary>
        private void WriteToQueue(byte[] bapData)
        {
            //intialise LogWriter object
            lwlog = new DepositLogWriter(PGConfigManager.PG_PGLog);

            // Write into queue with path strQueuePath
            try
            {
                qwSendData.WriteMessage(bapData);

                if (PGConfigManager.PG_PGLogFlag == "ON")
                {
                    string strMessage = "Data written to Queue successfully";

                    lwlog.WriteLog(strMessage);
                }              
            }
            catch (Exception exc)
            {
                if (PGConfigManager.PG_PGLogFlag == "ON")
                {
                    string strMessage = "Error in writing data to Queue";

                    lwlog.WriteLog(strMessage);
                }
                // Rethrows with the original stack, so SendDataToOMS stops at the first failed
                // message while earlier messages in its loop stay sent.
                throw;
            }       
        }       

        public string GetManagerVersion(string strODINDBConnection)
        {
            string strManagerVersion = "9.1.0.5";

            try
            {              
                string strQueryToGetVersion = "Exec stp_GetUserManagerVersion";
                int iReturn = 0;
                string strtError = "";

                DataFetcher df = new DataFetcher(strODINDBConnection);

                // A null or DBNull scalar converts to an empty string, which is returned as is
                // when the return code is zero.
                strManagerVersion = Convert.ToString(df.ExecuteScalar(strQueryToGetVersion, ref iReturn, ref strtError));

                df.CloseConnection();

                if (iReturn != 0)
                {
                    if (lwlog != null)
                        lwlog.WriteLog(strtError);
                    strManagerVersion = "9.1.0.5";
                }
            }
            catch (Exception exc)
            {
                if (lwlog != null)
                    lwlog.WriteLog(exc.ToString());
                strManagerVersion = "9.1.0.5";
            }

            return strManagerVersion;
        }
    }
}
