using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// The PG views and exports against the sample requests of db/PaymentGateway.sql (4 and 5 March 2024).
    /// </summary>
    [Collection("Hosts")]
    public class PGViewsTests
    {
        private static readonly DateTime dtDay = new DateTime(2024, 3, 5);

        [Fact]
        public void PayInListsFailedDetailsAndExportsBankAndClientWiseLiens()
        {
            frmMain objMain;
            string strFile = Path.GetTempFileName();
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPayIn frmScreen = FormDriver.Open<frmPayIn>(out objMain, "mnuPayIn_Click");
                FormDriver.Get<RadioButton>(frmScreen, "rdbtnByDate").Checked = true;
                SetDates(frmScreen, "dpFromDate", "dpUptoDate", dtDay, dtDay.AddDays(1).AddTicks(-1));
                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 1;
                FormDriver.Get<CheckBox>(frmScreen, "chKFailure").Checked = true;
                CheckedListBox chkProducts = FormDriver.Get<CheckedListBox>(frmScreen, "chklstExchange");
                chkProducts.SetItemChecked(0, false);
                chkProducts.SetItemChecked(1, true);
                chkProducts.SetItemChecked(2, true);
                FormDriver.Call(frmScreen, "btnView_Click");

                DataTable dtGrid = (DataTable)FormDriver.Get<DataGridView>(frmScreen, "gvPayIn").DataSource;
                Assert.Equal(new[] { "1002", "1006" }, dtGrid.Rows.Cast<DataRow>().Select(r => (string)r["Transaction Ref No"]));
                Assert.Equal("NA", dtGrid.Rows[0]["Client A/C No."]);
                Assert.Equal("Insufficient funds", dtGrid.Rows[0]["Reason"]);
                Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), dtGrid.Rows[0]["Date"]);

                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal("File generated successfully", objBoxes.Last);
                Assert.Equal(new[] {
                    "USER|GROUP|EXCHANGE PERIODICITY|DEPOSIT|BROKERID|BANKREFNO|BANKID|CLIENTACCNO|DATE|RESPONSEFLAG|RESPONSEMESSAGE|DESCRIPTION|TRANSACTIONREFNO|PAYMENTID",
                    "CLIENT2|GRP1|2|2500.00|MERCHANT1|ICI0001002|ICI||05/03/2024 02:30:00 PM|1|Insufficient funds|Pay in|1002|PAY1002",
                    "CLIENT3|GRP2|1|700.00|MERCHANT1||KOTAK|70300000009012|05/03/2024 04:00:00 PM|-1||Pay in|1006|PAY1006" }, File.ReadAllLines(strFile));

                FormDriver.Get<ComboBox>(frmScreen, "cmbFormat").SelectedIndex = 4;
                ComboBox cmbBank = FormDriver.Get<ComboBox>(frmScreen, "cmbBankId");
                cmbBank.SelectedValue = "INGHOLD";
                FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
                FormDriver.Call(frmScreen, "btnGenerate_Click");
                Assert.Equal(new[] {
                    "USER ID|CUSTOMER ACCOUNT NUMBER|BROKER ACCOUNT NUMBER|LIEN AMOUNT|LIEN MARKING DATE|LIEN EXPIRY DATE",
                    "CLIENT2   " + "00060200000005678" + "00060200000000002" + "00000000004000.00" + "05/03/2024" + "30/04/2024" }, File.ReadAllLines(strFile));
                objMain.Close();
            }
            File.Delete(strFile);
        }

        [Fact]
        public void HoldViewOpensOnF7AndListsHoldsPerPeriodicity()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmHoldView frmScreen = OpenByKey<frmHoldView>(out objMain, Keys.F7);
                FormDriver.Call(frmScreen, "btnView_Click");
                Assert.Equal("Total No of Records : 3", FormDriver.Get<Label>(frmScreen, "lblTotalRecordNo").Text);
                objMain.Close();
            }
        }

        /// <summary>
        /// Starts the main window and presses a shortcut key on it (the S2S menu is hidden; its items
        /// answer their keys); returns the screen it opened.
        /// </summary>
        private static T OpenByKey<T>(out frmMain objMain, Keys key) where T : Form
        {
            objMain = new frmMain();
            objMain.Show();
            FormDriver.Call(objMain, "ProcessCmdKey", Message.Create(objMain.Handle, 0x100, (IntPtr)key, IntPtr.Zero), key);
            Application.DoEvents();
            return objMain.MdiChildren.OfType<T>().Single();
        }

        private static void SetDates(Form frmScreen, string strFrom, string strTo, DateTime dtFrom, DateTime dtTo)
        {
            FormDriver.Get<DateTimePicker>(frmScreen, strFrom).Value = dtFrom;
            FormDriver.Get<DateTimePicker>(frmScreen, strTo).Value = dtTo;
        }
    }
}
