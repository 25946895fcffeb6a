/*
 * Checks that a DataFetcher on the gateway database runs commands, connects again by itself after
 * CloseConnection, and reports a failed command through its ref error code and text, returning
 * null rather than throwing.
 */
using System.Data;
using FT.GenericBL;
using GenericDBManipulation;
using Xunit;

namespace PGAdmin.Tests
{
    [Collection("Hosts")]
    public class DataFetcherTests
    {
        [Fact]
        public void DataFetcherReopensAfterCloseAndReportsErrorsThroughItsRefArguments()
        {
            // Non-zero, non-empty starting values, so the first assertions prove that a successful
            // call writes 0 and an empty string back.
            int iError = -5;
            string strError = "x";
            DataFetcher df = new DataFetcher(GenericConfigManager.PG_CONN_STRING);

            DataSet dsDisclaimer = df.ExecuteDataSet("Exec stp_GetDisclaimer", ref iError, ref strError);
            Assert.Equal(0, iError);
            Assert.Equal("", strError);
            Assert.True(df.IsConnected);
            df.CloseConnection();
            Assert.False(df.IsConnected);

            object objText = df.ExecuteScalar("Select sDisclaimer from tbl_Disclaimer", ref iError, ref strError);
            Assert.Equal(dsDisclaimer.Tables[0].Rows[0]["sDisclaimer"], objText);

            DataTable dtMissing = df.ExecuteTable("Exec stp_NoSuchProcedure 'A'", ref iError, ref strError, 0);
            Assert.Null(dtMissing);
            Assert.NotEqual(0, iError);
            Assert.Contains("stp_NoSuchProcedure", strError);
            df.CloseConnection();
        }
    }
}
