using System;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Opened from frmMain's "DP Import File" menu item; nothing in the program says what it holds.
    /// </summary>
    public class frmDPImport : Form
    {
        public frmDPImport()
        {
            this.Text = "DP Import File";
        }
    }
}
