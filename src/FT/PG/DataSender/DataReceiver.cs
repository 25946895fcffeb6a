using System;
using System.Collections.Specialized;
using FT.GenericBL;
using GenericDBManipulation;

namespace FT.PG.DataSender
{
    using SendRequest;

    public class DataReceiver
    {
        private DataFetcher df;

        public DataReceiver()
        {
        }       

        /// <summary>
        /// To form bank response structure
        /// </summary>
        /// <param name="colpResponse">Name-Value pair collection for response parameters</param>
        /// <param name="strpInterfaceType">Interface type of response</param>
        public BankResponse FormResponseStruct(NameValueCollection colpResponse, string strpInterfaceType, string strpBankID, string strGroupCode, string strBlockThirdParty)
        {
            BankResponse bankresponse = new BankResponse();          

            try
            {
                switch (strpInterfaceType.Trim().ToUpper())
                {
                    case "EPI":
                        //Populate the passed name-value pair collection in to a bank response object
                        bankresponse.FromQueryString(colpResponse, strGroupCode, strpBankID, strBlockThirdParty);
                        break;
                    case "S2S":
                        //Populate the passed name-value pair collection in to a bank response object
                        bankresponse.FromXML(colpResponse, strGroupCode, strpBankID);
                        break;
                }
            }
            catch (Exception exc)
            {
                // The df field is never assigned in this class, so this check is always false
                // here.
                if (df != null)
                    df.CloseConnection();

                if (PGConfigManager.PG_PGLogFlag == "ON")
                {                }

                // Rethrowing with "throw exc" resets the stack trace to this method.
                throw exc;
            }

            return bankresponse;
        }
    }
}
