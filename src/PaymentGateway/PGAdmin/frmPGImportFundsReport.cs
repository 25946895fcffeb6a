using System;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Opened from frmMain's "Import Funds Report" menu item; nothing in the program says what it holds.
    /// </summary>
    public class frmPGImportFundsReport : Form
    {
        public frmPGImportFundsReport()
        {
            this.Text = "Import Funds Report";
        }
    }
}
