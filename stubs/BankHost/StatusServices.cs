// Stand-in for the banks' web services for local runs and tests: the transaction status
// ("verify") services of the banks that take form fields and answer in plain text or XML, as
// PG Reconciliation (frmPGReconcilation.ProcessTransaction) asks and reads them. Each answer is
// computed from the request by the rule in BankLedger.cs.
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace BankHost
{
	/// <summary>ICICI: POST (or GET) PRN, ITC, AMT, CRN, Pmt_Date; answers &lt;VerifyOutput STATUS="SUCCESS|FAILED|INPROCESS" .../&gt;.</summary>
	public static class IciciVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string prn = f["PRN"] ?? "";
			Standing standing = BankLedger.Of(prn);
			string status = BankLedger.Pick(standing, "SUCCESS", "INPROCESS", "FAILED");
			return Reply.Xml(new XElement("VerifyOutput", new XAttribute("STATUS", status), new XAttribute("ITC", f["ITC"] ?? ""),
				new XAttribute("PRN", prn), new XAttribute("BID", BankLedger.BankRef("ICI", prn, standing)),
				new XAttribute("CURRENCY", f["CRN"] ?? ""), new XAttribute("PMTDATE", f["Pmt_Date"] ?? ""), new XAttribute("AMT", f["AMT"] ?? "")).ToString());
		}
	}

	/// <summary>ATOM (ATOMPG, ATOMPGDC, UPIATOM): merchantid, merchanttxnid, amt, tdate; answers &lt;VerifyOutput VERIFIED="SUCCESS|PENDING|NODATA" .../&gt;.</summary>
	public static class AtomVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string txnId = f["merchanttxnid"] ?? "";
			Standing standing = BankLedger.Of(txnId);
			string verified = BankLedger.Pick(standing, "SUCCESS", "PENDING", "NODATA");
			return Reply.Xml(new XElement("VerifyOutput", new XAttribute("MerchantID", f["merchantid"] ?? ""), new XAttribute("MerchantTxnID", txnId),
				new XAttribute("AMT", f["amt"] ?? ""), new XAttribute("VERIFIED", verified), new XAttribute("BID", BankLedger.BankRef("ATOM", txnId, standing))).ToString());
		}
	}

	/// <summary>
	/// Citibank: "MalltoCiti=0120|RU|1|checksum|time|merchant|ref|trace|amount|", the checksum being
	/// HMAC-SHA256 (the CHECKSUMLib stand-in) of the message without it. Answers
	/// "CititoMall=0130|trace|1|merchant|ref|amount|Y:|bank ref" (P: in process), or 0140 for a bad
	/// checksum or an unknown reference.
	/// </summary>
	public static class CitiVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			string body = request.Body ?? "";
			string[] p = (body.StartsWith("MalltoCiti=") ? body.Substring(11) : body).Split('|');
			if (p.Length < 9)
				return Reply.Text(200, "CititoMall=0140|||||||Malformed request");
			string unsigned = string.Join("|", p[0], p[1], p[2], p[4], p[5], p[6], p[7], p[8]) + "|";
			Standing standing = BankLedger.Of(p[6]);
			if (p[3] != Hmac(BankLedger.CitiKey, unsigned) || standing == Standing.Unknown)
				return Reply.Text(200, $"CititoMall=0140|{p[7]}|1|{p[5]}|{p[6]}|{p[8]}|N:|" + (standing == Standing.Unknown ? "Transaction not found" : "Checksum mismatch"));
			return Reply.Text(200, $"CititoMall=0130|{p[7]}|1|{p[5]}|{p[6]}|{p[8]}|{(standing == Standing.Paid ? "Y:" : "P:")}|CITI{p[6]}");
		}

		static string Hmac(string key, string data)
		{
			using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
				return System.Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(data))).ToLowerInvariant();
		}
	}

	/// <summary>YES Bank: fldMerchRefNbr, fldTxnAmt, ...; answers the "&amp;"-joined fields with BankRefNo, Message and flgSuccess S/P/F.</summary>
	public static class YesVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string reference = f["fldMerchRefNbr"] ?? "";
			Standing standing = BankLedger.Of(reference);
			return Reply.Text(200, $"fldMerchCode={f["fldMerchCode"]}&fldClientCode={f["fldClientCode"]}&fldClientAcctNo={f["fldClientAcctNo"]}" +
				$"&fldMerchRefNbr={reference}&fldDatTimeTxn={f["fldDatTimeTxn"]}&fldTxnAmt={f["fldTxnAmt"]}&fldTxnScAmt=0" +
				BankLedger.Pick(standing, $"&BankRefNo=YES{reference}&Message=Transaction Successful&flgSuccess=S",
					"&BankRefNo=0&Message=Transaction in process&flgSuccess=P", "&BankRefNo=0&Message=Transaction not found&flgSuccess=F"));
		}
	}

	/// <summary>Tamilnad Mercantile Bank: PRN, AMT, ITC; answers "STATUS=Y|P|N&amp;BID=..&amp;PRN=..&amp;AMT=..".</summary>
	public static class TmbVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string prn = f["PRN"] ?? "";
			Standing standing = BankLedger.Of(prn);
			return Reply.Text(200, $"STATUS={BankLedger.Pick(standing, "Y", "P", "N")}&BID={BankLedger.BankRef("TMB", prn, standing)}&PRN={prn}&AMT={f["AMT"]}");
		}
	}

	/// <summary>Federal Bank: PID, PRN ("ref.account"), ITC, AMT; answers positionally "PRN|ITC|BID|AMT|STATUS" (S, P or F).</summary>
	public static class FederalVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string prn = f["PRN"] ?? "";
			string reference = prn.Contains('.') ? prn.Substring(0, prn.IndexOf('.')) : prn;
			Standing standing = BankLedger.Of(reference);
			return Reply.Text(200, $"{prn}|{f["ITC"]}|{BankLedger.BankRef("FED", reference, standing)}|{f["AMT"]}|{BankLedger.Pick(standing, "S", "P", "F")}");
		}
	}

	/// <summary>
	/// PNB Direct: PRN, ITC, AMT and BID, the bank reference given when the client paid; answers
	/// "PRN=..|ITC=..|BID=..|AMT=..|TXN_STATUS=SUCCESS|PENDING|FAILED". Without a BID the bank cannot
	/// find the payment and answers FAILED.
	/// </summary>
	public static class PnbDirectVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string prn = f["PRN"] ?? "", bid = f["BID"] ?? "";
			Standing standing = bid == "" ? Standing.Unknown : BankLedger.Of(prn);
			return Reply.Text(200, $"PRN={prn}|ITC={f["ITC"]}|BID={bid}|AMT={f["AMT"]}|TXN_STATUS={BankLedger.Pick(standing, "SUCCESS", "PENDING", "FAILED")}|" +
				(bid == "" ? "TXN_MSG=BID is required|" : ""));
		}
	}
}
