using System;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(new frmMain());
            // The queue provider's connection threads are foreground threads, so the process is
            // ended once the main window has closed.
            Environment.Exit(0);
        }
    }
}
