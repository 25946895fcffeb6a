/*
 * Builds a fixed-layout binary request for a depository collateral allocation or deallocation,
 * puts it on a message queue, records the request in the DP database, and polls that database for
 * a reply. DPAllocDeallocRequest copies its arguments into the public properties and calls
 * SendDataToOMS, which calls GenerateDPBytes to place those properties at fixed byte offsets. That
 * layout depends on a manager version, which is either passed in or looked up through the
 * manager's settings row and GetManagerVersion. CheckResponse polls for the reply, and
 * InsertErrorMsg writes a release log row through a DataFetcher shared by the instance.
 * objLogWriter is created only in SendDataToOMS, so CheckResponse, InsertErrorMsg and
 * GetManagerVersion log through it only once that call has run on the same instance.
 */
using FT.GenericBL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using MSMQHandler;
using System;
using System.Data;
using System.Data.SqlClient;
using FT.iNetNet;
using System.Text;

using System.Windows.Forms;

using PaymentGateway.PGAdmin;

namespace PaymentGateway.PGAdmin
{
    public class clsDPOMSRequest
    {
        public string ManagerId { get; set; }
        public string DealerId { get; set; }
        public string MGRDealerId { get; set; }
        public string GroupId { get; set; }
        public string DealerCode { get; set; }

        public string DPBenificiaryId { get; set; }
        public string ISIN { get; set; }
        public string DPMessageCode { get; set; }
        /// <summary>
        /// Written into the request as a 4-byte integer; CollateralQuantity, HaircutPercentage,
        /// CVFValue and PledgedQuantity are encoded the same way.
        /// </summary>
        public int IncrementalQuantity { get; set; }
        public int CollateralQuantity { get; set; }
        /// <summary>
        /// Written as an 8-byte double, as is BuyPrice.
        /// </summary>
        public double CollateralPrice { get; set; }
        public int HaircutPercentage { get; set; }

        private int iCVFValue;
        private double dblBuyPrice;
        public int CVFValue
        {
            get { return iCVFValue; }
            set { iCVFValue = value; }
        }
        public double BuyPrice
        {
            get { return dblBuyPrice; }
            set { dblBuyPrice = value; }
        }
        /// <summary>
        /// Only encoded in the extended allocation layout when
        /// PGConfigManager.DP_ALLOCATION_NEW_STRUCTURE is anything other than "N".
        /// </summary>
        public int PledgedQuantity { get; set; }

        public string TxnRefNo { get; set; }
        /// <summary>
        /// Its ASCII bytes are the last field of every request body; DPAllocDeallocRequest always
        /// sets it to "Y".
        /// </summary>
        public string RequestStatusFlag { get; set; }

        /// <summary>
        /// Created once per instance against the DP gateway connection string and reused by every
        /// InsertErrorMsg call, which closes it after each query.
        /// </summary>
        private GenericDBManipulation.DataFetcher dfDPResp1 = new GenericDBManipulation.DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);
        private LogWriter objLogWriter;

        public clsDPOMSRequest()
        {

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal, e.g. ab'c
        /// becomes ab''c. A null passes through as null, which string concatenation treats as empty
        /// text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// For Manager Version 10.X New integrated Framework 
        /// </summary>
        private byte[] GenerateDPBytes(string strManagerVersion = "")
        {
            // Stays null if an exception is thrown before a buffer is allocated. Exceptions are
            // logged here and not rethrown, so callers only ever receive a byte array or null.
            byte[] bytReq = null;
            try
            {
                // requestSize is the base for the three size fields computed below and is itself
                // written into the header at offset 59; functionType is written at offset 57.
                int requestSize = 13;
                int functionType = 30007;
                // Becomes 2 for versions in the integrated 10.X list. It shifts every body field
                // after the dealer id, and the body's start in the header, by that many bytes.
                int integratedIndent = 0;
                int requestType;
                int strucutreSize;

                // An empty version means the version is looked up. The manager's settings row
                // gives the server, database, login and encrypted password, which are decrypted
                // and joined into a connection string for GetManagerVersion.
                if (strManagerVersion == string.Empty)
                {
                    string query = "";

                    int iErrorNo = 0;
                    string strErrorMsg = string.Empty;
                    // ManagerId is trimmed for the lookup, so a null ManagerId throws here and the
                    // method returns null through the catch.
                    query = "Exec stp_ViewOdinManagerSettings '" + EscapeSql(ManagerId.Trim()) + "'";

                    GenericDBManipulation.DataFetcher dfObj = new GenericDBManipulation.DataFetcher(GenericConfigManager.WEBADMIN_CONN_STRING);
                    DataTable dTableSettings = new DataTable();

                    dTableSettings = dfObj.ExecuteTable(query, ref iErrorNo, ref strErrorMsg, 0);

                    string strDBNAME = "";
                    string strDBIP = "";
                    string strDBLoginid = "";
                    string strDBPassword = "";
                    string strDBPasswordWoEnc = "";
                    string strDatabaseConnection = "";

                    // With no row or a nonzero error, all four settings stay empty. The resulting
                    // connection string then fails in GetManagerVersion, which falls back to its
                    // default version.
                    if ((iErrorNo == 0) && dTableSettings.Rows.Count > 0)
                    {
                        strDBIP = dTableSettings.Rows[0]["sDBIP"].ToString().Trim();
                        strDBNAME = dTableSettings.Rows[0]["sDBName"].ToString().Trim();
                        strDBLoginid = dTableSettings.Rows[0]["sDBLoginId"].ToString().Trim();
                        strDBPassword = dTableSettings.Rows[0]["sDBPassword"].ToString().Trim();
                    }
                    // Closes the settings connection before decrypting, whether or not a row came
                    // back.
                    dfObj.CloseConnection();

                    strDBPasswordWoEnc = FT.iNetNet.CommonMethods.Decrypting(strDBPassword);
                    strDatabaseConnection = "Server=" + strDBIP + ";DataBase=" + strDBNAME + ";Uid=" + strDBLoginid + ";Pwd=" + strDBPasswordWoEnc;
                    strManagerVersion = GetManagerVersion(strDatabaseConnection);
                }

                if (GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(strManagerVersion))
                {
                    integratedIndent = 2;
                }
                else
                {
                    integratedIndent = 0;
                }

                // These are the base-layout sizes. With integratedIndent 0, requestType = 13+100-8
                // = 105 and strucutreSize = 13+100+19 = 132; with indent 2 they are 107 and 134.
                requestType = requestSize + 100 - 8 + integratedIndent;
                strucutreSize = requestSize + 100 + 19 + integratedIndent;

                // Convert values to bytes
                byte[] bytManagerId = ASCIIEncoding.ASCII.GetBytes(ManagerId);
                // TxnRefNo must parse as a 64-bit integer and DPMessageCode as a 32-bit integer,
                // or a FormatException sends control to the catch. BitConverter writes them in the
                // machine's byte order.
                byte[] bytTxnRefNo = BitConverter.GetBytes(Convert.ToInt64(TxnRefNo));
                byte[] bytDPMsgCode = BitConverter.GetBytes(Convert.ToInt32(DPMessageCode));
                // Strings are copied at their actual ASCII length with no terminator or padding.
                // Bytes that are never written stay zero because new arrays are zero-filled, and
                // characters outside ASCII become '?'.
                byte[] bytDealerId = ASCIIEncoding.ASCII.GetBytes(DealerId);
                byte[] bytGroupId = ASCIIEncoding.ASCII.GetBytes(GroupId);
                byte[] bytDealerCode = ASCIIEncoding.ASCII.GetBytes(DealerCode);
                byte[] bytScripName = ASCIIEncoding.ASCII.GetBytes(ISIN);
                byte[] bytBenfID = ASCIIEncoding.ASCII.GetBytes(DPBenificiaryId);
                byte[] bytquantity = BitConverter.GetBytes(IncrementalQuantity);
                byte[] bytCollatQty = BitConverter.GetBytes(CollateralQuantity);
                byte[] bytCollaPrice = BitConverter.GetBytes(CollateralPrice);
                byte[] bytHaircutPer = BitConverter.GetBytes(Convert.ToInt32(HaircutPercentage));
                byte[] bytFnType = BitConverter.GetBytes(Convert.ToInt32(functionType));
                byte[] bytSize = BitConverter.GetBytes(Convert.ToInt32(requestType));
                byte[] bytReqSize = BitConverter.GetBytes(Convert.ToInt32(strucutreSize));
                byte[] bytStructSize = BitConverter.GetBytes(Convert.ToInt32(requestSize));


                // Encoding.GetBytes throws on a null string, so MGRDealerId and RequestStatusFlag
                // must be set before this method runs.
                byte[] bytPGDealerId = ASCIIEncoding.ASCII.GetBytes(MGRDealerId);
                byte[] bytFlag = ASCIIEncoding.ASCII.GetBytes(RequestStatusFlag);

                // Copy bytes to byte array
                if (GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(strManagerVersion)
                    && DPMessageCode == ConfigManager.DP_ALLOCATION_MSGCODE)
                {
                    // The extended layout applies only to an integrated version sending the
                    // allocation message code, so integratedIndent is always 2 in this branch.
                    // With the "N" setting requestType = 13+112-8+2 = 119; with any other setting
                    // it is 13+116-8+2 = 123.
                    if (PGConfigManager.DP_ALLOCATION_NEW_STRUCTURE == "N")
                    {
                        requestType = requestSize + 112 - 8 + integratedIndent;
                    }
                    else
                    {
                        requestType = requestSize + 116 - 8 + integratedIndent;
                    }

                    // Same for both settings: 13+131+2 = 146.
                    strucutreSize = requestSize + 131 + integratedIndent;

                    // The size arrays are rebuilt because the ones above were encoded from the
                    // base-layout values.
                    bytSize = BitConverter.GetBytes(Convert.ToInt32(requestType));
                    bytReqSize = BitConverter.GetBytes(Convert.ToInt32(strucutreSize));

                    // These three fields exist only in this layout; CVFValue and PledgedQuantity
                    // are 4-byte integers and BuyPrice is an 8-byte double.
                    byte[] bytCVFValue = BitConverter.GetBytes(Convert.ToInt32(CVFValue));
                    byte[] bytBuyPrice = BitConverter.GetBytes(BuyPrice);
                    byte[] bytPledgedQty = BitConverter.GetBytes(Convert.ToInt32(PledgedQuantity));

                    byte[] structbyteReq;

                    if (PGConfigManager.DP_ALLOCATION_NEW_STRUCTURE == "N")
                    {
                        // Body length is 127+2 = 129 for "N" and 131+2 = 133 otherwise, since the
                        // second form adds the 4-byte pledged quantity.
                        structbyteReq = new byte[127 + integratedIndent];
                    }
                    else
                    {
                        structbyteReq = new byte[131 + integratedIndent];
                    }
                    // The trailing offset comments assume integratedIndent is 0. Here it is 2, so
                    // the fields land two bytes later: dealer code at 26, dealer id at 32, group
                    // id at 48, ISIN at 64, beneficiary id at 78, quantities at 87 and 91, price
                    // at 95, haircut at 103, CVF at 107 and buy price at 111.
                    Buffer.BlockCopy(bytTxnRefNo, 0, structbyteReq, 0, bytTxnRefNo.Length);
                    Buffer.BlockCopy(bytDPMsgCode, 0, structbyteReq, 7, bytDPMsgCode.Length);
                    Buffer.BlockCopy(bytPGDealerId, 0, structbyteReq, 11, bytPGDealerId.Length);
                    Buffer.BlockCopy(bytDealerCode, 0, structbyteReq, 19 + 4 + integratedIndent + 1, bytDealerCode.Length);//24
                    Buffer.BlockCopy(bytDealerId, 0, structbyteReq, 25 + 4 + integratedIndent + 1, bytDealerId.Length);//30
                    Buffer.BlockCopy(bytGroupId, 0, structbyteReq, 41 + 4 + integratedIndent + 1, bytGroupId.Length);//46
                    Buffer.BlockCopy(bytScripName, 0, structbyteReq, 57 + 4 + integratedIndent + 1, bytScripName.Length);//62
                    Buffer.BlockCopy(bytBenfID, 0, structbyteReq, 71 + 4 + integratedIndent + 1, bytBenfID.Length);//76
                    Buffer.BlockCopy(bytquantity, 0, structbyteReq, 80 + 4 + integratedIndent + 1, bytquantity.Length);//85
                    Buffer.BlockCopy(bytCollatQty, 0, structbyteReq, 84 + 4 + integratedIndent + 1, bytCollatQty.Length); //89
                    Buffer.BlockCopy(bytCollaPrice, 0, structbyteReq, 88 + 4 + integratedIndent + 1, bytCollaPrice.Length);//93
                    Buffer.BlockCopy(bytHaircutPer, 0, structbyteReq, 96 + 4 + integratedIndent + 1, bytHaircutPer.Length);//101
                    Buffer.BlockCopy(bytCVFValue, 0, structbyteReq, 100 + 4 + integratedIndent + 1, bytCVFValue.Length);//105
                    Buffer.BlockCopy(bytBuyPrice, 0, structbyteReq, 104 + 4 + integratedIndent + 1, bytBuyPrice.Length);//109

                    // With "N" the flag follows the buy price at 119. Otherwise the pledged
                    // quantity takes 119 to 122 and the flag moves to 123.
                    if (PGConfigManager.DP_ALLOCATION_NEW_STRUCTURE == "N")
                    {
                        Buffer.BlockCopy(bytFlag, 0, structbyteReq, 112 + 4 + integratedIndent + 1, bytFlag.Length);//117
                    }
                    else
                    {
                        Buffer.BlockCopy(bytPledgedQty, 0, structbyteReq, 112 + 4 + integratedIndent + 1, bytPledgedQty.Length);//117
                        Buffer.BlockCopy(bytFlag, 0, structbyteReq, 116 + 4 + integratedIndent + 1, bytFlag.Length);//121
                    }

                    if (PGConfigManager.DP_ALLOCATION_NEW_STRUCTURE == "N")
                    {
                        // The outer buffer is 204+2+2 = 208 for "N" and 212 otherwise. The body
                        // copied at 76+2 = 78 ends at byte 206 or 210, so it fits in both cases.
                        bytReq = new byte[204 + integratedIndent + integratedIndent];
                    }
                    else
                    {
                        bytReq = new byte[208 + integratedIndent + integratedIndent];
                    }


                    // Header: manager id ASCII from 0, TxnRefNo at 50, function type at 57, base
                    // size at 59, structure size at 70, request type at 74+indent, and the body
                    // from 76+indent.
                    Buffer.BlockCopy(bytManagerId, 0, bytReq, 0, bytManagerId.Length);
                    Buffer.BlockCopy(bytTxnRefNo, 0, bytReq, 50, bytTxnRefNo.Length);
                    Buffer.BlockCopy(bytFnType, 0, bytReq, 57, bytFnType.Length);
                    Buffer.BlockCopy(bytStructSize, 0, bytReq, 59, bytStructSize.Length);
                    Buffer.BlockCopy(bytReqSize, 0, bytReq, 70, bytReqSize.Length);
                    Buffer.BlockCopy(bytSize, 0, bytReq, 74 + integratedIndent, bytSize.Length);
                    Buffer.BlockCopy(structbyteReq, 0, bytReq, 76 + integratedIndent, structbyteReq.Length);
                }
                else
                {
                    // Covers every non-integrated version, and integrated versions with any other
                    // message code. Indent 0 gives a 192-byte request and a 115-byte body starting
                    // at 76; indent 2 gives 196 and 117 starting at 78, so the body ends at byte
                    // 190 or 194.
                    bytReq = new byte[192 + integratedIndent + integratedIndent];
                    byte[] structbyteReq = new byte[115 + integratedIndent];
                    Buffer.BlockCopy(bytTxnRefNo, 0, structbyteReq, 0, bytTxnRefNo.Length);
                    Buffer.BlockCopy(bytDPMsgCode, 0, structbyteReq, 7, bytDPMsgCode.Length);
                    Buffer.BlockCopy(bytPGDealerId, 0, structbyteReq, 11, bytPGDealerId.Length);
                    Buffer.BlockCopy(bytDealerCode, 0, structbyteReq, 19 + 4 + integratedIndent + 1, bytDealerCode.Length);//24
                    Buffer.BlockCopy(bytDealerId, 0, structbyteReq, 25 + 4 + integratedIndent + 1, bytDealerId.Length);//30
                    Buffer.BlockCopy(bytGroupId, 0, structbyteReq, 41 + 4 + integratedIndent + 1, bytGroupId.Length);//46
                    Buffer.BlockCopy(bytScripName, 0, structbyteReq, 57 + 4 + integratedIndent + 1, bytScripName.Length);//62
                    Buffer.BlockCopy(bytBenfID, 0, structbyteReq, 71 + 4 + integratedIndent + 1, bytBenfID.Length);//76
                    Buffer.BlockCopy(bytquantity, 0, structbyteReq, 80 + 4 + integratedIndent + 1, bytquantity.Length);//85
                    Buffer.BlockCopy(bytCollatQty, 0, structbyteReq, 84 + 4 + integratedIndent + 1, bytCollatQty.Length); //89
                    Buffer.BlockCopy(bytCollaPrice, 0, structbyteReq, 88 + 4 + integratedIndent + 1, bytCollaPrice.Length);//93
                    Buffer.BlockCopy(bytHaircutPer, 0, structbyteReq, 96 + 4 + integratedIndent + 1, bytHaircutPer.Length);//101
                    // In this layout the flag directly follows the haircut percentage, at 105
                    // (indent 0) or 107 (indent 2).
                    Buffer.BlockCopy(bytFlag, 0, structbyteReq, 100 + 4 + integratedIndent + 1, bytFlag.Length);//105

                    Buffer.BlockCopy(bytManagerId, 0, bytReq, 0, bytManagerId.Length);
                    Buffer.BlockCopy(bytTxnRefNo, 0, bytReq, 50, bytTxnRefNo.Length);
                    Buffer.BlockCopy(bytFnType, 0, bytReq, 57, bytFnType.Length);
                    Buffer.BlockCopy(bytStructSize, 0, bytReq, 59, bytStructSize.Length);
                    Buffer.BlockCopy(bytReqSize, 0, bytReq, 70, bytReqSize.Length);
                    Buffer.BlockCopy(bytSize, 0, bytReq, 74 + integratedIndent, bytSize.Length);
                    Buffer.BlockCopy(structbyteReq, 0, bytReq, 76 + integratedIndent, structbyteReq.Length);
                }
            }
            catch (Exception ex)
            {
                // Uses the static logger with the "DP" category rather than objLogWriter.
                LogWriter.WriteLog("clsDPOMSRequest.cs", "GenerateDPBytes", ex.ToString(), "DP");
            }
            return bytReq;

        }

        /// <summary>
        /// Send the bytes message to OMS/RMS
        /// </summary>
        public bool SendDataToOMS(string strManagerVersion)
        {
            // A new instance logger is created on every call, and CheckResponse, InsertErrorMsg
            // and GetManagerVersion log through it later.
            objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
            bool bStatus = false;
            try
            {
                // Passes the caller's version through; an empty string makes GenerateDPBytes look
                // the version up itself.
                byte[] bytRequest = GenerateDPBytes(strManagerVersion);
                // Writes the bytes as a byte-array message to the queue at PG_MSMQ_PATH. bStatus
                // becomes true once WriteMessage returns without throwing.
                OrdrEQueuewriter writer = new OrdrEQueuewriter(PGConfigManager.PG_MSMQ_PATH, MessageFormat.ByteArray);
                writer.WriteMessage(bytRequest);
                bStatus = true;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsDPOMSRequest.cs", "SendDataToOMS", ex.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        ///     Method of allocating/deallocating the stock collateral quantity for a working order
        /// </summary>
        /// <param name="strpManagerIp">Manager Name 14 Char</param>
        /// <param name="strOdinConnection">Connection string for Odin DB</param>
        /// <param name="strDPConnection">Connection string for DP Data Base</param>
        /// <param name="strpUserId">User Login Id</param>
        /// <param name="strpGroupId">User Login Group Id</param>
        /// <param name="strpExchange">Exchnage N</param>
        /// <param name="strpDPBankId">DP Bank ID</param>
        /// <param name="strpISIN">ISIN Number</param>
        /// <param name="strpDPBenificiayId">DP BEneficiary ID</param>
        /// <param name="ipIncrementalQuantity">Quantity the user transferred/ retuned</param>
        /// <param name="ipCollateralQuantity"> Existing Collateral Stock</param>
        /// <param name="strpDealerCode">User Login Dealer Code</param>
        /// <param name="dblpCollateralPrice">Current Market price of the stock (last traded price of the stock)</param>
        /// <param name="ipHaircutPercentage">Haircut(%) of the stock</param>
        /// <param name="strPGDealerId">Added for MGRDealer ID</param>
        public string DPAllocDeallocRequest
        (
            string strpManagerIp
            , string strOdinConnection
            , string strDPConnection
            , string strpUserId
            , string strpGroupId
            , string strpExchange
            , string strpDPBankId
            , string strpISIN
            , string strpDPBenificiayId
            , int ipIncrementalQuantity
            , int ipCollateralQuantity
            , string strpDealerCode
            , double dblpCollateralPrice
            , int ipHaircutPercentage
            , int ipDPMessageCode
            , string strpDesc
            , string strTxnRefNo
            , string strPGDealerId = "" // Added for MGRDealer ID
            , string strManagerVersion = ""// Manager Version
            )
        {


            // The method returns "Y" only when both the queue write and the database insert
            // succeed, and "N" in every other case.
            string strStatus = string.Empty;
            try
            {

                string strSql = "";
                // The DP connection is opened before anything else, so a bad connection string or
                // an unreachable server reaches the outer catch and returns "N" before any message
                // is queued.
                SqlConnection myCon = new SqlConnection();
                SqlCommand myCmd = new SqlCommand();

                myCon.ConnectionString = strDPConnection;
                myCon.Open();

                myCmd.Connection = myCon;
                // A CommandTimeout of 0 makes the insert wait with no time limit.
                myCmd.CommandTimeout = 0;

                try
                {
                    // When no manager dealer id is supplied, it is fetched by the manager name
                    // through stp_GetManagerDealerID on the web admin database.
                    if (strPGDealerId == "")
                    {
                        Database vVerifyTransaction = DatabaseFactory.CreateDatabase(GenericConfigManager.WEBADMIN_CONN_STRING, true);
                        strPGDealerId = Convert.ToString(vVerifyTransaction.ExecuteScalar("stp_GetManagerDealerID", strpManagerIp));
                    }

                    // These properties must be set before SendDataToOMS, because GenerateDPBytes
                    // reads all of them.
                    this.ManagerId = strpManagerIp;
                    this.DealerId = strpUserId;
                    this.GroupId = strpGroupId;
                    this.DealerCode = strpDealerCode;
                    this.DPBenificiaryId = strpDPBenificiayId;
                    this.ISIN = strpISIN;
                    this.IncrementalQuantity = ipIncrementalQuantity;
                    this.CollateralQuantity = ipCollateralQuantity;
                    this.CollateralPrice = dblpCollateralPrice;
                    this.HaircutPercentage = ipHaircutPercentage;
                    this.MGRDealerId = strPGDealerId;
                    this.DPMessageCode = Convert.ToString(ipDPMessageCode);
                    this.TxnRefNo = strTxnRefNo;
                    // The message is queued before the insert runs. A queue failure returns "N"
                    // with no row written, while an insert failure after a successful send still
                    // returns "N" even though the message was already queued.
                    this.RequestStatusFlag = "Y";

                    // Send the message to OMS
                    if (!this.SendDataToOMS(strManagerVersion))
                        return "N";

                    // String arguments are quote-escaped and numbers are appended unquoted. The
                    // positional order must match the parameters of stp_InsertDPOMSRequest.
                    strSql = "Exec stp_InsertDPOMSRequest '" + EscapeSql(strTxnRefNo) + "','" + EscapeSql(DealerId) + "','" + EscapeSql(GroupId) + "', '" + EscapeSql(DealerCode) + "', '" + EscapeSql(MGRDealerId) + "', ";
                    strSql += "'" + EscapeSql(ManagerId) + "', '" + EscapeSql(strpExchange) + "', '" + EscapeSql(strpDPBankId) + "', '" + EscapeSql(DPBenificiaryId) + "', '" + EscapeSql(ISIN) + "', " + IncrementalQuantity + ", ";
                    strSql += CollateralQuantity + ", " + CollateralPrice + ", " + HaircutPercentage + ", " + ipDPMessageCode + ", '" + EscapeSql(strpDesc) + "'";

                    myCmd.CommandType = CommandType.Text;
                    myCmd.CommandText = strSql;
                    myCmd.ExecuteNonQuery();
                }
                catch (Exception oException)
                {
                    // The inner catch returns "N", and the finally block still disposes the
                    // command and closes the connection.
                    LogWriter.WriteLog("clsDPOMSRequest.cs", "DPAllocDeallocRequest", oException.ToString(), "DP");
                    return "N";
                }
                finally
                {
                    myCmd.Dispose();

                    if (myCon.State != ConnectionState.Closed)
                        myCon.Close();
                    myCon.Dispose();
                }

                // Reached only after the insert has run without throwing.
                return "Y";
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("clsDPOMSRequest.cs", "DPAllocDeallocRequest", ex.ToString(), "DP");
                return "N";
            }
        }

        /// <summary>
        ///     Method which is checking response for a corresponding DPTransaction Id
        /// </summary>
        /// <param name="strDPTranId">DP Transaction ID</param>
        /// <param name="strDPDBConn">Connection string for DP DB</param>
        /// <returns>Status and Error Message</returns>
        public string CheckResponse(string strDPTranId, string strDPDBConn)
        {
            string strOutMsg = string.Empty;
            int iInnerLoop = 0;
            try
            {
                // PG_FALoops must parse as an integer, or the catch returns the no-response
                // message. A value of 0 or less skips the loop and returns an empty string.
                int iFALoops = Convert.ToInt32(PGConfigManager.PG_FALoops);

                Database vVerifyTransaction = DatabaseFactory.CreateDatabase(strDPDBConn, true);
                // Sleeps 500 ms before each query, so waiting for a missing reply takes at least
                // loops × 0.5 s; for example, 10 loops take about 5 seconds.
                for (iInnerLoop = 0; iInnerLoop < iFALoops; iInnerLoop++)
                {
                    System.Threading.Thread.Sleep(500);
                    DataSet oInResult = vVerifyTransaction.ExecuteDataSet("stp_GetDPTransactionId", strDPTranId);
                    if (oInResult != null && oInResult.Tables.Count > 0)
                    {
                        DataTable oInTable = oInResult.Tables[0];
                        if (oInTable.Rows.Count > 0)
                        {
                            // The first column is the status and the second the message text. Only
                            // a trimmed status of "1" ends polling, with "Y|" followed by the
                            // message.
                            string strStatus = Convert.ToString(oInTable.Rows[0][0]);
                            string strMessage = Convert.ToString(oInTable.Rows[0][1]);

                            if (strStatus.Trim() == "1")
                            {
                                strOutMsg = "Y|" + strMessage;
                                break;
                            }
                            else
                            {

                                // Any other status, or no rows, just sets the failure text and
                                // keeps polling, so the result after the last attempt is "N|No
                                // Response received".
                                strOutMsg = "N|No Response received";
                                
                            }
                        }
                        else
                            strOutMsg = "N|No Response received";
                    }
                    else
                        strOutMsg = "N|No Response received";
                }
            }
            catch (Exception ex)
            {
                // Logs through the instance logger set up by SendDataToOMS.
                objLogWriter.WriteLog("clsDPOMSRequest.cs", "CheckResponse", ex.ToString());
                strOutMsg = "N|No Response received";
            }
            return strOutMsg;
        }

        /// <summary>
        /// Method To Insert the Records in the Addition Release Log Table
        /// </summary>
        public void InsertErrorMsg(string sUserId, string sGroupId, string sScripName, string sISINNo, int nQuantity,
                                   string sDPBeneficiaryId, string strError, string strStatus)
        {
            try
            {
                string query = "";
                int iErrorNo = 0;
                string strErrorMsg = "";

                // Parameters are positional for stp_InsertReleaseTransactionUpdateLog. Strings are
                // quote-escaped and nQuantity is appended unquoted.
                query = "Exec stp_InsertReleaseTransactionUpdateLog '" + EscapeSql(sUserId) + "', '" + EscapeSql(sGroupId) + "', ";
                query = query + "'" + EscapeSql(sScripName) + "', '" + EscapeSql(sISINNo) + "', " + nQuantity + ",";
                query = query + "'" + EscapeSql(sDPBeneficiaryId) + "', '" + EscapeSql(strError) + "', '" + EscapeSql(strStatus) + "'";

                // DataFetcher reports failure through iErrorNo and strErrorMsg rather than by
                // throwing, which is why the error number is checked next.
                dfDPResp1.ExecuteQuery(query, ref iErrorNo, ref strErrorMsg);
                dfDPResp1.CloseConnection();

                if (iErrorNo != 0)
                {
                    objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertErrorMsg", strErrorMsg);
                }

            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmDPTransactionLog.cs", "InsertErrorMsg", ex.ToString());
            }
            finally
            {
                // Closes the shared fetcher if an exception skipped the close above; after a
                // normal run IsConnected is expected to be false and nothing more happens.
                if (dfDPResp1 != null && dfDPResp1.IsConnected)
                    dfDPResp1.CloseConnection();
            }
        }

        /// <summary>
        /// Runs stp_GetUserManagerVersion on the given database and returns its scalar result as
        /// text. GenerateDPBytes compares that text with the integrated 10.X list to choose the
        /// layout.
        /// </summary>
        public string GetManagerVersion(string strODINDBConnection)
        {
            string strManagerVersion = "9.1.0.5";
            try
            {
                Database vVerifyTransaction = DatabaseFactory.CreateDatabase(strODINDBConnection, true);
                strManagerVersion = Convert.ToString(vVerifyTransaction.ExecuteScalar("stp_GetUserManagerVersion"));
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("clsDPPMSRequest.cs", "GetManagerVersion", ex.ToString());
                strManagerVersion = "9.1.0.5";
            }
            return strManagerVersion;
        }
    }

}
