namespace PaymentGateway.PGAdmin
{
    partial class frmOdinManagerStatus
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
            this.ddlMgrIp = new System.Windows.Forms.ComboBox();
            this.lblMgrIp = new System.Windows.Forms.Label();
            this.LblStatusvalue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ddlMgrIp
            // 
            this.ddlMgrIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlMgrIp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ddlMgrIp.FormattingEnabled = true;
            this.ddlMgrIp.Location = new System.Drawing.Point(99, 40);
            this.ddlMgrIp.Name = "ddlMgrIp";
            this.ddlMgrIp.Size = new System.Drawing.Size(157, 21);
            this.ddlMgrIp.TabIndex = 0;
            this.ddlMgrIp.SelectedIndexChanged += new System.EventHandler(this.ddlMgrIp_SelectedIndexChanged);
            // 
            // lblMgrIp
            // 
            this.lblMgrIp.AutoSize = true;
            this.lblMgrIp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMgrIp.Location = new System.Drawing.Point(23, 40);
            this.lblMgrIp.Name = "lblMgrIp";
            this.lblMgrIp.Size = new System.Drawing.Size(72, 13);
            this.lblMgrIp.TabIndex = 1;
            this.lblMgrIp.Text = "Manager IP";
            // 
            // LblStatusvalue
            // 
            this.LblStatusvalue.AutoSize = true;
            this.LblStatusvalue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.LblStatusvalue.Location = new System.Drawing.Point(96, 82);
            this.LblStatusvalue.Name = "LblStatusvalue";
            this.LblStatusvalue.Size = new System.Drawing.Size(83, 13);
            this.LblStatusvalue.TabIndex = 2;
            this.LblStatusvalue.Text = "Disconnected";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(23, 82);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(44, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status";
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblReason.Location = new System.Drawing.Point(23, 119);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(49, 13);
            this.lblReason.TabIndex = 4;
            this.lblReason.Text = "Reason";
            // 
            // txtReason
            // 
            this.txtReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtReason.Location = new System.Drawing.Point(99, 119);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(157, 86);
            this.txtReason.TabIndex = 5;
            // 
            // frmOdinManagerStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 273);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.LblStatusvalue);
            this.Controls.Add(this.lblMgrIp);
            this.Controls.Add(this.ddlMgrIp);
            this.KeyPreview = true;
            this.Name = "frmOdinManagerStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Connection Status";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOdinManagerStatus_KeyPress);
            this.Load += new System.EventHandler(this.frmOdinManagerStaus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox ddlMgrIp;
        private System.Windows.Forms.Label lblMgrIp;
        private System.Windows.Forms.Label LblStatusvalue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtReason;
    }
}
