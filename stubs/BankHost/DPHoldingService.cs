// Stand-in for the banks' web services for local runs and tests: HDFC's DP (depository) host.
//
// GET /hdfcdp/AddHolding?sRequestParm=<xml>      hold request   (MSGTP HARQ, in <FCRTXN><DPIFTXN>...)
// GET /hdfcdp/ReleaseHolding?sRequestParm=<xml>  release request (MSGTP HRRQ, <DPIFTXN>...)
// (frmDPUpdateTransaction.ProcessBankRequest; the XML is built by clsDPSendRequest.FormQueryString
// "8" and sent without URL-encoding; the path's base is the DP's sDPBankURL.)
//
// Request: TXNHDR (MSGVER, MSGTP, RELID, SYSID, EXGCD, SENDTM, TXNREFNO, DUPFLG, CREFNO,
// HOLDCUSTID for a hold) and one TXNDTL per ISIN (CLIKEY, ISIN, IREQQTY, ALLPHOLD for a hold).
//
// Reply: a bare <DPIFTXN> document (the caller cuts everything before <DPIFTXN> and parses the
// rest, so nothing may follow </DPIFTXN>). TXNHDR echoes the request's header with MSGTP HARP or
// HRRP, TXNREFNO and EXGCD as sent (AllDPResponse finds the transaction by that reference) and
// CREFNO the DP's reference. Each TXNDTL echoes CLIKEY, ISIN, IREQQTY and adds IRESPQTY (the
// quantity held or released: all of it, or 0 when refused), RESPCD ("0000" = done) and RESPDESC.
// frmDPUpdateTransaction.CheckHoldingViewResponse accepts the reply when the last RESPCD is
// "0000"; clsDPResponse.FormResponse and AllDPResponse then read the header and the details, and
// split CLIKEY into the DP id (first 8 characters) and the client id (the rest).
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace BankHost
{
	public static class DPHoldingService
	{
		public const string Done = "0000", Malformed = "0001", WrongMessageType = "0002", MissingReference = "0003",
			InvalidClientKey = "0004", InvalidIsin = "0005", InvalidQuantity = "0006";

		public static Reply AddHolding(IncomingRequest request) => Handle(request, "HARQ", "HARP");

		public static Reply ReleaseHolding(IncomingRequest request) => Handle(request, "HRRQ", "HRRP");

		static Reply Handle(IncomingRequest request, string requestType, string replyType)
		{
			XElement dpif;
			try
			{
				XElement root = XElement.Parse(request.Query["sRequestParm"] ?? "");
				dpif = root.Name == "DPIFTXN" ? root : root.Element("DPIFTXN");
			}
			catch (XmlException)
			{
				dpif = null;
			}
			if (dpif == null)
				return Refusal(replyType, Malformed, "Malformed request: sRequestParm holds no DPIFTXN document");

			XElement header = dpif.Element("TXNHDR") ?? new XElement("TXNHDR");
			string messageType = Value(header, "MSGTP");
			string txnRefNo = Value(header, "TXNREFNO");
			var answer = new XElement("TXNHDR");
			foreach (XElement field in header.Elements())
				answer.Add(new XElement(field.Name, field.Value.Trim()));
			FcrService.Ensure(answer, "MSGTP").Value = replyType;
			FcrService.Ensure(answer, "EXGCD");
			FcrService.Ensure(answer, "TXNREFNO");
			// The DP's reference: one per request reference, so a repeated request gets it again.
			FcrService.Ensure(answer, "CREFNO").Value = txnRefNo == "" ? "" : "HDFCDP" + txnRefNo;

			var details = new List<XElement>();
			foreach (XElement detail in dpif.Elements("TXNDTL"))
			{
				string clientKey = Value(detail, "CLIKEY"), isin = Value(detail, "ISIN"), quantity = Value(detail, "IREQQTY");
				var (code, text) = messageType != requestType ? (WrongMessageType, $"MSGTP '{messageType}' is not served here; expected {requestType}")
					: txnRefNo == "" ? (MissingReference, "TXNREFNO is missing")
					: Check(clientKey, isin, quantity);
				details.Add(new XElement("TXNDTL",
					new XElement("CLIKEY", clientKey), new XElement("ISIN", isin), new XElement("IREQQTY", quantity),
					new XElement("IRESPQTY", code == Done ? quantity : "0"),
					new XElement("RESPCD", code), new XElement("RESPDESC", text)));
			}
			if (details.Count == 0)
				return Refusal(replyType, Malformed, "Malformed request: no TXNDTL");
			return Reply.Xml(new XElement("DPIFTXN", answer, details).ToString(SaveOptions.DisableFormatting));
		}

		static (string, string) Check(string clientKey, string isin, string quantity)
		{
			// NSDL: the DP id ("IN" and 6 digits) followed by the client's 8-digit account.
			if (!Regex.IsMatch(clientKey, "^IN[0-9]{6}[0-9]{8}$"))
				return (InvalidClientKey, $"CLIKEY '{clientKey}' is not a DP id followed by an 8-digit client account");
			if (!Regex.IsMatch(isin, "^[A-Z]{2}[A-Z0-9]{9}[0-9]$"))
				return (InvalidIsin, $"ISIN '{isin}' is not valid");
			if (!int.TryParse(quantity, NumberStyles.None, CultureInfo.InvariantCulture, out int value) || value <= 0)
				return (InvalidQuantity, $"IREQQTY '{quantity}' is not a positive whole number");
			return (Done, "SUCCESS");
		}

		static Reply Refusal(string replyType, string code, string text) =>
			Reply.Xml(new XElement("DPIFTXN",
				new XElement("TXNHDR", new XElement("MSGTP", replyType), new XElement("TXNREFNO", "")),
				new XElement("TXNDTL", new XElement("CLIKEY", ""), new XElement("ISIN", ""), new XElement("IREQQTY", "0"),
					new XElement("IRESPQTY", "0"), new XElement("RESPCD", code), new XElement("RESPDESC", text)))
				.ToString(SaveOptions.DisableFormatting));

		static string Value(XElement parent, string name) => ((string)parent.Element(name) ?? "").Trim();
	}
}
