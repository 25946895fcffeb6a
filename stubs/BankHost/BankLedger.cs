// Stand-in for the banks' web services for local runs and tests: what the stand-in banks know of a
// payment, and the keys they share with the local merchant.
//
// The stand-in keeps no payment records: every status service computes its answer from the
// request. A bank knows a payment by the merchant's reference (PRN, order id, req_id, ...):
//   a reference ending in 9 is one it was never told of: the status is failed / not found;
//   a reference ending in 8 is still in process (pending);
//   any other reference was paid (or held) for the amount the request names.
// The bank's own reference for a payment is its prefix and the merchant's reference ("ICI" + PRN).
// Where the request names no amount (Kotak, UPI HDFC, Paytm, PayU, a CBI lien), the reply's amount
// is 0.00: PGAdmin credits the amount of its own request row.
using System;
using System.Collections.Specialized;
using System.Web;

namespace BankHost
{
	public enum Standing { Paid, Pending, Unknown }

	public static class BankLedger
	{
		public static Standing Of(string reference)
		{
			reference = (reference ?? "").Trim();
			if (reference == "" || reference.EndsWith("9"))
				return Standing.Unknown;
			return reference.EndsWith("8") ? Standing.Pending : Standing.Paid;
		}

		/// <summary>The answer for a payment of this standing: paid, pending or unknown.</summary>
		public static T Pick<T>(Standing standing, T paid, T pending, T unknown) =>
			standing == Standing.Paid ? paid : standing == Standing.Pending ? pending : unknown;

		/// <summary>The bank's own reference ("ICI" + PRN), or "" for a payment it never saw.</summary>
		public static string BankRef(string prefix, string reference, Standing standing) =>
			standing == Standing.Unknown ? "" : prefix + reference;

		/// <summary>The form fields of the body, and those of the query string when the body has none of a name.</summary>
		public static NameValueCollection Fields(IncomingRequest request)
		{
			NameValueCollection fields = HttpUtility.ParseQueryString(request.Body ?? "");
			foreach (string name in request.Query.AllKeys)
				if (name != null && fields[name] == null)
					fields[name] = request.Query[name];
			return fields;
		}

		public static string Today => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

		// The keys the local merchant shares with each bank (PGAdmin holds its copies in App.config
		// and in tbl_BankProductMapping / tbl_ApplicationConfig).
		public const string CbiKey = "localcbikey00001";
		public const string CitiKey = "localcitikey0001";
		public const string KotakKey = "localkotakkey001";
		public const string KotakChecksumCode = "LOCALCHK";
		public const string KotakClientId = "pgadmin-local";
		public const string KotakClientSecret = "kotak-local-secret";
		public const string AxisKey = "localaxiskey0001";
		public const string IobKey = "localiobkey00001";
		public const string IobIv = "localiobiv000001";
		public const string IobSigningKey = "localiobsigning1";
		public const string UpiHdfcRequestKey = "localupihdfcreq1";
		public const string UpiHdfcResponseKey = "localupihdfcres1";
		public const string PaytmKey = "localpaytmkey001";
		public const string PayuKey = "PAYUKEY1";
		public const string PayuSalt = "localpayusalt001";
	}
}
