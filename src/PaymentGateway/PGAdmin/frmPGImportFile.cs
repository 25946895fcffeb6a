using System;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Opened from frmMain's "Import File" menu item; nothing in the program says what it holds.
    /// </summary>
    public class frmPGImportFile : Form
    {
        public frmPGImportFile()
        {
            this.Text = "Import File";
        }
    }
}
