using System;
using System.Windows.Forms;

namespace PaymentGW_Admin
{
    /// <summary>
    /// Opened from frmMain's "Auto Stock Hold Report" menu item; nothing in the program says what it holds.
    /// </summary>
    public class frmAutoStockHoldReport : Form
    {
        public frmAutoStockHoldReport()
        {
            this.Text = "Auto Stock Hold Report";
        }
    }
}
