/*
 * Reconciles one transaction row against the bank that handled it. ProcessTransaction reads the
 * row, maps the transaction type to R, H or FT, and takes the bank endpoint from GetBankURL. For a
 * FAILED row it queries that bank's status service in the bank's own format and passes a positive
 * answer to AllBankResponse.ProcessAllBankResponse; UpdateBankRequestFlag and InsertTransactionLog
 * then record the outcome. When the local delete flag is still true afterwards, or when the row is
 * INCOMPLETE, the amount goes on through SendToManager or AddFundAllocationRequest. The form field
 * nProcessCount is raised on entry, lowered by the outer catch, and shown in lblProcessTranCount.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using FT.PG.SendRequest;
using FT.GenericBL;
using System.Xml;
using FT.iNetNet;
using System.Text.RegularExpressions;
using System.Net.Security;
using Newtonsoft.Json;
using Paytm;
using BouncyCastleAESEncryption;
using Razorpay.Api;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGReconcilation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles a single DataRow whose columns include sFromCustId, nTxnRefNo, nAmount, sBankId,
        /// sStatus, sTransType and sDateTime. Nothing is returned. Every outcome is written through
        /// InsertTransactionLog, the log writer and the on-screen list. An exception anywhere in
        /// the body is caught here and recorded as an F log entry, so one bad row does not stop the
        /// caller from moving on to the next.
        /// </summary>
        internal void ProcessTransaction(DataRow dr)
        {
            // Counted before any work. The outer catch takes the count back down, but the early
            // return statements in the bank branches leave it raised. Those returns also skip the
            // label refresh at the end of the method.
            nProcessCount++;
            // All row values are declared outside the try so that the catch block can still log
            // them. If reading the row fails part way, the fields not yet read are still empty in
            // that failure log entry.
            string custId = string.Empty;
            string accNo = string.Empty;
            string accCustId = string.Empty;
            string referenceNo = string.Empty;
            string amount = string.Empty;
            double nAmount = 0;
            string currency = string.Empty;
            string bankId = string.Empty;
            string productType = string.Empty;
            string managerId = string.Empty;
            string productId = string.Empty;
            string groupId = string.Empty;
            string dateTime = string.Empty;
            string merchantId = string.Empty;
            string transType = string.Empty;
            string status = string.Empty;
            string subMerchantId = string.Empty;
            string iobTokenId = string.Empty;
            string BankReferenceNo = string.Empty;
            // Filled from GetManagerVersion only in the manager-posting and INCOMPLETE paths. It
            // is then used for SendToManager and for looking up the product name.
            string odinVer = string.Empty;
            // Not assigned anywhere in this method, so the RAZORPAY lookup through
            // stp_GetBankRequestDetails receives it as an empty string.
            string processType = string.Empty;

            try
            {
                // Convert.ToString turns DBNull into an empty string, so a null column reads as ""
                // here rather than throwing. A column name missing from the row still throws and
                // is handled by the outer catch.
                custId = Convert.ToString(dr["sFromCustId"]).Trim();
                accNo = Convert.ToString(dr["sFromAccNo"]).Trim();
                accCustId = Convert.ToString(dr["sAccCustId"]).Trim();
                referenceNo = Convert.ToString(dr["nTxnRefNo"]).Trim();
                amount = Convert.ToString(dr["nAmount"]).Trim();
                // A blank amount becomes 0 rather than a parse error. For example, " 1500.50 "
                // becomes 1500.5, and "" becomes 0. Text that is not numeric still throws a
                // FormatException, which goes to the outer catch.
                nAmount = Convert.ToDouble(Convert.ToString(dr["nAmount"]).Trim() != "" ? Convert.ToString(dr["nAmount"]).Trim() : "0");
                currency = Convert.ToString(dr["sCurrency"]).Trim();
                bankId = Convert.ToString(dr["sBankId"]).Trim();
                productType = Convert.ToString(dr["sProductType"]).Trim();
                managerId = Convert.ToString(dr["sManagerId"]).Trim();
                productId = Convert.ToString(dr["sProductId"]).Trim();
                groupId = Convert.ToString(dr["sGroupId"]).Trim();
                dateTime = Convert.ToString(dr["sDateTime"]).Trim();
                merchantId = Convert.ToString(dr["sMerchantId"]).Trim();
                transType = Convert.ToString(dr["sTransType"]).Trim();
                status = Convert.ToString(dr["sStatus"]).Trim();
                // The transaction date in yyyy-MM-dd form is used in the ICI and ATOM queries. An
                // empty or unparseable sDateTime throws here, so the row is logged as failed
                // before any bank is contacted.
                string txnDate = Convert.ToDateTime(dateTime).ToString("yyyy-MM-dd");
                // Unlike most fields, the sub-merchant and IOB token values are not trimmed. They
                // are passed as read to the IOB status request.
                subMerchantId = Convert.ToString(dr["sSubMerchantId"]);
                iobTokenId = Convert.ToString(dr["sIOBTokenId"]);
                BankReferenceNo = Convert.ToString(dr["sBankRefNo"]).Trim();
                // An untrimmed copy of the bank reference. It is sent as the third field of the
                // UPIHDFC query and as BID in the PNBDIRECT query.
                string odinUPIBankRefNo = Convert.ToString(dr["sBankRefNo"]);

                // The comparison ignores case and surrounding spaces. For example, " release "
                // maps to R and "Hold" maps to H. Any other value, including an empty one, maps to
                // FT. Every later check uses these short codes, but the list entry below shows the
                // original column.
                if (transType.Trim().ToUpper() == "RELEASE")
                {
                    transType = "R";
                }
                else if (transType.Trim().ToUpper() == "HOLD")
                {
                    transType = "H";
                }
                else
                {
                    transType = "FT";
                }

                // GetBankURL returns pipe-separated text. Field 0 is the default URL and field 1
                // is the return URI. If there are fewer than two fields, the next two lines throw
                // and the row goes to the outer catch.
                string[] bankDetail = GetBankURL(bankId).Split('|');
                string url = bankDetail[0];
                string returnURI = bankDetail[1];
                // For the bank ids listed here, the third field holds the status or verification
                // endpoint and replaces the default URL. For example, "a|b|c" gives url "c" for
                // KOTAK but url "a" for a bank not in this list. A listed bank with only two
                // fields throws at bankDetail[2].
                if (bankId == "CBIHOLD" || bankId == "ICI" || bankId == "ATOMPG" || bankId == "TMB" || bankId == "HDFCS2S" || bankId == "TechView1" || bankId == "CITI" || bankId == "YES" || bankId == "ATOMPGDC" || bankId == "KOTAK" || bankId == "IOB" || bankId == "UTI" || bankId == "FED" || bankId == "UPIHDFC" || bankId == "PNBDIRECT" || bankId == "UPIATOM" || bankId == "PAYTM" || bankId == "UPIPAYTM" || bankId == "PAYU" || bankId == "UPIPAYU")
                {
                    url = bankDetail[2];
                }

                // Shows the raw sTransType column rather than the mapped R, H or FT code, together
                // with the status in upper case.
                AddListItem("Processing Transaction for Bank " + bankId + "..Transaction No:" + referenceNo + "..UserId:" + custId + "..GroupId:" + groupId + "..Transaction Type:" + Convert.ToString(dr["sTransType"]).Trim() + "..Status:" + status.ToUpper());

                // Only FAILED and INCOMPLETE rows get any further work. For any other status, the
                // row only produces the list entry above.
                if (status.ToUpper() == "FAILED")
                {
                    // Starts true. Every bank branch below sets it to false on the paths it
                    // handles. It stays true when the bank id has no branch, which sends the row
                    // to the manager-posting block at the end of the FAILED path.
                    bool delete = true;
                    string processMessage = string.Empty;
                    // A release row for any bank outside this exclusion list is not sent to a
                    // bank. It is recorded locally as an EPI bank response, its request flag is
                    // set to Y, and it is logged as a successful RELEASE. Banks such as TMB, IOB,
                    // UTI and FED are not excluded, so their release rows also take this path.
                    if (transType == "R" && bankId != "ICI" && bankId != "ATOMPG" && bankId != "CBIHOLD" && bankId != "HDFCS2S" && bankId != "TechView1" && bankId != "CITI" && bankId != "YES" && bankId != "ATOMPGDC" && bankId != "KOTAK" && bankId != "UPIATOM")
                    {
                        BankResponse objBankResponse = new BankResponse();
                        // The empty fourth argument and the EPI code match the call in the
                        // manager-posting block further down.
                        InsertBankResponse("EPI", referenceNo, custId, string.Empty, currency, nAmount, dateTime, bankId, accNo, groupId);
                        UpdateBankRequestFlag(referenceNo, 'Y');
                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, "Transaction updated successfuly", "S", "RELEASE");
                        delete = false;
                    }
                    else
                    {
                        // ICI status check. The same query string is sent by POST or by GET,
                        // depending on the PG_ICIPGRequestMethod setting. The XML reply decides
                        // what happens. The row is never passed on to the manager here, because
                        // delete is cleared at once.
                        if (bankId == "ICI")
                        {
                            delete = false;
                            HttpWebRequest request = null;
                            // The setting is trimmed and upper-cased, so "post" and " POST " both
                            // choose POST. Any other value uses GET.
                            if (PGConfigManager.PG_ICIPGRequestMethod.ToUpper().Trim() == "POST")
                            {
                                request = (HttpWebRequest)WebRequest.Create(url);
                                request.Method = "POST";
                                request.ContentType = "application/x-www-form-urlencoded";
                                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                                // The query carries the merchant id as PID and the reference
                                // number as both PRN and ITC, along with the amount, currency and
                                // the yyyy-MM-dd date. nAmount is written with the default double
                                // formatting, so 1500.0 appears as 1500.
                                string paymentData = "IWQRYTASKOBJNAME=bay_mc_login&BAY_BANKID=" + bankId.Trim() + "&MD=V";
                                paymentData += "&PID=" + merchantId + "&PRN=" + referenceNo;
                                paymentData += "&ITC=" + referenceNo + "&AMT=" + nAmount;
                                paymentData += "&CRN=" + currency + "&Pmt_Date=" + txnDate;
                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "ICICI URL[POST] - " + url + "?" + paymentData);
                                // ContentLength must be set from the encoded byte count before the
                                // request stream is opened. After that point HttpWebRequest no
                                // longer accepts header changes.
                                byte[] paymentBytes = Encoding.UTF8.GetBytes(paymentData.ToString());
                                request.ContentLength = (long)paymentBytes.Length;
                                request.AllowAutoRedirect = true;
                                Stream newStream = request.GetRequestStream();
                                newStream.Write(paymentBytes, 0, paymentBytes.Length);
                                newStream.Close();
                            }
                            else
                            {
                                string paymentData = "IWQRYTASKOBJNAME=bay_mc_login&BAY_BANKID=" + bankId.Trim() + "&MD=V";
                                paymentData += "&PID=" + merchantId + "&PRN=" + referenceNo;
                                paymentData += "&ITC=" + referenceNo + "&AMT=" + nAmount;
                                paymentData += "&CRN=" + currency + "&Pmt_Date=" + txnDate;
                                // In GET mode the parameters go in the URL itself, so no request
                                // body is written.
                                Uri uri = new Uri(url + "?" + paymentData);
                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "ICICI URL[GET] - " + url + "?" + paymentData);
                                request = (HttpWebRequest)WebRequest.Create(uri);
                                request.Method = "GET";
                                request.ContentType = "application/x-www-form-urlencoded";
                                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            }
                            // GetResponse throws for HTTP error statuses and network failures.
                            // Those exceptions are not handled in this branch, so they reach the
                            // outer catch and the row is logged as failed.
                            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                            BinaryReader responseReader = new BinaryReader(response.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            // Reads the reply in 4096-byte chunks until ReadBytes returns an empty
                            // array at end of stream. Each chunk is decoded as ASCII, so any byte
                            // above 127 becomes '?'.
                            while (true)
                            {
                                readBytes = responseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            // An empty reply ends the method here. No log entry is written, the
                            // request flag is not changed, and the counter label is not refreshed.
                            if (readMessage != "")
                            {
                                string paymentId = "";
                                string originalTransactionId = "";
                                string bankId3 = "";
                                string currency4 = "";
                                string pmtDate = "";
                                string amt5 = "";
                                String xmlString = readMessage.Trim();
                                string result = "";
                                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                // LoadXml throws on a reply that is not well-formed XML, which
                                // sends the row to the outer catch. Each VerifyOutput element is
                                // then checked by its STATUS attribute.
                                xmlDocument.LoadXml(xmlString);
                                XmlNodeList writerNodeList = xmlDocument.GetElementsByTagName("VerifyOutput");
                                // Every VerifyOutput node is handled on its own, so a reply with
                                // several nodes can write several log entries. The node's
                                // attribute values are read through the Attributes indexer, which
                                // returns null for a missing name.
                                foreach (XmlNode childrenNode in writerNodeList)
                                {
                                    result = childrenNode.Attributes["STATUS"].Value;
                                    if (result == "SUCCESS")
                                    {
                                        originalTransactionId = childrenNode.Attributes["ITC"].Value;
                                        paymentId = childrenNode.Attributes["PRN"].Value;
                                        bankId3 = childrenNode.Attributes["BID"].Value;
                                        currency4 = childrenNode.Attributes["CURRENCY"].Value;
                                        pmtDate = childrenNode.Attributes["PMTDATE"].Value;
                                        amt5 = childrenNode.Attributes["AMT"].Value;
                                        // The bank's own ITC, PRN, BID, CURRENCY and AMT values
                                        // are repackaged under the keys given to
                                        // ProcessAllBankResponse, with PAID fixed at Y and the
                                        // bank code fixed at "ICI".
                                        NameValueCollection nameValueCollection = new NameValueCollection();
                                        nameValueCollection.Add("BID", bankId3);
                                        nameValueCollection.Add("PAID", "Y");
                                        nameValueCollection.Add("PRN", paymentId);
                                        nameValueCollection.Add("AMT", amt5);
                                        nameValueCollection.Add("CRN", currency4);
                                        nameValueCollection.Add("ITC", originalTransactionId);
                                        AllBankResponse responseItem = new AllBankResponse();
                                        string status7 = responseItem.ProcessAllBankResponse(custId, productType, managerId, merchantId, "ICI", nameValueCollection);
                                        // A result of N means the response was not applied. The
                                        // row is left unflagged so that a later run can try it
                                        // again. Any other result counts as applied.
                                        if (status7 == "N")
                                        {
                                            delete = false;
                                        }
                                        else
                                        {
                                            processMessage = "Transaction Updated Successfully";
                                            // The request flag is set before the success log is
                                            // written. The logged amount is converted again from
                                            // the raw amount text rather than taken from nAmount.
                                            UpdateBankRequestFlag(referenceNo, 'Y');
                                            delete = false;
                                            InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                        }
                                    }
                                    else if (result == "FAILED")
                                    {
                                        // FAILED, INPROCESS and any other status are all logged
                                        // with outcome F and differ only in the message text. None
                                        // of them changes the request flag.
                                        processMessage = "Failure response received from bank";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                    else if (result == "INPROCESS")
                                    {
                                        processMessage = "Transaction Inprocess";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "System Unavailable";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                }
                                // The reader and response are closed only on this path. The
                                // empty-reply path above returns before reaching these lines.
                                responseReader.Close();
                                response.Close();
                            }
                            else
                            {
                                // Same as the empty-reply case for the other banks: the method
                                // returns without logging and without refreshing the count label.
                                return;
                            }
                        }
                        else if (bankId == "ATOMPG" || bankId == "ATOMPGDC" || bankId == "UPIATOM")
                        {
                            // Shared status check for ATOMPG, ATOMPGDC and UPIATOM. The bank-side
                            // merchant id comes from the member details for this bank, product and
                            // group. With no member row, nothing is sent and the row is simply
                            // skipped.
                            delete = false;
                            string strPostAtom = string.Empty;
                            // Expects at least one table with at least one row. sMemberLoginId
                            // from the first row is used as the merchant id for the ATOM query.
                            DataSet dsProdDetails = GetMemberDetails(bankId, productId, groupId);
                            if (dsProdDetails.Tables.Count > 0 && dsProdDetails.Tables[0].Rows.Count > 0)
                            {
                                string ATOMMERCHANTID = Convert.ToString(dsProdDetails.Tables[0].Rows[0]["sMemberLoginId"]);
                                HttpWebRequest atomrequest = null;
                                atomrequest = (HttpWebRequest)WebRequest.Create(url);
                                // The method is chosen from PG_ATOM_REQUESTMETHOD in the same way
                                // as the ICI setting. Anything other than POST uses GET.
                                atomrequest.Method = PGConfigManager.PG_ATOM_REQUESTMETHOD.ToUpper().Trim() == "POST" ? "POST" : "GET";
                                atomrequest.ContentType = "application/x-www-form-urlencoded";
                                atomrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                                string atomPostData = string.Empty;
                                if (PGConfigManager.PG_ATOM_REQUESTMETHOD.ToUpper().Trim() == "POST")
                                {
                                    // The same parameter string is used for both methods: merchant
                                    // id, reference number, amount, yyyy-MM-dd date and the return
                                    // URI.
                                    atomPostData = "merchantid=" + ATOMMERCHANTID + "&merchanttxnid=" + referenceNo + "&amt=" + nAmount + "&tdate=" + txnDate + "&RU=" + returnURI;
                                    objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "REQUEST : ATOMPG URL[POST] - " + url + "?" + atomPostData);
                                    byte[] strPostAtomBytes = Encoding.UTF8.GetBytes(atomPostData);
                                    atomrequest.ContentLength = (long)strPostAtomBytes.Length;
                                    atomrequest.AllowAutoRedirect = true;
                                    Stream newStream = atomrequest.GetRequestStream();
                                    newStream.Write(strPostAtomBytes, 0, strPostAtomBytes.Length);
                                    newStream.Close();
                                }
                                else
                                {
                                    // The GET path replaces atomrequest with a new request to
                                    // url?query. The content type and user agent set above
                                    // therefore apply only to the POST path.
                                    atomPostData = "merchantid=" + ATOMMERCHANTID + "&merchanttxnid=" + referenceNo + "&amt=" + nAmount + "&tdate=" + txnDate + "&RU=" + returnURI;
                                    atomrequest = (HttpWebRequest)WebRequest.Create(new Uri(url + "?" + atomPostData));
                                    objLogWriter.WriteLog("frmPGReconciliation", "Page_Load", "REQUEST : ATOM URL[GET] - " + url + "?" + atomPostData);
                                }

                                HttpWebResponse atomresponse = (HttpWebResponse)atomrequest.GetResponse();
                                BinaryReader atomresponseReader = new BinaryReader(atomresponse.GetResponseStream());
                                byte[] atomreadBytes = null;
                                string atomreadMessage = "";
                                while (true)
                                {
                                    atomreadBytes = atomresponseReader.ReadBytes(4096);
                                    if (atomreadBytes.Length == 0)
                                    {
                                        break;
                                    }
                                    atomreadMessage += System.Text.Encoding.ASCII.GetString(atomreadBytes);
                                }
                                // An empty reply returns without logging. A non-empty reply is
                                // logged in full before parsing, so a malformed XML reply is still
                                // visible in the log when LoadXml throws.
                                if (atomreadMessage != "")
                                {
                                    String atomxmlString = atomreadMessage.Trim();
                                    objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "RESPONSE - " + url + "?" + atomxmlString);
                                    System.Xml.XmlDocument atomxmlDocument = new System.Xml.XmlDocument();
                                    atomxmlDocument.LoadXml(atomxmlString);
                                    System.Xml.XmlNodeList atomwriterNodeList = atomxmlDocument.GetElementsByTagName("VerifyOutput");
                                    string VERIFIED = string.Empty;
                                    foreach (System.Xml.XmlNode childrenNode in atomwriterNodeList)
                                    {
                                        // The VERIFIED attribute is trimmed and upper-cased before
                                        // comparison. Its value from the last node read is kept
                                        // after the loop for the empty-reply check below.
                                        VERIFIED = childrenNode.Attributes["VERIFIED"].Value.ToUpper().Trim();
                                        // Only these four verdicts are acted on. Any other value
                                        // leaves the node without a log entry.
                                        if (VERIFIED == "SUCCESS" || VERIFIED == "FAILED" || VERIFIED == "NODATA" || VERIFIED == "INVALID DATE FORMAT")
                                        {
                                            NameValueCollection nameValueCollection = new NameValueCollection();
                                            nameValueCollection.Add("MerchantTxnId", childrenNode.Attributes["MerchantTxnID"].Value);
                                            nameValueCollection.Add("AMT", childrenNode.Attributes["AMT"].Value);
                                            nameValueCollection.Add("STATUS", VERIFIED);
                                            nameValueCollection.Add("BID", childrenNode.Attributes["BID"].Value);
                                            AllBankResponse abr = new AllBankResponse();
                                            string status7 = string.Empty;

                                            // Only SUCCESS is forwarded to ProcessAllBankResponse,
                                            // with the node's MerchantTxnID, AMT, BID and the
                                            // verdict. Setting delete to true here does not last,
                                            // because every path after this call clears it again.
                                            if (VERIFIED == "SUCCESS")
                                            {
                                                status7 = abr.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                                delete = true;
                                            }
                                            else if (VERIFIED == "FAILED" || VERIFIED == "NODATA" || VERIFIED == "INVALID DATE FORMAT")
                                            {
                                                processMessage = "Failure response received from bank";
                                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                                delete = false;
                                                // The continue skips the status7 checks below.
                                                // status7 is still empty for these verdicts, and
                                                // without the continue it would fall through to the
                                                // success path.
                                                continue;
                                            }

                                            // Reached only after SUCCESS, so VERIFIED is never
                                            // FAILED at this point. In practice N leaves the row
                                            // unflagged, and any other result flags it and writes
                                            // the success log.
                                            if (status7 == "N" && VERIFIED == "FAILED")
                                            {
                                                processMessage = "Failure response received from bank";
                                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                                delete = false;
                                            }
                                            else if (status7 == "N" && VERIFIED != "FAILED")
                                            {
                                                delete = false;
                                            }
                                            else
                                            {
                                                processMessage = "Transaction Updated Successfully";
                                                UpdateBankRequestFlag(referenceNo, 'Y');
                                                delete = false;
                                                InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                            }
                                        }
                                    }
                                    atomresponseReader.Close();
                                    atomresponse.Close();
                                    // Still empty only when the reply had no VerifyOutput node at
                                    // all. In that case nothing was logged for the row.
                                    if (VERIFIED == string.Empty)
                                    {
                                        delete = false;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        else if (bankId == "CBIHOLD")
                        {
                            // Lien (H) and unlien (R) status check for CBIHOLD. The request is a
                            // pipe-delimited key=value string that is AES-encrypted with
                            // PG_CBI_ENCRYPTION_KEY and URL-encoded into a single param field. The
                            // reply comes back encrypted in the same way.
                            HttpWebRequest cbirequest = null;
                            cbirequest = (HttpWebRequest)WebRequest.Create(url);
                            cbirequest.Method = "POST";
                            cbirequest.ContentType = "application/x-www-form-urlencoded";
                            cbirequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            string strPostCBI = string.Empty;
                            // The INB reference for the customer, group and bank is looked up
                            // separately and sent as inbrefno.
                            string inbRefNo = GetINBRefNo(custId, groupId, bankId);

                            // The account number is padded to 17 characters and the customer id to
                            // 20 by putting FormFiller output in front. For example, a
                            // 12-character account gets FormFiller(5). Values already at or over
                            // the limit get FormFiller(0).
                            int CBICustLength = accNo.Trim().Length;
                            int formFillerLength = 0;
                            if (CBICustLength < 17)
                            {
                                formFillerLength = 17 - CBICustLength;
                            }

                            int CBICustLength_CustId = custId.Trim().Length;
                            int formFillerLength_CustId = 0;
                            if (CBICustLength_CustId < 20)
                            {
                                formFillerLength_CustId = 20 - CBICustLength_CustId;
                            }
                            // Slashes are removed first, and then the first eight characters are
                            // reordered as characters 5-6, 7-8 and 1-4. For example, "12345678"
                            // becomes "56781234". sDateTime must therefore have at least eight
                            // characters after the slashes are removed. This reordered value is
                            // also what ProcessReconcileUnLienRequest receives later.
                            dateTime = dateTime.Replace("/", "");
                            dateTime = dateTime.Substring(4, 2) + dateTime.Substring(6, 2) + dateTime.Substring(0, 4);

                            // A hold request carries no amount. A release request adds unlien_amt
                            // and cat=unmark. Both send Retry=1. For a transaction type of FT,
                            // strPostCBI stays empty, and an empty string is what gets encrypted.
                            if (transType == "H")
                            {
                                strPostCBI = "acct_no=" + FormFiller(formFillerLength) + accNo + "|id=" + merchantId + "|inbrefno=" + inbRefNo + "|cust_id=" + FormFiller(formFillerLength_CustId) + custId + "|lien_dt=" + dateTime.Replace("/", "") + "|req_id=" + referenceNo + "|Retry=1";
                            }
                            else if (transType == "R")
                            {
                                strPostCBI = "acct_no=" + FormFiller(formFillerLength) + accNo + "|unlien_amt=" + nAmount + "|id=" + merchantId + "|inbrefno=" + inbRefNo + "|cust_id=" + FormFiller(formFillerLength_CustId) + custId + "|lien_dt=" + dateTime.Replace("/", "") + "|req_id=" + referenceNo + "|cat=unmark|Retry=1";
                            }
                            // Written before encryption so that the plain request can be read in
                            // the log. The encrypted form is logged just after it.
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "CBI URL[POST] request without encryption - " + url + "?" + strPostCBI);
                            strPostCBI = "param=" + HttpUtility.UrlEncode(BouncyCastleAESEncryptDecrypt.Encrypt(strPostCBI, PGConfigManager.PG_CBI_ENCRYPTION_KEY));
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "CBI URL[POST] request with encryption - " + url + "?" + strPostCBI);
                            byte[] strPostCBIBytes = Encoding.UTF8.GetBytes(strPostCBI);
                            cbirequest.ContentLength = (long)strPostCBIBytes.Length;
                            cbirequest.AllowAutoRedirect = true;
                            Stream newStream = cbirequest.GetRequestStream();
                            newStream.Write(strPostCBIBytes, 0, strPostCBIBytes.Length);
                            newStream.Close();

                            HttpWebResponse cbiresponse = (HttpWebResponse)cbirequest.GetResponse();
                            BinaryReader cbiresponseReader = new BinaryReader(cbiresponse.GetResponseStream());
                            byte[] cbireadBytes = null;
                            string cbireadMessage = "";
                            while (true)
                            {
                                cbireadBytes = cbiresponseReader.ReadBytes(4096);
                                if (cbireadBytes.Length == 0)
                                {
                                    break;
                                }
                                cbireadMessage += System.Text.Encoding.ASCII.GetString(cbireadBytes);
                            }
                            cbiresponseReader.Close();
                            if (cbireadMessage.Trim().Length > 0)
                            {
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "CBI URL[POST] encrypted response - " + cbireadMessage);
                                // Decrypted with the same key, then URL-decoded. Both the
                                // encrypted and the decrypted reply are logged.
                                cbireadMessage = HttpUtility.UrlDecode(BouncyCastleAESEncryptDecrypt.Decrypt(cbireadMessage, PGConfigManager.PG_CBI_ENCRYPTION_KEY));
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "CBI URL[POST] decrypted response - " + cbireadMessage);
                                StructGen structGen_CBI = new StructGen();
                                // Drops everything before the first "acct_no". If the reply has no
                                // acct_no, IndexOf returns -1 and Substring throws, sending the
                                // row to the outer catch.
                                cbireadMessage = cbireadMessage.Substring(cbireadMessage.IndexOf("acct_no"), cbireadMessage.Length - cbireadMessage.IndexOf("acct_no"));
                                string[] strBytesCBI = cbireadMessage.Split('|');
                                NameValueCollection nameValueCollection_CBI = new NameValueCollection();
                                // Each segment containing '=' becomes one key=value entry.
                                // Anything after a second '=' in a segment is dropped. For
                                // example, "status=Y|lien_amt=100" yields status Y and lien_amt
                                // 100.
                                for (int i = 0; i < strBytesCBI.Length; i++)
                                {
                                    string[] strResponse = null;
                                    if (strBytesCBI[i] != string.Empty && strBytesCBI[i].Contains("="))
                                    {
                                        strResponse = strBytesCBI[i].Split('=');
                                        nameValueCollection_CBI.Add(strResponse[0], strResponse[1]);
                                    }
                                }
                                StructGen sgCBI = new StructGen();
                                // Status N means failure and P means pending. Both are logged as F
                                // and the flag is left unchanged. Y is handled by transaction
                                // type. Any other value only clears delete.
                                string CBIStatus = sgCBI.GetValue(nameValueCollection_CBI, "status");
                                string lAmount = string.Empty;
                                // The amount the bank reports, lien_amt for H or unlien_amt for R,
                                // replaces nAmount. Every later log entry for this row records the
                                // bank's figure rather than the row's own amount.
                                if (transType == "H")
                                {
                                    lAmount = sgCBI.GetValue(nameValueCollection_CBI, "lien_amt");
                                }
                                else if (transType == "R")
                                {
                                    lAmount = sgCBI.GetValue(nameValueCollection_CBI, "unlien_amt");
                                }
                                nAmount = Convert.ToDouble(lAmount);
                                if (CBIStatus == "N")
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                                else if (CBIStatus == "P")
                                {
                                    processMessage = "Pending response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                                else if (CBIStatus == "Y")
                                {
                                    // A confirmed hold is applied through ProcessAllBankResponse
                                    // using the parsed reply collection.
                                    if (transType == "H")
                                    {
                                        AllBankResponse abr = new AllBankResponse();
                                        string status7 = abr.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection_CBI);
                                        if (status7 == "N")
                                        {
                                            delete = false;
                                        }
                                        else
                                        {
                                            processMessage = "Transaction Updated Successfully";
                                            UpdateBankRequestFlag(referenceNo, 'Y');
                                            delete = false;
                                            InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                        }
                                    }
                                    else if (transType == "R")
                                    {
                                        // A confirmed release goes to
                                        // ProcessReconcileUnLienRequest with EPI. It receives the
                                        // reordered date and the bank's unlien amount. This branch
                                        // does not set the flag or write a log entry itself.
                                        ProcessReconcileUnLienRequest("EPI", referenceNo, custId, currency, nAmount, dateTime, bankId, accNo, groupId, custId, productType, managerId, merchantId, transType);
                                        delete = false;
                                    }
                                }
                                else
                                {
                                    // Covers a Y status on an FT row as well as any unknown
                                    // status.
                                    delete = false;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (bankId == "HDFCS2S")
                        {
                            // Status check for HDFCS2S, built and parsed by BankRequest and
                            // BankResponse in their message type "3". The repeat flag is set to Y
                            // on the request.
                            BankRequest objHDFCRequest = new BankRequest();
                            objHDFCRequest.AgencyId = merchantId;
                            objHDFCRequest.TransactionRefNo = referenceNo;
                            objHDFCRequest.AccountCustId = custId;
                            objHDFCRequest.FromAccountNo = accNo;
                            objHDFCRequest.Amount = nAmount;
                            objHDFCRequest.Currency = currency;
                            objHDFCRequest.DateTime = dateTime;
                            objHDFCRequest.FlagRepeat = 'Y';
                            // Transaction id 1 marks a hold. Every other code, R or FT, is sent as
                            // 2.
                            objHDFCRequest.TransactionId = (transType == "H" ? 1 : 2);
                            string HDFCResponse = objHDFCRequest.FormXMLString("3");
                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "HDFCS2S URL[POST] request - " + url + "?" + HDFCResponse);
                            XMLGenerator xmlGenerator = new XMLGenerator();
                            // XMLGenerator performs the HTTP exchange. An empty result string
                            // returns without logging, in the same way as the empty-reply cases of
                            // the other banks.
                            string stringResult = xmlGenerator.CreateHTTPRequest(url, HDFCResponse);
                            if (stringResult.Length > 0)
                            {
                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "HDFCS2S URL[POST] response - " + stringResult);
                                BankResponse objHDFCResponse = new BankResponse();
                                objHDFCResponse.FromXML(stringResult, "3", bankId);
                                // Response code 0 is treated as success. Any other code is logged
                                // as F without touching the flag.
                                if (objHDFCResponse.ResponseCode != 0)
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                                else
                                {
                                    // The parsed response fields are passed on under the keys
                                    // given to ProcessAllBankResponse for this bank. AMT is taken
                                    // from the row's own amount.
                                    NameValueCollection nameValueCollection_HDFCS2S = new NameValueCollection();
                                    nameValueCollection_HDFCS2S.Add("REFNO", objHDFCResponse.BankRefNo);
                                    nameValueCollection_HDFCS2S.Add("AGENCYID", objHDFCResponse.AgencyID);
                                    nameValueCollection_HDFCS2S.Add("TXNREFNO", objHDFCResponse.TransactionReferenceNo);
                                    nameValueCollection_HDFCS2S.Add("AMT", nAmount.ToString());
                                    nameValueCollection_HDFCS2S.Add("HOLDACCTNO", objHDFCResponse.FromAccountNo);
                                    nameValueCollection_HDFCS2S.Add("RESPCODE", objHDFCResponse.ResponseCode.ToString());
                                    nameValueCollection_HDFCS2S.Add("RESPMSG", objHDFCResponse.ResponseMessage);
                                    nameValueCollection_HDFCS2S.Add("TRANSACTIONID", objHDFCResponse.TransactionId);
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string b = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection_HDFCS2S);
                                    if (b == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (bankId == "TechView1")
                        {
                            // Status check for TechView1 through a web service client. The
                            // endpoint address is replaced with the bank URL from configuration.
                            delete = false;
                            DataSet dsProdDetails = GetMemberDetails(bankId, productId, groupId);
                            string merchId = string.Empty;
                            string pwdKey = string.Empty;
                            if (dsProdDetails.Tables.Count > 0 && dsProdDetails.Tables[0].Rows.Count > 0)
                            {
                                merchId = Convert.ToString(dsProdDetails.Tables[0].Rows[0]["sMemberLoginId"]);
                                // The stored member password is decrypted only when it is not
                                // empty. With no member row, both the login id and the key are
                                // sent as empty strings.
                                pwdKey = Convert.ToString(dsProdDetails.Tables[0].Rows[0]["sMemberPassword"]) != string.Empty ? CommonMethods.Decrypting(Convert.ToString(dsProdDetails.Tables[0].Rows[0]["sMemberPassword"])) : string.Empty;
                            }
                            PaymentGW_Admin.TPSLAPI.ReconGlobalClient objService = new PaymentGW_Admin.TPSLAPI.ReconGlobalClient();
                            System.ServiceModel.EndpointAddress objAddress = new System.ServiceModel.EndpointAddress(url);
                            objService.Endpoint.Address = objAddress;
                            // Called with the member credentials, the row's merchant id and
                            // reference number, two empty strings, and the original sDateTime
                            // text.
                            string strResponse = objService.validateMerchantDetails(merchId, pwdKey, merchantId, referenceNo, "", "", dateTime);
                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "TECHPROCESS-ADVANCED URL[POST] response - " + strResponse);
                            BankResponse objResponse = new BankResponse();
                            // The service reply is parsed as BankResponse message type "17".
                            // Response code 0 is success.
                            objResponse.FromXML(strResponse, "17", bankId);
                            if (objResponse.ResponseCode != 0)
                            {
                                processMessage = "Failure response received from bank";
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }
                            else
                            {
                                NameValueCollection nameValueCollection_TechView1 = new NameValueCollection();
                                nameValueCollection_TechView1.Add("REFNO", objResponse.BankRefNo);
                                nameValueCollection_TechView1.Add("TXNREFNO", objResponse.TransactionReferenceNo);
                                nameValueCollection_TechView1.Add("AMT", nAmount.ToString());
                                nameValueCollection_TechView1.Add("RESPCODE", objResponse.ResponseCode.ToString());
                                nameValueCollection_TechView1.Add("RESPMSG", objResponse.ResponseMessage);
                                AllBankResponse objAllBankResponse = new AllBankResponse();
                                string b = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection_TechView1);
                                if (b == "N")
                                {
                                    delete = false;
                                }
                                else
                                {
                                    // On success this branch writes the success log but does not
                                    // call UpdateBankRequestFlag.
                                    processMessage = "Transaction Updated Successfully";
                                    delete = false;
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                }
                            }
                        }
                        else if (bankId == "CITI")
                        {
                            // Status check for CITI. The body is a single MalltoCiti field made of
                            // pipe-separated values with a checksum inserted after the fixed
                            // prefix.
                            delete = false;
                            HttpWebRequest bagdadiRequest = null;
                            bagdadiRequest = (HttpWebRequest)WebRequest.Create(url);
                            bagdadiRequest.Method = "POST";
                            bagdadiRequest.ContentType = "application/x-www-form-urlencoded";
                            bagdadiRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            string strPostBagdadi = string.Empty;
                            string strQuery = string.Empty;
                            string charTraceNumber = "";
                            processMessage = string.Empty;
                            // The trace number for this reference is fetched with
                            // stp_PGFetchCITITraceNumber. Single quotes in the reference are
                            // doubled because the value is placed inside the SQL text.
                            GenericDBManipulation.DataFetcher objDataFetcher = new GenericDBManipulation.DataFetcher(GenericConfigManager.PG_CONN_STRING);
                            strQuery = "EXEC stp_PGFetchCITITraceNumber '" + referenceNo.Replace("'", "''") + "','CITI'";
                            int ret = 0;
                            object oValue = objDataFetcher.ExecuteScalar(strQuery, ref ret, ref processMessage);
                            objDataFetcher.CloseConnection();
                            // oValue.ToString() needs a non-null result. A null scalar throws here
                            // and sends the row to the outer catch.
                            charTraceNumber = oValue.ToString();
                            // The string that is checksummed is
                            // "0120|RU|1|timestamp|merchant|reference|trace|amount|". The
                            // timestamp is UTC in ddMMyyyyHHmmss form.
                            string checkSum = "0120|" + returnURI.Trim() + "|1|" + DateTime.UtcNow.ToString("ddMMyyyyHHmmss") + "|" + merchantId + "|" + referenceNo + "|" + charTraceNumber + "|" + nAmount + "|";
                            string checkSum1 = GenerateCheckSumCitiBank(checkSum, PGConfigManager.PG_CITI_ENCRYPTION_KEY);
                            string subStr = "0120|" + returnURI.Trim() + "|1|";
                            // The checksum is placed after the "0120|RU|1|" prefix, and the rest
                            // of the checksummed string follows it. For example, with RU "r" the
                            // prefix is "0120|r|1|" (9 characters), and the result is
                            // MalltoCiti=0120|r|1|<checksum>|timestamp|merchant|reference|trace|amount|.
                            checkSum = "MalltoCiti=" + subStr + checkSum1 + '|' + checkSum.Substring(subStr.Length, checkSum.Length - subStr.Length);

                            strPostBagdadi = checkSum;
                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "CITI URL[POST] request- " + url + "?" + strPostBagdadi);
                            byte[] strPostBagdadiBytes = Encoding.UTF8.GetBytes(strPostBagdadi);
                            bagdadiRequest.ContentLength = (long)strPostBagdadiBytes.Length;
                            bagdadiRequest.AllowAutoRedirect = true;
                            Stream newStream = bagdadiRequest.GetRequestStream();
                            newStream.Write(strPostBagdadiBytes, 0, strPostBagdadiBytes.Length);
                            newStream.Close();

                            HttpWebResponse bagdadiResponse = (HttpWebResponse)bagdadiRequest.GetResponse();
                            BinaryReader bagdadiResponseReader = new BinaryReader(bagdadiResponse.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            while (true)
                            {
                                readBytes = bagdadiResponseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            bagdadiResponseReader.Close();
                            if (readMessage.Trim().Length > 0)
                            {
                                NameValueCollection nameValueCollection = new NameValueCollection();
                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "CITI URL[POST] response - " + readMessage);
                                // The reply is split on '='. Part 0 becomes the single key and
                                // part 1 the value. A reply with no '=' throws at index 1, and any
                                // text after a second '=' is dropped.
                                String[] _ResponseBytes = readMessage.Split('=');
                                nameValueCollection.Add(_ResponseBytes[0], _ResponseBytes[1]);
                                StructGen structGen = new StructGen();
                                string citiStatus = _ResponseBytes[1].Split('|')[0];
                                // The first pipe field of the value is the message code. 0130 is
                                // treated as a good reply, and any other code is logged as a
                                // failure.
                                if (citiStatus == "0130")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string password = string.Empty;
                                    string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    delete = false;
                                    // The success log is written only when ProcessAllBankResponse
                                    // returns exactly Y. Any other result, including N, writes
                                    // nothing, and this branch never calls UpdateBankRequestFlag.
                                    if (responseMessage2 == "Y")
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    delete = false;
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                }
                            }
                        }
                        else if (bankId == "YES")
                        {
                            // Status check for YES: a form post carrying the customer, merchant,
                            // account, currency, amount, reference and original date-time, with
                            // MD=P. The reply is read as an ampersand-separated key=value list.
                            delete = false;
                            HttpWebRequest yesbankRequest = null;
                            yesbankRequest = (HttpWebRequest)WebRequest.Create(url);
                            yesbankRequest.Method = "POST";
                            yesbankRequest.ContentType = "application/x-www-form-urlencoded";
                            yesbankRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            // The service-charge amount is fixed at 0 and the values are not
                            // URL-encoded, so an ampersand inside any field would split it.
                            string yesOutputString = "fldClientCode=" + custId + "&fldMerchCode=" + merchantId + "&fldClientAcctNo=" + accNo + "&fldTxnCurr=" + currency + "&fldTxnAmt=" + nAmount + "&fldTxnScAmt=0&fldMerchRefNbr=" + referenceNo + "&fldDatTimeTxn=" + dateTime + "&MD=P&RU=" + returnURI;
                            LogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "YES URL[POST] - " + url + "?" + yesOutputString, "PG");
                            byte[] yesPaymentBytes = Encoding.UTF8.GetBytes(yesOutputString.ToString());
                            yesbankRequest.ContentLength = (long)yesPaymentBytes.Length;
                            yesbankRequest.AllowAutoRedirect = true;
                            Stream newStream1 = yesbankRequest.GetRequestStream();
                            newStream1.Write(yesPaymentBytes, 0, yesPaymentBytes.Length);
                            newStream1.Close();

                            HttpWebResponse yesbankResponse = (HttpWebResponse)yesbankRequest.GetResponse();
                            BinaryReader yesbankresponseReader = new BinaryReader(yesbankResponse.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            while (true)
                            {
                                readBytes = yesbankresponseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            if (readMessage != "")
                            {
                                // Each '&' segment becomes one dictionary entry. ToDictionary
                                // throws on a repeated key, and a segment without '=' throws at
                                // index 1. A reply with no flgSuccess key throws at the lookup on
                                // the next line. All of these end in the outer catch.
                                var ret = readMessage.Split('&').Select(x => x.Split('=')).ToDictionary(y => y[0], y => y[1]);
                                if (ret["flgSuccess"] != null && ret["flgSuccess"] == "S")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string password = string.Empty;
                                    NameValueCollection nameValueCollection = new NameValueCollection();
                                    // Every returned pair is copied unchanged into the collection
                                    // for ProcessAllBankResponse.
                                    foreach (KeyValuePair<string, string> item in ret)
                                        nameValueCollection.Add(item.Key, item.Value);
                                    string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    delete = false;
                                    if (responseMessage2 == "Y")
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Verification Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            // Closed after parsing whether or not the reply was empty. An empty
                            // reply writes no log entry for this branch.
                            yesbankresponseReader.Close();
                            yesbankResponse.Close();

                        }
                        else if (bankId == "TMB")
                        {
                            // Status check for TMB: a form post whose transfer and read are
                            // wrapped in their own try. A network failure is logged as F here, and
                            // the method carries on with an empty reply instead of leaving through
                            // the outer catch.
                            delete = false;
                            HttpWebRequest tmbRequest = null;
                            tmbRequest = (HttpWebRequest)WebRequest.Create(url);
                            tmbRequest.Method = "POST";
                            tmbRequest.ContentType = "application/x-www-form-urlencoded";
                            tmbRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            // The string starts with '&', sends custId as ITC and the reference as
                            // PRN, and leaves BID empty. The values are not URL-encoded.
                            string tmbpaymentData = "&BankId=" + bankId + "&MD=V&PID=" + merchantId
                                             + "&BID=&AMT=" + nAmount + "&ITC="
                                             + custId + "&CRN=" + currency + "&PRN="
                                             + referenceNo + "&CG=Y" + "&USER_LANG_ID=001"
                                             + "&UserType=1&AppType=Corporate&RU=" + returnURI;
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "TMB URL[POST] request- " + url + tmbpaymentData);
                            byte[] readBytes = null;
                            string readMessage = "";
                            HttpWebResponse tmbResponse = null;
                            BinaryReader tmbResponseReader = null;
                            try
                            {
                                byte[] tmbpaymentBytes = Encoding.UTF8.GetBytes(tmbpaymentData);
                                tmbRequest.ContentLength = (long)tmbpaymentBytes.Length;
                                tmbRequest.AllowAutoRedirect = true;
                                Stream newStream = tmbRequest.GetRequestStream();
                                newStream.Write(tmbpaymentBytes, 0, tmbpaymentBytes.Length);
                                newStream.Close();

                                tmbResponse = (HttpWebResponse)tmbRequest.GetResponse();
                                tmbResponseReader = new BinaryReader(tmbResponse.GetResponseStream());
                                while (true)
                                {
                                    readBytes = tmbResponseReader.ReadBytes(4096);
                                    if (readBytes.Length == 0)
                                    {
                                        break;
                                    }
                                    readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                                }
                            }
                            catch (Exception ex)
                            {
                                // On failure, ex.Message is stored as the log message. readMessage
                                // stays empty, so the parsing block below is skipped.
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, ex.Message, "F", transType);
                                objLogWriter.WriteLog("frmPGReconcilation", "ProcessTransaction", ex.ToString());
                            }

                            if (readMessage.Trim().Length > 0)
                            {
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "TMB URL[POST] response - " + readMessage);
                                StructGen structGen = new StructGen();
                                String[] strBytes = readMessage.Split('&');

                                // The defaults are used when the reply has no STATUS or BID key:
                                // status N, which counts as failure, and bank reference "-".
                                string TMBStatus = "N";
                                string TMBBankRefNo = "-";
                                // Key names are matched case-insensitively. A later duplicate
                                // overwrites an earlier one. For example, "STATUS=Y&BID=9876"
                                // gives status Y and bank reference 9876.
                                for (int i = 0; i < strBytes.Length; i++)
                                {
                                    string[] strResponse = strBytes[i].Split('=');
                                    if (strResponse[0].ToUpper() == "STATUS")
                                    {
                                        TMBStatus = strResponse[1];
                                    }
                                    if (strResponse[0].ToUpper() == "BID")
                                    {
                                        TMBBankRefNo = strResponse[1];
                                    }
                                }

                                // The collection is built by hand. AMT is the raw amount text from
                                // the row, and ITC is the customer id.
                                NameValueCollection nameValueCollection = new NameValueCollection();
                                nameValueCollection.Add("STATUS", TMBStatus);
                                nameValueCollection.Add("BankRefNo", TMBBankRefNo);
                                nameValueCollection.Add("TxnRefNo", referenceNo);
                                nameValueCollection.Add("AMT", amount);
                                nameValueCollection.Add("ITC", custId);
                                string responseStatus = structGen.GetValue(nameValueCollection, "STATUS");
                                string password = string.Empty;
                                // Only Y and N are acted on. Any other status leaves the row
                                // without a log entry and with delete already false.
                                if (responseStatus == "Y")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage2 == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else if (responseStatus == "N")
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            // Both handles are null-checked because the inner catch can be reached
                            // before either one is created.
                            if (tmbResponseReader != null)
                            {
                                tmbResponseReader.Close();
                            }
                            if (tmbResponse != null)
                            {
                                tmbResponse.Close();
                            }
                        }
                        else if (bankId == "KOTAK")
                        {
                            // Status check for KOTAK. A bearer token from
                            // GetKotakAuthDtlsfromApplicationConfig is sent, and the body is an
                            // encrypted piped query with a checksum. The reply is decrypted with
                            // the same key.
                            delete = false;
                            // AuthTokenResponse is a member of the form, not a local. Each KOTAK
                            // row replaces its value before building the header.
                            AuthTokenResponse = GetKotakAuthDtlsfromApplicationConfig();
                            HttpWebRequest kotakrequest = (HttpWebRequest)WebRequest.Create(url);
                            kotakrequest.Method = "POST";
                            kotakrequest.ContentType = "application/x-www-form-urlencoded";
                            kotakrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
                            // PreAuthenticate is set together with an explicit Authorization
                            // header carrying the token. The proxy is given the default network
                            // credentials of the process.
                            kotakrequest.PreAuthenticate = true;
                            kotakrequest.Headers.Add("Authorization", "Bearer " + AuthTokenResponse);
                            kotakrequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                            string dateTimeval = string.Empty;
                            DateTime datetimereq = DateTime.Now;
                            // The row's date is used when present, and the current local time
                            // otherwise. Either is formatted as ddMMyyyyHHmmss.
                            if (!string.IsNullOrEmpty(dateTime))
                            {
                                datetimereq = Convert.ToDateTime(dateTime);
                            }
                            dateTimeval = datetimereq.ToString("ddMMyyyyHHmmss");
                            // Message code 0520, then the timestamp, merchant id and reference,
                            // separated by pipes.
                            string pipedquerypayment = "0520" + "|" + dateTimeval + "|" + merchantId + "|" + referenceNo;
                            string strKey_Payment = PGConfigManager.PG_KOTAK_RECONCILATION_ENCRYPTION_KEY;
                            //get hased key and encripted value
                            string inputString = pipedquerypayment + "|" + PGConfigManager.PG_KOTAK_CHECKSUMCODE;
                            // The checksum is taken over the piped query plus the configured
                            // checksum code. The encrypted body is the query followed by that
                            // checksum, not by the code.
                            string strHashDataResponse = GenerateCheckSumForKotakBank(inputString);
                            string encryptString = GenericMethods.EncryptData(pipedquerypayment + "|" + strHashDataResponse, strKey_Payment, true);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "KOTAK URL[POST] - " + url + "?" + encryptString);
                            byte[] bytes = Encoding.UTF8.GetBytes(encryptString.ToString());
                            kotakrequest.ContentLength = (long)bytes.Length;
                            kotakrequest.AllowAutoRedirect = true;
                            Stream newStream = kotakrequest.GetRequestStream();
                            newStream.Write(bytes, 0, bytes.Length);
                            newStream.Close();

                            HttpWebResponse kotakresponse = (HttpWebResponse)kotakrequest.GetResponse();
                            BinaryReader kotakresponseReader = new BinaryReader(kotakresponse.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            while (true)
                            {
                                readBytes = kotakresponseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            kotakresponseReader.Close();
                            // An empty reply returns without logging. Otherwise the reply is
                            // decrypted with PG_KOTAK_RECONCILATION_ENCRYPTION_KEY before it is
                            // logged and parsed.
                            if (readMessage.Trim().Length > 0)
                            {
                                NameValueCollection nameValueCollection = new NameValueCollection();
                                //decript the Kotak bank response
                                readMessage = GenericMethods.DecryptData(readMessage, strKey_Payment, true);
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "KOTAK URL[POST] response - " + readMessage);
                                // A decrypted reply without '=' gets a "msg=" prefix, so the split
                                // below always yields a key and a value.
                                if (!readMessage.Contains("="))
                                {
                                    readMessage = "msg=" + readMessage;
                                }
                                // Only the text between the first and second '=' is kept as the
                                // value. The value is then split on '|'. Field 0 is the reply
                                // code, 0521 or 521 for an answered query, and field 6 holds the
                                // payment flag.
                                string[] strBytes = readMessage.Split('=');
                                nameValueCollection.Add(strBytes[0], strBytes[1]);
                                StructGen structGen = new StructGen();
                                //split response message
                                String[] strBytesKotakBankResponse = strBytes[1].Split('|');

                                //check response success message
                                if (strBytesKotakBankResponse[0] == "0521" || strBytesKotakBankResponse[0] == "521")
                                {
                                    // Y in the seventh field means the payment went through. A
                                    // reply with fewer than seven fields throws here and is logged
                                    // by the outer catch.
                                    if (strBytesKotakBankResponse[6] == "Y")
                                    {
                                        AllBankResponse objAllBankResponse = new AllBankResponse();
                                        string password = string.Empty;
                                        string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                        if (responseMessage2 == "N")
                                        {
                                            delete = false;
                                        }
                                        else
                                        {
                                            processMessage = "Transaction Updated Successfully";
                                            UpdateBankRequestFlag(referenceNo, 'Y');
                                            delete = false;
                                            InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                        }
                                    }
                                    else
                                    {
                                        processMessage = "Failure response received from bank";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                }
                                else
                                {
                                    //error message
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (bankId == "UPIHDFC")
                        {
                            // Status check for UPIHDFC. The query is encrypted with the request
                            // key from the bank-product mapping, sent as JSON, and the reply is
                            // decrypted with the response key. Unlike most branches, an empty
                            // reply is logged as a failure instead of returning.
                            delete = false;
                            HttpWebRequest hdfcReconRequest = null;
                            // These ServicePointManager settings apply to the whole process, not
                            // only to this request. From here on every later connection, for any
                            // bank, uses TLS 1.2 only and the raised connection limit.
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            ServicePointManager.DefaultConnectionLimit = 9999;

                            hdfcReconRequest = (HttpWebRequest)WebRequest.Create(url);
                            hdfcReconRequest.Method = "POST";
                            hdfcReconRequest.ContentType = "application/x-www-form-urlencoded";
                            hdfcReconRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                            // Reads the keys from the sATOMRequestHASHKey and sATOMResponseHASHKey
                            // columns of the first mapping row. An empty result throws and is
                            // handled by the outer catch.
                            DataSet merchantKey = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true).ExecuteDataSet("stp_GetBankProductMappingDetails", bankId, productId);
                            // Merchant id, reference and bank reference, followed by a run of
                            // empty fields and two trailing NA values, all separated by pipes.
                            string strReconData = merchantId + '|' + referenceNo + '|' + odinUPIBankRefNo + "||||||||||NA|NA";
                            string reqKey = (string)merchantKey.Tables[0].Rows[0]["sATOMRequestHASHKey"];
                            string resKey = (string)merchantKey.Tables[0].Rows[0]["sATOMResponseHASHKey"];
                            string strReconEncrypt = UPIKit.UPISecurity.Encrypt(strReconData, reqKey);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "frmPGReconcilation", "UPIHDFC URL[POST] Request-URL?DATA|MerchantID " + url + "?" + strReconData + "|" + merchantId);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "frmPGReconcilation", "UPIHDFC URL[POST] Request-URL?Data After Encryption|MerchantID " + url + "?" + strReconEncrypt + "|" + merchantId);
                            // The encrypted text and merchant id are serialized as a JSON object
                            // with requestMsg and pgMerchantId properties. That JSON is the body.
                            UPIHDFCBankRequestConvertInJSON payBankRequest = new UPIHDFCBankRequestConvertInJSON();
                            payBankRequest.requestMsg = strReconEncrypt;
                            payBankRequest.pgMerchantId = merchantId;
                            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                            byte[] paymentBytes = Encoding.UTF8.GetBytes(serializer.Serialize(payBankRequest));
                            hdfcReconRequest.ContentLength = (long)paymentBytes.Length;
                            hdfcReconRequest.AllowAutoRedirect = true;
                            Stream newStream = hdfcReconRequest.GetRequestStream();
                            newStream.Write(paymentBytes, 0, paymentBytes.Length);
                            newStream.Close();

                            HttpWebResponse hdfcReconResponse = (HttpWebResponse)hdfcReconRequest.GetResponse();
                            BinaryReader hdfcReconResponseReader = new BinaryReader(hdfcReconResponse.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            while (true)
                            {
                                readBytes = hdfcReconResponseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            hdfcReconResponseReader.Close();
                            if (readMessage.Trim().Length > 0)
                            {
                                NameValueCollection nvcBankResponse = new NameValueCollection();
                                //decript the HDFC bank response
                                string decReconResponse = UPIKit.UPISecurity.Decrypt(readMessage, resKey);
                                // The decrypted reply is logged before parsing, and the "msg="
                                // prefix is added when it contains no '='. Only the text after the
                                // first '=' and before the next one is kept as the value.
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "UPIHDFC URL[POST] Decrypted response - " + decReconResponse);
                                //process response
                                if (!decReconResponse.Contains("="))
                                {
                                    decReconResponse = "msg=" + decReconResponse;
                                }
                                string[] strResBytes = decReconResponse.Split('=');
                                nvcBankResponse.Add(strResBytes[0], strResBytes[1]);
                                StructGen objStructGen = new StructGen();
                                //split response message
                                String[] strBytesUPIHDFCResponse = strResBytes[1].Split('|');

                                //check response success message
                                if (strBytesUPIHDFCResponse[4] == "SUCCESS")
                                {
                                    // The fifth pipe field must read exactly SUCCESS. Any other
                                    // value, including a short reply, is logged as a failure. A
                                    // reply with fewer than five fields throws and reaches the
                                    // outer catch instead.
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string responseMessage3 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nvcBankResponse);
                                    if (responseMessage3 == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        delete = false;
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                // An empty reply counts as a failed check here and is logged with
                                // outcome F.
                                processMessage = "Failure response received from bank";
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }
                        }
                        else if (bankId == "FED")
                        {
                            // Status check for FED. A form post whose reply is a bare
                            // pipe-delimited list mapped by position to PRN, ITC, BID, AMT and
                            // STATUS. A transport error returns without a transaction log entry.
                            delete = false;
                            HttpWebRequest hdfcReconRequest = null;
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            ServicePointManager.DefaultConnectionLimit = 9999;

                            hdfcReconRequest = (HttpWebRequest)WebRequest.Create(url);
                            hdfcReconRequest.Method = "POST";
                            hdfcReconRequest.ContentType = "application/x-www-form-urlencoded";

                            string strOutputString = string.Empty;
                            string readMessage = string.Empty;
                            string[] resBytes = null;
                            string strValue = string.Empty;
                            string[] arr = null;
                            NameValueCollection nameValueCollection = new NameValueCollection();

                            // PRN joins the reference and the account number with a dot, for
                            // example "123.4567". ITC is the reference alone.
                            strOutputString = "PID=" + merchantId + "&PRN=" + referenceNo + "." + accNo + "&ITC=" + referenceNo + "&AMT=" + Convert.ToString(nAmount);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Federal Reconcillation Request: " + strOutputString);
                            try
                            {
                                ASCIIEncoding ascii = new ASCIIEncoding();
                                byte[] postBytes = Encoding.UTF8.GetBytes(strOutputString);
                                // The body is written without setting ContentLength, so
                                // HttpWebRequest buffers the bytes and sets the length when
                                // GetResponse is called.
                                hdfcReconRequest.GetRequestStream().Write(postBytes, 0, postBytes.Length);
                                HttpWebResponse hdfcReconResponse = (HttpWebResponse)hdfcReconRequest.GetResponse();
                                // A non-OK status leaves readMessage empty, which is logged below
                                // as an invalid response.
                                if (hdfcReconResponse.StatusCode == HttpStatusCode.OK)
                                {
                                    using (StreamReader sr = new StreamReader(hdfcReconResponse.GetResponseStream()))
                                    {
                                        readMessage = sr.ReadToEnd();
                                        // Tabs, newlines, carriage returns and NUL characters are
                                        // removed so that the last field can be compared as an
                                        // exact string.
                                        readMessage = Regex.Replace(readMessage, @"\t|\n|\r|\0", "");
                                        objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Federal Reconcillation Response: " + readMessage);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure while sending or reading is logged only to the log
                                // file. The method returns without a transaction log entry and
                                // without refreshing the count label.
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Federal Reconcillation Error Msg: " + ex.ToString());
                                return;
                            }


                            if (readMessage.Trim().Length > 0)
                            {
                                // The key names are joined with pipes and split again, which gives
                                // the same five names in order.
                                string[] delimiter = new string[] { "PRN", "ITC", "BID", "AMT", "STATUS" };
                                string strInString = delimiter[0] + "|" + delimiter[1] + "|" + delimiter[2] + "|" + delimiter[3] + "|" + delimiter[4];
                                resBytes = readMessage.Split('|');
                                arr = strInString.Split('|');
                                // Keys are assigned by position. For example, "R1|R1|B9|100.00|S"
                                // gives STATUS S. A reply with more than five fields throws at
                                // arr[5]. A reply with fewer fields leaves STATUS unset, so the
                                // row is logged as a failure.
                                for (int i = 0; i < resBytes.Length; i++)
                                {
                                    nameValueCollection.Add(Convert.ToString(arr[i]), Convert.ToString(resBytes[i]));
                                }

                                if (nameValueCollection["STATUS"] == "S")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage2 == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                processMessage = "Invalid response received from bank " + readMessage;
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }

                        }
                        else if (bankId == "UPIRAZORPAY" || bankId == "RAZORPAY")
                        {
                            // Status check for UPIRAZORPAY and RAZORPAY through the Razorpay
                            // client library. The order id saved with the original request is
                            // fetched, and the reply is checked for a paid order and a captured
                            // payment.
                            string RZPKey = string.Empty;
                            string RZPSecret = string.Empty;
                            string RZPOrderID = string.Empty;
                            string RZPPaymentID = "0";
                            string RZPPaymentStatus = string.Empty;
                            string RZPStatusDescription = string.Empty;
                            NameValueCollection nameValueCollection = new NameValueCollection();
                            delete = false;

                            // The mapping and request lookups below read Tables[0].Rows[0] without
                            // checking the row count. A missing row throws, and the outer catch
                            // logs it.
                            Database rzpdb = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);
                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "dsPGBankProductMappingDetails Request: stp_GetBankProductMappingDetails, " + bankId + ", " + productId);
                            DataSet dsPGBankProductMappingDetails = rzpdb.ExecuteDataSet("stp_GetBankProductMappingDetails", bankId, productId);
                            // The login id is the API key and the password column is the API
                            // secret. The secret is decrypted only when it is not empty.
                            RZPKey = Convert.ToString(dsPGBankProductMappingDetails.Tables[0].Rows[0]["sMemberLoginId"]);
                            RZPSecret = Convert.ToString(dsPGBankProductMappingDetails.Tables[0].Rows[0]["sMemberPassword"]);
                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "RazorPay Key: " + RZPKey);
                            if (RZPSecret != null && RZPSecret.Length > 0)
                            {
                                RZPSecret = CommonMethods.Decrypting(RZPSecret);
                            }

                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "dsRazorPayRequest: stp_GetBankRequestDetails, " + bankId + ", " + referenceNo + ", " + processType);
                            DataSet dsRazorPayRequest = rzpdb.ExecuteDataSet("stp_GetBankRequestDetails", bankId, referenceNo, processType);
                            // Only a non-empty sUPIOrderID lets the check go ahead. Otherwise the
                            // row is logged as a failure naming the reference.
                            if (dsRazorPayRequest != null && dsRazorPayRequest.Tables[0].Rows[0]["sUPIOrderID"] != null && Convert.ToString(dsRazorPayRequest.Tables[0].Rows[0]["sUPIOrderID"]).Length > 0)
                            {
                                RZPOrderID = Convert.ToString(dsRazorPayRequest.Tables[0].Rows[0]["sUPIOrderID"]);
                                //As TLS 1.0 is obsolete, use updated security TLS 1.2 for RazorPay connection
                                ServicePointManager.Expect100Continue = true;
                                // Set for the whole process, as in the UPIHDFC branch.
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                RazorpayClient rzpClient = new RazorpayClient(RZPKey, RZPSecret);
                                try
                                {
                                    // Exceptions from the library, such as an unknown order or
                                    // rejected credentials, are caught just below and logged with
                                    // the exception message as the failure text.
                                    Razorpay.Api.Order orderDetails = rzpClient.Order.Fetch(Convert.ToString(RZPOrderID));

                                    if (orderDetails != null)
                                    {
                                        objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "RazorPay Order Entity: " + orderDetails.Attributes);
                                        // The order status is compared without regard to case. A
                                        // PAID order is checked further for its payments, and any
                                        // other status is logged as a failure that quotes the
                                        // status.
                                        if (Convert.ToString(orderDetails["status"]).ToUpper() == "PAID")
                                        {
                                            List<Payment> paymentDetails = orderDetails.Payments().ToList();
                                            if (paymentDetails != null && paymentDetails.Count > 0)
                                            {
                                                // Takes the first payment whose status is CAPTURED
                                                // and stops there. If none is captured, the
                                                // collection below still goes out, with an empty
                                                // Status and UPIPaymentId "0".
                                                foreach (Razorpay.Api.Payment item in paymentDetails)
                                                {
                                                    if (Convert.ToString(item["status"]).ToUpper() == "CAPTURED")
                                                    {
                                                        objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "RazorPay Payment Entity: " + item.Attributes);
                                                        RZPPaymentStatus = Convert.ToString(orderDetails["status"]);
                                                        RZPPaymentID = Convert.ToString(item["id"]);
                                                        RZPStatusDescription = "Transcation Success";
                                                        break;
                                                    }
                                                }
                                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "TxnRefNo: " + referenceNo + " | RazorPay OrderID: " + RZPOrderID + " | RazorPay PaymentID: " + RZPPaymentID);
                                                // The bank reference is the order id. The reference
                                                // number and amount come from the stored request row
                                                // rather than from the gateway.
                                                nameValueCollection.Add("BankRefNo", RZPOrderID);
                                                nameValueCollection.Add("TxnRefNo", Convert.ToString(dsRazorPayRequest.Tables[0].Rows[0]["nTxnRefNo"]));
                                                nameValueCollection.Add("Amount", Convert.ToString(dsRazorPayRequest.Tables[0].Rows[0]["nAmount"]));
                                                nameValueCollection.Add("Status", RZPPaymentStatus);
                                                nameValueCollection.Add("StatusDescription", RZPStatusDescription);
                                                nameValueCollection.Add("UPIPaymentId", RZPPaymentID);
                                                AllBankResponse objAllBankResponse = new AllBankResponse();
                                                string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                                if (responseMessage2 == "N")
                                                {
                                                    delete = false;
                                                }
                                                else
                                                {
                                                    processMessage = "Transaction Updated Successfully";
                                                    UpdateBankRequestFlag(referenceNo, 'Y');
                                                    delete = false;
                                                    InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                                }
                                            }
                                            else
                                            {
                                                processMessage = "Payment Entity is NULL for Order ID: " + RZPOrderID + " | Order Status: " + Convert.ToString(orderDetails["status"]);
                                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", processMessage);
                                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                                delete = false;
                                            }
                                        }
                                        else
                                        {
                                            processMessage = "Bank Response: Order ID: " + RZPOrderID + " | Order Status: " + Convert.ToString(orderDetails["status"]);
                                            objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", processMessage);
                                            InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                            delete = false;
                                        }
                                    }
                                    else
                                    {
                                        processMessage = "Failed to fetch Order from RazorPay";
                                        objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", processMessage);
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    processMessage = ex.Message.ToString();
                                    objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", "RazorPay Exception: " + processMessage);
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                processMessage = "RazorPay Order Id is Null for TxnRefNo: " + referenceNo;
                                objLogWriter.WriteLog("frmUpdateTransaction.cs", "btnCompleteTrans_Click", processMessage);
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }
                        }
                        else if (bankId == "PNBDIRECT")
                        {
                            // The return URI is cleared, so the RU parameter is sent empty.
                            returnURI = string.Empty;
                            delete = false;
                            HttpWebRequest PnbDirectRequest = null;
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            ServicePointManager.DefaultConnectionLimit = 9999;

                            // A trailing '?' is added when it is missing. The parameters still go
                            // in the POST body, not in the URL.
                            url = url.EndsWith("?") ? url : url + '?';
                            PnbDirectRequest = (HttpWebRequest)WebRequest.Create(url);
                            PnbDirectRequest.Method = "POST";
                            PnbDirectRequest.ContentType = "application/x-www-form-urlencoded";

                            string strPnbDirectData = string.Empty;
                            string readMessage = string.Empty;
                            NameValueCollection nameValueCollection = new NameValueCollection();

                            // Fixed BankId 024, corporate app type, MD=V, CRN=INR and STATFLG=H.
                            // The customer id is sent as ITC and the stored bank reference as BID.
                            strPnbDirectData = "Action.ShoppingMall.Login.Init=Y&BankId=024&UserType=1&USER_LANG_ID=001";
                            strPnbDirectData += "&AppType=corporate&MD=V&PID=" + merchantId;
                            strPnbDirectData += "&CG=Y&PRN=" + referenceNo + "&ITC=" + custId;
                            strPnbDirectData += "&AMT=" + Convert.ToString(nAmount) + "&CRN=INR";
                            strPnbDirectData += "&RU=" + returnURI + "&BID=" + odinUPIBankRefNo + "&STATFLG=H";

                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "PNB Direct Reconcillation Request: " + strPnbDirectData);
                            try
                            {
                                ASCIIEncoding ascii = new ASCIIEncoding();
                                byte[] postBytes = Encoding.UTF8.GetBytes(strPnbDirectData);
                                PnbDirectRequest.GetRequestStream().Write(postBytes, 0, postBytes.Length);
                                HttpWebResponse hdfcReconResponse = (HttpWebResponse)PnbDirectRequest.GetResponse();

                                // A non-OK HTTP status leaves readMessage empty. That empty value
                                // is logged as an invalid response by the check below.
                                if (hdfcReconResponse.StatusCode == HttpStatusCode.OK)
                                {
                                    using (StreamReader sr = new StreamReader(hdfcReconResponse.GetResponseStream()))
                                    {
                                        readMessage = sr.ReadToEnd();
                                        objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "PNB Direct Reconcillation Response: " + readMessage);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A transport error returns without a transaction log entry and
                                // without refreshing the count label.
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Federal Reconcillation Error Msg: " + ex.ToString());
                                return;
                            }

                            // A reply needs at least one '|' to be parsed at all. Anything else is
                            // logged as an invalid response, with the reply text included in the
                            // message.
                            if (readMessage.Trim().Length > 0 && readMessage.Contains("|"))
                            {
                                // Empty pipe segments are dropped, and each remaining segment is
                                // split on '='. A segment without '=', or a repeated key, throws
                                // and reaches the outer catch. If TXN_STATUS is missing, the
                                // lookup on it throws as well.
                                var ret = readMessage.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=')).ToDictionary(y => y[0], y => y[1]);

                                // Every returned pair is copied unchanged into the collection for
                                // ProcessAllBankResponse.
                                foreach (KeyValuePair<string, string> item in ret)
                                    nameValueCollection.Add(Convert.ToString(item.Key), Convert.ToString(item.Value));

                                if (Convert.ToString(ret["TXN_STATUS"]).ToUpper().Trim() == "SUCCESS")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string responseMessage3 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage3 == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                processMessage = "Invalid response received from bank " + readMessage;
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }
                        }
                        //Implementation as per Paytm PGI Document: https://dash.paytm.com/docs/Transaction-Status.pdf
                        else if (bankId == "PAYTM" || bankId == "UPIPAYTM")
                        {
                            // Status check for PAYTM and UPIPAYTM: a JSON envelope with the order
                            // query in body and its signature in head, posted to the status URL.
                            string strPaymentLoginkey = string.Empty;
                            string strOutputString = string.Empty;
                            delete = false;

                            Database db = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);
                            DataSet dsPGBankProductMappingDetails = db.ExecuteDataSet("stp_GetBankProductMappingDetails", bankId, productId);

                            // The signing key is the decrypted member password from the first
                            // mapping row. An empty password is passed to the signer without being
                            // decrypted.
                            strPaymentLoginkey = Convert.ToString(dsPGBankProductMappingDetails.Tables[0].Rows[0]["sMemberPassword"]);
                            if (strPaymentLoginkey != null && strPaymentLoginkey.Length > 0)
                            {
                                strPaymentLoginkey = CommonMethods.Decrypting(strPaymentLoginkey);
                            }

                            Dictionary<string, string> body = new Dictionary<string, string>();
                            Dictionary<string, string> head = new Dictionary<string, string>();
                            Dictionary<string, Dictionary<string, string>> entityDictionary = new Dictionary<string, Dictionary<string, string>>();
                            body.Add("mid", merchantId);
                            body.Add("orderId", referenceNo);
                            // The signature is made over the JSON text of body,
                            // {"mid":...,"orderId":...}. The same body object is then placed
                            // inside the envelope, so the signed text and the sent text serialize
                            // the same way.
                            string checksum = Checksum.generateSignature(JsonConvert.SerializeObject(body), strPaymentLoginkey);
                            head.Add("signature", checksum);

                            entityDictionary.Add("body", body);
                            entityDictionary.Add("head", head);
                            strOutputString = JsonConvert.SerializeObject(entityDictionary);
                            string outputString = string.Empty;

                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Paytm Reconcillation Request Url: " + url);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Paytm Reconcillation Request: " + strOutputString);

                            try
                            {
                                HttpWebRequest request = null;
                                ServicePointManager.Expect100Continue = true;
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                ServicePointManager.DefaultConnectionLimit = 9999;
                                request = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
                                request.Method = "POST";
                                request.ContentType = "application/json";
                                request.ContentLength = strOutputString.Length;
                                request.KeepAlive = true;
                                // The writer is disposed right after writing. That closes the
                                // request stream before the response is requested.
                                using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                                {
                                    writer.Write(strOutputString);
                                    writer.Close();
                                }
                                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                                {
                                    outputString = reader.ReadToEnd();
                                    objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Paytm Reconcillation Response: " + outputString);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // A transport or HTTP error is only written to the log file. The
                                // method returns without a transaction log entry.
                                outputString = "";
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Paytm Reconcillation Error: " + ex.ToString());
                                return;
                            }

                            if (outputString != "" && outputString.Trim().Length > 0)
                            {
                                dynamic jss = JsonConvert.DeserializeObject(outputString);
                                // Both the result status TXN_SUCCESS and the result code 01 are
                                // required. The comparisons go through the dynamic JSON tokens,
                                // and any other combination is logged as a failure.
                                if (jss.body.resultInfo.resultStatus == "TXN_SUCCESS" && jss.body.resultInfo.resultCode == "01")
                                {
                                    // The fields from the gateway reply are copied under fixed
                                    // keys, together with the account number from the row.
                                    var nameValueCollection = new System.Collections.Specialized.NameValueCollection();
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    nameValueCollection.Add("TXNID", Convert.ToString(jss.body.txnId));
                                    nameValueCollection.Add("ORDERID", Convert.ToString(jss.body.orderId));
                                    nameValueCollection.Add("TXNAMOUNT", Convert.ToString(jss.body.txnAmount));
                                    nameValueCollection.Add("TXNDATETIME", Convert.ToString(jss.body.txnDate));
                                    nameValueCollection.Add("sBankAccountNo", accNo);
                                    nameValueCollection.Add("STATUS", Convert.ToString(jss.body.resultInfo.resultStatus));
                                    nameValueCollection.Add("RESPMSG", Convert.ToString(jss.body.resultInfo.resultMsg));
                                    nameValueCollection.Add("BANKTXNID", Convert.ToString(jss.body.bankTxnId));

                                    string responseMessage = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                processMessage = "Invalid response received from bank " + outputString;
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }

                        }

                        //Implementation as per PayU PGI Document: https://documenter.getpostman.com/view/2244459/RztoMTLY Step 4
                        else if (bankId == "PAYU" || bankId == "UPIPAYU")
                        {
                            // Status check for PAYU and UPIPAYU using the verify_payment command.
                            // It is a form post signed with a SHA-512 hash, and the JSON reply is
                            // keyed by the reference number.
                            string strLoginkey = string.Empty;
                            string outputString = string.Empty;
                            delete = false;

                            //Get Required Hash Keys from Database
                            Database db = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);
                            // The merchant key comes from sMemberLoginId and the hash key from
                            // sATOMRequestHASHKey. With no mapping row, both stay empty and are
                            // still used to build the hash and the request.
                            DataSet dsPGBankProductMappingDetails = db.ExecuteDataSet("stp_GetBankProductMappingDetails", bankId, productId);
                            string PayuMerchantKey = string.Empty;
                            string PayuHashKey = string.Empty;
                            if (dsPGBankProductMappingDetails != null && dsPGBankProductMappingDetails.Tables[0].Rows.Count > 0)
                            {
                                PayuMerchantKey = Convert.ToString(dsPGBankProductMappingDetails.Tables[0].Rows[0]["sMemberLoginId"]);
                                PayuHashKey = Convert.ToString(dsPGBankProductMappingDetails.Tables[0].Rows[0]["sATOMRequestHASHKey"]);
                            }

                            //Create Hash String with Hash Key
                            string strHashString = PayuMerchantKey + "|" + "verify_payment" + "|" + referenceNo + "|" + PayuHashKey;
                            //Generate Hash Key 
                            string payuHash = GenericMethods.GenerateSHA512Hash(strHashString);

                            // The hash is taken over key|verify_payment|reference|hash key, and
                            // the same reference is sent as var1.
                            string strOutputString = string.Empty;
                            strOutputString = "key=" + PayuMerchantKey + "&command=verify_payment&var1=" + referenceNo + "&hash=" + payuHash;
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strOutputString);
                            string outputString2 = string.Empty;

                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Payu Reconcillation Request Url: " + url);
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Payu Reconcillation Request: " + strOutputString);

                            try
                            {
                                ServicePointManager.Expect100Continue = true;
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                ServicePointManager.DefaultConnectionLimit = 9999;
                                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
                                request.Method = "POST";
                                request.ContentType = "application/x-www-form-urlencoded";
                                request.Accept = "application/json";
                                request.ContentLength = bytes.Length;
                                request.KeepAlive = true;
                                Stream newStream = request.GetRequestStream();
                                newStream.Write(bytes, 0, bytes.Length);
                                newStream.Close();
                                BinaryReader responseReader = new BinaryReader(((HttpWebResponse)request.GetResponse()).GetResponseStream());
                                byte[] readBytes = null;
                                string readMessage = "";
                                while (true)
                                {
                                    readBytes = responseReader.ReadBytes(4096);
                                    if (readBytes.Length == 0)
                                    {
                                        break;
                                    }
                                    // outputString2 holds the reply read so far, and it is logged after
                                    // every chunk.
                                    readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                                    // Accumulated in ASCII, so non-ASCII characters in the JSON
                                    // reply come out as '?'.
                                    outputString2 = readMessage;
                                    objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Payu Reconcillation Response: " + outputString2);
                                }
                                responseReader.Close();
                            }
                            catch (System.Exception ex)
                            {
                                // A transport or HTTP error is only written to the log file, and
                                // the method returns without a transaction log entry.
                                outputString2 = "";
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "Payu Reconcillation Error: " + ex.ToString());
                                return;
                            }

                            if (outputString2 != "" && outputString2.Trim().Length > 0)
                            {
                                // Requires status "1" at the top level and an entry for this
                                // reference under transaction_details with status SUCCESS in any
                                // case. When the reference has no entry, the null check stops the
                                // evaluation before the status lookup.
                                dynamic jss2 = JsonConvert.DeserializeObject(outputString2);
                                if (Convert.ToString(jss2.status) == "1" && jss2.transaction_details[referenceNo] != null && Convert.ToString(jss2.transaction_details[referenceNo].status).ToUpper() == "SUCCESS")
                                {
                                    // TXNAMOUNT is taken from net_amount_debit and ORDERID from
                                    // mihpayid. Both come from the entry for this reference.
                                    var nameValueCollection = new System.Collections.Specialized.NameValueCollection();
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    nameValueCollection.Add("TXNID", Convert.ToString(jss2.transaction_details[referenceNo].txnid));
                                    nameValueCollection.Add("ORDERID", Convert.ToString(jss2.transaction_details[referenceNo].mihpayid));
                                    nameValueCollection.Add("TXNAMOUNT", Convert.ToString(jss2.transaction_details[referenceNo].net_amount_debit));
                                    nameValueCollection.Add("TXNDATETIME", Convert.ToString(jss2.transaction_details[referenceNo].addedon));
                                    nameValueCollection.Add("sBankAccountNo", accNo);
                                    nameValueCollection.Add("STATUS", Convert.ToString(jss2.transaction_details[referenceNo].status));
                                    nameValueCollection.Add("RESPMSG", Convert.ToString(jss2.transaction_details[referenceNo].error_Message));
                                    nameValueCollection.Add("BANKTXNID", Convert.ToString(jss2.transaction_details[referenceNo].bank_ref_num));

                                    string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage2 == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                processMessage = "Invalid response received from bank " + outputString2;
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                delete = false;
                            }
                        }
                        else if (bankId == "IOB")
                        {
                            // Status check for IOB, made through
                            // BankRequest.InvokeIOBTxnStatusService with the sub-merchant id,
                            // amount, token and URL. An empty reply returns without logging.
                            delete = false;
                            BankRequest objIOBRequest = new BankRequest();
                            objIOBRequest.AgencyId = merchantId;
                            objIOBRequest.SubMerchantId = subMerchantId;
                            objIOBRequest.Amount = nAmount;
                            objIOBRequest.IOBTokenId = iobTokenId;
                            objIOBRequest.BankURL = url;
                            string response = objIOBRequest.InvokeIOBTxnStatusService();
                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "IOB URL[POST] response - " + response);
                            if (!string.IsNullOrEmpty(response))
                            {
                                // The "msg=" prefix is always added, so strBytes[1] is the reply
                                // text up to any '=' it contains.
                                response = "msg=" + response;
                                String[] strBytes = response.Split('=');
                                var nameValueCollection = new System.Collections.Specialized.NameValueCollection();
                                nameValueCollection.Add(strBytes[0], strBytes[1]);
                                StructGen structGen = new StructGen();
                                string[] strBytesIOBResponse = strBytes[1].Split('|');
                                // The first pipe field must be SUCCESS. Any other value is logged
                                // as a failure.
                                if (strBytesIOBResponse[0] == "SUCCESS")
                                {
                                    AllBankResponse objAllBankResponse = new AllBankResponse();
                                    string password = string.Empty;
                                    string responseMessage = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, bankId, nameValueCollection);
                                    if (responseMessage == "N")
                                    {
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "Transaction Updated Successfully";
                                        UpdateBankRequestFlag(referenceNo, 'Y');
                                        delete = false;
                                        InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                    }
                                }
                                else
                                {
                                    processMessage = "Failure response received from bank";
                                    InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                    delete = false;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (bankId == "UTI")
                        {
                            // Status check for UTI. The request is checksummed with SHA-256,
                            // AES-encrypted with PG_AXIS_RECONCILATION_ENCRYPTION_KEY, and the XML
                            // reply is decrypted with the same key. An empty reply returns without
                            // logging.
                            delete = false;
                            HttpWebRequest utiRequest = null;
                            ServicePointManager.Expect100Continue = true;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                            utiRequest = (HttpWebRequest)WebRequest.Create(url);
                            utiRequest.Method = "POST";
                            utiRequest.ContentType = "application/x-www-form-urlencoded";
                            utiRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                            string strUTIPaymentData = string.Empty;
                            DateTime dtPayment = DateTime.Now;
                            if (!string.IsNullOrEmpty(dateTime))
                            {
                                dtPayment = Convert.ToDateTime(dateTime);
                            }
                            // txnDate is recomputed here, falling back to the current date when
                            // sDateTime is empty. In practice that fallback cannot be reached,
                            // because an empty value already throws at the first date parse.
                            txnDate = dtPayment.ToString("yyyy-MM-dd");
                            BankRequest objBankRequest = new BankRequest();
                            // The amount always has two decimals here, for example 150 becomes
                            // 150.00. The reference is sent as both itc and prn.
                            String UTIRequestStr = "payeeid=" + merchantId + "|itc=" + referenceNo + "|prn=" + referenceNo + "|date=" + txnDate + "|amt=" + nAmount.ToString("0.00");
                            string strChecksum = objBankRequest.GetSHA256Hash(UTIRequestStr);

                            UTIRequestStr = UTIRequestStr + "|chksum=" + strChecksum;
                            // The checksum is appended as chksum and the whole string is
                            // encrypted. The encrypted text is escaped with Uri.EscapeDataString
                            // before it goes into the encdata form field. payeeid is sent again
                            // unencrypted.
                            UTIRequestStr = objBankRequest.AESEncodeDecode(UTIRequestStr, 'E', PGConfigManager.PG_AXIS_RECONCILATION_ENCRYPTION_KEY);
                            UTIRequestStr = "encdata=" + Uri.EscapeDataString(UTIRequestStr) + "&payeeid=" + merchantId;

                            objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "AXIS URL[POST] - " + url + "?" + UTIRequestStr);
                            byte[] strPostCBIBytesUTI = Encoding.UTF8.GetBytes(UTIRequestStr.ToString());
                            utiRequest.ContentLength = (long)strPostCBIBytesUTI.Length;
                            utiRequest.AllowAutoRedirect = true;
                            Stream newStream = utiRequest.GetRequestStream();
                            newStream.Write(strPostCBIBytesUTI, 0, strPostCBIBytesUTI.Length);
                            newStream.Close();

                            HttpWebResponse utiResponse = (HttpWebResponse)utiRequest.GetResponse();
                            BinaryReader utiResponseReader = new BinaryReader(utiResponse.GetResponseStream());
                            byte[] readBytes = null;
                            string readMessage = "";
                            while (true)
                            {
                                readBytes = utiResponseReader.ReadBytes(4096);
                                if (readBytes.Length == 0)
                                {
                                    break;
                                }
                                readMessage += System.Text.Encoding.ASCII.GetString(readBytes);
                            }
                            utiResponseReader.Close();
                            if (readMessage.Trim().Length > 0)
                            {
                                NameValueCollection nameValueCollection = new NameValueCollection();
                                objLogWriter.WriteLog("frmPGReconcilation.cs", "ProcessTransaction", "AXIS URL[POST] response - " + readMessage);
                                // The encrypted reply is logged first and then decrypted. The XML
                                // that is parsed is never written to the log.
                                readMessage = objBankRequest.AESEncodeDecode(readMessage, 'D', PGConfigManager.PG_AXIS_RECONCILATION_ENCRYPTION_KEY);
                                string ITC = string.Empty;
                                string PRN = string.Empty;
                                string BID = string.Empty;
                                string CRN = "INR";
                                string pmtDate = string.Empty;
                                string AMT = string.Empty;

                                string xmlString = readMessage.Trim();
                                string paymentStatus = string.Empty;

                                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                xmlDocument.LoadXml(xmlString);
                                // Each DataSet element is read through the named children of its
                                // first child node. A missing element throws a
                                // NullReferenceException at InnerXml, which reaches the outer
                                // catch.
                                XmlNodeList writerNodeList = xmlDocument.GetElementsByTagName("DataSet");
                                foreach (XmlNode childrenNode in writerNodeList)
                                {
                                    paymentStatus = childrenNode.ChildNodes[0]["PaymentStatus"].InnerXml;
                                    // S is paid, F is failed and P is in process. Anything else is
                                    // logged as System Unavailable, and only S is forwarded.
                                    if (paymentStatus == "S")
                                    {
                                        ITC = childrenNode.ChildNodes[0]["ITC"].InnerXml;
                                        PRN = childrenNode.ChildNodes[0]["PRN"].InnerXml;
                                        BID = childrenNode.ChildNodes[0]["BID"].InnerXml;
                                        CRN = "INR";
                                        pmtDate = childrenNode.ChildNodes[0]["PaymentDate"].InnerXml;
                                        AMT = childrenNode.ChildNodes[0]["Amount"].InnerXml;
                                        NameValueCollection nameValueCollection_UTI = new NameValueCollection();
                                        nameValueCollection_UTI.Add("BID", BID);
                                        nameValueCollection_UTI.Add("PAID", "Y");
                                        nameValueCollection_UTI.Add("PRN", PRN);
                                        nameValueCollection_UTI.Add("AMT", AMT);
                                        nameValueCollection_UTI.Add("CRN", CRN);
                                        nameValueCollection_UTI.Add("ITC", ITC);
                                        AllBankResponse objAllBankResponse = new AllBankResponse();
                                        // The bank code is passed as the literal "UTI", which is
                                        // the same as bankId in this branch. PAID is fixed at Y
                                        // and CRN at INR.
                                        string responseMessage2 = objAllBankResponse.ProcessAllBankResponse(custId, productType, managerId, merchantId, "UTI", nameValueCollection_UTI);
                                        if (responseMessage2 == "N")
                                        {
                                            delete = false;
                                        }
                                        else
                                        {
                                            processMessage = "Transaction Updated Successfully";
                                            UpdateBankRequestFlag(referenceNo, 'Y');
                                            delete = false;
                                            InsertTransactionLog(custId, referenceNo, Convert.ToDouble(amount), currency, bankId, productType, managerId, merchantId, processMessage, "S", transType);
                                        }
                                    }
                                    else if (paymentStatus == "F")
                                    {
                                        processMessage = "Failure response received from bank";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                    else if (paymentStatus == "P")
                                    {
                                        processMessage = "Transaction Inprocess";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                    else
                                    {
                                        processMessage = "System Unavailable";
                                        InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, processMessage, "F", transType);
                                        delete = false;
                                    }
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    // Reached with delete still true only by paths that no bank branch cleared,
                    // such as a bank id with no branch above. The row is then treated as paid and
                    // posted onward.
                    if (delete)
                    {
                        // Check OdinDB Version for UPD Product
                        string odinConn = GetOdinConnection(managerId);
                        // The manager connection and its version are looked up by manager id. Both
                        // are used below for posting and for the product name.
                        odinVer = GetManagerVersion(odinConn);

                        //Insert Successful UPD Response into PaymentGateway."BankResponse"
                        InsertBankResponse("EPI", referenceNo, custId, string.Empty, currency, nAmount, dateTime, bankId, accNo, groupId);

                        // The Odin-user check decides how SendToManager and
                        // AddFundAllocationRequest deliver the amount.
                        bool isOdinUser = IsOdinUser(custId, groupId);
                        // Products 7 and 8 are credited through a fund allocation request. Every
                        // other product is sent to the manager through the write queue at
                        // PGWriteQueuePath.
                        if (productId != "7" && productId != "8")
                        {
                            // transType is passed in two argument positions. The success log is
                            // written only when SendToManager returns true, and a false result
                            // leaves no log entry.
                            if (SendToManager(isOdinUser, bankId, custId, groupId, referenceNo, amount, managerId, odinVer, transType, PGWriteQueuePath, odinConn, transType))
                            {
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, "Transaction Updated successfully", "S", transType);
                            }

                        }
                        else
                        {
                            UpdateBankRequestFlag(referenceNo, 'Y');
                            int productId_ = Convert.ToInt32(productId);
                            // The amount is converted to paise and rounded. For example, 1234.56
                            // becomes 123456. The request flag is set before the allocation
                            // request is sent.
                            double amountPaise = Math.Round(nAmount * 100);
                            AddFundAllocationRequest(odinConn, isOdinUser, productId_, custId, groupId, amountPaise, referenceNo);
                        }

                        // Send email and SMS notification
                        string bankName = PGCommonMethods.GetBankName(bankId);
                        // The product name depends on the manager version read above. The
                        // transaction time is reformatted from sDateTime for the message.
                        string productName = PGCommonMethods.GetProductName(productId, odinVer);
                        string txnDateTime = Convert.ToDateTime(dateTime).ToString("dd/MM/yyyy hh:mm:ss tt");
                        // The fund-transfer notification is sent with channel "Online" and the
                        // row's own amount, account and reference.
                        eBuzzBL.Message.SendFundTransfer(custId, groupId, productName, Convert.ToString(nAmount), txnDateTime, bankName, accNo, referenceNo, "Online");
                    }
                }
                else if (status.ToUpper() == "INCOMPLETE")
                {
                    // INCOMPLETE rows skip the bank query entirely. Hold and FT rows are posted
                    // directly. Release rows do nothing beyond the manager lookup. No bank
                    // response is inserted and no notification is sent.
                    string odinConn = GetOdinConnection(managerId);
                    odinVer = GetManagerVersion(odinConn);
                    if (transType == "H" || transType == "FT")
                    {
                        bool isOdinUser = IsOdinUser(custId, groupId);
                        if (productId != "7" && productId != "8")
                        {
                            if (SendToManager(isOdinUser, bankId, custId, groupId, referenceNo, amount, managerId, odinVer, transType, PGWriteQueuePath, odinConn, transType))
                            {
                                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, "Transaction Updated successfully", "S", transType);
                            }
                        }
                        else
                        {
                            UpdateBankRequestFlag(referenceNo, 'Y');
                            int prodId = 0;
                            prodId = Convert.ToInt32(productId);
                            double amountPaise = Math.Round(nAmount * 100);
                            AddFundAllocationRequest(odinConn, isOdinUser, prodId, custId, groupId, amountPaise, referenceNo);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The row is taken out of the processed count, so the label shows only rows that
                // finished without an exception.
                nProcessCount--;
                // transType holds the mapped code only if the failure happened after the mapping
                // step. An earlier failure logs the raw column value or an empty string.
                InsertTransactionLog(custId, referenceNo, nAmount, currency, bankId, productType, managerId, merchantId, ex.Message, "F", transType);
                objLogWriter.WriteLog("frmPGReconciliation.cs", "ProcessTransaction", ex.ToString());
            }
            // Runs after both a normal finish and a caught exception. The early return statements
            // in the bank branches skip it.
            lblProcessTranCount.Text = Convert.ToString(nProcessCount);
        }
    }


}
