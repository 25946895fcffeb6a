using System;
using System.IO;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Appends "time : file : method : message" lines to a file named after the day (yyyyMMdd.txt)
    /// in the log folder, creating the folder when needed. Logging never throws.
    /// </summary>
    public class LogWriter
    {
        private string strLogPath;

        public LogWriter(string strpFolderPath)
        {
            strLogPath = strpFolderPath;
        }

        public void WriteLog(string strpFileName, string strpMethodName, string strpMessage)
        {
            AppendLine(strLogPath, strpFileName, strpMethodName, strpMessage);
        }

        /// <summary>
        /// Static form used by the shared classes; each module ("PG" or "DP") has its own
        /// sub-folder of PG_PGLog.
        /// </summary>
        public static void WriteLog(string strpFileName, string strpMethodName, string strpMessage, string strpModule)
        {
            AppendLine(Path.Combine(Convert.ToString(PGConfigManager.PG_PGLog), strpModule), strpFileName, strpMethodName, strpMessage);
        }

        private static void AppendLine(string strFolder, string strFileName, string strMethodName, string strMessage)
        {
            try
            {
                string strFolderPath = Convert.ToString(strFolder).Replace('\\', Path.DirectorySeparatorChar);
                if (strFolderPath.Length == 0)
                {
                    strFolderPath = ".";
                }
                Directory.CreateDirectory(strFolderPath);
                DateTime dtNow = DateTime.Now;
                File.AppendAllText(Path.Combine(strFolderPath, dtNow.ToString("yyyyMMdd") + ".txt"),
                    dtNow.ToString("HH:mm:ss") + " : " + strFileName + " : " + strMethodName + " : " + strMessage + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
