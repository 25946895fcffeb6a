/*
 * Holds helper members of the update-transaction form: a JSON helper with a token-reply type for
 * fetching an OAuth access token over HTTPS, two checksum builders, stored-procedure calls whose
 * SQL text is built with quotes doubled, an export of the visible grid to a spreadsheet, and the
 * designer-built layout. The release method inserts a bank response row and, only when the insert
 * reports no error, flags the request and records a success entry. On failure it records a failure
 * entry instead. The token method loads its four settings through GetApplicationConfig and caches
 * them in form fields, so later calls skip the database, then posts them and parses the reply.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Net;

using GenericDBManipulation;
using System.Runtime.InteropServices;
using FT.GenericBL;
using FT.PG.SendRequest;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGUpdateTransaction : System.Windows.Forms.Form
    {
        #region KotakAuthResponse Class

        /// <summary>
        /// Shape of the token endpoint's JSON reply. DataContractJsonSerializer matches public
        /// properties by name on a type without data-contract attributes, so these property names
        /// must equal the JSON keys. Only access_token is read after parsing.
        /// </summary>
        public class KotakAuthResponse
        {
            public string access_token { get; set; }
            public string token_type { get; set; }
            public string expires_in { get; set; }
            public string scope { get; set; }
        }
        #endregion


        #region JSonHelper Class

        public class JSonHelper
        {
            /// <summary>
            /// Writes the object into a memory buffer and decodes the whole buffer as UTF-8, the
            /// encoding DataContractJsonSerializer writes by default.
            /// </summary>
            public string ConvertObjectToJSon<T>(T obj)
            {
                DataContractJsonSerializer objSerializer = new DataContractJsonSerializer(typeof(T));
                MemoryStream mem = new MemoryStream();
                objSerializer.WriteObject(mem, obj);
                string strJson = Encoding.UTF8.GetString(mem.ToArray());
                mem.Close();
                return strJson;
            }
            /// <summary>
            /// Encodes the string as UTF-8 bytes and reads one T from them. Malformed JSON throws,
            /// and a null string throws ArgumentNullException from GetBytes, so callers must catch.
            /// </summary>
            public T ConvertJSonToObject<T>(string jsonString)
            {
                DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(T));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
                T obj = (T)ds.ReadObject(ms);
                return obj;
            }
        }
        #endregion

		#region FormFiller
		/// <summary>
		/// Returns nSpaceCnt copies of the character '0', so 3 gives "000". Zero or a negative
		/// count gives an empty string because the loop never runs.
		/// </summary>
		string FormFiller( int nSpaceCnt)		
		{			
			System.Text.StringBuilder strBuild=new System.Text.StringBuilder();

			for (int iCntr=0; iCntr < nSpaceCnt; iCntr++)
			{
				strBuild.Append("0");
			}
			return  Convert.ToString(strBuild);
		}
		#endregion FormFiller

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal, so O'Neil
        /// becomes O''Neil. Null passes through, and concatenating null then yields an empty
        /// string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Records a successful release for one transaction through a positional Exec of
        /// stp_InsertBankResponse. The appended arguments must stay in the procedure's parameter
        /// order. Only after the insert succeeds are the request flagged and a status entry
        /// written.
        /// </summary>
        private void ProcessReconcileUnLienRequest(string strInterfaceType, string strTxnRefNo, string strClientId, 
            string strCurrency, double nAmount, string strDateTime, string strBankId, string strFromAccNo, string strUserGroupID, string strFromCustId,
            string strProductType, string strManagerId, string strPID, string strTransType)
        {

            try
            {
                BankResponse objBankResponse = new BankResponse();
                string strEncryptMsg = "";
                StringBuilder sbStoreProc = new StringBuilder("");
                sbStoreProc.Append("Exec stp_InsertBankResponse '" + SqlQuote(strInterfaceType) + "' , ");
                sbStoreProc.Append("'" + SqlQuote(strTxnRefNo) + "' , 0,");
                // strEncryptMsg is empty here, so the fifth argument is always ''.
                sbStoreProc.Append("'" + SqlQuote(strClientId) + "','" + strEncryptMsg + "','" + SqlQuote(strCurrency) + "'," + nAmount + " , ");
                sbStoreProc.Append("0.00,'Y',");
                sbStoreProc.Append("'F','" + SqlQuote(strDateTime) + "',");
                sbStoreProc.Append("'0', 'SUCCESS', ");
                sbStoreProc.Append("'" + SqlQuote(strBankId) + "', '" + SqlQuote(strFromAccNo) + "', '" + SqlQuote(strUserGroupID) + "'");

                int nError=0;
                string strInsertErrorMsg = string.Empty;
                string sQuery = sbStoreProc.ToString();

                // Failure is reported through nError, with the text in strErrMsg, rather than by
                // an exception, so the check below is the only error path for the insert.
                df.ExecuteQuery(sQuery,ref nError, ref strErrMsg);
                df.CloseConnection();
                if (nError != 0)
                {
                    df.CloseConnection();
                    objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "ProcessAllBankResponse", strErrMsg);

                    strInsertErrorMsg = "Error occured while inserting Bank Response";
                    // The failure entry uses the fixed type RELEASE and is counted in
                    // iFailedCount. The return skips the flag update, so a request stays unflagged
                    // when its response row was not stored.
                    InsertErrorMsg(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strPID, strInsertErrorMsg, "F", "RELEASE");
                    iFailedCount++;
                    return;
                }

                // This line runs only when the insert above reported no error.
                UpdateBankRequestFlag(strTxnRefNo, 'Y');

                // The success entry also uses the fixed type RELEASE, with status S.
                InsertErrorMsg(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strPID, "Transaction updated successfuly", "S", "RELEASE");
            }
            catch (Exception exc)
            {
                // Any exception, including one from the calls above, shows a dialog and records a
                // failure with the caller's strTransType rather than RELEASE.
                MessageBox.Show("Update Transaction Failed", "PG Update Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                InsertErrorMsg(strFromCustId, strTxnRefNo, nAmount, strCurrency, strBankId, strProductType, strManagerId, strPID, exc.Message, "F", strTransType);

                objLogWriter.WriteLog("frmPGUpdateTransaction", "ProcessReconcileUnLienRequest", exc.ToString());
            }

        }
        #region btnExport_Click
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The default name is PGUpdateTransaction followed by day, month, year, hour, minute
            // and second, each zero-padded to two digits; the year's "00" format still prints all
            // four digits.
            fdSaveFile.FileName = "PGUpdateTransaction" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

            try
            {
                // Nothing is created unless the user confirms the save dialog.
                if (fdSaveFile.ShowDialog() == DialogResult.OK)
                {
                    // Create a new instance of Excel
                    Microsoft.Office.Interop.Excel._Application excel = new Microsoft.Office.Interop.Excel.Application();

                    // Create a new, empty workbook and add it to the collection returned 
                    // by property Workbooks. The new workbook becomes the active workbook.
                    Microsoft.Office.Interop.Excel._Workbook workbook = excel.Workbooks.Add(Type.Missing);

                    Microsoft.Office.Interop.Excel._Worksheet workSheet = null;

                    try
                    {
                        // The sheet actually used is ActiveSheet, which replaces the Sheet1
                        // lookup; with a new workbook this is its first sheet.
                        workSheet = workbook.Sheets["Sheet1"];
                        workSheet = workbook.ActiveSheet;

                        workSheet.Name = "PGUpdateTransaction";

                        int nWrkSheetCols = 1;

                        // Grid column 0 and hidden columns are skipped, and nWrkSheetCols packs
                        // the remaining headers into consecutive sheet columns from 1. For
                        // example, grid columns 0, 1, 2 (hidden) and 3 put column 1 in A and
                        // column 3 in B.
                        for (int j = 0; j < dtgrdFailedTransaction.Columns.Count; ++j)
                        {
                            if ((j != 0) && dtgrdFailedTransaction.Columns[j].Visible == true)
                            {
                                workSheet.Cells[1, nWrkSheetCols] = dtgrdFailedTransaction.Columns[j].HeaderText;
                                nWrkSheetCols++;
                            }
                        }
                        nWrkSheetCols = 1;

                        // Grid row i goes to sheet row i+2 because row 1 holds the headers. The
                        // same skip rule keeps each value under its header.
                        for (int i = 0; i < dtgrdFailedTransaction.Rows.Count; ++i)
                        {
                            nWrkSheetCols = 1;
                            // Cells are indexed starting at 1. Data is written starting in the second row.
                            for (int j = 0; j < dtgrdFailedTransaction.Columns.Count; ++j)
                            {
                                if ((j != 0) && dtgrdFailedTransaction.Columns[j].Visible == true)
                                {
                                    // A null cell Value makes ToString throw, which the inner
                                    // catch reports as a failed file.
                                    workSheet.Cells[i + 2, nWrkSheetCols] =
                                               dtgrdFailedTransaction.Rows[i].Cells[j].Value.ToString();

                                    nWrkSheetCols++;
                                }
                            }
                        }

                        // Saves under the name chosen in the dialog; every other argument keeps
                        // Excel's default.
                        workbook.SaveAs(fdSaveFile.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                        MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exce)
                    {
                        MessageBox.Show("File generation failed", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        objLogWriter.WriteLog("frmPGUpdateTransaction", "Excel creation", exce.ToString());
                        return;
                    }
                    finally
                    {
                        // This block also runs after the return in the catch above, so Excel is
                        // quit and released on both success and failure. GC.Collect lets the
                        // remaining COM wrappers be finalized so the Excel process can exit.
                        excel.Quit();
                        if (excel != null)
                            Marshal.ReleaseComObject(excel);

                        if (workSheet != null)
                            Marshal.ReleaseComObject(workSheet);

                        excel = null;
                        workSheet = null;
                        GC.Collect();
                    }
                }
            }
            catch (Exception Exc)
            {
                // Errors outside the workbook block, such as starting Excel, are only logged and
                // the user sees no message.
                objLogWriter.WriteLog("frmPGUpdateTransaction", "btnExport_Click", Exc.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Returns "" when either input is blank after trimming, and also when the COM checksum
        /// call throws. A null argument throws at Trim before the try, so that exception reaches
        /// the caller.
        /// </summary>
        private string GenerateCheckSumCitiBank(string fsChecksumKey, string fsPGCitiEncryptionKey)
        {
            string strCheckSum = "";

            if (fsPGCitiEncryptionKey.Trim() == "" || fsChecksumKey.Trim() == "")
            {
                return "";
            }

            try
            {
                strCheckSum = "";
                CHECKSUMLib.ChecksumObjClass objChacksum = new CHECKSUMLib.ChecksumObjClass();
                strCheckSum = objChacksum.CallChecksum(fsChecksumKey, fsPGCitiEncryptionKey);
            }
            catch (Exception exc)
            {
                strCheckSum = "";
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "GenerateCheckSumCitiBank", exc.ToString());
            }

            return strCheckSum;
        }
        
        #region GetMemberDetails
        /// <summary>
        /// The bank id is trimmed and, unless it equals TechView1 exactly, upper-cased. The group
        /// id is sent only when XPLAZA_ACTIVE_STATUS trims and upper-cases to ON; otherwise the
        /// third argument is ''. Any exception, such as a null bank id, returns the empty DataSet
        /// created at the start.
        /// </summary>
        private DataSet GetMemberDetails(string strBankId, string strProductId, string strGroupId)
        {
            DataSet dsMerchant = new DataSet();
            try
            {
                string sqlGetMemberDetails = string.Empty;
                int nError = 0;
                string strErr = string.Empty;
                if (strBankId == "TechView1")
                {
                    strBankId = strBankId.Trim();
                }
                else
                {
                    strBankId = strBankId.ToUpper().Trim();
                }

                if (ConfigManager.XPLAZA_ACTIVE_STATUS.Trim().ToUpper().Equals("ON"))
                {
                    sqlGetMemberDetails = "Exec stp_GetBankMerchantAndGroupId '" + SqlQuote(strBankId) + "', ";
                    sqlGetMemberDetails = sqlGetMemberDetails + "'" + SqlQuote(strProductId) + "', '" + SqlQuote(strGroupId.Trim()) + "'";
                }
                else
                {
                    sqlGetMemberDetails = "Exec stp_GetBankMerchantAndGroupId '" + SqlQuote(strBankId) + "', ";
                    sqlGetMemberDetails = sqlGetMemberDetails + "'" + SqlQuote(strProductId) + "', ''";
                }

                dsMerchant = df.ExecuteDataSet(sqlGetMemberDetails, ref nError, ref strErr);
            }
            catch (Exception exc)
            {
                objLogWriter.WriteLog("frmPGUpdateTransaction.cs", "GetMemberDetails", exc.ToString());
            }
            return dsMerchant;
        }
        #endregion

        #region customXertificateValidation

        /// <summary>
        /// Accepts the server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        private bool customXertificateValidation(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        #endregion

        #region GetApplicationConfig
        /// <summary>
        /// Looks up one value in tbl_ApplicationConfig by a parameterized name, with a null key
        /// sent as "". A missing row gives null from ExecuteScalar, and a NULL value gives DBNull
        /// whose ToString is empty, so both return "". On an error a dialog shows the message and
        /// "" is returned.
        /// </summary>
        private string GetApplicationConfig(string key)
        {
            string val = "";
            SqlConnection con = new SqlConnection(GenericConfigManager.WEBADMIN_CONN_STRING);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select sParamValue from tbl_ApplicationConfig where sParamName=@key";
                cmd.Parameters.AddWithValue("@key", key ?? string.Empty);
                cmd.CommandType = CommandType.Text;
                con.Open();
                Object ret = cmd.ExecuteScalar();
                if (ret != null)
                    val = ret.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PGConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmPGReconcilation.cs", "GetApplicationConfig", ex.ToString());
            }
            finally
            {
                // The connection is closed only if Open succeeded; when Open threw, there is
                // nothing to close.
                if (con != null && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }
            return val;
        }
        /// <summary>
        /// Each setting is fetched only while its cached field is null or empty, so once loaded it
        /// stays for the form's lifetime. Returns the access_token from the JSON reply, or "" if
        /// any step throws, for example a WebException from GetResponse on a non-success status, or
        /// unparseable JSON.
        /// </summary>
        private string GetKotakAuthDtlsfromApplicationConfig()
        {
            string AccToken = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(PGAuthURL_ApplnConfig))
                {
                    PGAuthURL_ApplnConfig = GetApplicationConfig("PG_KOTAK_OAUTH_URL");
                }

                if (string.IsNullOrEmpty(PGGrantType_ApplnConfig))
                {
                    PGGrantType_ApplnConfig = GetApplicationConfig("PG_KOTAK_GRANT_TYPE");
                }
                if (string.IsNullOrEmpty(PGClientId_ApplnConfig))
                {
                    PGClientId_ApplnConfig = GetApplicationConfig("PG_KOTAK_CLIENT_ID");
                }
                if (string.IsNullOrEmpty(PGClientSecret_ApplnConfig))
                {
                    PGClientSecret_ApplnConfig = GetApplicationConfig("PG_KOTAK_CLIENT_SECRET");
                }

                // These ServicePointManager settings are process-wide and apply to every later
                // request in the application, not just this one; they restrict connections to TLS
                // 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(customXertificateValidation);
                HttpWebRequest requestdata = (HttpWebRequest)WebRequest.Create(PGAuthURL_ApplnConfig);
                requestdata.Method = "POST";
                requestdata.ContentType = "application/x-www-form-urlencoded";
                requestdata.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; CK={CVxk71YSfgiE6+6P6ftT7lWzblrdvMbRqavYf/6OcMIH8wfE6iK7TNkcwFAsxeChX7qRAlQhvPWso3KI6Jthvnvls9scl+OnAEhsgv+tuvs=}; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";


                string requestparam = string.Empty;
                // The form body carries grant_type, client_id and client_secret as stored in
                // configuration, joined without URL encoding, plus a fixed scope of oob.
                requestparam = "grant_type=" + PGGrantType_ApplnConfig + "&client_id=" + PGClientId_ApplnConfig + "&client_secret=" + PGClientSecret_ApplnConfig + "&scope=oob";
                byte[] data = Encoding.UTF8.GetBytes(requestparam);
                requestdata.ContentLength = data.Length;
                requestdata.AllowAutoRedirect = true;
                Stream reqst = requestdata.GetRequestStream();
                reqst.Write(data, 0, data.Length);
                reqst.Close();
                var response1 = (HttpWebResponse)requestdata.GetResponse();
                var resStream = response1.GetResponseStream();
                StringBuilder sb = new StringBuilder();
                // Lines are joined without separators. This does not change the JSON, because
                // newlines between tokens are whitespace and raw newlines cannot occur inside JSON
                // strings.
                using (var reader = new StreamReader(resStream, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        sb.Append(line);
                    }
                }
                KotakAuthResponse AuthResponse = new KotakAuthResponse();
                JSonHelper helper = new JSonHelper();
                AuthResponse = helper.ConvertJSonToObject<KotakAuthResponse>(sb.ToString());
                AccToken = AuthResponse.access_token;
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmPGReconcilation.cs", "GetKotakAuthDtlsfromApplicationConfig", ex.ToString());

            }
            return AccToken;
        }
        #endregion

        #region GenerateCheckSumForKotakBank
        /// <summary>
        /// Passes the input's ASCII bytes to CRC32.GetCrc32 and returns the uint as unsigned
        /// decimal text; non-ASCII characters become '?' first. Empty input, or a null input that
        /// throws inside the try, leaves the CheckSum field as "". The value also remains in that
        /// field after the call.
        /// </summary>
        private string GenerateCheckSumForKotakBank(string strInputVal)
        {
            CheckSum = "";
            try
            {
                if (strInputVal != "")
                {
                    CheckSum = "";
                    CRC32 objCheckSum = new CRC32();
                    CRC32HASH objCRCHash = new CRC32HASH();
                    MemoryStream m = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(strInputVal));
                    uint c = objCheckSum.GetCrc32(m);
                    CheckSum = c.ToString();
                }
            }
            catch (Exception ex)
            {
                CheckSum = "";
                objLogWriter.WriteLog("frmPGReconcilation.cs", "GenerateCheckSumForKotakBank", ex.ToString());
            }
            return CheckSum;
        }
        #endregion

        #region Controls
        /// <summary>
        /// components collects designer components and is released in Dispose below.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dtgrdFailedTransaction;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnRollBackTrans;
        private System.Windows.Forms.Button btnIgnoreTrans;
        private System.Windows.Forms.ComboBox cmbTransType;
        private System.Windows.Forms.Label lblTransType;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.ComboBox cmbBankId;
        private System.Windows.Forms.Label lblBankId;
        private System.Windows.Forms.Button btnCompleteTrans;
        private System.Windows.Forms.CheckBox chkAllUsers;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DateTimePicker dpUptoDate;
        private System.Windows.Forms.DateTimePicker dpFromDate;
        private System.Windows.Forms.Label lblUptoDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.RadioButton rdbtnByDate;
        private System.Windows.Forms.RadioButton rdbtnAll;
        private System.Windows.Forms.SaveFileDialog fdSaveFile;
        #endregion Controls

        #region Dispose
        /// <summary>
        /// Disposes designer components only on explicit disposal, not during finalization, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Initialize Component
		/// <summary>
		/// Designer-generated layout with a filter group box above the transaction grid. Export
		/// starts disabled and RollBack starts hidden. KeyPreview lets the form's KeyPress handler
		/// see keys before the focused control does.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dtgrdFailedTransaction = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnRollBackTrans = new System.Windows.Forms.Button();
            this.btnIgnoreTrans = new System.Windows.Forms.Button();
            this.cmbTransType = new System.Windows.Forms.ComboBox();
            this.lblTransType = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.cmbBankId = new System.Windows.Forms.ComboBox();
            this.lblBankId = new System.Windows.Forms.Label();
            this.btnCompleteTrans = new System.Windows.Forms.Button();
            this.chkAllUsers = new System.Windows.Forms.CheckBox();
            this.btnView = new System.Windows.Forms.Button();
            this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
            this.dpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblUptoDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.rdbtnByDate = new System.Windows.Forms.RadioButton();
            this.rdbtnAll = new System.Windows.Forms.RadioButton();
            this.fdSaveFile = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdFailedTransaction)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtgrdFailedTransaction
            // 
            this.dtgrdFailedTransaction.AllowUserToAddRows = false;
            this.dtgrdFailedTransaction.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.dtgrdFailedTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dtgrdFailedTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtgrdFailedTransaction.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtgrdFailedTransaction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtgrdFailedTransaction.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtgrdFailedTransaction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dtgrdFailedTransaction.Location = new System.Drawing.Point(3, 154);
            this.dtgrdFailedTransaction.MultiSelect = false;
            this.dtgrdFailedTransaction.Name = "dtgrdFailedTransaction";
            this.dtgrdFailedTransaction.RowHeadersVisible = false;
            this.dtgrdFailedTransaction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dtgrdFailedTransaction.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dtgrdFailedTransaction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgrdFailedTransaction.Size = new System.Drawing.Size(695, 407);
            this.dtgrdFailedTransaction.TabIndex = 15;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.btnRollBackTrans);
            this.groupBox1.Controls.Add(this.btnIgnoreTrans);
            this.groupBox1.Controls.Add(this.cmbTransType);
            this.groupBox1.Controls.Add(this.lblTransType);
            this.groupBox1.Controls.Add(this.txtUserId);
            this.groupBox1.Controls.Add(this.lblUserId);
            this.groupBox1.Controls.Add(this.cmbBankId);
            this.groupBox1.Controls.Add(this.lblBankId);
            this.groupBox1.Controls.Add(this.btnCompleteTrans);
            this.groupBox1.Controls.Add(this.chkAllUsers);
            this.groupBox1.Controls.Add(this.btnView);
            this.groupBox1.Controls.Add(this.dpUptoDate);
            this.groupBox1.Controls.Add(this.dpFromDate);
            this.groupBox1.Controls.Add(this.lblUptoDate);
            this.groupBox1.Controls.Add(this.lblFromDate);
            this.groupBox1.Controls.Add(this.rdbtnByDate);
            this.groupBox1.Controls.Add(this.rdbtnAll);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(695, 137);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Location = new System.Drawing.Point(517, 106);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(141, 25);
            this.btnExport.TabIndex = 14;
            this.btnExport.Text = "Export to Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(9, 115);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 22;
            // 
            // btnRollBackTrans
            // 
            this.btnRollBackTrans.Location = new System.Drawing.Point(517, 77);
            this.btnRollBackTrans.Name = "btnRollBackTrans";
            this.btnRollBackTrans.Size = new System.Drawing.Size(141, 25);
            this.btnRollBackTrans.TabIndex = 13;
            this.btnRollBackTrans.Text = "&RollBack Transaction";
            this.btnRollBackTrans.UseVisualStyleBackColor = true;
            this.btnRollBackTrans.Visible = false;
            this.btnRollBackTrans.Click += new System.EventHandler(this.btnRollBackTrans_Click);
            // 
            // btnIgnoreTrans
            // 
            this.btnIgnoreTrans.Location = new System.Drawing.Point(201, 77);
            this.btnIgnoreTrans.Name = "btnIgnoreTrans";
            this.btnIgnoreTrans.Size = new System.Drawing.Size(141, 25);
            this.btnIgnoreTrans.TabIndex = 11;
            this.btnIgnoreTrans.Text = "&Ignore Transaction";
            this.btnIgnoreTrans.UseVisualStyleBackColor = true;
            this.btnIgnoreTrans.Click += new System.EventHandler(this.btnIgnoreTrans_Click);
            // 
            // cmbTransType
            // 
            this.cmbTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransType.FormattingEnabled = true;
            this.cmbTransType.Items.AddRange(new object[] {
            "FUND TRANSFER",
            "HOLD",
            "RELEASE"});
            this.cmbTransType.Location = new System.Drawing.Point(362, 46);
            this.cmbTransType.Name = "cmbTransType";
            this.cmbTransType.Size = new System.Drawing.Size(121, 21);
            this.cmbTransType.TabIndex = 7;
            this.cmbTransType.SelectedIndexChanged += new System.EventHandler(this.cmbTransType_SelectedIndexChanged);
            // 
            // lblTransType
            // 
            this.lblTransType.AutoSize = true;
            this.lblTransType.Location = new System.Drawing.Point(280, 48);
            this.lblTransType.Name = "lblTransType";
            this.lblTransType.Size = new System.Drawing.Size(76, 13);
            this.lblTransType.TabIndex = 21;
            this.lblTransType.Text = "Trans. Type:";
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(555, 47);
            this.txtUserId.MaxLength = 25;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(108, 21);
            this.txtUserId.TabIndex = 8;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(497, 50);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(52, 13);
            this.lblUserId.TabIndex = 19;
            this.lblUserId.Text = "User ID:";
            // 
            // cmbBankId
            // 
            this.cmbBankId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankId.DropDownWidth = 200;
            this.cmbBankId.FormattingEnabled = true;
            this.cmbBankId.Items.AddRange(new object[] {
            "SELECT BANK"});
            this.cmbBankId.Location = new System.Drawing.Point(74, 45);
            this.cmbBankId.Name = "cmbBankId";
            this.cmbBankId.Size = new System.Drawing.Size(200, 21);
            this.cmbBankId.TabIndex = 6;
            // 
            // lblBankId
            // 
            this.lblBankId.AutoSize = true;
            this.lblBankId.Location = new System.Drawing.Point(6, 49);
            this.lblBankId.Name = "lblBankId";
            this.lblBankId.Size = new System.Drawing.Size(54, 13);
            this.lblBankId.TabIndex = 17;
            this.lblBankId.Text = "Bank ID:";
            // 
            // btnCompleteTrans
            // 
            this.btnCompleteTrans.Location = new System.Drawing.Point(362, 77);
            this.btnCompleteTrans.Name = "btnCompleteTrans";
            this.btnCompleteTrans.Size = new System.Drawing.Size(141, 25);
            this.btnCompleteTrans.TabIndex = 12;
            this.btnCompleteTrans.Text = "&Complete Transaction";
            this.btnCompleteTrans.UseVisualStyleBackColor = true;
            this.btnCompleteTrans.Click += new System.EventHandler(this.btnCompleteTrans_Click);
            // 
            // chkAllUsers
            // 
            this.chkAllUsers.AutoSize = true;
            this.chkAllUsers.Location = new System.Drawing.Point(7, 80);
            this.chkAllUsers.Name = "chkAllUsers";
            this.chkAllUsers.Size = new System.Drawing.Size(78, 17);
            this.chkAllUsers.TabIndex = 9;
            this.chkAllUsers.Text = "Select All";
            this.chkAllUsers.UseVisualStyleBackColor = true;
            this.chkAllUsers.CheckedChanged += new System.EventHandler(this.chkAllUsers_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(95, 77);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(64, 25);
            this.btnView.TabIndex = 10;
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dpUptoDate
            // 
            this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
            this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpUptoDate.Location = new System.Drawing.Point(433, 15);
            this.dpUptoDate.Name = "dpUptoDate";
            this.dpUptoDate.Size = new System.Drawing.Size(171, 21);
            this.dpUptoDate.TabIndex = 5;
            // 
            // dpFromDate
            // 
            this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
            this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpFromDate.Location = new System.Drawing.Point(201, 15);
            this.dpFromDate.Name = "dpFromDate";
            this.dpFromDate.Size = new System.Drawing.Size(175, 21);
            this.dpFromDate.TabIndex = 4;
            // 
            // lblUptoDate
            // 
            this.lblUptoDate.Location = new System.Drawing.Point(395, 19);
            this.lblUptoDate.Name = "lblUptoDate";
            this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
            this.lblUptoDate.TabIndex = 0;
            this.lblUptoDate.Text = "To:";
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(154, 19);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(40, 16);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From:";
            // 
            // rdbtnByDate
            // 
            this.rdbtnByDate.Checked = true;
            this.rdbtnByDate.Location = new System.Drawing.Point(74, 15);
            this.rdbtnByDate.Name = "rdbtnByDate";
            this.rdbtnByDate.Size = new System.Drawing.Size(72, 24);
            this.rdbtnByDate.TabIndex = 3;
            this.rdbtnByDate.TabStop = true;
            this.rdbtnByDate.Text = "Date";
            this.rdbtnByDate.CheckedChanged += new System.EventHandler(this.rdbtnByDate_CheckedChanged);
            // 
            // rdbtnAll
            // 
            this.rdbtnAll.Location = new System.Drawing.Point(6, 15);
            this.rdbtnAll.Name = "rdbtnAll";
            this.rdbtnAll.Size = new System.Drawing.Size(64, 24);
            this.rdbtnAll.TabIndex = 2;
            this.rdbtnAll.Text = "All";
            this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
            // 
            // fdSaveFile
            // 
            this.fdSaveFile.Filter = "Excel Files (*.xls)|*.xlsx|All Files(*.*)|*.*";
            // 
            // frmPGUpdateTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 573);
            this.Controls.Add(this.dtgrdFailedTransaction);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmPGUpdateTransaction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PG Update Transaction";
            this.Load += new System.EventHandler(this.frmPGUpdateTransaction_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPGUpdateTransaction_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dtgrdFailedTransaction)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion Initialize Component

    }
}
