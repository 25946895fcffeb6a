using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using FT.GenericBL;


namespace FT.PG
{
    //***********************************************************************
    //Structure Name : tagBOBPGStruct
    //File Name : BOBPGRequest.cs
    //Description : This Satructure defnined based on the MSMQ Request from BOB Side
    //***********************************************************************
    public struct tagBOBPGStruct
    {
        /// <summary>
        /// Property MessageCode
        /// </summary>
        public string MessageCode { get; set; }
        /// <summary>
        /// Property UserId
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Property GroupId
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// Property Amount
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// Property TransactionId
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// Property AccountNo
        /// </summary>
        public string AccountNo { get; set; }
        /// <summary>
        /// Property HoldReleaseFlag
        /// </summary>
        public string HoldReleaseFlag { get; set; }
    }

    //***********************************************************************
    //Class Name : BOBPGRequest
    //File Name : BOBPGRequest.cs
    //Description : This class will be used to generate BOB Balance Enquiry / Fund Hold / Fund Release Request and Update in DB accordingly
    //***********************************************************************
    public class BOBPGRequest
    {
        string strQueuePath;
        MSMQHandler.OrdrEQueuewriter qwSendData;

        //***********************************************************************
        //Function Name : BOBPGRequest (Constructor)
        //File Name : BOBPGRequest.cs
        //Description : This function will instantiate the Write Path of the Queue based on the path in the Config Variable
        //***********************************************************************
        public BOBPGRequest()
        {
            // One queue writer per instance. Every request from this instance goes to the
            // configured BOB write queue in Unicode message format.
            qwSendData = new MSMQHandler.OrdrEQueuewriter(PGConfigManager.PG_BOB_WRITE_QUEUEPATH, MSMQHandler.MessageFormat.Unicode);
        }

        //***********************************************************************
        //Function Name : GenerateBytes
        //File Name : BOBPGRequest.cs
        //Description : This function will generate a fixed message type of bytes for the requests to the BOB Host
        //***********************************************************************
        private byte[] GenerateBytes(tagBOBPGStruct pBOBPGStruct)
        {
            byte[] bMessageCode, bUserId, bGroupId, bAmount, bTransactionId, bAccountNo, bHoldReleaseFlag;
            TimeSpan ts = DateTime.Now.Subtract(new DateTime(1980, 1, 1));
            double dbTimeStamp = ts.TotalSeconds;

            // ASCII encoding stores one byte per character and turns any non-ASCII character into
            // '?'. A null field makes GetBytes throw, and a null GroupId makes Trim throw.
            bMessageCode = Encoding.ASCII.GetBytes(pBOBPGStruct.MessageCode);
            bUserId = Encoding.ASCII.GetBytes(pBOBPGStruct.UserId);
            bGroupId = Encoding.ASCII.GetBytes(pBOBPGStruct.GroupId.Trim());
            bAmount = Encoding.ASCII.GetBytes(pBOBPGStruct.Amount);
            bTransactionId = Encoding.ASCII.GetBytes(pBOBPGStruct.TransactionId);
            bAccountNo = Encoding.ASCII.GetBytes(pBOBPGStruct.AccountNo);
            bHoldReleaseFlag = Encoding.ASCII.GetBytes(pBOBPGStruct.HoldReleaseFlag);

            byte[] arrMessage = null;
            // Fixed 120-byte record. The slots are MessageCode 0-9, UserId 10-29, GroupId 30-49,
            // Amount 50-69, TransactionId 70-89, AccountNo 90-109 and HoldReleaseFlag 110-119.
            // Unused bytes in a slot stay zero.
            arrMessage = new byte[120];

            // Each value must fit its slot, or it runs into the next field. A copy that passes
            // byte 120 makes BlockCopy throw.
            System.Buffer.BlockCopy(bMessageCode, 0, arrMessage, 0, bMessageCode.Length);
            System.Buffer.BlockCopy(bUserId, 0, arrMessage, 10, bUserId.Length);
            System.Buffer.BlockCopy(bGroupId, 0, arrMessage, 30, bGroupId.Length);

            System.Buffer.BlockCopy(bAmount, 0, arrMessage, 50, bAmount.Length);
            System.Buffer.BlockCopy(bTransactionId, 0, arrMessage, 70, bTransactionId.Length);
            System.Buffer.BlockCopy(bAccountNo, 0, arrMessage, 90, bAccountNo.Length);
            System.Buffer.BlockCopy(bHoldReleaseFlag, 0, arrMessage, 110, bHoldReleaseFlag.Length);

            return arrMessage;
        }

        //***********************************************************************
        //Function Name : SendDataToBOBAndUpdatedinDB
        //File Name : BOBPGRequest.cs
        //Description : This function will send the data read from DB to the BOB Host and upon getting the Response
        //              will also update the response in the BOB PG Log Table
        //***********************************************************************
        public bool SendDataToBOBAndUpdatedinDB(string strBankId, string strTxnRefNo, string strUserId, string strGroupId, int intRequestType, string strAccountNo, double dblBlockedAmt,
            double dblAvailBalance, bool bRespReceived, string strHoldReleaseFlag, string strEnteredBy, string strBatchId)
        {
            bool blnResult = true;
            try
            {
                // The database row is written before the queue send. If the send then fails, the
                // row stays updated and the method still returns false.
                Database objDB = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);

                // Values are passed by position, so their order must match the stored procedure's
                // parameter list, including the null in ninth place.
                objDB.ExecuteNonQuery("stp_PGUpdateBOBRequestResponse",
                    strBankId,
                    strTxnRefNo,
                    strUserId,
                    strGroupId,
                    intRequestType,
                    dblBlockedAmt,
                    dblAvailBalance,
                    bRespReceived,
                    null,
                    strEnteredBy,
                    strBatchId);

                tagBOBPGStruct objBOBPGStruct;
                objBOBPGStruct = new tagBOBPGStruct();
                // Only request types 1, 2 and 3 set a MessageCode. Any other value leaves it null,
                // so GenerateBytes throws after the database update has already run.
                if (intRequestType == 1)
                    objBOBPGStruct.MessageCode = PGConfigManager.PG_BOB_BALANCE_INQUIRY_REQUEST_ID;
                else if (intRequestType == 2)
                    objBOBPGStruct.MessageCode = PGConfigManager.PG_BOB_FUND_HOLD_REQUEST_ID;
                else if (intRequestType == 3)
                    objBOBPGStruct.MessageCode = PGConfigManager.PG_BOB_FUND_RELEASE_REQUEST_ID;

                objBOBPGStruct.UserId = strUserId;
                objBOBPGStruct.GroupId = strGroupId;
                // double.ToString follows the current culture and is left-padded to 16 characters.
                // For example, 1500.5 becomes "00000000001500.5". Longer values are not cut, so
                // they must still fit the 20-byte slot.
                objBOBPGStruct.Amount = dblBlockedAmt.ToString().PadLeft(16, '0');
                objBOBPGStruct.TransactionId = strTxnRefNo;
                objBOBPGStruct.AccountNo = strAccountNo;
                objBOBPGStruct.HoldReleaseFlag = strHoldReleaseFlag;

                qwSendData.WriteMessage(GenerateBytes(objBOBPGStruct));
            }
            catch (Exception)
            {
                // Any failure in the database call, the message build or the queue write ends
                // here. The caller only sees false.
                blnResult = false;
            }
            return blnResult;
        }

    }
}
