/*
 * Shows a small About dialog that closes through the OK button or the Esc key. On load it creates
 * the log writer and fills one label with the configured admin version and the current date. The
 * log writer exists only once Load has run, and only the OK handler's catch uses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using FT.GenericBL;
using FT.iNetNet;

namespace PaymentGateway.PGAdmin
{
    public class frmAbout : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblVersionDetails;
        private System.Windows.Forms.Button btnOK;

        private LogWriter objLogWriter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVersionDetails = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblVersionDetails
            // 
            this.lblVersionDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVersionDetails.Location = new System.Drawing.Point(16, 24);
            this.lblVersionDetails.Name = "lblVersionDetails";
            this.lblVersionDetails.Size = new System.Drawing.Size(120, 40);
            this.lblVersionDetails.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(64, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmAbout
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(208, 197);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersionDetails);
            this.KeyPreview = true;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "About";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAbout_KeyPress);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                objLogWriter.WriteLog("frmAbout" , "btnOK_Click" , ex.Message.ToString());
            }
        }    
       
        private void frmAbout_Load(object sender, System.EventArgs e)
        {
            // Created here rather than in the constructor, so the OK handler's catch can log only
            // after the form has loaded.
            objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);

            string strVersion = PGConfigManager.PG_PGAdminVersion;

            // The date is the day the dialog is opened, not a build date. The two line breaks
            // leave a blank line between version and date inside the 120 by 40 label.
            lblVersionDetails.Text = "Version : " + strVersion + "\r\n\r\n" + System.DateTime.Now.ToString("dd-MMM-yyyy");		
        }

        /// <summary>
        /// KeyPreview is true, so the form sees Esc before the OK button does, even while the
        /// button has focus.
        /// </summary>
        private void frmAbout_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //27 is ASCII for esc key
            if (e.KeyChar == Convert.ToChar(27))
                this.Close();
        }
    }
}
