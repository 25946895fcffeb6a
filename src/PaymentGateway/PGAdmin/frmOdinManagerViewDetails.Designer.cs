namespace PaymentGateway.PGAdmin
{
    partial class frmOdinManagerViewDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOdinManagerViewDetails));
            this.gbConnectionDetails = new System.Windows.Forms.GroupBox();
            this.lblGroupID = new System.Windows.Forms.Label();
            this.txtGroupID = new System.Windows.Forms.TextBox();
            this.txtConnectionStatus = new System.Windows.Forms.TextBox();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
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
            this.lblEncryptKey1 = new System.Windows.Forms.Label();
            this.txtEncryptKey3 = new System.Windows.Forms.TextBox();
            this.lblEncryptKey3 = new System.Windows.Forms.Label();
            this.txtEncryptKey1 = new System.Windows.Forms.TextBox();
            this.lblDBIP = new System.Windows.Forms.Label();
            this.lblDBLoginID = new System.Windows.Forms.Label();
            this.lblDBPassword = new System.Windows.Forms.Label();
            this.txtDBPassword = new System.Windows.Forms.TextBox();
            this.txtDBIP = new System.Windows.Forms.TextBox();
            this.txtDBLoginID = new System.Windows.Forms.TextBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.txtActive = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblActive = new System.Windows.Forms.Label();
            this.lblLoginCode = new System.Windows.Forms.Label();
            this.txtLoginCode = new System.Windows.Forms.TextBox();
            this.lblKeepAlive = new System.Windows.Forms.Label();
            this.txtPGMSGCode = new System.Windows.Forms.TextBox();
            this.lblPGMSGCode = new System.Windows.Forms.Label();
            this.txtKeepAlive = new System.Windows.Forms.TextBox();
            this.txtMappedManagerIP = new System.Windows.Forms.TextBox();
            this.lblManagerIP = new System.Windows.Forms.Label();
            this.lblMappedManagerIP = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtManagerIP = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.GBServerDetails = new System.Windows.Forms.GroupBox();
            this.gbMessageDetails = new System.Windows.Forms.GroupBox();
            this.lblWriteQueuePath = new System.Windows.Forms.Label();
            this.txtWriteQueuePath = new System.Windows.Forms.TextBox();
            this.gbDataBaseDetails = new System.Windows.Forms.GroupBox();
            this.lblDBName = new System.Windows.Forms.Label();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.gbConnectionDetails.SuspendLayout();
            this.GBServerDetails.SuspendLayout();
            this.gbMessageDetails.SuspendLayout();
            this.gbDataBaseDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbConnectionDetails
            // 
            this.gbConnectionDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbConnectionDetails.Controls.Add(this.lblGroupID);
            this.gbConnectionDetails.Controls.Add(this.txtGroupID);
            this.gbConnectionDetails.Controls.Add(this.txtConnectionStatus);
            this.gbConnectionDetails.Controls.Add(this.txtReason);
            this.gbConnectionDetails.Controls.Add(this.lblConnectionStatus);
            this.gbConnectionDetails.Controls.Add(this.lblReason);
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
            this.gbConnectionDetails.Location = new System.Drawing.Point(10, 243);
            this.gbConnectionDetails.Name = "gbConnectionDetails";
            this.gbConnectionDetails.Size = new System.Drawing.Size(589, 218);
            this.gbConnectionDetails.TabIndex = 23;
            this.gbConnectionDetails.TabStop = false;
            this.gbConnectionDetails.Text = "Connection Details";
            // 
            // lblGroupID
            // 
            this.lblGroupID.AutoSize = true;
            this.lblGroupID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupID.Location = new System.Drawing.Point(293, 27);
            this.lblGroupID.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblGroupID.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblGroupID.Name = "lblGroupID";
            this.lblGroupID.Size = new System.Drawing.Size(120, 13);
            this.lblGroupID.TabIndex = 58;
            this.lblGroupID.Text = "Group ID";
            // 
            // txtGroupID
            // 
            this.txtGroupID.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtGroupID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupID.Location = new System.Drawing.Point(423, 27);
            this.txtGroupID.Name = "txtGroupID";
            this.txtGroupID.ReadOnly = true;
            this.txtGroupID.Size = new System.Drawing.Size(140, 14);
            this.txtGroupID.TabIndex = 59;
            this.txtGroupID.TabStop = false;
            // 
            // txtConnectionStatus
            // 
            this.txtConnectionStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtConnectionStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConnectionStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConnectionStatus.Location = new System.Drawing.Point(423, 162);
            this.txtConnectionStatus.Name = "txtConnectionStatus";
            this.txtConnectionStatus.ReadOnly = true;
            this.txtConnectionStatus.Size = new System.Drawing.Size(140, 14);
            this.txtConnectionStatus.TabIndex = 57;
            this.txtConnectionStatus.TabStop = false;
            // 
            // txtReason
            // 
            this.txtReason.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtReason.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReason.Location = new System.Drawing.Point(140, 186);
            this.txtReason.Name = "txtReason";
            this.txtReason.ReadOnly = true;
            this.txtReason.Size = new System.Drawing.Size(140, 14);
            this.txtReason.TabIndex = 56;
            this.txtReason.TabStop = false;
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.AutoSize = true;
            this.lblConnectionStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectionStatus.Location = new System.Drawing.Point(293, 162);
            this.lblConnectionStatus.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblConnectionStatus.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(120, 13);
            this.lblConnectionStatus.TabIndex = 52;
            this.lblConnectionStatus.Text = "Connection Status";
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReason.Location = new System.Drawing.Point(10, 186);
            this.lblReason.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReason.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(120, 13);
            this.lblReason.TabIndex = 53;
            this.lblReason.Text = "Reason";
            // 
            // lblReadQueuePath
            // 
            this.lblReadQueuePath.AutoSize = true;
            this.lblReadQueuePath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadQueuePath.Location = new System.Drawing.Point(293, 135);
            this.lblReadQueuePath.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReadQueuePath.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReadQueuePath.Name = "lblReadQueuePath";
            this.lblReadQueuePath.Size = new System.Drawing.Size(120, 13);
            this.lblReadQueuePath.TabIndex = 42;
            this.lblReadQueuePath.Text = "Read Queue Path";
            // 
            // txtErrLogPath
            // 
            this.txtErrLogPath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtErrLogPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtErrLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrLogPath.Location = new System.Drawing.Point(140, 162);
            this.txtErrLogPath.Name = "txtErrLogPath";
            this.txtErrLogPath.ReadOnly = true;
            this.txtErrLogPath.Size = new System.Drawing.Size(140, 14);
            this.txtErrLogPath.TabIndex = 47;
            this.txtErrLogPath.TabStop = false;
            // 
            // lblErrLogPath
            // 
            this.lblErrLogPath.AutoSize = true;
            this.lblErrLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrLogPath.Location = new System.Drawing.Point(10, 162);
            this.lblErrLogPath.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblErrLogPath.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblErrLogPath.Name = "lblErrLogPath";
            this.lblErrLogPath.Size = new System.Drawing.Size(120, 13);
            this.lblErrLogPath.TabIndex = 43;
            this.lblErrLogPath.Text = "Error Log Path";
            // 
            // txtReadQueuePath
            // 
            this.txtReadQueuePath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtReadQueuePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReadQueuePath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReadQueuePath.Location = new System.Drawing.Point(423, 135);
            this.txtReadQueuePath.Name = "txtReadQueuePath";
            this.txtReadQueuePath.ReadOnly = true;
            this.txtReadQueuePath.Size = new System.Drawing.Size(140, 14);
            this.txtReadQueuePath.TabIndex = 46;
            this.txtReadQueuePath.TabStop = false;
            // 
            // lblReconnectAttempt
            // 
            this.lblReconnectAttempt.AutoSize = true;
            this.lblReconnectAttempt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReconnectAttempt.Location = new System.Drawing.Point(10, 107);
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
            this.lblReconnectDelay.Location = new System.Drawing.Point(293, 107);
            this.lblReconnectDelay.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectDelay.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblReconnectDelay.Name = "lblReconnectDelay";
            this.lblReconnectDelay.Size = new System.Drawing.Size(120, 13);
            this.lblReconnectDelay.TabIndex = 24;
            this.lblReconnectDelay.Text = "Reconnect Delay";
            // 
            // txtUserType
            // 
            this.txtUserType.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtUserType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserType.Location = new System.Drawing.Point(423, 186);
            this.txtUserType.Name = "txtUserType";
            this.txtUserType.ReadOnly = true;
            this.txtUserType.Size = new System.Drawing.Size(140, 14);
            this.txtUserType.TabIndex = 41;
            this.txtUserType.TabStop = false;
            // 
            // lblKeepAlivedelay
            // 
            this.lblKeepAlivedelay.AutoSize = true;
            this.lblKeepAlivedelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeepAlivedelay.Location = new System.Drawing.Point(10, 135);
            this.lblKeepAlivedelay.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlivedelay.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlivedelay.Name = "lblKeepAlivedelay";
            this.lblKeepAlivedelay.Size = new System.Drawing.Size(120, 13);
            this.lblKeepAlivedelay.TabIndex = 25;
            this.lblKeepAlivedelay.Text = "Keep Alive delay";
            // 
            // lblUserType
            // 
            this.lblUserType.AutoSize = true;
            this.lblUserType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserType.Location = new System.Drawing.Point(293, 186);
            this.lblUserType.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblUserType.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblUserType.Name = "lblUserType";
            this.lblUserType.Size = new System.Drawing.Size(120, 13);
            this.lblUserType.TabIndex = 26;
            this.lblUserType.Text = "User Type";
            // 
            // txtKeepAlivedelay
            // 
            this.txtKeepAlivedelay.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtKeepAlivedelay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtKeepAlivedelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKeepAlivedelay.Location = new System.Drawing.Point(140, 135);
            this.txtKeepAlivedelay.Name = "txtKeepAlivedelay";
            this.txtKeepAlivedelay.ReadOnly = true;
            this.txtKeepAlivedelay.Size = new System.Drawing.Size(140, 14);
            this.txtKeepAlivedelay.TabIndex = 35;
            this.txtKeepAlivedelay.TabStop = false;
            // 
            // txtReconnectDelay
            // 
            this.txtReconnectDelay.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtReconnectDelay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReconnectDelay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReconnectDelay.Location = new System.Drawing.Point(423, 107);
            this.txtReconnectDelay.Name = "txtReconnectDelay";
            this.txtReconnectDelay.ReadOnly = true;
            this.txtReconnectDelay.Size = new System.Drawing.Size(140, 14);
            this.txtReconnectDelay.TabIndex = 34;
            this.txtReconnectDelay.TabStop = false;
            // 
            // txtReconnectAttempt
            // 
            this.txtReconnectAttempt.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtReconnectAttempt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReconnectAttempt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReconnectAttempt.Location = new System.Drawing.Point(140, 107);
            this.txtReconnectAttempt.Name = "txtReconnectAttempt";
            this.txtReconnectAttempt.ReadOnly = true;
            this.txtReconnectAttempt.Size = new System.Drawing.Size(140, 14);
            this.txtReconnectAttempt.TabIndex = 33;
            this.txtReconnectAttempt.TabStop = false;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtNewPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.Location = new System.Drawing.Point(423, 54);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.ReadOnly = true;
            this.txtNewPassword.Size = new System.Drawing.Size(140, 14);
            this.txtNewPassword.TabIndex = 20;
            this.txtNewPassword.TabStop = false;
            // 
            // txtPasswordChangeFlag
            // 
            this.txtPasswordChangeFlag.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPasswordChangeFlag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPasswordChangeFlag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordChangeFlag.Location = new System.Drawing.Point(140, 80);
            this.txtPasswordChangeFlag.Name = "txtPasswordChangeFlag";
            this.txtPasswordChangeFlag.ReadOnly = true;
            this.txtPasswordChangeFlag.Size = new System.Drawing.Size(140, 14);
            this.txtPasswordChangeFlag.TabIndex = 19;
            this.txtPasswordChangeFlag.TabStop = false;
            // 
            // lblDealerID
            // 
            this.lblDealerID.AutoSize = true;
            this.lblDealerID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealerID.Location = new System.Drawing.Point(10, 27);
            this.lblDealerID.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDealerID.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDealerID.Name = "lblDealerID";
            this.lblDealerID.Size = new System.Drawing.Size(120, 13);
            this.lblDealerID.TabIndex = 8;
            this.lblDealerID.Text = "Dealer ID";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(140, 54);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = true;
            this.txtPassword.Size = new System.Drawing.Size(140, 14);
            this.txtPassword.TabIndex = 17;
            this.txtPassword.TabStop = false;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(10, 54);
            this.lblPassword.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPassword.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(120, 13);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "Password";
            // 
            // txtDealerID
            // 
            this.txtDealerID.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDealerID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDealerID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDealerID.Location = new System.Drawing.Point(140, 27);
            this.txtDealerID.Name = "txtDealerID";
            this.txtDealerID.ReadOnly = true;
            this.txtDealerID.Size = new System.Drawing.Size(140, 14);
            this.txtDealerID.TabIndex = 16;
            this.txtDealerID.TabStop = false;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPassword.Location = new System.Drawing.Point(293, 54);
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
            this.lblPasswordChangeFlag.Location = new System.Drawing.Point(10, 80);
            this.lblPasswordChangeFlag.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPasswordChangeFlag.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPasswordChangeFlag.Name = "lblPasswordChangeFlag";
            this.lblPasswordChangeFlag.Size = new System.Drawing.Size(120, 13);
            this.lblPasswordChangeFlag.TabIndex = 11;
            this.lblPasswordChangeFlag.Text = "PWD Change Flag";
            // 
            // lblEncryptKey1
            // 
            this.lblEncryptKey1.AutoSize = true;
            this.lblEncryptKey1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryptKey1.Location = new System.Drawing.Point(10, 55);
            this.lblEncryptKey1.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey1.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey1.Name = "lblEncryptKey1";
            this.lblEncryptKey1.Size = new System.Drawing.Size(120, 13);
            this.lblEncryptKey1.TabIndex = 50;
            this.lblEncryptKey1.Text = "Encrypt Key 1";
            // 
            // txtEncryptKey3
            // 
            this.txtEncryptKey3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtEncryptKey3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEncryptKey3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEncryptKey3.Location = new System.Drawing.Point(423, 55);
            this.txtEncryptKey3.Name = "txtEncryptKey3";
            this.txtEncryptKey3.ReadOnly = true;
            this.txtEncryptKey3.Size = new System.Drawing.Size(140, 14);
            this.txtEncryptKey3.TabIndex = 55;
            this.txtEncryptKey3.TabStop = false;
            // 
            // lblEncryptKey3
            // 
            this.lblEncryptKey3.AutoSize = true;
            this.lblEncryptKey3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncryptKey3.Location = new System.Drawing.Point(293, 55);
            this.lblEncryptKey3.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey3.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEncryptKey3.Name = "lblEncryptKey3";
            this.lblEncryptKey3.Size = new System.Drawing.Size(120, 13);
            this.lblEncryptKey3.TabIndex = 51;
            this.lblEncryptKey3.Text = "Encrypt Key 3";
            // 
            // txtEncryptKey1
            // 
            this.txtEncryptKey1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtEncryptKey1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEncryptKey1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEncryptKey1.Location = new System.Drawing.Point(140, 55);
            this.txtEncryptKey1.Name = "txtEncryptKey1";
            this.txtEncryptKey1.ReadOnly = true;
            this.txtEncryptKey1.Size = new System.Drawing.Size(140, 14);
            this.txtEncryptKey1.TabIndex = 54;
            this.txtEncryptKey1.TabStop = false;
            // 
            // lblDBIP
            // 
            this.lblDBIP.AutoSize = true;
            this.lblDBIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBIP.Location = new System.Drawing.Point(10, 21);
            this.lblDBIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBIP.Name = "lblDBIP";
            this.lblDBIP.Size = new System.Drawing.Size(120, 13);
            this.lblDBIP.TabIndex = 2;
            this.lblDBIP.Text = "DataBase IP";
            // 
            // lblDBLoginID
            // 
            this.lblDBLoginID.AutoSize = true;
            this.lblDBLoginID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBLoginID.Location = new System.Drawing.Point(10, 48);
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
            this.lblDBPassword.Location = new System.Drawing.Point(293, 48);
            this.lblDBPassword.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBPassword.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBPassword.Name = "lblDBPassword";
            this.lblDBPassword.Size = new System.Drawing.Size(120, 13);
            this.lblDBPassword.TabIndex = 4;
            this.lblDBPassword.Text = "Password";
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDBPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBPassword.Location = new System.Drawing.Point(423, 48);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.ReadOnly = true;
            this.txtDBPassword.Size = new System.Drawing.Size(140, 14);
            this.txtDBPassword.TabIndex = 14;
            this.txtDBPassword.TabStop = false;
            // 
            // txtDBIP
            // 
            this.txtDBIP.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDBIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBIP.Location = new System.Drawing.Point(140, 21);
            this.txtDBIP.Name = "txtDBIP";
            this.txtDBIP.ReadOnly = true;
            this.txtDBIP.Size = new System.Drawing.Size(140, 14);
            this.txtDBIP.TabIndex = 12;
            this.txtDBIP.TabStop = false;
            // 
            // txtDBLoginID
            // 
            this.txtDBLoginID.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDBLoginID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBLoginID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBLoginID.Location = new System.Drawing.Point(140, 48);
            this.txtDBLoginID.Name = "txtDBLoginID";
            this.txtDBLoginID.ReadOnly = true;
            this.txtDBLoginID.Size = new System.Drawing.Size(140, 14);
            this.txtDBLoginID.TabIndex = 13;
            this.txtDBLoginID.TabStop = false;
            // 
            // txtVersion
            // 
            this.txtVersion.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVersion.Location = new System.Drawing.Point(423, 52);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(140, 14);
            this.txtVersion.TabIndex = 40;
            this.txtVersion.TabStop = false;
            // 
            // txtActive
            // 
            this.txtActive.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtActive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtActive.Location = new System.Drawing.Point(140, 78);
            this.txtActive.Name = "txtActive";
            this.txtActive.ReadOnly = true;
            this.txtActive.Size = new System.Drawing.Size(140, 14);
            this.txtActive.TabIndex = 39;
            this.txtActive.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(293, 52);
            this.lblVersion.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblVersion.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(120, 13);
            this.lblVersion.TabIndex = 30;
            this.lblVersion.Text = "Version";
            // 
            // lblActive
            // 
            this.lblActive.AutoSize = true;
            this.lblActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActive.Location = new System.Drawing.Point(10, 78);
            this.lblActive.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblActive.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblActive.Name = "lblActive";
            this.lblActive.Size = new System.Drawing.Size(120, 13);
            this.lblActive.TabIndex = 31;
            this.lblActive.Text = "Active";
            // 
            // lblLoginCode
            // 
            this.lblLoginCode.AutoSize = true;
            this.lblLoginCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginCode.Location = new System.Drawing.Point(10, 27);
            this.lblLoginCode.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblLoginCode.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblLoginCode.Name = "lblLoginCode";
            this.lblLoginCode.Size = new System.Drawing.Size(120, 13);
            this.lblLoginCode.TabIndex = 27;
            this.lblLoginCode.Text = "Login Code";
            // 
            // txtLoginCode
            // 
            this.txtLoginCode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtLoginCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginCode.Location = new System.Drawing.Point(140, 27);
            this.txtLoginCode.Name = "txtLoginCode";
            this.txtLoginCode.ReadOnly = true;
            this.txtLoginCode.Size = new System.Drawing.Size(140, 14);
            this.txtLoginCode.TabIndex = 38;
            this.txtLoginCode.TabStop = false;
            // 
            // lblKeepAlive
            // 
            this.lblKeepAlive.AutoSize = true;
            this.lblKeepAlive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeepAlive.Location = new System.Drawing.Point(293, 27);
            this.lblKeepAlive.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlive.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblKeepAlive.Name = "lblKeepAlive";
            this.lblKeepAlive.Size = new System.Drawing.Size(120, 13);
            this.lblKeepAlive.TabIndex = 28;
            this.lblKeepAlive.Text = "Keep Alive";
            // 
            // txtPGMSGCode
            // 
            this.txtPGMSGCode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPGMSGCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPGMSGCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPGMSGCode.Location = new System.Drawing.Point(140, 84);
            this.txtPGMSGCode.Name = "txtPGMSGCode";
            this.txtPGMSGCode.ReadOnly = true;
            this.txtPGMSGCode.Size = new System.Drawing.Size(140, 14);
            this.txtPGMSGCode.TabIndex = 37;
            this.txtPGMSGCode.TabStop = false;
            // 
            // lblPGMSGCode
            // 
            this.lblPGMSGCode.AutoSize = true;
            this.lblPGMSGCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPGMSGCode.Location = new System.Drawing.Point(10, 84);
            this.lblPGMSGCode.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPGMSGCode.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPGMSGCode.Name = "lblPGMSGCode";
            this.lblPGMSGCode.Size = new System.Drawing.Size(120, 13);
            this.lblPGMSGCode.TabIndex = 29;
            this.lblPGMSGCode.Text = "PG MSG Code";
            // 
            // txtKeepAlive
            // 
            this.txtKeepAlive.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtKeepAlive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtKeepAlive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKeepAlive.Location = new System.Drawing.Point(423, 27);
            this.txtKeepAlive.Name = "txtKeepAlive";
            this.txtKeepAlive.ReadOnly = true;
            this.txtKeepAlive.Size = new System.Drawing.Size(140, 14);
            this.txtKeepAlive.TabIndex = 36;
            this.txtKeepAlive.TabStop = false;
            // 
            // txtMappedManagerIP
            // 
            this.txtMappedManagerIP.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtMappedManagerIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMappedManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMappedManagerIP.Location = new System.Drawing.Point(423, 25);
            this.txtMappedManagerIP.Name = "txtMappedManagerIP";
            this.txtMappedManagerIP.ReadOnly = true;
            this.txtMappedManagerIP.Size = new System.Drawing.Size(140, 14);
            this.txtMappedManagerIP.TabIndex = 21;
            this.txtMappedManagerIP.TabStop = false;
            // 
            // lblManagerIP
            // 
            this.lblManagerIP.AutoSize = true;
            this.lblManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManagerIP.Location = new System.Drawing.Point(10, 25);
            this.lblManagerIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblManagerIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblManagerIP.Name = "lblManagerIP";
            this.lblManagerIP.Size = new System.Drawing.Size(120, 13);
            this.lblManagerIP.TabIndex = 5;
            this.lblManagerIP.Text = "Manager IP";
            // 
            // lblMappedManagerIP
            // 
            this.lblMappedManagerIP.AutoSize = true;
            this.lblMappedManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMappedManagerIP.Location = new System.Drawing.Point(293, 25);
            this.lblMappedManagerIP.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblMappedManagerIP.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblMappedManagerIP.Name = "lblMappedManagerIP";
            this.lblMappedManagerIP.Size = new System.Drawing.Size(120, 13);
            this.lblMappedManagerIP.TabIndex = 6;
            this.lblMappedManagerIP.Text = "Mapped Manager IP";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(10, 52);
            this.lblPort.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblPort.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(120, 13);
            this.lblPort.TabIndex = 7;
            this.lblPort.Text = "Port";
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.Location = new System.Drawing.Point(140, 52);
            this.txtPort.Name = "txtPort";
            this.txtPort.ReadOnly = true;
            this.txtPort.Size = new System.Drawing.Size(140, 14);
            this.txtPort.TabIndex = 18;
            this.txtPort.TabStop = false;
            // 
            // txtManagerIP
            // 
            this.txtManagerIP.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtManagerIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtManagerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtManagerIP.Location = new System.Drawing.Point(140, 25);
            this.txtManagerIP.Name = "txtManagerIP";
            this.txtManagerIP.ReadOnly = true;
            this.txtManagerIP.Size = new System.Drawing.Size(140, 14);
            this.txtManagerIP.TabIndex = 15;
            this.txtManagerIP.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(10, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            this.GBServerDetails.Location = new System.Drawing.Point(10, 43);
            this.GBServerDetails.Name = "GBServerDetails";
            this.GBServerDetails.Size = new System.Drawing.Size(589, 106);
            this.GBServerDetails.TabIndex = 24;
            this.GBServerDetails.TabStop = false;
            this.GBServerDetails.Text = "Server Details";
            // 
            // gbMessageDetails
            // 
            this.gbMessageDetails.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbMessageDetails.Controls.Add(this.lblWriteQueuePath);
            this.gbMessageDetails.Controls.Add(this.txtWriteQueuePath);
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
            this.gbMessageDetails.Location = new System.Drawing.Point(10, 469);
            this.gbMessageDetails.Name = "gbMessageDetails";
            this.gbMessageDetails.Size = new System.Drawing.Size(589, 111);
            this.gbMessageDetails.TabIndex = 25;
            this.gbMessageDetails.TabStop = false;
            this.gbMessageDetails.Text = "Message Details";
            // 
            // lblWriteQueuePath
            // 
            this.lblWriteQueuePath.AutoSize = true;
            this.lblWriteQueuePath.Location = new System.Drawing.Point(293, 83);
            this.lblWriteQueuePath.Name = "lblWriteQueuePath";
            this.lblWriteQueuePath.Size = new System.Drawing.Size(106, 13);
            this.lblWriteQueuePath.TabIndex = 57;
            this.lblWriteQueuePath.Text = "Write Queue Path";
            // 
            // txtWriteQueuePath
            // 
            this.txtWriteQueuePath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtWriteQueuePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWriteQueuePath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWriteQueuePath.Location = new System.Drawing.Point(423, 84);
            this.txtWriteQueuePath.Name = "txtWriteQueuePath";
            this.txtWriteQueuePath.Size = new System.Drawing.Size(140, 14);
            this.txtWriteQueuePath.TabIndex = 56;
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
            this.gbDataBaseDetails.Location = new System.Drawing.Point(10, 157);
            this.gbDataBaseDetails.Name = "gbDataBaseDetails";
            this.gbDataBaseDetails.Size = new System.Drawing.Size(589, 78);
            this.gbDataBaseDetails.TabIndex = 26;
            this.gbDataBaseDetails.TabStop = false;
            this.gbDataBaseDetails.Text = "ODIN DataBase Details";
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBName.Location = new System.Drawing.Point(293, 21);
            this.lblDBName.MaximumSize = new System.Drawing.Size(120, 0);
            this.lblDBName.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(120, 13);
            this.lblDBName.TabIndex = 15;
            this.lblDBName.Text = "DataBase Name";
            // 
            // txtDBName
            // 
            this.txtDBName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDBName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDBName.Location = new System.Drawing.Point(423, 21);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.ReadOnly = true;
            this.txtDBName.Size = new System.Drawing.Size(140, 14);
            this.txtDBName.TabIndex = 16;
            this.txtDBName.TabStop = false;
            // 
            // frmOdinManagerViewDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 591);
            this.Controls.Add(this.gbDataBaseDetails);
            this.Controls.Add(this.gbMessageDetails);
            this.Controls.Add(this.GBServerDetails);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbConnectionDetails);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOdinManagerViewDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "View Odin Manager Details";
            this.Load += new System.EventHandler(this.frmOdinManagerViewDetails_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOdinManagerViewDetails_KeyPress);
            this.gbConnectionDetails.ResumeLayout(false);
            this.gbConnectionDetails.PerformLayout();
            this.GBServerDetails.ResumeLayout(false);
            this.GBServerDetails.PerformLayout();
            this.gbMessageDetails.ResumeLayout(false);
            this.gbMessageDetails.PerformLayout();
            this.gbDataBaseDetails.ResumeLayout(false);
            this.gbDataBaseDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbConnectionDetails;
        private System.Windows.Forms.TextBox txtConnectionStatus;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label lblEncryptKey1;
        private System.Windows.Forms.TextBox txtEncryptKey3;
        private System.Windows.Forms.Label lblEncryptKey3;
        private System.Windows.Forms.TextBox txtEncryptKey1;
        private System.Windows.Forms.Label lblConnectionStatus;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label lblReadQueuePath;
        private System.Windows.Forms.TextBox txtErrLogPath;
        private System.Windows.Forms.Label lblErrLogPath;
        private System.Windows.Forms.TextBox txtReadQueuePath;
        private System.Windows.Forms.Label lblReconnectAttempt;
        private System.Windows.Forms.Label lblReconnectDelay;
        private System.Windows.Forms.TextBox txtUserType;
        private System.Windows.Forms.Label lblKeepAlivedelay;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblUserType;
        private System.Windows.Forms.TextBox txtActive;
        private System.Windows.Forms.Label lblLoginCode;
        private System.Windows.Forms.TextBox txtLoginCode;
        private System.Windows.Forms.Label lblKeepAlive;
        private System.Windows.Forms.TextBox txtPGMSGCode;
        private System.Windows.Forms.Label lblPGMSGCode;
        private System.Windows.Forms.TextBox txtKeepAlive;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtKeepAlivedelay;
        private System.Windows.Forms.Label lblActive;
        private System.Windows.Forms.TextBox txtReconnectDelay;
        private System.Windows.Forms.TextBox txtReconnectAttempt;
        private System.Windows.Forms.Label lblDBIP;
        private System.Windows.Forms.Label lblDBLoginID;
        private System.Windows.Forms.Label lblDBPassword;
        private System.Windows.Forms.TextBox txtMappedManagerIP;
        private System.Windows.Forms.Label lblManagerIP;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblMappedManagerIP;
        private System.Windows.Forms.TextBox txtPasswordChangeFlag;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblDealerID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtDealerID;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtManagerIP;
        private System.Windows.Forms.Label lblPasswordChangeFlag;
        private System.Windows.Forms.TextBox txtDBPassword;
        private System.Windows.Forms.TextBox txtDBIP;
        private System.Windows.Forms.TextBox txtDBLoginID;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox GBServerDetails;
        private System.Windows.Forms.GroupBox gbMessageDetails;
        private System.Windows.Forms.GroupBox gbDataBaseDetails;
        private System.Windows.Forms.Label lblDBName;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.Label lblGroupID;
        private System.Windows.Forms.TextBox txtGroupID;
        private System.Windows.Forms.TextBox txtWriteQueuePath;
        private System.Windows.Forms.Label lblWriteQueuePath;
    }
}
