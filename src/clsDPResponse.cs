using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using FT.GenericBL;
using PaymentGateway.PGAdmin;

/// <summary>
/// One reply of a DP (depository) bank to a hold / release / holding request, as read by
/// FormResponse, plus the user the DP client belongs to (SetDPUserDetails).
/// AllDPResponse reads the detail rows of the reply itself; this class holds the reply's header
/// values and the identifiers that the response tables and the manager message need.
/// MessageValue follows the CDSL message numbers: 3 = hold, 4 = release, 6 = holdings.
/// </summary>
public class clsDPResponse
{
    private const string strFileName = "clsDPResponse.cs";

    // Fixed-width reply of the FED (BOBDPM) DP. The header has the layout of the requests that
    // clsDPSendRequest builds for this DP (message group 3); the reply adds a result code and the
    // host's message id, followed by the body of the message type.
    private const int FED_SMID_POS = 0, FED_SMID_LEN = 8;
    private const int FED_BROKERID_POS = 8, FED_BROKERID_LEN = 10;
    private const int FED_MSGTYPE_POS = 18, FED_MSGTYPE_LEN = 8;
    private const int FED_BENEFICIARYID_POS = 40, FED_BENEFICIARYID_LEN = 8;
    private const int FED_CLIENTID_POS = 48, FED_CLIENTID_LEN = 8;
    private const int FED_USERID_POS = 56, FED_USERID_LEN = 16;
    private const int FED_RESULTCODE_POS = 112, FED_RESULTCODE_LEN = 3;
    private const int FED_HOSTMSGID_POS = 115, FED_HOSTMSGID_LEN = 20;
    private const int FED_BODY_POS = 135;
    private const int FED_ISIN_LEN = 12, FED_QTY_LEN = 17;

    public clsDPResponse()
    {
        Result = string.Empty;
        MessageType = string.Empty;
        DPBankId = string.Empty;
        DPBenificiaryId = string.Empty;
        ClientId = string.Empty;
        DPClientId = string.Empty;
        BrokerId = string.Empty;
        Exchange = string.Empty;
        TransactionReferenceNo = string.Empty;
        BankRefNo = string.Empty;
        UserId = string.Empty;
        GroupId = string.Empty;
        RespCode = string.Empty;
        strResultCode = string.Empty;
        strHostMsgId = string.Empty;
        MulScripsBal = string.Empty;
        ISIN = string.Empty;
        SMID = string.Empty;
    }

    public int MessageValue { get; set; }
    public string MessageType { get; set; }
    public string Result { get; set; }
    public string DPBankId { get; set; }
    public string DPBenificiaryId { get; set; }
    public string ClientId { get; set; }
    public string DPClientId { get; set; }
    public string BrokerId { get; set; }
    public string Exchange { get; set; }
    public string TransactionReferenceNo { get; set; }
    public string BankRefNo { get; set; }
    public string UserId { get; set; }
    public string GroupId { get; set; }
    public string RespCode { get; set; }
    public string strResultCode { get; set; }
    public string strHostMsgId { get; set; }
    public string MulScripsBal { get; set; }
    public string ISIN { get; set; }
    public int QuantityAffected { get; set; }
    public string SMID { get; set; }
    public bool bIsRollback { get; set; }

    /// <summary>
    /// Reads the DP bank's reply into the properties.
    /// strpDPBankId is the number AllDPResponse gives the bank ("1" PNB, "3" FED, "8" HDFC ...),
    /// strpBankName its name, which becomes DPBankId.
    /// "1" (PNB, CDSL): the reply is a query string; keys msg, dpid, clid, exc, brktransid, brkid,
    /// result (ISIN,QtySent,Status,QtyReceived rows separated by '|'), dptransid and rescode.
    /// "3" (FED): the fixed-width record in ResponseParameter (layout above).
    /// Any other bank: the DPIFTXN XML in ResponseParameter; TXNHDR gives MSGTP, EXGCD, TXNREFNO,
    /// CREFNO and HOLDCUSTID; the detail elements (TXNDTL, TXNDTL1) give Result, the first
    /// CLIKEY, ISIN, RESPCD and DP_REF_NO.
    /// Returns false (and logs) when the reply cannot be read; the properties then keep what
    /// was read so far, and strings are never null.
    /// </summary>
    public bool FormResponse(NameValueCollection colpResponse, string strpDPBankId, string strpBankName)
    {
        bool blnFormed = false;
        try
        {
            DPBankId = Value(strpBankName);
            if (colpResponse == null)
            {
                LogWriter.WriteLog(strFileName, "FormResponse", "No response received from DP " + DPBankId, "DP");
                return false;
            }

            switch (Value(strpDPBankId))
            {
                case "1":
                    blnFormed = FormQueryStringResponse(colpResponse);
                    break;
                case "3":
                    blnFormed = FormFixedWidthResponse(colpResponse);
                    break;
                default:
                    blnFormed = FormXMLResponse(colpResponse);
                    break;
            }
        }
        catch (Exception ex)
        {
            blnFormed = false;
            LogWriter.WriteLog(strFileName, "FormResponse", ex.ToString(), "DP");
        }
        return blnFormed;
    }

    /// <summary>
    /// Sets UserId and GroupId to the user who owns the DP client id, from the DP gateway
    /// database (stp_GetDPUserDetails, columns sUserId and sGroupId). When no user is found, or
    /// the lookup fails (logged), UserId and GroupId keep their values.
    /// </summary>
    public void SetDPUserDetails(string strpClientId)
    {
        try
        {
            DataTable dtUser = new DataTable();
            using (SqlConnection conDPGateway = new SqlConnection(GenericConfigManager.DPGATEWAY_CONN_STRING))
            {
                SqlCommand cmdUser = new SqlCommand("Exec stp_GetDPUserDetails @p0", conDPGateway);
                cmdUser.Parameters.AddWithValue("@p0", Value(strpClientId));
                SqlDataAdapter daUser = new SqlDataAdapter(cmdUser);
                daUser.Fill(dtUser);
            }

            if (dtUser.Rows.Count > 0)
            {
                UserId = Convert.ToString(dtUser.Rows[0]["sUserId"]).Trim();
                GroupId = Convert.ToString(dtUser.Rows[0]["sGroupId"]).Trim();
            }
            else
            {
                LogWriter.WriteLog(strFileName, "SetDPUserDetails", "No user found for DP client id " + Value(strpClientId), "DP");
            }
        }
        catch (Exception ex)
        {
            LogWriter.WriteLog(strFileName, "SetDPUserDetails", ex.ToString(), "DP");
        }
    }

    // PNB (CDSL) reply: a query string.
    private bool FormQueryStringResponse(NameValueCollection colpResponse)
    {
        string strMsg = Value(colpResponse["msg"]);
        MessageType = strMsg;
        if (Validation.IsNumeric(strMsg))
        {
            MessageValue = Convert.ToInt32(Convert.ToDouble(strMsg));
        }
        DPBenificiaryId = Value(colpResponse["dpid"]);
        ClientId = Value(colpResponse["clid"]);
        DPClientId = ClientId;
        Exchange = Value(colpResponse["exc"]);
        TransactionReferenceNo = Value(colpResponse["brktransid"]);
        BrokerId = Value(colpResponse["brkid"]);
        BankRefNo = Value(colpResponse["dptransid"]);
        RespCode = Value(colpResponse["rescode"]);
        strResultCode = RespCode;
        Result = Value(colpResponse["result"]);
        return true;
    }

    // FED (BOBDPM) reply: one fixed-width record in ResponseParameter.
    private bool FormFixedWidthResponse(NameValueCollection colpResponse)
    {
        string strRecord = colpResponse["ResponseParameter"] ?? string.Empty;
        Result = strRecord;
        Exchange = Value(colpResponse["Exchange"]);
        if (strRecord.Trim().Length == 0)
        {
            return false;
        }

        SMID = Field(strRecord, FED_SMID_POS, FED_SMID_LEN);
        BrokerId = Field(strRecord, FED_BROKERID_POS, FED_BROKERID_LEN);
        MessageType = Field(strRecord, FED_MSGTYPE_POS, FED_MSGTYPE_LEN);
        DPBenificiaryId = Field(strRecord, FED_BENEFICIARYID_POS, FED_BENEFICIARYID_LEN);
        ClientId = Field(strRecord, FED_CLIENTID_POS, FED_CLIENTID_LEN);
        DPClientId = ClientId;
        UserId = Field(strRecord, FED_USERID_POS, FED_USERID_LEN);
        strResultCode = Field(strRecord, FED_RESULTCODE_POS, FED_RESULTCODE_LEN);
        RespCode = strResultCode;
        strHostMsgId = Field(strRecord, FED_HOSTMSGID_POS, FED_HOSTMSGID_LEN);

        if (MessageType == "BITB206A")
        {
            // Balances: 80-character records, read by AllDPResponse.
            MessageValue = 6;
            MulScripsBal = strRecord.Length > FED_BODY_POS ? strRecord.Substring(FED_BODY_POS) : string.Empty;
        }
        else if (MessageType == "BITB203A" || MessageType == "BITB204A")
        {
            MessageValue = (MessageType == "BITB203A") ? 3 : 4;
            ISIN = Field(strRecord, FED_BODY_POS, FED_ISIN_LEN);
            string strQty = Field(strRecord, FED_BODY_POS + FED_ISIN_LEN, FED_QTY_LEN);
            QuantityAffected = Validation.IsNumeric(strQty) ? Convert.ToInt32(Convert.ToDouble(strQty)) : 0;
        }
        return true;
    }

    // NSDL-style reply (BOM, SIB, CBI, OBC, ANDHRA, UBI, HDFC, BOB): DPIFTXN XML in ResponseParameter.
    private bool FormXMLResponse(NameValueCollection colpResponse)
    {
        string strXML = colpResponse["ResponseParameter"];
        if (strXML == null || strXML.Trim().Length == 0)
        {
            LogWriter.WriteLog(strFileName, "FormResponse", "Empty response received from DP " + DPBankId, "DP");
            return false;
        }

        XmlDocument xdResponse = new XmlDocument();
        xdResponse.XmlResolver = null;
        xdResponse.LoadXml(strXML);

        XmlElement elHeader = (XmlElement)xdResponse.GetElementsByTagName("TXNHDR")[0];
        if (elHeader != null)
        {
            MessageType = ChildText(elHeader, "MSGTP");
            Exchange = ChildText(elHeader, "EXGCD");
            TransactionReferenceNo = ChildText(elHeader, "TXNREFNO");
            BankRefNo = ChildText(elHeader, "CREFNO");
            UserId = ChildText(elHeader, "HOLDCUSTID");
        }

        if (MessageType == "HARP")
        {
            MessageValue = 3;
        }
        else if (MessageType == "HRRP")
        {
            MessageValue = 4;
        }
        else if (MessageType == "HDRP" || MessageType == "AERP")
        {
            MessageValue = 6;
        }

        // Result holds the detail part of the reply; it stays empty when the DP sent no details.
        System.Text.StringBuilder sbDetails = new System.Text.StringBuilder();
        foreach (string strDetailTag in new string[] { "TXNDTL", "TXNDTL1" })
        {
            foreach (XmlNode ndDetail in xdResponse.GetElementsByTagName(strDetailTag))
            {
                if (ndDetail.HasChildNodes)
                {
                    sbDetails.Append(ndDetail.OuterXml);
                }
            }
        }
        Result = sbDetails.ToString();

        string strCLIKEY = FirstText(xdResponse, "CLIKEY");
        if (strCLIKEY.Length > 8)
        {
            DPBenificiaryId = strCLIKEY.Substring(0, 8);
            ClientId = strCLIKEY.Substring(8);
            DPClientId = ClientId;
        }
        ISIN = FirstText(xdResponse, "ISIN");
        RespCode = FirstText(xdResponse, "RESPCD");
        strResultCode = RespCode;
        if (TransactionReferenceNo.Length == 0)
        {
            TransactionReferenceNo = FirstText(xdResponse, "BOS_REF_NO");
        }
        string strDPRefNo = FirstText(xdResponse, "DP_REF_NO");
        if (strDPRefNo.Length > 0)
        {
            BankRefNo = strDPRefNo;
        }
        return true;
    }

    private static string Value(string strpValue)
    {
        return strpValue == null ? string.Empty : strpValue.Trim();
    }

    private static string Field(string strpRecord, int intpPos, int intpLen)
    {
        if (strpRecord.Length <= intpPos)
        {
            return string.Empty;
        }
        return strpRecord.Substring(intpPos, Math.Min(intpLen, strpRecord.Length - intpPos)).Trim();
    }

    private static string ChildText(XmlElement elpParent, string strpTag)
    {
        XmlNode ndChild = elpParent.GetElementsByTagName(strpTag)[0];
        return ndChild == null ? string.Empty : ndChild.InnerText.Trim();
    }

    private static string FirstText(XmlDocument xdpDocument, string strpTag)
    {
        XmlNode ndFirst = xdpDocument.GetElementsByTagName(strpTag)[0];
        return ndFirst == null ? string.Empty : ndFirst.InnerText.Trim();
    }
}
