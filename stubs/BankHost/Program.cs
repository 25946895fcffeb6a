// Stand-in for the banks' web services for local runs and tests. It listens on 127.0.0.1 and
// answers each request PGAdmin sends, in the format PGAdmin reads, computed from the request.
//
// Usage: dotnet run --project stubs/BankHost -- [--port N]   (default 8089)
//
// To add a bank service: write a class with a static `Reply Handle(IncomingRequest request)`
// (see FcrService.cs) and add its method and path to Routes below (a path ending in "/*" serves
// the paths below it). The settings or database rows that hold the bank's URL then point
// at http://127.0.0.1:PORT/<path>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace BankHost
{
	/// <summary>What a handler sees of a request: method, path, query and the body as text.</summary>
	public sealed class IncomingRequest
	{
		public string Method;
		public string Path;
		public System.Collections.Specialized.NameValueCollection Query;
		public System.Collections.Specialized.NameValueCollection Headers;
		public string ContentType;
		public string Body;
	}

	/// <summary>What a handler answers: HTTP status, content type and body text (sent as UTF-8).</summary>
	public sealed class Reply
	{
		public int Status = 200;
		public string ContentType = "text/plain; charset=utf-8";
		public string Body = "";

		public static Reply Xml(string body) => new Reply { ContentType = "application/xml; charset=utf-8", Body = body };
		public static Reply Text(int status, string body) => new Reply { Status = status, Body = body };
		public static Reply Json(int status, string body) => new Reply { Status = status, ContentType = "application/json", Body = body };
	}

	public static class Program
	{
		// "METHOD /path" -> handler. Paths are matched without the query and without a trailing slash.
		static readonly Dictionary<string, Func<IncomingRequest, Reply>> Routes =
			new Dictionary<string, Func<IncomingRequest, Reply>>(StringComparer.OrdinalIgnoreCase)
			{
				["POST /fcr"] = FcrService.Handle,   // HDFC S2S FCR host: fund transfer, hold, hold release
				["GET /hdfcdp/AddHolding"] = DPHoldingService.AddHolding,         // HDFC DP: hold shares
				["GET /hdfcdp/ReleaseHolding"] = DPHoldingService.ReleaseHolding, // HDFC DP: release shares
				// Transaction status services PG Reconciliation asks (BankLedger.cs: how they answer)
				["POST /verify/ici"] = IciciVerifyService.Handle,
				["GET /verify/ici"] = IciciVerifyService.Handle,
				["POST /verify/atom"] = AtomVerifyService.Handle,
				["GET /verify/atom"] = AtomVerifyService.Handle,
				["POST /verify/cbi"] = CbiLienService.Handle,
				["POST /verify/citi"] = CitiVerifyService.Handle,
				["POST /verify/yes"] = YesVerifyService.Handle,
				["POST /verify/tmb"] = TmbVerifyService.Handle,
				["POST /kotak/token"] = KotakService.IssueToken,
				["POST /verify/kotak"] = KotakService.Status,
				["POST /verify/upihdfc"] = UpiHdfcService.Handle,
				["POST /verify/fed"] = FederalVerifyService.Handle,
				["POST /verify/pnb"] = PnbDirectVerifyService.Handle,
				["POST /verify/paytm"] = PaytmStatusService.Handle,
				["POST /verify/payu"] = PayuVerifyService.Handle,
				["POST /verify/iob"] = IobStatusService.Handle,
				["POST /verify/axis"] = AxisVerifyService.Handle,
				["POST /tpsl"] = TpslReconService.Handle,
				["GET /razorpay/orders/*"] = RazorpayService.Handle,   // "/*": any path below /razorpay/orders
			};

		public static async Task<int> Main(string[] args)
		{
			int port = 8089;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port) && port > 0 && port < 65536)
					i++;
				else
				{
					Console.Error.WriteLine("usage: BankHost [--port N]");
					return 2;
				}
			}

			var listener = new HttpListener();
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			listener.Start();
			Console.WriteLine($"listening on 127.0.0.1:{port}");

			while (true)
			{
				HttpListenerContext context = await listener.GetContextAsync();
				_ = Task.Run(() => Serve(context));
			}
		}

		static void Serve(HttpListenerContext context)
		{
			Reply reply;
			IncomingRequest request = null;
			try
			{
				request = Read(context.Request);
				string path = request.Path.Length > 1 ? request.Path.TrimEnd('/') : request.Path;
				if (Routes.TryGetValue(request.Method + " " + path, out var handler) || TryPrefix(request.Method + " " + path, out handler))
					reply = handler(request);
				else if (HasPath(path))
					reply = Reply.Text(405, $"method {request.Method} not served on {path}");
				else
					reply = Reply.Text(404, $"no bank service at {path}; served: {string.Join(", ", Routes.Keys)}");
			}
			catch (Exception ex)
			{
				reply = Reply.Text(500, ex.ToString());
			}

			Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request?.Method} {context.Request.Url?.PathAndQuery} -> {reply.Status}");
			Console.WriteLine("  request: " + request?.Body);
			Console.WriteLine("  reply:   " + reply.Body);
			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
				context.Response.StatusCode = reply.Status;
				context.Response.ContentType = reply.ContentType;
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine("  could not send the reply: " + ex.Message);
			}
		}

		static bool TryPrefix(string route, out Func<IncomingRequest, Reply> handler)
		{
			foreach (var entry in Routes)
				if (entry.Key.EndsWith("/*") && Matches(entry.Key, route))
				{
					handler = entry.Value;
					return true;
				}
			handler = null;
			return false;
		}

		static bool HasPath(string path)
		{
			foreach (string key in Routes.Keys)
				if (Matches(key.Substring(key.IndexOf(' ') + 1), path))
					return true;
			return false;
		}

		/// <summary>A route or path pattern against a request's: equal, or below a pattern ending in "/*".</summary>
		static bool Matches(string pattern, string value) => pattern.EndsWith("/*")
			? value.StartsWith(pattern.Substring(0, pattern.Length - 1), StringComparison.OrdinalIgnoreCase)
			: string.Equals(pattern, value, StringComparison.OrdinalIgnoreCase);

		static IncomingRequest Read(HttpListenerRequest r)
		{
			string body;
			using (var reader = new StreamReader(r.InputStream, r.ContentEncoding ?? Encoding.UTF8))
				body = reader.ReadToEnd();
			return new IncomingRequest
			{
				Method = r.HttpMethod,
				Path = r.Url.AbsolutePath,
				Query = r.QueryString,
				Headers = r.Headers,
				ContentType = r.ContentType,
				Body = body,
			};
		}
	}
}
