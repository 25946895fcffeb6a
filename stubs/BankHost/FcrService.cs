// Stand-in for the banks' web services for local runs and tests: the HDFC S2S "FCR" host.
//
// POST /fcr. The body is an FCRTXN document, sent either as the raw text "XML=<FCRTXN>..." (no
// Content-Type, not URL-encoded: S2S > Release Transfer, frmReleaseTransfer) or as raw XML
// (Content-Type application/xml: XMLGenerator.CreateHTTPRequest, HDFCS2S in reconciliation).
// A URL-encoded "XML=%3CFCRTXN..." form field is accepted too.
//
//   TRANSACTIONID 7005  fund transfer   TXNINFO/XFERTXN: FROMACCTNO, TOACCTNO, <XFER AMOUNT=.. CURRENCY=../>
//   TRANSACTIONID 7017  hold            TXNINFO/HOLDTXN: HOLDACCTNO, <HOLD AMOUNT=.. CURRENCY=../>
//   TRANSACTIONID 7003  hold release    TXNINFO/HOLDTXN: HOLDACCTNO, <HOLD AMOUNT=.. CURRENCY=../>
//
// The reply is the request document itself (KEYINFO, TXNINFO, accounts and amount as sent) with
// RESPONSEINFO filled in: REFNO, RESPCODE, RESPMSG. Both readers search the text for the first
// <TAG>...</TAG>: frmReleaseTransfer.GetAtrribute reads REFNO, RESPCODE, RESPMSG ("0" = success);
// BankResponse.FromXML also reads AGENCYID, TXNREFNO, HOLDACCTNO, TRANSACTIONID and int.Parses
// RESPCODE, and throws when a tag is missing, so a refusal still carries every one of those tags.
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace BankHost
{
	public static class FcrService
	{
		public const int Success = 0, Malformed = 1, UnknownTransaction = 2, MissingReference = 3,
			MissingAccount = 4, InvalidAmount = 5;

		// TRANSACTIONID -> the TXNINFO child it carries, the element holding AMOUNT, the account tags.
		static readonly Dictionary<string, (string Txn, string Item, string[] Accounts)> Kinds = new()
		{
			["7005"] = ("XFERTXN", "XFER", new[] { "FROMACCTNO", "TOACCTNO" }),
			["7017"] = ("HOLDTXN", "HOLD", new[] { "HOLDACCTNO" }),
			["7003"] = ("HOLDTXN", "HOLD", new[] { "HOLDACCTNO" }),
		};

		public static Reply Handle(IncomingRequest request)
		{
			XElement fcr;
			try
			{
				fcr = XElement.Parse(XmlOf(request.Body));
			}
			catch (XmlException ex)
			{
				return Answer(new XElement("FCRTXN"), "", Malformed, "Malformed request: " + ex.Message);
			}
			if (fcr.Name != "FCRTXN")
				return Answer(new XElement("FCRTXN"), "", Malformed, "Malformed request: the root element is not FCRTXN");

			string transactionId = Value(fcr, "KEYINFO", "TRANSACTIONID");
			string txnRefNo = Value(fcr, "KEYINFO", "TXNREFNO");
			var (code, message) = Check(fcr, transactionId, txnRefNo);
			// The bank's reference: unique per transaction type and the caller's TXNREFNO, so a
			// repeated request (FLGREPEAT Y) gets the same reference back.
			string refNo = code == Success ? "FCR" + transactionId + txnRefNo : "";
			return Answer(fcr, refNo, code, message);
		}

		static (int, string) Check(XElement fcr, string transactionId, string txnRefNo)
		{
			if (!Kinds.TryGetValue(transactionId, out var kind))
				return (UnknownTransaction, $"TRANSACTIONID '{transactionId}' is not supported");
			if (txnRefNo == "")
				return (MissingReference, "TXNREFNO is missing");
			XElement txn = fcr.Element("TXNINFO")?.Element(kind.Txn);
			if (txn == null)
				return (Malformed, $"TXNINFO/{kind.Txn} is missing for TRANSACTIONID {transactionId}");
			foreach (string account in kind.Accounts)
				if (((string)txn.Element(account) ?? "").Trim() == "")
					return (MissingAccount, $"{account} is missing");
			string amount = (string)txn.Element(kind.Item)?.Attribute("AMOUNT") ?? "";
			// The senders print a double in their current culture, so "," may be the decimal mark.
			if (!double.TryParse(amount.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
				|| !double.IsFinite(value) || value <= 0)
				return (InvalidAmount, $"AMOUNT '{amount}' is not a positive amount");
			return (Success, "SUCCESS");
		}

		static Reply Answer(XElement fcr, string refNo, int code, string message)
		{
			// Tags BankResponse.FromXML reads; added empty when the request lacks them.
			XElement key = Ensure(fcr, "KEYINFO");
			foreach (string tag in new[] { "TRANSACTIONID", "AGENCYID", "TXNREFNO" })
				Ensure(key, tag);
			XElement txnInfo = Ensure(fcr, "TXNINFO");
			if (txnInfo.Element("XFERTXN") == null)
				Ensure(Ensure(txnInfo, "HOLDTXN"), "HOLDACCTNO");

			XElement response = Ensure(fcr, "RESPONSEINFO");
			Ensure(response, "REFNO").Value = refNo;
			Ensure(response, "RESPCODE").Value = code.ToString(CultureInfo.InvariantCulture);
			Ensure(response, "RESPMSG").Value = message;
			return Reply.Xml(fcr.ToString(SaveOptions.DisableFormatting));
		}

		/// <summary>The XML text of the body: strips the "XML=" form field name and URL-decodes if needed.</summary>
		static string XmlOf(string body)
		{
			string text = body.Trim();
			if (text.StartsWith("XML=", System.StringComparison.OrdinalIgnoreCase))
				text = text.Substring(4);
			return text.StartsWith("<") ? text : WebUtility.UrlDecode(text);
		}

		static string Value(XElement fcr, string parent, string name) =>
			((string)fcr.Element(parent)?.Element(name) ?? "").Trim();

		/// <summary>The child element of that name, added empty when the request lacks it.</summary>
		internal static XElement Ensure(XElement parent, string name)
		{
			XElement element = parent.Element(name);
			if (element == null)
				parent.Add(element = new XElement(name, ""));
			return element;
		}
	}
}
