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
        }
    }
}
