/*
 * Handles one payment-gateway callback and turns it into recorded fund movements.
 * ProcessAllBankResponse reads provisional reference, amount and currency from the posted fields
 * by bank id. It then has DataReceiver build a BankResponse, loads the manager's database login
 * from the web admin database and reloads the stored request. It records the response through
 * stp_InsertBankResponse, then routes by product id: IPO and mutual fund go to HandleIPO or
 * HandleMutualFund, and cash deposits push periodicity limits and fund-allocation rows to both
 * databases and send optional notifications. Instance fields set during that run, notably
 * strAuthConn, dblAmount and PGWriteQueuePath, are read by the helper methods, so those helpers
 * depend on ProcessAllBankResponse having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using FT.PG.PaymentGatewayLog;
using GenericDBManipulation;
using FT.GenericBL;
using FT.PG.OMSDepositStruct;
using FT.PG.DataSender;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace FT.PG.SendRequest
{
    /// <summary>
    /// Per-callback state lives in instance fields that are overwritten rather than reset. A reused
    /// instance can carry values such as strDate, strCustomerId or strMappedPeriodicities from an
    /// earlier call into a path that does not reassign them.
    /// </summary>
    public class AllBankResponse
    {
        /// <summary>
        /// The field initializers below already create a DataReceiver and a BankResponse; the
        /// constructor replaces both and binds df, the shared fetcher for the payment-gateway
        /// database, to its connection string.
        /// </summary>
        public AllBankResponse()
        {
            strPGConnection = GenericConfigManager.PG_CONN_STRING;
            strWAConnection = GenericConfigManager.WEBADMIN_CONN_STRING;
            drecv = new FT.PG.DataSender.DataReceiver();
            bankresponse = new FT.PG.SendRequest.BankResponse();
            // df is reused by most queries in this class, and each use is followed by
            // CloseConnection, so no call relies on a connection left open by an earlier one.
            df = new DataFetcher(strPGConnection);
            objLogWriter = new PaymentGateway.PGAdmin.LogWriter(PGConfigManager.PG_PGLog);
        }
        DataReceiver drecv = new DataReceiver();
        BankResponse bankresponse = new BankResponse();
        string strCustomerId = "";
        string strAgencyId = "";
        string strCurrency = "";
        string strDate = "";

        private string strCash;
        string strProductType;
        string strManagerId;
        private string strPGConnection = "";
        private string strODINConnection = "";
        private string strWAConnection = "";
        private string strErrorMessage = "";
        string strTransactionReferenceNo = "";
        private PaymentGateway.PGAdmin.LogWriter objLogWriter;
        private DataFetcher df;
        private DataFetcher dfIPO;
        /// <summary>
        /// Holds the amount parsed from the callback at first, then the stored nAmount from the
        /// request row. Error logging and the deposit path use whichever value is current at that
        /// point.
        /// </summary>
        private double dblAmount;
        /// <summary>
        /// Filled from the manager settings row; an empty value stops processing before any
        /// response is recorded, and the deposit queue and fund withdrawal both write to this path.
        /// </summary>
        string PGWriteQueuePath = "";
        private DataFetcher dfOdin;
        /// <summary>
        /// Built from the decrypted manager login in ProcessAllBankResponse; HandleIPO and
        /// HandleMutualFund open their manager-side connections with it, so calling them on a fresh
        /// instance leaves this empty.
        /// </summary>
        String strAuthConn = "";
        string strToAccNo = string.Empty;
        string strDesc = string.Empty;
        string strProductName = string.Empty;
        string strUPIID = string.Empty;
        /// <summary>
        /// Accumulates the names of the mapped periodicities joined by " | " and is sent as
        /// ExchangePeriodictiy in the fund-intimation post; it is reset only when the limits flag
        /// is ON.
        /// </summary>
        string strMappedPeriodicities = string.Empty;

        /// <summary>
        /// Returns "N" on any failure it detects. It returns "Y" when a cash deposit completes, the
        /// success text for hold releases, IPO and mutual fund, or the raw database error text when
        /// a fund-allocation insert fails. The strProductType and strManagerId parameters are
        /// replaced by stored values partway through, so later error rows carry the stored ones.
        /// </summary>
        public string ProcessAllBankResponse(string sFromCustId, string strProductType, string strManagerId,
                                string strPID, string strBankId, NameValueCollection colpResponse)
        {
            // Every exception inside, including a non-numeric amount, a missing pipe field or an
            // empty result set, ends in the catch below, which records a fixed message and returns
            // "N".
            try
            {
                int iResult = 0;
                string strError = "";
                string strInterfaceType = "";
                string strBlockThirdParty = "";
                string strGroupId = "";
                string strODINDBName = "";
                string sGroupId = "";
                string sFromAccNo = "";

                SqlDataReader sqlReader;
                StructGen structResponse = new StructGen();

                if (strBankId == "ICI")
                {
                    structResponse.GetValue(colpResponse, "BID");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "PRN");  //MerchantTxnID
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = structResponse.GetValue(colpResponse, "CRN");
                    string strPAID = structResponse.GetValue(colpResponse, "PAID");
                }
                else if (strBankId == "ATOMPG" || strBankId == "ATOMPGDC" || strBankId == "UPIATOM")
                {
                    structResponse.GetValue(colpResponse, "BID");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "MerchantTxnID");
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    string strStatus = structResponse.GetValue(colpResponse, "STATUS");
                }
                else if (strBankId == "CBIHOLD")
                {
                    structResponse.GetValue(colpResponse, "inbrefno");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "req_id");
                    string strAmount = structResponse.GetValue(colpResponse, "lien_amt");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    string strStatus = structResponse.GetValue(colpResponse, "status");
                }
                else if (strBankId == "TMB")
                {
                    structResponse.GetValue(colpResponse, "BankRefNo");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "TxnRefNo");
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    string strStatus = structResponse.GetValue(colpResponse, "STATUS");
                }
                else if (strBankId == "HDFCS2S" || strBankId == "TechView1")
                {
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "TXNREFNO");
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                }
                else if (strBankId == "KOTAK")
                {
                    // The msg field is pipe-delimited and must have at least eight parts. The
                    // reference is part 4, the amount part 5 and the status part 7, so
                    // "a|b|c|d|R1|100.00|g|S" gives reference R1 and amount 100.
                    string[] arrMsg = structResponse.GetValue(colpResponse, "msg").Split('|');
                    string strStatus = arrMsg[7];
                    strTransactionReferenceNo = arrMsg[4];
                    string strAmount = arrMsg[5];
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";

                }
                else if (strBankId == "FED")
                {
                    structResponse.GetValue(colpResponse, "BID");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "PRN");
                    // PRN carries reference and account joined by a dot. "TX9.12345" yields
                    // reference "TX9" and, below, sFromAccNo "12345". A PRN with no dot makes
                    // IndexOf return -1, and Substring(0, -1) throws.
                    strTransactionReferenceNo = strTransactionReferenceNo.Substring(0, strTransactionReferenceNo.IndexOf('.'));
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    sFromAccNo = structResponse.GetValue(colpResponse, "PRN");
                    sFromAccNo = sFromAccNo.Substring(sFromAccNo.IndexOf('.') + 1);
                }
                else if (strBankId == "UPIHDFC")
                {
                    string[] arrMsg;
                    // Fields are positional in the pipe-split msg: 0 bank id, 1 reference, 2
                    // amount, 4 PID, so at least five parts are needed.
                    arrMsg = structResponse.GetValue(colpResponse, "msg").Split('|');
                    strTransactionReferenceNo = arrMsg[1];
                    string strBID = arrMsg[0];
                    string strAmount = arrMsg[2];
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    string strPID1 = arrMsg[4];
                }
                else if (strBankId == "UPIRAZORPAY" || strBankId == "RAZORPAY")
                {
                    structResponse.GetValue(colpResponse, "BankRefNo");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "TxnRefNo");
                    string strAmount = structResponse.GetValue(colpResponse, "Amount");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                }
                else if (strBankId == "IOB")
                {
                    // The pipe-split msg needs at least four parts: the reference sits at index 2
                    // and the amount at index 3.
                    string[] arrMsg = structResponse.GetValue(colpResponse, "msg").Split('|');
                    _ = arrMsg[1];
                    strTransactionReferenceNo = arrMsg[2];
                    string strAmount = arrMsg[3];
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                }
                else if (strBankId == "UTI")
                {
                    structResponse.GetValue(colpResponse, "BID");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "PRN");
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = structResponse.GetValue(colpResponse, "CRN");
                    string strPAID = structResponse.GetValue(colpResponse, "PAID");
                }
                else if (strBankId == "PNBDIRECT")
                {
                    structResponse.GetValue(colpResponse, "BID");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "PRN");
                    string strAmount = structResponse.GetValue(colpResponse, "AMT");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";

                }
                else
                {
                    structResponse.GetValue(colpResponse, "TransactionId");
                    strTransactionReferenceNo = structResponse.GetValue(colpResponse, "BlockTranNum");
                    string strAmount = structResponse.GetValue(colpResponse, "Amount");
                    dblAmount = Convert.ToDouble(strAmount);
                    strCurrency = "INR";
                    string strMessage = structResponse.GetValue(colpResponse, "Message");
                }

                // The interface type, third-party block flag and group id come from the first row
                // only. If no row is returned they stay empty and are still passed to
                // FormResponseStruct. DataFetcher reports failure through iResult and strError,
                // not by throwing.
                string strQuery = "EXEC stp_GetActiveBankDetails '" + EscapeSqlLiteral(strBankId) + "'";
                sqlReader = df.ExecuteReader(strQuery, ref iResult, ref strError);

                if (iResult != 0)
                {
                    df.CloseConnection();
                    objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                    strErrorMessage = "Error in fetching bank details";
                    InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                        this.strCurrency, strBankId, strProductType, strManagerId,
                                        strPID, this.strErrorMessage, "F");
                    return "N";
                }

                if (sqlReader.Read())
                {
                    strInterfaceType = sqlReader["sInterfaceType"].ToString();
                    strBlockThirdParty = sqlReader["BlockThirdParty"].ToString();
                    strGroupId = sqlReader["nGroupId"].ToString();
                }
                // The reader is closed before the connection because df is reused for the next
                // query.
                sqlReader.Close();
                df.CloseConnection();
                // From here most queries key on bankresponse.TransactionReferenceNo as parsed by
                // FormResponseStruct, not on the provisional field read above.
                bankresponse = drecv.FormResponseStruct(colpResponse, strInterfaceType, strBankId, strGroupId, strBlockThirdParty);

                // first read in web domain odin database 

                String sqlQueryOdin = "";
                int resultOdin = 0;
                // The manager id is trimmed and looked up in the web admin database to get the
                // manager database address, name, login, encrypted password and write-queue path.
                sqlQueryOdin = "Exec stp_ViewOdinManagerSettings '" + EscapeSqlLiteral(strManagerId.Trim()) + "'";
                DataFetcher df1 = new DataFetcher(GenericConfigManager.WEBADMIN_CONN_STRING);
                DataTable dtOdinTable = new DataTable();
                dtOdinTable = df1.ExecuteTable(sqlQueryOdin, ref resultOdin, ref strError);

                string IPAddress = string.Empty;
                string DatabaseName = "";
                string LoginId = "";
                string strPassword = "";

                // Three distinct failures share one outcome: a query error, no settings row, or an
                // empty queue path each record "Write Queue path not found" and return "N". In the
                // last two cases strError may be empty in the log.
                if (resultOdin == 0)
                {
                    if (dtOdinTable.Rows.Count > 0)
                    {
                        //Store the Manager datails which are required to send the request to ODIN

                        IPAddress = dtOdinTable.Rows[0]["sDBIP"].ToString().Trim();
                        DatabaseName = dtOdinTable.Rows[0]["sDBName"].ToString().Trim();
                        LoginId = dtOdinTable.Rows[0]["sDBLoginId"].ToString().Trim();
                        strPassword = dtOdinTable.Rows[0]["sDBPassword"].ToString().Trim();
                        PGWriteQueuePath = dtOdinTable.Rows[0]["sWriteQueuePath"].ToString().Trim();

                        if (PGWriteQueuePath == "")
                        {
                            strErrorMessage = "Write Queue path not found";
                            this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                                this.strCurrency, strBankId, strProductType, strManagerId,
                                                strPID, this.strErrorMessage, "F");
                            objLogWriter.WriteLog("AllBankResponse.cs", "CheckLoginDetails", strError.Trim());
                            return "N";
                        }
                    }
                    else
                    {
                        strErrorMessage = "Write Queue path not found";
                        InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                            this.strCurrency, strBankId, strProductType, strManagerId,
                                            strPID, this.strErrorMessage, "F");
                        objLogWriter.WriteLog("AllBankResponse.cs", "CheckLoginDetails", strError.Trim());
                        return "N";
                    }

                }
                else
                {
                    strErrorMessage = "Write Queue path not found";
                    InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                        this.strCurrency, strBankId, strProductType, strManagerId,
                                        strPID, this.strErrorMessage, "F");
                    objLogWriter.WriteLog("AllBankResponse.cs", "CheckLoginDetails", strError.Trim());
                    return "N";
                }
                df1.CloseConnection();

                // The decrypted password is placed in a plain Server/DataBase/Uid/Pwd connection
                // string. It is kept in strAuthConn for every later write to the manager database
                // in this class.
                string strDBPassword = FT.iNetNet.CommonMethods.Decrypting(strPassword);
                strAuthConn = "Server=" + IPAddress + ";DataBase=" + DatabaseName + ";Uid=" + LoginId + ";Pwd=" + strDBPassword;

                // The parsed response is logged before any database update, so a later failure
                // still leaves the raw callback on record.
                RequestResponseLog MyLog = new RequestResponseLog(PGConfigManager.PG_PGLog);
                MyLog.WriteResponse(bankresponse, strInterfaceType);

                // strSProductType stays "1" only when the stored-request lookup below is skipped;
                // otherwise sProductId replaces it.
                string strSProductType = "1"; //default product will be 1 (Currency)
                // Looked up once against the manager database; the version selects mapped
                // periodicities, product names and the post-response limit behaviour.
                String sManagerVersion = this.GetManagerVersion(strAuthConn);
                // With HDFCEPI the stored request is not read, so strCustomerId, strDate,
                // sGroupId, strUPIID, strToAccNo and strDesc keep their current field values,
                // which are empty on a fresh instance.
                if (strBankId.Trim() != "HDFCEPI")
                {
                    DataSet RequestDetailsDataset = new DataSet();
                    string strOdinRequest = "Exec stp_GetBankRequestDetails '" + EscapeSqlLiteral(strBankId) + "'," +
                                            "'" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "'," +
                                            "'" + EscapeSqlLiteral(strInterfaceType) + "'";
                    // Rows[0] is read without a row-count check, so a reference with no stored
                    // request throws and ends in the outer catch. The stored currency and amount
                    // replace the values taken from the callback.
                    RequestDetailsDataset = df.ExecuteDataSet(strOdinRequest, ref iResult, ref strError);

                    df.CloseConnection();
                    if (iResult != 0)
                    {
                        objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                        this.strErrorMessage = "Failed to update the transaction";
                        this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                                    this.strCurrency, strBankId, strProductType, strManagerId,
                                                    strPID, this.strErrorMessage, "F");
                        return "N";
                    }

                    strCustomerId = RequestDetailsDataset.Tables[0].Rows[0]["sFromCustId"].ToString();
                    strAgencyId = RequestDetailsDataset.Tables[0].Rows[0]["sMerchantId"].ToString();
                    strCurrency = RequestDetailsDataset.Tables[0].Rows[0]["sCurrency"].ToString();
                    dblAmount = Convert.ToDouble(RequestDetailsDataset.Tables[0].Rows[0]["nAmount"].ToString());
                    strDate = RequestDetailsDataset.Tables[0].Rows[0]["sDateTime"].ToString();
                    sFromAccNo = RequestDetailsDataset.Tables[0].Rows[0]["sFromAccNo"].ToString();
                    strSProductType = RequestDetailsDataset.Tables[0].Rows[0]["sProductId"].ToString();
                    sGroupId = RequestDetailsDataset.Tables[0].Rows[0]["sGroupId"].ToString();
                    strUPIID = Convert.ToString(RequestDetailsDataset.Tables[0].Rows[0]["sUPIID"]);
                    strToAccNo = Convert.ToString(RequestDetailsDataset.Tables[0].Rows[0]["sToAccNo"]);
                    strDesc = Convert.ToString(RequestDetailsDataset.Tables[0].Rows[0]["sDescription"]);


                    RequestDetailsDataset.Dispose();
                }
                // A stored request can come back with an empty date; the current time is then used
                // in the same dd/MM/yyyy HH:mm:ss invariant format as the later intimation.
                if (strDate == "")//This is because for few banks(pnb hold) like this we are not getting the date
                {
                    strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }

                // For these two ids a response code of 1 returns "N" before stp_InsertBankResponse
                // runs, so no response row is written for it.
                if (strBankId.Trim() == "ATOMPG" || strBankId == "ATOMPGDC")
                {
                    if (bankresponse.ResponseCode == 1)//When the response code for this bank is 1 Payment is not done
                    {
                        return "N";
                    }
                }
                // Always empty; it fills the stored procedure's fifth argument as ''.
                string nServiceChargeAmount = "";
                StringBuilder strQueryBuilder = new StringBuilder();
                // Arguments are positional: interface type, reference, response code, customer id,
                // empty string, currency, amount, service charge, success flag, failure flag,
                // date, bank ref, response message, bank id, from account, group id, and for some
                // gateways an INB reference. Response code, amount and service charge are appended
                // unquoted.
                strQueryBuilder.Append("Exec stp_InsertBankResponse '" + strInterfaceType + "' , ");             //nInterfaceType      
                strQueryBuilder.Append("'" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "' , ");                      //nTxnRefNo
                strQueryBuilder.Append(bankresponse.ResponseCode + " ," );                      //nResponseStatus
                strQueryBuilder.Append("'" + EscapeSqlLiteral(strCustomerId) + "','" + EscapeSqlLiteral(nServiceChargeAmount) + "'," +              //sFromCustId
                                        "'" + EscapeSqlLiteral(strCurrency) + "'," + dblAmount + " , ");//sCurrency--nOrderAmount
                strQueryBuilder.Append(bankresponse.ServiceChargeAmount + ",'" + EscapeSqlLiteral(bankresponse.SuccessFlag.ToString()) + "' ,"); //nPGCharge
                strQueryBuilder.Append("'" + EscapeSqlLiteral(bankresponse.FailureFlag.ToString()) + "',");             //sSuccessFlag
                strQueryBuilder.Append("'" + EscapeSqlLiteral(strDate) + "',"); //sFailureFlag       //sDateTime
                strQueryBuilder.Append("'" + EscapeSqlLiteral(bankresponse.BankRefNo) + "', '" + EscapeSqlLiteral(bankresponse.ResponseMessage) + "', ");     //sResponseDescription
                strQueryBuilder.Append("'" + EscapeSqlLiteral(strBankId) + "', '" + EscapeSqlLiteral(sFromAccNo) + "', '" + EscapeSqlLiteral(sGroupId) + "'"); //sResponseAdditionalInfo
                //For these gateways, 1 more column is added for inb ref no.
                if (strBankId == "UPIRAZORPAY" || strBankId == "RAZORPAY" || strBankId == "PAYTM" || strBankId == "UPIPAYTM"
                    || strBankId == "PAYU" || strBankId == "UPIPAYU")
                {
                    // This extra argument is appended after the group id, so it is the seventeenth
                    // positional value.
                    strQueryBuilder.Append(", '" + EscapeSqlLiteral(bankresponse.INBRefNo) + "'");                                //sInbRefNo
                }
                string strQueryinsert = strQueryBuilder.ToString();
                // On failure nothing past the response insert has happened yet, so the transaction
                // is only logged as failed.
                df.ExecuteQuery(strQueryinsert, ref iResult, ref strError);
                df.CloseConnection();
                if (iResult != 0)
                {
                    df.CloseConnection();
                    objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                    this.strErrorMessage = "Error occured while inserting Bank Response";
                    this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                        this.strCurrency, strBankId, strProductType, strManagerId,
                                        strPID, this.strErrorMessage, "F");
                    return "N";
                }
                DataSet TransactionDetailDataset = new DataSet();
                // iResult is not checked after this lookup; the stored manager id and product type
                // overwrite the method parameters, which later error rows then carry.
                string strODINRequest = " Exec stp_GetManagerIPAndProductType '" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "'";
                DataSet ManagerIPDataSet = df.ExecuteDataSet(strODINRequest, ref iResult, ref strError);
                strManagerId = ManagerIPDataSet.Tables[0].Rows[0]["sManagerId"].ToString();
                strProductType = ManagerIPDataSet.Tables[0].Rows[0]["sProductType"].ToString();

                String dfOdinSql = "";
                DataSet dsrFetchOdin = new DataSet();
                // Supplies the group id (kept in strODINDBName), the product id, the login id used
                // as the account number, and nAmount, the amount used for deposits and fund
                // allocation.
                string sqlFetchmsgcodeOdin = "Exec stp_GetTransactionDetail1 '" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "'";
                dsrFetchOdin = df.ExecuteDataSet(sqlFetchmsgcodeOdin, ref iResult, ref strError);

                df.CloseConnection();
                //*****Get the credentials of manager which from stp---------------------------
                strODINDBName = dsrFetchOdin.Tables[0].Rows[0]["sGroupId"].ToString().Trim();
                // strTxnProductType, from the transaction detail, selects periodicities and the
                // product name; strSProductType, from the request details, selects the IPO, mutual
                // fund or cash route.
                string strTxnProductType = dsrFetchOdin.Tables[0].Rows[0]["sProductId"].ToString();
                string strAccountNo = dsrFetchOdin.Tables[0].Rows[0]["sLoginId"].ToString();

                // Any response code of 0 triggers this fund-transfer message before the route is
                // chosen, so it is sent for hold releases too and before any later step can fail.
                // The amount is the stored nAmount as text.
                if (bankresponse.ResponseCode == 0)
                {
                    string strCash_EBUZZ = Convert.ToString(dsrFetchOdin.Tables[0].Rows[0]["nAmount"]);
                    PaymentGateway.PGAdmin.PGCommonMethods.GetBankName(strBankId);
                    strProductName = PaymentGateway.PGAdmin.PGCommonMethods.GetProductName(strTxnProductType, sManagerVersion);
                    eBuzzBL.Message.SendFundTransfer(strAccountNo, strODINDBName, strProductName, strCash_EBUZZ, strDate,
                        strBankId, sFromAccNo, strTransactionReferenceNo, "Online");
                }
                // && binds tighter than ||, so this reads as (PNBHOLD with 17N) or (HDFCS2S with
                // 17N). A successful release returns at once; a non-zero code goes on to a fund
                // withdrawal.
                if (strBankId == "PNBHOLD" && bankresponse.MessageId == "17N" || strBankId == "HDFCS2S" && bankresponse.MessageId == "17N")
                {
                    if (bankresponse.ResponseCode == 0)
                    {
                        return "Transaction Completed Successfully \r\nBank Reference No : " + bankresponse.BankRefNo;
                    }

                    //If its an unhold transaction, and if its IPO or MF transaction, then update the "Gateway" entry in ODIN response message
                    string ProductTypeForInternalTrasfer = "1";
                    // Product ids 8 and 7 pass through unchanged and any other value maps to "1";
                    // for example "3" becomes "1".
                    if (strSProductType == "8")
                    {
                        ProductTypeForInternalTrasfer = "8";
                    }
                    else if (strSProductType == "7")
                    {
                        ProductTypeForInternalTrasfer = "7";
                    }


                    // here call the limit allocation code and divert the fund
                    RMSComp.clsPGFundAllocation objFund = new RMSComp.clsPGFundAllocation();
                    // A tracking number is drawn from the payment-gateway database first and then
                    // passed with bankresponse.Amount, the queue path and both connection strings
                    // to FundWithdrawal. The method then returns the success text with
                    // ResponseMessage.
                    string strTrackingNo = objFund.UniqueRefrenceNo(strPGConnection);
                    objFund.FundWithdrawal(strTrackingNo, strManagerId, strAuthConn, strPGConnection,
                        strWAConnection, strCustomerId, strODINDBName, ProductTypeForInternalTrasfer, ProductTypeForInternalTrasfer, bankresponse.Amount, PGWriteQueuePath, 0, "");

                    return "Transaction Completed Successfully \r\n" + bankresponse.ResponseMessage;
                }

                // A deposit route needs a bank reference other than "0", response code 0 and a
                // non-zero stored amount; anything else returns "N". A null BankRefNo throws at
                // Trim and ends in the catch.
                if (bankresponse.BankRefNo.Trim() != "0" && bankresponse.ResponseCode == 0 && dblAmount != 0)
                {
                    // The request is flagged 'Y' before HandleIPO runs, and its return value
                    // (success text, error text or exception message) is passed back unchanged;
                    // strODINDBName is its group id.
                    if (strSProductType == "7")
                    {
                        UpdateBankRequestFlag(bankresponse.TransactionReferenceNo, 'Y');
                        return HandleIPO(bankresponse, strInterfaceType, dfOdinSql, strBankId, strODINDBName);
                    }
                    else if (strSProductType == "8")
                    {
                        UpdateBankRequestFlag(bankresponse.TransactionReferenceNo, 'Y');
                        return HandleMutualFund(bankresponse, strODINDBName);
                    }
                    else
                    {
                        // Cash route: mapped periodicities are pushed as deposit limits, and the
                        // fund allocation is written to the manager database and then to the
                        // payment-gateway database. Optional notifications follow, and "Y" is
                        // returned.
                        DataSet dsPeriodicities = new DataSet();
                        OMSDepositStruct.PGDeposit objPGDeposit = null;
                        // References longer than 20 characters use the fixed message code 13015;
                        // shorter ones use the configured PG_MSG_CODE. short.Parse throws if that
                        // setting is not a 16-bit number.
                        if (bankresponse.TransactionReferenceNo.Length > 20)
                        {
                            objPGDeposit = new PGDeposit(PGWriteQueuePath, short.Parse("13015"));
                        }
                        else
                        {
                            objPGDeposit = new PGDeposit(PGWriteQueuePath, short.Parse(PGConfigManager.PG_MSG_CODE));
                        }
                        // No query runs between the transaction-detail lookup and this check, so
                        // iResult still reports that lookup.
                        if (iResult != 0)
                        {
                            strErrorMessage = "Failed to Update the Transaction";
                            this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                                this.strCurrency, strBankId, strProductType, strManagerId,
                                            strPID, this.strErrorMessage, "F");
                            return "N";
                        }

                        // Periodicities are mapped by the transaction's product id, the constant
                        // '1' and the manager version; each returned row yields one deposit and
                        // one audit row below.
                        string strMappedPeriodicityQuery = "Exec stp_GetMappedPGPeriodicity '" + EscapeSqlLiteral(strTxnProductType) + "', '1', '" + EscapeSqlLiteral(sManagerVersion) + "'";
                        dsPeriodicities = df.ExecuteDataSet(strMappedPeriodicityQuery, ref iResult, ref strError);

                        if (iResult != 0)
                        {
                            strErrorMessage = "Failed to Update the Transaction";
                            this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                                this.strCurrency, strBankId, strProductType, strManagerId,
                                            strPID, this.strErrorMessage, "F");
                            return "N";
                        }

                        string mappedPeriodicityIds = string.Empty;

                        // When the limits flag is not ON the whole loop is skipped. No deposit is
                        // sent, mappedPeriodicityIds stays empty, and the margin in the intimation
                        // payload stays 0.
                        if (PGConfigManager.PG_PGLimitsFlag == "ON")
                        {
                            strMappedPeriodicities = string.Empty;
                            //**********Update Stock to ODIN Started *************
                            for (int i = 0; i < dsPeriodicities.Tables[0].Rows.Count; i++)
                            {
                                // Each row gets its own deposit struct; dealer, amount, group,
                                // manager and reference are the same in every row, and only
                                // Periodicity differs.
                                OMSDepositStruct.tagDepositStruct tagPGCashDeposit;
                                tagPGCashDeposit = new OMSDepositStruct.tagDepositStruct();

                                tagPGCashDeposit.DealerId = dsrFetchOdin.Tables[0].Rows[0]["sLoginId"].ToString();
                                tagPGCashDeposit.Periodicity = long.Parse(dsPeriodicities.Tables[0].Rows[i]["nPGPeriodicityId"].ToString());
                                strCash = dsrFetchOdin.Tables[0].Rows[0]["nAmount"].ToString().Trim();
                                // The amount is scaled by 100 and cast to long, which truncates
                                // toward zero: "1500.50" gives 150050, and "10.005" gives 1000.5,
                                // stored as 1000.
                                tagPGCashDeposit.CashCollateral = (long)(decimal.Parse(strCash) * 100);
                                tagPGCashDeposit.GroupId = dsrFetchOdin.Tables[0].Rows[0]["sGroupId"].ToString().Trim();
                                tagPGCashDeposit.ManagerId = strManagerId;
                                tagPGCashDeposit.TransactionId = bankresponse.TransactionReferenceNo;
                                tagPGCashDeposit.RequestStatusFlag = "Y";
                                tagPGCashDeposit.ManagerVersion = sManagerVersion;

                                // Names and ids build up row by row. Rows named A and B with ids 3
                                // and 5 give "A | B" and "3,5,", and the trailing comma is trimmed
                                // before the ids are used as a filter.
                                if (strMappedPeriodicities != null && strMappedPeriodicities.Length > 0)
                                {
                                    strMappedPeriodicities = strMappedPeriodicities + " | " +
                                        Convert.ToString(dsPeriodicities.Tables[0].Rows[i]["sPGPeriodicityName"]);
                                }
                                else
                                {
                                    strMappedPeriodicities = Convert.ToString(dsPeriodicities.Tables[0].Rows[i]["sPGPeriodicityName"]);
                                }
                                mappedPeriodicityIds = mappedPeriodicityIds + dsPeriodicities.Tables[0].Rows[i]["nPGPeriodicityId"] + ",";


                                //To avoid limits updation before response comes from ODIN, since its late 
                                if (GenericConfigManager.MANAGER_VERSION_10XPLUS_SSO_LIST.ContainsKey(sManagerVersion) 
                                    && PGConfigManager.PG_LIMITUPDATE_RESPONSECHECK_FROM_ODIN == "ON")
                                {
                                    // An empty RequestStatusFlag replaces the default "Y" only for
                                    // versions in the configured list, and only while the response
                                    // check setting is ON.
                                    tagPGCashDeposit.RequestStatusFlag = "";
                                }

                                // With LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE ON nothing is
                                // queued here; the limit is instead folded into the intimation
                                // margin and the request is flagged 'P' afterwards.
                                if (ConfigManager.LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE == "OFF")
                                {
                                    objPGDeposit.Add(tagPGCashDeposit);
                                }

                                // The product id is concatenated unquoted as the first procedure
                                // argument, so an empty value would break the statement; "1" is
                                // used instead.
                                if (strSProductType.Trim() == "")
                                {
                                    strSProductType = "1";
                                }
                                // Arguments: product id, periodicity, dealer, group, scaled
                                // amount, reference, 'Y', dealer again, manager version. The same
                                // text runs against both databases.
                                string strAuditConnection = "Exec stp_PGInsertFundPeriodicityMapping " + strSProductType + ", " + tagPGCashDeposit.Periodicity + ", ";
                                strAuditConnection = strAuditConnection +
                                             "'" + EscapeSqlLiteral(tagPGCashDeposit.DealerId) + "', '" + EscapeSqlLiteral(tagPGCashDeposit.GroupId) + "', " + tagPGCashDeposit.CashCollateral + ", ";
                                strAuditConnection = strAuditConnection + "'" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "', 'Y', '" +
                                                        EscapeSqlLiteral(tagPGCashDeposit.DealerId) + "', '" + EscapeSqlLiteral(sManagerVersion) + "'";

                                // A failure here returns "N" mid-loop. Audit rows for earlier
                                // periodicities stay written, and queued deposits are never sent
                                // because SendDataToOMS is reached only after the loop.
                                df.ExecuteQuery(strAuditConnection, ref iResult, ref strError);
                                df.CloseConnection();
                                if (iResult != 0)
                                {
                                    strErrorMessage = "Failed to Update periodicity in ODIN";
                                    this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                                        this.strCurrency, strBankId, strProductType, strManagerId,
                                                        strPID, this.strErrorMessage, "F");
                                    return "N";
                                }

                                //This is done to insert the stock allocation datas to odin's database
                                DataFetcher df4 = new DataFetcher(strAuthConn);
                                // The manager-database copy of the audit row is best effort: a
                                // failure is logged and the loop continues.
                                df4.ExecuteQuery(strAuditConnection, ref iResult, ref strError);
                                df4.CloseConnection();
                                if (iResult != 0)
                                {
                                    objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                                }
                            }

                            // All deposits queued in the loop go out in one send, after every
                            // periodicity has been audited in both databases.
                            if (ConfigManager.LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE == "OFF")
                            {
                                objPGDeposit.SendDataToOMS();
                            }
                        }

                        //For inserting transaction details in transaction manager's database.
                        dfOdin = new DataFetcher(strAuthConn);
                        // The amount is scaled by 100 and rounded: a stored 250.75 becomes 25075
                        // in the allocation request.
                        int transactionCategoryFlag = 1; //1 debit 2 credit 0 for other transactions 
                        double transactionAmountForOdin = Math.Round(Convert.ToDouble(dsrFetchOdin.Tables[0].Rows[0]["nAmount"].ToString()) * 100);

                        // Arguments: category flag, account, scaled amount, reference, 'PG',
                        // account again, group id. The identical statement is run on the manager
                        // database first and then on the payment-gateway database.
                        string FundAllocationRequestQuery = "Exec stp_PGInsertFundAllocationRequest " + transactionCategoryFlag +
                            ", '" + EscapeSqlLiteral(strAccountNo) + "', ";
                        FundAllocationRequestQuery = FundAllocationRequestQuery + transactionAmountForOdin +
                            ", '" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "', 'PG', ";
                        FundAllocationRequestQuery = FundAllocationRequestQuery + "'" + EscapeSqlLiteral(strAccountNo) + "', '" + EscapeSqlLiteral(strODINDBName) + "'";
                        dfOdin.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                        dfOdin.CloseConnection();

                        // A failure returns the raw error text, not "N". If only the second insert
                        // fails, the manager-side row already exists.
                        if (iResult != 0)
                        {
                            objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                            return strError.ToString();
                        }

                        //For Updating transaction details in advisor's database
                        df.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                        // This repeats the same allocation statement on the payment-gateway
                        // database through df.
                        df.CloseConnection();
                        if (iResult != 0)
                        {
                            objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse", strError);
                            return strError.ToString();
                        }

                        //For notifying RMS (optional)
                        string fundAllocationIntimationApi = GenericBL.ConfigManager.FUND_ALLOCATION_INTIMATION_API_URL;
                        // The intimation is skipped when no API URL is configured. Its own try
                        // block means any failure in it is only logged and does not change the "Y"
                        // result.
                        if (!string.IsNullOrWhiteSpace(fundAllocationIntimationApi))
                        {
                            try
                            {
                                // delay between API requests
                                System.Threading.Thread.Sleep(GenericBL.ConfigManager.API_REQUEST_DELAY);

                                // Thread.Sleep takes the configured delay in milliseconds and
                                // blocks the calling thread for that time.
                                double marginPledged = 0;
                                // dblAmount here is the stored request amount, scaled by 100 and
                                // rounded so that it matches the units of the margin column before
                                // the two are added.
                                double transactionAmount = Math.Round(Convert.ToDouble(dblAmount) * 100);

                                // Current deposits for the account and group are read from the
                                // manager database to report the margin already pledged.
                                Database DB = DatabaseFactory.CreateDatabase(strAuthConn, true);
                                DataSet dsStockDeposit = DB.ExecuteDataSet("stp_GetRMSBasedStock_Deposit", new object[] { strAccountNo, strODINDBName });

                                if (dsStockDeposit != null)
                                {
                                    // Only rows whose Periodicity is in the mapped id list count,
                                    // and column 1 of the first match is taken as the margin. With
                                    // the post-response setting ON the current amount is added, so
                                    // 50000 plus 25075 gives 75075, reported as 750.75.
                                    if (dsStockDeposit.Tables[0].Rows.Count > 0 && mappedPeriodicityIds.TrimEnd(',') != "")
                                    {
                                        DataRow[] drCash = dsStockDeposit.Tables[0].Select("Periodicity in (" +
                                            mappedPeriodicityIds.TrimEnd(',') + ")");
                                        if (drCash.Length > 0)
                                        {
                                            marginPledged = Convert.ToDouble(drCash[0][1]);
                                            if (ConfigManager.LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE == "ON")
                                            {
                                                marginPledged = marginPledged + transactionAmount;
                                            }
                                        }
                                    }
                                }

                                // transactionAmount goes out unscaled while marginPledged is
                                // divided by 100. reserved6 carries the transaction reference, and
                                // side "C" and flag "A" are constants.
                                Newtonsoft.Json.Linq.JObject payload = new Newtonsoft.Json.Linq.JObject();
                                payload = Newtonsoft.Json.Linq.JObject.FromObject(new
                                {
                                    productName = this.strProductName,
                                    productType = strTxnProductType,
                                    marginPledged = marginPledged / 100, // To Convert from paise to rupee
                                    accountId = strAccountNo,
                                    groupId = strODINDBName,
                                    side = "C",
                                    transactionAmount = dblAmount,
                                    flag = "A",
                                    reserved1 = "",
                                    reserved2 = "",
                                    reserved3 = "",
                                    reserved4 = "",
                                    reserved5 = "",
                                    reserved6 = bankresponse.TransactionReferenceNo
                                });
                                GenericMethods.FundAllocationIntimationAPICall(fundAllocationIntimationApi, payload);
                            }
                            catch (Exception intimateFundAllocationExp)
                            {
                                objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse",
                                    "Fund Allocation Intimation Error: " + intimateFundAllocationExp.ToString());
                            }
                        }


                        //Updating 'p' flag in table
                        if (ConfigManager.LIMITUPDATE_AFTER_FUND_INTIMATION_RESPONSE == "ON")
                        {
                            // The 'P' flag is keyed on strTransactionReferenceNo, the reference
                            // read from the callback fields.
                            UpdateBankRequestFlag(strTransactionReferenceNo, 'P');
                        }

                        // This second notification is independent of the RMS intimation; its
                        // failures are also only logged.
                        if (PGConfigManager.PG_ODIN_FUNDINTIMATION_ALLOWED == "ON")
                        {
                            try
                            {
                                // strDate is replaced with the current time, so DateTime in the
                                // post is the send time, not the stored request time.
                                strDate = string.Empty;
                                strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

                                // The dictionary keys are sent exactly as written, so changing a
                                // key's spelling, such as ExchangePeriodictiy, changes the field
                                // name in the posted data.
                                var data = new Dictionary<string, string>
                                    {
                                        {"ExchangePeriodictiy" , strMappedPeriodicities},
                                        {"ProductName" , strProductName},
                                        {"ClientId" , strCustomerId},
                                        {"GroupId" , sGroupId},
                                        {"DateTime" , strDate},
                                        {"Amount" , Convert.ToString(dblAmount)},
                                        {"ServiceCharge" , Convert.ToString(bankresponse.ServiceChargeAmount)},
                                        {"TransactionRefNo" , bankresponse.TransactionReferenceNo},
                                        {"BankRefNo" , bankresponse.BankRefNo},
                                        {"Status" , "SUCCESS"},
                                        {"InbRefNo" , bankresponse.INBRefNo},
                                        {"CURRENCY" , strCurrency},
                                        {"UPIID" , strUPIID},
                                        {"UpiOrderId" , bankresponse.BankRefNo},
                                        {"ProductType" , strProductType},
                                        {"FromAccNo",sFromAccNo},
                                        {"ToAccNo",strToAccNo},
                                    };
                                // MessageId 17P is reported as HOLD and 17N as RELEASE; any other
                                // id sends an empty TransactionType.
                                if (bankresponse.MessageId == "17P")
                                {
                                    data.Add("TransactionType", "HOLD");
                                }
                                else if (bankresponse.MessageId == "17N")
                                {
                                    data.Add("TransactionType", "RELEASE");
                                }
                                else
                                {
                                    data.Add("TransactionType", "");
                                }
                                data.Add("ResponseMessage", bankresponse.ResponseMessage);
                                data.Add("Description", strDesc);
                                data.Add("BankId", strBankId);
                                data.Add("Reserved1", "");
                                data.Add("Reserved2", "");
                                data.Add("Reserved3", "");
                                data.Add("Reserved4", "");
                                data.Add("Reserved5", "");
                                // strResponse is passed without ref, so nothing comes back through
                                // it to this method.
                                string strResponse = "";

                                GenericMethods.PostFundTransferResponse(data, strResponse);
                            }
                            catch (Exception ex)
                            {
                                objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse",
                                    "PG_ODIN_FUNDINTIMATION Error: " + ex.ToString());
                            }
                        }


                        // "Y" follows once both allocation inserts succeed, whatever the outcome
                        // of the optional notifications.
                        return "Y";
                    }
                }
                else
                {
                    // Also reached for a zero stored amount or a bank reference of "0", without
                    // recording an error row.
                    return "N";
                }
            }
            catch (Exception err)
            {
                // Every exception gets this same stored message; the actual exception text goes
                // only to the log file.
                strErrorMessage = "Failed to Update periodicity in ODIN";
                this.InsertErrorMsg(sFromCustId, this.strTransactionReferenceNo, this.dblAmount,
                                    this.strCurrency, strBankId, strProductType, strManagerId,
                                    strPID, this.strErrorMessage, "F");
                objLogWriter.WriteLog("AllBankResponse.cs", "ProcessAllBankResponse ", err.ToString());
                return "N";
            }
        }

        public string GetManagerVersion(string strODINDBConnection)
        {
            // The default is returned unchanged if no query result replaces it.
            string strReturn = "9.1.0.5";
            try
            {
                string strSQLQuery = "Exec stp_GetUserManagerVersion";
                int iResult = 0;
                string strError = "";
                DataFetcher dfManagerVersion = new DataFetcher(strODINDBConnection);
                strReturn = Convert.ToString(dfManagerVersion.ExecuteScalar(strSQLQuery, ref iResult, ref strError));
                dfManagerVersion.CloseConnection();
                if (iResult != 0)
                {
                    objLogWriter.WriteLog("AllBankResponse.cs", "GetManagerVersion", strError);
                    strReturn = "9.1.0.5";
                }

            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("AllBankResponse.cs", "GetManagerVersion", ex.ToString());
                strReturn = "9.1.0.5";
            }
            return strReturn;
        }


        /// <summary>
        /// Records an IPO fund allocation with category 7 in the payment-gateway database. If the
        /// web admin database marks the user as bODINUser it repeats the insert on strAuthConn.
        /// strToCustomerId, strInterfaceType and strBankId do not affect the result.
        /// </summary>
        public string HandleIPO(BankResponse bankresponse, string strInterfaceType, string strToCustomerId, string strBankId, string strGroupId)
        {
            try
            {
                // df is rebound to the payment-gateway connection, replacing the instance shared
                // with the other methods.
                df = new DataFetcher(strPGConnection);
                int iResult = 0;
                string strError = "";
                string strFromCustomerId = "";
                int strProductType = Convert.ToInt32("7");
                // When the response has no customer id it is fetched from tbl_BankRequest. A null
                // scalar makes ToString throw, and the catch returns that exception's message.
                if (bankresponse.FromCustomerId == "")
                {
                    string sqlFetch = "Select sFromCustId from tbl_BankRequest where nTxnRefNo ='" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "'";
                    strFromCustomerId = df.ExecuteScalar(sqlFetch, ref iResult, ref strError).ToString();
                }
                else
                {
                    strFromCustomerId = bankresponse.FromCustomerId;
                }


                string FundAllocationRequestQuery = "";
                double TransactionAmountForOdin = 0;
                // A zero amount in the response falls back to dblAmount as set by
                // ProcessAllBankResponse, and either value is scaled by 100: 1234.56 gives 123456.
                if (bankresponse.Amount == 0)
                {
                    TransactionAmountForOdin = this.dblAmount;
                }
                else
                {
                    TransactionAmountForOdin = bankresponse.Amount;
                }
                TransactionAmountForOdin = Math.Round(TransactionAmountForOdin * 100);
                FundAllocationRequestQuery = "Exec stp_PGInsertFundAllocationRequest " + strProductType + ", '" + EscapeSqlLiteral(strFromCustomerId) + "', ";
                FundAllocationRequestQuery = FundAllocationRequestQuery + TransactionAmountForOdin + ", '" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "', 'PG', ";
                FundAllocationRequestQuery = FundAllocationRequestQuery + "'" + EscapeSqlLiteral(strFromCustomerId) + "', '" + EscapeSqlLiteral(strGroupId) + "'";
                // The result of this insert is not checked here; the check at the end sees it only
                // when the user is not flagged, because the manager-side insert overwrites
                // iResult.
                df.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                df.CloseConnection();

                //Updation is doing for P-LET customers

                int webSerivceCheckResult = 0;
                string webServiceQueryError = string.Empty;

                string sqlFetchUserDetails = "Exec stp_GetUserDetails  '" + EscapeSqlLiteral(strFromCustomerId) + "','" + EscapeSqlLiteral(strGroupId) + "'";

                // User details come from the web admin database with their own result variables,
                // so a failure there only leaves isODINClient false.
                DataFetcher dfUserDetails = new DataFetcher(strWAConnection);
                DataSet dsUserDetails = new DataSet();
                dsUserDetails = dfUserDetails.ExecuteDataSet(sqlFetchUserDetails, ref webSerivceCheckResult, ref webServiceQueryError);
                dfUserDetails.CloseConnection();

                bool isODINClient = false;
                if (dsUserDetails.Tables.Count > 0 && dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    // An empty or null bODINUser counts as false; any other value goes through
                    // Convert.ToBoolean, which throws on text that is not a boolean.
                    isODINClient = Convert.ToString(dsUserDetails.Tables[0].Rows[0]["bODINUser"]) != "" ? Convert.ToBoolean(dsUserDetails.Tables[0].Rows[0]["bODINUser"]) : false;
                }

                if (isODINClient == true)
                {
                    DataFetcher dfTranDetail = new DataFetcher(strAuthConn);
                    dfTranDetail.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                    dfTranDetail.CloseConnection();

                    if (iResult != 0)
                    {
                        objLogWriter.WriteLog("AllBankResponse.cs", "HandleIPO", strError);
                        return strError.ToString();
                    }
                }


                // Reports whichever insert ran last, as explained above.
                if (iResult != 0)
                {
                    objLogWriter.WriteLog("strPageName", "HandleIPO", strError);
                    return strError.ToString();
                }
                else
                {
                    return "Transaction Completed Successfully \r\nBank Reference No : " + bankresponse.BankRefNo;
                }
            }
            catch (Exception ex)
            {
                // The exception message itself is returned as the method result, not "N".
                return ex.Message;
            }
        }

        /// <summary>
        /// Works like HandleIPO with category 8, but the customer-id lookup uses the current df
        /// before it is rebound. A failed payment-gateway insert returns its error text before the
        /// user check, while a failed manager-side insert returns "N".
        /// </summary>
        public string HandleMutualFund(BankResponse bankresponse, string strGroupId)
        {
            //For Inserting entry into RMS allocation table also for the transaction.
            string strFromCustomerId = "";
            string FundAllocationRequestQuery = "";
            try
            {
                DataTable dtUserDetails = new DataTable("User Details");
                int iResult = 0;
                string strError = "";
                int transactionCategoryFlag = Convert.ToInt32("8"); //1: Cash/Deposit, 7: IPO, 8: Mutual fund, 2: Withdrawal

                // When the response lacks a customer id, this lookup reads tbl_BankRequest by
                // reference on the existing df connection.
                if (bankresponse.FromCustomerId == "")
                {
                    string sqlFetch = "Select sFromCustId from tbl_BankRequest where nTxnRefNo ='" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "'";
                    strFromCustomerId = df.ExecuteScalar(sqlFetch, ref iResult, ref strError).ToString();
                }
                else
                {
                    strFromCustomerId = bankresponse.FromCustomerId;
                }

                // df is rebound only after the customer lookup, so the insert below runs on a
                // fresh payment-gateway fetcher.
                df = new DataFetcher(strPGConnection);

                double transactionAmountForOdin = 0;
                if (bankresponse.Amount == 0)
                {
                    transactionAmountForOdin = this.dblAmount;
                }
                else
                {
                    transactionAmountForOdin = bankresponse.Amount;
                }
                // The fallback and scaling match HandleIPO: the response amount, or dblAmount when
                // it is zero, multiplied by 100 and rounded.
                transactionAmountForOdin = Math.Round(transactionAmountForOdin * 100);
                FundAllocationRequestQuery = "Exec stp_PGInsertFundAllocationRequest " + transactionCategoryFlag + ", '" + EscapeSqlLiteral(strFromCustomerId) + "', ";
                FundAllocationRequestQuery = FundAllocationRequestQuery + transactionAmountForOdin + ", '" + EscapeSqlLiteral(bankresponse.TransactionReferenceNo) + "', 'PG', ";
                FundAllocationRequestQuery = FundAllocationRequestQuery + "'" + EscapeSqlLiteral(strFromCustomerId) + "', '" + EscapeSqlLiteral(strGroupId) + "'";
                df.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                df.CloseConnection();

                // Unlike HandleIPO, this insert is checked straight away, so no manager-side write
                // happens after a payment-gateway failure.
                if (iResult != 0)
                {
                    objLogWriter.WriteLog("AllBankResponse.cs", "HandleMutualFund", strError);
                    return strError.ToString();
                }

                //Updation is doing for P-LET customers

                int webSerivceCheckResult = 0;
                string webServiceQueryError = string.Empty;

                string sqlFetchUserDetails = "Exec stp_GetUserDetails  '" + EscapeSqlLiteral(strFromCustomerId) + "','" + EscapeSqlLiteral(strGroupId) + "'";

                DataFetcher dfUserDetails = new DataFetcher(strWAConnection);
                DataSet dsUserDetails = new DataSet();
                dsUserDetails = dfUserDetails.ExecuteDataSet(sqlFetchUserDetails, ref webSerivceCheckResult, ref webServiceQueryError);
                dfUserDetails.CloseConnection();

                bool isODINClient = false;
                if (dsUserDetails.Tables.Count > 0 && dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    isODINClient = Convert.ToString(dsUserDetails.Tables[0].Rows[0]["bODINUser"]) != "" ? Convert.ToBoolean(dsUserDetails.Tables[0].Rows[0]["bODINUser"]) : false;
                }

                // The manager-side insert runs only for flagged users and needs strAuthConn to be
                // set.
                if (isODINClient == true)
                {
                    DataFetcher dfTranDetail = new DataFetcher(strAuthConn);
                    dfTranDetail.ExecuteQuery(FundAllocationRequestQuery, ref iResult, ref strError);
                    dfTranDetail.CloseConnection();

                    if (iResult != 0)
                    {
                        objLogWriter.WriteLog("AllBankResponse.cs", "HandleMutualFund", strError);
                        return "N";
                    }
                }

                // Success text includes the bank reference, like the IPO route.
                return "Transaction Completed Successfully \r\nBank Reference No : " + bankresponse.BankRefNo;

            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// Writes one status row through stp_InsertPGTransactionUpdateLog. Failures are only logged
        /// and never thrown, so callers can use it on error paths and then return "N" regardless.
        /// </summary>
        public void InsertErrorMsg(string sUserId, string sTxnRefNo, double nAmount, string strCurrency, string strBankId, string sProduct,
                                        string strManagerId, string strPID, string strError, string strStatus)
        {
            string strSqlInsert = "";
            int iResult = 0;
            string strErr = "";

            try
            {
                // Positional order is user, reference, amount, currency, bank, manager, product,
                // PID, message, status; manager comes before product here even though the
                // parameter list has them the other way round.
                strSqlInsert = "Exec stp_InsertPGTransactionUpdateLog '" + EscapeSqlLiteral(sUserId) + "', '" + EscapeSqlLiteral(sTxnRefNo) + "', ";
                strSqlInsert = strSqlInsert + nAmount + ", '" + EscapeSqlLiteral(strCurrency) + "', '" + EscapeSqlLiteral(strBankId) + "'," +
                                "'" + EscapeSqlLiteral(strManagerId) + "','" + EscapeSqlLiteral(sProduct) + "','" + EscapeSqlLiteral(strPID) + "','" + EscapeSqlLiteral(strError) + "','" + EscapeSqlLiteral(strStatus) + "'";
                df.ExecuteQuery(strSqlInsert, ref iResult, ref strErr);
                df.CloseConnection();
                if (iResult != 0)
                {
                    objLogWriter.WriteLog("AllBankResponse.cs", "InsertErrorMsg", strErr);
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("AllBankResponse.cs", "InsertErrorMsg", ex.ToString());
            }
            finally
            {


                // Makes sure the shared df is closed even when the insert throws, since callers go
                // on to use df afterwards.
                if (df != null && df.IsConnected)
                {
                    df.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal: it's
        /// becomes it''s. A null stays null, and string concatenation then turns it into an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets a status flag on the stored bank request. ProcessAllBankResponse passes 'Y' before
        /// the IPO and mutual fund routes and 'P' when limits wait for the intimation response.
        /// Failures are only logged.
        /// </summary>
        private void UpdateBankRequestFlag(string strTransactionRefNo, char cStatusFlag)
        {
            try
            {
                int iResult = 0;
                string strError = "";
                // The char flag is appended without escaping; the callers pass only 'Y' or 'P'.
                string strSqlInsert = "Exec stp_PGUpdateBankRequestFlag '" + EscapeSqlLiteral(strTransactionRefNo) + "', '" +
                                    cStatusFlag + "'";
                df.ExecuteQuery(strSqlInsert, ref iResult, ref strError);
                df.CloseConnection();
                if (iResult != 0)
                {
                    df.CloseConnection();
                    objLogWriter.WriteLog("AllBankResponse.cs", "UpdateBankRequestFlag", strError);

                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("AllBankResponse.cs", "UpdateBankRequestFlag", ex.ToString());
            }
        }
    }
}
