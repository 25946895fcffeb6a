using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using com.brideVo.brideVoBL;
using com.paymentgateway.razorpay.API;
using com.paymentgateway.razorpay.HD.UPI;
using Newtonsoft.Json;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Data.Common;
using iBizLogger;
using com.billdesk.encryption;
using com.billdesk.request;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices.ComTypes;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;
using PaymentGateway.ICICICollect;
using com.paymentgateway.razorpay.Payout;
using PaymentGateway.Connector;
using System.ServiceModel.Description;
using com.brideVo.brideVoPayout;
using iBillDeskAuth;
using com.paymentgateway.pgadmin.asynchrone;
using LanteTorLicenseBL;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGUpdateTransaction : System.Windows.Forms.Form
    {
    }
}
