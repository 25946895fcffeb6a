using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using FT.GenericBL;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PGAdmin.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a fresh data folder, and the bank stand-in, once for the
    /// tests of the "Hosts" collection; both stop when the run ends. The ports are the ones the
    /// program's settings name. .ci/run builds the stand-ins first.
    /// </summary>
    public sealed class Hosts : IDisposable
    {
        public static readonly string RepositoryRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
        private readonly Process prcSqlServer;
        private readonly Process prcBankHost;

        public Hosts()
        {
            KeepSettingsAfterSystemWeb();
            string strDataFolder = Path.Combine(Path.GetTempPath(), "pgadmin-tests-" + Guid.NewGuid().ToString("N"));
            int iSqlPort = new SqlConnectionStringBuilder(GenericConfigManager.PG_CONN_STRING).DataSource.Contains(",")
                ? int.Parse(new SqlConnectionStringBuilder(GenericConfigManager.PG_CONN_STRING).DataSource.Split(',')[1]) : 1433;
            prcSqlServer = Start("SqlServer", "--port " + iSqlPort + " --data \"" + strDataFolder + "\" --db \"" + Path.Combine(RepositoryRoot, "db") + "\"", iSqlPort);
            int iBankPort = new Uri(PGConfigManager.PG_URL).Port;
            prcBankHost = Start("BankHost", "--port " + iBankPort, iBankPort);
        }

        /// <summary>
        /// Under Mono the first use of System.Web (HttpUtility, as in some bank requests) replaces
        /// the configuration system with ASP.NET's, which in the test domain (it has no entry
        /// assembly) finds none of App.config's settings. Let System.Web do that now and put the
        /// test domain's configuration back.
        /// </summary>
        private static void KeepSettingsAfterSystemWeb()
        {
            BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
            FieldInfo fldSystem = typeof(ConfigurationManager).GetField("configSystem", flags);
            MethodInfo mthChange = typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", flags);
            if (fldSystem != null && mthChange != null && ConfigurationManager.AppSettings.Count > 0)
            {
                object objSystem = fldSystem.GetValue(null);
                Type.GetType("System.Web.HttpUtility, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a").GetMethod("UrlEncode", new[] { typeof(string) }).Invoke(null, new object[] { " " });
                mthChange.Invoke(null, new[] { objSystem });
            }
        }

        private static Process Start(string strStandIn, string strArguments, int iPort)
        {
            if (IsListening(iPort))
            {
                throw new InvalidOperationException("port " + iPort + " is already in use; stop what listens there");
            }
            string strProgram = Path.Combine(RepositoryRoot, "stubs", strStandIn, "bin", "Debug", "net10.0", strStandIn + ".dll");
            ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + strProgram + "\" " + strArguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process prcStandIn = Process.Start(psi);
            prcStandIn.OutputDataReceived += delegate { };
            prcStandIn.ErrorDataReceived += delegate { };
            prcStandIn.BeginOutputReadLine();
            prcStandIn.BeginErrorReadLine();
            for (int i = 0; i < 300; i++)
            {
                if (IsListening(iPort))
                {
                    return prcStandIn;
                }
                System.Threading.Thread.Sleep(100);
            }
            throw new InvalidOperationException(strStandIn + " did not start on port " + iPort);
        }

        private static bool IsListening(int iPort)
        {
            try
            {
                using (new TcpClient("127.0.0.1", iPort))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            foreach (Process prcStandIn in new Process[] { prcSqlServer, prcBankHost })
            {
                try
                {
                    prcStandIn.Kill();
                }
                catch (Exception)
                {
                }
            }
        }
    }

    [CollectionDefinition("Hosts")]
    public class HostsCollection : ICollectionFixture<Hosts>
    {
    }
}
