/*
 * Appends timestamped messages to one text file per day, inside a folder given at construction
 * that the constructor creates if missing; each entry is followed by a line of 20 asterisks.
 */
using System;
using System.IO;

namespace FT.PG.PaymentGatewayLog
{
	public class PaymentGatewayLogWriter
	{
		StreamWriter swLog;

		string strLogPath;
		public PaymentGatewayLogWriter(string strpFolderpath)
		{
			strLogPath=strpFolderpath;
			if(!Directory.Exists(strLogPath))
			{
				Directory.CreateDirectory(strLogPath);
			}
			// Adds a trailing backslash so the file name built in WriteLog lands inside the
			// folder.
			if(!strLogPath.EndsWith("\\"))
			{
				strLogPath+="\\";
			}
		}
		public void WriteLog(string strpMessage)
		{
			// Any failure while opening or writing the file is swallowed, so WriteLog never throws
			// to its caller.
			try
			{
				// Year, month and day are zero-padded to 4, 2 and 2 digits, so month 3 becomes
				// "03", and append mode adds to that day's file.
				swLog=new StreamWriter(strLogPath
					+Convert.ToString(DateTime.Now.Year).PadLeft(4,'0')
					+Convert.ToString(DateTime.Now.Month).PadLeft(2,'0')
					+Convert.ToString(DateTime.Now.Day).PadLeft(2,'0')
					+".txt",
					true);
				swLog.WriteLine(
					Convert.ToString(DateTime.Now.Hour).PadLeft(2,'0')+":"
					+Convert.ToString(DateTime.Now.Minute).PadLeft(2,'0')+":"
					+Convert.ToString(DateTime.Now.Second).PadLeft(2,'0')
					+" : "+strpMessage);
                swLog.WriteLine(new String('*', 20));
				swLog.Close();
			}
			catch(Exception)
			{
			}

		}
	}
	
}
