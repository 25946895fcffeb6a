/*
 * Tests the main window: each menu handler opens its screen as one MDI child even when chosen
 * twice, and the title and menus follow the settings. Another test checks that the program ends on
 * exit after writing to a message queue. That test builds a small executable from C# source, whose
 * timer closes the window while the program's Main runs. It starts the executable under mono with
 * a copy of the test configuration and waits up to a minute for it to end.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    [Collection("Hosts")]
    public class MainWindowTests
    {
        [Theory]
        [InlineData("mnuPayIn_Click", "frmPayIn")]
        [InlineData("mnuPayOut_Click", "frmPayOut")]
        [InlineData("mnuHoldTrnsfrView_Click", "frmHoldTransferView")]
        [InlineData("mnuPGUpdateTransaction_Click", "frmPGUpdateTransaction")]
        [InlineData("mnuPGUpdateTransactionLog_Click", "frmPGUpdateTransactionLog")]
        [InlineData("mnuPGFailedTransReport_Click", "frmPGFailedTransactionLogs")]
        [InlineData("menuPGConfig_Click", "frmPGConfiguration")]
        [InlineData("mnuPGUploadFile_Click", "frmPGImportFile")]
        [InlineData("mnuImportFundRpt_Click", "frmPGImportFundsReport")]
        [InlineData("mnuPGReconciliation_Click", "frmPGReconcilation")]
        [InlineData("mnuLoadPeriodicity_Click", "frmLoadPeriodicity")]
        [InlineData("mnuFWAutoAccept_Click", "frmPGFundWithdrawAutoAcceptance")]
        [InlineData("mnuDisclaimer_Click", "frmDisclaimer")]
        [InlineData("menuODINMangSetting_Click", "frmOdinManagerDetails")]
        [InlineData("mnuOdinConnectSettings_Click", "frmOdinConnectSettings")]
        [InlineData("mnuhold_Click", "frmHoldView")]
        [InlineData("mnuRelTxfr_Click", "frmReleaseTransfer")]
        [InlineData("mnuUserDetails_Click", "frmUserDetails")]
        [InlineData("mnuReleaseView_Click", "frmReleaseView")]
        [InlineData("menuDPConfiguration_Click", "frmDPConfiguration")]
        [InlineData("menuDPHoldView_Click", "frmDPHoldView")]
        [InlineData("menuDPReleaseView_Click", "frmDPReleaseView")]
        [InlineData("mnuDPUpdateTransaction_Click", "frmDPUpdateTransaction")]
        [InlineData("mnuDPUpdateTransactionLog_Click", "frmDPUpdateTransactionLog")]
        [InlineData("menuDPReport_Click", "frmDPReport")]
        [InlineData("mnuFailedTransReport_Click", "frmDPFailedTransactionLog")]
        [InlineData("mnDPImportFile_Click", "frmDPImport")]
        [InlineData("frmAbout_Click", "frmAbout")]
        [InlineData("mnuAutoFundHoldRpt_Click", "frmAutoFundHoldReport")]
        [InlineData("mnuAutoStockHoldReport_Click", "frmAutoStockHoldReport")]
        public void EachMenuItemOpensItsScreenOnce(string strHandler, string strScreen)
        {
            // Two No answers for message boxes shown while the screens open or the window closes.
            using (new MessageBoxes(DialogResult.No, DialogResult.No))
            using (frmMain objMain = new frmMain())
            {
                objMain.Show();
                // The handler is called twice, and the assertion expects one screen of that type,
                // so a second choice must not add another. DoEvents processes pending messages
                // before MdiChildren is read.
                FormDriver.Call(objMain, strHandler);
                FormDriver.Call(objMain, strHandler);
                Application.DoEvents();

                Assert.Single(objMain.MdiChildren.Where(f => f.GetType().Name == strScreen));
                // Sets onClose before the using block disposes the window, as the exit program
                // below does before Close.
                FormDriver.Set(objMain, "onClose", true);
            }
        }

        /// <summary>
        /// File > Exit ends the program once it has written to a queue: a child process runs the
        /// program's Main, writes a message through the program's queue writer, then exits.
        /// </summary>
        [Fact]
        public void ExitEndsTheProgramOnceItHasWrittenToAQueue()
        {
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExitAfterQueueWrite.exe");
            CompilerParameters cpExe = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", typeof(frmMain).Assembly.Location }, strExe);
            cpExe.GenerateExecutable = true;
            // After 500 ms the timer stops and writes one byte to a private queue. It then closes
            // the main window as File > Exit does on Yes. Main runs the message loop, so the
            // process ends only if closing the window ends that loop after a queue write.
            CompilerResults crExe = new CSharpCodeProvider().CompileAssemblyFromSource(cpExe, @"
using System.Reflection;
using System.Windows.Forms;
public static class ExitAfterQueueWrite
{
    [System.STAThread]
    public static void Main()
    {
        Timer tmrExit = new Timer();
        tmrExit.Interval = 500;
        tmrExit.Tick += delegate
        {
            tmrExit.Stop();
            new MSMQHandler.OrdrEQueuewriter(@"".\private$\pgadminexit"", MSMQHandler.MessageFormat.Binary).WriteMessage(new byte[] { 1 });
            foreach (Form frmOpen in Application.OpenForms)
            {
                if (frmOpen is PaymentGateway.PGAdmin.frmMain)
                {
                    // What File > Exit does on Yes.
                    frmOpen.GetType().GetField(""onClose"", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frmOpen, true);
                    frmOpen.Close();
                    break;
                }
            }
        };
        tmrExit.Start();
        PaymentGateway.PGAdmin.Program.Main();
    }
}");
            // A build error fails here rather than as a missing executable later.
            Assert.Empty(crExe.Errors);
            // The child uses the test domain's configuration file as its own .config, so the
            // program reads the same settings.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, strExe + ".config", true);

            using (Process prcProgram = Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\"") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory }))
            {
                // Waits up to 60 seconds; a child still running is killed so it does not outlive
                // the test, and the assertion then fails.
                bool blnEnded = prcProgram.WaitForExit(60000);
                if (!blnEnded)
                {
                    prcProgram.Kill();
                }
                Assert.True(blnEnded);
            }
            // Empties the queue the child wrote, so the next run starts with it empty.
            new System.Messaging.MessageQueue(@".\private$\pgadminexit").Purge();
        }

        [Fact]
        public void MainWindowShowsTitleAndTheMenusTheSettingsAllow()
        {
            using (frmMain objMain = new frmMain())
            {
                objMain.Show();

                // The title is "PGAdmin V" followed by the configured version, trimmed.
                Assert.Equal("PGAdmin V" + PGConfigManager.PG_PGAdminVersion.Trim(), objMain.Text);
                Assert.True(objMain.IsMdiContainer);
                // With the test settings, the DP menus are visible and reconciliation is enabled,
                // while both auto hold reports are hidden.
                Assert.True(FormDriver.Get<MenuItem>(objMain, "menuDPGateway").Visible);
                Assert.True(FormDriver.Get<MenuItem>(objMain, "menuDPReport").Visible);
                Assert.True(FormDriver.Get<MenuItem>(objMain, "mnuPGReconciliation").Enabled);
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuAutoFundHoldRpt").Visible);
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuAutoStockHoldReport").Visible);
            }
        }
    }
}
