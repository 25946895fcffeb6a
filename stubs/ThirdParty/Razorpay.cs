// Stand-in for the Razorpay .NET SDK (Razorpay.Api) for local runs: NuGet does not serve the
// version PGAdmin was built with. Only the members PGAdmin calls are here. They make the real
// HTTP calls the SDK makes (GET orders/{id} and orders/{id}/payments with HTTP basic
// authentication key:secret) against RazorpayClient.BaseUrl, which is read from the appSettings
// key "RAZORPAY_API_URL" (default http://127.0.0.1:8089/razorpay/, the local BankHost) instead
// of api.razorpay.com, and parse the JSON answers with Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Razorpay.Api
{
    /// <summary>Holds the key id and secret; its <see cref="Order"/> property fetches orders.</summary>
    public class RazorpayClient
    {
        private const string DefaultBaseUrl = "http://127.0.0.1:8089/razorpay/";
        private static string baseUrl;

        public RazorpayClient(string key, string secret)
        {
            Key = key;
            Secret = secret;
        }

        /// <summary>
        /// Base URL of the API, ending in "/". Unless set, it is the appSettings value
        /// "RAZORPAY_API_URL", or http://127.0.0.1:8089/razorpay/ when that is absent.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                if (baseUrl == null)
                {
                    string configured = null;
                    try
                    {
                        configured = ConfigurationManager.AppSettings["RAZORPAY_API_URL"];
                    }
                    catch (ConfigurationErrorsException)
                    {
                        configured = null;
                    }
                    baseUrl = NormalizeBaseUrl(string.IsNullOrEmpty(configured) ? DefaultBaseUrl : configured);
                }
                return baseUrl;
            }
            set
            {
                baseUrl = string.IsNullOrEmpty(value) ? null : NormalizeBaseUrl(value);
            }
        }

        internal string Key { get; private set; }

        internal string Secret { get; private set; }

        /// <summary>An empty order bound to this client: call <see cref="Razorpay.Api.Order.Fetch"/> on it.</summary>
        public Order Order
        {
            get { return new Order(this); }
        }

        private static string NormalizeBaseUrl(string url)
        {
            url = url.Trim();
            return url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
        }

        /// <summary>GET BaseUrl + relativeUrl with basic authentication and parse the JSON object returned.</summary>
        internal JObject Get(string relativeUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + relativeUrl);
            request.Method = "GET";
            request.Accept = "application/json";
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes((Key ?? "") + ":" + (Secret ?? "")));
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;

            string body;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    body = ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                if (errorResponse == null)
                {
                    throw;
                }
                string errorBody;
                using (errorResponse)
                {
                    errorBody = ReadBody(errorResponse);
                }
                throw new RazorpayException(DescribeError(errorBody, (int)errorResponse.StatusCode), ex);
            }

            JToken parsed = JToken.Parse(body);
            JObject result = parsed as JObject;
            if (result == null)
            {
                throw new RazorpayException("Unexpected response from Razorpay: " + body, null);
            }
            return result;
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string DescribeError(string body, int statusCode)
        {
            try
            {
                JObject error = JObject.Parse(body)["error"] as JObject;
                if (error != null && error["description"] != null)
                {
                    return (string)error["description"];
                }
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            return "Razorpay request failed with HTTP " + statusCode + ": " + body;
        }
    }

    /// <summary>Raised when the API answers with an error.</summary>
    public class RazorpayException : Exception
    {
        public RazorpayException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>A Razorpay entity: its JSON attributes, readable by name.</summary>
    public abstract class Entity
    {
        internal Entity(RazorpayClient client, JObject attributes)
        {
            Client = client;
            Attributes = attributes ?? new JObject();
        }

        internal RazorpayClient Client { get; private set; }

        /// <summary>The entity's JSON object (its ToString() is the JSON text).</summary>
        public JObject Attributes { get; private set; }

        /// <summary>
        /// The attribute of that name: a string, number or bool for a JSON value, a JObject/JArray
        /// for nested ones, null when absent or JSON null.
        /// </summary>
        public object this[string key]
        {
            get
            {
                JToken token = Attributes[key];
                if (token == null)
                {
                    return null;
                }
                JValue value = token as JValue;
                if (value != null)
                {
                    return value.Value;
                }
                return token;
            }
        }

        internal string Id
        {
            get { return (string)Attributes["id"]; }
        }
    }

    /// <summary>A Razorpay order.</summary>
    public class Order : Entity
    {
        internal Order(RazorpayClient client) : base(client, null)
        {
        }

        internal Order(RazorpayClient client, JObject attributes) : base(client, attributes)
        {
        }

        /// <summary>GET orders/{id}.</summary>
        public Order Fetch(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("An order id is required.", "id");
            }
            return new Order(Client, Client.Get("orders/" + Uri.EscapeDataString(id)));
        }

        /// <summary>GET orders/{id}/payments: the payments made against this order.</summary>
        public List<Payment> Payments()
        {
            string id = Id;
            if (string.IsNullOrEmpty(id))
            {
                throw new InvalidOperationException("The order has no id: fetch it first.");
            }
            JObject collection = Client.Get("orders/" + Uri.EscapeDataString(id) + "/payments");
            List<Payment> payments = new List<Payment>();
            JArray items = collection["items"] as JArray;
            if (items != null)
            {
                foreach (JToken item in items)
                {
                    JObject payment = item as JObject;
                    if (payment != null)
                    {
                        payments.Add(new Payment(Client, payment));
                    }
                }
            }
            return payments;
        }
    }

    /// <summary>A Razorpay payment.</summary>
    public class Payment : Entity
    {
        internal Payment(RazorpayClient client, JObject attributes) : base(client, attributes)
        {
        }
    }
}
