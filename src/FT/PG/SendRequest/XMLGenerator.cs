/*
 * Builds XML request bodies for hold, release, balance inquiry and reconcile messages, and posts
 * XML to a URL to return the reply text. The constructor sets up a log writer from a configured
 * path, which CreateHTTPRequest uses to record exceptions before returning an empty string. The
 * hold, release and inquiry builders insert parameters into fixed templates as given; only the
 * reconcile builder passes its values through SecurityElement.Escape.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Security;
using FT.GenericBL;
using FT.PG.PaymentGatewayLog;

namespace FT.PG.SendRequest
{
	public class XMLGenerator
	{
		/// <summary>
		/// Log target built from the configured PG_PGLog path; CreateHTTPRequest writes its
		/// exceptions here.
		/// </summary>
		PaymentGateway.PGAdmin.LogWriter objLogWriter;

		public XMLGenerator()
		{
			objLogWriter = new PaymentGateway.PGAdmin.LogWriter(PGConfigManager.PG_PGLog);
		}
		#region Generic function to Send HTTP Requests
		/// <summary>
		/// Posts postData as UTF-8 with XML content and accept types, follows redirects, and
		/// returns the trimmed response body; on any exception it logs the file name, method name
		/// and exception text and returns an empty string.
		/// </summary>
		public string CreateHTTPRequest(string strURL,string postData)
		{
			string strResponse			= string.Empty;
			
			byte[] postBytes			= null;
		
			HttpWebRequest Request		= null;

			Stream dataStream			= null;
			
			
			try
			{

				
				Request				= (HttpWebRequest)WebRequest.Create(strURL);
				Request.Method		= "POST";
				Request.ContentType = "application/xml";
				Request.Accept = "application/xml";
				Request.UserAgent="Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
			

				postBytes					= Encoding.UTF8.GetBytes(postData);
				// ContentLength is the encoded byte count rather than the character count, so
				// multi-byte characters are counted correctly, and it must be set before
				// GetRequestStream.
				Request.ContentLength		= postBytes.Length;
				Request.AllowAutoRedirect	= true;
				dataStream					= Request.GetRequestStream();
				dataStream.Write(postBytes, 0, postBytes.Length);
				// The request stream is closed before GetResponse, which then sends the request
				// and waits for the reply.
				dataStream.Close();
				
				using(HttpWebResponse response = (HttpWebResponse)Request.GetResponse())
				using(BinaryReader reader	= new BinaryReader(response.GetResponseStream()))
				{
								
				byte[] buffer		= null;
				string retval		= "";
				while(true)
				{
					
					buffer	= reader.ReadBytes(4096);
					// BinaryReader.ReadBytes returns an empty array at end of stream, which ends
					// the loop.
					if(buffer.Length==0)
					{
						break;
					}

					// Each chunk of up to 4096 bytes is decoded as ASCII, so any byte above 127
					// becomes '?' in the result.
					retval+=System.Text.Encoding.ASCII.GetString(buffer);
				}
				reader.Close();
				

				strResponse		= retval.Trim();
				}
				
				
			}

			catch(Exception e)
			{
				objLogWriter.WriteLog("XMLGenerator.cs","CreateHTTPRequest",e.ToString());
				return "";
				
			}
			return strResponse;

		}
		#endregion


		/// <summary>
		/// Builds the FCRTXN hold request by concatenation: STAN and the RESPONSEINFO elements stay
		/// empty for the reply to fill, and amount and currency become quoted attributes, so 1500.5
		/// and INR give &lt;HOLD AMOUNT="1500.5" CURRENCY="INR"/&gt;.
		/// </summary>
		public string HoldTransaction(string strpAppID,string strpTransactionID,string strpAgencyID,
			string strpTransactionRefNo ,string strpHoldCustomerID,string strpHoldAccountNo,
			double dblpAmount ,string strpCurrencyCode ,string strpDateTime,char chrpFlagRepeat)
		{
			try
			{
				string strXML=string.Empty;
				// double.ToString uses the current culture, so the decimal separator follows the
				// server's settings.
				string strAmount="\""+dblpAmount.ToString()+"\"";
				string strCurrency="\""+strpCurrencyCode+"\"";
				strXML="<FCRTXN>"+
						"<KEYINFO>"+ 
						"<APPID>"+strpAppID+"</APPID>"+
						"<STAN></STAN>"+
						"<DATETIME>"+strpDateTime+"</DATETIME>"+
						"<TRANSACTIONID>"+strpTransactionID+"</TRANSACTIONID>"+
						"<AGENCYID>"+strpAgencyID+"</AGENCYID>"+
						"<TXNREFNO>"+strpTransactionRefNo+"</TXNREFNO>"+
						"<SOURCE>A</SOURCE>"+
						"</KEYINFO>"+
						"<TXNINFO>"+
						"<FLGREPEAT>"+chrpFlagRepeat+"</FLGREPEAT>"+
						"<HOLDTXN>"+
						"<HOLDDESC>Adhoc Hold</HOLDDESC>"+
						"<HOLDCUSTID>"+strpHoldCustomerID+"</HOLDCUSTID>"+
						"<HOLDACCTNO>"+strpHoldAccountNo+"</HOLDACCTNO>"+
						"<HOLD AMOUNT="+strAmount+" CURRENCY="+strCurrency+"/>"+
						"</HOLDTXN>"+
						"</TXNINFO>"+
						"<RESPONSEINFO>"+
						"<REFNO></REFNO>"+
						"<RESPCODE></RESPCODE>"+
						"<RESPMSG></RESPMSG>"+
						"</RESPONSEINFO>"+
						"</FCRTXN>";
				
				return strXML;
			}
			catch
			{
				return "";
			}
		}
	


		/// <summary>
		/// Builds the same payload as HoldTransaction, except that KEYINFO starts with DATETIME and
		/// has no SOURCE element; BankResponse maps a reply TRANSACTIONID of "7003" to message id
		/// "17N".
		/// </summary>
		public string ReleaseTransaction(string strpAppID,string strpTransactionID,string strpAgencyID,
			string strpTransactionRefNo ,string strpHoldCustomerID,string strpHoldAccountNo,
			double dblpAmount ,string strpCurrencyCode ,string strpDateTime,char chrpFlagRepeat)
		{
			try
			{
				string strXML=string.Empty;			
				string strAmount="\""+dblpAmount.ToString()+"\"";
				string strCurrency="\""+strpCurrencyCode+"\"";
				strXML="<FCRTXN>"+
						"<KEYINFO>"+ 
						"<DATETIME>"+strpDateTime+"</DATETIME>"+
						"<STAN></STAN>"+
						"<APPID>"+strpAppID+"</APPID>"+
						"<TRANSACTIONID>"+strpTransactionID+"</TRANSACTIONID>"+
						"<AGENCYID>"+strpAgencyID+"</AGENCYID>"+
						"<TXNREFNO>"+strpTransactionRefNo+"</TXNREFNO>"+
						"</KEYINFO>"+
						"<TXNINFO>"+
						"<FLGREPEAT>"+chrpFlagRepeat+"</FLGREPEAT>"+
						"<HOLDTXN>"+
						"<HOLDDESC>Adhoc Hold</HOLDDESC>"+
						"<HOLDCUSTID>"+strpHoldCustomerID+"</HOLDCUSTID>"+
						"<HOLDACCTNO>"+strpHoldAccountNo+"</HOLDACCTNO>"+
						"<HOLD AMOUNT="+strAmount+" CURRENCY="+strCurrency+"/>"+
						"</HOLDTXN>"+
						"</TXNINFO>"+
						"<RESPONSEINFO>"+
						"<REFNO></REFNO>"+
						"<RESPCODE></RESPCODE>"+
						"<RESPMSG></RESPMSG>"+
						"</RESPONSEINFO>"+
						"</FCRTXN>";
				
				return strXML;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Builds a balance inquiry whose balance elements are empty for the reply to fill, with
		/// ODLIMITFLAG fixed to N; FLGREPEAT sits inside TXNINFO after INQTXN, and DATETIME and
		/// STAN are empty elements.
		/// </summary>
		public string AvailBalanceFundsTransaction(string strpAppID,string strpTransactionID,string strpAgencyID,
			string strpTransactionRefNo ,string strpHoldCustomerID,string strpHoldAccountNo,
			double dblpAmount ,string strpCurrencyCode ,string strpDateTime,char chrpFlagRepeat)
		{
			try
			{
				string strXML=string.Empty;

				strXML="<FCRTXN>"+
					"<KEYINFO>"+ 
					"<DATETIME/>"+
					"<STAN/>"+
					"<APPID>"+strpAppID+"</APPID>"+
					"<TRANSACTIONID>"+strpTransactionID+"</TRANSACTIONID>"+
					"<AGENCYID>"+strpAgencyID+"</AGENCYID>"+
					"<TXNREFNO>"+strpTransactionRefNo+"</TXNREFNO>"+
					"</KEYINFO>"+
					"<TXNINFO>"+
						"<INQTXN>"+
							"<CUSTID>"+strpHoldCustomerID+"</CUSTID>"+
							"<ACCTNO>"+strpHoldAccountNo+"</ACCTNO>"+
							"<BALAVAIL></BALAVAIL>"+
							"<BALBOOK></BALBOOK>"+
							"<HOLDAMT></HOLDAMT>"+
							"<UNCLRAMT></UNCLRAMT>"+
							"<AMTODLIMIT></AMTODLIMIT>"+
							"<ODLIMITFLAG>N</ODLIMITFLAG>"+
							"</INQTXN>"+
							"<FLGREPEAT>"+chrpFlagRepeat+"</FLGREPEAT>"+
						"</TXNINFO>"+
						"<RESPONSEINFO>"+
						"<REFNO/>"+
						"<RESPCODE/>"+
						"<RESPMSG/>"+
						"</RESPONSEINFO>"+
					"</FCRTXN>";
				
				return strXML;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Builds a TPSL reconcile request in which each value passes through
		/// SecurityElement.Escape, so "a&amp;b" is sent as a&amp;amp;b; TPSL_TX_ID 0 and TXN_STATUS
		/// N are fixed.
		/// </summary>
		public string FormReconcileRequestForTechView(string strUserId,string strPwd,string strMerchantId,
			string strMerTxnNo,string strTxnDate)
		{
			string strReconcileRequest = string.Empty;
			try
			{
				strReconcileRequest = "<TPSL>" +
					"<USER_ID>"+SecurityElement.Escape(strUserId)+"</USER_ID>"+
					"<PASSWORD>"+SecurityElement.Escape(strPwd)+"</PASSWORD>"+
					"<MERCHANT_ID>"+SecurityElement.Escape(strMerchantId)+"</MERCHANT_ID>"+
					"<MERCHANT_TX_ID>"+SecurityElement.Escape(strMerTxnNo)+"</MERCHANT_TX_ID>"+
					"<TX_DATE>"+SecurityElement.Escape(strTxnDate)+"</TX_DATE>"+
					"<TPSL_TX_ID>0</TPSL_TX_ID>"+
					"<TXN_STATUS>N</TXN_STATUS>"+
					"</TPSL>";
			}
			catch
			{
				strReconcileRequest = string.Empty;
			}
			return strReconcileRequest;
		}
	}
}
