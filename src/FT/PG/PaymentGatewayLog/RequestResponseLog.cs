/*******************************************************************************************
 * File Name     : RequestResponseLog.cs
 * Description   : Creates log files for request and response packets of all financial transactions
 ********************************************************************************************/
using FT.GenericBL;
using FT.iNetNet;
using System;
using FT.PG.SendRequest;
using System.IO;
using System.Runtime.InteropServices;

namespace FT.PG.PaymentGatewayLog
{
    /// <summary>
    /// The RequestResponseLog class is created to log all request and response
    /// activity during financial transactions
    /// </summary>
    public class RequestResponseLog
    {     
        /// <summary>
        /// Shared by the constructor and both write methods; each use opens the file, writes one
        /// line and closes it, so no file stays open between calls.
        /// </summary>
        private StreamWriter sw;        
        private string strRequestPath;
        private string strResponsePath;
        private PaymentGatewayLogWriter lwlog;

        /// <summary>
        /// Sets up two CSV files under strpFolderPath\RequestResponse, one for requests and one for
        /// responses, named by year, month and day without zero padding, so month 1 with day 15 and
        /// month 11 with day 5 both give the digits 115 after the year.
        /// </summary>
        public RequestResponseLog(string strpFolderPath)
        {
            try
            {
                //intialise LogWriter object
                lwlog = new PaymentGatewayLogWriter(PGConfigManager.PG_PGLog);

                string strDirectory = strpFolderPath + "\\RequestResponse";

                if (!Directory.Exists(strDirectory))
                    Directory.CreateDirectory(strDirectory);

                if (!strDirectory.EndsWith("\\"))
                    strDirectory = strDirectory + "\\";

                strRequestPath = strDirectory + "\\logRequest" + DateTime.Now.Year.ToString() +
                                DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() +
                                ".csv";

                strResponsePath = strDirectory + "\\logResponse" + DateTime.Now.Year.ToString() +
                                DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() +
                                ".csv";


                // The header row is written only when the file is new, so later instances on the
                // same day append rows under the existing header.
                if (!File.Exists(strRequestPath))
                {
                    sw = new StreamWriter(strRequestPath, true);

                    sw.WriteLine("InterfaceType , AppID , TransactionID , AgencyID , TxnRefNo , FromCustID , FromAccNo , ToCustId , ToAccNo , HoldDesc , Amount , ServiceCharge , Currency , SuccStatFlag , FailStatFlag , BankID , DateTime");

                    sw.Close();
                }

                if (!File.Exists(strResponsePath))
                {
                    sw = new StreamWriter(strResponsePath, true);

                    sw.WriteLine(" InterfaceType , TxnRefNo , ResponseCode , ResponseMsg , SuccStatFlag , FailStatFlag , DateTime , FromCustId , ToCustId , TxnCurrency , TxnAmt , BankRefNo , BankId , ScAmt");

                    sw.Close();
                }

                if (PGConfigManager.PG_PGLogFlag == "ON")
                {
                    string strMessage = "Request and response log files created successfully";

                    lwlog.WriteLog(strMessage);
                }
            }
            catch (Exception exc)
            {
                // Any failure is swallowed here and only logged when logging is on; the paths may
                // then be unset, and later writes fail into their own catch blocks.
                if (PGConfigManager.PG_PGLogFlag == "ON")
                {
                    //intialise LogWriter object
                    lwlog = new PaymentGatewayLogWriter(PGConfigManager.PG_PGLog);

                    string strMessage = "Error in creating request and response log files";

                    lwlog.WriteLog(strMessage);
                }
            }
        }

        /// <summary>
        /// Appends one row per request in the header's column order; fields are joined with bare
        /// commas and no quoting, so the row lines up with the header only when no value contains a
        /// comma. Errors go to the console and are not rethrown.
        /// </summary>
        public void WriteRequest(BankRequest pbankrequest, string strpInterfaceType)
        {
            try
            {
                sw = new StreamWriter(strRequestPath, true);

                sw.WriteLine(strpInterfaceType + "," + pbankrequest.AppId + "," + pbankrequest.TransactionId + "," + pbankrequest.AgencyId + "," +
                        pbankrequest.TransactionRefNo + "," + pbankrequest.FromCustomerId + "," + pbankrequest.FromAccountNo + "," + pbankrequest.ToCustomerId + "," + pbankrequest.ToAccountNo + "," +
                        pbankrequest.Description + "," + pbankrequest.Amount.ToString() + "," + pbankrequest.ServiceCharge.ToString() + "," + pbankrequest.Currency + "," +
                        pbankrequest.SuccessFlag.ToString() + "," + pbankrequest.FailureFlag.ToString() + "," + pbankrequest.BankID + "," + pbankrequest.DateTime);

                sw.Close();
            }
            catch (Exception exc) { Console.WriteLine(exc.Message); }
        }

        /// <summary>
        /// Appends one response row the same way as WriteRequest, with the same comma rule and the
        /// same console-only error handling.
        /// </summary>
        public void WriteResponse(BankResponse pbankresponse, string strpInterfaceType)
        {
            try
            {
                sw = new StreamWriter(strResponsePath, true);

                sw.WriteLine(strpInterfaceType + "," + pbankresponse.TransactionReferenceNo + "," + pbankresponse.ResponseCode + "," + pbankresponse.ResponseMessage + "," +
                        pbankresponse.SuccessFlag.ToString() + "," + pbankresponse.FailureFlag.ToString() + "," + pbankresponse.Date + "," + pbankresponse.FromCustomerId + "," +
                        pbankresponse.AgencyID + "," + pbankresponse.Currency + "," + pbankresponse.Amount.ToString() + "," + pbankresponse.BankRefNo + "," + pbankresponse.BankID +
                        "," + pbankresponse.ServiceChargeAmount.ToString());

                sw.Close();
            }
            catch (Exception exc) { Console.WriteLine(exc.Message); }
        }
    }
}
