/*
 * Runs the WebAdmin stored procedures that list, view, insert, update and delete manager settings
 * rows. Each call opens its own SqlConnection from the string given to the constructor and
 * disposes it before returning. Insert and Update hand their 26 string arguments to Pair, which
 * matches them by position to the names in strSettingNames; CreateCommand then turns the
 * name/value list into stored-procedure parameters. Reads go through FillTable and let exceptions
 * escape, while writes go through ExecuteStatus, which folds every exception into -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace FT.GenericBL
{
    /// <summary>
    /// The ODIN manager settings kept in the WebAdmin database. Insert, Update and Delete return
    /// the status the procedure selects (0 done, -2 the manager IP already exists), or -1 on error.
    /// </summary>
    public class OdinManagerMaster
    {
        private string strConnectionString;

        /// <summary>
        /// Order matters here. Pair gives the i-th argument the i-th name in this list, so the list
        /// must follow the argument order of InsertOdinManagerMaster and UpdateOdinManagerMaster.
        /// Its length of 26 is also the most values Pair can take.
        /// </summary>
        private static readonly string[] strSettingNames = new string[] { "@sManagerIP", "@sMappedManagerIP", "@sPort", "@sVersion", "@sActive",
            "@sDBIP", "@sDBName", "@sDBLoginId", "@sDBPassword", "@sDealerId", "@sPassword", "@sNewpassword", "@sPasswordChangeFlag",
            "@sReconnectAttempt", "@sReconnectDelay", "@sKeepAliveDelay", "@sReadQueuePath", "@sErrorLogPath", "@sUserType", "@sLoginCode",
            "@sKeepAlive", "@sPGMessageCode", "@sEncryptionKey1", "@sEncryptionKey3", "@sGroupId", "@sWriteQueuePath" };

        public OdinManagerMaster(string strpConnectionString)
        {
            // Only the string is kept; no connection lives between calls.
            strConnectionString = strpConnectionString;
        }

        public DataTable GetOdinManagerMaster()
        {
            return FillTable("stp_GetOdinManagerSettings");
        }

        public DataTable ViewOdinManagerSettings(string strManagerIP)
        {
            return FillTable("stp_ViewOdinManagerSettings", "@sManagerIP", strManagerIP);
        }

        public int InsertOdinManagerMaster(string strManagerIP, string strMappedManagerIP, string strPort, string strVersion, string strActive,
            string strDBIP, string strDBName, string strDBLoginId, string strDBPassword, string strDealerId, string strPassword,
            string strNewpassword, string strPasswordChangeFlag, string strReconnectAttempt, string strReconnectDelay,
            string strKeepAliveDelay, string strReadQueuePath, string strErrorLogPath, string strUserType, string strLoginCode,
            string strKeepAlive, string strPGMessageCode, string strEncryptionKey1, string strEncryptionKey3, string strGroupId,
            string strWriteQueuePath)
        {
            return ExecuteStatus("stp_InsertOdinManagerSettings", Pair(strManagerIP, strMappedManagerIP, strPort, strVersion, strActive,
                strDBIP, strDBName, strDBLoginId, strDBPassword, strDealerId, strPassword, strNewpassword, strPasswordChangeFlag,
                strReconnectAttempt, strReconnectDelay, strKeepAliveDelay, strReadQueuePath, strErrorLogPath, strUserType, strLoginCode,
                strKeepAlive, strPGMessageCode, strEncryptionKey1, strEncryptionKey3, strGroupId, strWriteQueuePath));
        }

        public int UpdateOdinManagerMaster(string strManagerIP, string strMappedManagerIP, string strPort, string strVersion, string strActive,
            string strDBIP, string strDBName, string strDBLoginId, string strDBPassword, string strDealerId, string strPassword,
            string strNewpassword, string strPasswordChangeFlag, string strReconnectAttempt, string strReconnectDelay,
            string strKeepAliveDelay, string strReadQueuePath, string strErrorLogPath, string strUserType, string strLoginCode,
            string strKeepAlive, string strPGMessageCode, string strEncryptionKey1, string strEncryptionKey3, string strGroupId,
            string strWriteQueuePath)
        {
            return ExecuteStatus("stp_UpdateOdinManagerSettings", Pair(strManagerIP, strMappedManagerIP, strPort, strVersion, strActive,
                strDBIP, strDBName, strDBLoginId, strDBPassword, strDealerId, strPassword, strNewpassword, strPasswordChangeFlag,
                strReconnectAttempt, strReconnectDelay, strKeepAliveDelay, strReadQueuePath, strErrorLogPath, strUserType, strLoginCode,
                strKeepAlive, strPGMessageCode, strEncryptionKey1, strEncryptionKey3, strGroupId, strWriteQueuePath));
        }

        public int DeleteOdinManagerMaster(string strManagerIP)
        {
            return ExecuteStatus("stp_DeleteOdinManagerSettings", new string[] { "@sManagerIP", strManagerIP });
        }

        private static string[] Pair(params string[] strValues)
        {
            // Builds a flat name, value, name, value array; for example, Pair("a", "b") gives {
            // "@sManagerIP", "a", "@sMappedManagerIP", "b" }. Calls must pass at most 26 values,
            // since a 27th would index past the end of strSettingNames and throw
            // IndexOutOfRangeException.
            string[] strPairs = new string[strValues.Length * 2];
            for (int i = 0; i < strValues.Length; i++)
            {
                strPairs[2 * i] = strSettingNames[i];
                strPairs[2 * i + 1] = strValues[i];
            }
            return strPairs;
        }

        private SqlCommand CreateCommand(SqlConnection conWebAdmin, string strProcedure, string[] strNameValues)
        {
            SqlCommand cmdProcedure = new SqlCommand(strProcedure, conWebAdmin);
            cmdProcedure.CommandType = CommandType.StoredProcedure;
            // Steps two at a time over name/value pairs. The i + 1 bound ignores an unpaired
            // trailing name, and an empty array leaves the procedure without parameters, as
            // GetOdinManagerMaster calls it.
            for (int i = 0; i + 1 < strNameValues.Length; i += 2)
            {
                // A null value is replaced by DBNull.Value so the parameter is still sent, as SQL
                // NULL. AddWithValue infers the parameter type from the .NET string.
                cmdProcedure.Parameters.AddWithValue(strNameValues[i], (object)strNameValues[i + 1] ?? DBNull.Value);
            }
            return cmdProcedure;
        }

        private DataTable FillTable(string strProcedure, params string[] strNameValues)
        {
            using (SqlConnection conWebAdmin = new SqlConnection(strConnectionString))
            {
                DataTable dtResult = new DataTable();
                // The connection is not opened here because SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again once the table is filled.
                new SqlDataAdapter(CreateCommand(conWebAdmin, strProcedure, strNameValues)).Fill(dtResult);
                return dtResult;
            }
        }

        private int ExecuteStatus(string strProcedure, string[] strNameValues)
        {
            try
            {
                using (SqlConnection conWebAdmin = new SqlConnection(strConnectionString))
                {
                    conWebAdmin.Open();
                    // The status is the first column of the first row the procedure selects. When
                    // it selects no row, ExecuteScalar gives null and Convert.ToInt32 turns that
                    // into 0.
                    return Convert.ToInt32(CreateCommand(conWebAdmin, strProcedure, strNameValues).ExecuteScalar());
                }
            }
            catch (Exception)
            {
                // Any failure ends here as -1 with the exception discarded, whether it came from
                // opening the connection, running the procedure or converting its result.
                return -1;
            }
        }
    }
}
