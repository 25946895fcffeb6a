/*
 * Wraps one SqlConnection per instance, which every Execute method shares through the private
 * Execute. Execute reopens the connection when it is not open, builds a command with no timeout,
 * runs the caller's delegate on it, and maps any exception into the ref error outputs. Results
 * come back through locals captured by the delegates, so a failed call leaves those locals at
 * their starting values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace GenericDBManipulation
{
    /// <summary>
    /// Runs SQL text on one connection, opened on first use and again after CloseConnection.
    /// Each Execute method sets iErrorNo to 0 on success, or to the error number (SQL Server's,
    /// or -1 for other errors) with the message in strErrorMsg; it then returns null.
    /// </summary>
    public class DataFetcher
    {
        private SqlConnection conDatabase;

        public DataFetcher(string strConnectionString)
        {
            conDatabase = new SqlConnection(strConnectionString);
        }

        public bool IsConnected
        {
            get { return conDatabase.State == ConnectionState.Open; }
        }

        public void CloseConnection()
        {
            // The next Execute call reopens the connection, so an instance can be reused after
            // closing.
            conDatabase.Close();
        }

        public DataSet ExecuteDataSet(string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            DataSet dsResult = new DataSet();
            if (Execute(delegate(SqlCommand cmdSql) { new SqlDataAdapter(cmdSql).Fill(dsResult); }, strSql, ref iErrorNo, ref strErrorMsg))
            {
                return dsResult;
            }
            return null;
        }

        public DataTable ExecuteTable(string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            return ExecuteTable(strSql, ref iErrorNo, ref strErrorMsg, 0);
        }

        /// <summary>
        /// Returns the result set at iTableIndex.
        /// </summary>
        public DataTable ExecuteTable(string strSql, ref int iErrorNo, ref string strErrorMsg, int iTableIndex)
        {
            DataSet dsResult = ExecuteDataSet(strSql, ref iErrorNo, ref strErrorMsg);
            if (dsResult == null)
            {
                return null;
            }
            // An index past the last result set gives an empty table rather than null, so null
            // keeps meaning an error. For a batch returning two sets, index 2 gives an empty
            // table.
            return dsResult.Tables.Count > iTableIndex ? dsResult.Tables[iTableIndex] : new DataTable();
        }

        public int ExecuteQuery(string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            int iRows = 0;
            // ExecuteNonQuery reports -1 when the batch contains no insert, update or delete, and
            // iRows stays 0 when Execute fails. Check iErrorNo rather than the count.
            Execute(delegate(SqlCommand cmdSql) { iRows = cmdSql.ExecuteNonQuery(); }, strSql, ref iErrorNo, ref strErrorMsg);
            return iRows;
        }

        public object ExecuteScalar(string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            object objResult = null;
            // A null result can mean either a failure or an empty result set; only iErrorNo tells
            // them apart.
            Execute(delegate(SqlCommand cmdSql) { objResult = cmdSql.ExecuteScalar(); }, strSql, ref iErrorNo, ref strErrorMsg);
            return objResult;
        }

        /// <summary>
        /// The reader keeps the connection busy until it is closed.
        /// </summary>
        public SqlDataReader ExecuteReader(string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            SqlDataReader drResult = null;
            Execute(delegate(SqlCommand cmdSql) { drResult = cmdSql.ExecuteReader(); }, strSql, ref iErrorNo, ref strErrorMsg);
            return drResult;
        }

        private bool Execute(Action<SqlCommand> actCommand, string strSql, ref int iErrorNo, ref string strErrorMsg)
        {
            iErrorNo = 0;
            strErrorMsg = "";
            try
            {
                if (conDatabase.State != ConnectionState.Open)
                {
                    // Open throws on a connection that is not Closed, for example one left Broken,
                    // so the connection is closed first. Close on an already closed connection
                    // does nothing.
                    conDatabase.Close();
                    conDatabase.Open();
                }
                SqlCommand cmdSql = new SqlCommand(strSql, conDatabase);
                // A timeout of 0 means no limit, so a long query blocks the caller until the
                // server finishes.
                cmdSql.CommandTimeout = 0;
                actCommand(cmdSql);
                return true;
            }
            catch (SqlException sqlEx)
            {
                // A SqlException with Number 0 is reported as -1, so that 0 in iErrorNo keeps
                // meaning success.
                iErrorNo = sqlEx.Number != 0 ? sqlEx.Number : -1;
                strErrorMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                iErrorNo = -1;
                strErrorMsg = ex.Message;
            }
            return false;
        }
    }
}
