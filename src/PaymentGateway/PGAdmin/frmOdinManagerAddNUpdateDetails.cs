/*
 * Windows Forms dialog that edits one Odin Manager configuration record: the parameterless
 * constructor opens it in add mode, and the constructor taking a manager IP and an index opens it
 * in update mode. In update mode the Load handler fetches the row for that IP through
 * OdinManagerMaster, decrypts the three password columns and fills every text box, while in add
 * mode the designer defaults stay in place. Submit runs FieldsValidation and, only when it passes,
 * calls UpdateOMSettings or AddOMSettings, which reread the boxes, encrypt the passwords, ask for
 * confirmation and write through OdinManagerMaster. The mode is carried by iSelectedIndex, and the
 * connection string and the OdinManagerMaster instance are rebuilt before each database call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FT.GenericBL;

namespace PaymentGateway.PGAdmin
{
    /// <summary>
    /// Form for adding or updating Odin Manager details
    /// </summary>
    public class frmOdinManagerAddNUpdateDetails : System.Windows.Forms.Form
    {

        #region Declarations
        /// <summary>
        /// Created in the Load handler from PGConfigManager.PG_PGLog; every catch block in the form
        /// writes through it, so it must exist before any handler can fail.
        /// </summary>
        private LogWriter objLogWriter;
        frmOdinManagerDetails frmOMDetails = new frmOdinManagerDetails();
        frmMain objMain = new frmMain();
        /// <summary>
        /// Data access object for the Odin Manager table; Load, UpdateOMSettings and AddOMSettings
        /// each replace it with a fresh instance built on strConnectionString just before using it.
        /// </summary>
        private OdinManagerMaster UpdateOdinManagerSettings;
        #endregion

        #region Variables
        /// <summary>
        /// Manager IP passed to the update constructor, already trimmed; Load uses it as the lookup
        /// key for ViewOdinManagerSettings. FieldsValidation, UpdateOMSettings and AddOMSettings
        /// declare locals with the same name read from the text box, so they never read this field.
        /// </summary>
        string strManagerIP = "";
        /// <summary>
        /// Mode switch: -1 (the default, kept by the parameterless constructor) means add, and any
        /// value above -1 means update. The number itself is only compared against -1 here, never
        /// used as an index.
        /// </summary>
        int iSelectedIndex = -1;
        /// <summary>
        /// Filled from GenericConfigManager.WEBADMIN_CONN_STRING immediately before each
        /// OdinManagerMaster is constructed.
        /// </summary>
        private string strConnectionString = "";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for updating Odin Manager details
        /// </summary>

        public frmOdinManagerAddNUpdateDetails(string strpManagerIP, int ipSelectedIndex)
        {
            // Trimmed so the lookup in Load matches the stored key without stray spaces; a null
            // argument throws here before the form is built.
            strManagerIP = strpManagerIP.Trim();
            iSelectedIndex = ipSelectedIndex;
            // InitializeComponent must run before the next lines, because it creates the text
            // boxes and sets the designer title that the following assignment overrides.
            InitializeComponent();
            this.Text = "Update Odin Manager Details";
            btnAdd = new Button();
            // The manager IP is the key of the record being edited, so it is made read-only in
            // update mode; the value shown comes from the row loaded in Load.
            txtManagerIP.Enabled = false;
        }

        /// <summary>
        /// Add-mode constructor: iSelectedIndex stays -1, so Load skips the database read and the
        /// designer defaults remain in the boxes.
        /// </summary>
        public frmOdinManagerAddNUpdateDetails()
        {
            InitializeComponent();
            // Puts the caret in the Manager IP box so the user can start typing the new key; Load
            // repeats this for add mode.
            txtManagerIP.Select();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method for validating the Odin Manager fields.
        /// </summary>
        /// <returns>Returns true or false based on validation</returns>
        private Boolean FieldsValidation()
        {
            // Checks run in a fixed order and the first failure shows a message, usually focuses
            // the offending box and returns false, so the user sees one problem at a time. Format
            // checks (IP, alphanumeric, numeric) are delegated to Functions; this method only
            // decides which rule applies to which box.
            try
            {
                // All values are trimmed, so a box holding only spaces counts as empty. Example: "
                // " becomes "" and fails the Manager IP check below.
                string strManagerIP = txtManagerIP.Text.Trim();
                string strMappedManagerIP = txtMappedManagerIP.Text.Trim();
                string strPort = txtPort.Text.Trim();
                string strVersion = txtVersion.Text.Trim();
                string strActive = txtActive.Text.Trim();
                string strDBIP = txtDBIP.Text.Trim();
                string strDBName = txtDBName.Text.Trim();
                string strDBLoginId = txtDBLoginID.Text.Trim();
                string strDBPassword = txtDBPassword.Text.Trim();
                string strDealerId = txtDealerID.Text.Trim();
                string strGroupId = txtGroupID.Text.Trim();
                string strPassword = txtPassword.Text.Trim();
                string strNewpassword = txtNewPassword.Text.Trim();
                string strPasswordChangeFlag = txtPasswordChangeFlag.Text.Trim();
                string strReconnectAttempt = txtReconnectAttempt.Text.Trim();
                string strReconnectDelay = txtReconnectDelay.Text.Trim();
                string strKeepAliveDelay = txtKeepAlivedelay.Text.Trim();
                string strReadQueuePath = txtReadQueuePath.Text.Trim();
                string strErrorLogPath = txtErrLogPath.Text.Trim();
                string strUserType = txtUserType.Text.Trim();
                string strLoginCode = txtLoginCode.Text.Trim();
                string strKeepAlive = txtKeepAlive.Text.Trim();
                string strPGMessageCode = txtPGMSGCode.Text.Trim();
                string strEncryptionKey1 = txtEncryptKey1.Text.Trim();
                string strEncryptionKey3 = txtEncryptKey3.Text.Trim();
                // Write Queue Path is read but no rule below checks it, so any value, including
                // empty, reaches the save methods.
                string strWriteQueuePath = txtWriteQPath.Text.Trim();

                // Manager IP only has to be non-empty; unlike the mapped IP it is not passed to
                // IsValidIPAddress.
                if (strManagerIP.Length == 0)
                {
                    MessageBox.Show("Please enter Manager IP", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtManagerIP.Focus();
                    return false;
                }
                else if (strMappedManagerIP.Equals(""))
                {
                    MessageBox.Show("Please enter Mapped Manager IP", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    // Boxes that fail are often cleared before focusing so the user retypes from
                    // scratch; the empty-value branches mostly just focus.
                    txtMappedManagerIP.Text = "";
                    txtMappedManagerIP.Focus();
                    return false;
                }
                else if (Functions.IsValidIPAddress(strMappedManagerIP) == false)
                {
                    MessageBox.Show("Please enter valid mapped Manager IP", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtMappedManagerIP.Text = "";
                    txtMappedManagerIP.Focus();
                    return false;
                }
                else if (strPort.Equals(""))
                {
                    MessageBox.Show("Please enter Port", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtPort.Focus();
                    return false;
                }
                else if (Functions.IsValidPort(strPort) == false)
                {
                    MessageBox.Show("Please enter valid Port", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // A new if chain starts here, but since every earlier branch returns, the effect
                // is the same as continuing the else-if chain.
                if (strVersion.Equals(""))
                {
                    MessageBox.Show("Please enter Version", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtVersion.Text = "";
                    txtVersion.Focus();
                    return false;
                }
                else if (Functions.IsValidIPAddress(strVersion) == false)
                {
                    MessageBox.Show("Please enter valid Version No.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtVersion.Text = "";
                    txtVersion.Focus();
                    return false;
                }
                else if (strActive.Equals(""))
                {
                    MessageBox.Show("Please enter Active Value", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtActive.Focus();
                    return false;
                }
                else if (Functions.IsAlphabet(strActive) == false)
                {
                    MessageBox.Show("Please enter valid Active Value", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtActive.Text = "";
                    txtActive.Focus();
                    return false;
                }
                else if (strDBIP.Length == 0)
                {
                    MessageBox.Show("Please enter Database IP", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtDBIP.Focus();
                    return false;
                }
                else if (strDBName.Length == 0)
                {
                    MessageBox.Show("Please enter Database Name", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtDBName.Focus();
                    return false;
                }
                else if (Functions.IsAlphanumericWithUnderScore(strDBName) == false)
                {
                    MessageBox.Show("Please enter valid Database Name", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtDBName.Text = "";
                    txtDBName.Focus();
                    return false;
                }
                else if (strDBLoginId.Length == 0)
                {
                    MessageBox.Show("Please enter DBLoginID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtDBLoginID.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strDBLoginId) == false)
                {
                    MessageBox.Show("Please enter valid DBLoginID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                    txtDBLoginID.Text = "";
                    txtDBLoginID.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strDBPassword) == false)
                {
                    MessageBox.Show("Please enter valid DBPassword", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDBPassword.Text = "";
                    txtDBPassword.Focus();
                    return false;
                }
                else if (strDealerId.Length == 0)
                {
                    MessageBox.Show("Please enter Dealer ID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDealerID.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strDealerId) == false)
                {
                    MessageBox.Show("Please enter valid Dealer ID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDealerID.Text = "";
                    txtDealerID.Focus();
                    return false;
                }
                else if (strGroupId.Length == 0)
                {
                    MessageBox.Show("Please enter Group ID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtGroupID.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strGroupId) == false)
                {
                    MessageBox.Show("Please enter valid Group ID", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtGroupID.Text = "";
                    txtGroupID.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strPassword) == false && strPassword.Length != 0)
                {
                    MessageBox.Show("Please enter valid Password", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPassword.Text = "";
                    txtPassword.Focus();
                    return false;
                }
                else if (Functions.IsAlphaNumeric(strNewpassword) == false)
                {
                    MessageBox.Show("Please enter valid New Password", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtNewPassword.Text = "";
                    txtNewPassword.Focus();
                    return false;
                }
                else if (strPasswordChangeFlag.Equals(""))
                {
                    MessageBox.Show("Please enter PWD Change Flag", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPasswordChangeFlag.Focus();
                    return false;
                }
                else if (!strPasswordChangeFlag.Equals("0") && !strPasswordChangeFlag.Equals("1"))
                {
                    MessageBox.Show("Please enter PWD Change Flag as 0 or 1", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPasswordChangeFlag.Text = "";
                    txtPasswordChangeFlag.Focus();
                    return false;
                }
                else if (strReconnectAttempt.Equals(""))
                {
                    MessageBox.Show("Please enter Reconnect Attempt Value", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReconnectAttempt.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strReconnectAttempt) == false)
                {
                    MessageBox.Show("Please enter valid Reconnect Attempt Value", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReconnectAttempt.Text = "";
                    txtReconnectAttempt.Focus();
                    return false;
                }
                else if (strReconnectDelay.Equals(""))
                {
                    MessageBox.Show("Please enter Reconnect Delay", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReconnectDelay.Focus();
                    return false;
                }
                else if(Functions.IsNumeric(strReconnectDelay) == false)
                {
                    MessageBox.Show("Please enter valid Reconnect Delay", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReconnectDelay.Text = "";
                    txtReconnectDelay.Focus();
                    return false;
                }
                else if (strKeepAliveDelay.Equals(""))
                {
                    MessageBox.Show("Please enter Keep Alive Delay", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtKeepAlivedelay.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strKeepAliveDelay) == false)
                {
                    MessageBox.Show("Please enter valid Keep Alive Delay", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtKeepAlivedelay.Text = "";
                    txtKeepAlivedelay.Focus();
                    return false;
                }
                else if (strReadQueuePath.Equals(""))
                {
                    MessageBox.Show("Please enter Read Queue Path", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReadQueuePath.Focus();
                    return false;
                }
                else if (strErrorLogPath.Equals(""))
                {
                    MessageBox.Show("Please enter Error Log Path", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtErrLogPath.Focus();
                    return false;
                }
                else if (strUserType.Equals(""))
                {
                    MessageBox.Show("Please enter User Type", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtUserType.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strUserType) == false)
                {
                    MessageBox.Show("Please enter valid User Type", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtUserType.Text = "";
                    txtUserType.Focus();
                    return false;
                }
                else if (strLoginCode.Equals(""))
                {
                    MessageBox.Show("Please enter Login Code", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLoginCode.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strLoginCode) == false)
                {
                    MessageBox.Show("Please enter valid Login Code", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLoginCode.Text = "";
                    txtLoginCode.Focus();
                    return false;
                }
                else if (strKeepAlive.Equals(""))
                {
                    MessageBox.Show("Please enter Keep Alive value", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtKeepAlive.Focus();
                    return false;
                }
                else if (Functions.IsInteger(strKeepAlive) == false)
                {
                    MessageBox.Show("Please enter valid Keep Alive", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtKeepAlive.Text = "";
                    txtKeepAlive.Focus();
                    return false;
                }
                else if (strEncryptionKey1.Equals(""))
                {
                    MessageBox.Show("Please enter Encrypt Key 1", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEncryptKey1.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strEncryptionKey1) == false)
                {
                    MessageBox.Show("Please enter valid Encrypt Key 1", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEncryptKey1.Text = "";
                    txtEncryptKey1.Focus();
                    return false;
                }
                else if (strEncryptionKey3.Equals(""))
                {
                    MessageBox.Show("Please enter Encrypt Key 3", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEncryptKey3.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strEncryptionKey3) == false)
                {
                    MessageBox.Show("Please enter valid Encrypt Key 3", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEncryptKey3.Text = "";
                    txtEncryptKey3.Focus();
                    return false;
                }
                else if (strPGMessageCode.Equals(""))
                {
                    MessageBox.Show("Please enter PG MSG Code", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPGMSGCode.Focus();
                    return false;
                }
                else if (Functions.IsNumeric(strPGMessageCode) == false)
                {
                    MessageBox.Show("Please enter valid PG MSG Code", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPGMSGCode.Text = "";
                    txtPGMSGCode.Focus();
                    return false;
                }
                // Reached only when every branch above was skipped, which is the only path that
                // lets btnAdd_Click save.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the checks is logged and treated as a validation failure, so
                // nothing is saved.
                objLogWriter.WriteLog("frmOdinManagerAddNUpdateDetails.cs", "FieldsValidation", ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// Method to add or update Odin Manager details
        /// </summary>
        /// <param name="sender"> Sender object</param>
        /// <param name="e"> Event Args</param>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Mode decides the save path: an update-mode form never inserts and an add-mode
                // form never updates, even if the key typed matches an existing record.
                if (iSelectedIndex > -1)
                {
                    // Validation runs first in both branches, so the save methods can assume every
                    // required box holds text that passed its format rule.
                    if ((FieldsValidation() == true))
                    {
                        UpdateOMSettings();
                    }
                }
                else
                {
                    //Validation For Fields
                    if ((FieldsValidation() == true))
                    {
                        AddOMSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the save methods, an exception escaping here is both shown to the user
                // and logged, under the name btnUpdate_Click.
                MessageBox.Show(ex.Message, "OMUtility", MessageBoxButtons.OK, MessageBoxIcon.Error);
                objLogWriter.WriteLog("frmOdinManagerAddNUpdateDetails.cs", "btnUpdate_Click", ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reads the validated boxes, encrypts the three passwords, asks for confirmation and
        /// updates the record keyed by the Manager IP box. Returns nothing; the outcome is reported
        /// only through message boxes and, on success, by closing the form.
        /// </summary>
        private void UpdateOMSettings()
        {
            try
            {
                string strManagerIP = txtManagerIP.Text.Trim();
                string strMappedManagerIP = txtMappedManagerIP.Text.Trim();
                string strPort = txtPort.Text.Trim();
                string strVersion = txtVersion.Text.Trim();
                string strActive = txtActive.Text.Trim();
                string strDBIP = txtDBIP.Text.Trim();
                string strDBName = txtDBName.Text.Trim();
                string strDBLoginId = txtDBLoginID.Text.Trim();
                // Passwords are stored encrypted via Functions.Encrypting; Load reverses this with
                // Functions.Decrypting, so both must use the same scheme or edited records will
                // show garbled text.
                string strDBPassword = Functions.Encrypting(txtDBPassword.Text.Trim());
                string strDealerId = txtDealerID.Text.Trim();
                string strGroupId = txtGroupID.Text.Trim();
                string strPassword = Functions.Encrypting(txtPassword.Text.Trim());
                string strNewpassword = Functions.Encrypting(txtNewPassword.Text.Trim());
                string strPasswordChangeFlag = txtPasswordChangeFlag.Text.Trim();
                string strReconnectAttempt = txtReconnectAttempt.Text.Trim();
                string strReconnectDelay = txtReconnectDelay.Text.Trim();
                string strKeepAliveDelay = txtKeepAlivedelay.Text.Trim();
                string strReadQueuePath = txtReadQueuePath.Text.Trim();
                string strErrorLogPath = txtErrLogPath.Text.Trim();
                string strUserType = txtUserType.Text.Trim();
                string strLoginCode = txtLoginCode.Text.Trim();
                string strKeepAlive = txtKeepAlive.Text.Trim();
                string strPGMessageCode = txtPGMSGCode.Text.Trim();
                string strEncryptionKey1 = txtEncryptKey1.Text.Trim();
                string strEncryptionKey3 = txtEncryptKey3.Text.Trim();
                string strWriteQueuePath = txtWriteQPath.Text.Trim();

                // The connection object is rebuilt on every save, so a change to the configured
                // connection string is picked up without reopening the form.
                strConnectionString = GenericConfigManager.WEBADMIN_CONN_STRING;
                UpdateOdinManagerSettings = new OdinManagerMaster(strConnectionString);

                // Answering No does nothing: no write happens and the dialog stays open with the
                // user's edits.
                if (MessageBox.Show("Are you sure you want to update Odin Manager details ? ", "PGAdmin", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Arguments are positional and Group ID is passed after Encrypt Key 3, not
                    // next to Dealer ID, so any change to the OdinManagerMaster signature must
                    // keep this exact order.
                    int iRowsAffected = UpdateOdinManagerSettings.UpdateOdinManagerMaster(strManagerIP, strMappedManagerIP, strPort, strVersion, strActive, strDBIP, strDBName, strDBLoginId, strDBPassword, strDealerId, strPassword, strNewpassword, strPasswordChangeFlag, strReconnectAttempt, strReconnectDelay, strKeepAliveDelay, strReadQueuePath, strErrorLogPath, strUserType, strLoginCode, strKeepAlive, strPGMessageCode, strEncryptionKey1, strEncryptionKey3, strGroupId, strWriteQueuePath);
                    // The code treats 0 as success and any other return value as failure, the
                    // reverse of a row count; the form closes only on 0.
                    if (iRowsAffected != 0)
                    {
                        MessageBox.Show("Error occurred while adding OdinManager settings.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("OdinManager settings updated successfully.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are logged with the full ex.ToString() text and are not shown to
                // the user, so a failed update can look like nothing happened.
                objLogWriter.WriteLog("frmOdinManagerAddNUpdateDetails.cs", "btnSave_Click", ex.ToString());
            }
        }
        /// <summary>
        /// Same collection and encryption as UpdateOMSettings, but calls InsertOdinManagerMaster
        /// and distinguishes a duplicate record from other failures by the returned code.
        /// </summary>
        private void AddOMSettings()
        {
            try
            {
                // Starts at 0, so if the user cancels the confirmation the value is never
                // inspected.
                int iRowsAffected = 0;
                string strManagerIP = txtManagerIP.Text.Trim();
                string strMappedManagerIP = txtMappedManagerIP.Text.Trim();
                string strPort = txtPort.Text.Trim();
                string strVersion = txtVersion.Text.Trim();
                string strActive = txtActive.Text.Trim();
                string strDBIP = txtDBIP.Text.Trim();
                string strDBName = txtDBName.Text.Trim();
                string strDBLoginId = txtDBLoginID.Text.Trim();
                string strDBPassword = Functions.Encrypting(txtDBPassword.Text.Trim());
                string strDealerId = txtDealerID.Text.Trim();
                string strGroupId = txtGroupID.Text.Trim();
                string strPassword = Functions.Encrypting(txtPassword.Text.Trim());
                string strNewpassword = Functions.Encrypting(txtNewPassword.Text.Trim());
                string strPasswordChangeFlag = txtPasswordChangeFlag.Text.Trim();
                string strReconnectAttempt = txtReconnectAttempt.Text.Trim();
                string strReconnectDelay = txtReconnectDelay.Text.Trim();
                string strKeepAliveDelay = txtKeepAlivedelay.Text.Trim();
                string strReadQueuePath = txtReadQueuePath.Text.Trim();
                string strErrorLogPath = txtErrLogPath.Text.Trim();
                string strUserType = txtUserType.Text.Trim();
                string strLoginCode = txtLoginCode.Text.Trim();
                string strKeepAlive = txtKeepAlive.Text.Trim();
                string strPGMessageCode = txtPGMSGCode.Text.Trim();
                string strEncryptionKey1 = txtEncryptKey1.Text.Trim();
                string strEncryptionKey3 = txtEncryptKey3.Text.Trim();
                string strWriteQueuePath = txtWriteQPath.Text.Trim();

                strConnectionString = GenericConfigManager.WEBADMIN_CONN_STRING;
                UpdateOdinManagerSettings = new OdinManagerMaster(strConnectionString);

                if (MessageBox.Show("Are you sure you want to add Odin Manager details ? ", "PGAdmin", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Same positional order as the update call, Group ID after Encrypt Key 3 and
                    // Write Queue Path last.
                    iRowsAffected = UpdateOdinManagerSettings.InsertOdinManagerMaster(strManagerIP, strMappedManagerIP, strPort, strVersion, strActive, strDBIP, strDBName, strDBLoginId, strDBPassword, strDealerId, strPassword, strNewpassword, strPasswordChangeFlag, strReconnectAttempt, strReconnectDelay, strKeepAliveDelay, strReadQueuePath, strErrorLogPath, strUserType, strLoginCode, strKeepAlive, strPGMessageCode, strEncryptionKey1, strEncryptionKey3, strGroupId, strWriteQueuePath);

                    if (iRowsAffected != 0)
                    {
                        // The code reads -2 as the record already existing, for example inserting
                        // a Manager IP that is already stored; the form stays open so the user can
                        // change the key.
                        if (iRowsAffected == -2)
                        {
                            MessageBox.Show("OdinManager settings already Exist", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show("Error occurred while adding OdinManager settings.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("OdinManager settings added successfully.", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The form closes only after a successful insert; duplicate or error
                        // results leave the entered values in place.
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmOdinManagerAddNUpdateDetails.cs", "btnSave_Click", ex.ToString());
            }
        }
        /// <summary>
        /// Runs once when the form is shown. It creates the log writer first, then in update mode
        /// loads the record for strManagerIP and copies each column into its box, replacing the
        /// designer defaults.
        /// </summary>
        private void frmAddNUpdateDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Created before any other work so that the catch below, and later handlers, have
                // a writer to use.
                objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
                if (iSelectedIndex > -1)
                {
                    DataTable dtOMSettings = new DataTable();
                    strConnectionString = GenericConfigManager.WEBADMIN_CONN_STRING;
                    UpdateOdinManagerSettings = new OdinManagerMaster(strConnectionString);
                    // Looks up the record by the trimmed manager IP stored by the update
                    // constructor.
                    dtOMSettings = UpdateOdinManagerSettings.ViewOdinManagerSettings(strManagerIP);
                    // Only the first returned row is used. If the lookup returns no rows, Rows[0]
                    // throws, the catch logs it and the boxes keep their designer defaults.
                    int i = 0;

                    txtManagerIP.Text = dtOMSettings.Rows[i]["sManagerIP"].ToString().Trim();
                    txtMappedManagerIP.Text = dtOMSettings.Rows[i]["sMappedManagerIP"].ToString().Trim();
                    txtPort.Text = dtOMSettings.Rows[i]["sPort"].ToString().Trim();
                    txtVersion.Text = dtOMSettings.Rows[i]["sVersion"].ToString().Trim();
                    txtActive.Text = dtOMSettings.Rows[i]["sActive"].ToString().Trim();
                    txtDBIP.Text = dtOMSettings.Rows[i]["sDBIP"].ToString().Trim();
                    txtDBName.Text = dtOMSettings.Rows[i]["sDBName"].ToString().Trim();
                    txtDBLoginID.Text = dtOMSettings.Rows[i]["sDBLoginId"].ToString().Trim();
                    // Stored passwords are encrypted; they are decrypted only when non-empty, so
                    // an empty column gives an empty box without calling Functions.Decrypting.
                    string strDBPassword = dtOMSettings.Rows[i]["sDBPassword"].ToString().Trim();
                    string DBPassword = "";
                    if (!strDBPassword.Equals(""))
                    {
                        DBPassword = Functions.Decrypting(strDBPassword);
                        txtDBPassword.Text = DBPassword;
                    }
                    else
                    {
                        txtDBPassword.Text = "";
                    }
                    // Column names such as sDealerId must match what ViewOdinManagerSettings
                    // returns; a missing column throws and stops filling the remaining boxes.
                    txtDealerID.Text = dtOMSettings.Rows[i]["sDealerId"].ToString().Trim();
                    txtGroupID.Text = dtOMSettings.Rows[i]["sGroupId"].ToString().Trim();
                    string strPassword = dtOMSettings.Rows[i]["sPassword"].ToString().Trim();
                    string Password = "";
                    if (!strPassword.Equals(""))
                    {
                        Password = Functions.Decrypting(strPassword);
                        txtPassword.Text = Password;
                    }
                    else
                    {
                        txtPassword.Text = "";
                    }
                    // Same decrypt-if-not-empty rule as the two passwords above, applied to the
                    // new password column.
                    string strNewPassword = dtOMSettings.Rows[i]["sNewpassword"].ToString().Trim();
                    string NewPassword = "";
                    if (!strNewPassword.Equals(""))
                    {
                        NewPassword = Functions.Decrypting(strNewPassword);
                        txtNewPassword.Text = NewPassword;
                    }
                    else
                    {
                        txtNewPassword.Text = "";
                    }
                    txtPasswordChangeFlag.Text = dtOMSettings.Rows[i]["sPasswordChangeFlag"].ToString().Trim();
                    txtReconnectAttempt.Text = dtOMSettings.Rows[i]["sReconnectAttempt"].ToString().Trim();
                    txtReconnectDelay.Text = dtOMSettings.Rows[i]["sReconnectDelay"].ToString().Trim();
                    txtKeepAlivedelay.Text = dtOMSettings.Rows[i]["sKeepAliveDelay"].ToString().Trim();
                    txtReadQueuePath.Text = dtOMSettings.Rows[i]["sReadQueuePath"].ToString().Trim();
                    txtErrLogPath.Text = dtOMSettings.Rows[i]["sErrorLogPath"].ToString().Trim();
                    txtUserType.Text = dtOMSettings.Rows[i]["sUserType"].ToString().Trim();
                    txtLoginCode.Text = dtOMSettings.Rows[i]["sLoginCode"].ToString().Trim();
                    txtKeepAlive.Text = dtOMSettings.Rows[i]["sKeepAlive"].ToString().Trim();
                    txtPGMSGCode.Text = dtOMSettings.Rows[i]["sPGMessageCode"].ToString().Trim();
                    txtEncryptKey1.Text = dtOMSettings.Rows[i]["sEncryptionKey1"].ToString().Trim();
                    txtEncryptKey3.Text = dtOMSettings.Rows[i]["sEncryptionKey3"].ToString().Trim();
                    // Write Queue Path is the last box filled; if an earlier column is missing,
                    // the boxes after it keep their designer defaults.
                    txtWriteQPath.Text = dtOMSettings.Rows[i]["sWriteQueuePath"].ToString().Trim();
                }
                else
                {
                    // Add mode: no database read, just focus on the empty key box.
                    txtManagerIP.Select();
                }
            }
            catch (Exception ex)
            {
                objLogWriter.WriteLog("frmOdinManagerAddNUpdateDetails.cs", "frmAddNUpdateDetails_Load", ex.ToString());
            }
        }
        /// <summary>
        /// Empties the editable boxes but leaves Manager IP, Group ID and Write Queue Path
        /// unchanged; btnClear_Click decides separately whether Manager IP is cleared.
        /// </summary>
        private void ClearAllFields()
        {
            txtMappedManagerIP.Text = "";
            txtPort.Text = "";
            txtVersion.Text = "";
            txtActive.Text = "";
            txtDBIP.Text = "";
            txtDBName.Text = "";
            txtDBLoginID.Text = "";
            txtDBPassword.Text = "";
            txtDealerID.Text = "";
            txtPassword.Text = "";
            txtNewPassword.Text = "";
            txtPasswordChangeFlag.Text = "";
            txtReconnectAttempt.Text = "";
            txtReconnectDelay.Text = "";
            txtKeepAlivedelay.Text = "";
            txtReadQueuePath.Text = "";
            txtErrLogPath.Text = "";
            txtUserType.Text = "";
            txtLoginCode.Text = "";
            txtKeepAlive.Text = "";
            txtPGMSGCode.Text = "";
            txtEncryptKey1.Text = "";
            txtEncryptKey3.Text = "";
        }
        /// <summary>
        /// Closes without saving; unsaved edits are discarded with no prompt.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// In update mode the Manager IP is the disabled key of the record being edited, so it is
        /// kept and focus goes to the first editable box; in add mode it is cleared too.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (iSelectedIndex > -1)
            {
                ClearAllFields();
                txtMappedManagerIP.Focus();
            }
            else
            {
                ClearAllFields();
                txtManagerIP.Text = "";
                txtManagerIP.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form receives key presses before the
        /// focused control and Escape (character 27) closes the dialog from any box.
        /// </summary>
        private void frmOdinManagerAddNUpdateDetails_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The Submit button; its Click event runs btnAdd_Click, which validates and then saves
        /// according to the mode.
        /// </summary>
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbDataBaseDetails;
        private System.Windows.Forms.Label lblDBIP;
        private System.Windows.Forms.TextBox txtDBLoginID;
        private System.Windows.Forms.TextBox txtDBIP;
        private System.Windows.Forms.Label lblDBLoginID;
        private System.Windows.Forms.Label lblDBPassword;
        /// <summary>
        /// Masked with '*'; its text is encrypted before saving and decrypted when loading.
        /// </summary>
        private System.Windows.Forms.TextBox txtDBPassword;
        private System.Windows.Forms.GroupBox gbMessageDetails;
        private System.Windows.Forms.Label lblLoginCode;
        private System.Windows.Forms.TextBox txtKeepAlive;
        private System.Windows.Forms.Label lblEncryptKey1;
        private System.Windows.Forms.TextBox txtEncryptKey3;
        private System.Windows.Forms.Label lblPGMSGCode;
        private System.Windows.Forms.Label lblEncryptKey3;
        private System.Windows.Forms.TextBox txtPGMSGCode;
        private System.Windows.Forms.TextBox txtEncryptKey1;
        private System.Windows.Forms.Label lblKeepAlive;
        private System.Windows.Forms.TextBox txtLoginCode;
        private System.Windows.Forms.GroupBox GBServerDetails;
        private System.Windows.Forms.Label lblManagerIP;
        /// <summary>
        /// Key of the record: free text in add mode, disabled in update mode so the edited record
        /// cannot change identity.
        /// </summary>
        private System.Windows.Forms.TextBox txtManagerIP;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblMappedManagerIP;
        private System.Windows.Forms.TextBox txtMappedManagerIP;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblActive;
        /// <summary>
        /// One character, forced to upper case by the designer settings, and checked with
        /// Functions.IsAlphabet.
        /// </summary>
        private System.Windows.Forms.TextBox txtActive;
        private System.Windows.Forms.GroupBox gbConnectionDetails;
        private System.Windows.Forms.Label lblReadQueuePath;
        private System.Windows.Forms.TextBox txtErrLogPath;
        private System.Windows.Forms.Label lblErrLogPath;
        private System.Windows.Forms.TextBox txtReadQueuePath;
        private System.Windows.Forms.Label lblReconnectAttempt;
        private System.Windows.Forms.Label lblReconnectDelay;
        private System.Windows.Forms.TextBox txtUserType;
        private System.Windows.Forms.Label lblKeepAlivedelay;
        private System.Windows.Forms.Label lblUserType;
        private System.Windows.Forms.TextBox txtKeepAlivedelay;
        private System.Windows.Forms.TextBox txtReconnectDelay;
        private System.Windows.Forms.TextBox txtReconnectAttempt;
        private System.Windows.Forms.TextBox txtNewPassword;
        /// <summary>
        /// Single-character box whose value must be "0" or "1" to pass validation; its default is
        /// "0".
        /// </summary>
        private System.Windows.Forms.TextBox txtPasswordChangeFlag;
        private System.Windows.Forms.Label lblDealerID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtDealerID;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.Label lblPasswordChangeFlag;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblDBName;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.TextBox txtGroupID;
        private System.Windows.Forms.Label lblGroupID;
        /// <summary>
        /// Read and saved with the other fields but never validated; the designer gives it a
        /// default queue path.
        /// </summary>
        private System.Windows.Forms.TextBox txtWriteQPath;
        private System.Windows.Forms.Label lblWriteQPath;
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOdinManagerAddNUpdateDetails));
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbDataBaseDetails = new System.Windows.Forms.GroupBox();
            this.lblDBName = new System.Windows.Forms.Label();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.lblDBIP = new System.Windows.Forms.Label();
            this.txtDBLoginID = new System.Windows.Forms.TextBox();
            this.txtDBIP = new System.Windows.Forms.TextBox();
            this.lblDBLoginID = new System.Windows.Forms.Label();
            this.lblDBPassword = new System.Windows.Forms.Label();
            this.txtDBPassword = new System.Windows.Forms.TextBox();
            this.gbMessageDetails = new System.Windows.Forms.GroupBox();
            this.txtWriteQPath = new System.Windows.Forms.TextBox();
            this.lblWriteQPath = new System.Windows.Forms.Label();
            this.lblLoginCode = new System.Windows.Forms.Label();
            this.txtKeepAlive = new System.Windows.Forms.TextBox();
            this.lblEncryptKey1 = new System.Windows.Forms.Label();
            this.txtEncryptKey3 = new System.Windows.Forms.TextBox();
            this.lblPGMSGCode = new System.Windows.Forms.Label();
            this.lblEncryptKey3 = new System.Windows.Forms.Label();
            this.txtPGMSGCode = new System.Windows.Forms.TextBox();
            this.txtEncryptKey1 = new System.Windows.Forms.TextBox();
            this.lblKeepAlive = new System.Windows.Forms.Label();
            this.txtLoginCode = new System.Windows.Forms.TextBox();
            this.GBServerDetails = new System.Windows.Forms.GroupBox();
            this.lblManagerIP = new System.Windows.Forms.Label();
            this.txtManagerIP = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblMappedManagerIP = new System.Windows.Forms.Label();
            this.txtMappedManagerIP = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblActive = new System.Windows.Forms.Label();
            this.txtActive = new System.Windows.Forms.TextBox();
            this.gbConnectionDetails = new System.Windows.Forms.GroupBox();
            this.txtGroupID = new System.Windows.Forms.TextBox();
            this.lblGroupID = new System.Windows.Forms.Label();
            this.lblReadQueuePath = new System.Windows.Forms.Label();
            this.txtErrLogPath = new System.Windows.Forms.TextBox();
            this.lblErrLogPath = new System.Windows.Forms.Label();
            this.txtReadQueuePath = new System.Windows.Forms.TextBox();
            this.lblReconnectAttempt = new System.Windows.Forms.Label();
            this.lblReconnectDelay = new System.Windows.Forms.Label();
            this.txtUserType = new System.Windows.Forms.TextBox();
            this.lblKeepAlivedelay = new System.Windows.Forms.Label();
            this.lblUserType = new System.Windows.Forms.Label();
            this.txtKeepAlivedelay = new System.Windows.Forms.TextBox();
            this.txtReconnectDelay = new System.Windows.Forms.TextBox();
            this.txtReconnectAttempt = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtPasswordChangeFlag = new System.Windows.Forms.TextBox();
            this.lblDealerID = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtDealerID = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblPasswordChangeFlag = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.gbDataBaseDetails.SuspendLayout();
            this.gbMessageDetails.SuspendLayout();
            this.GBServerDetails.SuspendLayout();
            this.gbConnectionDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(10, 10);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 23);
            this.btnAdd.TabIndex = 30;
            this.btnAdd.Text = "&Submit";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(204, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 23);
            this.btnClose.TabIndex = 32;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbDataBaseDetails
            // 
            this.gbDataBaseDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbDataBaseDetails.Controls.Add(this.lblDBName);
            this.gbDataBaseDetails.Controls.Add(this.txtDBName);
            this.gbDataBaseDetails.Controls.Add(this.lblDBIP);
            this.gbDataBaseDetails.Controls.Add(this.txtDBLoginID);
            this.gbDataBaseDetails.Controls.Add(this.txtDBIP);
            this.gbDataBaseDetails.Controls.Add(this.lblDBLoginID);
            this.gbDataBaseDetails.Controls.Add(this.lblDBPassword);
            this.gbDataBaseDetails.Controls.Add(this.txtDBPassword);
            this.gbDataBaseDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDataBaseDetails.Location = new System.Drawing.Point(10, 167);
            this.gbDataBaseDetails.Name = "gbDataBaseDetails";
            this.gbDataBaseDetails.Size = new System.Drawing.Size(633, 78);
            this.gbDataBaseDetails.TabIndex = 6;
            this.gbDataBaseDetails.TabStop = false;
            this.gbDataBaseDetails.Text = "ODIN DataBase Details";
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBName.Location = new System.Drawing.Point(334, 26);
            this.lblDBName.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBName.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(120, 13);
            this.lblDBName.TabIndex = 6;
            this.lblDBName.Text = "DataBase Name";
            // 
            // txtDBName
            // 
            this.txtDBName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBName.Location = new System.Drawing.Point(464, 21);
            this.txtDBName.MaxLength = 30;
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(140, 21);
            this.txtDBName.TabIndex = 8;
            // 
            // lblDBIP
            // 
            this.lblDBIP.AutoSize = true;
            this.lblDBIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBIP.Location = new System.Drawing.Point(10, 26);
            this.lblDBIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBIP.Name = "lblDBIP";
            this.lblDBIP.Size = new System.Drawing.Size(120, 13);
            this.lblDBIP.TabIndex = 2;
            this.lblDBIP.Text = "DataBase IP";
            // 
            // txtDBLoginID
            // 
            this.txtDBLoginID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBLoginID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBLoginID.Location = new System.Drawing.Point(140, 48);
            this.txtDBLoginID.MaxLength = 12;
            this.txtDBLoginID.Name = "txtDBLoginID";
            this.txtDBLoginID.Size = new System.Drawing.Size(140, 21);
            this.txtDBLoginID.TabIndex = 9;
            // 
            // txtDBIP
            // 
            this.txtDBIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBIP.Location = new System.Drawing.Point(140, 21);
            this.txtDBIP.MaxLength = 30;
            this.txtDBIP.Name = "txtDBIP";
            this.txtDBIP.Size = new System.Drawing.Size(140, 21);
            this.txtDBIP.TabIndex = 7;
            // 
            // lblDBLoginID
            // 
            this.lblDBLoginID.AutoSize = true;
            this.lblDBLoginID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBLoginID.Location = new System.Drawing.Point(10, 53);
            this.lblDBLoginID.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBLoginID.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBLoginID.Name = "lblDBLoginID";
            this.lblDBLoginID.Size = new System.Drawing.Size(120, 13);
            this.lblDBLoginID.TabIndex = 3;
            this.lblDBLoginID.Text = "Login ID";
            // 
            // lblDBPassword
            // 
            this.lblDBPassword.AutoSize = true;
            this.lblDBPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBPassword.Location = new System.Drawing.Point(334, 53);
            this.lblDBPassword.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBPassword.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBPassword.Name = "lblDBPassword";
            this.lblDBPassword.Size = new System.Drawing.Size(120, 13);
            this.lblDBPassword.TabIndex = 4;
            this.lblDBPassword.Text = " Password";
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBPassword.Location = new System.Drawing.Point(464, 48);
            this.txtDBPassword.MaxLength = 20;
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(140, 21);
            this.txtDBPassword.TabIndex = 10;
            // 
            // gbMessageDetails
            // 
            this.gbMessageDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbMessageDetails.Controls.Add(this.txtWriteQPath);
            this.gbMessageDetails.Controls.Add(this.lblWriteQPath);
            this.gbMessageDetails.Controls.Add(this.lblLoginCode);
            this.gbMessageDetails.Controls.Add(this.txtKeepAlive);
            this.gbMessageDetails.Controls.Add(this.lblEncryptKey1);
            this.gbMessageDetails.Controls.Add(this.txtEncryptKey3);
            this.gbMessageDetails.Controls.Add(this.lblPGMSGCode);
            this.gbMessageDetails.Controls.Add(this.lblEncryptKey3);
            this.gbMessageDetails.Controls.Add(this.txtPGMSGCode);
            this.gbMessageDetails.Controls.Add(this.txtEncryptKey1);
            this.gbMessageDetails.Controls.Add(this.lblKeepAlive);
            this.gbMessageDetails.Controls.Add(this.txtLoginCode);
            this.gbMessageDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMessageDetails.Location = new System.Drawing.Point(10, 459);
            this.gbMessageDetails.Name = "gbMessageDetails";
            this.gbMessageDetails.Size = new System.Drawing.Size(633, 115);
            this.gbMessageDetails.TabIndex = 23;
            this.gbMessageDetails.TabStop = false;
            this.gbMessageDetails.Text = "Message Details";
            // 
            // txtWriteQPath
            // 
            this.txtWriteQPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWriteQPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWriteQPath.Location = new System.Drawing.Point(464, 81);
            this.txtWriteQPath.MaxLength = 75;
            this.txtWriteQPath.Name = "txtWriteQPath";
            this.txtWriteQPath.Size = new System.Drawing.Size(140, 21);
            this.txtWriteQPath.TabIndex = 29;
            this.txtWriteQPath.Text = "FormatName:Direct=OS:queuehost.example\\private$\\pgservice";
            // 
            // lblWriteQPath
            // 
            this.lblWriteQPath.AutoSize = true;
            this.lblWriteQPath.Location = new System.Drawing.Point(334, 89);
            this.lblWriteQPath.Name = "lblWriteQPath";
            this.lblWriteQPath.Size = new System.Drawing.Size(106, 13);
            this.lblWriteQPath.TabIndex = 52;
            this.lblWriteQPath.Text = "Write Queue Path";
            // 
            // lblLoginCode
            // 
            this.lblLoginCode.AutoSize = true;
            this.lblLoginCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginCode.Location = new System.Drawing.Point(10, 32);
            this.lblLoginCode.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblLoginCode.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblLoginCode.Name = "lblLoginCode";
            this.lblLoginCode.Size = new System.Drawing.Size(120, 13);
            this.lblLoginCode.TabIndex = 27;
            this.lblLoginCode.Text = "Login Code";
            // 
            // txtKeepAlive
            // 
            this.txtKeepAlive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKeepAlive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKeepAlive.Location = new System.Drawing.Point(464, 27);
            this.txtKeepAlive.MaxLength = 10;
            this.txtKeepAlive.Name = "txtKeepAlive";
            this.txtKeepAlive.Size = new System.Drawing.Size(140, 21);
            this.txtKeepAlive.TabIndex = 25;
            this.txtKeepAlive.Text = "-10001";
            // 
            // lblEncryptKey1
            // 
            this.lblEncryptKey1.AutoSize = true;
            this.lblEncryptKey1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryptKey1.Location = new System.Drawing.Point(10, 60);
            this.lblEncryptKey1.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey1.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey1.Name = "lblEncryptKey1";
            this.lblEncryptKey1.Size = new System.Drawing.Size(120, 13);
            this.lblEncryptKey1.TabIndex = 50;
            this.lblEncryptKey1.Text = "Encrypt Key 1";
            // 
            // txtEncryptKey3
            // 
            this.txtEncryptKey3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEncryptKey3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEncryptKey3.Location = new System.Drawing.Point(464, 55);
            this.txtEncryptKey3.MaxLength = 10;
            this.txtEncryptKey3.Name = "txtEncryptKey3";
            this.txtEncryptKey3.Size = new System.Drawing.Size(140, 21);
            this.txtEncryptKey3.TabIndex = 27;
            this.txtEncryptKey3.Text = "10002";
            // 
            // lblPGMSGCode
            // 
            this.lblPGMSGCode.AutoSize = true;
            this.lblPGMSGCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPGMSGCode.Location = new System.Drawing.Point(10, 89);
            this.lblPGMSGCode.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPGMSGCode.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPGMSGCode.Name = "lblPGMSGCode";
            this.lblPGMSGCode.Size = new System.Drawing.Size(120, 13);
            this.lblPGMSGCode.TabIndex = 29;
            this.lblPGMSGCode.Text = "PG MSG Code";
            // 
            // lblEncryptKey3
            // 
            this.lblEncryptKey3.AutoSize = true;
            this.lblEncryptKey3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryptKey3.Location = new System.Drawing.Point(334, 60);
            this.lblEncryptKey3.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey3.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey3.Name = "lblEncryptKey3";
            this.lblEncryptKey3.Size = new System.Drawing.Size(120, 13);
            this.lblEncryptKey3.TabIndex = 51;
            this.lblEncryptKey3.Text = "Encrypt Key 3";
            // 
            // txtPGMSGCode
            // 
            this.txtPGMSGCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPGMSGCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPGMSGCode.Location = new System.Drawing.Point(140, 84);
            this.txtPGMSGCode.MaxLength = 10;
            this.txtPGMSGCode.Name = "txtPGMSGCode";
            this.txtPGMSGCode.Size = new System.Drawing.Size(140, 21);
            this.txtPGMSGCode.TabIndex = 28;
            this.txtPGMSGCode.Text = "13000";
            // 
            // txtEncryptKey1
            // 
            this.txtEncryptKey1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEncryptKey1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEncryptKey1.Location = new System.Drawing.Point(140, 55);
            this.txtEncryptKey1.MaxLength = 10;
            this.txtEncryptKey1.Name = "txtEncryptKey1";
            this.txtEncryptKey1.Size = new System.Drawing.Size(140, 21);
            this.txtEncryptKey1.TabIndex = 26;
            this.txtEncryptKey1.Text = "8";
            // 
            // lblKeepAlive
            // 
            this.lblKeepAlive.AutoSize = true;
            this.lblKeepAlive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeepAlive.Location = new System.Drawing.Point(334, 31);
            this.lblKeepAlive.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlive.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlive.Name = "lblKeepAlive";
            this.lblKeepAlive.Size = new System.Drawing.Size(120, 13);
            this.lblKeepAlive.TabIndex = 28;
            this.lblKeepAlive.Text = "Keep Alive";
            // 
            // txtLoginCode
            // 
            this.txtLoginCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginCode.Location = new System.Drawing.Point(140, 27);
            this.txtLoginCode.MaxLength = 10;
            this.txtLoginCode.Name = "txtLoginCode";
            this.txtLoginCode.Size = new System.Drawing.Size(140, 21);
            this.txtLoginCode.TabIndex = 24;
            this.txtLoginCode.Text = "30301";
            // 
            // GBServerDetails
            // 
            this.GBServerDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.GBServerDetails.Controls.Add(this.lblManagerIP);
            this.GBServerDetails.Controls.Add(this.txtManagerIP);
            this.GBServerDetails.Controls.Add(this.txtPort);
            this.GBServerDetails.Controls.Add(this.lblPort);
            this.GBServerDetails.Controls.Add(this.lblMappedManagerIP);
            this.GBServerDetails.Controls.Add(this.txtMappedManagerIP);
            this.GBServerDetails.Controls.Add(this.lblVersion);
            this.GBServerDetails.Controls.Add(this.txtVersion);
            this.GBServerDetails.Controls.Add(this.lblActive);
            this.GBServerDetails.Controls.Add(this.txtActive);
            this.GBServerDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GBServerDetails.Location = new System.Drawing.Point(11, 43);
            this.GBServerDetails.Name = "GBServerDetails";
            this.GBServerDetails.Size = new System.Drawing.Size(633, 114);
            this.GBServerDetails.TabIndex = 0;
            this.GBServerDetails.TabStop = false;
            this.GBServerDetails.Text = "Server Details";
            // 
            // lblManagerIP
            // 
            this.lblManagerIP.AutoSize = true;
            this.lblManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManagerIP.Location = new System.Drawing.Point(10, 30);
            this.lblManagerIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblManagerIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblManagerIP.Name = "lblManagerIP";
            this.lblManagerIP.Size = new System.Drawing.Size(120, 13);
            this.lblManagerIP.TabIndex = 8;
            this.lblManagerIP.Text = "Manager IP";
            // 
            // txtManagerIP
            // 
            this.txtManagerIP.BackColor = System.Drawing.SystemColors.Window;
            this.txtManagerIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtManagerIP.Location = new System.Drawing.Point(140, 25);
            this.txtManagerIP.MaxLength = 50;
            this.txtManagerIP.Name = "txtManagerIP";
            this.txtManagerIP.Size = new System.Drawing.Size(140, 21);
            this.txtManagerIP.TabIndex = 1;
            this.txtManagerIP.TabStop = false;
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.Location = new System.Drawing.Point(140, 52);
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(140, 21);
            this.txtPort.TabIndex = 3;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(10, 56);
            this.lblPort.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPort.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(120, 13);
            this.lblPort.TabIndex = 7;
            this.lblPort.Text = "Port";
            // 
            // lblMappedManagerIP
            // 
            this.lblMappedManagerIP.AutoSize = true;
            this.lblMappedManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMappedManagerIP.Location = new System.Drawing.Point(334, 30);
            this.lblMappedManagerIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblMappedManagerIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblMappedManagerIP.Name = "lblMappedManagerIP";
            this.lblMappedManagerIP.Size = new System.Drawing.Size(120, 13);
            this.lblMappedManagerIP.TabIndex = 6;
            this.lblMappedManagerIP.Text = "Mapped Manager IP";
            // 
            // txtMappedManagerIP
            // 
            this.txtMappedManagerIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMappedManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMappedManagerIP.Location = new System.Drawing.Point(464, 25);
            this.txtMappedManagerIP.MaxLength = 50;
            this.txtMappedManagerIP.Name = "txtMappedManagerIP";
            this.txtMappedManagerIP.Size = new System.Drawing.Size(140, 21);
            this.txtMappedManagerIP.TabIndex = 2;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(334, 57);
            this.lblVersion.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblVersion.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(120, 13);
            this.lblVersion.TabIndex = 30;
            this.lblVersion.Text = "Version";
            // 
            // txtVersion
            // 
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVersion.Location = new System.Drawing.Point(464, 52);
            this.txtVersion.MaxLength = 15;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(140, 21);
            this.txtVersion.TabIndex = 4;
            this.txtVersion.Text = "6.0.0.0";
            // 
            // lblActive
            // 
            this.lblActive.AutoSize = true;
            this.lblActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActive.Location = new System.Drawing.Point(10, 87);
            this.lblActive.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblActive.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblActive.Name = "lblActive";
            this.lblActive.Size = new System.Drawing.Size(120, 13);
            this.lblActive.TabIndex = 31;
            this.lblActive.Text = "Active";
            // 
            // txtActive
            // 
            this.txtActive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActive.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtActive.Location = new System.Drawing.Point(140, 82);
            this.txtActive.MaxLength = 1;
            this.txtActive.Name = "txtActive";
            this.txtActive.Size = new System.Drawing.Size(140, 21);
            this.txtActive.TabIndex = 5;
            this.txtActive.Text = "Y";
            // 
            // gbConnectionDetails
            // 
            this.gbConnectionDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbConnectionDetails.Controls.Add(this.txtGroupID);
            this.gbConnectionDetails.Controls.Add(this.lblGroupID);
            this.gbConnectionDetails.Controls.Add(this.lblReadQueuePath);
            this.gbConnectionDetails.Controls.Add(this.txtErrLogPath);
            this.gbConnectionDetails.Controls.Add(this.lblErrLogPath);
            this.gbConnectionDetails.Controls.Add(this.txtReadQueuePath);
            this.gbConnectionDetails.Controls.Add(this.lblReconnectAttempt);
            this.gbConnectionDetails.Controls.Add(this.lblReconnectDelay);
            this.gbConnectionDetails.Controls.Add(this.txtUserType);
            this.gbConnectionDetails.Controls.Add(this.lblKeepAlivedelay);
            this.gbConnectionDetails.Controls.Add(this.lblUserType);
            this.gbConnectionDetails.Controls.Add(this.txtKeepAlivedelay);
            this.gbConnectionDetails.Controls.Add(this.txtReconnectDelay);
            this.gbConnectionDetails.Controls.Add(this.txtReconnectAttempt);
            this.gbConnectionDetails.Controls.Add(this.txtNewPassword);
            this.gbConnectionDetails.Controls.Add(this.txtPasswordChangeFlag);
            this.gbConnectionDetails.Controls.Add(this.lblDealerID);
            this.gbConnectionDetails.Controls.Add(this.txtPassword);
            this.gbConnectionDetails.Controls.Add(this.lblPassword);
            this.gbConnectionDetails.Controls.Add(this.txtDealerID);
            this.gbConnectionDetails.Controls.Add(this.lblNewPassword);
            this.gbConnectionDetails.Controls.Add(this.lblPasswordChangeFlag);
            this.gbConnectionDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbConnectionDetails.Location = new System.Drawing.Point(10, 255);
            this.gbConnectionDetails.Name = "gbConnectionDetails";
            this.gbConnectionDetails.Size = new System.Drawing.Size(633, 194);
            this.gbConnectionDetails.TabIndex = 11;
            this.gbConnectionDetails.TabStop = false;
            this.gbConnectionDetails.Text = "Connection Details";
            // 
            // txtGroupID
            // 
            this.txtGroupID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroupID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupID.Location = new System.Drawing.Point(464, 27);
            this.txtGroupID.MaxLength = 15;
            this.txtGroupID.Name = "txtGroupID";
            this.txtGroupID.Size = new System.Drawing.Size(140, 21);
            this.txtGroupID.TabIndex = 13;
            // 
            // lblGroupID
            // 
            this.lblGroupID.AutoSize = true;
            this.lblGroupID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupID.Location = new System.Drawing.Point(334, 32);
            this.lblGroupID.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblGroupID.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblGroupID.Name = "lblGroupID";
            this.lblGroupID.Size = new System.Drawing.Size(120, 13);
            this.lblGroupID.TabIndex = 45;
            this.lblGroupID.Text = "Group ID";
            // 
            // lblReadQueuePath
            // 
            this.lblReadQueuePath.AutoSize = true;
            this.lblReadQueuePath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadQueuePath.Location = new System.Drawing.Point(334, 141);
            this.lblReadQueuePath.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReadQueuePath.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReadQueuePath.Name = "lblReadQueuePath";
            this.lblReadQueuePath.Size = new System.Drawing.Size(120, 13);
            this.lblReadQueuePath.TabIndex = 42;
            this.lblReadQueuePath.Text = "Read Queue Path";
            // 
            // txtErrLogPath
            // 
            this.txtErrLogPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtErrLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrLogPath.Location = new System.Drawing.Point(140, 163);
            this.txtErrLogPath.MaxLength = 50;
            this.txtErrLogPath.Name = "txtErrLogPath";
            this.txtErrLogPath.Size = new System.Drawing.Size(140, 21);
            this.txtErrLogPath.TabIndex = 21;
            this.txtErrLogPath.Text = "C:\\";
            // 
            // lblErrLogPath
            // 
            this.lblErrLogPath.AutoSize = true;
            this.lblErrLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrLogPath.Location = new System.Drawing.Point(10, 168);
            this.lblErrLogPath.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblErrLogPath.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblErrLogPath.Name = "lblErrLogPath";
            this.lblErrLogPath.Size = new System.Drawing.Size(120, 13);
            this.lblErrLogPath.TabIndex = 43;
            this.lblErrLogPath.Text = "Error Log Path";
            // 
            // txtReadQueuePath
            // 
            this.txtReadQueuePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReadQueuePath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReadQueuePath.Location = new System.Drawing.Point(464, 136);
            this.txtReadQueuePath.MaxLength = 50;
            this.txtReadQueuePath.Name = "txtReadQueuePath";
            this.txtReadQueuePath.Size = new System.Drawing.Size(140, 21);
            this.txtReadQueuePath.TabIndex = 20;
            this.txtReadQueuePath.Text = ".\\private$\\pgservice";
            // 
            // lblReconnectAttempt
            // 
            this.lblReconnectAttempt.AutoSize = true;
            this.lblReconnectAttempt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReconnectAttempt.Location = new System.Drawing.Point(10, 112);
            this.lblReconnectAttempt.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectAttempt.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectAttempt.Name = "lblReconnectAttempt";
            this.lblReconnectAttempt.Size = new System.Drawing.Size(120, 13);
            this.lblReconnectAttempt.TabIndex = 23;
            this.lblReconnectAttempt.Text = "Reconnect Attempt";
            // 
            // lblReconnectDelay
            // 
            this.lblReconnectDelay.AutoSize = true;
            this.lblReconnectDelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReconnectDelay.Location = new System.Drawing.Point(334, 113);
            this.lblReconnectDelay.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectDelay.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectDelay.Name = "lblReconnectDelay";
            this.lblReconnectDelay.Size = new System.Drawing.Size(120, 13);
            this.lblReconnectDelay.TabIndex = 24;
            this.lblReconnectDelay.Text = "Reconnect Delay";
            // 
            // txtUserType
            // 
            this.txtUserType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserType.Location = new System.Drawing.Point(464, 163);
            this.txtUserType.MaxLength = 10;
            this.txtUserType.Name = "txtUserType";
            this.txtUserType.Size = new System.Drawing.Size(140, 21);
            this.txtUserType.TabIndex = 22;
            this.txtUserType.Text = "534";
            // 
            // lblKeepAlivedelay
            // 
            this.lblKeepAlivedelay.AutoSize = true;
            this.lblKeepAlivedelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeepAlivedelay.Location = new System.Drawing.Point(10, 141);
            this.lblKeepAlivedelay.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlivedelay.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlivedelay.Name = "lblKeepAlivedelay";
            this.lblKeepAlivedelay.Size = new System.Drawing.Size(120, 13);
            this.lblKeepAlivedelay.TabIndex = 25;
            this.lblKeepAlivedelay.Text = "Keep Alive Delay";
            // 
            // lblUserType
            // 
            this.lblUserType.AutoSize = true;
            this.lblUserType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserType.Location = new System.Drawing.Point(334, 168);
            this.lblUserType.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblUserType.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblUserType.Name = "lblUserType";
            this.lblUserType.Size = new System.Drawing.Size(120, 13);
            this.lblUserType.TabIndex = 26;
            this.lblUserType.Text = "User Type";
            // 
            // txtKeepAlivedelay
            // 
            this.txtKeepAlivedelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKeepAlivedelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKeepAlivedelay.Location = new System.Drawing.Point(140, 136);
            this.txtKeepAlivedelay.MaxLength = 10;
            this.txtKeepAlivedelay.Name = "txtKeepAlivedelay";
            this.txtKeepAlivedelay.Size = new System.Drawing.Size(140, 21);
            this.txtKeepAlivedelay.TabIndex = 19;
            this.txtKeepAlivedelay.Text = "3000";
            // 
            // txtReconnectDelay
            // 
            this.txtReconnectDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReconnectDelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReconnectDelay.Location = new System.Drawing.Point(464, 108);
            this.txtReconnectDelay.MaxLength = 10;
            this.txtReconnectDelay.Name = "txtReconnectDelay";
            this.txtReconnectDelay.Size = new System.Drawing.Size(140, 21);
            this.txtReconnectDelay.TabIndex = 18;
            this.txtReconnectDelay.Text = "3000";
            // 
            // txtReconnectAttempt
            // 
            this.txtReconnectAttempt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReconnectAttempt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReconnectAttempt.Location = new System.Drawing.Point(140, 108);
            this.txtReconnectAttempt.MaxLength = 10;
            this.txtReconnectAttempt.Name = "txtReconnectAttempt";
            this.txtReconnectAttempt.Size = new System.Drawing.Size(140, 21);
            this.txtReconnectAttempt.TabIndex = 17;
            this.txtReconnectAttempt.Text = "3";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.Location = new System.Drawing.Point(464, 54);
            this.txtNewPassword.MaxLength = 12;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(140, 21);
            this.txtNewPassword.TabIndex = 15;
            // 
            // txtPasswordChangeFlag
            // 
            this.txtPasswordChangeFlag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPasswordChangeFlag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordChangeFlag.Location = new System.Drawing.Point(140, 81);
            this.txtPasswordChangeFlag.MaxLength = 1;
            this.txtPasswordChangeFlag.Name = "txtPasswordChangeFlag";
            this.txtPasswordChangeFlag.Size = new System.Drawing.Size(140, 21);
            this.txtPasswordChangeFlag.TabIndex = 16;
            this.txtPasswordChangeFlag.Text = "0";
            // 
            // lblDealerID
            // 
            this.lblDealerID.AutoSize = true;
            this.lblDealerID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealerID.Location = new System.Drawing.Point(10, 32);
            this.lblDealerID.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDealerID.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDealerID.Name = "lblDealerID";
            this.lblDealerID.Size = new System.Drawing.Size(120, 13);
            this.lblDealerID.TabIndex = 8;
            this.lblDealerID.Text = "Dealer ID";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(140, 54);
            this.txtPassword.MaxLength = 12;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 21);
            this.txtPassword.TabIndex = 14;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(10, 59);
            this.lblPassword.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPassword.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(120, 13);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "Password";
            // 
            // txtDealerID
            // 
            this.txtDealerID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDealerID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDealerID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDealerID.Location = new System.Drawing.Point(140, 27);
            this.txtDealerID.MaxLength = 12;
            this.txtDealerID.Name = "txtDealerID";
            this.txtDealerID.Size = new System.Drawing.Size(140, 21);
            this.txtDealerID.TabIndex = 12;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPassword.Location = new System.Drawing.Point(334, 59);
            this.lblNewPassword.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblNewPassword.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(120, 13);
            this.lblNewPassword.TabIndex = 10;
            this.lblNewPassword.Text = "New Password";
            // 
            // lblPasswordChangeFlag
            // 
            this.lblPasswordChangeFlag.AutoSize = true;
            this.lblPasswordChangeFlag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordChangeFlag.Location = new System.Drawing.Point(10, 86);
            this.lblPasswordChangeFlag.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPasswordChangeFlag.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPasswordChangeFlag.Name = "lblPasswordChangeFlag";
            this.lblPasswordChangeFlag.Size = new System.Drawing.Size(120, 13);
            this.lblPasswordChangeFlag.TabIndex = 11;
            this.lblPasswordChangeFlag.Text = "PWD Change Flag";
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(107, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(87, 23);
            this.btnClear.TabIndex = 31;
            this.btnClear.Text = "Clea&r";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmOdinManagerAddNUpdateDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 584);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.gbDataBaseDetails);
            this.Controls.Add(this.gbMessageDetails);
            this.Controls.Add(this.GBServerDetails);
            this.Controls.Add(this.gbConnectionDetails);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmOdinManagerAddNUpdateDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "1";
            this.Text = "Add Odin Manager Details";
            this.Load += new System.EventHandler(this.frmAddNUpdateDetails_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOdinManagerAddNUpdateDetails_KeyPress);
            this.gbDataBaseDetails.ResumeLayout(false);
            this.gbDataBaseDetails.PerformLayout();
            this.gbMessageDetails.ResumeLayout(false);
            this.gbMessageDetails.PerformLayout();
            this.GBServerDetails.ResumeLayout(false);
            this.GBServerDetails.PerformLayout();
            this.gbConnectionDetails.ResumeLayout(false);
            this.gbConnectionDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Standard form disposal: the components container is disposed only on an explicit Dispose
        /// call, then the base Form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // During finalization disposing is false, so managed components are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
