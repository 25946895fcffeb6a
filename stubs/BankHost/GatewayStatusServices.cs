// Stand-in for the payment gateways' web services for local runs and tests: the JSON status APIs
// of Paytm, PayU and Razorpay and the TechProcess (TPSL) SOAP reconciliation service, as PG
// Reconciliation calls them (Razorpay through the Razorpay SDK stand-in in stubs/ThirdParty, TPSL
// through the WCF proxy). Each answer is computed from the request by the rule in BankLedger.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace BankHost
{
	/// <summary>
	/// Paytm transaction status: JSON {"body": {"mid", "orderId"}, "head": {"signature"}}, the
	/// signature made with the merchant key over the exact body text (the Paytm checksum stand-in).
	/// Answers {"head", "body": {"resultInfo": {resultStatus TXN_SUCCESS|PENDING|TXN_FAILURE, resultCode, resultMsg},
	/// txnId, bankTxnId, orderId, txnAmount, txnDate, mid}}; a wrong signature is answered TXN_FAILURE.
	/// </summary>
	public static class PaytmStatusService
	{
		public static Reply Handle(IncomingRequest request)
		{
			string mid, orderId;
			bool valid;
			try
			{
				using (JsonDocument json = JsonDocument.Parse(request.Body ?? ""))
				{
					JsonElement body = json.RootElement.GetProperty("body");
					mid = body.GetProperty("mid").GetString();
					orderId = body.GetProperty("orderId").GetString();
					valid = Verify(body.GetRawText(), json.RootElement.GetProperty("head").GetProperty("signature").GetString());
				}
			}
			catch (Exception ex) when (ex is JsonException || ex is KeyNotFoundException || ex is InvalidOperationException)
			{
				return Reply.Text(400, "The request could not be read");
			}
			Standing standing = valid ? BankLedger.Of(orderId) : Standing.Unknown;
			var result = BankLedger.Pick(standing, new { resultStatus = "TXN_SUCCESS", resultCode = "01", resultMsg = "Txn Success" },
				new { resultStatus = "PENDING", resultCode = "402", resultMsg = "Looks like the payment is not complete." },
				new { resultStatus = "TXN_FAILURE", resultCode = valid ? "334" : "2005", resultMsg = valid ? "Invalid Order Id." : "Checksum provided is invalid" });
			return Reply.Json(200, JsonSerializer.Serialize(new
			{
				head = new { responseTimestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(), version = "v1" },
				body = new { resultInfo = result, txnId = BankLedger.BankRef("PTM", orderId, standing), bankTxnId = BankLedger.BankRef("BANK", orderId, standing),
					orderId, txnAmount = "0.00", txnType = "SALE", txnDate = BankLedger.Today, mid },
			}));
		}

		/// <summary>The signature is Base64 AES-CBC (IV "@@@@&amp;&amp;&amp;&amp;####$$$$") of the SHA-256 hex of body|salt followed by the 4-character salt.</summary>
		static bool Verify(string body, string signature)
		{
			try
			{
				using (Aes aes = Aes.Create())
				{
					aes.Key = Encoding.UTF8.GetBytes(BankLedger.PaytmKey);
					string plain = Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(signature), Encoding.ASCII.GetBytes("@@@@&&&&####$$$$"), PaddingMode.PKCS7));
					string salt = plain.Substring(64);
					return plain.Substring(0, 64) == Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(body + "|" + salt))).ToLowerInvariant();
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// PayU verify_payment: form key, command, var1 (the reference), hash = SHA-512 hex of
	/// key|command|var1|salt. Answers {"status": 1, "msg", "transaction_details": {ref: {mihpayid, txnid,
	/// status success|pending|failure, net_amount_debit, addedon, error_Message, bank_ref_num, ...}}}, or
	/// status 0 with "Not Found" for a reference it does not know or a wrong hash.
	/// </summary>
	public static class PayuVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			string reference = f["var1"] ?? "";
			string hash = Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes($"{f["key"]}|{f["command"]}|{reference}|{BankLedger.PayuSalt}"))).ToLowerInvariant();
			bool valid = f["key"] == BankLedger.PayuKey && f["command"] == "verify_payment" && f["hash"] == hash;
			Standing standing = valid ? BankLedger.Of(reference) : Standing.Unknown;
			object detail = standing == Standing.Unknown
				? new Dictionary<string, string> { ["mihpayid"] = "Not Found", ["status"] = "Not Found" }
				: new Dictionary<string, string>
				{
					["mihpayid"] = "PAYU" + reference, ["request_id"] = "", ["bank_ref_num"] = "BANK" + reference, ["amt"] = "0.00", ["transaction_amount"] = "0.00",
					["txnid"] = reference, ["additional_charges"] = "0.00", ["productinfo"] = "Funds", ["firstname"] = "", ["bankcode"] = "NB", ["udf1"] = "",
					["status"] = standing == Standing.Paid ? "success" : "pending", ["unmappedstatus"] = standing == Standing.Paid ? "captured" : "initiated",
					["error_Message"] = standing == Standing.Paid ? "No Error" : "Transaction in process", ["net_amount_debit"] = "0.00", ["addedon"] = BankLedger.Today,
					["mode"] = "NB", ["PG_TYPE"] = "NB-PG",
				};
			return Reply.Json(200, JsonSerializer.Serialize(new Dictionary<string, object>
			{
				["status"] = standing == Standing.Unknown ? 0 : 1,
				["msg"] = standing == Standing.Unknown ? "0 out of 1 Transactions Fetched Successfully" : "1 out of 1 Transactions Fetched Successfully",
				["transaction_details"] = new Dictionary<string, object> { [reference] = detail },
			}));
		}
	}

	/// <summary>
	/// Razorpay orders API (GET orders/{id}, orders/{id}/payments, HTTP basic authentication). The
	/// order ids the gateway was told of are "order_" + the merchant's reference: a paid one answers
	/// status "paid" with a captured payment, a pending one "attempted" with no payment; any other id
	/// is answered 400 "The id provided does not exist".
	/// </summary>
	public static class RazorpayService
	{
		public static Reply Handle(IncomingRequest request)
		{
			if (string.IsNullOrEmpty(request.Headers["Authorization"]) || !request.Headers["Authorization"].StartsWith("Basic "))
				return Error(401, "The api key provided is invalid");
			string[] path = request.Path.TrimEnd('/').Split('/');   // "", "razorpay", "orders", id[, "payments"]
			string id = path.Length > 3 ? Uri.UnescapeDataString(path[3]) : "";
			string reference = id.StartsWith("order_") ? id.Substring(6) : "";
			Standing standing = BankLedger.Of(reference);
			if (standing == Standing.Unknown)
				return Error(400, "The id provided does not exist");
			long created = DateTimeOffset.Now.ToUnixTimeSeconds();
			object body;
			if (path.Length > 4 && path[4] == "payments")
				body = new
				{
					entity = "collection", count = standing == Standing.Paid ? 1 : 0,
					items = standing == Standing.Paid ? new object[] { new { id = "pay_" + reference, entity = "payment", currency = "INR", status = "captured", order_id = id, method = "upi", captured = true, created_at = created } } : new object[0],
				};
			else
				body = new { id, entity = "order", currency = "INR", receipt = reference, status = standing == Standing.Paid ? "paid" : "attempted", attempts = 1, created_at = created };
			return Reply.Json(200, JsonSerializer.Serialize(body));
		}

		static Reply Error(int status, string description) =>
			Reply.Json(status, JsonSerializer.Serialize(new { error = new { code = "BAD_REQUEST_ERROR", description } }));
	}

	/// <summary>
	/// TechProcess (TPSL) ReconGlobal SOAP 1.1 service, operation validateMerchantDetails (namespace
	/// http://www.tpslutil.recon.com; userid, password, mrctCode, mrctTxnId, txnDate, tpslTxnId,
	/// tranStatus). Answers validateMerchantDetailsReturn, a text holding
	/// &lt;MRCTTXNID&gt;&lt;BANKTXNID&gt;&lt;MRCTCODE&gt;&lt;TXNSTATUS&gt;Y|P|N&lt;/TXNSTATUS&gt;, or &lt;ERROR&gt; for a wrong login.
	/// </summary>
	public static class TpslReconService
	{
		public const string UserId = "TPSLUSER", Password = "tpsl-local-pass";
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tpsl = "http://www.tpslutil.recon.com";

		public static Reply Handle(IncomingRequest request)
		{
			Dictionary<string, string> f = new Dictionary<string, string>();
			try
			{
				foreach (XElement element in XElement.Parse(request.Body ?? "").Descendants())
					if (!element.HasElements)
						f[element.Name.LocalName] = element.Value;
			}
			catch (System.Xml.XmlException)
			{
				return Reply.Text(400, "The request is not XML");
			}
			string V(string name) => f.TryGetValue(name, out string value) ? value : "";
			string answer;
			if (V("userid") != UserId || V("password") != Password)
				answer = "<ERROR>Invalid user id or password</ERROR>";
			else
			{
				Standing standing = BankLedger.Of(V("mrctTxnId"));
				answer = $"<MRCTTXNID>{V("mrctTxnId")}</MRCTTXNID><BANKTXNID>{BankLedger.BankRef("TPSL", V("mrctTxnId"), standing)}</BANKTXNID>" +
					$"<MRCTCODE>{V("mrctCode")}</MRCTCODE><TXNSTATUS>{BankLedger.Pick(standing, "Y", "P", "N")}</TXNSTATUS>";
			}
			XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
				new XElement(Soap + "Body", new XElement(Tpsl + "validateMerchantDetailsResponse", new XElement(Tpsl + "validateMerchantDetailsReturn", answer))));
			return new Reply { ContentType = "text/xml; charset=utf-8", Body = envelope.ToString(SaveOptions.DisableFormatting) };
		}
	}
}
