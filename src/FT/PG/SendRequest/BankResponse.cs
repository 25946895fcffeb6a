/*
 * Turns a payment provider's reply into one result object with a common shape. The caller picks
 * the parser that matches the reply format: FromQueryString for posted name/value pairs, one of
 * the two FromXML overloads, or ParseResponse. It also passes a bank ID, which decides the field
 * names and the rules used to read that provider's reply. Each parser writes private fields that
 * are read back through get-only properties, and reduces the outcome to a ResponseCode where 0 is
 * success and 1 is failure. A parser overwrites only the fields it touches, so an instance reused
 * across calls keeps values left by an earlier parse.
 */
using System;
using System.Collections.Specialized;
using FT.PG.PaymentGatewayLog;
namespace FT.PG.SendRequest
{
	
	public class BankResponse
	{
		#region private Variable declaration

		double dblAmount;
		double dblServiceChargeAmount;
		/// <summary>
		/// Holds 0 for success or 1 for failure once a parser has run. It stays at 0 on a new
		/// instance until some branch assigns it.
		/// </summary>
		int	iResponseCode;
		string strFromCustomerId="";
		string strAgencyId="";
		string strCurrency="";
		string strTransactionReferenceNo="";
		/// <summary>
		/// Starts as null, unlike most string fields here, which start empty. It is set only by the
		/// parsers and branches that assign it, so a caller can still read null.
		/// </summary>
		string strBankID;
		string strTransactionId="";
		/// <summary>
		/// Stays null unless a parser branch or the setter below assigns it.
		/// </summary>
		string strINBRefNo;
		string strFromAccountNo="";
		/// <summary>
		/// Remains a space unless a branch reads a status character into it. Only the fixed-tag XML
		/// path and one query-string branch do so.
		/// </summary>
		char cSuccessFlag=' ';
		char cFailureFlag=' ';
		string strBlockThirdParty="";
		string strResponseMessage="";
		string strDate="";
		string strBankRefNo="";
		/// <summary>
		/// Defaults to "N". Only one query-string branch replaces it, and it stores the raw STATUS
		/// value rather than a normalized flag.
		/// </summary>
		string strPaid="N";
		string strProduct="";
		string strFailureCode="0";
		string strATOMRefNo="";
		/// <summary>
		/// Stays empty until FromXML sets the hold or release marker, or a query-string branch
		/// copies or sets one.
		/// </summary>
		string strMessageId="";

		#endregion

		public BankResponse()
		{
		}		
		
		public string TransactionReferenceNo
		{
			get
			{
				return strTransactionReferenceNo;
			}
		}

		public int ResponseCode
		{
			get
			{
				return iResponseCode;
			}
		}

		public string AgencyID
		{
			get
			{
				return strAgencyId;
			}
		}

		public string BankID
		{
			get
			{
				return strBankID;
			}
		}

		//Response from Service
		public string ResponseMessage
		{ 
			get
			{
				return strResponseMessage;
			}
		}			
		
		//From Parse Response
		public string FromCustomerId
		{
			get
			{
				return strFromCustomerId;
			}
		}

		public string Currency
		{
			get
			{
				return strCurrency;
			}
		}

		public double Amount
		{
			get
			{
				return dblAmount;
			}
		}

		public string FromAccountNo
		{
			get
			{
				return strFromAccountNo;
			}
		}

		public double ServiceChargeAmount
		{
			get
			{
				return dblServiceChargeAmount;
			}
		}

		public char SuccessFlag
		{
			get
			{
				return cSuccessFlag;
			}
		}

		public char FailureFlag
		{
			get
			{
				return cFailureFlag;
			}
		}		

		
		public string Date
		{
			get
			{
				return strDate;
			}
		}

		public string BankRefNo
		{
			get
			{
				return strBankRefNo;
			}
		}

		public string ATOMRefNo
		{
			get
			{
				return strATOMRefNo;
			}
		}

		public string Paid
		{
			get
			{
				return strPaid;
			}
		}



		/// <summary>
		/// This is settable from outside, and FromXML writes through this property before testing
		/// its value. Any value assigned earlier is replaced when FromXML runs.
		/// </summary>
		public string TransactionId
		{
			get
			{
				return strTransactionId;
			}
			set
			{
				strTransactionId=value;
			}
		}

		public string MessageId
		{
			get
			{
				return strMessageId;
			}
		}

		public string Product
		{
			get
			{
				return strProduct;
			}
		}

		public string FailureCode
		{
			get
			{
				return strFailureCode;
			}
		}

		/// <summary>
		/// Besides the setter, several query-string branches fill this from the reply, each with
		/// its own key.
		/// </summary>
		public string INBRefNo
		{
			get
			{
				return strINBRefNo;
			}
			set
			{
				strINBRefNo=value;
			}
		}

		/// <summary>
		/// Reads the reply from a name/value collection through StructGen.GetValue, using fixed
		/// keys. strpGroupCode takes no part in the result.
		/// </summary>
		public void FromXML(NameValueCollection colpResponse,string strpGroupCode,string strpBankId)
		{			
			StructGen objStructGen=new StructGen();

			strBankRefNo=objStructGen.GetValue(colpResponse,"REFNO");
			strAgencyId=objStructGen.GetValue(colpResponse,"AGENCYID");
			strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TXNREFNO");
			strFromAccountNo=objStructGen.GetValue(colpResponse,"HOLDACCTNO");
			// There is no try/catch in this method. A RESPCODE that int.Parse cannot read throws
			// to the caller, and the references assigned above keep their new values.
			iResponseCode=int.Parse(objStructGen.GetValue(colpResponse,"RESPCODE"));

			if(iResponseCode==0)
			{
				strResponseMessage="Transaction Completed Successfully.";
				
			}
			else
			{
				// Any nonzero code is reduced to 1. For example, RESPCODE "57" becomes 1 with
				// message "Transaction Failed. " followed by the provider's RESPMSG.
				iResponseCode=1;
				strResponseMessage = "Transaction Failed. "+objStructGen.GetValue(colpResponse,"RESPMSG");

			}

			strBankID=strpBankId;

			//For Hold Transaction it should always be 17P
			strMessageId="17P";
			// The ID is stored through the TransactionId property and then compared. Only "7003"
			// switches the marker from 17P to 17N; any other value, including empty, keeps 17P.
			TransactionId=objStructGen.GetValue(colpResponse,"TRANSACTIONID");
			if(TransactionId=="7003")
			{
				//For Release It Will be 17N
				strMessageId="17N";
			}
		}

		/// <summary>
		/// Works like the collection overload but reads from a raw string with
		/// StructGen.GetAtrribute. One bank ID uses a separate set of keys and a status character
		/// instead of a numeric code.
		/// </summary>
		public void FromXML(string colpResponse,string strpGroupCode,string strpBankId)
		{			
			StructGen objStructGen=new StructGen();

			if(strpBankId=="TechView1")
			{
				strBankID=strpBankId;
				// Only replies that contain the literal MRCTTXNID tag are parsed. Without it, the
				// method records a failure and leaves the reference fields as they were.
				if(colpResponse.Contains("<MRCTTXNID>"))
				{
					strBankRefNo=objStructGen.GetAtrribute(colpResponse,"BANKTXNID");
					strTransactionReferenceNo=objStructGen.GetAtrribute(colpResponse,"MRCTTXNID");
					strAgencyId=objStructGen.GetAtrribute(colpResponse,"MRCTCODE");
					// Convert.ToChar(string) throws unless the status is exactly one character,
					// and nothing here catches that exception.
					cSuccessFlag = Convert.ToChar(objStructGen.GetAtrribute(colpResponse,"TXNSTATUS"));
					// Both 'Y' and 'T' count as success. Any other character, for example 'N', is
					// a failure.
					if(cSuccessFlag == 'Y' || cSuccessFlag == 'T')
					{
						iResponseCode=0;
				
						strResponseMessage="Transaction Completed Successfully.";
						
					}
					else
					{
						iResponseCode=1;
						strResponseMessage = "Transaction Failed. ";

					}
				}
				else
				{
					iResponseCode=1;
					strResponseMessage = "Transaction Failed. ";
				}
			}
			else
			{
				strBankRefNo=objStructGen.GetAtrribute(colpResponse,"REFNO");
				strAgencyId=objStructGen.GetAtrribute(colpResponse,"AGENCYID");
				strTransactionReferenceNo=objStructGen.GetAtrribute(colpResponse,"TXNREFNO");
				strFromAccountNo=objStructGen.GetAtrribute(colpResponse,"HOLDACCTNO");
				// From here on the code repeats the collection overload: the same keys, the same
				// reduction of nonzero codes to 1, and the same 17P/17N choice.
				iResponseCode=int.Parse(objStructGen.GetAtrribute(colpResponse,"RESPCODE"));

				if(iResponseCode==0)
				{
					strResponseMessage="Transaction Completed Successfully.";
				
				}
				else
				{
					iResponseCode=1;
					strResponseMessage = "Transaction Failed. "+objStructGen.GetAtrribute(colpResponse,"RESPMSG");

				}

				strBankID=strpBankId;

				//For Hold Transaction it should always be 17P
				strMessageId="17P";
				TransactionId=objStructGen.GetAtrribute(colpResponse,"TRANSACTIONID");
				if(TransactionId=="7003")
				{
					//For Release It Will be 17N
					strMessageId="17N";
				}
			}
		}

		/// <summary>
		/// Chooses a branch by an exact, case-sensitive match on strpBankId. An ID that matches no
		/// branch changes no field, so ResponseCode keeps its prior value.
		/// </summary>
		public void FromQueryString(NameValueCollection colpResponse,string strpGroupCode,string strpBankId,
			string strBlockThirdParty)
		{
			// The outer catch sets the code to 1 when any branch throws, for example on an
			// unparsable amount or a missing split part. Fields assigned before the exception keep
			// their values.
			try
			{
				StructGen objStructGen=new StructGen();

				if(strpBankId=="ICI")
				{
					strBankRefNo=objStructGen.GetValue(colpResponse,"BID");
					strBankID=strpBankId;
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"PRN");
					string strAmount=objStructGen.GetValue(colpResponse,"AMT");
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency = objStructGen.GetValue(colpResponse, "CRN");
					strResponseMessage=objStructGen.GetValue(colpResponse,"PAID");
					// Only "Y" or "y" after trimming counts as paid. The raw PAID text is left in
					// ResponseMessage.
					if(strResponseMessage.Trim()=="Y" || strResponseMessage.Trim()=="y")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
				}
				else if(strpBankId=="ATOMPG" || strpBankId=="ATOMPGDC" || strpBankId=="UPIATOM")
				{
					strBankID=strpBankId;
					strBankRefNo=objStructGen.GetValue(colpResponse,"BID");
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"MerchantTxnID");
					string strAmount=objStructGen.GetValue(colpResponse,"AMT");
					dblAmount=Convert.ToDouble(strAmount);
					// The currency is fixed to INR here and is not read from the reply.
					strCurrency = "INR";
					if(objStructGen.GetValue(colpResponse,"STATUS").ToUpper().Trim()=="SUCCESS")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
				}
				else if(strpBankId=="PNBHOLD")
				{

					// The comparison trims the message and upper-cases it, so "success " matches.
					// The raw message is kept.
					strResponseMessage=objStructGen.GetValue(colpResponse,"Message");
					if(strResponseMessage.Trim().ToUpper()=="SUCCESS")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"BlockTranNum");
					strBankRefNo=objStructGen.GetValue(colpResponse,"TransactionId");
					dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"Amount"));
					strMessageId=objStructGen.GetValue(colpResponse,"msgId");

				}				
				else if(strpBankId=="CBIHOLD")
				{
					// A null collection makes this branch set nothing, so ResponseCode is not
					// changed.
					if(colpResponse!=null)
					{
						strFromAccountNo=objStructGen.GetValue(colpResponse,"acct_no");
						strINBRefNo=objStructGen.GetValue(colpResponse,"inbrefno");
						strBankRefNo = objStructGen.GetValue(colpResponse, "inbrefno");
						dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"lien_amt"));
						strFromCustomerId=objStructGen.GetValue(colpResponse,"cust_id");
						
						// The status decides the code before the message is overwritten with desc
						// just below. ResponseMessage therefore ends up holding the description,
						// not "Y".
						strResponseMessage=objStructGen.GetValue(colpResponse,"status");
						if(strResponseMessage.Trim()=="Y")
						{
							iResponseCode=0;
						}
						else
						{
							iResponseCode=1;
						}
						strResponseMessage=objStructGen.GetValue(colpResponse,"desc");
						strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"req_id");
						string strCategory=string.Empty;
						strCategory=objStructGen.GetValue(colpResponse,"cat");
						// Only the category "unmark" sets the 17N marker and replaces the lien
						// amount with unlien_amt. Any other category leaves MessageId alone and
						// keeps lien_amt as the amount.
						if(strCategory=="unmark")
						{
							//Release Flag
							strMessageId="17N";
							dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"unlien_amt"));
						}
					}
				}
				else if(strpBankId=="TechView1")
				{
					// This branch sets no BankID and copies RESPCODE unchanged. A reply code of 57
					// stays 57 instead of becoming 1.
					strBankRefNo=objStructGen.GetValue(colpResponse,"REFNO");
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TXNREFNO");
					dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"AMT"));
					iResponseCode=int.Parse(objStructGen.GetValue(colpResponse,"RESPCODE"));
					strResponseMessage=objStructGen.GetValue(colpResponse,"RESPMSG");
				}
				else if(strpBankId=="CITI")
				{
					try
					{
						string strValues;
						// The whole reply is one pipe-separated field, and the raw string stays in
						// ResponseMessage until an outcome replaces it.
						strResponseMessage=objStructGen.GetValue(colpResponse,"CititoMall");
						string[] strTemp=strResponseMessage.Split('|');
						if(strTemp.Length==0)
						{
							iResponseCode=1;
							strResponseMessage="Transaction Failed";
						}
						else
						{
							//Get Response
							if(strTemp[0]=="0130")
							{
								// The layout works by index. For example,
								// "0130|a|1|M01|R9|250.50|Y:|B77" gives enrolled "1", agency M01,
								// reference R9, amount 250.5, status "Y:" (success) and bank
								// reference B77. A reply with fewer than eight parts throws into
								// the inner catch, which sets the code to 1.
								strValues=strTemp[2];
								if(strValues=="1")
								{
									//Card Successfully Enrolled
									strAgencyId=strTemp[3];
									strTransactionReferenceNo=strTemp[4];
									dblAmount=double.Parse(strTemp[5]);
									strValues=strTemp[6];
									if(strValues=="Y:")
									{
										//Transaction Success
										iResponseCode=0;
										strResponseMessage="Success";
									}
									else
									{
										//Transaction Failed
										iResponseCode=1;
										strResponseMessage="Transaction Failed";
									}
									//Get Bank Reference Number
									strBankRefNo=strTemp[7];
									
								}
								else
								{
									//Card Not Enrolled. Invalid Card
									iResponseCode=1;
									strResponseMessage="Transaction Failed";
								}
							}
							else
							{
								//Unknown Transaction
								iResponseCode=1;
								strResponseMessage="Transaction Failed";
							}
							
						}
					}
					catch
					{
						//Unknown Error
						iResponseCode=1;
					}
				}
				else if(strpBankId=="YES")
				{
					strAgencyId=objStructGen.GetValue(colpResponse,"fldMerchCode");
					strFromCustomerId=objStructGen.GetValue(colpResponse,"fldClientCode");
					// This tests the method parameter, not the field of the same name. "1" keeps
					// the client account number, and any other value stores "-".
					if(strBlockThirdParty=="1")
					{
						strFromAccountNo=objStructGen.GetValue(colpResponse,"fldClientAcctNo");
					}
					else
					{
						strFromAccountNo="-";
					}
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"fldMerchRefNbr");
					strDate=objStructGen.GetValue(colpResponse,"fldDatTimeTxn");
					dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"fldTxnAmt"));
					dblServiceChargeAmount=double.Parse(objStructGen.GetValue(colpResponse,"fldTxnScAmt"));
					strBankRefNo=objStructGen.GetValue(colpResponse,"BankRefNo");
					strResponseMessage=objStructGen.GetValue(colpResponse,"Message");
					// An empty flgSuccess makes the [0] index throw, and the outer catch then sets
					// the code to 1.
					cSuccessFlag=objStructGen.GetValue(colpResponse,"flgSuccess")[0];
				
					// The outcome depends on the bank reference and the message, not on
					// flgSuccess. A bank ref of "0" or blank fails. A ref of "B12" with an empty
					// message fails. "B12" with the message "OK" succeeds.
					if(BankRefNo.Trim()=="" || BankRefNo.Trim()=="0")
					{
						iResponseCode=1;
					}
					else
					{
						if(ResponseMessage=="")
						{
							iResponseCode=1;
						}
						else
						{
							iResponseCode=0;
						}
					}
				}
				else if(strpBankId=="TMB")
				{
					//paid			
					strPaid=objStructGen.GetValue(colpResponse,"STATUS");
					// Only "Y" or "y" after trimming is success. The raw status stays in Paid.
					if(strPaid.Trim()!="Y" && strPaid.Trim()!="y")
					{
						iResponseCode=1;
						strResponseMessage="Transaction Failed";
					}
					else
					{
						iResponseCode=0;
						strResponseMessage="Success";
					}
					strFromCustomerId=objStructGen.GetValue(colpResponse,"ITC");
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TxnRefNo");
					strBankRefNo=objStructGen.GetValue(colpResponse,"BankRefNo");
					dblAmount=double.Parse(objStructGen.GetValue(colpResponse,"AMT"));
				}
				else if(strpBankId=="KOTAK")
				{
					// The pipe-separated msg must have at least eight parts. Part 4 is the
					// reference, part 5 the amount, part 6 the status and part 7 the bank
					// reference. Fewer parts throw into the outer catch.
					string[] temp=objStructGen.GetValue(colpResponse,"msg").Split('|');					
					
					strBankRefNo=temp[7];
					strBankID=strpBankId;
					strTransactionReferenceNo=temp[4];
					string strAmount=temp[5];
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
					strResponseMessage=temp[6];
					if(strResponseMessage.Trim()=="Y")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
				}
				else if(strpBankId=="UPIHDFC")
				{
					// The layout is: part 0 bank reference, part 1 transaction reference, part 2
					// amount and part 4 status. Fewer than five parts throws into the outer catch.
					string[] temp=objStructGen.GetValue(colpResponse,"msg").Split('|');	
					
					strBankID=strpBankId;
					strTransactionReferenceNo=temp[1];
					strBankRefNo=temp[0];
					string strAmount=temp[2];
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
					if(temp[4].Trim()=="SUCCESS")
					{
						iResponseCode=0;
					}
					else
					{
						
						iResponseCode=1;
					}
				}
				else if(strpBankId=="UPIRAZORPAY" || strpBankId=="RAZORPAY")
				{
					strBankID=strpBankId;
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TxnRefNo");
					strBankRefNo=objStructGen.GetValue(colpResponse,"BankRefNo");
					string strAmount=objStructGen.GetValue(colpResponse,"Amount");
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
					string strStatus=objStructGen.GetValue(colpResponse,"Status");
					strResponseMessage=objStructGen.GetValue(colpResponse,"StatusDescription");
					strINBRefNo=objStructGen.GetValue(colpResponse,"UPIPaymentId"); 
					// The status is trimmed and upper-cased, so "paid" also counts as success. The
					// description and payment ID are stored whatever the outcome.
					if(strStatus.Trim().ToUpper()=="PAID")
					{
						iResponseCode=0;
					}
					else
					{
						
						iResponseCode=1;
					}
				}

				else if(strpBankId=="PAYTM" || strpBankId=="UPIPAYTM")
				{
					strBankID=strpBankId;
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"ORDERID");
					strBankRefNo=objStructGen.GetValue(colpResponse,"TXNID");
					string strAmount=objStructGen.GetValue(colpResponse,"TXNAMOUNT");
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
					string strStatus=objStructGen.GetValue(colpResponse,"STATUS");
					strResponseMessage=objStructGen.GetValue(colpResponse,"RESPMSG");
					strINBRefNo=objStructGen.GetValue(colpResponse,"BANKTXNID"); 
					// Only the trimmed status TXN_SUCCESS, in any case, gives 0. RESPMSG is kept
					// as the message whatever the outcome.
					if(strStatus.Trim().ToUpper()=="TXN_SUCCESS")
					{
						iResponseCode=0;
					}
					else
					{
						
						iResponseCode=1;
					}
				}
				else if(strpBankId=="PAYU" || strpBankId=="UPIPAYU")
				{
					strBankID=strpBankId;
					// The keys are mapped the opposite way from the branch above: TXNID becomes
					// the transaction reference and ORDERID the bank reference. On success,
					// RESPMSG is replaced by a fixed message.
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TXNID");
					strBankRefNo=objStructGen.GetValue(colpResponse,"ORDERID");
					string strAmount=objStructGen.GetValue(colpResponse,"TXNAMOUNT");
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
					string strStatus=objStructGen.GetValue(colpResponse,"STATUS");
					strResponseMessage=objStructGen.GetValue(colpResponse,"RESPMSG");
					strINBRefNo=objStructGen.GetValue(colpResponse,"BANKTXNID"); 
					if(strStatus.Trim().ToUpper()=="SUCCESS")
					{
						iResponseCode=0;
						strResponseMessage="Transaction Updated Successfully";
					}
					else
					{
						
						iResponseCode=1;
					}
				}
				else if(strpBankId=="IOB")
				{
					// The layout is: part 0 status, which also becomes the message, part 1 bank
					// reference, part 2 transaction reference and part 3 amount.
					string[] temp=objStructGen.GetValue(colpResponse,"msg").Split('|');		
					
					strResponseMessage=temp[0];
					strBankRefNo=temp[1];
					strBankID=strpBankId;
					strTransactionReferenceNo=temp[2];
					string strAmount=temp[3];
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency="INR";
				
					if(strResponseMessage.Trim()=="SUCCESS")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
				}
				else if(strpBankId=="UTI")
				{
					strBankRefNo=objStructGen.GetValue(colpResponse,"BID");
					strBankID=strpBankId;
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"PRN");
					string strAmount=objStructGen.GetValue(colpResponse,"AMT");
					dblAmount=Convert.ToDouble(strAmount);
					strCurrency = objStructGen.GetValue(colpResponse, "CRN");
					strResponseMessage=objStructGen.GetValue(colpResponse,"PAID");
					if(strResponseMessage.Trim()=="Y" || strResponseMessage.Trim()=="y")
					{
						iResponseCode=0;
					}
					else
					{
						iResponseCode=1;
					}
				}
				else if(strpBankId=="FED")
				{
					strBankRefNo=objStructGen.GetValue(colpResponse,"BID");
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"PRN");
					// The reference is cut at the first '.', so "100245.2" becomes "100245".
					// Without a dot, IndexOf returns -1 and Substring throws. The outer catch then
					// sets the code to 1, and the full PRN stays stored.
					strTransactionReferenceNo = strTransactionReferenceNo.Substring(0, strTransactionReferenceNo.IndexOf('.'));
					dblAmount=Convert.ToDouble(objStructGen.GetValue(colpResponse,"AMT"));
					strCurrency="INR";
					string strStatus = objStructGen.GetValue(colpResponse, "STATUS");
					if(strStatus.Trim().ToUpper()=="S")
					{
						iResponseCode=0;
						strResponseMessage="Transcation Success";
					}
					else
					{
						iResponseCode=1;
						strResponseMessage="Transcation Fail";
					}
				}
				else if(strpBankId=="PNBDIRECT")
				{
					strBankRefNo=objStructGen.GetValue(colpResponse,"BID");
					strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"PRN");					
					dblAmount=Convert.ToDouble(objStructGen.GetValue(colpResponse,"AMT"));
					strCurrency="INR";
					// The status is read from TXN_STATUS, trimmed and compared case-insensitively
					// with SUCCESS. A fixed success or failure text replaces the message.
					string strStatus = objStructGen.GetValue(colpResponse, "TXN_STATUS");
					if(strStatus.Trim().ToUpper()=="SUCCESS")
					{
						iResponseCode=0;
						strResponseMessage="Transcation Success";
					}
					else
					{
						iResponseCode=1;
						strResponseMessage="Transcation Fail";
					}
				}
			}
			catch(Exception)
			{
				iResponseCode=1;
			}
		}		

		/// <summary>
		/// Handles another reply layout, read through StructGen.GetValue. It has no try/catch, so
		/// an unreadable SRCAMT throws to the caller after the references are set. A TXNSTATUS of
		/// "S" or "T" is success, and anything else, for example "F", is failure. The raw status is
		/// then replaced by fixed text.
		/// </summary>
		public void ParseResponse(NameValueCollection colpResponse,string strpGroupCode,string strpBankId)
		{			
			StructGen objStructGen=new StructGen();

			strTransactionReferenceNo=objStructGen.GetValue(colpResponse,"TPSLTXNID");
			strBankID=strpBankId;
			strBankRefNo=objStructGen.GetValue(colpResponse,"BANKTXNID");
			dblAmount=Convert.ToDouble(objStructGen.GetValue(colpResponse,"SRCAMT"));			
			strResponseMessage=objStructGen.GetValue(colpResponse,"TXNSTATUS");

			if(strResponseMessage=="S" || strResponseMessage=="T")
			{
				iResponseCode=0;
				strResponseMessage="Transaction Completed Successfully.";
				
			}
			else
			{
				iResponseCode=1;
				strResponseMessage = "Transaction Failed.";

			}

		}		
		

	}
}
