/*
 * Builds and queues fund withdrawal messages, and runs the stored procedures for balances,
 * priority settings, request status and polling. FundWithdrawal opens two SQL connections with one
 * transaction each and writes the same request to both. For product code "1" it also fills the
 * public properties and calls SendDataToOMS, which turns them through GenerateBytes into a
 * fixed-offset binary record and writes it to a queue. GenerateBytes picks the record layout from
 * GetManagerVersion, which reads ManagerId, so ManagerId must be set before either runs. Several
 * query methods share the intRetVal, strQuery and strErrMsg fields, and each call overwrites them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace RMSComp
{  
    public class clsPGFundAllocation
    {
        /// <summary>
        /// Created once in the constructor from the configured log setting; catch blocks and failed
        /// database calls write through it.
        /// </summary>
        private PaymentGateway.PGAdmin.LogWriter objLogWriter;
        /// <summary>
        /// Return code filled by reference by the DataFetcher calls in ProductBalance,
        /// PGPrioritySettings, GetManagerStatus and UniqueRefrenceNo; zero means success, and each
        /// call overwrites the previous value.
        /// </summary>
        private int intRetVal;

        /// <summary>
        /// Read from configuration when the object is created and parsed with Convert.ToInt32 each
        /// time GenerateBytes runs, so a non-numeric setting makes every record build throw, which
        /// SendDataToOMS turns into false.
        /// </summary>
        private string strAllocationMssgCode = FT.GenericBL.PGConfigManager.PG_PGWFAMsgCode;
        /// <summary>
        /// Holds the last query text built by the methods that do not declare their own local
        /// strQuery; strErrMsg likewise receives the fetcher's error text.
        /// </summary>
        private string strQuery = "";
        private string strErrMsg = "";

        public clsPGFundAllocation()
        {
            objLogWriter = new PaymentGateway.PGAdmin.LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
        }

        /// <summary>
        /// Encoded at the start of every record and also used by GetManagerVersion to find the
        /// manager's database; if it is null, GetManagerVersion falls back to its default version
        /// string and GenerateBytes throws while encoding it.
        /// </summary>
        public string ManagerId { get; set; }
        public string DealerId { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        /// DealerCode and ErrMessage are ASCII-encoded like the other string properties, where a
        /// null value throws ArgumentNullException; FundWithdrawal sets both to empty strings,
        /// which encode to zero bytes and leave their record slots zero-filled.
        /// </summary>
        public string DealerCode { get; set; }
        public string ErrMessage { get; set; }
        /// <summary>
        /// Written into the record as a 2-, 4- or 8-byte integer depending on the manager version,
        /// so the value must fit the width that the chosen layout uses.
        /// </summary>
        public long Periodicity { get; set; }
        /// <summary>
        /// FundWithdrawal stores the amount already multiplied by 100 and rounded, e.g. 250.75
        /// becomes 25075; the record carries it as an 8-byte double.
        /// </summary>
        public double Amount { get; set; }
        public double UtilizedAmount { get; set; }
        public string ClientRmsNo { get; set; }
        public string GWRmsNo { get; set; }

        /// <summary>
        /// Serializes the public properties into one of four fixed-size records. Each branch
        /// allocates a new zero-filled buffer and copies each field at a fixed offset, so bytes
        /// between a field's end and the next offset stay zero. The layouts differ in where
        /// DealerId starts and how wide Periodicity is, which shifts every later offset. Strings
        /// are copied at their full encoded length, so each one must fit before the next offset,
        /// and one running past the buffer end makes BlockCopy throw.
        /// </summary>
        private Byte[] GenerateBytes()
        {
            Byte[] byteManagerId;
            Byte[] byteDttMssgDateTime;
            Byte[] byteMessageCode;
            Byte[] byteDealerId;
            Byte[] byteGroupId;
            Byte[] byteDealerCode;
            Byte[] bytePeriodicity;
            Byte[] byteClientRmsNo;
            Byte[] byteGWRmsNo;
            Byte[] byteAmount;
            Byte[] byteUtilizedAmount;
            Byte[] byteErrMessage;

            // Whole seconds elapsed since the fixed base date, measured in local time; the cast
            // drops fractions, and BitConverter yields 8 bytes in the machine's byte order.
            TimeSpan t = DateTime.Now.Subtract(new DateTime(1980, 1, 1));
            Int64 epochTime = (Int64)t.TotalSeconds;

            // These encodings run before the version lookup, so a null string property throws here
            // before any database access; each branch below encodes the values again with its own
            // periodicity width.
            byteManagerId = Encoding.ASCII.GetBytes(ManagerId);
            byteDttMssgDateTime = BitConverter.GetBytes(epochTime);
            byteMessageCode = BitConverter.GetBytes(Convert.ToInt32(strAllocationMssgCode));
            byteDealerId = Encoding.ASCII.GetBytes(DealerId);
            byteGroupId = Encoding.ASCII.GetBytes(GroupId);
            byteDealerCode = Encoding.ASCII.GetBytes(DealerCode);
            byteClientRmsNo = Encoding.ASCII.GetBytes(ClientRmsNo);
            byteGWRmsNo = Encoding.ASCII.GetBytes(GWRmsNo);
            byteAmount = BitConverter.GetBytes(Amount);
            byteUtilizedAmount = BitConverter.GetBytes(Convert.ToDouble(UtilizedAmount));
            byteErrMessage = Encoding.ASCII.GetBytes(ErrMessage);

            string strManagerVersion = GetManagerVersion();

            Byte[] byteBuffer = null;

            // Layout of 439 bytes: DealerId at 74 and Periodicity as a 2-byte Int16 at 112, so
            // ClientRmsNo starts at 114.
            if (strManagerVersion == "9.1.0.5")
            {
                byteManagerId = Encoding.ASCII.GetBytes(ManagerId);
                byteDttMssgDateTime = BitConverter.GetBytes(epochTime);
                byteMessageCode = BitConverter.GetBytes(Convert.ToInt32(strAllocationMssgCode));
                byteDealerId = Encoding.ASCII.GetBytes(DealerId);
                byteGroupId = Encoding.ASCII.GetBytes(GroupId);
                byteDealerCode = Encoding.ASCII.GetBytes(DealerCode);
                // Convert.ToInt16 throws OverflowException for a Periodicity above 32767 or below
                // -32768; SendDataToOMS catches it and returns false.
                bytePeriodicity = BitConverter.GetBytes(Convert.ToInt16(Periodicity));
                byteClientRmsNo = Encoding.ASCII.GetBytes(ClientRmsNo);
                byteGWRmsNo = Encoding.ASCII.GetBytes(GWRmsNo);
                byteAmount = BitConverter.GetBytes(Amount);
                byteUtilizedAmount = BitConverter.GetBytes(Convert.ToDouble(UtilizedAmount));
                byteErrMessage = Encoding.ASCII.GetBytes(ErrMessage);

                byteBuffer = new byte[439];

                Buffer.BlockCopy(byteManagerId, 0, byteBuffer, 0, byteManagerId.Length);//15-byte
                Buffer.BlockCopy(byteDttMssgDateTime, 0, byteBuffer, 50, byteDttMssgDateTime.Length);//50-7
                Buffer.BlockCopy(byteMessageCode, 0, byteBuffer, 57, byteMessageCode.Length);//57-4
                Buffer.BlockCopy(byteDealerId, 0, byteBuffer, 74, byteDealerId.Length);//74-16
                Buffer.BlockCopy(byteGroupId, 0, byteBuffer, 90, byteGroupId.Length);//90-16
                Buffer.BlockCopy(byteDealerCode, 0, byteBuffer, 106, byteDealerCode.Length);//106-6
                Buffer.BlockCopy(bytePeriodicity, 0, byteBuffer, 112, bytePeriodicity.Length);//112-2
                Buffer.BlockCopy(byteClientRmsNo, 0, byteBuffer, 114, byteClientRmsNo.Length);//114-26
                Buffer.BlockCopy(byteGWRmsNo, 0, byteBuffer, 140, byteGWRmsNo.Length);//140-26
                Buffer.BlockCopy(byteAmount, 0, byteBuffer, 166, byteAmount.Length);//166-8
                Buffer.BlockCopy(byteUtilizedAmount, 0, byteBuffer, 174, byteUtilizedAmount.Length);//174-8
                Buffer.BlockCopy(byteErrMessage, 0, byteBuffer, 182, byteErrMessage.Length);//182-100
            }

            else if (strManagerVersion == "9.1.0.5++" || strManagerVersion == "10.0.0.2")
            {
                byteManagerId = Encoding.ASCII.GetBytes(ManagerId);
                byteDttMssgDateTime = BitConverter.GetBytes(epochTime);
                byteMessageCode = BitConverter.GetBytes(Convert.ToInt32(strAllocationMssgCode));
                byteDealerId = Encoding.ASCII.GetBytes(DealerId);
                byteGroupId = Encoding.ASCII.GetBytes(GroupId);
                byteDealerCode = Encoding.ASCII.GetBytes(DealerCode);
                bytePeriodicity = BitConverter.GetBytes(Convert.ToInt32(Periodicity));
                byteClientRmsNo = Encoding.ASCII.GetBytes(ClientRmsNo);
                byteGWRmsNo = Encoding.ASCII.GetBytes(GWRmsNo);
                byteAmount = BitConverter.GetBytes(Amount);
                byteUtilizedAmount = BitConverter.GetBytes(Convert.ToDouble(UtilizedAmount));
                byteErrMessage = Encoding.ASCII.GetBytes(ErrMessage);

                byteBuffer = new byte[443];

                Buffer.BlockCopy(byteManagerId, 0, byteBuffer, 0, byteManagerId.Length);//15-byte
                Buffer.BlockCopy(byteDttMssgDateTime, 0, byteBuffer, 50, byteDttMssgDateTime.Length);//50-7
                Buffer.BlockCopy(byteMessageCode, 0, byteBuffer, 57, byteMessageCode.Length);//57-4
                Buffer.BlockCopy(byteDealerId, 0, byteBuffer, 76, byteDealerId.Length);
                Buffer.BlockCopy(byteGroupId, 0, byteBuffer, 92, byteGroupId.Length);
                Buffer.BlockCopy(byteDealerCode, 0, byteBuffer, 108, byteDealerCode.Length);
                Buffer.BlockCopy(bytePeriodicity, 0, byteBuffer, 114, bytePeriodicity.Length);
                Buffer.BlockCopy(byteClientRmsNo, 0, byteBuffer, 118, byteClientRmsNo.Length);
                Buffer.BlockCopy(byteGWRmsNo, 0, byteBuffer, 144, byteGWRmsNo.Length);
                Buffer.BlockCopy(byteAmount, 0, byteBuffer, 170, byteAmount.Length);
                Buffer.BlockCopy(byteUtilizedAmount, 0, byteBuffer, 178, byteUtilizedAmount.Length);
                Buffer.BlockCopy(byteErrMessage, 0, byteBuffer, 186, byteErrMessage.Length);
               
            }
            else if (FT.GenericBL.GenericConfigManager.MANAGER_VERSION_10XPLUS_LIST.ContainsKey(strManagerVersion))
            {
                // Versions found in MANAGER_VERSION_10XPLUS_LIST use the 447-byte layout; this
                // test comes after the two exact matches above, so those two strings take the
                // 443-byte branch even if listed.
                byteManagerId = Encoding.ASCII.GetBytes(ManagerId);
                byteDttMssgDateTime = BitConverter.GetBytes(epochTime);
                byteMessageCode = BitConverter.GetBytes(Convert.ToInt32(strAllocationMssgCode));
                byteDealerId = Encoding.ASCII.GetBytes(DealerId);
                byteGroupId = Encoding.ASCII.GetBytes(GroupId);
                byteDealerCode = Encoding.ASCII.GetBytes(DealerCode);
                // The 8-byte Int64 fills offsets 114 to 121, so ClientRmsNo begins at 122.
                bytePeriodicity = BitConverter.GetBytes(Convert.ToInt64(Periodicity));
                byteClientRmsNo = Encoding.ASCII.GetBytes(ClientRmsNo);
                byteGWRmsNo = Encoding.ASCII.GetBytes(GWRmsNo);
                byteAmount = BitConverter.GetBytes(Amount);
                byteUtilizedAmount = BitConverter.GetBytes(Convert.ToDouble(UtilizedAmount));
                byteErrMessage = Encoding.ASCII.GetBytes(ErrMessage);

                // Each field after Periodicity sits 4 bytes later than in the 443-byte layout,
                // e.g. ErrMessage at 190 instead of 186.
                byteBuffer = new byte[447];

                Buffer.BlockCopy(byteManagerId, 0, byteBuffer, 0, byteManagerId.Length);//15-byte
                Buffer.BlockCopy(byteDttMssgDateTime, 0, byteBuffer, 50, byteDttMssgDateTime.Length);//50-7
                Buffer.BlockCopy(byteMessageCode, 0, byteBuffer, 57, byteMessageCode.Length);//57-4
                Buffer.BlockCopy(byteDealerId, 0, byteBuffer, 76, byteDealerId.Length);
                Buffer.BlockCopy(byteGroupId, 0, byteBuffer, 92, byteGroupId.Length);
                Buffer.BlockCopy(byteDealerCode, 0, byteBuffer, 108, byteDealerCode.Length);
                Buffer.BlockCopy(bytePeriodicity, 0, byteBuffer, 114, bytePeriodicity.Length);
                Buffer.BlockCopy(byteClientRmsNo, 0, byteBuffer, 122, byteClientRmsNo.Length);
                Buffer.BlockCopy(byteGWRmsNo, 0, byteBuffer, 148, byteGWRmsNo.Length);
                Buffer.BlockCopy(byteAmount, 0, byteBuffer, 174, byteAmount.Length);
                Buffer.BlockCopy(byteUtilizedAmount, 0, byteBuffer, 182, byteUtilizedAmount.Length);
                Buffer.BlockCopy(byteErrMessage, 0, byteBuffer, 190, byteErrMessage.Length);

            }
            else
            {
                // Any other version string, including an empty one from GetManagerVersion, gets
                // the 441-byte layout: DealerId back at 74 as in the 439-byte layout, but
                // Periodicity as a 4-byte Int32 at 112.
                byteManagerId = Encoding.ASCII.GetBytes(ManagerId);
                byteDttMssgDateTime = BitConverter.GetBytes(epochTime);
                byteMessageCode = BitConverter.GetBytes(Convert.ToInt32(strAllocationMssgCode));
                byteDealerId = Encoding.ASCII.GetBytes(DealerId);
                byteGroupId = Encoding.ASCII.GetBytes(GroupId);
                byteDealerCode = Encoding.ASCII.GetBytes(DealerCode);
                bytePeriodicity = BitConverter.GetBytes(Convert.ToInt32(Periodicity));
                byteClientRmsNo = Encoding.ASCII.GetBytes(ClientRmsNo);
                byteGWRmsNo = Encoding.ASCII.GetBytes(GWRmsNo);
                byteAmount = BitConverter.GetBytes(Amount);
                byteUtilizedAmount = BitConverter.GetBytes(Convert.ToDouble(UtilizedAmount));
                byteErrMessage = Encoding.ASCII.GetBytes(ErrMessage);

                byteBuffer = new byte[441];

                Buffer.BlockCopy(byteManagerId, 0, byteBuffer, 0, byteManagerId.Length);//15-byte
                Buffer.BlockCopy(byteDttMssgDateTime, 0, byteBuffer, 50, byteDttMssgDateTime.Length);//50-7
                Buffer.BlockCopy(byteMessageCode, 0, byteBuffer, 57, byteMessageCode.Length);//57-4
                Buffer.BlockCopy(byteDealerId, 0, byteBuffer, 74, byteDealerId.Length);//74-16
                Buffer.BlockCopy(byteGroupId, 0, byteBuffer, 90, byteGroupId.Length);//90-16
                Buffer.BlockCopy(byteDealerCode, 0, byteBuffer, 106, byteDealerCode.Length);//106-6
                // Periodicity covers 112 to 115, so ClientRmsNo starts at 116, two bytes later
                // than in the 439-byte layout.
                Buffer.BlockCopy(bytePeriodicity, 0, byteBuffer, 112, bytePeriodicity.Length);
                Buffer.BlockCopy(byteClientRmsNo, 0, byteBuffer, 116, byteClientRmsNo.Length);
                Buffer.BlockCopy(byteGWRmsNo, 0, byteBuffer, 142, byteGWRmsNo.Length);
                Buffer.BlockCopy(byteAmount, 0, byteBuffer, 168, byteAmount.Length);
                Buffer.BlockCopy(byteUtilizedAmount, 0, byteBuffer, 176, byteUtilizedAmount.Length);
                Buffer.BlockCopy(byteErrMessage, 0, byteBuffer, 184, byteErrMessage.Length);
            }

            // Every branch assigns byteBuffer, so the result is never null.
            return byteBuffer;
        }

        /// <summary>
        /// Builds the record from the current property values and writes it as one message to the
        /// queue at strQPath. Returns true after the write, and false after logging any exception,
        /// including one raised while building the record or looking up the version.
        /// </summary>
        public bool SendDataToOMS(string strQPath)
        {
            try
            {
                //Sending data to the OMS queue

                Byte[] bytes = GenerateBytes();

                // A new writer is created on every call, and the byte array is handed to it in a
                // single WriteMessage call.
                MSMQHandler.OrdrEQueuewriter writer = new MSMQHandler.OrdrEQueuewriter(strQPath, MSMQHandler.MessageFormat.Binary);
                writer.WriteMessage(bytes);
                return true;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "SendDataToOMS", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the balance for one user and product from the nAmount column of the first row,
        /// or -1 when the procedure reports a nonzero code or anything throws.
        /// </summary>
        public double ProductBalance(string strOdinConnection, string strUserId, int iProductCode)
        {
            try
            {
                double dblAmount = 0;
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strOdinConnection);

                DataTable dtFundBalance = new DataTable();

                // Product code 0 passes the flag 'A' and any other code passes 'S'; the code
                // itself is also sent as the first argument.
                if (iProductCode == 0)
                {
                    strQuery = "Exec stp_PGGetAvailableBalance " + iProductCode + ",'" + EscapeSql(strUserId) + "', 'A'";
                }
                else
                {
                    strQuery = "Exec stp_PGGetAvailableBalance " + iProductCode + ",'" + EscapeSql(strUserId) + "', 'S'";
                }

                // Return code and error text land in the shared fields, so a later call on the
                // same object replaces them.
                dtFundBalance = objDataFetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);

                objDataFetcher.CloseConnection();

                if (intRetVal == 0)
                {
                    dblAmount = Convert.ToDouble(dtFundBalance.Rows[0]["nAmount"].ToString());
                }
                else
                {
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "ProductBalance", strErrMsg);

                    // -1 doubles as the failure value, so callers cannot tell it from a real
                    // balance of -1.
                    dblAmount = -1;
                }
                return dblAmount;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "ProductBalance", ex.ToString());
                
                return -1;
            }
        }

        /// <summary>
        /// Same as the three-argument overload, but sends strGroupId as a fourth procedure
        /// argument.
        /// </summary>
        public double ProductBalance(string strOdinConnection, string strUserId, int iProductCode, string strGroupId)
        {
            try
            {
                double dblAmount = 0;
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strOdinConnection);

                DataTable dtFundBalance = new DataTable();

                if (iProductCode == 0)
                {
                    strQuery = "Exec stp_PGGetAvailableBalance " + iProductCode + ", '" + EscapeSql(strUserId) + "', ";
                    strQuery += "'A', '" + EscapeSql(strGroupId) + "'";
                }
                else
                {
                    strQuery = "Exec stp_PGGetAvailableBalance " + iProductCode + ", '" + EscapeSql(strUserId) + "', ";
                    strQuery += "'S', '" + EscapeSql(strGroupId) + "'";
                }

                dtFundBalance = objDataFetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);

                objDataFetcher.CloseConnection();

                if (intRetVal == 0)
                {
                    dblAmount = Convert.ToDouble(dtFundBalance.Rows[0]["nAmount"].ToString());
                }
                else
                {
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "ProductBalance", strErrMsg);

                    dblAmount = -1;
                }
                return dblAmount;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "ProductBalance", ex.ToString());

                return -1;
            }
        }

        /// <summary>
        /// Returns "Y" once both connections have opened and the database work has committed. A
        /// later step that fails is logged and rolled back, and "N" is returned. "N" is also
        /// returned when opening a connection or starting a transaction throws.
        /// </summary>
        public string FundWithdrawal(string strTxnRefNo, string strManagerIp, string strOdinConnection, string strPGConnection, string strWAConnection,
            string strUserId, string strGroupId, string strFromProductCode, string strToProductCode, double dblAmount, string strQueuepath, long intPeriodicity = 0, string strDealerId = "")
        {
            _ = string.Empty;

            // This outer try covers opening the connections and starting the transactions;
            // failures after that are handled by the inner try below.
            try
            {
                string str = "";

                #region
                int intRetValue = 0;
                string strErrorDesc = "";
                #endregion
                SqlConnection myOdinConnection = new SqlConnection();
                SqlCommand cmdOdinFundWithdrawal = new SqlCommand();

                myOdinConnection.ConnectionString = strOdinConnection;
                myOdinConnection.Open();

                // Each connection gets its own transaction, and its command is bound to it,
                // because SqlCommand requires the command's Transaction to match a pending local
                // transaction on its connection.
                SqlTransaction OdinTransaction = myOdinConnection.BeginTransaction();
                cmdOdinFundWithdrawal.Connection = myOdinConnection;
                // A CommandTimeout of 0 lets each command wait without limit.
                cmdOdinFundWithdrawal.CommandTimeout = 0;
                cmdOdinFundWithdrawal.Transaction = OdinTransaction;

                SqlConnection myPGConnection = new SqlConnection();
                SqlCommand cmdPGFundWithdrawal = new SqlCommand();

                myPGConnection.ConnectionString = strPGConnection;
                myPGConnection.Open();

                SqlTransaction PGTransaction = myPGConnection.BeginTransaction();
                cmdPGFundWithdrawal.Connection = myPGConnection;
                cmdPGFundWithdrawal.CommandTimeout = 0;
                cmdPGFundWithdrawal.Transaction = PGTransaction;

                // Converts to hundredths and rounds with Math.Round's default to-even rule: 250.75
                // becomes 25075, while 0.125 gives 12.5, which rounds to 12.
                dblAmount = Math.Round(dblAmount * 100);

                try
                {
                    if (strFromProductCode == "1") //If the product code is the ODIN product code than sending the data to OMS otherwise executing the stored procedures
                    {
                        #region

                        // A dealer id supplied by the caller is used as is; otherwise it is looked
                        // up by manager IP on strWAConnection, outside both transactions.
                        if (string.IsNullOrEmpty(strDealerId))
                        {
                            str = "Exec stp_GetManagerDealerID '" + EscapeSql(strManagerIp) + "' ";

                            // The return code and error text of this lookup are not examined, and
                            // Convert.ToString turns a null result into an empty string, giving a
                            // GWRmsNo that starts with the underscore.
                            strDealerId = Convert.ToString(new GenericDBManipulation.DataFetcher(strWAConnection).ExecuteScalar(str, ref intRetValue, ref strErrorDesc));
                        } 
                        #endregion

                        // A non-numeric target product code throws FormatException here, which the
                        // inner catch turns into a rollback and "N".
                        int iFromProductCode = Convert.ToInt32(strFromProductCode);
                        int iToProductCode = Convert.ToInt32(strToProductCode);
                        double fAmount = Convert.ToDouble(dblAmount);

                        // These assignments feed GenerateBytes, which SendDataToOMS calls after
                        // the commits; they stay on the object after this method returns.
                        DealerId = strUserId; // This is the dealer id. It should be equal a)UserId, b)DealerId from the view, c)-1 if nothing present in the view
                        GroupId = strGroupId; // It should be '-1' because of the branch module
                        ClientRmsNo = strTxnRefNo.Trim(); // Current date time, can be any number convert in string
                        GWRmsNo = strDealerId + "_" + strTxnRefNo.ToString(); // Ip_CurrentDateTime, if your Manager Ip would be 192.168.33.25, the concatenated value which you have to send should be 192.168.33.25_20190228134741
                        // Amount carries the scaled value, the same number sent to the stored
                        // procedure.
                        Amount = fAmount;
                        UtilizedAmount = 0;
                        // ManagerId must be set before the periodicity lookup just below, because
                        // GetManagerVersion reads it to find the manager database.
                        ManagerId = strManagerIp.Trim();

                        // A periodicity of 0 means look it up by manager version, with 4095 when
                        // that lookup fails; the version is fetched here and again inside
                        // GenerateBytes.
                        if (intPeriodicity == 0)
                        {
                            Periodicity = Convert.ToInt64(GetAllExchangeCombinedPeriodicity(strUserId, GetManagerVersion()));
                        }
                        else
                        {
                            Periodicity = intPeriodicity;
                        }

                        DealerCode = "";
                        ErrMessage = "";

                        // The insert passes the user id twice and the amount unquoted; the
                        // identical text runs on the PG connection first, then on the
                        // strOdinConnection one.
                        str = "Exec stp_PGInsertFundWithdrawalRequest " + iFromProductCode + ", " + iToProductCode + ", ";
                        str = str + "'" + EscapeSql(strUserId) + "', " + dblAmount + ", '" + EscapeSql(strTxnRefNo) + "', ";
                        str = str + "'" + EscapeSql(strUserId) + "', '" + EscapeSql(strGroupId) + "'";

                        cmdPGFundWithdrawal.CommandText = str;
                        cmdPGFundWithdrawal.ExecuteNonQuery();

                        cmdOdinFundWithdrawal.CommandText = str;
                        cmdOdinFundWithdrawal.ExecuteNonQuery();

                        // Both transactions commit before anything is queued, so a queue write is
                        // attempted only for rows already committed.
                        OdinTransaction.Commit();
                        PGTransaction.Commit();

                        // Its boolean result is not used: a failed queue write is logged inside
                        // SendDataToOMS, and this method still returns "Y".
                        SendDataToOMS(strQueuepath);
                    }
                    else
                    {
                        // For any other source product no queue message is sent; the request
                        // insert is followed by stp_PGMoveFunds with the 'FA' argument, each run
                        // on both connections in the same order.
                        str = "Exec stp_PGInsertFundWithdrawalRequest " + Convert.ToInt32(strFromProductCode) + ", " + Convert.ToInt32(strToProductCode) + ", ";
                        str = str + "'" + EscapeSql(strUserId.Trim()) + "', " + dblAmount + ", '" + EscapeSql(strTxnRefNo) + "', ";
                        str = str + "'" + EscapeSql(strUserId) + "', '" + EscapeSql(strGroupId) + "'";

                        // CommandType.Text is also the default, so both branches send their
                        // strings as plain batches.
                        cmdPGFundWithdrawal.CommandType = CommandType.Text;
                        cmdPGFundWithdrawal.CommandText = str;
                        cmdPGFundWithdrawal.ExecuteNonQuery();

                        cmdOdinFundWithdrawal.CommandText = str;
                        cmdOdinFundWithdrawal.ExecuteNonQuery();

                        str = "Exec stp_PGMoveFunds " + Convert.ToInt32(strFromProductCode) + ", " + Convert.ToInt32(strToProductCode) + ", ";
                        str = str + "'" + EscapeSql(strUserId.Trim()) + "', " + dblAmount + ", '" + EscapeSql(strTxnRefNo) + "', ";
                        str = str + "'FA', '" + EscapeSql(strUserId.Trim()) + "', '" + EscapeSql(strGroupId) + "'";

                        cmdPGFundWithdrawal.CommandText = str;
                        cmdPGFundWithdrawal.ExecuteNonQuery();

                        cmdOdinFundWithdrawal.CommandText = str;
                        cmdOdinFundWithdrawal.ExecuteNonQuery();

                        // Commits follow the same order as in the other branch, with the
                        // strOdinConnection transaction first.
                        OdinTransaction.Commit();
                        PGTransaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rollbacks follow the commit order, with strOdinConnection first; the finally
                    // block below still runs after this return.
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "FundWithdrawal", ex.ToString());

                    OdinTransaction.Rollback();
                    PGTransaction.Rollback();
                    return "N";
                }
                finally
                {
                    // Runs on success and on failure: commands are disposed, and each connection
                    // is closed only if it is not already closed, then disposed.
                    cmdOdinFundWithdrawal.Dispose();

                    if (myOdinConnection.State != ConnectionState.Closed)
                    {
                        myOdinConnection.Close();
                    }
                    myOdinConnection.Dispose();

                    cmdPGFundWithdrawal.Dispose();

                    if (myPGConnection.State != ConnectionState.Closed)
                    {
                        myPGConnection.Close();
                    }
                    myPGConnection.Dispose();
                }
                return "Y";
            }
            catch (Exception ex)
            {
                // Also receives any exception thrown by the rollbacks or by the cleanup in the
                // finally block above.
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "FundWithdrawal", ex.ToString());

                return "N";
            }
        }

        /// <summary>
        /// Polls stp_GetPGTransactionId for the request id up to PG_FALoops times. Returns "Y" as
        /// soon as the scalar is "1" and "E" at once when the fetcher reports a nonzero code.
        /// Returns "N" when the loops run out with another value or when anything throws.
        /// </summary>
        public string CheckResponse(string sTranReqID, string strOdinConnection)
        {
            try
            {
                // With a loop count of 0 the loop never runs and the empty initial status is
                // returned; a count of 10 sleeps at least 5 seconds in total before giving up.
                int Loopcnt = Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_FALoops);
                string Resultstatus = "";

                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strOdinConnection);

                DataTable dtError = new DataTable();

                for (int intCount = 0; intCount < Loopcnt; intCount++)
                {
                    string strQuery = "";
                    int RetValw = 0;
                    string strErrMsgw = "";
                    // The pause comes before each query, so even the first check waits 500 ms.
                    System.Threading.Thread.Sleep(500);
                    strQuery = "Exec stp_GetPGTransactionId  '" + EscapeSql(sTranReqID.Trim()) + "' ";
                    object objStatusValue = objDataFetcher.ExecuteScalar(strQuery, ref RetValw, ref strErrMsgw);
                    // The connection is closed after each query, and the same fetcher is reused on
                    // the next pass.
                    objDataFetcher.CloseConnection();
                    if (RetValw == 0)
                    {
                        // A null scalar throws at ToString and ends in the catch with "N".
                        if (objStatusValue.ToString().Trim() == "1")
                        {
                            Resultstatus = "Y";
                            break;
                        }
                        // Not final: the loop continues, and "N" is returned only if no later pass
                        // sets another status.
                        Resultstatus = "N";
                    }
                    else
                    {
                        Resultstatus = "E";
                        break;
                    }
                }

                return Resultstatus;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "CheckResponse", ex.ToString().Trim());
                return "N";
            }
        }

        /// <summary>
        /// Same polling against stp_PGGetFATransactionId, but reads ErrorCode and ErrorDesc from
        /// the first row and returns the status letter joined to the description with a pipe, e.g.
        /// "Y|" followed by the description text.
        /// </summary>
        public string CheckResponse(string sTranReqID, string strOdinConnection, int intCheckError)
        {
            try
            {
                int Loopcnt = Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_FALoops);
                string Resultstatus = "";

                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strOdinConnection);

                DataTable dtError = new DataTable();

                for (int intCount = 0; intCount < Loopcnt; intCount++)
                {
                    string strQuery = "";
                    int RetValw = 0;
                    string strErrMsgw = "";
                    string strResultstatus = "";
                    // Waits 300 ms before each query instead of 500 ms.
                    System.Threading.Thread.Sleep(300);
                    strQuery = "Exec stp_PGGetFATransactionId  '" + EscapeSql(sTranReqID.Trim()) + "' ";

                    object objStatusValue = null;
                    string strErrDesc = string.Empty;
                    DataSet dsStatusValue = objDataFetcher.ExecuteDataSet(strQuery, ref RetValw, ref strErrMsgw);
                    // With no table or no row, objStatusValue stays null and strErrDesc stays
                    // empty, which is treated as a pending status below.
                    if (dsStatusValue.Tables.Count > 0)
                    {
                        DataTable dtStatusValue = dsStatusValue.Tables[0];
                        if (dtStatusValue.Rows.Count > 0)
                        {
                            objStatusValue = dtStatusValue.Rows[0]["ErrorCode"];
                            strErrDesc = Convert.ToString(dtStatusValue.Rows[0]["ErrorDesc"]);
                        }
                    }

                    strResultstatus = "";

                    objDataFetcher.CloseConnection();

                    if (RetValw == 0)
                    {
                        // Convert.ToString gives an empty string for null, so a missing row yields
                        // "N|" and another pass.
                        strResultstatus = Convert.ToString(objStatusValue);

                        if (strResultstatus.Trim() == "1")
                        {
                            Resultstatus = "Y" + "|" + strErrDesc;
                            break;
                        }
                        else if (strResultstatus.Trim() == "2")
                        {
                            // ErrorCode "2" ends the loop in the same way as a fetch failure, both
                            // giving "E" with the description.
                            Resultstatus = "E" + "|" + strErrDesc;
                            break;
                        }
                        Resultstatus = "N" + "|" + strErrDesc;
                    }
                    else
                    {
                        Resultstatus = "E" + "|" + strErrDesc;
                        break;
                    }

                }

                return Resultstatus;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "CheckResponse", ex.ToString().Trim());
                // Unlike the other results this one has no pipe, so callers that split on '|' get
                // a single element.
                return "N";
            }
        }

        /// <summary>
        /// Returns a three-element array of "true" or "false", a message and a mode value, read
        /// from the first row of stp_PGBOBCheckTCPConnection called with strBankID.
        /// </summary>
        public string[] CheckBOBTCPConnection(string strPGConnString, string strBankID)
        {
            string[] strStatus = new string[3];
            try
            {
                // Defaults returned as they stand when the procedure gives no table.
                strStatus[0] = "false";
                strStatus[1] = "Error occurred, kindly try after some time";
                strStatus[2] = "1";
                DataSet dsTCP = new DataSet();
                // Uses the Enterprise Library database created from PG_CONN_STRING and passes
                // strBankID as the procedure's parameter value.
                dsTCP = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.PG_CONN_STRING).ExecuteDataSet("stp_PGBOBCheckTCPConnection", strBankID);
                if (dsTCP != null && dsTCP.Tables.Count > 0)
                {
                    // Only element 0 depends on bStatus; the message and mode are copied from the
                    // row whatever its value, and a table with no rows throws at Rows[0] and ends
                    // in the catch.
                    if (Convert.ToBoolean(dsTCP.Tables[0].Rows[0]["bStatus"]))
                    {
                        strStatus[0] = "true";                        
                    }
                    strStatus[1] = Convert.ToString(dsTCP.Tables[0].Rows[0]["sErrorDesc"]);
                    strStatus[2] = Convert.ToString(dsTCP.Tables[0].Rows[0]["nMessageMode"]);
                }
            }
            catch (Exception ex)
            {
                // Elements 1 and 2 keep whatever was assigned before the throw, usually the
                // defaults.
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "CheckBOBTCPConnection", ex.ToString().Trim());
                strStatus[0] = "false";
            }
            return strStatus;
        }     

        /// <summary>
        /// Returns the priority settings table. On exception the result is an empty table; on a
        /// nonzero code it is whatever ExecuteTable returned, after the error is logged.
        /// </summary>
        public DataTable PGPrioritySettings(string strPGConnection, string strUserId, string strFlag)
        {
            DataTable dtPGSettings = new DataTable();
            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);

                // Flag "Y" calls the procedure with the user id alone; any other flag is passed as
                // a second argument.
                if (strFlag == "Y")
                {
                    strQuery = "Exec stp_GetPGPrioritySettings '" + EscapeSql(strUserId) + "'";
                }
                else
                {
                    strQuery = "Exec stp_GetPGPrioritySettings '" + EscapeSql(strUserId) + "', '" + EscapeSql(strFlag) + "'";
                }

                try
                {
                    dtPGSettings = objDataFetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);
                    if (intRetVal != 0)
                    {
                        objLogWriter.WriteLog("clsPGFundAllocation.cs", "PGPrioritySettings", strErrMsg);
                    }
                }
                finally
                {
                    // Closes only while the fetcher reports a connection, and also runs when
                    // ExecuteTable throws; the outer catch then logs and returns the empty table.
                    if (objDataFetcher != null && objDataFetcher.IsConnected)
                    {
                        objDataFetcher.CloseConnection();
                    }
                }
                return dtPGSettings;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "PGPrioritySettings", ex.ToString());
                
                return dtPGSettings;
            }
        }

        /// <summary>
        /// Always passes user id, flag and group id, with no special case for "Y".
        /// </summary>
        public DataTable PGPrioritySettings(string strPGConnection, string strUserId, string strFlag, string strGroupId)
        {
            DataTable dtPGSettings = new DataTable();
            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);

                strQuery = "Exec stp_GetPGPrioritySettings '" + EscapeSql(strUserId) + "', '" + EscapeSql(strFlag) + "', '" + EscapeSql(strGroupId) + "'";

                try
                {
                    dtPGSettings = objDataFetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);

                    if (intRetVal != 0)
                    {
                        objLogWriter.WriteLog("clsPGFundAllocation.cs", "PGPrioritySettings", strErrMsg);
                    }
                }
                finally
                {
                    if (objDataFetcher != null && objDataFetcher.IsConnected)
                    {
                        objDataFetcher.CloseConnection();
                    }
                }
                return dtPGSettings;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "PGPrioritySettings", ex.ToString());
                
                return dtPGSettings;
            }
        }     

        /// <summary>
        /// Returns sStatus from the first row, or "-1" when the code is nonzero or anything throws,
        /// including an empty result at Rows[0].
        /// </summary>
        public string GetManagerStatus(string strPGConnection, string strManagerIp)
        {
            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);
                DataTable dtStatus = new DataTable();

                strQuery = "Exec stp_GetManagerStatus '" + EscapeSql(strManagerIp) + "'";

                dtStatus = objDataFetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);

                objDataFetcher.CloseConnection();

                if (intRetVal == 0)
                {
                    return dtStatus.Rows[0]["sStatus"].ToString();
                }
                else
                {
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetManagerStatus", strErrMsg);

                    return "-1";
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetManagerStatus", ex.ToString());

                return "-1";
            }
        }

        /// <summary>
        /// Returns the scalar from stp_GetUniqueID as text; a nonzero code is logged but the scalar
        /// is still returned, and a null scalar throws at ToString and gives "".
        /// </summary>
        public string UniqueRefrenceNo(string strPGConnection)
        {
            DataTable dtUniqueRefrenceNo = new DataTable();

            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);
                strQuery = "Exec stp_GetUniqueID '12'";

                object objStatus = "";

                try
                {
                    objStatus = objDataFetcher.ExecuteScalar(strQuery, ref intRetVal, ref strErrMsg);

                    if (intRetVal != 0)
                    {
                        objLogWriter.WriteLog("clsPGFundAllocation.cs", "UniqueRefrenceNo", strErrMsg);
                    }
                }
                finally
                {
                    if (objDataFetcher != null && objDataFetcher.IsConnected)
                    {
                        objDataFetcher.CloseConnection();
                    }
                }
                return objStatus.ToString();
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "UniqueRefrenceNo", ex.ToString());
                
                return "";
            }
        }

        public string GetManagerVersion()
        {
            string strManagerVersion = "9.1.0.5";

            try
            {
                // Locals hide the fields of the same names, so this method, which GenerateBytes
                // also calls, leaves the shared return code and query text untouched.
                string strQuery = "";
                int intRetVal = 0;
                string strErrMsg = string.Empty;

                // A null ManagerId throws here, and the method returns the default.
                strQuery = "Exec stp_ViewOdinManagerSettings '" + EscapeSql(ManagerId.Trim()) + "'";

                GenericDBManipulation.DataFetcher objWAdatafetcher = new GenericDBManipulation.DataFetcher(FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING);

                DataTable dtManagerSettings = new DataTable();

                dtManagerSettings = objWAdatafetcher.ExecuteTable(strQuery, ref intRetVal, ref strErrMsg);

                string strDBName = "";

                string strDBIP = "";
                string strDBLoginId = "";
                string strDBPassword = "";
                string strManagerDBPassword = "";
                // With a failed lookup or no rows, the four values stay empty and the connection
                // string below is built from empty parts; the code of this first query is not
                // logged.
                if (intRetVal == 0 && dtManagerSettings.Rows.Count > 0)
                {
                    {
                        strDBIP = dtManagerSettings.Rows[0]["sDBIP"].ToString().Trim();
                        strDBName = dtManagerSettings.Rows[0]["sDBName"].ToString().Trim();
                        strDBLoginId = dtManagerSettings.Rows[0]["sDBLoginId"].ToString().Trim();
                        strDBPassword = dtManagerSettings.Rows[0]["sDBPassword"].ToString().Trim();
                    }
                }
                objWAdatafetcher.CloseConnection();
                // The stored password is decrypted before use; with no settings row, an empty
                // string is passed in.
                strManagerDBPassword = FT.iNetNet.CommonMethods.Decrypting(strDBPassword);
                string strManagerConString = "Server=" + strDBIP + ";" + "DataBase=" + strDBName + ";" + "Uid=" + strDBLoginId + ";" + "Pwd=" + strManagerDBPassword;

                strQuery = "Exec stp_GetUserManagerVersion";

                intRetVal = 0;
                strErrMsg = string.Empty;

                GenericDBManipulation.DataFetcher objManagerDatafetcher = new GenericDBManipulation.DataFetcher(strManagerConString);

                // A null scalar with a zero code becomes an empty string, which GenerateBytes
                // sends to its 441-byte layout unless the empty string is in the 10X list.
                strManagerVersion = Convert.ToString(objManagerDatafetcher.ExecuteScalar(strQuery, ref intRetVal, ref strErrMsg));

                objManagerDatafetcher.CloseConnection();

                if (intRetVal != 0)
                {
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetManagerVersion", strErrMsg);

                    strManagerVersion = "9.1.0.5";
                }
                

            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetManagerVersion", ex.ToString());

                strManagerVersion = "9.1.0.5";
            }
            return strManagerVersion;
        }

        /// <summary>
        /// Looks up the combined periodicity for a manager version on the PG_CONN_STRING database;
        /// 4095 is returned on a nonzero code or an exception.
        /// </summary>
        public long GetAllExchangeCombinedPeriodicity(string strUserId, string strManagerVersion)
        {
            string strQuery;

            string strErrorDesc = "";
            int intRetValue = 0;
            long lngPeriodicity = 4095;

            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(FT.GenericBL.GenericConfigManager.PG_CONN_STRING);
                strQuery = "Exec stp_GetAllExchangeCombinedPeriodicity '" + EscapeSql(strManagerVersion) + "'";
                // Convert.ToInt64 maps a null scalar to 0, so a zero code with no value returns 0
                // rather than 4095.
                lngPeriodicity = Convert.ToInt64(objDataFetcher.ExecuteScalar(strQuery, ref intRetValue, ref strErrorDesc));

                if (intRetValue != 0)
                {
                    objLogWriter.WriteLog("CommonMethods.cs", "GetAllExchangeCombinedPeriodicity", strErrorDesc);

                    lngPeriodicity = 4095;
                }

                objDataFetcher.CloseConnection();
            }
            catch (Exception ex)
            {
                // The assignment above never completes when the conversion or query throws, so the
                // 4095 default is returned.
                objLogWriter.WriteLog("CommonMethods.cs", "GetAllExchangeCombinedPeriodicity", ex.ToString());
            }
            return lngPeriodicity;
        }

        /// <summary>
        /// Returns the withdrawal requests for a client and group between two dates, or an empty
        /// table on exception; a nonzero code is logged and the fetched table is still returned.
        /// </summary>
        public DataTable GetFundWithdrawalRequests(string strPGConnection, string strClientId, string strGroupId, long nFromDate, long nToDate, string strStatus, int bAdminUser)
        {
            DataTable dtFundWAReq = new DataTable();
            string strQuery = string.Empty;
            string strErrorDesc = string.Empty;
            int intRetValue = 0;
            try
            {
                GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);
                // The dates and the admin flag go into the text as unquoted numbers; the strings
                // are quoted and escaped.
                strQuery = "Exec stp_PGGetFundsWithdrawalRequests '" + EscapeSql(strClientId) + "','" + EscapeSql(strGroupId) + "'," + nFromDate + "," + nToDate + ",'" + EscapeSql(strStatus) + "', " + bAdminUser;

                try
                {
                    dtFundWAReq = objDataFetcher.ExecuteTable(strQuery, ref intRetValue, ref strErrorDesc);
                    if (intRetValue != 0)
                    {
                        objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetFundWithdrawalRequests", strErrorDesc);
                    }
                }
                finally
                {
                    if (objDataFetcher != null && objDataFetcher.IsConnected)
                    {
                        objDataFetcher.CloseConnection();
                    }
                }
                return dtFundWAReq;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "GetFundWithdrawalRequests", ex.ToString());
                return dtFundWAReq;
            }
        }

        /// <summary>
        /// Returns true only when the update reports a zero code; a nonzero code or an exception is
        /// logged and gives false.
        /// </summary>
        public bool UpdateFundWithdrawalStatus(string strPGConnection, string strClientId, string strTxnRefNo, string strStatus, int nAdminUser)
        {
            // Created before the try, so an exception from the constructor reaches the caller
            // instead of returning false.
            GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(strPGConnection);
            bool blnStatus = false;
            string strQuery = string.Empty;
            string strErrorDesc = string.Empty;
            int intRetValue = 0;
            try
            {
                strQuery = "Exec stp_PGUpdateFundWithdrawalStatus '" + EscapeSql(strClientId) + "','" + EscapeSql(strTxnRefNo) + "','" + EscapeSql(strStatus) + "'," + nAdminUser;
                objDataFetcher.ExecuteQuery(strQuery, ref intRetValue, ref strErrorDesc);

                if (intRetValue != 0)
                {
                    objLogWriter.WriteLog("clsPGFundAllocation.cs", "UpdateFundWithdrawalStatus", strErrorDesc);

                    blnStatus = false;
                }
                else
                {
                    blnStatus = true;
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsPGFundAllocation.cs", "UpdateFundWithdrawalStatus", ex.ToString());
                blnStatus = false;
            }
            finally
            {
                if (objDataFetcher != null && objDataFetcher.IsConnected)
                {
                    objDataFetcher.CloseConnection();
                }
            }
            return blnStatus;
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside its quoted SQL literal: it's becomes
        /// it''s.
        /// </summary>
        private static string EscapeSql(string strValue)
        {
            // A null input returns null, and concatenation treats null as an empty string, so a
            // null argument reaches the procedure as ''.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
