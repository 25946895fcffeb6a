/*
 * Builds the request messages sent for depository hold and release operations, choosing one of
 * three formats from a group code: a URL-style query string, an XML envelope put together from
 * fragments by CreateElementXML, or a fixed-width text record. Callers set the public properties
 * first, including header values, the HoldReleaseValue or HoldReleaseDetails row tables, and the
 * RecordCount and TotalBlockedQty totals, and then call FormQueryString. GetDPSMID draws a new
 * transaction reference through GetDPTransactionRefNo, then advances and stores a per-bank trace
 * number using GetIncrementalDPSMID. InsertDPBankRequest writes one database row per ISIN through
 * a stored procedure, escaping text values with SqlQuote. FormQueryString, GetDPTransactionRefNo
 * and InsertDPBankRequest log exceptions through LogWriter instead of throwing them.
 */
using GenericDBManipulation;
using PaymentGateway.PGAdmin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using FT.GenericBL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;



/// <summary>
/// Summary description for clsDPSendRequest
/// </summary>
public class clsDPSendRequest
{
    /// <summary>
    /// Data access object used only by InsertDPBankRequest; its finally block closes the connection
    /// if it is still open.
    /// </summary>
    private DataFetcher df;
    /// <summary>
    /// Backing value for strHoldActionType; the getter substitutes P when this is blank.
    /// </summary>
    private string _strHoldActionType;
    private string _strDate;
    /// <summary>
    /// Working XML objects reused by CreateElementXML. Every call replaces them, so they only ever
    /// hold the last fragment built.
    /// </summary>
    private System.Xml.XmlDocument xmlDoc;
    private System.Xml.XmlNode xmlRoot;
    private System.Xml.XmlNode xmlNode;

    /// <summary>
    /// Rows read by position in group 1 (column 0 is the ISIN, column 1 the quantity) and by the
    /// Quantity column in group 3; InsertDPBankRequest also reads ISIN, Quantity and ScripName from
    /// it for PNB and FED.
    /// </summary>
    public System.Data.DataTable HoldReleaseValue { get; set; }
    public int MessageValue { get; set; }
    public string MessageType { get; set; }
    public string MessageVersion { get; set; }
    public string Exchange { get; set; }
    public string TransactionReferenceNo { get; set; }
    public string DateTime { get; set; }
    public string ClientId { get; set; }
    public string DPBankId { get; set; }
    public string DPBankName { get; set; }
    public string BrokerId { get; set; }
    public string DPBenificiaryId { get; set; }
    public string ISIN { get; set; }
    /// <summary>
    /// Set only by the group 3 summing loops, so a fixed-width record built without rows reuses
    /// whatever total an earlier call left here, or 0 on a new instance.
    /// </summary>
    private int Quantity { get; set; }
    public string ReturnUrl { get; set; }
    public string ManagerId { get; set; }
    public string Description { get; set; }
    public string AuthCode { get; set; }
    public string ClientKey { get; set; }
    public int CurrentPageNo { get; set; }
    public string BatchId { get; set; }
    public string RelationID { get; set; }
    public string SystemID { get; set; }
    public int RecordCount { get; set; }
    /// <summary>
    /// Written verbatim into TOTREQ or IREQQTY. It is never computed from the rows, so the caller
    /// must keep it consistent with the detail table.
    /// </summary>
    public int TotalBlockedQty { get; set; }
    public string SMID { get; set; }
    public string ClientName { get; set; }
    public string BalanceType { get; set; }
    public string Filler2 { get; set; }
    /// <summary>
    /// Returns P when the stored value is blank or only whitespace; any other value is returned
    /// untrimmed.
    /// </summary>
    public string strHoldActionType
    {
        get
        {
            if (_strHoldActionType.Trim() == "")
            {
                return "P";
            }
            return _strHoldActionType;
        }
        set { _strHoldActionType = value; }
    }
    public string strProcessCode { get; set; }
    /// <summary>
    /// Parses the stored text with Convert.ToDateTime under the current culture and reformats it as
    /// eight digits: four-digit year, two-digit month, two-digit day. A blank value returns an
    /// empty string.
    /// </summary>
    public string strDate
    {
        get
        {
            if (_strDate.Trim() != "")
            {
                return Convert.ToDateTime(_strDate).ToString("yyyyMMdd");
            }
            return string.Empty;
        }
        set { _strDate = value; }
    }
    public string strActionId { get; set; }
    public string UserId { get; set; }
    /// <summary>
    /// The space character, used to build the blank filler runs in the fixed-width group 3 records.
    /// </summary>
    private char _cFiller = (char)32;
    /// <summary>
    /// Detail rows for the XML hold/release requests. Depending on the group, it needs the columns
    /// SRNO, ISIN, Quantity, AllowPart and DuplicateFlag, plus ScripName and TransRefNo for
    /// InsertDPBankRequest.
    /// </summary>
    public DataTable HoldReleaseDetails { get; set; }

    public clsDPSendRequest()
    {

    }

    /// <summary>
    /// To form query string, based on Message Type value, used to send request to DP.
    /// In this method, we are forming 10 different Message Types, based on Message Type value.
    /// </summary>
    /// <param name="strGroupCode">Message Type no</param>
    /// <param name="strReturnURL">Return URL</param>
    /// <returns></returns>
    public string FormQueryString(string strGroupCode, string strReturnURL)
    {
        // Stays empty for any group code or MessageType combination that no branch handles, so
        // callers receive an empty string.
        string strQueryString = "";
        try
        {
            // A null group code makes Trim throw inside the try block; the catch logs it and the
            // method returns an empty string.
            string strReturnValue = strGroupCode.Trim();
            #region Messae Type 1(CDSL)
            switch (strReturnValue)
            {
                case "1":
                    // MessageValue 5 produces a short query with only the client, broker and DP
                    // ids; any other value produces the full hold/release query.
                    if (MessageValue == 5)
                    {

                        strQueryString = "msg=" + MessageValue.ToString()
                        + "&clid=" + ClientId.Trim()
                        + "&brkid=" + BrokerId.Trim()
                        + "&dpid=" + DPBenificiaryId.Trim();
                    }
                    else
                    {
                        // Builds parameters in a fixed order: msg, dpid, clid, exc, brktransid,
                        // then sendingtime, the ISIN and quantity pairs, and brkid last.
                        strQueryString = "msg=" + MessageValue.ToString()
                        + "&dpid=" + DPBenificiaryId.Trim()
                        + "&clid=" + ClientId.Trim()
                        + "&exc=" + Exchange.Trim()
                        + "&brktransid=" + TransactionReferenceNo.Trim();

                        strQueryString = strQueryString
                        + "&sendingtime=" + DateTime.Trim();

                        // Repeats the isin and qty names once per row. For example, rows (X, 10)
                        // and (Y, 5) append &isin=X&qty=10&isin=Y&qty=5.
                        foreach (DataRow dr in HoldReleaseValue.Rows)
                        {
                            strQueryString = strQueryString + "&isin=" + dr[0].ToString().Trim()
                                                            + "&qty=" + dr[1].ToString().Trim();
                        }

                        strQueryString = strQueryString + "&brkid=" + BrokerId.Trim();
                    }
                    break;
                #endregion
                #region Message Type 2(NSDL)
                case "2":
                    // MessageType is compared exactly, without trimming, so a padded value such as
                    // "HDRQ " matches no branch and the result is empty.
                    if (MessageType == "HDRQ")
                    {
                        #region HDRQ
                        // Header fields for the single-ISIN HDRQ request. ISIN and ClientKey come
                        // from properties, not from a row table.
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        // CreateElementXML returns a complete TXNHDR element. The same dictionary
                        // is then cleared and refilled for the detail element.
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("ISIN", ISIN);
                        string strTag2 = CreateElementXML("HDRQDTL", dcNodeValuePair);
                        // Result shape: DPIFTXN containing TXNHDR, then TXNDTL wrapping a single
                        // HDRQDTL.
                        strQueryString = "<DPIFTXN>" + strTag1 + "<TXNDTL>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ
                        // Unlike HDRQ, this header has no TXNREFNO or CREFNO; the reference number
                        // is placed in every detail row as BOS_REF_NO instead.
                        strQueryString = "<DPIFTXN>";
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);

                        string strTag2 = string.Empty;
                        // Builds one HARQDTL or HRRQDTL element per row. Each row clears and
                        // refills the dictionary, so elements keep the key order added here;
                        // ALLOWPART appears only for HARQ.
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair.Clear();
                            dcNodeValuePair.Add("SRNO", dr["SRNO"].ToString().Trim());
                            dcNodeValuePair.Add("CLIKEY", ClientKey);
                            dcNodeValuePair.Add("ISIN", dr["ISIN"].ToString().Trim());
                            dcNodeValuePair.Add("REQQTY", dr["Quantity"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                dcNodeValuePair.Add("ALLOWPART", dr["AllowPart"].ToString().Trim());
                            }
                            dcNodeValuePair.Add("BOS_REF_NO", TransactionReferenceNo);
                            dcNodeValuePair.Add("DP_REF_NO", string.Empty);
                            dcNodeValuePair.Add("DUPLICATE_REQ_FLAG", dr["DuplicateFlag"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HARQDTL", dcNodeValuePair);
                            }
                            else//HRRQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HRRQDTL", dcNodeValuePair);
                            }
                        }

                        // The TXNDTL block begins with RECCNT and TOTREQ from the properties,
                        // followed by all the per-row detail elements.
                        strQueryString = strQueryString + strTag1 + "<TXNDTL><RECCNT>" + RecordCount.ToString() + "</RECCNT>";


                        strQueryString = strQueryString + "<TOTREQ>" + TotalBlockedQty + "</TOTREQ>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    break;
                #endregion
                #region Message Type 3(BOBDPM)
                case "3":
                    // Group 3 builds fixed-width text records rather than XML. PadRight only
                    // lengthens values, so a value longer than its width widens the record and
                    // shifts every field after it.
                    if (MessageType == "BITB106A") //BITB106A
                    {
                        // Most fields here are concatenated without padding, followed by 12
                        // spaces, BalanceType, Description padded to 20 and 9 trailing spaces.
                        strQueryString = SMID + BrokerId + MessageType + DateTime + DPBenificiaryId + ClientId + UserId + ClientName + new string(_cFiller, 12) + BalanceType + Description.PadRight(20) + new string(_cFiller, 9);
                    }
                    else if (MessageType == "BITB103A")  //BITB103A
                    {
                        // Without rows the loop is skipped and Quantity keeps its earlier value.
                        if (HoldReleaseValue != null && HoldReleaseValue.Rows.Count > 0)
                        {
                            int i = 0;
                            foreach (DataRow dr in HoldReleaseValue.Rows)
                            {
                                // Stores the running total on each row, so after rows of 100 and
                                // 50 Quantity is 150. A blank or non-numeric Quantity cell throws,
                                // which the catch logs.
                                Quantity = i += Convert.ToInt32(Convert.ToString(dr["Quantity"]).Trim());
                            }
                          
                        }
                         // ClientId is the one field not padded. The date is the raw _strDate
                         // text, not the reformatted strDate getter, padded to 8; strProcessCode
                         // is padded to 9.
                         strQueryString = SMID.PadRight(8) + BrokerId.PadRight(10) +  MessageType + DateTime.PadRight(14) + DPBenificiaryId.PadRight(8) + ClientId + UserId.PadRight(16) + ClientName.PadRight(40) + ISIN.PadRight(12) + "BRKTESTBLOCK00001   ".PadRight(20) + "P" + Convert.ToString(Quantity).PadRight(17) + _strDate.PadRight(8) + Description.PadRight(20) + strProcessCode.PadRight(9);
                    }
                    else if (MessageType == "BITB104A")  //BITB104A
                    {
                        if (HoldReleaseValue != null && HoldReleaseValue.Rows.Count > 0)
                        {
                            int i = 0;
                            foreach (DataRow dr in HoldReleaseValue.Rows)
                            {
                                Quantity = i += Convert.ToInt32(Convert.ToString(dr["Quantity"]).Trim());
                            }
                        }
                        // Same layout as BITB103A up to the quantity, but with T in place of P and
                        // three fixed fields after the quantity: a 17-character literal, 8 spaces
                        // and eight zeros.
                        strQueryString = SMID.PadRight(8) + BrokerId.PadRight(10) +  MessageType + DateTime.PadRight(14) + DPBenificiaryId.PadRight(8) + ClientId + UserId.PadRight(16) + ClientName.PadRight(40) + ISIN.PadRight(12) + "BRKTESTBLOCK00001   ".PadRight(20) + "T" + Convert.ToString(Quantity).PadRight(17) + "IN545678200603113" + " ".PadRight(8) + "00000000" + _strDate.PadRight(8) + Description.PadRight(20) + strProcessCode.PadRight(9);
                        
                    }
                    else if (MessageType == "BITB203A")  //BITB203A
                    {
                        if (HoldReleaseValue != null && HoldReleaseValue.Rows.Count > 0)
                        {
                            int i = 0;
                            foreach (DataRow dr in HoldReleaseValue.Rows)
                            {
                                Quantity = i += Convert.ToInt32(Convert.ToString(dr["Quantity"]).Trim());
                            }
                        }
                        // BITB203A builds exactly the same string as BITB104A, differing only in
                        // the MessageType text embedded in it.
                        strQueryString = SMID.PadRight(8) + BrokerId.PadRight(10) + MessageType + DateTime.PadRight(14) + DPBenificiaryId.PadRight(8) + ClientId + UserId.PadRight(16) + ClientName.PadRight(40) + ISIN.PadRight(12) + "BRKTESTBLOCK00001   ".PadRight(20) + "T" + Convert.ToString(Quantity).PadRight(17) + "IN545678200603113" + " ".PadRight(8) + "00000000" + _strDate.PadRight(8) + Description.PadRight(20) + strProcessCode.PadRight(9);
                        
                    }
                    break;
                #endregion
                #region Message Type 4(Axis)
                case "4":
                    // Group 4 trims MessageType before comparing, unlike groups 2, 5, 6 and 9/10.
                    if (MessageType.Trim() == "AERQ")
                    {
                        #region AERQ Request - for data pagination
                        // Pagination request: the header carries HOLDCUSTID and AUTHCODE but no
                        // EXGCD, and CurrentPageNo selects the page.
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        dcNodeValuePair.Add("AUTHCODE", AuthCode);
                        string strTmp = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("PAGENO", Convert.ToString(CurrentPageNo));
                        // CLIKEY and PAGENO sit directly under TXNDTL, with no inner detail
                        // element.
                        string strTmp1 = CreateElementXML("TXNDTL", dcNodeValuePair);
                        strQueryString = "<DPIFTXN>"
                                         + strTmp
                                         + strTmp1
                                         + "</DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType.Trim() == "HARQ" || MessageType.Trim() == "HRRQ")
                    {
                        #region HARQ, HRRQ request
                        // Single-ISIN hold or release request built from the ISIN and
                        // TotalBlockedQty properties; no row table is read.
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("DUPFLG", "N");
                        // SOURCE is added after DUPFLG and before CREFNO, so it appears in that
                        // position within the HARQ header only.
                        if (MessageType.Trim() == "HARQ")
                        {
                            dcNodeValuePair.Add("SOURCE", "O");
                        }
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        dcNodeValuePair.Add("AUTHCODE", AuthCode);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);

                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("ISIN", ISIN);
                        // The requested quantity is TotalBlockedQty. HARQ additionally sends
                        // ALLPHOLD with the fixed value N.
                        dcNodeValuePair.Add("IREQQTY", Convert.ToString(TotalBlockedQty));
                        if (MessageType.Trim() == "HARQ")//HARQ
                        {
                            dcNodeValuePair.Add("ALLPHOLD", "N");
                        }
                        string strTag2 = CreateElementXML("TXNDTL", dcNodeValuePair);
                        // Only HARQ is wrapped in an outer FCRTXN element; HRRQ is a bare DPIFTXN.
                        if (MessageType.Trim() == "HARQ")
                        {
                            strQueryString = "<FCRTXN><DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN></FCRTXN>";
                        }
                        else if (MessageType.Trim() == "HRRQ")
                        {
                            strQueryString = "<DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN>";
                        }
                        #endregion
                    }
                    break;
                #endregion
                #region Message Type 5(BOKDPM)
                case "5":
                    // Same structure as group 2 for HDRQ, HARQ and HRRQ.
                    if (MessageType == "HDRQ")
                    {
                        #region HDRQ
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("ISIN", ISIN);
                        string strTag2 = CreateElementXML("HDRQDTL", dcNodeValuePair);
                        strQueryString = "<DPIFTXN>" + strTag1 + "<TXNDTL>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ
                        strQueryString = "<DPIFTXN>";
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);

                        string strTag2 = string.Empty;
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair.Clear();
                            dcNodeValuePair.Add("SRNO", dr["SRNO"].ToString().Trim());
                            dcNodeValuePair.Add("CLIKEY", ClientKey);
                            dcNodeValuePair.Add("ISIN", dr["ISIN"].ToString().Trim());
                            dcNodeValuePair.Add("REQQTY", dr["Quantity"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                dcNodeValuePair.Add("ALLOWPART", dr["AllowPart"].ToString().Trim());
                            }
                            dcNodeValuePair.Add("BOS_REF_NO", TransactionReferenceNo);
                            dcNodeValuePair.Add("DP_REF_NO", string.Empty);
                            dcNodeValuePair.Add("DUPLICATE_REQ_FLAG", dr["DuplicateFlag"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HARQDTL", dcNodeValuePair);
                            }
                            else//HRRQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HRRQDTL", dcNodeValuePair);
                            }
                        }

                        strQueryString = strQueryString + strTag1 + "<TXNDTL><RECCNT>" + RecordCount.ToString() + "</RECCNT>";


                        strQueryString = strQueryString + "<TOTREQ>" + TotalBlockedQty + "</TOTREQ>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    break;
                #endregion
                #region Message Type 6(BOMDPM)
                case "6":
                    // Builds six common header entries before looking at MessageType. Any
                    // MessageType other than the three handled leaves the result empty.
                    Dictionary<string, string> dcNodeValuePair1 = new Dictionary<string, string>();
                    dcNodeValuePair1.Add("MSGVER", MessageVersion);
                    dcNodeValuePair1.Add("MSGTP", MessageType);
                    dcNodeValuePair1.Add("RELID", RelationID);
                    dcNodeValuePair1.Add("SYSID", SystemID);
                    dcNodeValuePair1.Add("EXGCD", Exchange);
                    dcNodeValuePair1.Add("SENDTM", DateTime);
                    if (MessageType == "HDRQ")
                    {
                        #region HDRQ
                        // HDRQ adds its two extra header fields and fills the detail from a second
                        // dictionary, so the header dictionary stays intact.
                        dcNodeValuePair1.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair1.Add("CREFNO", string.Empty);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair1);
                        Dictionary<string, string> dcNodeValuePair2 = new Dictionary<string, string>();
                        dcNodeValuePair2.Add("CLIKEY", ClientKey);
                        dcNodeValuePair2.Add("ISIN", ISIN);
                        string strTag2 = CreateElementXML("HDRQDTL", dcNodeValuePair2);
                        strQueryString = "<DPIFTXN>" + strTag1 + "<TXNDTL>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ
                        strQueryString = "<DPIFTXN>";
                        // The header must be serialised here, before the loop, because the loop
                        // clears and reuses this same dictionary for each row.
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair1);

                        string strTag2 = string.Empty;
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair1.Clear();
                            dcNodeValuePair1.Add("SRNO", dr["SRNO"].ToString().Trim());
                            dcNodeValuePair1.Add("CLIKEY", ClientKey);
                            dcNodeValuePair1.Add("ISIN", dr["ISIN"].ToString().Trim());
                            dcNodeValuePair1.Add("REQQTY", dr["Quantity"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                dcNodeValuePair1.Add("ALLOWPART", dr["AllowPart"].ToString().Trim());
                            }
                            dcNodeValuePair1.Add("BOS_REF_NO", TransactionReferenceNo);
                            dcNodeValuePair1.Add("DP_REF_NO", string.Empty);
                            dcNodeValuePair1.Add("DUPLICATE_REQ_FLAG", dr["DuplicateFlag"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HARQDTL", dcNodeValuePair1);
                            }
                            else//HRRQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HRRQDTL", dcNodeValuePair1);
                            }
                        }

                        strQueryString = strQueryString + strTag1 + "<TXNDTL><RECCNT>" + RecordCount.ToString() + "</RECCNT>";


                        strQueryString = strQueryString + "<TOTREQ>" + TotalBlockedQty + "</TOTREQ>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    break;
                #endregion
                #region Message Type 8(BOIDPM)
                case "8":
                    // In this group HDRQ is a pagination request (CLIKEY and PAGENO under TXNDTL,
                    // HOLDCUSTID in the header), not the single-ISIN HDRQDTL form used by other
                    // groups.
                    if (MessageType == "HDRQ")
                    {
                        #region HDRQ
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        string strTmp = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("PAGENO", Convert.ToString(CurrentPageNo));
                        string strTmp1 = CreateElementXML("TXNDTL", dcNodeValuePair);
                        strQueryString = "<DPIFTXN>"
                                         + strTmp
                                         + strTmp1
                                         + "</DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ
                        // The opening tag set here is replaced entirely by the assignment after
                        // the loop.
                        strQueryString = "<DPIFTXN>";
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        // This group sends DUPFLG as Y, and adds HOLDCUSTID only for HARQ.
                        dcNodeValuePair.Add("DUPFLG", "Y");
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        if (MessageType.Trim() == "HARQ")
                        {
                            dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        }
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);


                        string strTag2 = string.Empty; dcNodeValuePair.Clear();

                        // Emits one TXNDTL per row with no RECCNT, TOTREQ or serial number. ISIN
                        // and Quantity are converted but not trimmed.
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair.Clear();
                            dcNodeValuePair.Add("CLIKEY", ClientKey);
                            dcNodeValuePair.Add("ISIN", Convert.ToString(dr["ISIN"]));
                            dcNodeValuePair.Add("IREQQTY", Convert.ToString(dr["Quantity"]));
                            if (MessageType.Trim() == "HARQ")//HARQ
                            {
                                dcNodeValuePair.Add("ALLPHOLD", "N");
                            }
                            strTag2 = strTag2 + CreateElementXML("TXNDTL", dcNodeValuePair);
                        }
                        // HARQ gets the outer FCRTXN wrapper; HRRQ does not.
                        if (MessageType.Trim() == "HARQ")
                        {
                            strQueryString = "<FCRTXN><DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN></FCRTXN>";
                        }
                        else if (MessageType.Trim() == "HRRQ")
                        {
                            strQueryString = "<DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN>";
                        }
                        #endregion
                    }
                    break;
                #endregion
                #region Message Type 9(SBIDPM), 10(RBLDPM) - start
                // Groups 9 and 10 share one branch and the same structure as group 2.
                case "9":
                case "10":
                    if (MessageType == "HDRQ")
                    {
                        #region HDRQ
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("ISIN", ISIN);
                        string strTag2 = CreateElementXML("HDRQDTL", dcNodeValuePair);
                        strQueryString = "<DPIFTXN>" + strTag1 + "<TXNDTL>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ
                        strQueryString = "<DPIFTXN>";
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);

                        string strTag2 = string.Empty;
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair.Clear();
                            dcNodeValuePair.Add("SRNO", dr["SRNO"].ToString().Trim());
                            dcNodeValuePair.Add("CLIKEY", ClientKey);
                            dcNodeValuePair.Add("ISIN", dr["ISIN"].ToString().Trim());
                            dcNodeValuePair.Add("REQQTY", dr["Quantity"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                dcNodeValuePair.Add("ALLOWPART", dr["AllowPart"].ToString().Trim());
                            }
                            dcNodeValuePair.Add("BOS_REF_NO", TransactionReferenceNo);
                            dcNodeValuePair.Add("DP_REF_NO", string.Empty);
                            dcNodeValuePair.Add("DUPLICATE_REQ_FLAG", dr["DuplicateFlag"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HARQDTL", dcNodeValuePair);
                            }
                            else//HRRQ
                            {
                                strTag2 = strTag2 + CreateElementXML("HRRQDTL", dcNodeValuePair);
                            }
                        }

                        strQueryString = strQueryString + strTag1 + "<TXNDTL><RECCNT>" + RecordCount.ToString() + "</RECCNT>";


                        strQueryString = strQueryString + "<TOTREQ>" + TotalBlockedQty + "</TOTREQ>" + strTag2 + "</TXNDTL></DPIFTXN>";
                        #endregion
                    }
                    break;
                case "12":
                    // Same pagination shape as the group 8 HDRQ request.
                    if (MessageType.Trim() == "AERQ")
                    {
                        #region AERQ Request - for data pagination for HOLD and RELEASE
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        string strTmp = CreateElementXML("TXNHDR", dcNodeValuePair);
                        dcNodeValuePair.Clear();
                        dcNodeValuePair.Add("CLIKEY", ClientKey);
                        dcNodeValuePair.Add("PAGENO", Convert.ToString(CurrentPageNo));
                        string strTmp1 = CreateElementXML("TXNDTL", dcNodeValuePair);
                        strQueryString = "<DPIFTXN>"
                                         + strTmp
                                         + strTmp1
                                         + "</DPIFTXN>";
                        #endregion
                    }
                    else if (MessageType == "HARQ" || MessageType == "HRRQ")
                    {
                        #region HARQ, HRRQ request
                        // Must start empty: the IsNullOrEmpty test after the loop uses this to
                        // tell per-row output from single-request output.
                        strQueryString = "";
                        Dictionary<string, string> dcNodeValuePair = new Dictionary<string, string>();
                        dcNodeValuePair.Add("MSGVER", MessageVersion);
                        dcNodeValuePair.Add("MSGTP", MessageType);
                        dcNodeValuePair.Add("RELID", RelationID);
                        dcNodeValuePair.Add("SYSID", SystemID);
                        dcNodeValuePair.Add("EXGCD", Exchange);
                        dcNodeValuePair.Add("SENDTM", DateTime);
                        dcNodeValuePair.Add("TXNREFNO", TransactionReferenceNo);
                        dcNodeValuePair.Add("DUPFLG", "N");
                        dcNodeValuePair.Add("CREFNO", string.Empty);
                        // Only HARQ carries SOURCE and HOLDCUSTID in the header; both requests
                        // send DUPFLG N and a blank CREFNO.
                        if (MessageType == "HARQ")
                        {
                            dcNodeValuePair.Add("SOURCE", "O");
                            dcNodeValuePair.Add("HOLDCUSTID", UserId);
                        }
                        string strTag1 = CreateElementXML("TXNHDR", dcNodeValuePair);

                        string strTag2 = string.Empty;
                        foreach (DataRow dr in HoldReleaseDetails.Rows)
                        {
                            dcNodeValuePair.Clear();
                            dcNodeValuePair.Add("CLIKEY", ClientKey);
                            dcNodeValuePair.Add("ISIN", dr["ISIN"].ToString().Trim());
                            dcNodeValuePair.Add("IREQQTY", dr["Quantity"].ToString().Trim());
                            if (MessageType == "HARQ")//HARQ
                            {
                                // Here ALLPHOLD takes the row's AllowPart value, whereas groups 4
                                // and 8 send a fixed N.
                                dcNodeValuePair.Add("ALLPHOLD", dr["AllowPart"].ToString().Trim());
                            }
                            // In OFF mode every row becomes a complete envelope that reuses the
                            // same header, including the same TXNREFNO. Any other setting gathers
                            // all rows into one envelope.
                            if (FT.GenericBL.ConfigManager.DP_BOB_MULTIPLE_ISIN_PER_REQUEST == "OFF") //ON: include all ISINs in one single request, OFF : send one ISIN per request
                            {
                                strTag2 = CreateElementXML("TXNDTL", dcNodeValuePair);

                                if (MessageType.Trim() == "HARQ")
                                {
                                    // For two rows with HARQ this produces two FCRTXN blocks, each
                                    // followed by ^. The trailing ^ is cut off after the loop.
                                    strQueryString = strQueryString + "<FCRTXN><DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN></FCRTXN>" + "^"; //^: separator for multiple ISIN blocks
                                }
                                else
                                {
                                    strQueryString = strQueryString + "<DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN>" + "^";
                                }
                            }
                            else
                            {
                                strTag2 = strTag2 + CreateElementXML("TXNDTL", dcNodeValuePair);
                            }
                        }

                        // An empty string here means single-envelope mode, or OFF mode with no
                        // rows; in both cases one envelope is built. With no rows it contains only
                        // the header.
                        if (string.IsNullOrEmpty(strQueryString))
                        {
                            strQueryString = "<DPIFTXN>" + strTag1 + strTag2 + "</DPIFTXN>";
                            if (MessageType.Trim() == "HARQ")
                            {
                                strQueryString = "<FCRTXN>" + strQueryString + "</FCRTXN>";
                            }
                        }
                        else
                        {
                            //to remove extraneous character
                            strQueryString = strQueryString.Substring(0, strQueryString.LastIndexOf("^"));
                        }
                        #endregion
                    }
                    break;
                #endregion - end
                #region Message Type Invalid
                // An unrecognised group code produces an empty string.
                default:
                    strQueryString = "";
                    break;
                    #endregion
            }
        }
        catch (Exception Ex)
        {
            // After the exception is logged, the method returns whatever text was built before the
            // failure, which can be a partial envelope such as a bare opening tag.
            LogWriter.WriteLog("clsDPSendRequest.cs", "FormQueryString", Ex.ToString(), "DP");
        }
        // The fixed-width BOBDPM records (group 3) are returned untrimmed so their padding and
        // blank filler keep the full width.
        return (strGroupCode ?? "").Trim() == "3" ? strQueryString : strQueryString.Trim();
    }

    /// <summary>
    /// To form xml file, using xml tags and values
    /// </summary>
    /// <param name="strRootNodeName"></param>
    /// <param name="dcNodeValuePair"></param>
    /// <returns></returns>
    private string CreateElementXML(string strRootNodeName, Dictionary<string, string> dcNodeValuePair)
    {
        // A new document is built for each call, so fragments never share state. A null dictionary
        // value makes ToString throw, and FormQueryString catches that.
        xmlDoc = new System.Xml.XmlDocument();
        xmlRoot = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, strRootNodeName, string.Empty);
        // Each entry becomes a child element named by its key, added in the order the dictionary
        // enumerates its entries. A key that is not a valid XML name throws.
        foreach (KeyValuePair<string, string> dr in dcNodeValuePair)
        {
            xmlNode = xmlDoc.CreateElement(dr.Key.ToString());
            // Setting InnerText stores the value as text, so characters such as & and < are
            // escaped in the output.
            xmlNode.InnerText = dr.Value.ToString();
            xmlRoot.AppendChild(xmlNode);
        }
        xmlDoc.AppendChild(xmlRoot);
        // Returns only the element markup, with no XML declaration, so callers can concatenate
        // fragments into larger envelopes.
        return xmlDoc.InnerXml;
    }
    //to get unique transaction reference no
    public string GetDPTransactionRefNo()
    {
        // "0" is returned when the database call throws.
        string strUniqueDPId = "0";

        try
        {

            Database transBankDB = DatabaseFactory.CreateDatabase(FT.GenericBL.GenericConfigManager.DPGATEWAY_CONN_STRING);
            // Convert.ToString turns a null result into an empty string, so callers can receive ""
            // as well as "0" or a real reference.
            strUniqueDPId=Convert.ToString(transBankDB.ExecuteScalar("stp_GetUniqueDPID"));
        }
        catch (Exception Ex)
        {
            LogWriter.WriteLog("clsDPSendRequest.cs", "GetDPTransactionRefNo", Ex.ToString(), "DP");
        }
        return strUniqueDPId;
    }
    //to get SMID value for the bank
    public string GetDPSMID(string strUserId, string strBankId)
    {
        // Order matters: a fresh transaction reference is drawn first, the current trace number is
        // read, and the incremented number is written back together with that reference.
        int intErrorNumber = 0;
        string strErrorMessage = string.Empty;
        string strSMID = string.Empty;
        // Side effect: overwrites this instance's TransactionReferenceNo, which later requests and
        // inserts read.
        TransactionReferenceNo = GetDPTransactionRefNo();

        // The bank id is embedded in SQL text, so SqlQuote doubles any single quotes in it.
        string strSql = "EXEC stp_GetDPTraceNo '" + SqlQuote(strBankId) + "'";
        DataFetcher df1 = new DataFetcher(FT.GenericBL.GenericConfigManager.DPGATEWAY_CONN_STRING);
        object objDPSMID = df1.ExecuteScalar(strSql, ref intErrorNumber, ref strErrorMessage);
        df1.CloseConnection();
        // A database error or a null result is logged and gives an empty SMID; nothing is written
        // back in that case.
        if (intErrorNumber != 0 || objDPSMID == null)
        {
            LogWriter.WriteLog("clsDPSendRequest.cs", "GetDPSMID", strErrorMessage, "DP");
            strSMID = string.Empty;
            return strSMID;
        }
        string strCurrentDPSMID = objDPSMID.ToString();

        // Exceptions from the increment, such as a short or non-numeric trace value, are not
        // caught here and reach the caller.
        strSMID = GetIncrementalDPSMID(strCurrentDPSMID);
        // Stores the new SMID with the reference drawn above, so the next call increments from
        // this value.
        strSql = "EXEC stp_SetDPTraceNo '" + SqlQuote(strBankId) + "', '" + SqlQuote(TransactionReferenceNo) + "', '" + SqlQuote(strSMID) + "'";
        df1.ExecuteQuery(strSql, ref intErrorNumber, ref strErrorMessage);
        df1.CloseConnection();
        // A failed write is logged and returns an empty SMID, even though a new value was
        // computed.
        if (intErrorNumber != 0)
        {
            LogWriter.WriteLog("clsDPSendRequest.cs", "GetDPSMID", strErrorMessage, "DP");
            strSMID = string.Empty;
        }

        return strSMID;
    }
    //getting incremental SMID for the bank
    private string GetIncrementalDPSMID(string strCurrentDPSMID)
    {
        string strIncrementalSMID = string.Empty;
        // Expects at least eight characters: four letters followed by a four-digit serial.
        string strSubSMID = strCurrentDPSMID.Substring(0, 4);
        // A non-numeric serial makes Convert.ToInt32 throw, and this method does not catch it.
        int intSerialNo = Convert.ToInt32(strCurrentDPSMID.Substring(4, 4));
        intSerialNo++;
        if (intSerialNo < 10000)
        {
            // Prefixing zeros and keeping the last four digits pads the number: serial 41 becomes
            // 42, giving "00042" and then "0042".
            string strZero = "000" + intSerialNo.ToString();
            strIncrementalSMID = strSubSMID + strZero.Substring(strZero.Length - 4);
        }
        else
        {

            // Lookup tables mapping A through Z to 1 through 26 and back, used to carry into the
            // letter prefix once the serial passes 9999.
            string[] arrCharacter = "A|B|C|D|E|F|G|H|I|J|K|L|M|N|O|P|Q|R|S|T|U|V|W|X|Y|Z".Split('|');
            Dictionary<string, int> dcCharInt = new Dictionary<string, int>();
            Dictionary<int, string> dcIntChar = new Dictionary<int, string>();
            for (int i = 0; i < arrCharacter.Length; i++)
            {
                dcCharInt.Add(arrCharacter[i].ToString(), Convert.ToInt32(i + 1));
                dcIntChar.Add(Convert.ToInt32(i + 1), arrCharacter[i].ToString());
            }
            int intCurrentValue;
            // Carry into the last letter: ABCD9999 becomes ABCE0000. Letters outside A–Z throw
            // KeyNotFoundException.
            intCurrentValue = dcCharInt[strSubSMID.Substring(3, 1)];
            if (intCurrentValue != 26)
            {
                intCurrentValue = intCurrentValue + 1;
                strIncrementalSMID = strSubSMID.Substring(0, 3) + dcIntChar[intCurrentValue].ToString() + "0000";
            }
            else
            {
                // When the last letter is Z, the carry moves left and resets it to A: ABCZ9999
                // becomes ABDA0000.
                intCurrentValue = dcCharInt[strSubSMID.Substring(2, 1)];
                if (intCurrentValue != 26)
                {
                    intCurrentValue = intCurrentValue + 1;
                    strIncrementalSMID = strSubSMID.Substring(0, 2) + dcIntChar[intCurrentValue].ToString() + "A0000";
                }
                else
                {
                    // Second-letter carry: AZZZ9999 becomes BAAA0000.
                    intCurrentValue = dcCharInt[strSubSMID.Substring(1, 1)];
                    if (intCurrentValue != 26)
                    {
                        intCurrentValue = intCurrentValue + 1;
                        strIncrementalSMID = strSubSMID.Substring(0, 1) + dcIntChar[intCurrentValue] + "AA0000";
                    }
                    else
                    {
                        // Carry into the first letter, resetting the three letters to its right to
                        // A.
                        intCurrentValue = dcCharInt[strSubSMID.Substring(0, 1)];
                        if (intCurrentValue != 26)
                        {
                            intCurrentValue = intCurrentValue + 1;
                            strIncrementalSMID = dcIntChar[intCurrentValue] + "AAA0000";
                        }
                        else
                        {
                            // ZZZZ9999 wraps around to AAAA0000, so the sequence repeats from the
                            // start.
                            strIncrementalSMID = "AAAA0000";
                        }
                    }
                }
            }
            //to clear variables from memory
            arrCharacter = null;
            dcCharInt = null;
            dcIntChar = null;

        }

        // After a rollover the serial is 0000, so the next call yields 0001.
        return strIncrementalSMID;
    }

    //to insert request details in DB
    public void InsertDPBankRequest(string strAppId, string strUserId, string strGroupId, string strDealerCode, clsDPSendRequest objDPReq)
    {
        // The target table depends on the bank: PNB and FED read HoldReleaseValue and send
        // MessageValue as the message code; every other bank reads HoldReleaseDetails and maps
        // HARQ to 1 and HRRQ to 2.
        try
        {
            string strQuery = "";
            int intErrorNumber = 0;
            string strErrorMessage = "";
            // Each row is inserted through its own stored procedure call. A failed row is logged
            // and the loop moves on to the next one.
            df = new DataFetcher(FT.GenericBL.GenericConfigManager.DPGATEWAY_CONN_STRING);

            if (objDPReq.DPBankId == "PNB" || objDPReq.DPBankId == "FED")
            {
                if (objDPReq.HoldReleaseValue != null && objDPReq.HoldReleaseValue.Rows.Count > 0)
                {
                    for (int intCount = 0; intCount < objDPReq.HoldReleaseValue.Rows.Count; intCount++)
                    {
                        string strISIN = objDPReq.HoldReleaseValue.Rows[intCount]["ISIN"].ToString();
                        // A blank or non-numeric Quantity throws. The catch then stops the
                        // remaining rows, and rows already inserted stay in place.
                        int intQuantity = Convert.ToInt32(objDPReq.HoldReleaseValue.Rows[intCount]["Quantity"]);
                        string strScripName = objDPReq.HoldReleaseValue.Rows[intCount]["ScripName"].ToString();
                        // BatchId is read from this instance, while every other request value
                        // comes from objDPReq.
                        strQuery = "Exec stp_InsertDPBankRequest '" + SqlQuote(strAppId) + "', '" + objDPReq.MessageValue + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.TransactionReferenceNo) + "', '" + SqlQuote(strUserId) + "', '" + SqlQuote(strGroupId) + "', '" + SqlQuote(strDealerCode) + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ManagerId) + "', '" + SqlQuote(objDPReq.Exchange) + "', '" + SqlQuote(objDPReq.DPBankId) + "', ";
                        // ScripName is not run through SqlQuote; its single quotes are replaced
                        // with backticks instead.
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ClientId) + "', '" + SqlQuote(objDPReq.DPBenificiaryId) + "', '" + strScripName.Replace("'", "`") + "', ";
                        strQuery = strQuery + "'" + SqlQuote(strISIN) + "', " + intQuantity + ", '" + SqlQuote(objDPReq.Description) + "', '" + SqlQuote(BatchId) + "'";
                        df.ExecuteQuery(strQuery, ref intErrorNumber, ref strErrorMessage);
                        df.CloseConnection();
                        if (intErrorNumber != 0)
                        {
                            LogWriter.WriteLog("clsDPSendRequest.cs", "InsertDPBankRequest", strErrorMessage, "DP");
                        }
                    }
                }
            }
            else if (objDPReq.DPBankId == "ING")
            {
                // ING rows each carry their own reference number in a TransRefNo column.
                if (objDPReq.HoldReleaseDetails != null && objDPReq.HoldReleaseDetails.Rows.Count > 0)
                {
                    int intQuantity = 0;
                    string strISIN = string.Empty;
                    string strScripName = string.Empty;
                    string strMsgType = string.Empty;
                    string strTxnRefNo = string.Empty;

                    for (int intCount = 0; intCount < objDPReq.HoldReleaseDetails.Rows.Count; intCount++)
                    {
                        strISIN = objDPReq.HoldReleaseDetails.Rows[intCount]["ISIN"].ToString();
                        intQuantity = Convert.ToInt32(objDPReq.HoldReleaseDetails.Rows[intCount]["Quantity"]);
                        strScripName = objDPReq.HoldReleaseDetails.Rows[intCount]["ScripName"].ToString();
                        strTxnRefNo = Convert.ToString(objDPReq.HoldReleaseDetails.Rows[intCount]["TransRefNo"]);
                        // Overwrites objDPReq.TransactionReferenceNo on each row, so after the
                        // loop it holds the last row's reference.
                        objDPReq.TransactionReferenceNo = strTxnRefNo;
                        // A MessageType other than HARQ or HRRQ leaves strMsgType unchanged: empty
                        // on the first row, or the previous row's code after that.
                        if (objDPReq.MessageType.Trim().Equals("HARQ"))
                        {
                            strMsgType = "1";
                        }
                        else if (objDPReq.MessageType.Trim().Equals("HRRQ"))
                        {
                            strMsgType = "2";
                        }

                        strQuery = "Exec stp_InsertDPBankRequest '" + SqlQuote(strAppId) + "', '" + strMsgType + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.TransactionReferenceNo) + "', '" + SqlQuote(strUserId) + "', '" + SqlQuote(strGroupId) + "', '" + SqlQuote(strDealerCode) + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ManagerId) + "', '" + SqlQuote(objDPReq.Exchange) + "', '" + SqlQuote(objDPReq.DPBankId) + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ClientId) + "', '" + SqlQuote(objDPReq.DPBenificiaryId) + "', '" + strScripName.Replace("'", "`") + "', ";
                        strQuery = strQuery + "'" + SqlQuote(strISIN) + "', " + intQuantity + ", '" + SqlQuote(objDPReq.Description) + "', '" + SqlQuote(BatchId) + "'";
                        df.ExecuteQuery(strQuery, ref intErrorNumber, ref strErrorMessage);
                        df.CloseConnection();
                        if (intErrorNumber != 0)
                        {
                            LogWriter.WriteLog("clsDPSendRequest.cs", "InsertDPBankRequest", strErrorMessage, "DP");
                        }
                    }
                }
            }
            else
            {
                // All rows for these banks share objDPReq.TransactionReferenceNo.
                if (objDPReq.HoldReleaseDetails != null && objDPReq.HoldReleaseDetails.Rows.Count > 0)
                {
                    int intQuantity = 0;
                    string strISIN = string.Empty;
                    string strScripName = string.Empty;
                    string strMsgType = string.Empty;
                    for (int intCount = 0; intCount < objDPReq.HoldReleaseDetails.Rows.Count; intCount++)
                    {
                        strISIN = objDPReq.HoldReleaseDetails.Rows[intCount]["ISIN"].ToString();
                        intQuantity = Convert.ToInt32(objDPReq.HoldReleaseDetails.Rows[intCount]["Quantity"]);
                        strScripName = objDPReq.HoldReleaseDetails.Rows[intCount]["ScripName"].ToString();
                        if (objDPReq.MessageType.Trim().Equals("HARQ"))
                        {
                            strMsgType = "1";
                        }
                        else if (objDPReq.MessageType.Trim().Equals("HRRQ"))
                        {
                            strMsgType = "2";
                        }

                        strQuery = "Exec stp_InsertDPBankRequest '" + SqlQuote(strAppId) + "', '" + strMsgType + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.TransactionReferenceNo) + "', '" + SqlQuote(strUserId) + "', '" + SqlQuote(strGroupId) + "', '" + SqlQuote(strDealerCode) + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ManagerId) + "', '" + SqlQuote(objDPReq.Exchange) + "', '" + SqlQuote(objDPReq.DPBankId) + "', ";
                        strQuery = strQuery + "'" + SqlQuote(objDPReq.ClientId) + "', '" + SqlQuote(objDPReq.DPBenificiaryId) + "', '" + strScripName.Replace("'", "`") + "', ";
                        strQuery = strQuery + "'" + SqlQuote(strISIN) + "', " + intQuantity + ", '" + SqlQuote(objDPReq.Description) + "', '" + SqlQuote(BatchId) + "'";
                        df.ExecuteQuery(strQuery, ref intErrorNumber, ref strErrorMessage);
                        df.CloseConnection();
                        if (intErrorNumber != 0)
                        {
                            LogWriter.WriteLog("clsDPSendRequest.cs", "InsertDPBankRequest", strErrorMessage, "DP");
                        }
                    }
                }
            }
        }
        catch (Exception Ex)
        {
            // Logged without rethrowing, so callers cannot tell from the call itself whether the
            // inserts succeeded.
            LogWriter.WriteLog("clsDPSendRequest.cs", "InsertDPBankRequest", Ex.ToString(), "DP");
        }
        finally
        {
            // Closes the connection if an exception interrupted the loop before a per-row close.
            if (df != null && df.IsConnected)
            {
                df.CloseConnection();
            }
        }
    }

    //to escape single quotes in values placed inside SQL string literals
    private static string SqlQuote(string strValue)
    {
        // Doubles every single quote so the value stays inside its SQL string literal; for example
        // A'B becomes A''B. A null value becomes an empty string.
        return strValue == null ? string.Empty : strValue.Replace("'", "''");
    }
}
