using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowShowsTitleAndTheMenusTheSettingsAllow()
        {
            using (frmMain objMain = new frmMain())
            {
                objMain.Show();

                Assert.Equal("PGAdmin V" + PGConfigManager.PG_PGAdminVersion.Trim(), objMain.Text);
                Assert.True(objMain.IsMdiContainer);
                Assert.True(FormDriver.Get<MenuItem>(objMain, "menuDPGateway").Visible);
                Assert.True(FormDriver.Get<MenuItem>(objMain, "menuDPReport").Visible);
                Assert.True(FormDriver.Get<MenuItem>(objMain, "mnuPGReconciliation").Enabled);
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuAutoFundHoldRpt").Visible);
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuAutoStockHoldReport").Visible);
            }
        }
    }
}
