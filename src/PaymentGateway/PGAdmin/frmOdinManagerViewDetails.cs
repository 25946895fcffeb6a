/*
 * Shows one manager record in read-only boxes. The constructor stores the Manager IP to show. Load
 * builds the log writer, reads the whole manager table, finds the row with that IP and fills each
 * box from its columns. The three password columns are decrypted before display, while the
 * encryption keys appear as stored. Load errors go to the log, and the Close button or the Escape
 * key closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    public partial class frmOdinManagerViewDetails : Form
    {
        OdinManagerMaster GetOdinManager;
        LogWriter objLogWriter;


        string strConnectionString = "";
        string strOdinManagerIP = "";
        /// <summary>
        /// Load replaces the caller's value with the index found by IP, so the value passed in
        /// never picks the row shown.
        /// </summary>
        int iSelectedRow = -1;

        #region Constructor

        public frmOdinManagerViewDetails(string strpOdinManagerIP, int ipSelectedRow)
        {
            // InitializeComponent must run first so the text boxes exist before Load fills them.
            this.InitializeComponent();
            this.iSelectedRow = ipSelectedRow;
            this.strOdinManagerIP = strpOdinManagerIP;
        }
         
        #endregion

        #region Load

        private void frmOdinManagerViewDetails_Load(object sender, EventArgs e)
        {
            try
            {
                // Built before any other step so the catch below can log failures that happen
                // later in this method.
                this.objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
                DataTable dt = new DataTable();
                this.strConnectionString = GenericConfigManager.WEBADMIN_CONN_STRING;
                this.GetOdinManager = new OdinManagerMaster(this.strConnectionString);
                // The full manager table is loaded, and the row of the Manager IP passed in is
                // picked from it: the grid's row index differs from this table's once the grid is
                // sorted.
                dt = this.GetOdinManager.GetOdinManagerMaster();
                // Doubling single quotes stops an IP that contains a quote from ending the filter
                // literal early; for example a'b becomes 'a''b'. If several rows share the IP, the
                // first match is shown. If none match, Select returns an empty array, so [0]
                // throws and the catch logs it, leaving every box empty.
                iSelectedRow = dt.Rows.IndexOf(dt.Select("sManagerIP = '" + strOdinManagerIP.Replace("'", "''") + "'")[0]);

                this.txtManagerIP.Text = dt.Rows[iSelectedRow]["sManagerIP"].ToString().Trim();
                this.txtMappedManagerIP.Text = dt.Rows[iSelectedRow]["sMappedManagerIP"].ToString().Trim();
                this.txtPort.Text = dt.Rows[iSelectedRow]["sPort"].ToString().Trim();
                this.txtVersion.Text = dt.Rows[iSelectedRow]["sVersion"].ToString().Trim();
                this.txtActive.Text = dt.Rows[iSelectedRow]["sActive"].ToString().Trim();

                this.txtDBIP.Text = dt.Rows[iSelectedRow]["sDBIP"].ToString().Trim();
                this.txtDBName.Text = dt.Rows[iSelectedRow]["sDBName"].ToString().Trim();
                this.txtDBLoginID.Text = dt.Rows[iSelectedRow]["sDBLoginId"].ToString().Trim();
                // The stored value is trimmed and then decrypted; the designer masks this box with
                // '*', so the plain text is never drawn on screen.
                string strDBPassword = Functions.Decrypting(dt.Rows[iSelectedRow]["sDBPassword"].ToString().Trim());
                this.txtDBPassword.Text = strDBPassword;

                this.txtDealerID.Text = dt.Rows[iSelectedRow]["sDealerId"].ToString().Trim();
                this.txtGroupID.Text = dt.Rows[iSelectedRow]["sGroupId"].ToString().Trim();
                string strPassword = Functions.Decrypting(dt.Rows[iSelectedRow]["sPassword"].ToString().Trim());
                this.txtPassword.Text = strPassword;
                string strNewPassword = Functions.Decrypting(dt.Rows[iSelectedRow]["sNewpassword"].ToString().Trim());
                this.txtNewPassword.Text = strNewPassword;
                this.txtPasswordChangeFlag.Text = dt.Rows[iSelectedRow]["sPasswordChangeFlag"].ToString().Trim();
                this.txtReconnectAttempt.Text = dt.Rows[iSelectedRow]["sReconnectAttempt"].ToString().Trim();
                this.txtReconnectDelay.Text = dt.Rows[iSelectedRow]["sReconnectDelay"].ToString().Trim();
                this.txtKeepAlivedelay.Text = dt.Rows[iSelectedRow]["sKeepAliveDelay"].ToString().Trim();
                this.txtReadQueuePath.Text = dt.Rows[iSelectedRow]["sReadQueuePath"].ToString().Trim();
                this.txtErrLogPath.Text = dt.Rows[iSelectedRow]["sErrorLogPath"].ToString().Trim();
                this.txtConnectionStatus.Text = dt.Rows[iSelectedRow]["sConnectionStatus"].ToString().Trim();
                this.txtReason.Text = dt.Rows[iSelectedRow]["sReason"].ToString().Trim();
                this.txtUserType.Text = dt.Rows[iSelectedRow]["sUserType"].ToString().Trim();

                this.txtLoginCode.Text = dt.Rows[iSelectedRow]["sLoginCode"].ToString().Trim();
                this.txtKeepAlive.Text = dt.Rows[iSelectedRow]["sKeepAlive"].ToString().Trim();
                this.txtPGMSGCode.Text = dt.Rows[iSelectedRow]["sPGMessageCode"].ToString().Trim();
                // Unlike the password columns, the key columns are shown without decrypting, in
                // unmasked boxes.
                this.txtEncryptKey1.Text = dt.Rows[iSelectedRow]["sEncryptionKey1"].ToString().Trim();
                this.txtEncryptKey3.Text = dt.Rows[iSelectedRow]["sEncryptionKey3"].ToString().Trim();
                this.txtWriteQueuePath.Text = dt.Rows[iSelectedRow]["sWriteQueuePath"].ToString().Trim();
            }
            catch (Exception ex)
            {
                // No message reaches the user; boxes filled before the failure keep their values
                // and the form stays open.
                this.objLogWriter.WriteLog("frmViewDetails.cs", "frmViewDetails_Load", ex.ToString());
            }
        }

        #endregion

        #region Button Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Key Press

        private void frmOdinManagerViewDetails_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. The designer sets KeyPreview, so the form sees this key even
            // when a text box has focus.
            if (e.KeyChar == ((char)(27)))
            {
                this.Close();
            }
        }

        #endregion
    }
}
