namespace PaymentGW_Admin
{
    partial class frmPGFundWithdrawAutoAcceptance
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
            this.lblFailureTrans = new System.Windows.Forms.Label();
            this.lblSuccessTransCount = new System.Windows.Forms.Label();
            this.lblSuccessTrans = new System.Windows.Forms.Label();
            this.btnInitialize = new System.Windows.Forms.Button();
            this.MsgLog = new System.Windows.Forms.ColumnHeader();
            this.lblFailureTransCount = new System.Windows.Forms.Label();
            this.lvMsgLog = new System.Windows.Forms.ListView();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFailureTrans
            // 
            this.lblFailureTrans.AutoSize = true;
            this.lblFailureTrans.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFailureTrans.Location = new System.Drawing.Point(285, 448);
            this.lblFailureTrans.Name = "lblFailureTrans";
            this.lblFailureTrans.Size = new System.Drawing.Size(124, 13);
            this.lblFailureTrans.TabIndex = 12;
            this.lblFailureTrans.Text = "Failure Transactions:";
            // 
            // lblSuccessTransCount
            // 
            this.lblSuccessTransCount.AutoSize = true;
            this.lblSuccessTransCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccessTransCount.Location = new System.Drawing.Point(149, 448);
            this.lblSuccessTransCount.Name = "lblSuccessTransCount";
            this.lblSuccessTransCount.Size = new System.Drawing.Size(14, 13);
            this.lblSuccessTransCount.TabIndex = 11;
            this.lblSuccessTransCount.Text = "0";
            // 
            // lblSuccessTrans
            // 
            this.lblSuccessTrans.AutoSize = true;
            this.lblSuccessTrans.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccessTrans.Location = new System.Drawing.Point(12, 448);
            this.lblSuccessTrans.Name = "lblSuccessTrans";
            this.lblSuccessTrans.Size = new System.Drawing.Size(131, 13);
            this.lblSuccessTrans.TabIndex = 10;
            this.lblSuccessTrans.Text = "Success Transactions:";
            // 
            // btnInitialize
            // 
            this.btnInitialize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnInitialize.Location = new System.Drawing.Point(270, 6);
            this.btnInitialize.Name = "btnInitialize";
            this.btnInitialize.Size = new System.Drawing.Size(125, 23);
            this.btnInitialize.TabIndex = 0;
            this.btnInitialize.Text = "Initialize";
            this.btnInitialize.UseVisualStyleBackColor = true;
            this.btnInitialize.Click += new System.EventHandler(this.btnInitialize_Click);
            // 
            // MsgLog
            // 
            this.MsgLog.Text = "Message Log";
            this.MsgLog.Width = 801;
            // 
            // lblFailureTransCount
            // 
            this.lblFailureTransCount.AutoSize = true;
            this.lblFailureTransCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFailureTransCount.Location = new System.Drawing.Point(415, 448);
            this.lblFailureTransCount.Name = "lblFailureTransCount";
            this.lblFailureTransCount.Size = new System.Drawing.Size(14, 13);
            this.lblFailureTransCount.TabIndex = 13;
            this.lblFailureTransCount.Text = "0";
            // 
            // lvMsgLog
            // 
            this.lvMsgLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MsgLog});
            this.lvMsgLog.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvMsgLog.GridLines = true;
            this.lvMsgLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMsgLog.Location = new System.Drawing.Point(14, 35);
            this.lvMsgLog.Name = "lvMsgLog";
            this.lvMsgLog.Size = new System.Drawing.Size(804, 397);
            this.lvMsgLog.TabIndex = 9;
            this.lvMsgLog.UseCompatibleStateImageBehavior = false;
            this.lvMsgLog.View = System.Windows.Forms.View.Details;
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnStop.Location = new System.Drawing.Point(423, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(136, 23);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // frmPGFundWithdrawAutoAcceptance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 473);
            this.Controls.Add(this.lblFailureTrans);
            this.Controls.Add(this.lblSuccessTransCount);
            this.Controls.Add(this.lblSuccessTrans);
            this.Controls.Add(this.btnInitialize);
            this.Controls.Add(this.lblFailureTransCount);
            this.Controls.Add(this.lvMsgLog);
            this.Controls.Add(this.btnStop);
            this.Name = "frmPGFundWithdrawAutoAcceptance";
            this.Text = "Fund Withdrawal Auto Acceptance";
            this.Load += new System.EventHandler(this.frmPGFundWithdrawAutoAcceptance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFailureTrans;
        private System.Windows.Forms.Label lblSuccessTransCount;
        private System.Windows.Forms.Label lblSuccessTrans;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.ColumnHeader MsgLog;
        private System.Windows.Forms.Label lblFailureTransCount;
        private System.Windows.Forms.ListView lvMsgLog;
        private System.Windows.Forms.Button btnStop;
    }
}
