// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library Data Access
// Application Block, in the locally modified build that takes a connection string) for local runs:
// NuGet does not serve that build. Only the members PGAdmin calls are here, and they do the real
// work over System.Data.SqlClient: a stored procedure with positional values is run as the text
// batch "EXEC proc @p0, @p1, ..." with one parameter per value, on a connection opened and closed
// for each call.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Creates a <see cref="Database"/> for a SqlClient connection string. The callers always pass
    /// the connection string itself (never a configuration name).
    /// </summary>
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string connectionString)
        {
            return new Database(connectionString);
        }

        /// <summary>
        /// The second argument of the original (always <c>true</c> at the callers) marks the first
        /// argument as a connection string rather than a configuration name; here the first
        /// argument is always a connection string, so it changes nothing.
        /// </summary>
        public static Database CreateDatabase(string connectionString, bool isConnectionString)
        {
            return new Database(connectionString);
        }
    }

    /// <summary>
    /// A SQL Server database reached through System.Data.SqlClient.
    /// </summary>
    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("A connection string is required.", "connectionString");
            }
            this.connectionString = connectionString;
        }

        /// <summary>Runs the procedure and returns every result set it produces (Table, Table1, ...).</summary>
        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = CreateCommand(connection, storedProcedureName, parameterValues))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>Runs the procedure and returns the number of rows affected.</summary>
        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = CreateCommand(connection, storedProcedureName, parameterValues))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the procedure and returns the first column of the first row (or null).</summary>
        public object ExecuteScalar(string storedProcedureName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = CreateCommand(connection, storedProcedureName, parameterValues))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private static SqlCommand CreateCommand(SqlConnection connection, string storedProcedureName, object[] parameterValues)
        {
            if (string.IsNullOrEmpty(storedProcedureName) || storedProcedureName.Trim().Length == 0)
            {
                throw new ArgumentException("A stored procedure name is required.", "storedProcedureName");
            }

            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.Text;

            StringBuilder text = new StringBuilder("EXEC ");
            text.Append(storedProcedureName.Trim());

            int count = parameterValues == null ? 0 : parameterValues.Length;
            for (int i = 0; i < count; i++)
            {
                string name = "@p" + i;
                text.Append(i == 0 ? " " : ", ").Append(name);
                command.Parameters.AddWithValue(name, ToParameterValue(parameterValues[i]));
            }

            command.CommandText = text.ToString();
            return command;
        }

        private static object ToParameterValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is char)
            {
                return value.ToString();
            }
            return value;
        }
    }
}
