/*
 * Drives the disclaimer screen through the main window's menu handler. It checks the seeded text,
 * then that a blank update is refused with a message, then that a real update is saved. The save
 * is proven by opening a new main window and screen, which read the text back. MessageBoxes
 * records each message box, and the test reads the last one shown.
 */
using System.Windows.Forms;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    [Collection("Hosts")]
    public class DisclaimerTests
    {
        [Fact]
        public void DisclaimerIsShownEditedAndSaved()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmDisclaimer frmScreen = FormDriver.Open<frmDisclaimer>(out objMain, "mnuDisclaimer_Click");
                RichTextBox txtDisclaimer = FormDriver.Get<RichTextBox>(frmScreen, "richtxtDisclaimer");
                Assert.StartsWith("Investments are subject to market risks.", txtDisclaimer.Text);

                // Only spaces, which the screen rejects the same way as an empty box.
                txtDisclaimer.Text = "   ";
                FormDriver.Call(frmScreen, "btnUpdate_Click");
                Assert.Equal("Please enter some Details", objBoxes.Last);

                txtDisclaimer.Text = "Funds are credited after the bank confirms.";
                FormDriver.Call(frmScreen, "btnUpdate_Click");
                Assert.Equal("Disclaimers Notification updated successfully", objBoxes.Last);
                objMain.Close();

                frmDisclaimer frmFresh = FormDriver.Open<frmDisclaimer>(out objMain, "mnuDisclaimer_Click");
                Assert.Equal("Funds are credited after the bank confirms.", FormDriver.Get<RichTextBox>(frmFresh, "richtxtDisclaimer").Text);
                objMain.Close();
            }
        }
    }
}
