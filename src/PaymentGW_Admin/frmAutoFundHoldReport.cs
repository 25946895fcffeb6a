using System;
using System.Windows.Forms;

namespace PaymentGW_Admin
{
    /// <summary>
    /// Opened from frmMain's "Auto Fund Hold Report" menu item; nothing in the program says what it holds.
    /// </summary>
    public class frmAutoFundHoldReport : Form
    {
        public frmAutoFundHoldReport()
        {
            this.Text = "Auto Fund Hold Report";
        }
    }
}
