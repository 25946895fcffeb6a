/*
 * Lists release-transfer or release-hold records fetched from a stored procedure and writes them
 * to a pipe-separated text file. Load creates the logger and the data fetcher and selects the
 * first format, which the combo handler records in iFormatselection. The radio handler keeps
 * nGenerateAllFlag in step with the All/Date choice. View and Generate each build the same
 * procedure call from those two fields and the date pickers, run it through the shared DataFetcher
 * and close its connection. View copies the rows into a display table bound to the grid, while
 * Generate writes the raw rows straight to the file path in the text box, whether Browse filled it
 * or the user typed it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericDBManipulation;
using System.IO;
using System.Data;
using System.Data.SqlClient;

namespace PaymentGateway.PGAdmin
{
  public class frmReleaseView : System.Windows.Forms.Form
  {
    /// <summary>
    /// 1 when the All radio button is checked, so queries pass '0','0' instead of the picked dates;
    /// 0 when Date is checked. Set in Load and in rdbtnAll_CheckedChanged.
    /// </summary>
    private int nGenerateAllFlag;
    /// <summary>
    /// 0 for Release Transfer and 1 for Release Hold, mirroring the combo's index. It picks the
    /// stored procedure, the default file name and the last header column.
    /// </summary>
    private int iFormatselection;
    /// <summary>
    /// Replaced on every View or Generate call by whatever the fetcher returns; View also appends
    /// its display table to it.
    /// </summary>
    private System.Data.DataSet dsReleaseDetails;
    private DataFetcher dfReleaseView;
    /// <summary>
    /// Scratch row reused while copying results, cleared after each add.
    /// </summary>
    private System.Data.DataRow drReleaseView;
    /// <summary>
    /// Rebuilt on each View with eight string columns in the grid's display order.
    /// </summary>
    public System.Data.DataTable dtReleaseView;	 
    private LogWriter objLogWriter;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnGenerate;
    private System.Windows.Forms.Label lblFormat;
    private System.Windows.Forms.Label lblSelfileloc;
    private System.Windows.Forms.TextBox txtFile;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.ComboBox cmbFormat;
    private System.Windows.Forms.Button btnView;
    private System.Windows.Forms.DataGrid dtgrdView;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.DateTimePicker dpUptoDate;
    private System.Windows.Forms.DateTimePicker dpFromDate;
    private System.Windows.Forms.Label lblUptoDate;
    private System.Windows.Forms.Label lblFromDate;
    private System.Windows.Forms.RadioButton rdbtnByDate;
    private System.Windows.Forms.RadioButton rdbtnAll;
    private System.Windows.Forms.Label lbldispRelease;
    private System.Windows.Forms.SaveFileDialog fdReleasesaveFile;

    private System.ComponentModel.Container components = null;

    public frmReleaseView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Releases designer components when disposing; components stays null unless the designer adds
    /// non-control components.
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

    private void InitializeComponent()
    {
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnGenerate = new System.Windows.Forms.Button();
      this.lblFormat = new System.Windows.Forms.Label();
      this.lblSelfileloc = new System.Windows.Forms.Label();
      this.fdReleasesaveFile = new System.Windows.Forms.SaveFileDialog();
      this.txtFile = new System.Windows.Forms.TextBox();
      this.btnBrowse = new System.Windows.Forms.Button();
      this.lbldispRelease = new System.Windows.Forms.Label();
      this.cmbFormat = new System.Windows.Forms.ComboBox();
      this.btnView = new System.Windows.Forms.Button();
      this.dtgrdView = new System.Windows.Forms.DataGrid();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.dpUptoDate = new System.Windows.Forms.DateTimePicker();
      this.dpFromDate = new System.Windows.Forms.DateTimePicker();
      this.lblUptoDate = new System.Windows.Forms.Label();
      this.lblFromDate = new System.Windows.Forms.Label();
      this.rdbtnByDate = new System.Windows.Forms.RadioButton();
      this.rdbtnAll = new System.Windows.Forms.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(303, 439);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(76, 24);
      this.btnCancel.TabIndex = 19;
      this.btnCancel.Text = "&Close";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnGenerate
      // 
      this.btnGenerate.Location = new System.Drawing.Point(191, 439);
      this.btnGenerate.Name = "btnGenerate";
      this.btnGenerate.Size = new System.Drawing.Size(76, 24);
      this.btnGenerate.TabIndex = 18;
      this.btnGenerate.Text = "&Generate";
      this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
      // 
      // lblFormat
      // 
      this.lblFormat.Location = new System.Drawing.Point(30, 102);
      this.lblFormat.Name = "lblFormat";
      this.lblFormat.Size = new System.Drawing.Size(64, 23);
      this.lblFormat.TabIndex = 21;
      this.lblFormat.Text = "Format:";
      // 
      // lblSelfileloc
      // 
      this.lblSelfileloc.Location = new System.Drawing.Point(20, 413);
      this.lblSelfileloc.Name = "lblSelfileloc";
      this.lblSelfileloc.Size = new System.Drawing.Size(120, 16);
      this.lblSelfileloc.TabIndex = 16;
      this.lblSelfileloc.Text = "Select File Location:";
      // 
      // fdReleasesaveFile
      // 
      this.fdReleasesaveFile.Filter = "TextFiles (*.txt)|*.txt";
      // 
      // txtFile
      // 
      this.txtFile.Location = new System.Drawing.Point(150, 410);
      this.txtFile.Name = "txtFile";
      this.txtFile.Size = new System.Drawing.Size(372, 21);
      this.txtFile.TabIndex = 15;
      // 
      // btnBrowse
      // 
      this.btnBrowse.Location = new System.Drawing.Point(528, 408);
      this.btnBrowse.Name = "btnBrowse";
      this.btnBrowse.Size = new System.Drawing.Size(76, 24);
      this.btnBrowse.TabIndex = 17;
      this.btnBrowse.Text = "&Browse";
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // lbldispRelease
      // 
      this.lbldispRelease.Location = new System.Drawing.Point(20, 386);
      this.lbldispRelease.Name = "lbldispRelease";
      this.lbldispRelease.Size = new System.Drawing.Size(460, 23);
      this.lbldispRelease.TabIndex = 22;
      this.lbldispRelease.Text = "To generate the Release view file select the file location and click on generate" +
          " ";
      // 
      // cmbFormat
      // 
      this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFormat.Items.AddRange(new object[] {
            "Release Transfer",
            "Release Hold"});
      this.cmbFormat.Location = new System.Drawing.Point(94, 99);
      this.cmbFormat.Name = "cmbFormat";
      this.cmbFormat.Size = new System.Drawing.Size(120, 21);
      this.cmbFormat.TabIndex = 13;
      this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
      // 
      // btnView
      // 
      this.btnView.Location = new System.Drawing.Point(255, 97);
      this.btnView.Name = "btnView";
      this.btnView.Size = new System.Drawing.Size(76, 24);
      this.btnView.TabIndex = 14;
      this.btnView.Text = "&View";
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      // 
      // dtgrdView
      // 
      this.dtgrdView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.dtgrdView.CaptionBackColor = System.Drawing.SystemColors.ActiveBorder;
      this.dtgrdView.CaptionForeColor = System.Drawing.SystemColors.ControlText;
      this.dtgrdView.CaptionText = "Release Transfer & Release Hold View";
      this.dtgrdView.DataMember = "";
      this.dtgrdView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dtgrdView.Location = new System.Drawing.Point(20, 129);
      this.dtgrdView.Name = "dtgrdView";
      this.dtgrdView.ReadOnly = true;
      this.dtgrdView.Size = new System.Drawing.Size(584, 249);
      this.dtgrdView.TabIndex = 20;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.dpUptoDate);
      this.groupBox1.Controls.Add(this.dpFromDate);
      this.groupBox1.Controls.Add(this.lblUptoDate);
      this.groupBox1.Controls.Add(this.lblFromDate);
      this.groupBox1.Controls.Add(this.rdbtnByDate);
      this.groupBox1.Controls.Add(this.rdbtnAll);
      this.groupBox1.Location = new System.Drawing.Point(20, 10);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(584, 80);
      this.groupBox1.TabIndex = 12;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Select";
      // 
      // dpUptoDate
      // 
      this.dpUptoDate.CustomFormat = "dd-MMM-yyyy";
      this.dpUptoDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dpUptoDate.Location = new System.Drawing.Point(273, 47);
      this.dpUptoDate.Name = "dpUptoDate";
      this.dpUptoDate.Size = new System.Drawing.Size(120, 21);
      this.dpUptoDate.TabIndex = 3;
      // 
      // dpFromDate
      // 
      this.dpFromDate.CustomFormat = "dd-MMM-yyyy";
      this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dpFromDate.Location = new System.Drawing.Point(75, 47);
      this.dpFromDate.Name = "dpFromDate";
      this.dpFromDate.Size = new System.Drawing.Size(120, 21);
      this.dpFromDate.TabIndex = 2;
      // 
      // lblUptoDate
      // 
      this.lblUptoDate.Location = new System.Drawing.Point(232, 51);
      this.lblUptoDate.Name = "lblUptoDate";
      this.lblUptoDate.Size = new System.Drawing.Size(32, 16);
      this.lblUptoDate.TabIndex = 4;
      this.lblUptoDate.Text = "To:";
      // 
      // lblFromDate
      // 
      this.lblFromDate.Location = new System.Drawing.Point(14, 51);
      this.lblFromDate.Name = "lblFromDate";
      this.lblFromDate.Size = new System.Drawing.Size(40, 23);
      this.lblFromDate.TabIndex = 2;
      this.lblFromDate.Text = "From:";
      // 
      // rdbtnByDate
      // 
      this.rdbtnByDate.Location = new System.Drawing.Point(92, 18);
      this.rdbtnByDate.Name = "rdbtnByDate";
      this.rdbtnByDate.Size = new System.Drawing.Size(64, 24);
      this.rdbtnByDate.TabIndex = 1;
      this.rdbtnByDate.Text = "Date";
      // 
      // rdbtnAll
      // 
      this.rdbtnAll.Checked = true;
      this.rdbtnAll.Location = new System.Drawing.Point(18, 18);
      this.rdbtnAll.Name = "rdbtnAll";
      this.rdbtnAll.Size = new System.Drawing.Size(56, 24);
      this.rdbtnAll.TabIndex = 0;
      this.rdbtnAll.TabStop = true;
      this.rdbtnAll.Text = "All";
      this.rdbtnAll.CheckedChanged += new System.EventHandler(this.rdbtnAll_CheckedChanged);
      // 
      // frmReleaseView
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.ClientSize = new System.Drawing.Size(624, 471);
      this.Controls.Add(this.btnGenerate);
      this.Controls.Add(this.lblFormat);
      this.Controls.Add(this.lblSelfileloc);
      this.Controls.Add(this.txtFile);
      this.Controls.Add(this.btnBrowse);
      this.Controls.Add(this.lbldispRelease);
      this.Controls.Add(this.cmbFormat);
      this.Controls.Add(this.btnView);
      this.Controls.Add(this.dtgrdView);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnCancel);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.KeyPreview = true;
      this.Name = "frmReleaseView";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Release View";
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmReleaseView_KeyPress);
      this.Load += new System.EventHandler(this.frmReleaseView_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dtgrdView)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Setting SelectedIndex here raises cmbFormat_SelectedIndexChanged, so iFormatselection starts
    /// at 0. Because rdbtnAll is checked by the designer, the date pickers start disabled and the
    /// flag starts at 1.
    /// </summary>
    private void frmReleaseView_Load(object sender, System.EventArgs e)
    {
      try
      {
        objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog );
        cmbFormat.SelectedIndex = 0;
        string connStr = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
        dfReleaseView = new DataFetcher(connStr);
        if(rdbtnAll.Checked==true)
        {
          dpFromDate.Enabled = false;
          dpUptoDate.Enabled = false;
          nGenerateAllFlag = 1;
        }  
      }
      catch(Exception ex)
      {
        // This handler writes through objLogWriter, so it only logs when the failure happened
        // after the logger was created on the first line of the try.
        objLogWriter.WriteLog("frmReleaseView", "frmReleaseView_Load", ex.Message.ToString());
      }      
    }

    private void cmbFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Mirrors the combo index into a field so the other handlers don't read the control; indexes
      // other than 0 and 1 leave the field unchanged.
      if(cmbFormat.SelectedIndex == 0)
      {
        iFormatselection = 0;    
      }
      else if(cmbFormat.SelectedIndex == 1)
      {
        iFormatselection = 1;
      }
    }

    private void btnBrowse_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Each branch proposes a time-stamped default name: for 5 March 2024 at 14:07:09 the Hold
        // branch gives ReleaseHoldView05032024140709. Year.ToString("00") still prints all four
        // digits, because "00" only sets a minimum width.
        if(iFormatselection == 1) //Release Hold
        {
          fdReleasesaveFile.FileName = "ReleaseHoldView" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
        }
        else if(iFormatselection == 0) //Release Transfer
        {
          fdReleasesaveFile.FileName = "ReleaseTransferView" + DateTime.Now.Day.ToString("00") + DateTime.Now.Month.ToString("00") + DateTime.Now.Year.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
        }       
        // Replaces the designer's filter text before showing the dialog; the chosen path is only
        // copied into txtFile when the user confirms with OK.
        fdReleasesaveFile.Filter = "Text Files(*.txt)|*.txt";        
        if(fdReleasesaveFile.ShowDialog() == DialogResult.OK)
        {
          txtFile.Text = fdReleasesaveFile.FileName;
        }
      }
      catch(Exception ex)
      {
        objLogWriter.WriteLog("frmReleaseView", "btnBrowse_Click", ex.Message.ToString());
      }
    }

    private void btnView_Click(object sender, System.EventArgs e)
    {
      try
      {
        int returncode = 0;
        string errormsg = "";
        string sqlquery = "";

        // Packs a date into a yyyymmdd number, so 5 March 2024 becomes (2024*100+3)*100+5 =
        // 20240305. This drops the time of day, so the From/To order check compares calendar days
        // only.
        long nFrmValue = (dpFromDate.Value.Year*100+dpFromDate.Value.Month)*100+dpFromDate.Value.Day;
        long nToValue = (dpUptoDate.Value.Year*100+dpUptoDate.Value.Month)*100+dpUptoDate.Value.Day;

        DateTime currentDate = DateTime.Now;
        // DateTime.Compare returns 1 when the first value is later. This check and the To check
        // use full timestamps against the current time. All three checks run even when All is
        // selected, because they read the picker values whatever the flag is.
        if(DateTime.Compare(dpFromDate.Value,currentDate)==1)
        {
          // Each failed check resets both pickers to the current moment and stops before any query
          // runs.
          MessageBox.Show("From date should not be greater than Current Date");
          dpFromDate.Value = currentDate;
          dpUptoDate.Value = currentDate;
          return;
        }
        if(nFrmValue>nToValue)
        {
          MessageBox.Show("From date should not be greater than To Date");
          dpFromDate.Value = currentDate;
          dpUptoDate.Value = currentDate;
          return;
        }
        if(DateTime.Compare(dpUptoDate.Value,currentDate)==1)
        {
          MessageBox.Show("To date should not be greater than Current Date");
          dpFromDate.Value = currentDate;
          dpUptoDate.Value = currentDate;
          return;
        }
        if(iFormatselection == 0) 
        {				
          if(nGenerateAllFlag == 0)
          {
            // The stored procedure gets both dates as quoted yyyymmdd numbers; the All case sends
            // '0','0' instead.
            sqlquery =" Exec stp_GetReleaseTransferDetails '" + nFrmValue + "', '" + nToValue  + "' ";
          }
          else
          {
            sqlquery = " Exec stp_GetReleaseTransferDetails '0','0'";
          }
          dsReleaseDetails = new DataSet();
          // The fetcher reports failure through returncode and errormsg rather than by throwing. A
          // non-zero code skips the copy below and leaves the grid showing its previous data.
          dsReleaseDetails = dfReleaseView.ExecuteDataSet(sqlquery, ref returncode, ref errormsg);
          dfReleaseView.CloseConnection();
          dtReleaseView = new DataTable("ReleaseView");
          dtReleaseView.Columns.Add(new DataColumn("Date Time", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("FromCustomerId", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("FromAccNo", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("ToCustomerId", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("ToAccNo", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("Amount", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("Status", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("RelTxfrTxnRefNo", typeof(string)));

          if(returncode == 0)
          {            
            // Copies each result row into the display table by source column name: sDateTime,
            // customer and account ids, nAmount, nResponseCode (shown as Status) and nTxnRefNo.
            for(int iCnt = 0 ; iCnt <dsReleaseDetails.Tables[0].Rows.Count;iCnt++)
            {
              drReleaseView = dtReleaseView.NewRow();
              drReleaseView[0] = dsReleaseDetails.Tables[0].Rows[iCnt]["sDateTime"];
              drReleaseView[1] = dsReleaseDetails.Tables[0].Rows[iCnt]["sFromCustId"];
              drReleaseView[2] = dsReleaseDetails.Tables[0].Rows[iCnt]["sFromAccNo"];
              drReleaseView[3] = dsReleaseDetails.Tables[0].Rows[iCnt]["sToCustId"];
              drReleaseView[4] = dsReleaseDetails.Tables[0].Rows[iCnt]["sToAccNo"];
              drReleaseView[5] = dsReleaseDetails.Tables[0].Rows[iCnt]["nAmount"];
              drReleaseView[6] = dsReleaseDetails.Tables[0].Rows[iCnt]["nResponseCode"];
              drReleaseView[7] = dsReleaseDetails.Tables[0].Rows[iCnt]["nTxnRefNo"];
              dtReleaseView.Rows.Add(drReleaseView);
              drReleaseView = null;
            }    
            // The grid binds to Tables[1], which is the table just added only if the fetcher
            // returned exactly one table.
            dsReleaseDetails.Tables.Add(dtReleaseView);
            dtgrdView.DataSource = dsReleaseDetails.Tables[1].DefaultView;
          }
        }
        else
        {
          // Release Hold branch: same steps as the transfer branch above, calling
          // stp_GetReleaseHoldDetails and filling the same eight display columns.
          if(nGenerateAllFlag == 0)
          {
            sqlquery =" Exec stp_GetReleaseHoldDetails '" + nFrmValue + "', '" + nToValue  + "' ";
          }
          else
          {
            sqlquery =" Exec stp_GetReleaseHoldDetails '0','0'";
          }
          dsReleaseDetails = new DataSet();
          dsReleaseDetails = dfReleaseView.ExecuteDataSet(sqlquery, ref returncode, ref errormsg);
          dfReleaseView.CloseConnection();
          dtReleaseView = new DataTable("ReleaseView");
          dtReleaseView.Columns.Add(new DataColumn("Date Time", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("FromCustomerId", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("FromAccNo", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("ToCustomerId", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("ToAccNo", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("Amount", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("Status", typeof(string)));
          dtReleaseView.Columns.Add(new DataColumn("RelTxfrTxnRefNo", typeof(string)));

          if(returncode == 0)
          {
            for(int iCnt = 0 ; iCnt <dsReleaseDetails.Tables[0].Rows.Count;iCnt++)
            {
              drReleaseView = dtReleaseView.NewRow();
              drReleaseView[0] = dsReleaseDetails.Tables[0].Rows[iCnt]["sDateTime"];
              drReleaseView[1] = dsReleaseDetails.Tables[0].Rows[iCnt]["sFromCustId"];
              drReleaseView[2] = dsReleaseDetails.Tables[0].Rows[iCnt]["sFromAccNo"];
              drReleaseView[3] = dsReleaseDetails.Tables[0].Rows[iCnt]["sToCustId"];
              drReleaseView[4] = dsReleaseDetails.Tables[0].Rows[iCnt]["sToAccNo"];
              drReleaseView[5] = dsReleaseDetails.Tables[0].Rows[iCnt]["nAmount"];
              drReleaseView[6] = dsReleaseDetails.Tables[0].Rows[iCnt]["nResponseCode"];
              drReleaseView[7] = dsReleaseDetails.Tables[0].Rows[iCnt]["nTxnRefNo"];
              dtReleaseView.Rows.Add(drReleaseView);
              drReleaseView = null;
            }    
            dsReleaseDetails.Tables.Add(dtReleaseView);
            dtgrdView.DataSource = dsReleaseDetails.Tables[1].DefaultView;
          }
        }         
      }
      catch(Exception ex)
      {
        objLogWriter.WriteLog("frmReleaseView", "btnView_Click", ex.Message.ToString());
      }
    }

    private void btnGenerate_Click(object sender, System.EventArgs e)
    {
      try
      {
        int returncode = 0;
        string errormsg = "";
        // Generate needs a file path but runs no date checks; it rebuilds the query from the
        // current pickers and flag instead of reusing View's results.
        if(txtFile.Text.Trim() == "")
        {
          MessageBox.Show("Please select the file to save the result", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          string sqlquery = "";
          long nFrmValue = (dpFromDate.Value.Year*100+dpFromDate.Value.Month)*100+dpFromDate.Value.Day;
          long nToValue = (dpUptoDate.Value.Year*100+dpUptoDate.Value.Month)*100+dpUptoDate.Value.Day;

          if(iFormatselection == 0) //Release Transfer
          {
            if(nGenerateAllFlag == 0)
            {
              sqlquery =" Exec stp_GetReleaseTransferDetails '" + nFrmValue + "', '" + nToValue + "' ";
            }
            else
            {
              sqlquery =" Exec stp_GetReleaseTransferDetails '0','0'";
            }
          }
          else if(iFormatselection == 1) //Release Hold
          {
            if(nGenerateAllFlag == 0)
            {
              sqlquery =" Exec stp_GetReleaseHoldDetails '" + nFrmValue + "', '" + nToValue + "' ";
            }
            else
            {
              sqlquery =" Exec stp_GetReleaseHoldDetails '0','0'";
            }
          }
          // Generate writes the fetched Tables[0] rows directly, so the file reflects a fresh
          // query even if View was never clicked.
          dsReleaseDetails = dfReleaseView.ExecuteDataSet(sqlquery, ref returncode, ref errormsg);
          dfReleaseView.CloseConnection();
          if(returncode == 0)
          {
            // With append set to false, an existing file is truncated before it is written.
            StreamWriter objStreamWriter = new StreamWriter(txtFile.Text.Trim(),false);
            if(iFormatselection == 0) //Release Transfer
            {
              //First line in the file is Header..  
              objStreamWriter.WriteLine("DATETIME" + "|" + "FROMCUSTID" + "|"  + "FROMACCTNO" + "|" + "TOCUSTID" + "|" + "TOACCTNO" + "|" + "AMOUNT" + "|" + "STATUS" + "|"  + "RELTXFRREFRENCENO");
              // Each line joins the eight source values with '|' in header order; ToString turns a
              // database null into an empty field.
              for(int iCnt = 0 ; iCnt <dsReleaseDetails.Tables[0].Rows.Count;iCnt++)
              {
                objStreamWriter.WriteLine(dsReleaseDetails.Tables[0].Rows[iCnt]["sDateTime"].ToString()  + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sFromCustId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sFromAccNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sToCustId"].ToString() + "|"+ dsReleaseDetails.Tables[0].Rows[iCnt]["sToAccNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["nAmount"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["nResponseCode"].ToString() + "|"  + dsReleaseDetails.Tables[0].Rows[iCnt]["nTxnRefNo"].ToString());
              }                     
            }
            else if(iFormatselection == 1) //Release Hold
            {
              //First line in the file is Header..
              objStreamWriter.WriteLine("DATETIME" + "|" + "FROMCUSTID" + "|" + "FROMACCTNO" + "|" + "TOCUSTID" + "|" + "TOACCTNO" + "|" + "AMOUNT" + "|" + "STATUS"  + "|"  +  "RELHOLDREFRENCENO");
              for(int iCnt = 0 ; iCnt <dsReleaseDetails.Tables[0].Rows.Count;iCnt++)
              {
                objStreamWriter.WriteLine(dsReleaseDetails.Tables[0].Rows[iCnt]["sDateTime"].ToString()  + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sFromCustId"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sFromAccNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["sToCustId"].ToString() + "|"+ dsReleaseDetails.Tables[0].Rows[iCnt]["sToAccNo"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["nAmount"].ToString() + "|" + dsReleaseDetails.Tables[0].Rows[iCnt]["nResponseCode"].ToString() + "|"   +  dsReleaseDetails.Tables[0].Rows[iCnt]["nTxnRefNo"].ToString());
              }
            }                    
            // The file is closed before the success message, and the path box is cleared so the
            // next Generate needs a new path.
            objStreamWriter.Close();
            MessageBox.Show("File generated successfully", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtFile.Text = "";
          }
          else
          {
            // A non-zero return code shows an error and logs the fetcher's message; the file is
            // not opened in that case.
            MessageBox.Show("Error In Generating File", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            objLogWriter.WriteLog("frmReleaseView", "btnGenerate_Click", errormsg);
          }
        }     
      }
      catch(Exception ex)
      {
        // Any exception, including one from opening or writing the file, shows the same error box
        // and logs the exception message.
        MessageBox.Show("Error In Generating File", "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
        objLogWriter.WriteLog("frmReleaseView", "btnGenerate_Click", ex.Message.ToString());
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Close();
      }			
      catch(Exception ex)
      {
        objLogWriter.WriteLog("frmReleaseView", "btnCancel_Click", ex.Message.ToString());
      }
    }

    /// <summary>
    /// Only rdbtnAll is wired to this handler. Both radio buttons share groupBox1, so checking Date
    /// unchecks All and raises this event, which then takes the second branch.
    /// </summary>
    private void rdbtnAll_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        if(rdbtnAll.Checked == true)
        {
          dpFromDate.Enabled = false;
          dpUptoDate.Enabled = false;
          // Disabled pickers keep their values; the flag alone stops queries from using them.
          nGenerateAllFlag = 1;
        }
        else if(rdbtnByDate.Checked == true)
        {
          dpFromDate.Enabled = true;
          dpUptoDate.Enabled = true;
          nGenerateAllFlag = 0;
        }
      }
      catch(Exception ex)
      {
        objLogWriter.WriteLog("frmReleaseView", "rdbtnAll_CheckedChanged", ex.Message.ToString());
      }
    }

    /// <summary>
    /// KeyPreview is set on the form, so this sees key presses before the focused control does;
    /// character 27 closes the window.
    /// </summary>
    private void frmReleaseView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if(e.KeyChar==27)//Escape key
      {
        this.Close();
      }
    }
  }
}
