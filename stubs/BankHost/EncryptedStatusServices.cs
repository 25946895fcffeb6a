// Stand-in for the banks' web services for local runs and tests: the transaction status services
// whose requests and answers are encrypted with a key the bank shares with the merchant (see
// BankLedger.cs), as PG Reconciliation sends and reads them. Each decrypts the request, computes
// the answer by the rule in BankLedger.cs and encrypts it the way PGAdmin decrypts it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BankHost
{
	/// <summary>
	/// Central Bank of India lien status: form field "param" = URL-encoded AES-GCM (the
	/// BouncyCastleAESEncryption stand-in: 12-byte nonce, tag appended, Base64) of
	/// "acct_no=..|[unlien_amt=..|]id=..|inbrefno=..|cust_id=..|lien_dt=..|req_id=ref|[cat=unmark|]Retry=1".
	/// Answers, encrypted the same way, "acct_no=..|inbrefno=..|lien_amt=..|[unlien_amt=..|cat=unmark|]cust_id=..|status=Y|P|N|desc=..|req_id=ref".
	/// </summary>
	public static class CbiLienService
	{
		public static Reply Handle(IncomingRequest request)
		{
			string param = BankLedger.Fields(request)["param"] ?? "";
			Dictionary<string, string> f;
			try
			{
				f = Decrypt(param).Split('|').Where(x => x.Contains('=')).Select(x => x.Split('=', 2)).GroupBy(x => x[0]).ToDictionary(g => g.Key, g => g.First()[1]);
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
			{
				return Reply.Text(400, "The request could not be decrypted");
			}
			string V(string name) => f.TryGetValue(name, out string value) ? value : "";
			bool release = V("cat") == "unmark";
			Standing standing = BankLedger.Of(V("req_id"));
			string answer = $"acct_no={V("acct_no")}|inbrefno={V("inbrefno")}|lien_amt={(release ? V("unlien_amt") : "0.00")}|" +
				(release ? $"unlien_amt={V("unlien_amt")}|cat=unmark|" : "") + $"cust_id={V("cust_id")}|" +
				BankLedger.Pick(standing, "status=Y|desc=" + (release ? "Lien released" : "Lien marked"), "status=P|desc=In process", "status=N|desc=No such lien") +
				$"|req_id={V("req_id")}";
			return Reply.Text(200, Encrypt(answer));
		}

		static byte[] Key => Encoding.UTF8.GetBytes(BankLedger.CbiKey);

		static string Decrypt(string text)
		{
			byte[] message = Convert.FromBase64String(text.Trim());
			byte[] plain = new byte[message.Length - 28];
			using (AesGcm gcm = new AesGcm(Key, 16))
				gcm.Decrypt(message.AsSpan(0, 12), message.AsSpan(12, plain.Length), message.AsSpan(12 + plain.Length), plain);
			return Encoding.UTF8.GetString(plain);
		}

		static string Encrypt(string text)
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			byte[] message = new byte[12 + plain.Length + 16];
			RandomNumberGenerator.Fill(message.AsSpan(0, 12));
			using (AesGcm gcm = new AesGcm(Key, 16))
				gcm.Encrypt(message.AsSpan(0, 12), plain, message.AsSpan(12, plain.Length), message.AsSpan(12 + plain.Length));
			return Convert.ToBase64String(message);
		}
	}

	/// <summary>
	/// Kotak: POST /kotak/token (grant_type, client_id, client_secret) gives an OAuth access token;
	/// the status service takes it as "Authorization: Bearer" and a body that is TripleDES (ECB,
	/// PKCS7, key = MD5 of the shared key; GenericMethods.EncryptData) of "0520|time|merchant|ref|checksum".
	/// Answers, encrypted the same way, "0521|time|merchant|bank txn|ref|amount|Y|P|N|bank ref".
	/// </summary>
	public static class KotakService
	{
		static readonly string Token = "KTK" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(BankLedger.KotakClientId + ":" + BankLedger.KotakClientSecret))).Substring(0, 24);

		public static Reply IssueToken(IncomingRequest request)
		{
			NameValueCollection f = BankLedger.Fields(request);
			if (f["client_id"] != BankLedger.KotakClientId || f["client_secret"] != BankLedger.KotakClientSecret)
				return Reply.Json(401, "{\"error\":\"invalid_client\"}");
			return Reply.Json(200, $"{{\"access_token\":\"{Token}\",\"token_type\":\"bearer\",\"expires_in\":\"3600\",\"scope\":\"oob\"}}");
		}

		public static Reply Status(IncomingRequest request)
		{
			if (request.Headers["Authorization"] != "Bearer " + Token)
				return Reply.Json(401, "{\"error\":\"invalid_token\"}");
			string[] p;
			try
			{
				p = TripleDes(false, request.Body ?? "").Split('|');
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
			{
				return Reply.Text(400, "The request could not be decrypted");
			}
			if (p.Length < 4 || p[0] != "0520")
				return Reply.Text(200, TripleDes(true, "0599|||||||Invalid request"));
			Standing standing = BankLedger.Of(p[3]);
			return Reply.Text(200, TripleDes(true, $"0521|{p[1]}|{p[2]}|KTX{p[3]}|{p[3]}|0.00|{BankLedger.Pick(standing, "Y", "P", "N")}|{BankLedger.BankRef("KOTAK", p[3], standing)}"));
		}

		static string TripleDes(bool encrypt, string text)
		{
			using (TripleDES des = TripleDES.Create())
			{
				// The 16-byte MD5 key as the equivalent 24-byte K1 K2 K1 key (OpenSSL 3 refuses 16-byte keys).
				byte[] key = MD5.HashData(Encoding.UTF8.GetBytes(BankLedger.KotakKey));
				des.Key = key.Concat(key.Take(8)).ToArray();
				if (encrypt)
					return Convert.ToBase64String(des.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
				return Encoding.UTF8.GetString(des.DecryptEcb(Convert.FromBase64String(text.Trim()), PaddingMode.PKCS7));
			}
		}
	}

	/// <summary>
	/// HDFC UPI: JSON {"requestMsg": hex AES-ECB (the UPIKit stand-in) of "merchant|ref|bank ref|...", "pgMerchantId"}
	/// with the request key; answers hex AES-ECB with the response key of "bank ref|ref|amount|merchant|SUCCESS|PENDING|FAILURE|message".
	/// </summary>
	public static class UpiHdfcService
	{
		public static Reply Handle(IncomingRequest request)
		{
			string[] p;
			try
			{
				using (JsonDocument json = JsonDocument.Parse(request.Body ?? ""))
					p = Aes(false, BankLedger.UpiHdfcRequestKey, json.RootElement.GetProperty("requestMsg").GetString()).Split('|');
			}
			catch (Exception ex) when (ex is JsonException || ex is KeyNotFoundException || ex is FormatException || ex is CryptographicException)
			{
				return Reply.Text(400, "The request could not be read");
			}
			string reference = p.Length > 1 ? p[1] : "";
			Standing standing = BankLedger.Of(reference);
			string bankRef = p.Length > 2 && p[2] != "" ? p[2] : "UPI" + reference;
			return Reply.Text(200, Aes(true, BankLedger.UpiHdfcResponseKey, $"{bankRef}|{reference}|0.00|{p[0]}|" +
				BankLedger.Pick(standing, "SUCCESS|Transaction success", "PENDING|Transaction pending", "FAILURE|Transaction not found")));
		}

		static string Aes(bool encrypt, string key, string text)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Key = Encoding.UTF8.GetBytes(key);
				if (encrypt)
					return Convert.ToHexString(aes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
				return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromHexString(text.Trim()), PaddingMode.PKCS7));
			}
		}
	}

	/// <summary>
	/// Axis (UTI): form encdata = AES-CBC (key and IV the shared key's first 16 bytes;
	/// BankRequest.AESEncodeDecode) of "payeeid=..|itc=..|prn=..|date=..|amt=..|chksum=SHA-256 of the rest",
	/// and payeeid. Answers, encrypted the same way,
	/// &lt;DataSet&gt;&lt;Table&gt;&lt;PaymentStatus&gt;S|P|F&lt;/PaymentStatus&gt;&lt;ITC/&gt;&lt;PRN/&gt;&lt;BID/&gt;&lt;PaymentDate/&gt;&lt;Amount/&gt;&lt;/Table&gt;&lt;/DataSet&gt;;
	/// a wrong checksum is answered F.
	/// </summary>
	public static class AxisVerifyService
	{
		public static Reply Handle(IncomingRequest request)
		{
			Dictionary<string, string> f;
			string record;
			try
			{
				record = Aes(false, BankLedger.Fields(request)["encdata"] ?? "");
				f = record.Split('|').Where(x => x.Contains('=')).Select(x => x.Split('=', 2)).ToDictionary(x => x[0], x => x[1]);
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
			{
				return Reply.Text(400, "The request could not be decrypted");
			}
			string V(string name) => f.TryGetValue(name, out string value) ? value : "";
			string signed = record.Contains("|chksum=") ? record.Substring(0, record.IndexOf("|chksum=")) : record;
			bool valid = V("chksum") == Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(signed))).ToLowerInvariant();
			Standing standing = valid ? BankLedger.Of(V("prn")) : Standing.Unknown;
			string xml = $"<DataSet><Table><PaymentStatus>{BankLedger.Pick(standing, "S", "P", "F")}</PaymentStatus>" +
				$"<ITC>{V("itc")}</ITC><PRN>{V("prn")}</PRN><BID>{BankLedger.BankRef("AXIS", V("prn"), standing)}</BID><PaymentDate>{V("date")}</PaymentDate><Amount>{V("amt")}</Amount></Table></DataSet>";
			return Reply.Text(200, Aes(true, xml));
		}

		static string Aes(bool encrypt, string text)
		{
			byte[] key = new byte[16];
			byte[] shared = Encoding.UTF8.GetBytes(BankLedger.AxisKey);
			Array.Copy(shared, key, Math.Min(16, shared.Length));
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Key = key;
				if (encrypt)
					return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), key, PaddingMode.PKCS7));
				return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text.Trim()), key, PaddingMode.PKCS7));
			}
		}
	}

	/// <summary>
	/// Indian Overseas Bank: JSON {merchantid, merchantsubid, action, data, hmac}, data being AES-256-CBC
	/// (key SHA-256 of the shared key, IV the shared IV; LORNELIA.EncryptHelper) of the JSON
	/// {merchantid, merchantsubid, action, feetype, totalamt, tokenid} and hmac the upper-case hex
	/// HMAC-SHA256 of data with the signing key. The token id the bank gave when the client paid is
	/// "TOKEN" + the merchant's reference. Answers {"data": the same encryption of {..., merchanttxnid,
	/// trackid, txnstatus SUCCESS|PENDING|FAILURE}, "hmac"}; a wrong hmac or token is answered FAILURE.
	/// </summary>
	public static class IobStatusService
	{
		public static Reply Handle(IncomingRequest request)
		{
			Dictionary<string, string> req = new Dictionary<string, string>();
			bool valid;
			try
			{
				using (JsonDocument json = JsonDocument.Parse(request.Body ?? ""))
				{
					string data = json.RootElement.GetProperty("data").GetString();
					valid = json.RootElement.GetProperty("hmac").GetString() == Hmac(data);
					using (JsonDocument inner = JsonDocument.Parse(Aes(false, data)))
						foreach (JsonProperty property in inner.RootElement.EnumerateObject())
							req[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.ToString();
				}
			}
			catch (Exception ex) when (ex is JsonException || ex is KeyNotFoundException || ex is FormatException || ex is CryptographicException || ex is InvalidOperationException)
			{
				return Reply.Text(400, "The request could not be read");
			}
			string V(string name) => req.TryGetValue(name, out string value) ? value ?? "" : "";
			string token = V("tokenid");
			string reference = token.StartsWith("TOKEN") ? token.Substring(5) : "";
			Standing standing = valid ? BankLedger.Of(reference) : Standing.Unknown;
			string status = JsonSerializer.Serialize(new Dictionary<string, string>
			{
				["merchantid"] = V("merchantid"), ["merchantsubid"] = V("merchantsubid"), ["action"] = V("action"), ["feetype"] = V("feetype"),
				["totalamt"] = V("totalamt"), ["merchanttxnid"] = reference, ["trackid"] = BankLedger.BankRef("IOB", reference, standing), ["tokenid"] = token,
				["txnstatus"] = BankLedger.Pick(standing, "SUCCESS", "PENDING", "FAILURE"),
			});
			string encrypted = Aes(true, status);
			return Reply.Json(200, JsonSerializer.Serialize(new Dictionary<string, string> { ["data"] = encrypted, ["hmac"] = Hmac(encrypted) }));
		}

		static string Hmac(string data) =>
			Convert.ToHexString(HMACSHA256.HashData(Encoding.ASCII.GetBytes(BankLedger.IobSigningKey), Encoding.ASCII.GetBytes(data ?? "")));

		static string Aes(bool encrypt, string text)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(BankLedger.IobKey));
				byte[] iv = Encoding.UTF8.GetBytes(BankLedger.IobIv);
				if (encrypt)
					return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv, PaddingMode.PKCS7));
				return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), iv, PaddingMode.PKCS7));
			}
		}
	}
}
