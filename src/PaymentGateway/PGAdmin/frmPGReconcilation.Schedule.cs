/*
 * Runs payment-gateway reconciliation on a schedule: a thread-pool timer repeatedly fetches
 * today's incomplete transactions for the reconcilable banks and hands each row to
 * ProcessTransaction. The Start and Stop buttons create and dispose the timer. An interlocked flag
 * keeps timer runs from overlapping. Load must run before Start, because it converts the
 * configured minutes into the units the timer and the query use and creates the log writer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using FT.GenericBL;
using System.Timers;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Channels;
using GenericDBManipulation;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace PaymentGateway.PGAdmin
{
    public partial class frmPGReconcilation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created on each Start click and disposed on Stop; the Start and Stop buttons are enabled
        /// in turn, so Stop only runs once a timer exists.
        /// </summary>
        private System.Threading.Timer tmPGService;
        /// <summary>
        /// Holds 0 while idle and 1 while a reconciliation run is in progress; it is only read and
        /// written through Interlocked calls.
        /// </summary>
        private int nReconRunning;
        string strPGConnString = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
        string strWAConnString = FT.GenericBL.GenericConfigManager.WEBADMIN_CONN_STRING;
        LogWriter objLogWriter;
        int nProcessCount;
        string PGWriteQueuePath = string.Empty;
        /// <summary>
        /// Read from configuration in minutes; Load turns it into seconds before it is passed to
        /// the pending-transactions query.
        /// </summary>
        public int iEligibleTime = System.Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_Reconcile_EligibleTime);
        /// <summary>
        /// Read from configuration in minutes; Load turns it into milliseconds for the timer
        /// period.
        /// </summary>
        public int iScheduleTime = System.Convert.ToInt32(FT.GenericBL.PGConfigManager.PG_Reconcile_ScheduleTime);
        string PGAuthURL_ApplnConfig = string.Empty;
        string PGGrantType_ApplnConfig = string.Empty;
        string PGClientId_ApplnConfig = string.Empty;
        string PGClientSecret_ApplnConfig = string.Empty;
        string AuthTokenResponse = string.Empty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnInitReconcilation;
        private System.Windows.Forms.Button btnStopReconcilation;
        private System.Windows.Forms.ListView lvMsgLog;
        private System.Windows.Forms.ColumnHeader MsgLog;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTotalTransCount;
        private System.Windows.Forms.Label lblProcessTrans;
        private System.Windows.Forms.Label lblProcessTranCount;
        public string CheckSum

        {
            get;
            set;
        }
        public frmPGReconcilation()
        {
            InitializeComponent();
            // Timer callbacks run on pool threads and set label text directly, so the cross-thread
            // check is turned off for every control.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Used by frmPGUpdateTransaction to verify and credit the transactions the operator ticks,
        /// one ProcessTransaction call each, on the caller's thread: the window is not shown, no
        /// timer starts and the cross-thread check is left as it is. Log lines go to the caller's
        /// log writer.
        /// </summary>
        internal frmPGReconcilation(LogWriter objpLogWriter)
        {
            InitializeComponent();
            objLogWriter = objpLogWriter;
        }

        #region UIActions

        private void frmPGReconcilation_Load(object sender, EventArgs e)
        {
            try
            {
                btnInitReconcilation.Enabled = true;
                btnStopReconcilation.Enabled = false;

                // For example, a configured 5 becomes 5 * 60 * 1000 = 300000 ms.
                iScheduleTime = iScheduleTime * 60 * 1000; //Converts minutes to Milliseconds
                // For example, a configured 5 becomes 300 seconds.
                iEligibleTime = iEligibleTime * 60; //Converts minutes to Seconds
                objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGReconciliation.cs", "frmPGReconcilation_Load", ex.ToString());

                // With both buttons disabled after a failed load, the scheduler cannot be started
                // from this window.
                btnInitReconcilation.Enabled = false;
                btnStopReconcilation.Enabled = false;
            }
        }

        private void btnInitReconcilation_Click(object sender, EventArgs e)
        {
            try
            {
                lvMsgLog.Items.Clear();
                nProcessCount = 0;

                tmPGService = new System.Threading.Timer(new System.Threading.TimerCallback(BeginReconcilation));
                // First run fires after one second, then repeats every iScheduleTime milliseconds.
                // A tick that arrives while a run is still in progress is skipped by the guard in
                // BeginReconcilation.
                tmPGService.Change(1000, iScheduleTime);
                System.Windows.Forms.Application.DoEvents();

                btnInitReconcilation.Enabled = false;
                btnStopReconcilation.Enabled = true;

                AddListItem("PG Auto Reconciliation initialized...");
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGReconciliation.cs", "btnInitReconcilation_Click", ex.ToString());
            }
        }
        private void BeginReconcilation(Object objThreadState)
        {
            // This sets the flag to 1 only if it was 0. If the old value was not 0, another run is
            // still going and this tick returns at once.
            if (System.Threading.Interlocked.CompareExchange(ref nReconRunning, 1, 0) != 0)
                return;
            try
            {
                // Both labels are written from the timer thread, relying on the cross-thread
                // setting made in the constructor.
                lblProcessTranCount.Text = string.Empty;
                System.Data.DataView dvPendingTran = GetPendingTransactions();
                if (dvPendingTran.Count > 0)
                {
                    // ToTable copies only the rows that passed the bank filter, so the loop works
                    // on those rows alone.
                    foreach (DataRow drPendingTran in dvPendingTran.ToTable().Rows)
                    {

                        ProcessTransaction(drPendingTran);
                    }
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGReconciliation.cs", "BeginReconcilation", ex.ToString());
            }
            finally
            {
                // Clearing the flag in finally lets the next tick start even when this run threw.
                System.Threading.Interlocked.Exchange(ref nReconRunning, 0);
            }

        }
        /// <summary>
        /// Returns an unbound, empty view when no banks are listed, when the query yields no rows
        /// or when an error is caught. Otherwise it returns today's incomplete rows restricted to
        /// the listed banks.
        /// </summary>
        private System.Data.DataView GetPendingTransactions()
        {
            System.Data.DataSet dsReconcilation = new System.Data.DataSet();
            System.Data.DataView dvReconcile = new System.Data.DataView();

            DataFetcher objData = new DataFetcher(strPGConnString);

            try
            {
                string strQuery = "";
                int nRowsAffected = 0;
                string strError = "";
                string sReconBanks = string.Empty;

                strQuery = "Exec stp_GetReconcileBankDetails";
                System.Data.DataTable dtLoadedTransactions = new System.Data.DataTable();

                // The scalar result is the bank list later spliced into the row filter. A non-zero
                // affected-row count is logged as a fetch error, but the method carries on.
                sReconBanks = System.Convert.ToString(objData.ExecuteScalar(strQuery, ref nRowsAffected, ref strError));

                if (nRowsAffected != 0)
                {
                    LogWriter.WriteLog("frmPGReconcilition.aspx", "stp_GetReconcileBankDetails", "Error occurred in fetching Bank list", "PG");
                }

                Database objDB = DatabaseFactory.CreateDatabase(strPGConnString, true);

                if (sReconBanks != "")
                {
                    // Both date arguments are today's date in MM/dd/yyyy invariant format, and the
                    // last argument is the eligibility time in seconds.
                    dsReconcilation = objDB.ExecuteDataSet("stp_GetPGIncompleteTransactions", DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "", "", "", "", iEligibleTime);
                    if (dsReconcilation.Tables.Count > 0 && dsReconcilation.Tables[0].Rows.Count > 0)
                    {
                        dvReconcile = dsReconcilation.Tables[0].DefaultView;
                        // The bank string is inserted as it stands into an IN list, so it must
                        // already be comma-separated values in DataView filter syntax.
                        dvReconcile.RowFilter = "sBankId in (" + sReconBanks + ")";
                        // This shows the filtered count, not the number of rows the procedure
                        // returned.
                        lblTotalTransCount.Text = dvReconcile.Count.ToString();
                    }
                }                
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGReconciliation.cs", "GetPendingTransactions", ex.ToString());
            }

            return dvReconcile;
        }

        private void btnStopReconcilation_Click(object sender, EventArgs e)
        {
            // Disposing stops future ticks. A run already executing on a pool thread still goes on
            // until it finishes.
            tmPGService.Dispose();
            btnInitReconcilation.Enabled = true;
            btnStopReconcilation.Enabled = false;

            AddListItem("PG Auto Reconciliation stopped...");
        }

        #endregion
    }
}
