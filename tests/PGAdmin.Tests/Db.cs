using System.Data;
using System.Data.SqlClient;

namespace PGAdmin.Tests
{
    /// <summary>
    /// SQL the tests run on the local databases directly, to seed rows and read what a screen wrote.
    /// </summary>
    internal static class Db
    {
        /// <summary>Runs SQL with @p0, @p1, ... bound to the values; returns the first cell.</summary>
        public static object Scalar(string strConnection, string strSql, params object[] objValues)
        {
            using (SqlConnection conn = new SqlConnection(strConnection))
            using (SqlCommand cmd = new SqlCommand(strSql, conn))
            {
                for (int i = 0; i < objValues.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, objValues[i]);
                }
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Runs SQL and returns its first result set.</summary>
        public static DataTable Table(string strConnection, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(strConnection))
            {
                DataTable dtResult = new DataTable();
                new SqlDataAdapter(strSql, conn).Fill(dtResult);
                return dtResult;
            }
        }
    }
}
