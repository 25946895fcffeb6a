/*
 * Takes a DP bank's response, turns it into DataTables and records the outcome in the DP gateway
 * database. ProcessDPResponse maps the bank code to a numeric id and parses one of three formats:
 * pipe/comma text for PNB, XML for most banks, and fixed-width balance records for FED. Hold and
 * release results go to InsertDPHoldResponse or InsertDPReleaseResponse with a "Y"/"N" flag. For
 * each row, those methods update holdings, record the bank response through InsertDPBankResponse
 * and notify the manager through SendResponseToManager. Every method replaces the shared dfDPResp
 * field with a new DataFetcher, and exceptions are logged through LogWriter rather than rethrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using FT.GenericBL;
using GenericDBManipulation;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using PaymentGateway.PGAdmin;
 
/// <summary>
/// Holds the OM connection string given to the second constructor. The parameterless constructor
/// leaves OMConnstring null, and the ODIN lookups, the scrip-name lookup and SendResponseToManager
/// all pass that value on, so callers that reach those paths need the string-taking constructor.
/// </summary>
public class AllDPResponse
{
    /// <summary>
    /// Shared across all methods and reassigned by each of them. When InsertDPHoldResponse or
    /// InsertDPReleaseResponse calls InsertDPBankResponse, SendResponseToManager or
    /// UpdateDPResponseStatus, the callee replaces this field. After the call returns, the field
    /// refers to the callee's fetcher, which also uses the DP gateway connection string, and each
    /// finally block closes whichever fetcher was assigned last.
    /// </summary>
    DataFetcher dfDPResp;
    /// <summary>
    /// Connection string of the OM database. It serves the stp_GetODINDPGatewayDetails user/group
    /// lookups, the FED scrip-name lookup, and is passed to DPAllocDeallocRequest when the manager
    /// is notified.
    /// </summary>
    string OMConnstring;
    public AllDPResponse()
    {
    }
    public AllDPResponse(string strOMConstring)
    {
        // Stored as given; nothing here checks it for null or empty.
        OMConnstring = strOMConstring;
    }

    public string ReqBatchId { get; set; }
    
    /// <summary>
    /// Reads one key from the posted collection. The NameValueCollection indexer returns null when
    /// the key is absent and a comma-joined string when the key was posted more than once, so a
    /// repeated "ResponseParameter" would not load as XML.
    /// </summary>
    public string GetValue(NameValueCollection pcolQueryString, string strpName)
    { 
        string strValue = pcolQueryString[strpName];
        return strValue;
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a single-quoted literal in the EXEC
    /// strings built below, e.g. O'Neil becomes O''Neil. Convert.ToString turns a null object into
    /// an empty string, so a null argument yields ''.
    /// </summary>
    private static string EscapeSql(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Entry point for a bank response. It resolves the bank code, lets clsDPResponse.FormResponse
    /// fill the response object, then parses the payload according to the bank id and message type.
    /// Hold and release payloads go on to InsertDPHoldResponse or InsertDPReleaseResponse. Any
    /// exception from parsing or persistence ends the whole response and is only logged in the
    /// catch at the bottom, so the caller gets no failure signal.
    /// </summary>
    public void ProcessDPResponse(string strBankId, NameValueCollection colpResponse)
    {
        try
        {
            // Numeric DP bank id that the branches below dispatch on. An unrecognised code keeps
            // "0", which no branch handles, so only FormResponse runs for it. The text code itself
            // (strBankId) is what ends up in DPBankId for the database calls.
            String strDPBankId = "0";
            if (strBankId == "PNB")
                strDPBankId = "1";
            else if (strBankId == "BOM")
                strDPBankId = "2";
            else if (strBankId == "FED")
                strDPBankId = "3";
            else if (strBankId == "ING")
                strDPBankId = "4";
            else if (strBankId == "SIB")
                strDPBankId = "5";
            else if (strBankId == "CBI")
                strDPBankId = "6";
            else if (strBankId == "OBC")
                strDPBankId = "7";
            else if (strBankId == "HDFC")
                strDPBankId = "8";
            else if (strBankId == "ANDHRA")
                strDPBankId = "9";
            else if (strBankId == "UBI")
                strDPBankId = "10";
            else if (strBankId == "BOB")
                strDPBankId = "12";

            // FormResponse must run before any branch, because the branches read Result,
            // MessageValue, MessageType, ISIN, QuantityAffected and the other fields it fills in.
            clsDPResponse objDPResponse = new clsDPResponse();
            objDPResponse.FormResponse(colpResponse, strDPBankId, strBankId);
            // PNB sends rows separated by '|' and fields separated by ','. They arrive
            // URL-encoded, so they are decoded here before splitting.
            if (strDPBankId == "1")
            {
                // Both the twice-encoded (%252C, %257C) and once-encoded (%2C, %7C) forms of comma
                // and pipe are replaced, and '+' becomes a space. For example,
                // "INE01%252CABC+LTD%257CINE02..." becomes "INE01,ABC LTD|INE02...", so the Split
                // calls below see real separators.
                objDPResponse.Result = objDPResponse.Result.Replace("%252C", ",");
                objDPResponse.Result = objDPResponse.Result.Replace("%257C", "|");
                objDPResponse.Result = objDPResponse.Result.Replace("+", " ");
                objDPResponse.Result = objDPResponse.Result.Replace("%2C", ",");
                objDPResponse.Result = objDPResponse.Result.Replace("%7C", "|");
                // MessageValue 6 carries a holdings list whose rows are ISIN, scrip name, free,
                // blocked and available quantity, in that order.
                if (objDPResponse.MessageValue == 6)
                {
                    if (objDPResponse.Result.Trim() != "")
                    {
                        // For example, "INE01,ABC,100,20,80|INE02,XYZ,5,0,5" gives two rows. A row
                        // with fewer than five comma fields throws IndexOutOfRangeException, and
                        // the outer catch then drops the whole response.
                        string[] arrRows = objDPResponse.Result.Split('|');
                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("ScripName", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("FreeQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("BlockedQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("AvailableQty", typeof(int)));
                        DataRow dr;
                        for (int i = 0; i < arrRows.Length; i++)
                        {
                            dr = dtHoldings.NewRow();
                            string[] arrCols = arrRows[i].ToString().Split(',');
                            string strISIN = arrCols[0].ToString().Trim();
                            string strScrip = arrCols[1].ToString().Trim();
                            string strFreeQty = arrCols[2].ToString().Trim();
                            string strBlockedQty = arrCols[3].ToString().Trim();
                            string strAvailableQty = arrCols[4].ToString().Trim();
                            int intFreeQty = 0, intBlockedQty = 0, intAvailableQty = 0;
                            // When Validation.IsNumeric rejects the text, the quantity stays 0
                            // instead of failing. Text that passes but is beyond Int32 range makes
                            // Convert.ToInt32 throw, which lands in the outer catch.
                            if (Validation.IsNumeric(strFreeQty))
                                intFreeQty = Convert.ToInt32(strFreeQty);
                            if (Validation.IsNumeric(strBlockedQty))
                                intBlockedQty = Convert.ToInt32(strBlockedQty);
                            if (Validation.IsNumeric(strAvailableQty))
                                intAvailableQty = Convert.ToInt32(strAvailableQty);
                            dr[0] = strISIN;
                            dr[1] = strScrip;
                            dr[2] = intFreeQty;
                            dr[3] = intBlockedQty;
                            dr[4] = intAvailableQty;
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }
                    }
                }
                else if (objDPResponse.MessageValue == 3 || objDPResponse.MessageValue == 4)
                {
                    if (objDPResponse.Result.Trim() != "")
                    {
                        string[] arrRows = objDPResponse.Result.Split('|');
                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("QtySent", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("Status", typeof(bool)));
                        dtHoldings.Columns.Add(new DataColumn("QtyReceived", typeof(int)));
                        DataRow dr;
                        for (int i = 0; i < arrRows.Length; i++)
                        {
                            dr = dtHoldings.NewRow();
                            string[] arrCols = arrRows[i].ToString().Split(',');
                            string strISIN = arrCols[0].ToString().Trim();
                            string strRequestedQty = arrCols[1].ToString().Trim();
                            // Convert.ToBoolean on a string accepts only "true"/"false" in any
                            // case. Values such as "1" or "Y" throw FormatException, and the whole
                            // response is abandoned in the outer catch.
                            bool blnStatus = Convert.ToBoolean(arrCols[2]);
                            string strResponseQty = arrCols[3].ToString().Trim();
                            int intRequestedQty = 0, intResponseQty = 0;
                            if (Validation.IsNumeric(strRequestedQty))
                                intRequestedQty = Convert.ToInt32(strRequestedQty);
                            if (Validation.IsNumeric(strResponseQty))
                                intResponseQty = Convert.ToInt32(strResponseQty);
                            dr[0] = strISIN;
                            dr[1] = intRequestedQty;
                            dr[2] = blnStatus;
                            dr[3] = intResponseQty;
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }

                        // "Y" tells the insert methods that dtHoldings has rows to act on.
                        if (objDPResponse.MessageValue == 3)
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "Y");
                        else
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "Y");
                    }
                    else
                    {
                        // An empty result still goes to the insert method, with an empty table and
                        // "N". The ODIN user/group lookup runs and sets UserId/GroupId on the
                        // response object, but no holdings are touched and nothing is recorded per
                        // row.
                        DataTable dtHoldings = new DataTable();
                        if (objDPResponse.MessageValue == 3)
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "N");
                        else
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "N");
                    }
                }
            }
            else if (strDPBankId == "2" || strDPBankId == "5" || strDPBankId == "6" || strDPBankId == "7" || strDPBankId == "9" || strDPBankId == "10")//BOM||SIB||CBI||OBC||ANDHRA||UBI
            {
                string strCLIKEY = string.Empty;
                // The raw XML is read again from the posted collection rather than taken from
                // objDPResponse.Result. Malformed XML makes LoadXml throw XmlException, which
                // reaches the outer catch.
                string strResult = GetValue(colpResponse, "ResponseParameter");
                XmlDocument xdResult = new XmlDocument();
                xdResult.LoadXml(strResult);                
                // DPBankId carries the text code (e.g. "BOM"). InsertDPBankResponse and
                // InsertDPReleaseResponse compare against that text, not the numeric id.
                objDPResponse.DPBankId = strBankId;
                // HDRP is a holdings reply. Only the first CLIKEY element in the document
                // identifies the client.
                if (objDPResponse.MessageType == "HDRP")
                {
                    if (objDPResponse.Result != "")
                    {
                        // CLIKEY is split at a fixed position: the first 8 characters become
                        // DPBenificiaryId and the rest becomes ClientId. For example,
                        // "ABCDEFGH12345678" gives "ABCDEFGH" and "12345678". A key shorter than 8
                        // characters throws ArgumentOutOfRangeException, and a missing CLIKEY
                        // element throws NullReferenceException.
                        strCLIKEY = ((XmlElement)xdResult.GetElementsByTagName("CLIKEY")[0]).InnerText.Trim();
                        objDPResponse.DPBenificiaryId = strCLIKEY.Substring(0, 8);
                        objDPResponse.ClientId = strCLIKEY.Substring(8);

                        // Called only after ClientId has been assigned, because ClientId is its
                        // argument.
                        objDPResponse.SetDPUserDetails(objDPResponse.ClientId);

                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("ScripName", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("FreeQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("BlockedQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("AvailableQty", typeof(int)));
                        DataRow dr;
                        int iFreeQty, iBlockedQty;
                        string strISIN, strScrip, strFreeQty, strBlockedQty;
                        // One row per HDRPDTL element. Any missing child tag makes [0] null, and
                        // reading InnerText then throws, which ends the response.
                        foreach (XmlNode nChld in xdResult.GetElementsByTagName("HDRPDTL"))
                        {
                            dr = dtHoldings.NewRow();
                            XmlElement elChld = (XmlElement)nChld;
                            strISIN = elChld.GetElementsByTagName("ISIN_CODE")[0].InnerText;
                            strScrip = elChld.GetElementsByTagName("ISIN_NAME")[0].InnerText;
                            strFreeQty = elChld.GetElementsByTagName("QUANTITY")[0].InnerText;
                            strBlockedQty = elChld.GetElementsByTagName("TOT_BLOCK_QTY")[0].InnerText;
                            iFreeQty = 0;
                            iBlockedQty = 0;
                            if (Validation.IsNumeric(strFreeQty))
                                iFreeQty = Convert.ToInt32(Convert.ToDouble(strFreeQty));
                            if (Validation.IsNumeric(strBlockedQty))
                                iBlockedQty = Convert.ToInt32(Convert.ToDouble(strBlockedQty));
                            dr["ISIN"] = strISIN;
                            dr["ScripName"] = strScrip;
                            // In this branch the FreeQty column holds free plus blocked, and
                            // AvailableQty holds the bank's free figure. For example, QUANTITY 100
                            // and TOT_BLOCK_QTY 30 give FreeQty 130, BlockedQty 30 and
                            // AvailableQty 100.
                            dr["FreeQty"] = iFreeQty + iBlockedQty;
                            dr["BlockedQty"] = iBlockedQty;
                            dr["AvailableQty"] = iFreeQty;
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }
                    }
                }
                else if (objDPResponse.MessageType == "HARP" || objDPResponse.MessageType == "HRRP")
                {
                    if (objDPResponse.Result != "")
                    {
                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("QtySent", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("Status", typeof(bool)));
                        dtHoldings.Columns.Add(new DataColumn("QtyReceived", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("ResponseCode", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("ResponseDesc", typeof(string)));

                        // Only HARP or HRRP reach this block, so one of the two assignments always
                        // runs and the list is never null.
                        XmlNodeList nlHOLA = null;
                        if (objDPResponse.MessageType == "HARP")
                            nlHOLA = xdResult.GetElementsByTagName("HARPDTL");
                        else if (objDPResponse.MessageType == "HRRP")
                            nlHOLA = xdResult.GetElementsByTagName("HRRPDTL"); 
                        DataRow dr;
                        int iReqQty, iRespQty;
                        bool blnStatus;
                        // strCLIKEY, strBOSRefNo and strDPRefNo are overwritten by every detail
                        // element. After the loop they hold the values of the last element, and
                        // those are applied to the whole response.
                        string strISIN, strReqQty, strRespCode, strRespDesc, strRespQty, strBOSRefNo = string.Empty, strDPRefNo = string.Empty;
                        foreach (XmlNode nChld in nlHOLA)
                        {
                            dr = dtHoldings.NewRow();
                            XmlElement elChld = (XmlElement)nChld;
                            strISIN = elChld.GetElementsByTagName("ISIN")[0].InnerText;
                            strReqQty = elChld.GetElementsByTagName("REQQTY")[0].InnerText;
                            strRespCode = elChld.GetElementsByTagName("RESPCD")[0].InnerText;
                            strRespDesc = elChld.GetElementsByTagName("RESPDESC")[0].InnerText;
                            strRespQty = elChld.GetElementsByTagName("RESPQTY")[0].InnerText;
                            strCLIKEY = elChld.GetElementsByTagName("CLIKEY")[0].InnerText;
                            strBOSRefNo = elChld.GetElementsByTagName("BOS_REF_NO")[0].InnerText;
                            strDPRefNo = elChld.GetElementsByTagName("DP_REF_NO")[0].InnerText;
                            iReqQty = 0;
                            iRespQty = 0;
                            blnStatus = false;
                            if (Validation.IsNumeric(strReqQty))
                                iReqQty = Convert.ToInt32(Convert.ToDouble(strReqQty));
                            if (Validation.IsNumeric(strRespQty))
                                iRespQty = Convert.ToInt32(Convert.ToDouble(strRespQty));
                            // "0000" is the only code that counts as success. Status true is what
                            // lets InsertDPHoldResponse and InsertDPReleaseResponse update
                            // holdings for the row.
                            if (strRespCode == "0000")
                                blnStatus = true;
                            dr["ISIN"] = strISIN;
                            dr["QtySent"] = iReqQty;
                            dr["Status"] = blnStatus;
                            dr["QtyReceived"] = iRespQty;
                            dr["ResponseCode"] = strRespCode;
                            dr["ResponseDesc"] = strRespDesc;
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }

                        // If the list had no detail elements, strCLIKEY is still empty and
                        // Substring(0, 8) throws, so nothing is persisted and the outer catch logs
                        // it.
                        objDPResponse.DPBenificiaryId = strCLIKEY.Substring(0, 8);
                        objDPResponse.ClientId = strCLIKEY.Substring(8);
                        // These references are read later: SendResponseToManager looks up the
                        // manager by TransactionReferenceNo, and InsertDPBankResponse stores both
                        // values.
                        objDPResponse.TransactionReferenceNo = strBOSRefNo;
                        objDPResponse.BankRefNo = strDPRefNo;

                        objDPResponse.SetDPUserDetails(objDPResponse.ClientId);

                        if (objDPResponse.MessageType == "HARP")
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "Y");
                        else
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "Y");
                    }
                    else
                    {
                        // A reply with an empty result still runs the insert method with "N", so
                        // the ODIN lookup happens but no rows are recorded.
                        DataTable dtHoldings = new DataTable();
                        if (objDPResponse.MessageType == "HARP")
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "N");
                        else if (objDPResponse.MessageType == "HRRP")
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "N");
                    }
                }
            }
            else if (strDPBankId == "3")//FED
            {
                // FED responses are not XML. The raw "ResponseParameter" replaces whatever
                // FormResponse put in Result, and only the non-empty check below uses it.
                objDPResponse.DPBankId = "FED";
                objDPResponse.Result = GetValue(colpResponse, "ResponseParameter");
                if (objDPResponse.Result.Trim().Length > 0)
                {
                    // Any non-empty result code other than "000" is logged with its text from
                    // GetResponseErrorDesc, and nothing is written to the database. A code missing
                    // from that table logs an empty description.
                    if (objDPResponse.strResultCode.Length > 0 && objDPResponse.strResultCode != "000")
                        LogWriter.WriteLog("AllDPResponse.cs", "ProcessDPResponse ", GetResponseErrorDesc(objDPResponse.strResultCode), "DP");
                    else
                    {
                        // BITB206A is the balance reply. Its balances come from MulScripsBal as
                        // fixed 80-character records.
                        if (objDPResponse.MessageType == "BITB206A")
                        {
                            DataTable dtHoldings = new DataTable();
                            dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                            dtHoldings.Columns.Add(new DataColumn("ScripName", typeof(string)));
                            dtHoldings.Columns.Add(new DataColumn("FreeQty", typeof(int)));
                            dtHoldings.Columns.Add(new DataColumn("BlockedQty", typeof(int)));
                            dtHoldings.Columns.Add(new DataColumn("AvailableQty", typeof(int)));


                            // An empty balance string leaves the table with its columns but no
                            // rows, and no lookup is made.
                            if (objDPResponse.MulScripsBal.Length > 0)
                            {

                                DataRow dr = null;
                                int iFreeQty = 0;
                                int iBlockedQty = 0;
                                int iAvailQty = 0;
                                string[] arrData = null;
                                string strFlag = string.Empty;
                                string strAvailBal = string.Empty;
                                string strBalType = string.Empty;

                                strAvailBal = objDPResponse.MulScripsBal;
                                // Integer division counts only whole records, so a trailing
                                // partial record is ignored. For example, 170 characters give 2
                                // records and the last 10 characters are dropped.
                                int intCount = (strAvailBal.Length / 80);
                                StringBuilder strISINData = new StringBuilder("<ISINs>");
                                for (int i = 0; i < intCount; i++)
                                {
                                    // Each record splits on '|' into the ISIN and two balance
                                    // fields. Each balance field is a 2-character balance type
                                    // followed by a 14-digit quantity, e.g. "11" +
                                    // "00000000000150" is a free balance of 150. A field shorter
                                    // than 16 characters makes Substring throw.
                                    arrData = strAvailBal.Substring(i * 80, 80).Split('|');
                                    // Every ISIN is also added to an XML list,
                                    // <ISINs><ISIN><Value>…</Value></ISIN>…</ISINs>, which the
                                    // scrip-name procedure receives below.
                                    strISINData.Append("<ISIN><Value>" + arrData[0].Trim() + "</Value></ISIN>");
                                    strFlag = arrData[1];
                                    strBalType = strFlag.Substring(0, 2);

                                    // Type "11" is read as free quantity and "BO" as blocked. Any
                                    // other type, or a non-numeric quantity, changes neither
                                    // variable.
                                    if (Validation.IsNumeric(strFlag.Substring(2, 14)))
                                    {
                                        if (strBalType == "11")
                                        {
                                            iFreeQty = Convert.ToInt32(strFlag.Substring(2, 14));
                                        }
                                        else if (strBalType == "BO")
                                        {
                                            iBlockedQty = Convert.ToInt32(strFlag.Substring(2, 14));
                                        }
                                    }
                                    // The second balance field is handled the same way as the
                                    // first, so the two types may come in either order.
                                    strFlag = arrData[2];
                                    strBalType = strFlag.Substring(0, 2);
                                    if (Validation.IsNumeric(strFlag.Substring(2, 14)))
                                    {
                                        if (strBalType == "11")
                                        {
                                            iFreeQty = Convert.ToInt32(strFlag.Substring(2, 14));
                                        }
                                        else if (strBalType == "BO")
                                        {
                                            iBlockedQty = Convert.ToInt32(strFlag.Substring(2, 14));
                                        }
                                    }

                                    // Here available means free minus blocked. For example, free
                                    // 150 and blocked 40 give AvailableQty 110. This differs from
                                    // the XML branches, where FreeQty is reported as free plus
                                    // blocked.
                                    iAvailQty = iFreeQty - iBlockedQty;

                                    dr = dtHoldings.NewRow();
                                    dr["ISIN"] = Convert.ToString(arrData[0]).Trim();
                                    dr["ScripName"] = String.Empty;
                                    dr["FreeQty"] = iFreeQty;
                                    dr["BlockedQty"] = iBlockedQty;
                                    dr["AvailableQty"] = iAvailQty;

                                    dtHoldings.Rows.Add(dr);
                                }
                                if (dtHoldings != null && dtHoldings.Rows.Count > 0)
                                {
                                    int iPstat = 0;
                                    // Closes the root element only once at least one row exists,
                                    // which completes the XML sent to the procedure.
                                    strISINData.Append("</ISINs>");
                                    string strStatus = string.Empty;
                                    //Fetch Scrip Names from DP OM
                                    string strServerId = objDPResponse.Exchange.Equals("NSE") ? "1" : "8";

                                    dfDPResp = new DataFetcher(OMConnstring);
                                    // Passes the server id, the XPath '/ISINs/ISIN' and the XML
                                    // list. EscapeSql doubles any quote in the XML so it stays one
                                    // literal.
                                    string strQuery = "EXEC stp_GetScripNameFromISIN '" + strServerId + "', '/ISINs/ISIN', '" + EscapeSql(strISINData.ToString()) + "'";
                                    // iPstat comes back 0 on success. Any other value skips the
                                    // name fill-in without logging.
                                    DataTable dtScrip = dfDPResp.ExecuteTable(strQuery, ref iPstat, ref strStatus, 0);
                                    if (iPstat == 0)
                                    {
                                        if(dtScrip!=null && dtScrip.Rows.Count>0)
                                        {
                                            int iCnt = 0;
                                            DataRow drScrip = null;
                                            // Maps ISIN to scrip name. Hashtable.Add throws
                                            // ArgumentException if the procedure returns the same
                                            // ISIN twice, which ends processing in the outer
                                            // catch.
                                            Hashtable htISINScrip = new Hashtable();
                                            for(iCnt = 0;iCnt<dtScrip.Rows.Count;iCnt++)
                                            {
                                                drScrip = dtScrip.Rows[iCnt];
                                                htISINScrip.Add(Convert.ToString(drScrip["ISIN"]),Convert.ToString(drScrip["ScripName"]));
                                            }
                                            for(iCnt=0;iCnt<dtHoldings.Rows.Count;iCnt++)
                                            {
                                                drScrip = dtHoldings.Rows[iCnt];
                                                // Every holding's ISIN must appear in the lookup
                                                // result. For an absent ISIN the Hashtable returns
                                                // null, and calling ToString on it throws
                                                // NullReferenceException.
                                                dtHoldings.Rows[iCnt]["ScripName"] = ((string)htISINScrip[drScrip["ISIN"].ToString()]).ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (objDPResponse.MessageType == "BITB203A" || objDPResponse.MessageType == "BITB204A")
                        {
                            DataTable dtHoldings = new DataTable();
                            dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                            dtHoldings.Columns.Add(new DataColumn("QtySent", typeof(int)));
                            dtHoldings.Columns.Add(new DataColumn("Status", typeof(bool)));
                            dtHoldings.Columns.Add(new DataColumn("QtyReceived", typeof(int)));

                            DataRow dr = dtHoldings.NewRow();
                            dr["ISIN"] = objDPResponse.ISIN;
                            dr["Status"] = true;
                            dr["QtyReceived"] = objDPResponse.QuantityAffected;
                            dr["QtySent"] = objDPResponse.QuantityAffected;
                            dtHoldings.Rows.Add(dr);

                            // The FED message type decides between hold and release. Both pass "Y"
                            // because the single row always exists.
                            if (objDPResponse.MessageType == "BITB203A")
                                InsertDPHoldResponse(objDPResponse, dtHoldings, "Y");
                            else if (objDPResponse.MessageType == "BITB204A")
                                InsertDPReleaseResponse(objDPResponse, dtHoldings, "Y");
                        }
                    }
                }
            }
            //HDFC||BOB
            else if (strDPBankId == "8"||strDPBankId=="12")
            {
                // Same XML handling as the other banks, but with HDFC/BOB tag names. DPBankId is
                // again the text code.
                string strCLIKEY = string.Empty;
                string strResult = GetValue(colpResponse, "ResponseParameter");
                XmlDocument xdResult = new XmlDocument();
                xdResult.LoadXml(strResult);
                objDPResponse.DPBankId = strBankId;
                // HDRP and AERP are both accepted, but rows are read only from AERPDTL elements,
                // so an HDRP document without them produces an empty table.
                if (objDPResponse.MessageType == "HDRP" || objDPResponse.MessageType == "AERP")
                {
                    if (objDPResponse.Result != "")
                    {                        
                        strCLIKEY = ((XmlElement)xdResult.GetElementsByTagName("CLIKEY")[0]).InnerText.Trim();
                        objDPResponse.DPBenificiaryId = strCLIKEY.Substring(0, 8);
                        objDPResponse.ClientId = strCLIKEY.Substring(8);

                        objDPResponse.SetDPUserDetails(objDPResponse.ClientId);

                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("ScripName", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("FreeQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("BlockedQty", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("AvailableQty", typeof(int)));

                        // Only BOB (id 12) reports a UPQTY figure, so only its table gets the
                        // extra column.
                        if (strDPBankId == "12")
                        {
                            dtHoldings.Columns.Add(new DataColumn("UPQty", typeof(int)));
                        }
                        DataRow dr;
                        int iFreeQty, iBlockedQty, UPQty = 0, AvailQty;
                        string strISIN, strScrip, strFreeQty, strBlockedQty,strUPQty;
                        foreach (XmlNode nChld in xdResult.GetElementsByTagName("AERPDTL"))
                        {
                            dr = dtHoldings.NewRow();
                            XmlElement elChld = (XmlElement)nChld;
                            strISIN = elChld.GetElementsByTagName("ISIN")[0].InnerText;
                            strScrip = elChld.GetElementsByTagName("CONAME")[0].InnerText;
                            strFreeQty = elChld.GetElementsByTagName("FBAL")[0].InnerText;
                            strBlockedQty = elChld.GetElementsByTagName("ONHOLD")[0].InnerText;
                            iFreeQty = 0;
                            iBlockedQty = 0;
                            AvailQty = 0;
                            if (Validation.IsNumeric(strFreeQty))
                                iFreeQty = Convert.ToInt32(Convert.ToDouble(strFreeQty));
                            if (Validation.IsNumeric(strBlockedQty))
                                iBlockedQty = Convert.ToInt32(Convert.ToDouble(strBlockedQty));
                            dr["ISIN"] = strISIN;
                            dr["ScripName"] = strScrip;
                            // These default assignments match the other XML branch: FreeQty is
                            // FBAL plus ONHOLD, and AvailableQty is FBAL.
                            dr["FreeQty"] = iFreeQty + iBlockedQty;
                            dr["BlockedQty"] = iBlockedQty;
                            dr["AvailableQty"] = iFreeQty;
                            // For BOB the defaults are overwritten. FreeQty becomes FBAL, and
                            // AvailableQty is FBAL minus ONHOLD minus UPQTY. For example, FBAL
                            // 100, ONHOLD 20 and UPQTY 10 give FreeQty 100, BlockedQty 20, UPQty
                            // 10 and AvailableQty 70.
                            if (strDPBankId == "12")
                            {
                                strUPQty = elChld.GetElementsByTagName("UPQTY")[0].InnerText;
                                if (Validation.IsNumeric(strUPQty))
                                    UPQty = Convert.ToInt32(Convert.ToDouble(strUPQty));
                                AvailQty = (iFreeQty - iBlockedQty - UPQty);
                         
                                dr["FreeQty"] = iFreeQty;
                                dr["BlockedQty"] = iBlockedQty;
                                // "UPQTY" differs in case from the column name "UPQty". DataRow
                                // lookup still finds it because the column collection falls back
                                // to a case-insensitive match when only one column fits.
                                dr["UPQTY"] = UPQty;
                                dr["AvailableQty"] = AvailQty;
                            }
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }
                    }
                }
                else if (objDPResponse.MessageType == "HARP" || objDPResponse.MessageType == "HRRP")
                {
                    if (objDPResponse.Result != "")
                    {
                        DataTable dtHoldings = new DataTable();
                        dtHoldings.Columns.Add(new DataColumn("ISIN", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("QtySent", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("Status", typeof(bool)));
                        dtHoldings.Columns.Add(new DataColumn("QtyReceived", typeof(int)));
                        dtHoldings.Columns.Add(new DataColumn("ResponseCode", typeof(string)));
                        dtHoldings.Columns.Add(new DataColumn("ResponseDesc", typeof(string)));
                       
                        // HDFC and BOB put both hold and release details under TXNDTL, unlike the
                        // HARPDTL/HRRPDTL split used by the other banks.
                        XmlNodeList nlHOLA = xdResult.GetElementsByTagName("TXNDTL"); 
                        DataRow dr;
                        int iReqQty, iRespQty;
                        bool blnStatus;
                        string strISIN, strReqQty, strRespCode = string.Empty, strRespDesc=string.Empty, strRespQty;
                        foreach (XmlNode nChld in nlHOLA)
                        {
                            dr = dtHoldings.NewRow();
                            XmlElement elChld = (XmlElement)nChld;
                            strCLIKEY = elChld.GetElementsByTagName("CLIKEY")[0].InnerText;
                            strISIN = elChld.GetElementsByTagName("ISIN")[0].InnerText;
                            strReqQty = elChld.GetElementsByTagName("IREQQTY")[0].InnerText;
                            // The responded-quantity tag is spelled IRESQTY for BOB and IRESPQTY
                            // for HDFC.
                            if (strDPBankId == "12")
                            {
                                strRespQty = elChld.GetElementsByTagName("IRESQTY")[0].InnerText;
                            }
                            else
                            {
                                strRespQty = elChld.GetElementsByTagName("IRESPQTY")[0].InnerText;
                            }
                            strRespCode = elChld.GetElementsByTagName("RESPCD")[0].InnerText;
                            strRespDesc = elChld.GetElementsByTagName("RESPDESC")[0].InnerText;
                            iReqQty = 0;
                            iRespQty = 0;
                            blnStatus = false;
                            if (Validation.IsNumeric(strReqQty))
                                iReqQty = Convert.ToInt32(Convert.ToDouble(strReqQty));
                            if (Validation.IsNumeric(strRespQty))
                                iRespQty = Convert.ToInt32(Convert.ToDouble(strRespQty));
                            if (strRespCode == "0000")
                                blnStatus = true;
                            dr["ISIN"] = strISIN;
                            dr["QtySent"] = iReqQty;
                            dr["Status"] = blnStatus;
                            dr["QtyReceived"] = iRespQty;
                            dr["ResponseCode"] = strRespCode;
                            dr["ResponseDesc"] = strRespDesc;
                            dtHoldings.Rows.Add(dr);
                            dr = null;
                        }
                       
                        // Uses the CLIKEY of the last TXNDTL element. With no elements it is still
                        // empty, Substring throws, and the response is only logged.
                        objDPResponse.DPBenificiaryId = strCLIKEY.Substring(0, 8);
                        objDPResponse.ClientId = strCLIKEY.Substring(8);

                        objDPResponse.SetDPUserDetails(objDPResponse.ClientId);

                        if (objDPResponse.MessageType == "HARP")
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "Y");
                        else
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "Y");
                    }
                    else
                    {
                        DataTable dtHoldings = new DataTable();
                        if (objDPResponse.MessageType == "HARP")
                            InsertDPHoldResponse(objDPResponse, dtHoldings, "N");
                        else if (objDPResponse.MessageType == "HRRP")
                            InsertDPReleaseResponse(objDPResponse, dtHoldings, "N");
                    }
                }       
            }
        }
        catch (Exception ex)
        {
            // Catches every failure in parsing and persistence. Rows already written by an insert
            // method before the exception stay written.
            LogWriter.WriteLog("AllDPResponse.cs", "ProcessDPResponse ", ex.ToString(), "DP");
        }
    }

    /// <summary>
    /// Records a hold reply. It first resolves the OMS user and group for the client through
    /// stp_GetODINDPGatewayDetails and stores them on objDPResponse. With "Y", each successful row
    /// then updates holdings, is recorded as code 0 and is sent to the manager; each failed row is
    /// only recorded, as code 1. Any value other than "Y" stops after the lookup.
    /// </summary>
    public void InsertDPHoldResponse(clsDPResponse objDPResponse, DataTable dtHoldings, string strRecordsPresent)
    {
        try
        {
            string strQuery = "";
            int iResult = 0;
            string strStatus = "";
            //SET User and Group Id
            string strClientId = objDPResponse.UserId;
            dfDPResp = new DataFetcher(OMConnstring);
            // Looks up by ClientId with two empty arguments. Only the first returned row is used.
            strQuery = "Exec stp_GetODINDPGatewayDetails '" + EscapeSql(objDPResponse.ClientId) + "', '', ''";
            DataTable dtODIN = dfDPResp.ExecuteTable(strQuery, ref iResult, ref strStatus, 0);
            // Closed immediately so that the gateway fetcher created next can replace the field.
            dfDPResp.CloseConnection();
            if (iResult == 0)
            {
                if (dtODIN != null && dtODIN.Rows.Count > 0)
                {
                    //Get UserId And GroupId
                    strClientId = dtODIN.Rows[0]["sClientId"].ToString().Trim();
                    objDPResponse.UserId = strClientId;
                    string strGroupId = dtODIN.Rows[0]["sGroupId"].ToString().Trim();
                    objDPResponse.GroupId = strGroupId;

                    if (strRecordsPresent == "Y")
                    {
                        // One gateway fetcher for the loop. The nested InsertDPBankResponse and
                        // SendResponseToManager calls replace dfDPResp, so from the second row
                        // onward ExecuteQuery runs on the fetcher the previous nested call
                        // created.
                        dfDPResp = new DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);
                        for (int i = 0; i < dtHoldings.Rows.Count; i++)
                        {
                            // Only rows with Status true change holdings and notify the manager.
                            // Rows with Status false are only recorded, as failures.
                            if (Convert.ToBoolean(dtHoldings.Rows[i]["Status"]))
                            {
                                // The arguments are user, group, bank code, client, beneficiary,
                                // ISIN and quantity.
                                strQuery = "Exec stp_UpdateHoldingView '" + EscapeSql(strClientId) + "', '" + EscapeSql(strGroupId) + "', '" + EscapeSql(objDPResponse.DPBankId.Trim()) + "', ";

                                strQuery += "'" + EscapeSql(objDPResponse.ClientId) + "', '" + EscapeSql(objDPResponse.DPBenificiaryId) + "', '" + EscapeSql(dtHoldings.Rows[i]["ISIN"].ToString().Trim()) + "', ";

                                // The quantity is appended unquoted as a number. A hold passes the
                                // received quantity as positive; the release path instead
                                // subtracts it for every bank except PNB.
                                strQuery += dtHoldings.Rows[i]["QtyReceived"].ToString().Trim() + " ";
                                iResult = 0;
                                strStatus = "";
                                dfDPResp.ExecuteQuery(strQuery, ref iResult, ref strStatus);
                                // Closed after each row because the nested calls below open their
                                // own fetchers through the same field.
                                dfDPResp.CloseConnection();
                                if (iResult != 0)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse", strStatus, "DP");
                                }

                                //Insert Hold Response into DPControlCenter DB
                                try
                                {
                                    // Each side effect has its own try, so a failure to record one
                                    // row does not stop the manager notification or the rows after
                                    // it. InsertDPBankResponse catches its own errors and returns
                                    // false, and that return value is not checked here.
                                    InsertDPBankResponse(string.Empty, strClientId, strGroupId, dtHoldings.Rows[i]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[i]["QtyReceived"]), objDPResponse, 0, "HOLD RESPONSE SUCCESS");
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse ", ex.ToString(), "DP");
                                }

                                //DP_ALLOCATION_MSGCODE represents msgcode configured to send result back to manager
                                int intDPOMSMessageCode = Convert.ToInt32(ConfigManager.DP_ALLOCATION_MSGCODE.ToString().Trim());
                                //Send Msg to Manager
                                try
                                {
                                    SendResponseToManager(intDPOMSMessageCode, strClientId, strGroupId, dtHoldings.Rows[i]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[i]["QtyReceived"]), objDPResponse, "HOLD RESPONSE SUCCESS");
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse ", ex.ToString(), "DP");
                                }
                            }
                            else
                            {
                                try
                                {
                                    // A failed row goes to the bank-response table with response
                                    // code 1, but holdings are not changed and the manager is not
                                    // told.
                                    InsertDPBankResponse(string.Empty, strClientId, strGroupId, dtHoldings.Rows[i]["ISIN"].ToString().Trim(), Convert.ToInt32(dtHoldings.Rows[i]["QtyReceived"]), objDPResponse, 1, "HOLD RESPONSE FAILURE");
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse ", ex.ToString(), "DP");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse", strStatus, "DP");
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("AllDPResponse.cs", "InsertDPHoldResponse ", ex.ToString(), "DP");
        }
        finally
        {
            // Closes whatever fetcher the field holds at the end, which may be one created by a
            // nested call.
            if (dfDPResp != null && dfDPResp.IsConnected)
            {
                dfDPResp.CloseConnection();
            }
        }
    }
    /// <summary>
    /// Records a release reply. It uses the Enterprise Library Database API for the ODIN lookup and
    /// the holdings update, calling the procedures with positional parameter values. For each row
    /// with "Y", it updates holdings when Status is true, notifies the manager, records the bank
    /// response and, if that insert did not throw, marks the response status.
    /// </summary>
    public void InsertDPReleaseResponse(clsDPResponse objDPResponse, DataTable dtHoldings, string strRecordsPresent)
    {
        try
        {
            //SET User and Group Id
            string strClientId = objDPResponse.UserId;
            // Same lookup as in InsertDPHoldResponse, by ClientId with two empty strings. Only the
            // first table and first row are used.
            DataSet dsODIN =Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(OMConnstring, true).ExecuteDataSet("stp_GetODINDPGatewayDetails", new object[] { objDPResponse.ClientId, "", ""});
            if (dsODIN != null && dsODIN.Tables.Count > 0)
            {
                DataTable dtODIN = dsODIN.Tables[0];
                if (dtODIN != null && dtODIN.Rows.Count > 0)
                {                 
                    if (dtODIN.Rows.Count > 0)
                    {
                        //Get UserId And GroupId
                        strClientId = Convert.ToString(dtODIN.Rows[0]["sClientId"]);
                        objDPResponse.UserId = strClientId;
                        string strGroupId = Convert.ToString(dtODIN.Rows[0]["sGroupId"]);
                        objDPResponse.GroupId = strGroupId;

                        if (strRecordsPresent == "Y")
                        {
                            int iQty = 0;
                            int iResult = 0;
                            int intQuantity = 0;
                            string strStatus = string.Empty;
                            string strResponse = string.Empty;
                            //DP_ALLOCATION_MSGCODE represents msgcode configured to send result back to manager
                            int intDPOMSMessageCode = Convert.ToInt32(ConfigManager.DP_ALLOCATION_MSGCODE);
                            // One Database object on the DP gateway connection serves the holdings
                            // update for all rows.
                            Database dpGWDB = DatabaseFactory.CreateDatabase(GenericConfigManager.DPGATEWAY_CONN_STRING,true);

                            for (int i = 0; i < dtHoldings.Rows.Count; i++)
                            {
                                string strISIN = Convert.ToString(dtHoldings.Rows[i]["ISIN"]).Trim();
                                iQty = Convert.ToInt32(dtHoldings.Rows[i]["QtyReceived"]);

                                // The quantity changes sign by bank. For example, 50 received
                                // gives +50 for PNB and −50 for any other bank code. The signed
                                // value goes to the holdings update and to the manager, while
                                // InsertDPBankResponse receives the unsigned iQty.
                                if (objDPResponse.DPBankId == "PNB")
                                {
                                    intQuantity = iQty;//--to add in holdings
                                }
                                else
                                {
                                    intQuantity = -1 * iQty;//--to deduct from holdings
                                }

                                bool isInserted = false;
                                // iResult and strResponse are chosen here and passed to both the
                                // manager call and the bank-response insert.
                                if (Convert.ToBoolean(dtHoldings.Rows[i]["Status"]))
                                {
                                    //Update Available Holdings
                                    dpGWDB.ExecuteNonQuery("stp_UpdateHoldingView", new object[] { strClientId, strGroupId, objDPResponse.DPBankId, objDPResponse.ClientId, objDPResponse.DPBenificiaryId, strISIN, intQuantity });
                                    iResult = 0;
                                    strResponse = "RELEASE RESPONSE SUCCESS";
                                }
                                else
                                {
                                    iResult = 1;
                                    strResponse = "RELEASE RESPONSE FAILURE";
                                }
                                //Send Msg to Manager
                                try
                                {
                                    SendResponseToManager(intDPOMSMessageCode, strClientId, strGroupId, strISIN, intQuantity, objDPResponse, strResponse);
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPReleaseResponse ", ex.ToString(), "DP");
                                }

                                //insert response from Nsdl into DPBankResponse table
                                isInserted = false;
                                try
                                {
                                    // InsertDPBankResponse returns false only when it throws
                                    // internally. A non-zero procedure result still counts as
                                    // inserted.
                                    isInserted = InsertDPBankResponse(string.Empty, strClientId, strGroupId, strISIN, iQty, objDPResponse, iResult, strResponse);
                                }
                                catch (Exception ex)
                                {
                                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPReleaseResponse ", ex.ToString(), "DP");
                                }
                                // The status is marked "Y" only after the bank-response insert,
                                // and regardless of whether the row succeeded or failed.
                                if (isInserted)
                                {
                                    UpdateDPResponseStatus(strClientId, strGroupId, dtHoldings.Rows[i]["ISIN"].ToString().Trim(), objDPResponse, "Y");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The ODIN procedure returned a table with no rows, so the client could not be
                    // mapped to a user/group.
                    LogWriter.WriteLog("AllDPResponse.cs", "InsertDPReleaseResponse ", "No records found from stp_GetODINDPGatewayDetails in ODIN database", "DP");
                }
            }
            else
            {
                // No table came back from the ODIN procedure at all.
                LogWriter.WriteLog("AllDPResponse.cs", "InsertDPReleaseResponse ", "No records fetched from stp_GetODINDPGatewayDetails in ODIN database", "DP");
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("AllDPResponse.cs", "InsertDPReleaseResponse ", ex.ToString(), "DP");
        }
        finally
        {
            // The Database objects are not touched here. This closes only the DataFetcher left in
            // the shared field by the nested calls.
            if (dfDPResp != null && dfDPResp.IsConnected)
            {
                dfDPResp.CloseConnection();
            }
        }
    }
    /// <summary>
    /// Writes one row through stp_InsertDPBankResponse. The second argument is a bank-specific
    /// message type, followed by a fixed argument list. It returns true unless an exception is
    /// thrown; a non-zero procedure result is logged but still returns true.
    /// </summary>
    public bool InsertDPBankResponse(string strAppId, string strUserId, string strGroupId, string strISINNo, int intQuantity, clsDPResponse objDPResponse, int intResponseCode, string strResponseMsg)
    {
        bool blnIsInserted = true;
        try
        {
            int iResult = 0;
            string strQuery = string.Empty;
            string strStatus = string.Empty;
            string DPMessageType = string.Empty;

            dfDPResp = new DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);

            // For PNB the message type is MessageValue, which is 3 or 4 when reached from
            // ProcessDPResponse.
            if (objDPResponse.DPBankId == "PNB")
            {
                strQuery = "Exec stp_InsertDPBankResponse '" + EscapeSql(strAppId) + "', '" + objDPResponse.MessageValue + "', ";
            }
            else if (objDPResponse.DPBankId == "BOM" || objDPResponse.DPBankId.Trim() == "ING" || objDPResponse.DPBankId.Trim() == "SIB" || objDPResponse.DPBankId.Trim() == "CBI" || objDPResponse.DPBankId.Trim() == "OBC" || objDPResponse.DPBankId.Trim() == "HDFC" || objDPResponse.DPBankId == "ANDHRA" || objDPResponse.DPBankId.Trim() == "UBI" || objDPResponse.DPBankId.Trim() == "BOB")
            {
                if (objDPResponse.MessageType.Trim().Equals("HARP"))
                    DPMessageType = "1";
                else if (objDPResponse.MessageType.Trim().Equals("HRRP"))
                    DPMessageType = "2";
                strQuery = "Exec stp_InsertDPBankResponse '" + EscapeSql(strAppId) + "', '" + DPMessageType + "', ";
            }
            else if (objDPResponse.DPBankId == "FED")
            {
                if (objDPResponse.MessageType.Trim() == "BITB203A")
                {
                    objDPResponse.MessageValue = 1;
                }
                else if (objDPResponse.MessageType.Trim() == "BITB204A")
                {
                    objDPResponse.MessageValue = 2;
                }
                strQuery = "Exec stp_InsertDPBankResponse '" + EscapeSql(strAppId) + "', '" + objDPResponse.MessageValue + "', ";

                // Must be assigned before the argument list below reads TransactionReferenceNo and
                // BankRefNo.
                objDPResponse.TransactionReferenceNo = objDPResponse.SMID;
                objDPResponse.BankRefNo = objDPResponse.strHostMsgId;
            }
            // Every bank except ING stores the numeric response code as RespCode. ING keeps the
            // RespCode already on the object.
            if(objDPResponse.DPBankId.Trim()!="ING")
            {
                objDPResponse.RespCode = Convert.ToString(intResponseCode);
            }
            // Argument order after the message type: transaction ref, user, group, exchange, bank
            // code, client, beneficiary, ISIN, quantity, bank ref, response code, message text,
            // RespCode.
            strQuery += "'" + EscapeSql(objDPResponse.TransactionReferenceNo) + "', '" + EscapeSql(strUserId) + "', '" + EscapeSql(strGroupId) + "', ";
            strQuery += "'" + EscapeSql(objDPResponse.Exchange) + "', '" + EscapeSql(objDPResponse.DPBankId) + "', ";
            strQuery += "'" + EscapeSql(objDPResponse.ClientId) + "', '" + EscapeSql(objDPResponse.DPBenificiaryId) + "', ";
            // Quantity and response code are appended unquoted as integers. All text values go
            // through EscapeSql.
            strQuery += "'" + EscapeSql(strISINNo) + "', " + intQuantity + ", ";
            strQuery += "'" + EscapeSql(objDPResponse.BankRefNo) + "', " + intResponseCode + ", '" + EscapeSql(strResponseMsg) + "', '" + EscapeSql(objDPResponse.RespCode)+"' ";

            dfDPResp.ExecuteQuery(strQuery, ref iResult, ref strStatus);
            dfDPResp.CloseConnection();
            // A failing procedure is only logged, and blnIsInserted stays true.
            if (iResult != 0)
            {
                LogWriter.WriteLog("AllDPResponse.cs", "InsertDPBankResponse", strStatus, "DP");
            }
        }
        catch (Exception ex)
        {
            // Only an exception turns the result false. InsertDPReleaseResponse uses that result
            // to decide whether to mark the response status.
            blnIsInserted = false;
            LogWriter.WriteLog("AllDPResponse.cs", "InsertDPBankResponse", ex.ToString(), "DP");
        }
        finally
        {
            if (dfDPResp != null && dfDPResp.IsConnected)
            {
                dfDPResp.CloseConnection();
            }
        }

        return blnIsInserted;
    }
    /// <summary>
    /// Finds the manager id and dealer code for the transaction and ISIN through
    /// stp_GetDPOMSDetails, then hands the result to clsDPOMSRequest.DPAllocDeallocRequest along
    /// with the message code and response text. When no row is found, nothing is sent and true is
    /// still returned; only an exception returns false.
    /// </summary>
    public bool SendResponseToManager(int intDPMessageCode, string strUserId, string strGroupId, string strISINNo, int intQuantity, clsDPResponse objDPResponse, string strResponseMsg)
    {
        bool blnSend = true;
        try
        {
            string strQuery = "";
            int iResult = 0;
            string strStatus = "";
            //Fetch manager id and dealer code
            dfDPResp = new DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);
            // The lookup key is TransactionReferenceNo plus ISIN, so it depends on the reference
            // set while parsing, or on the FED reference InsertDPBankResponse may have written.
            strQuery = "Exec stp_GetDPOMSDetails '" + EscapeSql(objDPResponse.TransactionReferenceNo) + "', '" + EscapeSql(strISINNo) + "' ";
            DataTable dtManager = dfDPResp.ExecuteTable(strQuery, ref iResult, ref strStatus, 0);
            dfDPResp.CloseConnection();
            if (iResult == 0)
            {
                // Only the first row is used. A null table throws here and is caught, which
                // returns false.
                if (dtManager.Rows.Count > 0)
                {
                    string strManagerId = dtManager.Rows[0]["sManagerId"].ToString();
                    string strDealerCode = dtManager.Rows[0]["sDealerCode"].ToString();
                    string strOMConnectionStr = OMConnstring;
                    string strDPGatewayConnectionStr = GenericConfigManager.DPGATEWAY_CONN_STRING;
                    //Send response to manager
                    clsDPOMSRequest objDPOMSRequest = new clsDPOMSRequest();
                    // The arguments are passed positionally: manager, both connection strings,
                    // user, group, exchange, bank code, ISIN, beneficiary and quantity. The
                    // quantity is signed for releases. The literal zeros and empty strings are
                    // passed as they stand.
                    objDPOMSRequest.DPAllocDeallocRequest(strManagerId, strOMConnectionStr, strDPGatewayConnectionStr, strUserId, strGroupId,
                                                          objDPResponse.Exchange, objDPResponse.DPBankId, strISINNo, objDPResponse.DPBenificiaryId, intQuantity, 0,
                                                          strDealerCode, 0.0, 0, intDPMessageCode, strResponseMsg, objDPResponse.TransactionReferenceNo, "", "");
                }
            }
            else
            {
                LogWriter.WriteLog("AllDPResponse.cs", "SendResponseToManager", strStatus, "DP");
            }
        }
        catch (Exception ex)
        {
            blnSend = false;
            LogWriter.WriteLog("AllDPResponse.cs", "SendResponseToManager", ex.ToString(), "DP");
        }
        finally
        {
            if (dfDPResp != null && dfDPResp.IsConnected)
            {
                dfDPResp.CloseConnection();
            }
        }
        return blnSend;
    }
       
    /// <summary>
    /// Turns a FED result code into log text for the error path in ProcessDPResponse. The code is
    /// trimmed before matching, and an unmatched code yields an empty string. The caller only calls
    /// this after checking that the code is non-empty, so the Trim call never sees null.
    /// </summary>
    private string GetResponseErrorDesc(string strRespCode)
    {
        string strReturn = string.Empty;
        switch (strRespCode.Trim())
        {
            case "001":
                strReturn = "Invalid Message Format";
                break;
            case "114":
                strReturn = "Invalid Account Number";
                break;
            case "115":
                strReturn = "Function not supported";
                break;
            case "116":
                strReturn = "Funds Insufficient";
                break;
            case "119":
                strReturn = "Transaction not allowed on account";
                break;
            case "121":
                strReturn = "Withdrawal Limit exceeded";
                break;
            case "180":
                strReturn = "Transfer Limit exceeded";
                break;
            case "181":
                strReturn = "All cheque not in same book";
                break;
            case "182":
                strReturn = "Could not stop all cheque";
                break;
            case "183":
                strReturn = "All cheque not of same acct";
                break;
            case "902":
                strReturn = "Please contact admin";
                break;
            case "904":
                strReturn = "Please contact admin";
                break;
            case "906":
                strReturn = "Cutover in progress";
                break;
            case "907":
                strReturn = "Host not available";
                break;
            case "908":
                strReturn = "Host not available";
                break;
            case "909":
                strReturn = "System malfunction";
                break;
            case "911":
                strReturn = "Host not available";
                break;
            case "913":
                strReturn = "Duplicate transaction";
                break;
            case "999":
                strReturn = "Failed";
                break;
            case "X01":
                strReturn = "Invalid Signature or certificate details";
                break;
            case "X02":
                strReturn = "Invalid or Inactive Corporate Id";
                break;
            case "X03":
                strReturn = "Corporate is not allowed for selected Message";
                break;
            case "X05":
                strReturn = "Invalid Length (Response ISO message)";
                break;
            case "X09":
                strReturn = "Invalid Fund Transfer Enquiry";
                break;
            case "X11":
                strReturn = "Invalid Length (Input Corporate message)";
                break;
            case "X12":
                strReturn = "Invalid Debit Account No ";
                break;
            case "X13":
                strReturn = "Message already transfered";
                break;
            case "X14":
                strReturn = "Remark field is empty";
                break;
            case "X15":
                strReturn = "Invalid IFSC Code";
                break;
            case "X16":
                strReturn = "Missing RTGS Corporate setup details";
                break;
            case "X17":
                strReturn = "Invalid RTGS Message Characters";
                break;
            case "X18":
                strReturn = "RTGS Rejection - QPH";
                break;
            case "X19":
                strReturn = "RTGS Rejection - PI";
                break;
            case "X20":
                strReturn = "RTGS Rejction - Other bank";
                break;
            case "186":
                strReturn = "Block Amount not available";
                break;
            case "X21":
                strReturn = "RTGS Message Generation - System Error";
                break;
            case "X22":
                strReturn = "Action Message - Mandatory Fields Missing";
                break;
            case "X23":
                strReturn = "Action Message - Invalid Beneficiary Account";
                break;
            case "X24":
                strReturn = "DD Message - Invalid DD Payable City";
                break;
            case "X25":
                strReturn = "Message Invalid Values";
                break;
            case "X26":
                strReturn = "---";
                break;
            case "X27":
                strReturn = "DP Error BackOffice Description";
                break;
            case "X28":
                strReturn = "NEFT - Senders Customer ID cannot be blank";
                break;                            
                // Unlisted codes log an empty description rather than the code itself.
                default:
                strReturn = string.Empty;
                break;
}
        return strReturn;
    }
    
    /// <summary>
    /// Runs stp_DPUpdateResponseStatus with user, group, ISIN, the response's
    /// TransactionReferenceNo and the flag. It is called only from InsertDPReleaseResponse, with
    /// "Y", after the bank-response insert. Failures are logged and not reported back to the
    /// caller.
    /// </summary>
    private void UpdateDPResponseStatus(string strUserId, string strGroupId, string strISINNo, clsDPResponse objResp, string strFlag)
    {
        try
        {
            string strQuery = "";
            int iResult = 0;
            string strStatus = "";
            dfDPResp = new DataFetcher(GenericConfigManager.DPGATEWAY_CONN_STRING);
            strQuery = "Exec stp_DPUpdateResponseStatus '" + EscapeSql(strUserId) + "', '" + EscapeSql(strGroupId) + "', '" + EscapeSql(strISINNo) + "', '" + EscapeSql(objResp.TransactionReferenceNo) + "', '" + EscapeSql(strFlag) + "' ";
            dfDPResp.ExecuteQuery(strQuery, ref iResult, ref strStatus);
            dfDPResp.CloseConnection();
            // A non-zero result from the procedure is logged but does not stop the caller's loop.
            if (iResult != 0)
            {
                    LogWriter.WriteLog("AllDPResponse.cs", "UpdateDPResponseStatus", strStatus, "DP");
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog("AllDPResponse.cs", "UpdateDPResponseStatus", ex.ToString(), "DP");
        }
        finally
        {
            if (dfDPResp != null && dfDPResp.IsConnected)
            {
                dfDPResp.CloseConnection();
            }
        }
    }
}
