using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public partial class frmPGConfiguration : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.cmdExit = new System.Windows.Forms.Button();
            this.dGTBColumnActive = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dGTBColumnPeriodicity = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dGTBColumnExchange = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tbService = new System.Windows.Forms.TabPage();
            this.lblServiceStatusHeading = new System.Windows.Forms.Label();
            this.cmdServiceRefresh = new System.Windows.Forms.Button();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.cmdServiceStop = new System.Windows.Forms.Button();
            this.cmdServiceStart = new System.Windows.Forms.Button();
            this.tbS2SDetails = new System.Windows.Forms.TabPage();
            this.btnS2sClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtBrokerId = new System.Windows.Forms.TextBox();
            this.lblBrokerid = new System.Windows.Forms.Label();
            this.btnS2SSubmit = new System.Windows.Forms.Button();
            this.lblExchangePeriodicty = new System.Windows.Forms.Label();
            this.cmbexchangeperiodicity = new System.Windows.Forms.ComboBox();
            this.lblAccountno = new System.Windows.Forms.Label();
            this.lblAccountid = new System.Windows.Forms.Label();
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.txtAccountid = new System.Windows.Forms.TextBox();
            this.tbAgencyDetails = new System.Windows.Forms.TabPage();
            this.txtRequestHASHKey = new System.Windows.Forms.TextBox();
            this.lblRequestHASHKey = new System.Windows.Forms.Label();
            this.txtResponseHASHKey = new System.Windows.Forms.TextBox();
            this.lblResponseHASHKey = new System.Windows.Forms.Label();
            this.lvAggregatorBank = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lblBlockThirdParty = new System.Windows.Forms.Label();
            this.gbBlockThirdParty = new System.Windows.Forms.GroupBox();
            this.rdbtnNo = new System.Windows.Forms.RadioButton();
            this.rdbtnYes = new System.Windows.Forms.RadioButton();
            this.cmbMemberId = new System.Windows.Forms.ComboBox();
            this.lblMemberId = new System.Windows.Forms.Label();
            this.txtMemberLogin = new System.Windows.Forms.TextBox();
            this.lblMemberLogin = new System.Windows.Forms.Label();
            this.txtMemberPwd = new System.Windows.Forms.TextBox();
            this.lblMemberPwd = new System.Windows.Forms.Label();
            this.cmbExchange = new System.Windows.Forms.ComboBox();
            this.lblExchange = new System.Windows.Forms.Label();
            this.cmbAgencyBank = new System.Windows.Forms.ComboBox();
            this.cmbAgencyUpdate = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.optInactive = new System.Windows.Forms.RadioButton();
            this.optActive = new System.Windows.Forms.RadioButton();
            this.txtAgencyName = new System.Windows.Forms.TextBox();
            this.lblAgencyName = new System.Windows.Forms.Label();
            this.txtAgencyId = new System.Windows.Forms.TextBox();
            this.lblAgencyId = new System.Windows.Forms.Label();
            this.lblBank = new System.Windows.Forms.Label();
            this.tbBank = new System.Windows.Forms.TabPage();
            this.rdReconNo = new System.Windows.Forms.RadioButton();
            this.rdRecon = new System.Windows.Forms.Label();
            this.rdReconYes = new System.Windows.Forms.RadioButton();
            this.txtReconURL = new System.Windows.Forms.TextBox();
            this.lblReconURL = new System.Windows.Forms.Label();
            this.grpStatus3Party = new System.Windows.Forms.GroupBox();
            this.lblStatusbank = new System.Windows.Forms.Label();
            this.gbBankStatus = new System.Windows.Forms.GroupBox();
            this.optBankInActive = new System.Windows.Forms.RadioButton();
            this.optBankActive = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optBlockNo = new System.Windows.Forms.RadioButton();
            this.optBlockYes = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.grpAuthDetails = new System.Windows.Forms.GroupBox();
            this.txtAuthPassword = new System.Windows.Forms.TextBox();
            this.txtAuthUserName = new System.Windows.Forms.TextBox();
            this.lblAuthPwd = new System.Windows.Forms.Label();
            this.lblAuthUName = new System.Windows.Forms.Label();
            this.txtBankReturnURL = new System.Windows.Forms.TextBox();
            this.lblBankReturnURL = new System.Windows.Forms.Label();
            this.cmdBankDelete = new System.Windows.Forms.Button();
            this.cmdBankUpdate = new System.Windows.Forms.Button();
            this.txtBankBankName = new System.Windows.Forms.TextBox();
            this.lblBankBankName = new System.Windows.Forms.Label();
            this.txtBankBankURL = new System.Windows.Forms.TextBox();
            this.lblBankBankURL = new System.Windows.Forms.Label();
            this.cmbBankBankName = new System.Windows.Forms.ComboBox();
            this.lblBankSelectBank = new System.Windows.Forms.Label();
            this.tbExchangeDetails = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbtnMappedBanks = new System.Windows.Forms.RadioButton();
            this.rdbtnAllBanks = new System.Windows.Forms.RadioButton();
            this.lblBankMapping = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblManagerVersion2 = new System.Windows.Forms.Label();
            this.cmbManagerVersion2 = new System.Windows.Forms.ComboBox();
            this.btnRemovePGPeriodicityAll = new System.Windows.Forms.Button();
            this.btnAddPGPeriodicityAll = new System.Windows.Forms.Button();
            this.btnSavePPMapping = new System.Windows.Forms.Button();
            this.lvPGMappedPeriodicity = new System.Windows.Forms.ListView();
            this.chPGMappedPeriodicity = new System.Windows.Forms.ColumnHeader();
            this.btnRemovePGPeriodicity = new System.Windows.Forms.Button();
            this.btnAddPGPeriodicity = new System.Windows.Forms.Button();
            this.lvPGPeriodicity = new System.Windows.Forms.ListView();
            this.chPGPeroidicity = new System.Windows.Forms.ColumnHeader();
            this.lblExchangeDetails = new System.Windows.Forms.Label();
            this.cmbExchangeSelection = new System.Windows.Forms.ComboBox();
            this.tbPeriodicity = new System.Windows.Forms.TabPage();
            this.lblManagerVersion1 = new System.Windows.Forms.Label();
            this.cmbManagerVersion1 = new System.Windows.Forms.ComboBox();
            this.cmdPeriodicityOk = new System.Windows.Forms.Button();
            this.lvSelectedPeriodicity = new System.Windows.Forms.ListView();
            this.chRperiodicity = new System.Windows.Forms.ColumnHeader();
            this.lbPeriodicity = new System.Windows.Forms.ListView();
            this.chlperiodicity = new System.Windows.Forms.ColumnHeader();
            this.cmdDeSelectAll = new System.Windows.Forms.Button();
            this.cmdDeSelect = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.tbcPGAdmin = new System.Windows.Forms.TabControl();
            this.tbProductMaster = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.cmdResetProductMaster = new System.Windows.Forms.Button();
            this.lstManagerVersion = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lvOdinPeriodicities = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvMappedOdinPeriodicities = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdMapPeriodicity = new System.Windows.Forms.Button();
            this.btnDeSelectAllOdinPeriodicities = new System.Windows.Forms.Button();
            this.btnSelectOdinPeriodicities = new System.Windows.Forms.Button();
            this.btnSelectAllOdinPeriodicities = new System.Windows.Forms.Button();
            this.btnDeSelectOdinPeriodicities = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbProductName = new System.Windows.Forms.ComboBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.tbMappedBanks = new System.Windows.Forms.TabPage();
            this.lblMappedBankActionType = new System.Windows.Forms.Label();
            this.gbMappedActionType = new System.Windows.Forms.GroupBox();
            this.optAddDetails = new System.Windows.Forms.RadioButton();
            this.optUpdateDetails = new System.Windows.Forms.RadioButton();
            this.lnkCheckAvailability = new System.Windows.Forms.LinkLabel();
            this.txtMappedBankId = new System.Windows.Forms.TextBox();
            this.lblMappedBankId = new System.Windows.Forms.Label();
            this.cmbMappedBankName = new System.Windows.Forms.ComboBox();
            this.lblMappedBankName = new System.Windows.Forms.Label();
            this.lblMappedBankStatus = new System.Windows.Forms.Label();
            this.gbMappedBankStatus = new System.Windows.Forms.GroupBox();
            this.optMappedBankInactive = new System.Windows.Forms.RadioButton();
            this.optMappedBankActive = new System.Windows.Forms.RadioButton();
            this.txtMappedBankDisplayName = new System.Windows.Forms.TextBox();
            this.lblMappedBankDisplayName = new System.Windows.Forms.Label();
            this.cmdDeleteMappedBank = new System.Windows.Forms.Button();
            this.cmdUpdateMappedBank = new System.Windows.Forms.Button();
            this.cmbMappingBankName = new System.Windows.Forms.ComboBox();
            this.lblMappingBank = new System.Windows.Forms.Label();
            this.tbBankStatus = new System.Windows.Forms.TabPage();
            this.grpMappingSelection = new System.Windows.Forms.GroupBox();
            this.lblPayu = new System.Windows.Forms.Label();
            this.pnlPayu = new System.Windows.Forms.Panel();
            this.chkPayu = new System.Windows.Forms.CheckBox();
            this.lblPaytm = new System.Windows.Forms.Label();
            this.pnlPaytm = new System.Windows.Forms.Panel();
            this.chkPaytm = new System.Windows.Forms.CheckBox();
            this.chkBillDesk = new System.Windows.Forms.CheckBox();
            this.lblIndBillDesk = new System.Windows.Forms.Label();
            this.pnlIndBillDesk = new System.Windows.Forms.Panel();
            this.chkDirectBank = new System.Windows.Forms.CheckBox();
            this.chkTechProcess = new System.Windows.Forms.CheckBox();
            this.pnlIndDirectBank = new System.Windows.Forms.Panel();
            this.chkATOMBank = new System.Windows.Forms.CheckBox();
            this.pnlIndAtomBk = new System.Windows.Forms.Panel();
            this.lblIndDirectBank = new System.Windows.Forms.Label();
            this.lblIndTechBk = new System.Windows.Forms.Label();
            this.lblIndAtomBk = new System.Windows.Forms.Label();
            this.pnlIndTechBank = new System.Windows.Forms.Panel();
            this.chkRazorPay = new System.Windows.Forms.CheckBox();
            this.pnlRazorPay = new System.Windows.Forms.Panel();
            this.lblRazorPay = new System.Windows.Forms.Label();
            this.gbAddMapping = new System.Windows.Forms.GroupBox();
            this.btnRemoveMapping = new System.Windows.Forms.Button();
            this.lblWABankId = new System.Windows.Forms.Label();
            this.txtWABankId = new System.Windows.Forms.TextBox();
            this.cmbVendorBanks = new System.Windows.Forms.ComboBox();
            this.btnSaveBankStatus = new System.Windows.Forms.Button();
            this.lblVendorBankId = new System.Windows.Forms.Label();
            this.btnUpdateMapping = new System.Windows.Forms.Button();
            this.chkAllBanks = new System.Windows.Forms.CheckBox();
            this.lblBkMapping = new System.Windows.Forms.Label();
            this.lblAggregrators = new System.Windows.Forms.Label();
            this.tvMappedBanks = new System.Windows.Forms.TreeView();
            this.cmbAggregatorbanks = new System.Windows.Forms.ComboBox();
            this.tbMemberDetails = new System.Windows.Forms.TabPage();
            this.btnMemberDelete = new System.Windows.Forms.Button();
            this.btnMemberClear = new System.Windows.Forms.Button();
            this.cmbMember = new System.Windows.Forms.ComboBox();
            this.btnMemberSubmit = new System.Windows.Forms.Button();
            this.txtMemberName = new System.Windows.Forms.TextBox();
            this.lblMemberName = new System.Windows.Forms.Label();
            this.txtMemberId = new System.Windows.Forms.TextBox();
            this.lblMember = new System.Windows.Forms.Label();
            this.tbService.SuspendLayout();
            this.tbS2SDetails.SuspendLayout();
            this.tbAgencyDetails.SuspendLayout();
            this.gbBlockThirdParty.SuspendLayout();
            this.gbStatus.SuspendLayout();
            this.tbBank.SuspendLayout();
            this.grpStatus3Party.SuspendLayout();
            this.gbBankStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpAuthDetails.SuspendLayout();
            this.tbExchangeDetails.SuspendLayout();
            this.tbPeriodicity.SuspendLayout();
            this.tbcPGAdmin.SuspendLayout();
            this.tbProductMaster.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbMappedBanks.SuspendLayout();
            this.gbMappedActionType.SuspendLayout();
            this.gbMappedBankStatus.SuspendLayout();
            this.tbBankStatus.SuspendLayout();
            this.grpMappingSelection.SuspendLayout();
            this.gbAddMapping.SuspendLayout();
            this.tbMemberDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdExit
            // 
            this.cmdExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdExit.Location = new System.Drawing.Point(362, 423);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(76, 24);
            this.cmdExit.TabIndex = 19;
            this.cmdExit.Text = "E&xit";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // dGTBColumnActive
            // 
            this.dGTBColumnActive.Format = "";
            this.dGTBColumnActive.FormatInfo = null;
            this.dGTBColumnActive.HeaderText = "Active";
            this.dGTBColumnActive.MappingName = "Active";
            this.dGTBColumnActive.Width = 75;
            // 
            // dGTBColumnPeriodicity
            // 
            this.dGTBColumnPeriodicity.Format = "";
            this.dGTBColumnPeriodicity.FormatInfo = null;
            this.dGTBColumnPeriodicity.HeaderText = "Periodicity";
            this.dGTBColumnPeriodicity.MappingName = "Periodicity";
            this.dGTBColumnPeriodicity.Width = 250;
            // 
            // dGTBColumnExchange
            // 
            this.dGTBColumnExchange.Format = "";
            this.dGTBColumnExchange.FormatInfo = null;
            this.dGTBColumnExchange.HeaderText = "Exchange";
            this.dGTBColumnExchange.MappingName = "Exchange";
            this.dGTBColumnExchange.Width = 150;
            // 
            // tbService
            // 
            this.tbService.Controls.Add(this.lblServiceStatusHeading);
            this.tbService.Controls.Add(this.cmdServiceRefresh);
            this.tbService.Controls.Add(this.lblServiceStatus);
            this.tbService.Controls.Add(this.cmdServiceStop);
            this.tbService.Controls.Add(this.cmdServiceStart);
            this.tbService.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbService.Location = new System.Drawing.Point(4, 22);
            this.tbService.Name = "tbService";
            this.tbService.Size = new System.Drawing.Size(1192, 440);
            this.tbService.TabIndex = 5;
            this.tbService.Text = "Service Config";
            this.tbService.UseVisualStyleBackColor = true;
            // 
            // lblServiceStatusHeading
            // 
            this.lblServiceStatusHeading.Location = new System.Drawing.Point(300, 87);
            this.lblServiceStatusHeading.Name = "lblServiceStatusHeading";
            this.lblServiceStatusHeading.Size = new System.Drawing.Size(157, 30);
            this.lblServiceStatusHeading.TabIndex = 20;
            this.lblServiceStatusHeading.Text = "NetNet Service:";
            this.lblServiceStatusHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdServiceRefresh
            // 
            this.cmdServiceRefresh.Location = new System.Drawing.Point(467, 194);
            this.cmdServiceRefresh.Name = "cmdServiceRefresh";
            this.cmdServiceRefresh.Size = new System.Drawing.Size(101, 29);
            this.cmdServiceRefresh.TabIndex = 19;
            this.cmdServiceRefresh.Text = "R&efresh";
            this.cmdServiceRefresh.Click += new System.EventHandler(this.cmdServiceRefresh_Click);
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.Location = new System.Drawing.Point(467, 87);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(236, 30);
            this.lblServiceStatus.TabIndex = 18;
            this.lblServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdServiceStop
            // 
            this.cmdServiceStop.Location = new System.Drawing.Point(637, 194);
            this.cmdServiceStop.Name = "cmdServiceStop";
            this.cmdServiceStop.Size = new System.Drawing.Size(102, 29);
            this.cmdServiceStop.TabIndex = 17;
            this.cmdServiceStop.Text = "S&top";
            this.cmdServiceStop.Click += new System.EventHandler(this.cmdServiceStop_Click);
            // 
            // cmdServiceStart
            // 
            this.cmdServiceStart.Location = new System.Drawing.Point(296, 194);
            this.cmdServiceStart.Name = "cmdServiceStart";
            this.cmdServiceStart.Size = new System.Drawing.Size(101, 29);
            this.cmdServiceStart.TabIndex = 16;
            this.cmdServiceStart.Text = "&Start";
            this.cmdServiceStart.Click += new System.EventHandler(this.cmdServiceStart_Click);
            // 
            // tbS2SDetails
            // 
            this.tbS2SDetails.Controls.Add(this.btnS2sClear);
            this.tbS2SDetails.Controls.Add(this.btnDelete);
            this.tbS2SDetails.Controls.Add(this.txtBrokerId);
            this.tbS2SDetails.Controls.Add(this.lblBrokerid);
            this.tbS2SDetails.Controls.Add(this.btnS2SSubmit);
            this.tbS2SDetails.Controls.Add(this.lblExchangePeriodicty);
            this.tbS2SDetails.Controls.Add(this.cmbexchangeperiodicity);
            this.tbS2SDetails.Controls.Add(this.lblAccountno);
            this.tbS2SDetails.Controls.Add(this.lblAccountid);
            this.tbS2SDetails.Controls.Add(this.txtAccountNo);
            this.tbS2SDetails.Controls.Add(this.txtAccountid);
            this.tbS2SDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbS2SDetails.Location = new System.Drawing.Point(4, 22);
            this.tbS2SDetails.Name = "tbS2SDetails";
            this.tbS2SDetails.Size = new System.Drawing.Size(1192, 440);
            this.tbS2SDetails.TabIndex = 7;
            this.tbS2SDetails.Text = "S2S Details";
            this.tbS2SDetails.UseVisualStyleBackColor = true;
            // 
            // btnS2sClear
            // 
            this.btnS2sClear.Location = new System.Drawing.Point(468, 299);
            this.btnS2sClear.Name = "btnS2sClear";
            this.btnS2sClear.Size = new System.Drawing.Size(100, 28);
            this.btnS2sClear.TabIndex = 7;
            this.btnS2sClear.Text = "Clear";
            this.btnS2sClear.Click += new System.EventHandler(this.btnS2sClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(617, 299);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 28);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtBrokerId
            // 
            this.txtBrokerId.Enabled = false;
            this.txtBrokerId.Location = new System.Drawing.Point(483, 128);
            this.txtBrokerId.MaxLength = 15;
            this.txtBrokerId.Name = "txtBrokerId";
            this.txtBrokerId.Size = new System.Drawing.Size(266, 24);
            this.txtBrokerId.TabIndex = 3;
            // 
            // lblBrokerid
            // 
            this.lblBrokerid.Location = new System.Drawing.Point(291, 136);
            this.lblBrokerid.Name = "lblBrokerid";
            this.lblBrokerid.Size = new System.Drawing.Size(133, 28);
            this.lblBrokerid.TabIndex = 7;
            this.lblBrokerid.Text = "Merchant Id";
            // 
            // btnS2SSubmit
            // 
            this.btnS2SSubmit.Location = new System.Drawing.Point(319, 299);
            this.btnS2SSubmit.Name = "btnS2SSubmit";
            this.btnS2SSubmit.Size = new System.Drawing.Size(100, 28);
            this.btnS2SSubmit.TabIndex = 6;
            this.btnS2SSubmit.Text = "Submit";
            this.btnS2SSubmit.Click += new System.EventHandler(this.btnS2SSubmit_Click);
            // 
            // lblExchangePeriodicty
            // 
            this.lblExchangePeriodicty.Location = new System.Drawing.Point(291, 84);
            this.lblExchangePeriodicty.Name = "lblExchangePeriodicty";
            this.lblExchangePeriodicty.Size = new System.Drawing.Size(170, 28);
            this.lblExchangePeriodicty.TabIndex = 5;
            this.lblExchangePeriodicty.Text = "Product";
            // 
            // cmbexchangeperiodicity
            // 
            this.cmbexchangeperiodicity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbexchangeperiodicity.Location = new System.Drawing.Point(483, 77);
            this.cmbexchangeperiodicity.Name = "cmbexchangeperiodicity";
            this.cmbexchangeperiodicity.Size = new System.Drawing.Size(266, 25);
            this.cmbexchangeperiodicity.TabIndex = 2;
            this.cmbexchangeperiodicity.SelectionChangeCommitted += new System.EventHandler(this.cmbexchangeperiodicity_SelectionChangeCommitted);
            // 
            // lblAccountno
            // 
            this.lblAccountno.Location = new System.Drawing.Point(291, 238);
            this.lblAccountno.Name = "lblAccountno";
            this.lblAccountno.Size = new System.Drawing.Size(133, 28);
            this.lblAccountno.TabIndex = 3;
            this.lblAccountno.Text = "Account No";
            // 
            // lblAccountid
            // 
            this.lblAccountid.Location = new System.Drawing.Point(291, 186);
            this.lblAccountid.Name = "lblAccountid";
            this.lblAccountid.Size = new System.Drawing.Size(133, 28);
            this.lblAccountid.TabIndex = 2;
            this.lblAccountid.Text = "Account Id";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new System.Drawing.Point(483, 231);
            this.txtAccountNo.MaxLength = 20;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(266, 24);
            this.txtAccountNo.TabIndex = 5;
            // 
            // txtAccountid
            // 
            this.txtAccountid.Location = new System.Drawing.Point(483, 180);
            this.txtAccountid.MaxLength = 20;
            this.txtAccountid.Name = "txtAccountid";
            this.txtAccountid.Size = new System.Drawing.Size(266, 24);
            this.txtAccountid.TabIndex = 4;
            // 
            // tbAgencyDetails
            // 
            this.tbAgencyDetails.Controls.Add(this.txtRequestHASHKey);
            this.tbAgencyDetails.Controls.Add(this.lblRequestHASHKey);
            this.tbAgencyDetails.Controls.Add(this.txtResponseHASHKey);
            this.tbAgencyDetails.Controls.Add(this.lblResponseHASHKey);
            this.tbAgencyDetails.Controls.Add(this.lvAggregatorBank);
            this.tbAgencyDetails.Controls.Add(this.lblBlockThirdParty);
            this.tbAgencyDetails.Controls.Add(this.gbBlockThirdParty);
            this.tbAgencyDetails.Controls.Add(this.cmbMemberId);
            this.tbAgencyDetails.Controls.Add(this.lblMemberId);
            this.tbAgencyDetails.Controls.Add(this.txtMemberLogin);
            this.tbAgencyDetails.Controls.Add(this.lblMemberLogin);
            this.tbAgencyDetails.Controls.Add(this.txtMemberPwd);
            this.tbAgencyDetails.Controls.Add(this.lblMemberPwd);
            this.tbAgencyDetails.Controls.Add(this.cmbExchange);
            this.tbAgencyDetails.Controls.Add(this.lblExchange);
            this.tbAgencyDetails.Controls.Add(this.cmbAgencyBank);
            this.tbAgencyDetails.Controls.Add(this.cmbAgencyUpdate);
            this.tbAgencyDetails.Controls.Add(this.lblStatus);
            this.tbAgencyDetails.Controls.Add(this.gbStatus);
            this.tbAgencyDetails.Controls.Add(this.txtAgencyName);
            this.tbAgencyDetails.Controls.Add(this.lblAgencyName);
            this.tbAgencyDetails.Controls.Add(this.txtAgencyId);
            this.tbAgencyDetails.Controls.Add(this.lblAgencyId);
            this.tbAgencyDetails.Controls.Add(this.lblBank);
            this.tbAgencyDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbAgencyDetails.Location = new System.Drawing.Point(4, 22);
            this.tbAgencyDetails.Name = "tbAgencyDetails";
            this.tbAgencyDetails.Size = new System.Drawing.Size(1192, 440);
            this.tbAgencyDetails.TabIndex = 2;
            this.tbAgencyDetails.Text = "Merchant Details";
            this.tbAgencyDetails.UseVisualStyleBackColor = true;
            // 
            // txtRequestHASHKey
            // 
            this.txtRequestHASHKey.Location = new System.Drawing.Point(313, 327);
            this.txtRequestHASHKey.MaxLength = 50;
            this.txtRequestHASHKey.Name = "txtRequestHASHKey";
            this.txtRequestHASHKey.Size = new System.Drawing.Size(382, 24);
            this.txtRequestHASHKey.TabIndex = 12;
            // 
            // lblRequestHASHKey
            // 
            this.lblRequestHASHKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblRequestHASHKey.Location = new System.Drawing.Point(80, 333);
            this.lblRequestHASHKey.Name = "lblRequestHASHKey";
            this.lblRequestHASHKey.Size = new System.Drawing.Size(227, 29);
            this.lblRequestHASHKey.TabIndex = 23;
            this.lblRequestHASHKey.Text = "Request HASH Key";
            // 
            // txtResponseHASHKey
            // 
            this.txtResponseHASHKey.Location = new System.Drawing.Point(313, 359);
            this.txtResponseHASHKey.MaxLength = 50;
            this.txtResponseHASHKey.Name = "txtResponseHASHKey";
            this.txtResponseHASHKey.Size = new System.Drawing.Size(382, 24);
            this.txtResponseHASHKey.TabIndex = 13;
            // 
            // lblResponseHASHKey
            // 
            this.lblResponseHASHKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblResponseHASHKey.Location = new System.Drawing.Point(80, 366);
            this.lblResponseHASHKey.Name = "lblResponseHASHKey";
            this.lblResponseHASHKey.Size = new System.Drawing.Size(227, 29);
            this.lblResponseHASHKey.TabIndex = 22;
            this.lblResponseHASHKey.Text = "Response HASH Key";
            // 
            // lvAggregatorBank
            // 
            this.lvAggregatorBank.CheckBoxes = true;
            this.lvAggregatorBank.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.lvAggregatorBank.FullRowSelect = true;
            this.lvAggregatorBank.Location = new System.Drawing.Point(747, 45);
            this.lvAggregatorBank.Name = "lvAggregatorBank";
            this.lvAggregatorBank.Size = new System.Drawing.Size(329, 333);
            this.lvAggregatorBank.TabIndex = 15;
            this.lvAggregatorBank.UseCompatibleStateImageBehavior = false;
            this.lvAggregatorBank.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Select Vendor Bank";
            this.columnHeader4.Width = 460;
            // 
            // lblBlockThirdParty
            // 
            this.lblBlockThirdParty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBlockThirdParty.Location = new System.Drawing.Point(80, 228);
            this.lblBlockThirdParty.Name = "lblBlockThirdParty";
            this.lblBlockThirdParty.Size = new System.Drawing.Size(160, 29);
            this.lblBlockThirdParty.TabIndex = 18;
            this.lblBlockThirdParty.Text = "Block Third Party";
            // 
            // gbBlockThirdParty
            // 
            this.gbBlockThirdParty.BackColor = System.Drawing.SystemColors.Control;
            this.gbBlockThirdParty.Controls.Add(this.rdbtnNo);
            this.gbBlockThirdParty.Controls.Add(this.rdbtnYes);
            this.gbBlockThirdParty.Location = new System.Drawing.Point(313, 214);
            this.gbBlockThirdParty.Name = "gbBlockThirdParty";
            this.gbBlockThirdParty.Size = new System.Drawing.Size(382, 37);
            this.gbBlockThirdParty.TabIndex = 8;
            this.gbBlockThirdParty.TabStop = false;
            // 
            // rdbtnNo
            // 
            this.rdbtnNo.Checked = true;
            this.rdbtnNo.Location = new System.Drawing.Point(149, 12);
            this.rdbtnNo.Name = "rdbtnNo";
            this.rdbtnNo.Size = new System.Drawing.Size(128, 21);
            this.rdbtnNo.TabIndex = 9;
            this.rdbtnNo.TabStop = true;
            this.rdbtnNo.Text = "No";
            // 
            // rdbtnYes
            // 
            this.rdbtnYes.Location = new System.Drawing.Point(57, 12);
            this.rdbtnYes.Name = "rdbtnYes";
            this.rdbtnYes.Size = new System.Drawing.Size(96, 20);
            this.rdbtnYes.TabIndex = 8;
            this.rdbtnYes.Text = "Yes";
            // 
            // cmbMemberId
            // 
            this.cmbMemberId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemberId.Location = new System.Drawing.Point(313, 15);
            this.cmbMemberId.Name = "cmbMemberId";
            this.cmbMemberId.Size = new System.Drawing.Size(382, 25);
            this.cmbMemberId.TabIndex = 1;
            this.cmbMemberId.SelectedIndexChanged += new System.EventHandler(this.cmbMemberId_SelectedIndexChanged);
            // 
            // lblMemberId
            // 
            this.lblMemberId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMemberId.Location = new System.Drawing.Point(80, 21);
            this.lblMemberId.Name = "lblMemberId";
            this.lblMemberId.Size = new System.Drawing.Size(160, 29);
            this.lblMemberId.TabIndex = 16;
            this.lblMemberId.Text = "Member Id";
            // 
            // txtMemberLogin
            // 
            this.txtMemberLogin.Location = new System.Drawing.Point(313, 259);
            this.txtMemberLogin.MaxLength = 50;
            this.txtMemberLogin.Name = "txtMemberLogin";
            this.txtMemberLogin.Size = new System.Drawing.Size(382, 24);
            this.txtMemberLogin.TabIndex = 10;
            // 
            // lblMemberLogin
            // 
            this.lblMemberLogin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMemberLogin.Location = new System.Drawing.Point(80, 265);
            this.lblMemberLogin.Name = "lblMemberLogin";
            this.lblMemberLogin.Size = new System.Drawing.Size(160, 29);
            this.lblMemberLogin.TabIndex = 14;
            this.lblMemberLogin.Text = "Member Login Id";
            // 
            // txtMemberPwd
            // 
            this.txtMemberPwd.Location = new System.Drawing.Point(313, 293);
            this.txtMemberPwd.MaxLength = 50;
            this.txtMemberPwd.Name = "txtMemberPwd";
            this.txtMemberPwd.PasswordChar = '*';
            this.txtMemberPwd.Size = new System.Drawing.Size(382, 24);
            this.txtMemberPwd.TabIndex = 11;
            // 
            // lblMemberPwd
            // 
            this.lblMemberPwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMemberPwd.Location = new System.Drawing.Point(80, 299);
            this.lblMemberPwd.Name = "lblMemberPwd";
            this.lblMemberPwd.Size = new System.Drawing.Size(160, 29);
            this.lblMemberPwd.TabIndex = 12;
            this.lblMemberPwd.Text = "Member Password";
            // 
            // cmbExchange
            // 
            this.cmbExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchange.Location = new System.Drawing.Point(313, 49);
            this.cmbExchange.Name = "cmbExchange";
            this.cmbExchange.Size = new System.Drawing.Size(382, 25);
            this.cmbExchange.TabIndex = 2;
            this.cmbExchange.SelectedIndexChanged += new System.EventHandler(this.cmbExchange_SelectedIndexChanged);
            // 
            // lblExchange
            // 
            this.lblExchange.Location = new System.Drawing.Point(80, 55);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(160, 29);
            this.lblExchange.TabIndex = 2;
            this.lblExchange.Text = "Product Name";
            // 
            // cmbAgencyBank
            // 
            this.cmbAgencyBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgencyBank.Items.AddRange(new object[] {
            "Select Bank"});
            this.cmbAgencyBank.Location = new System.Drawing.Point(313, 83);
            this.cmbAgencyBank.Name = "cmbAgencyBank";
            this.cmbAgencyBank.Size = new System.Drawing.Size(382, 25);
            this.cmbAgencyBank.TabIndex = 3;
            this.cmbAgencyBank.SelectedIndexChanged += new System.EventHandler(this.cmbBank_SelectedIndexChanged);
            // 
            // cmbAgencyUpdate
            // 
            this.cmbAgencyUpdate.Location = new System.Drawing.Point(403, 397);
            this.cmbAgencyUpdate.Name = "cmbAgencyUpdate";
            this.cmbAgencyUpdate.Size = new System.Drawing.Size(225, 29);
            this.cmbAgencyUpdate.TabIndex = 14;
            this.cmbAgencyUpdate.Text = "&Update";
            this.cmbAgencyUpdate.Click += new System.EventHandler(this.cmbAgencyUpdate_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(80, 189);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(160, 30);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.Text = "Status";
            // 
            // gbStatus
            // 
            this.gbStatus.BackColor = System.Drawing.SystemColors.Control;
            this.gbStatus.Controls.Add(this.optInactive);
            this.gbStatus.Controls.Add(this.optActive);
            this.gbStatus.Location = new System.Drawing.Point(315, 175);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(380, 38);
            this.gbStatus.TabIndex = 6;
            this.gbStatus.TabStop = false;
            // 
            // optInactive
            // 
            this.optInactive.Checked = true;
            this.optInactive.Location = new System.Drawing.Point(187, 12);
            this.optInactive.Name = "optInactive";
            this.optInactive.Size = new System.Drawing.Size(128, 21);
            this.optInactive.TabIndex = 7;
            this.optInactive.TabStop = true;
            this.optInactive.Text = "InActive";
            // 
            // optActive
            // 
            this.optActive.Location = new System.Drawing.Point(57, 12);
            this.optActive.Name = "optActive";
            this.optActive.Size = new System.Drawing.Size(96, 20);
            this.optActive.TabIndex = 6;
            this.optActive.Text = "Active";
            // 
            // txtAgencyName
            // 
            this.txtAgencyName.Location = new System.Drawing.Point(313, 148);
            this.txtAgencyName.MaxLength = 20;
            this.txtAgencyName.Name = "txtAgencyName";
            this.txtAgencyName.Size = new System.Drawing.Size(382, 24);
            this.txtAgencyName.TabIndex = 5;
            // 
            // lblAgencyName
            // 
            this.lblAgencyName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAgencyName.Location = new System.Drawing.Point(80, 154);
            this.lblAgencyName.Name = "lblAgencyName";
            this.lblAgencyName.Size = new System.Drawing.Size(160, 29);
            this.lblAgencyName.TabIndex = 8;
            this.lblAgencyName.Text = "Merchant Name";
            // 
            // txtAgencyId
            // 
            this.txtAgencyId.Location = new System.Drawing.Point(313, 115);
            this.txtAgencyId.MaxLength = 50;
            this.txtAgencyId.Name = "txtAgencyId";
            this.txtAgencyId.Size = new System.Drawing.Size(382, 24);
            this.txtAgencyId.TabIndex = 4;
            // 
            // lblAgencyId
            // 
            this.lblAgencyId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAgencyId.Location = new System.Drawing.Point(80, 121);
            this.lblAgencyId.Name = "lblAgencyId";
            this.lblAgencyId.Size = new System.Drawing.Size(160, 30);
            this.lblAgencyId.TabIndex = 6;
            this.lblAgencyId.Text = "Merchant Id";
            // 
            // lblBank
            // 
            this.lblBank.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBank.Location = new System.Drawing.Point(80, 89);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(160, 29);
            this.lblBank.TabIndex = 0;
            this.lblBank.Text = "Bank Name";
            // 
            // tbBank
            // 
            this.tbBank.Controls.Add(this.rdReconNo);
            this.tbBank.Controls.Add(this.rdRecon);
            this.tbBank.Controls.Add(this.rdReconYes);
            this.tbBank.Controls.Add(this.txtReconURL);
            this.tbBank.Controls.Add(this.lblReconURL);
            this.tbBank.Controls.Add(this.grpStatus3Party);
            this.tbBank.Controls.Add(this.grpAuthDetails);
            this.tbBank.Controls.Add(this.txtBankReturnURL);
            this.tbBank.Controls.Add(this.lblBankReturnURL);
            this.tbBank.Controls.Add(this.cmdBankDelete);
            this.tbBank.Controls.Add(this.cmdBankUpdate);
            this.tbBank.Controls.Add(this.txtBankBankName);
            this.tbBank.Controls.Add(this.lblBankBankName);
            this.tbBank.Controls.Add(this.txtBankBankURL);
            this.tbBank.Controls.Add(this.lblBankBankURL);
            this.tbBank.Controls.Add(this.cmbBankBankName);
            this.tbBank.Controls.Add(this.lblBankSelectBank);
            this.tbBank.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbBank.Location = new System.Drawing.Point(4, 22);
            this.tbBank.Name = "tbBank";
            this.tbBank.Size = new System.Drawing.Size(1192, 440);
            this.tbBank.TabIndex = 4;
            this.tbBank.Text = "Bank Details";
            this.tbBank.UseVisualStyleBackColor = true;
            // 
            // rdReconNo
            // 
            this.rdReconNo.AutoSize = true;
            this.rdReconNo.Checked = true;
            this.rdReconNo.Location = new System.Drawing.Point(415, 174);
            this.rdReconNo.Name = "rdReconNo";
            this.rdReconNo.Size = new System.Drawing.Size(49, 21);
            this.rdReconNo.TabIndex = 5;
            this.rdReconNo.TabStop = true;
            this.rdReconNo.Text = "No";
            this.rdReconNo.UseVisualStyleBackColor = true;
            this.rdReconNo.CheckedChanged += new System.EventHandler(this.rdReconNo_CheckedChanged);
            // 
            // rdRecon
            // 
            this.rdRecon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdRecon.Location = new System.Drawing.Point(93, 174);
            this.rdRecon.Name = "rdRecon";
            this.rdRecon.Size = new System.Drawing.Size(182, 29);
            this.rdRecon.TabIndex = 19;
            this.rdRecon.Text = "Reconciliation";
            // 
            // rdReconYes
            // 
            this.rdReconYes.AutoSize = true;
            this.rdReconYes.Location = new System.Drawing.Point(329, 174);
            this.rdReconYes.Name = "rdReconYes";
            this.rdReconYes.Size = new System.Drawing.Size(53, 21);
            this.rdReconYes.TabIndex = 4;
            this.rdReconYes.TabStop = true;
            this.rdReconYes.Text = "Yes";
            this.rdReconYes.UseVisualStyleBackColor = true;
            this.rdReconYes.CheckedChanged += new System.EventHandler(this.rdReconYes_CheckedChanged);
            // 
            // txtReconURL
            // 
            this.txtReconURL.Location = new System.Drawing.Point(328, 208);
            this.txtReconURL.MaxLength = 150;
            this.txtReconURL.Name = "txtReconURL";
            this.txtReconURL.Size = new System.Drawing.Size(533, 24);
            this.txtReconURL.TabIndex = 6;
            // 
            // lblReconURL
            // 
            this.lblReconURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblReconURL.Location = new System.Drawing.Point(93, 214);
            this.lblReconURL.Name = "lblReconURL";
            this.lblReconURL.Size = new System.Drawing.Size(182, 29);
            this.lblReconURL.TabIndex = 17;
            this.lblReconURL.Text = "Reconciliation  URL";
            // 
            // grpStatus3Party
            // 
            this.grpStatus3Party.Controls.Add(this.lblStatusbank);
            this.grpStatus3Party.Controls.Add(this.gbBankStatus);
            this.grpStatus3Party.Controls.Add(this.groupBox1);
            this.grpStatus3Party.Controls.Add(this.label1);
            this.grpStatus3Party.Location = new System.Drawing.Point(4, 323);
            this.grpStatus3Party.Name = "grpStatus3Party";
            this.grpStatus3Party.Size = new System.Drawing.Size(84, 92);
            this.grpStatus3Party.TabIndex = 13;
            this.grpStatus3Party.TabStop = false;
            this.grpStatus3Party.Text = "Status&3Party";
            this.grpStatus3Party.Visible = false;
            // 
            // lblStatusbank
            // 
            this.lblStatusbank.Location = new System.Drawing.Point(8, 43);
            this.lblStatusbank.Name = "lblStatusbank";
            this.lblStatusbank.Size = new System.Drawing.Size(133, 27);
            this.lblStatusbank.TabIndex = 14;
            this.lblStatusbank.Text = "Status";
            // 
            // gbBankStatus
            // 
            this.gbBankStatus.Controls.Add(this.optBankInActive);
            this.gbBankStatus.Controls.Add(this.optBankActive);
            this.gbBankStatus.Location = new System.Drawing.Point(235, 24);
            this.gbBankStatus.Name = "gbBankStatus";
            this.gbBankStatus.Size = new System.Drawing.Size(320, 49);
            this.gbBankStatus.TabIndex = 4;
            this.gbBankStatus.TabStop = false;
            // 
            // optBankInActive
            // 
            this.optBankInActive.Location = new System.Drawing.Point(169, 19);
            this.optBankInActive.Name = "optBankInActive";
            this.optBankInActive.Size = new System.Drawing.Size(128, 21);
            this.optBankInActive.TabIndex = 6;
            this.optBankInActive.TabStop = true;
            this.optBankInActive.Text = "InActive";
            // 
            // optBankActive
            // 
            this.optBankActive.Location = new System.Drawing.Point(31, 19);
            this.optBankActive.Name = "optBankActive";
            this.optBankActive.Size = new System.Drawing.Size(96, 20);
            this.optBankActive.TabIndex = 5;
            this.optBankActive.TabStop = true;
            this.optBankActive.Text = "Active";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optBlockNo);
            this.groupBox1.Controls.Add(this.optBlockYes);
            this.groupBox1.Location = new System.Drawing.Point(235, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 49);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // optBlockNo
            // 
            this.optBlockNo.Location = new System.Drawing.Point(167, 19);
            this.optBlockNo.Name = "optBlockNo";
            this.optBlockNo.Size = new System.Drawing.Size(128, 21);
            this.optBlockNo.TabIndex = 9;
            this.optBlockNo.TabStop = true;
            this.optBlockNo.Text = "NO";
            // 
            // optBlockYes
            // 
            this.optBlockYes.Location = new System.Drawing.Point(28, 19);
            this.optBlockYes.Name = "optBlockYes";
            this.optBlockYes.Size = new System.Drawing.Size(96, 20);
            this.optBlockYes.TabIndex = 8;
            this.optBlockYes.TabStop = true;
            this.optBlockYes.Text = "YES";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 28);
            this.label1.TabIndex = 11;
            this.label1.Text = "Block Third Party Transfer";
            // 
            // grpAuthDetails
            // 
            this.grpAuthDetails.Controls.Add(this.txtAuthPassword);
            this.grpAuthDetails.Controls.Add(this.txtAuthUserName);
            this.grpAuthDetails.Controls.Add(this.lblAuthPwd);
            this.grpAuthDetails.Controls.Add(this.lblAuthUName);
            this.grpAuthDetails.Location = new System.Drawing.Point(97, 247);
            this.grpAuthDetails.Name = "grpAuthDetails";
            this.grpAuthDetails.Size = new System.Drawing.Size(766, 76);
            this.grpAuthDetails.TabIndex = 7;
            this.grpAuthDetails.TabStop = false;
            this.grpAuthDetails.Text = "WebService Credentials";
            // 
            // txtAuthPassword
            // 
            this.txtAuthPassword.Location = new System.Drawing.Point(551, 29);
            this.txtAuthPassword.MaxLength = 25;
            this.txtAuthPassword.Name = "txtAuthPassword";
            this.txtAuthPassword.PasswordChar = '*';
            this.txtAuthPassword.Size = new System.Drawing.Size(201, 24);
            this.txtAuthPassword.TabIndex = 9;
            // 
            // txtAuthUserName
            // 
            this.txtAuthUserName.Location = new System.Drawing.Point(235, 29);
            this.txtAuthUserName.MaxLength = 25;
            this.txtAuthUserName.Name = "txtAuthUserName";
            this.txtAuthUserName.Size = new System.Drawing.Size(201, 24);
            this.txtAuthUserName.TabIndex = 8;
            // 
            // lblAuthPwd
            // 
            this.lblAuthPwd.AutoSize = true;
            this.lblAuthPwd.Location = new System.Drawing.Point(464, 33);
            this.lblAuthPwd.Name = "lblAuthPwd";
            this.lblAuthPwd.Size = new System.Drawing.Size(75, 17);
            this.lblAuthPwd.TabIndex = 1;
            this.lblAuthPwd.Text = "Password";
            // 
            // lblAuthUName
            // 
            this.lblAuthUName.AutoSize = true;
            this.lblAuthUName.Location = new System.Drawing.Point(144, 33);
            this.lblAuthUName.Name = "lblAuthUName";
            this.lblAuthUName.Size = new System.Drawing.Size(79, 17);
            this.lblAuthUName.TabIndex = 0;
            this.lblAuthUName.Text = "UserName";
            // 
            // txtBankReturnURL
            // 
            this.txtBankReturnURL.Location = new System.Drawing.Point(329, 136);
            this.txtBankReturnURL.MaxLength = 150;
            this.txtBankReturnURL.Name = "txtBankReturnURL";
            this.txtBankReturnURL.Size = new System.Drawing.Size(534, 24);
            this.txtBankReturnURL.TabIndex = 3;
            // 
            // lblBankReturnURL
            // 
            this.lblBankReturnURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBankReturnURL.Location = new System.Drawing.Point(95, 142);
            this.lblBankReturnURL.Name = "lblBankReturnURL";
            this.lblBankReturnURL.Size = new System.Drawing.Size(181, 29);
            this.lblBankReturnURL.TabIndex = 9;
            this.lblBankReturnURL.Text = "Return  URL";
            // 
            // cmdBankDelete
            // 
            this.cmdBankDelete.Location = new System.Drawing.Point(567, 366);
            this.cmdBankDelete.Name = "cmdBankDelete";
            this.cmdBankDelete.Size = new System.Drawing.Size(101, 29);
            this.cmdBankDelete.TabIndex = 11;
            this.cmdBankDelete.Text = "&Delete";
            this.cmdBankDelete.Click += new System.EventHandler(this.cmdBankDelete_Click);
            // 
            // cmdBankUpdate
            // 
            this.cmdBankUpdate.Location = new System.Drawing.Point(365, 366);
            this.cmdBankUpdate.Name = "cmdBankUpdate";
            this.cmdBankUpdate.Size = new System.Drawing.Size(102, 29);
            this.cmdBankUpdate.TabIndex = 10;
            this.cmdBankUpdate.Text = "&Update";
            this.cmdBankUpdate.Click += new System.EventHandler(this.cmdBankUpdate_Click);
            // 
            // txtBankBankName
            // 
            this.txtBankBankName.Location = new System.Drawing.Point(329, 55);
            this.txtBankBankName.MaxLength = 50;
            this.txtBankBankName.Name = "txtBankBankName";
            this.txtBankBankName.Size = new System.Drawing.Size(407, 24);
            this.txtBankBankName.TabIndex = 1;
            // 
            // lblBankBankName
            // 
            this.lblBankBankName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBankBankName.Location = new System.Drawing.Point(95, 64);
            this.lblBankBankName.Name = "lblBankBankName";
            this.lblBankBankName.Size = new System.Drawing.Size(181, 30);
            this.lblBankBankName.TabIndex = 7;
            this.lblBankBankName.Text = "Bank Display Name";
            // 
            // txtBankBankURL
            // 
            this.txtBankBankURL.Location = new System.Drawing.Point(329, 95);
            this.txtBankBankURL.MaxLength = 150;
            this.txtBankBankURL.Name = "txtBankBankURL";
            this.txtBankBankURL.Size = new System.Drawing.Size(534, 24);
            this.txtBankBankURL.TabIndex = 2;
            // 
            // lblBankBankURL
            // 
            this.lblBankBankURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBankBankURL.Location = new System.Drawing.Point(95, 102);
            this.lblBankBankURL.Name = "lblBankBankURL";
            this.lblBankBankURL.Size = new System.Drawing.Size(181, 29);
            this.lblBankBankURL.TabIndex = 3;
            this.lblBankBankURL.Text = "Bank URL";
            // 
            // cmbBankBankName
            // 
            this.cmbBankBankName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBankBankName.Location = new System.Drawing.Point(329, 16);
            this.cmbBankBankName.MaxLength = 50;
            this.cmbBankBankName.Name = "cmbBankBankName";
            this.cmbBankBankName.Size = new System.Drawing.Size(407, 25);
            this.cmbBankBankName.TabIndex = 0;
            this.cmbBankBankName.SelectedIndexChanged += new System.EventHandler(this.cmbBankBankName_SelectedIndexChanged);
            // 
            // lblBankSelectBank
            // 
            this.lblBankSelectBank.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBankSelectBank.Location = new System.Drawing.Point(95, 22);
            this.lblBankSelectBank.Name = "lblBankSelectBank";
            this.lblBankSelectBank.Size = new System.Drawing.Size(181, 29);
            this.lblBankSelectBank.TabIndex = 1;
            this.lblBankSelectBank.Text = "Bank Name";
            // 
            // tbExchangeDetails
            // 
            this.tbExchangeDetails.Controls.Add(this.label2);
            this.tbExchangeDetails.Controls.Add(this.rdbtnMappedBanks);
            this.tbExchangeDetails.Controls.Add(this.rdbtnAllBanks);
            this.tbExchangeDetails.Controls.Add(this.lblBankMapping);
            this.tbExchangeDetails.Controls.Add(this.txtDisplayName);
            this.tbExchangeDetails.Controls.Add(this.lblDisplayName);
            this.tbExchangeDetails.Controls.Add(this.lblManagerVersion2);
            this.tbExchangeDetails.Controls.Add(this.cmbManagerVersion2);
            this.tbExchangeDetails.Controls.Add(this.btnRemovePGPeriodicityAll);
            this.tbExchangeDetails.Controls.Add(this.btnAddPGPeriodicityAll);
            this.tbExchangeDetails.Controls.Add(this.btnSavePPMapping);
            this.tbExchangeDetails.Controls.Add(this.lvPGMappedPeriodicity);
            this.tbExchangeDetails.Controls.Add(this.btnRemovePGPeriodicity);
            this.tbExchangeDetails.Controls.Add(this.btnAddPGPeriodicity);
            this.tbExchangeDetails.Controls.Add(this.lvPGPeriodicity);
            this.tbExchangeDetails.Controls.Add(this.lblExchangeDetails);
            this.tbExchangeDetails.Controls.Add(this.cmbExchangeSelection);
            this.tbExchangeDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbExchangeDetails.Location = new System.Drawing.Point(4, 22);
            this.tbExchangeDetails.Name = "tbExchangeDetails";
            this.tbExchangeDetails.Size = new System.Drawing.Size(1192, 440);
            this.tbExchangeDetails.TabIndex = 8;
            this.tbExchangeDetails.Text = "Product";
            this.tbExchangeDetails.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(37, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(679, 18);
            this.label2.TabIndex = 18;
            this.label2.Text = "Kindly map only expiry periodicities with products getting used for Withdrawal/All" +
    "ocation";
            // 
            // rdbtnMappedBanks
            // 
            this.rdbtnMappedBanks.AutoSize = true;
            this.rdbtnMappedBanks.Checked = true;
            this.rdbtnMappedBanks.Location = new System.Drawing.Point(272, 112);
            this.rdbtnMappedBanks.Name = "rdbtnMappedBanks";
            this.rdbtnMappedBanks.Size = new System.Drawing.Size(130, 21);
            this.rdbtnMappedBanks.TabIndex = 5;
            this.rdbtnMappedBanks.TabStop = true;
            this.rdbtnMappedBanks.Text = "Mapped Banks";
            this.rdbtnMappedBanks.UseVisualStyleBackColor = true;
            this.rdbtnMappedBanks.CheckedChanged += new System.EventHandler(this.rdbtnMappedBanks_CheckedChanged);
            // 
            // rdbtnAllBanks
            // 
            this.rdbtnAllBanks.AutoSize = true;
            this.rdbtnAllBanks.Location = new System.Drawing.Point(185, 114);
            this.rdbtnAllBanks.Name = "rdbtnAllBanks";
            this.rdbtnAllBanks.Size = new System.Drawing.Size(45, 21);
            this.rdbtnAllBanks.TabIndex = 4;
            this.rdbtnAllBanks.Text = "All";
            this.rdbtnAllBanks.UseVisualStyleBackColor = true;
            this.rdbtnAllBanks.CheckedChanged += new System.EventHandler(this.rdbtnAllBanks_CheckedChanged);
            // 
            // lblBankMapping
            // 
            this.lblBankMapping.Location = new System.Drawing.Point(37, 114);
            this.lblBankMapping.Name = "lblBankMapping";
            this.lblBankMapping.Size = new System.Drawing.Size(146, 28);
            this.lblBankMapping.TabIndex = 17;
            this.lblBankMapping.Text = "Bank Display:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(685, 70);
            this.txtDisplayName.MaxLength = 30;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(268, 24);
            this.txtDisplayName.TabIndex = 3;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(561, 77);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(105, 17);
            this.lblDisplayName.TabIndex = 15;
            this.lblDisplayName.Text = "Display Name:";
            // 
            // lblManagerVersion2
            // 
            this.lblManagerVersion2.Location = new System.Drawing.Point(37, 39);
            this.lblManagerVersion2.Name = "lblManagerVersion2";
            this.lblManagerVersion2.Size = new System.Drawing.Size(146, 28);
            this.lblManagerVersion2.TabIndex = 14;
            this.lblManagerVersion2.Text = "Manager Version:";
            // 
            // cmbManagerVersion2
            // 
            this.cmbManagerVersion2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerVersion2.Location = new System.Drawing.Point(185, 33);
            this.cmbManagerVersion2.Name = "cmbManagerVersion2";
            this.cmbManagerVersion2.Size = new System.Drawing.Size(299, 25);
            this.cmbManagerVersion2.TabIndex = 1;
            this.cmbManagerVersion2.SelectedIndexChanged += new System.EventHandler(this.cmbManagerVersion2_SelectedIndexChanged);
            // 
            // btnRemovePGPeriodicityAll
            // 
            this.btnRemovePGPeriodicityAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemovePGPeriodicityAll.Location = new System.Drawing.Point(485, 335);
            this.btnRemovePGPeriodicityAll.Name = "btnRemovePGPeriodicityAll";
            this.btnRemovePGPeriodicityAll.Size = new System.Drawing.Size(64, 29);
            this.btnRemovePGPeriodicityAll.TabIndex = 10;
            this.btnRemovePGPeriodicityAll.Text = "<<";
            this.btnRemovePGPeriodicityAll.Click += new System.EventHandler(this.btnRemovePGPeriodicityAll_Click);
            // 
            // btnAddPGPeriodicityAll
            // 
            this.btnAddPGPeriodicityAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddPGPeriodicityAll.Location = new System.Drawing.Point(485, 299);
            this.btnAddPGPeriodicityAll.Name = "btnAddPGPeriodicityAll";
            this.btnAddPGPeriodicityAll.Size = new System.Drawing.Size(64, 29);
            this.btnAddPGPeriodicityAll.TabIndex = 9;
            this.btnAddPGPeriodicityAll.Text = ">>";
            this.btnAddPGPeriodicityAll.Click += new System.EventHandler(this.btnAddPGPeriodicityAll_Click);
            // 
            // btnSavePPMapping
            // 
            this.btnSavePPMapping.Location = new System.Drawing.Point(468, 393);
            this.btnSavePPMapping.Name = "btnSavePPMapping";
            this.btnSavePPMapping.Size = new System.Drawing.Size(100, 28);
            this.btnSavePPMapping.TabIndex = 12;
            this.btnSavePPMapping.Text = "Save";
            this.btnSavePPMapping.UseVisualStyleBackColor = true;
            this.btnSavePPMapping.Click += new System.EventHandler(this.btnSavePPMapping_Click);
            // 
            // lvPGMappedPeriodicity
            // 
            this.lvPGMappedPeriodicity.CheckBoxes = true;
            this.lvPGMappedPeriodicity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPGMappedPeriodicity});
            this.lvPGMappedPeriodicity.FullRowSelect = true;
            this.lvPGMappedPeriodicity.Location = new System.Drawing.Point(565, 146);
            this.lvPGMappedPeriodicity.Name = "lvPGMappedPeriodicity";
            this.lvPGMappedPeriodicity.Size = new System.Drawing.Size(432, 239);
            this.lvPGMappedPeriodicity.TabIndex = 11;
            this.lvPGMappedPeriodicity.UseCompatibleStateImageBehavior = false;
            this.lvPGMappedPeriodicity.View = System.Windows.Forms.View.Details;
            // 
            // chPGMappedPeriodicity
            // 
            this.chPGMappedPeriodicity.Text = "PG Mapped Peroidicities";
            this.chPGMappedPeriodicity.Width = 460;
            // 
            // btnRemovePGPeriodicity
            // 
            this.btnRemovePGPeriodicity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemovePGPeriodicity.Location = new System.Drawing.Point(485, 222);
            this.btnRemovePGPeriodicity.Name = "btnRemovePGPeriodicity";
            this.btnRemovePGPeriodicity.Size = new System.Drawing.Size(64, 29);
            this.btnRemovePGPeriodicity.TabIndex = 8;
            this.btnRemovePGPeriodicity.Text = "<";
            this.btnRemovePGPeriodicity.Click += new System.EventHandler(this.btnRemovePGPeriodicity_Click);
            // 
            // btnAddPGPeriodicity
            // 
            this.btnAddPGPeriodicity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddPGPeriodicity.Location = new System.Drawing.Point(485, 186);
            this.btnAddPGPeriodicity.Name = "btnAddPGPeriodicity";
            this.btnAddPGPeriodicity.Size = new System.Drawing.Size(64, 29);
            this.btnAddPGPeriodicity.TabIndex = 7;
            this.btnAddPGPeriodicity.Text = ">";
            this.btnAddPGPeriodicity.Click += new System.EventHandler(this.btnAddPGPeriodicity_Click);
            // 
            // lvPGPeriodicity
            // 
            this.lvPGPeriodicity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPGPeroidicity});
            this.lvPGPeriodicity.FullRowSelect = true;
            this.lvPGPeriodicity.Location = new System.Drawing.Point(39, 146);
            this.lvPGPeriodicity.Name = "lvPGPeriodicity";
            this.lvPGPeriodicity.Size = new System.Drawing.Size(432, 239);
            this.lvPGPeriodicity.TabIndex = 6;
            this.lvPGPeriodicity.UseCompatibleStateImageBehavior = false;
            this.lvPGPeriodicity.View = System.Windows.Forms.View.Details;
            // 
            // chPGPeroidicity
            // 
            this.chPGPeroidicity.Text = "PG Peroidicities";
            this.chPGPeroidicity.Width = 440;
            // 
            // lblExchangeDetails
            // 
            this.lblExchangeDetails.Location = new System.Drawing.Point(37, 77);
            this.lblExchangeDetails.Name = "lblExchangeDetails";
            this.lblExchangeDetails.Size = new System.Drawing.Size(110, 27);
            this.lblExchangeDetails.TabIndex = 5;
            this.lblExchangeDetails.Text = "Product:";
            // 
            // cmbExchangeSelection
            // 
            this.cmbExchangeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchangeSelection.Location = new System.Drawing.Point(185, 70);
            this.cmbExchangeSelection.Name = "cmbExchangeSelection";
            this.cmbExchangeSelection.Size = new System.Drawing.Size(299, 25);
            this.cmbExchangeSelection.TabIndex = 2;
            this.cmbExchangeSelection.SelectedIndexChanged += new System.EventHandler(this.cmbExchangeSelection_SelectedIndexChanged);
            // 
            // tbPeriodicity
            // 
            this.tbPeriodicity.Controls.Add(this.lblManagerVersion1);
            this.tbPeriodicity.Controls.Add(this.cmbManagerVersion1);
            this.tbPeriodicity.Controls.Add(this.cmdPeriodicityOk);
            this.tbPeriodicity.Controls.Add(this.lvSelectedPeriodicity);
            this.tbPeriodicity.Controls.Add(this.lbPeriodicity);
            this.tbPeriodicity.Controls.Add(this.cmdDeSelectAll);
            this.tbPeriodicity.Controls.Add(this.cmdDeSelect);
            this.tbPeriodicity.Controls.Add(this.cmdSelectAll);
            this.tbPeriodicity.Controls.Add(this.cmdSelect);
            this.tbPeriodicity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbPeriodicity.Location = new System.Drawing.Point(4, 26);
            this.tbPeriodicity.Name = "tbPeriodicity";
            this.tbPeriodicity.Size = new System.Drawing.Size(1192, 436);
            this.tbPeriodicity.TabIndex = 0;
            this.tbPeriodicity.Text = "Periodicity";
            this.tbPeriodicity.UseVisualStyleBackColor = true;
            // 
            // lblManagerVersion1
            // 
            this.lblManagerVersion1.Location = new System.Drawing.Point(12, 24);
            this.lblManagerVersion1.Name = "lblManagerVersion1";
            this.lblManagerVersion1.Size = new System.Drawing.Size(145, 28);
            this.lblManagerVersion1.TabIndex = 10;
            this.lblManagerVersion1.Text = "Manager Version:";
            // 
            // cmbManagerVersion1
            // 
            this.cmbManagerVersion1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerVersion1.Location = new System.Drawing.Point(160, 18);
            this.cmbManagerVersion1.Name = "cmbManagerVersion1";
            this.cmbManagerVersion1.Size = new System.Drawing.Size(255, 25);
            this.cmbManagerVersion1.TabIndex = 1;
            this.cmbManagerVersion1.SelectedIndexChanged += new System.EventHandler(this.cmbManagerVersion1_SelectedIndexChanged);
            // 
            // cmdPeriodicityOk
            // 
            this.cmdPeriodicityOk.Location = new System.Drawing.Point(467, 380);
            this.cmdPeriodicityOk.Name = "cmdPeriodicityOk";
            this.cmdPeriodicityOk.Size = new System.Drawing.Size(101, 29);
            this.cmdPeriodicityOk.TabIndex = 8;
            this.cmdPeriodicityOk.Text = "&OK";
            this.cmdPeriodicityOk.Click += new System.EventHandler(this.cmdPeriodicityOk_Click);
            // 
            // lvSelectedPeriodicity
            // 
            this.lvSelectedPeriodicity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRperiodicity});
            this.lvSelectedPeriodicity.FullRowSelect = true;
            this.lvSelectedPeriodicity.LabelEdit = true;
            this.lvSelectedPeriodicity.Location = new System.Drawing.Point(564, 56);
            this.lvSelectedPeriodicity.Name = "lvSelectedPeriodicity";
            this.lvSelectedPeriodicity.Size = new System.Drawing.Size(457, 301);
            this.lvSelectedPeriodicity.TabIndex = 7;
            this.lvSelectedPeriodicity.Tag = "nPGPeriodicityId";
            this.lvSelectedPeriodicity.UseCompatibleStateImageBehavior = false;
            this.lvSelectedPeriodicity.View = System.Windows.Forms.View.Details;
            // 
            // chRperiodicity
            // 
            this.chRperiodicity.Tag = "";
            this.chRperiodicity.Text = "PG Periodicity Name";
            this.chRperiodicity.Width = 440;
            // 
            // lbPeriodicity
            // 
            this.lbPeriodicity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chlperiodicity});
            this.lbPeriodicity.FullRowSelect = true;
            this.lbPeriodicity.Location = new System.Drawing.Point(13, 56);
            this.lbPeriodicity.Name = "lbPeriodicity";
            this.lbPeriodicity.Size = new System.Drawing.Size(458, 301);
            this.lbPeriodicity.TabIndex = 2;
            this.lbPeriodicity.UseCompatibleStateImageBehavior = false;
            this.lbPeriodicity.View = System.Windows.Forms.View.Details;
            this.lbPeriodicity.DoubleClick += new System.EventHandler(this.lbPeriodicity_DoubleClick);
            // 
            // chlperiodicity
            // 
            this.chlperiodicity.Text = "Periodicity";
            this.chlperiodicity.Width = 440;
            // 
            // cmdDeSelectAll
            // 
            this.cmdDeSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDeSelectAll.Location = new System.Drawing.Point(485, 277);
            this.cmdDeSelectAll.Name = "cmdDeSelectAll";
            this.cmdDeSelectAll.Size = new System.Drawing.Size(64, 29);
            this.cmdDeSelectAll.TabIndex = 6;
            this.cmdDeSelectAll.Text = "<<";
            this.cmdDeSelectAll.Click += new System.EventHandler(this.cmdDeSelectAll_Click);
            // 
            // cmdDeSelect
            // 
            this.cmdDeSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDeSelect.Location = new System.Drawing.Point(485, 155);
            this.cmdDeSelect.Name = "cmdDeSelect";
            this.cmdDeSelect.Size = new System.Drawing.Size(64, 30);
            this.cmdDeSelect.TabIndex = 4;
            this.cmdDeSelect.Text = "<";
            this.cmdDeSelect.Click += new System.EventHandler(this.cmdDeSelect_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSelectAll.Location = new System.Drawing.Point(485, 237);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(64, 29);
            this.cmdSelectAll.TabIndex = 5;
            this.cmdSelectAll.Text = ">>";
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // cmdSelect
            // 
            this.cmdSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSelect.Location = new System.Drawing.Point(485, 114);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(64, 29);
            this.cmdSelect.TabIndex = 3;
            this.cmdSelect.Text = ">";
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // tbcPGAdmin
            // 
            this.tbcPGAdmin.Controls.Add(this.tbPeriodicity);
            this.tbcPGAdmin.Controls.Add(this.tbProductMaster);
            this.tbcPGAdmin.Controls.Add(this.tbExchangeDetails);
            this.tbcPGAdmin.Controls.Add(this.tbBank);
            this.tbcPGAdmin.Controls.Add(this.tbMappedBanks);
            this.tbcPGAdmin.Controls.Add(this.tbBankStatus);
            this.tbcPGAdmin.Controls.Add(this.tbMemberDetails);
            this.tbcPGAdmin.Controls.Add(this.tbAgencyDetails);
            this.tbcPGAdmin.Controls.Add(this.tbS2SDetails);
            this.tbcPGAdmin.Controls.Add(this.tbService);
            this.tbcPGAdmin.Location = new System.Drawing.Point(16, 39);
            this.tbcPGAdmin.Name = "tbcPGAdmin";
            this.tbcPGAdmin.SelectedIndex = 0;
            this.tbcPGAdmin.Size = new System.Drawing.Size(1200, 466);
            this.tbcPGAdmin.TabIndex = 0;
            this.tbcPGAdmin.SelectedIndexChanged += new System.EventHandler(this.tbcPGAdmin_SelectedIndexChanged);
            // 
            // tbProductMaster
            // 
            this.tbProductMaster.Controls.Add(this.groupBox3);
            this.tbProductMaster.Controls.Add(this.groupBox2);
            this.tbProductMaster.Location = new System.Drawing.Point(4, 22);
            this.tbProductMaster.Name = "tbProductMaster";
            this.tbProductMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tbProductMaster.Size = new System.Drawing.Size(1192, 440);
            this.tbProductMaster.TabIndex = 12;
            this.tbProductMaster.Text = "Product Master";
            this.tbProductMaster.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnUp);
            this.groupBox3.Controls.Add(this.btnDown);
            this.groupBox3.Controls.Add(this.cmdResetProductMaster);
            this.groupBox3.Controls.Add(this.lstManagerVersion);
            this.groupBox3.Controls.Add(this.lvOdinPeriodicities);
            this.groupBox3.Controls.Add(this.lvMappedOdinPeriodicities);
            this.groupBox3.Controls.Add(this.cmdDelete);
            this.groupBox3.Controls.Add(this.cmdMapPeriodicity);
            this.groupBox3.Controls.Add(this.btnDeSelectAllOdinPeriodicities);
            this.groupBox3.Controls.Add(this.btnSelectOdinPeriodicities);
            this.groupBox3.Controls.Add(this.btnSelectAllOdinPeriodicities);
            this.groupBox3.Controls.Add(this.btnDeSelectOdinPeriodicities);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.groupBox3.Location = new System.Drawing.Point(12, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1015, 349);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Map Market Segments";
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUp.Location = new System.Drawing.Point(933, 124);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(64, 29);
            this.btnUp.TabIndex = 12;
            this.btnUp.Text = "Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDown.Location = new System.Drawing.Point(933, 169);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(64, 29);
            this.btnDown.TabIndex = 13;
            this.btnDown.Text = "Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // cmdResetProductMaster
            // 
            this.cmdResetProductMaster.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdResetProductMaster.Location = new System.Drawing.Point(928, 310);
            this.cmdResetProductMaster.Name = "cmdResetProductMaster";
            this.cmdResetProductMaster.Size = new System.Drawing.Size(79, 29);
            this.cmdResetProductMaster.TabIndex = 11;
            this.cmdResetProductMaster.Text = "&Reset";
            this.cmdResetProductMaster.Click += new System.EventHandler(this.cmdResetProductMaster_Click);
            // 
            // lstManagerVersion
            // 
            this.lstManagerVersion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lstManagerVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lstManagerVersion.FullRowSelect = true;
            this.lstManagerVersion.Location = new System.Drawing.Point(12, 18);
            this.lstManagerVersion.Name = "lstManagerVersion";
            this.lstManagerVersion.Size = new System.Drawing.Size(197, 284);
            this.lstManagerVersion.TabIndex = 2;
            this.lstManagerVersion.UseCompatibleStateImageBehavior = false;
            this.lstManagerVersion.View = System.Windows.Forms.View.Details;
            this.lstManagerVersion.SelectedIndexChanged += new System.EventHandler(this.lstManagerVersion_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Manager Version";
            this.columnHeader3.Width = 440;
            // 
            // lvOdinPeriodicities
            // 
            this.lvOdinPeriodicities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvOdinPeriodicities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lvOdinPeriodicities.FullRowSelect = true;
            this.lvOdinPeriodicities.Location = new System.Drawing.Point(217, 18);
            this.lvOdinPeriodicities.Name = "lvOdinPeriodicities";
            this.lvOdinPeriodicities.Size = new System.Drawing.Size(272, 284);
            this.lvOdinPeriodicities.TabIndex = 3;
            this.lvOdinPeriodicities.UseCompatibleStateImageBehavior = false;
            this.lvOdinPeriodicities.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "PG Market Segments";
            this.columnHeader2.Width = 440;
            // 
            // lvMappedOdinPeriodicities
            // 
            this.lvMappedOdinPeriodicities.CheckBoxes = true;
            this.lvMappedOdinPeriodicities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvMappedOdinPeriodicities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lvMappedOdinPeriodicities.FullRowSelect = true;
            this.lvMappedOdinPeriodicities.Location = new System.Drawing.Point(609, 18);
            this.lvMappedOdinPeriodicities.MultiSelect = false;
            this.lvMappedOdinPeriodicities.Name = "lvMappedOdinPeriodicities";
            this.lvMappedOdinPeriodicities.Size = new System.Drawing.Size(310, 284);
            this.lvMappedOdinPeriodicities.TabIndex = 8;
            this.lvMappedOdinPeriodicities.UseCompatibleStateImageBehavior = false;
            this.lvMappedOdinPeriodicities.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mapped PG Market Segments";
            this.columnHeader1.Width = 460;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDelete.Location = new System.Drawing.Point(728, 310);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(192, 29);
            this.cmdDelete.TabIndex = 10;
            this.cmdDelete.Text = "&Delete Product";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdMapPeriodicity
            // 
            this.cmdMapPeriodicity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdMapPeriodicity.Location = new System.Drawing.Point(523, 310);
            this.cmdMapPeriodicity.Name = "cmdMapPeriodicity";
            this.cmdMapPeriodicity.Size = new System.Drawing.Size(197, 29);
            this.cmdMapPeriodicity.TabIndex = 9;
            this.cmdMapPeriodicity.Text = "&Save Product Detail";
            this.cmdMapPeriodicity.Click += new System.EventHandler(this.cmdMapPeriodicity_Click);
            // 
            // btnDeSelectAllOdinPeriodicities
            // 
            this.btnDeSelectAllOdinPeriodicities.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeSelectAllOdinPeriodicities.Location = new System.Drawing.Point(517, 205);
            this.btnDeSelectAllOdinPeriodicities.Name = "btnDeSelectAllOdinPeriodicities";
            this.btnDeSelectAllOdinPeriodicities.Size = new System.Drawing.Size(64, 29);
            this.btnDeSelectAllOdinPeriodicities.TabIndex = 7;
            this.btnDeSelectAllOdinPeriodicities.Text = "<<";
            this.btnDeSelectAllOdinPeriodicities.Click += new System.EventHandler(this.btnDeSelectAllOdinPeriodicities_Click);
            // 
            // btnSelectOdinPeriodicities
            // 
            this.btnSelectOdinPeriodicities.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectOdinPeriodicities.Location = new System.Drawing.Point(517, 73);
            this.btnSelectOdinPeriodicities.Name = "btnSelectOdinPeriodicities";
            this.btnSelectOdinPeriodicities.Size = new System.Drawing.Size(64, 29);
            this.btnSelectOdinPeriodicities.TabIndex = 4;
            this.btnSelectOdinPeriodicities.Text = ">";
            this.btnSelectOdinPeriodicities.Click += new System.EventHandler(this.btnSelectOdinPeriodicities_Click);
            // 
            // btnSelectAllOdinPeriodicities
            // 
            this.btnSelectAllOdinPeriodicities.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAllOdinPeriodicities.Location = new System.Drawing.Point(517, 169);
            this.btnSelectAllOdinPeriodicities.Name = "btnSelectAllOdinPeriodicities";
            this.btnSelectAllOdinPeriodicities.Size = new System.Drawing.Size(64, 29);
            this.btnSelectAllOdinPeriodicities.TabIndex = 6;
            this.btnSelectAllOdinPeriodicities.Text = ">>";
            this.btnSelectAllOdinPeriodicities.Click += new System.EventHandler(this.btnSelectAllOdinPeriodicities_Click);
            // 
            // btnDeSelectOdinPeriodicities
            // 
            this.btnDeSelectOdinPeriodicities.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeSelectOdinPeriodicities.Location = new System.Drawing.Point(517, 109);
            this.btnDeSelectOdinPeriodicities.Name = "btnDeSelectOdinPeriodicities";
            this.btnDeSelectOdinPeriodicities.Size = new System.Drawing.Size(64, 29);
            this.btnDeSelectOdinPeriodicities.TabIndex = 5;
            this.btnDeSelectOdinPeriodicities.Text = "<";
            this.btnDeSelectOdinPeriodicities.Click += new System.EventHandler(this.btnDeSelectOdinPeriodicities_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbProductName);
            this.groupBox2.Controls.Add(this.lblProductName);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.groupBox2.Location = new System.Drawing.Point(12, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1015, 63);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Add New Product";
            // 
            // cmbProductName
            // 
            this.cmbProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProductName.Location = new System.Drawing.Point(148, 24);
            this.cmbProductName.MaxLength = 50;
            this.cmbProductName.Name = "cmbProductName";
            this.cmbProductName.Size = new System.Drawing.Size(299, 25);
            this.cmbProductName.TabIndex = 1;
            this.cmbProductName.SelectedIndexChanged += new System.EventHandler(this.cmbProductName_SelectedIndexChanged);
            this.cmbProductName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProductName_KeyPress);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.Location = new System.Drawing.Point(25, 29);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(107, 17);
            this.lblProductName.TabIndex = 11;
            this.lblProductName.Text = "Product Name";
            // 
            // tbMappedBanks
            // 
            this.tbMappedBanks.Controls.Add(this.lblMappedBankActionType);
            this.tbMappedBanks.Controls.Add(this.gbMappedActionType);
            this.tbMappedBanks.Controls.Add(this.lnkCheckAvailability);
            this.tbMappedBanks.Controls.Add(this.txtMappedBankId);
            this.tbMappedBanks.Controls.Add(this.lblMappedBankId);
            this.tbMappedBanks.Controls.Add(this.cmbMappedBankName);
            this.tbMappedBanks.Controls.Add(this.lblMappedBankName);
            this.tbMappedBanks.Controls.Add(this.lblMappedBankStatus);
            this.tbMappedBanks.Controls.Add(this.gbMappedBankStatus);
            this.tbMappedBanks.Controls.Add(this.txtMappedBankDisplayName);
            this.tbMappedBanks.Controls.Add(this.lblMappedBankDisplayName);
            this.tbMappedBanks.Controls.Add(this.cmdDeleteMappedBank);
            this.tbMappedBanks.Controls.Add(this.cmdUpdateMappedBank);
            this.tbMappedBanks.Controls.Add(this.cmbMappingBankName);
            this.tbMappedBanks.Controls.Add(this.lblMappingBank);
            this.tbMappedBanks.Location = new System.Drawing.Point(4, 22);
            this.tbMappedBanks.Name = "tbMappedBanks";
            this.tbMappedBanks.Padding = new System.Windows.Forms.Padding(3);
            this.tbMappedBanks.Size = new System.Drawing.Size(1192, 440);
            this.tbMappedBanks.TabIndex = 10;
            this.tbMappedBanks.Text = "Vendor Banks Details";
            this.tbMappedBanks.UseVisualStyleBackColor = true;
            // 
            // lblMappedBankActionType
            // 
            this.lblMappedBankActionType.Location = new System.Drawing.Point(213, 39);
            this.lblMappedBankActionType.Name = "lblMappedBankActionType";
            this.lblMappedBankActionType.Size = new System.Drawing.Size(203, 28);
            this.lblMappedBankActionType.TabIndex = 10;
            this.lblMappedBankActionType.Text = "Add/Update Vendor Bank";
            // 
            // gbMappedActionType
            // 
            this.gbMappedActionType.Controls.Add(this.optAddDetails);
            this.gbMappedActionType.Controls.Add(this.optUpdateDetails);
            this.gbMappedActionType.Location = new System.Drawing.Point(475, 19);
            this.gbMappedActionType.Name = "gbMappedActionType";
            this.gbMappedActionType.Size = new System.Drawing.Size(346, 49);
            this.gbMappedActionType.TabIndex = 1;
            this.gbMappedActionType.TabStop = false;
            // 
            // optAddDetails
            // 
            this.optAddDetails.Location = new System.Drawing.Point(20, 17);
            this.optAddDetails.Name = "optAddDetails";
            this.optAddDetails.Size = new System.Drawing.Size(97, 21);
            this.optAddDetails.TabIndex = 1;
            this.optAddDetails.TabStop = true;
            this.optAddDetails.Text = "Add New";
            // 
            // optUpdateDetails
            // 
            this.optUpdateDetails.Location = new System.Drawing.Point(139, 16);
            this.optUpdateDetails.Name = "optUpdateDetails";
            this.optUpdateDetails.Size = new System.Drawing.Size(150, 24);
            this.optUpdateDetails.TabIndex = 1;
            this.optUpdateDetails.TabStop = true;
            this.optUpdateDetails.Text = "Update Existing";
            this.optUpdateDetails.CheckedChanged += new System.EventHandler(this.optUpdateDetails_CheckedChanged);
            // 
            // lnkCheckAvailability
            // 
            this.lnkCheckAvailability.AutoSize = true;
            this.lnkCheckAvailability.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCheckAvailability.Location = new System.Drawing.Point(701, 192);
            this.lnkCheckAvailability.Name = "lnkCheckAvailability";
            this.lnkCheckAvailability.Size = new System.Drawing.Size(106, 17);
            this.lnkCheckAvailability.TabIndex = 5;
            this.lnkCheckAvailability.TabStop = true;
            this.lnkCheckAvailability.Text = "Check Availibility";
            this.lnkCheckAvailability.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCheckAvailability_LinkClicked);
            // 
            // txtMappedBankId
            // 
            this.txtMappedBankId.Location = new System.Drawing.Point(475, 188);
            this.txtMappedBankId.MaxLength = 20;
            this.txtMappedBankId.Name = "txtMappedBankId";
            this.txtMappedBankId.Size = new System.Drawing.Size(217, 24);
            this.txtMappedBankId.TabIndex = 4;
            // 
            // lblMappedBankId
            // 
            this.lblMappedBankId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMappedBankId.Location = new System.Drawing.Point(213, 192);
            this.lblMappedBankId.Name = "lblMappedBankId";
            this.lblMappedBankId.Size = new System.Drawing.Size(136, 29);
            this.lblMappedBankId.TabIndex = 7;
            this.lblMappedBankId.Text = "Vendor Bank Id ";
            // 
            // cmbMappedBankName
            // 
            this.cmbMappedBankName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMappedBankName.Location = new System.Drawing.Point(475, 140);
            this.cmbMappedBankName.Name = "cmbMappedBankName";
            this.cmbMappedBankName.Size = new System.Drawing.Size(346, 25);
            this.cmbMappedBankName.TabIndex = 3;
            this.cmbMappedBankName.SelectedIndexChanged += new System.EventHandler(this.cmbMappedBankName_SelectedIndexChanged);
            // 
            // lblMappedBankName
            // 
            this.lblMappedBankName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMappedBankName.Location = new System.Drawing.Point(213, 143);
            this.lblMappedBankName.Name = "lblMappedBankName";
            this.lblMappedBankName.Size = new System.Drawing.Size(166, 29);
            this.lblMappedBankName.TabIndex = 0;
            this.lblMappedBankName.Text = "Vendor Bank Name";
            // 
            // lblMappedBankStatus
            // 
            this.lblMappedBankStatus.Location = new System.Drawing.Point(213, 299);
            this.lblMappedBankStatus.Name = "lblMappedBankStatus";
            this.lblMappedBankStatus.Size = new System.Drawing.Size(166, 28);
            this.lblMappedBankStatus.TabIndex = 0;
            this.lblMappedBankStatus.Text = "Vendor Bank Status";
            this.lblMappedBankStatus.Visible = false;
            // 
            // gbMappedBankStatus
            // 
            this.gbMappedBankStatus.Controls.Add(this.optMappedBankInactive);
            this.gbMappedBankStatus.Controls.Add(this.optMappedBankActive);
            this.gbMappedBankStatus.Location = new System.Drawing.Point(475, 277);
            this.gbMappedBankStatus.Name = "gbMappedBankStatus";
            this.gbMappedBankStatus.Size = new System.Drawing.Size(346, 48);
            this.gbMappedBankStatus.TabIndex = 7;
            this.gbMappedBankStatus.TabStop = false;
            this.gbMappedBankStatus.Visible = false;
            // 
            // optMappedBankInactive
            // 
            this.optMappedBankInactive.Checked = true;
            this.optMappedBankInactive.Location = new System.Drawing.Point(141, 19);
            this.optMappedBankInactive.Name = "optMappedBankInactive";
            this.optMappedBankInactive.Size = new System.Drawing.Size(108, 21);
            this.optMappedBankInactive.TabIndex = 7;
            this.optMappedBankInactive.TabStop = true;
            this.optMappedBankInactive.Text = "Inactive";
            this.optMappedBankInactive.Visible = false;
            // 
            // optMappedBankActive
            // 
            this.optMappedBankActive.Location = new System.Drawing.Point(24, 19);
            this.optMappedBankActive.Name = "optMappedBankActive";
            this.optMappedBankActive.Size = new System.Drawing.Size(96, 20);
            this.optMappedBankActive.TabIndex = 7;
            this.optMappedBankActive.Text = "Active";
            this.optMappedBankActive.Visible = false;
            // 
            // txtMappedBankDisplayName
            // 
            this.txtMappedBankDisplayName.Location = new System.Drawing.Point(475, 237);
            this.txtMappedBankDisplayName.MaxLength = 50;
            this.txtMappedBankDisplayName.Name = "txtMappedBankDisplayName";
            this.txtMappedBankDisplayName.Size = new System.Drawing.Size(346, 24);
            this.txtMappedBankDisplayName.TabIndex = 6;
            // 
            // lblMappedBankDisplayName
            // 
            this.lblMappedBankDisplayName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMappedBankDisplayName.Location = new System.Drawing.Point(213, 240);
            this.lblMappedBankDisplayName.Name = "lblMappedBankDisplayName";
            this.lblMappedBankDisplayName.Size = new System.Drawing.Size(227, 30);
            this.lblMappedBankDisplayName.TabIndex = 0;
            this.lblMappedBankDisplayName.Text = "Vendor Bank Display Name";
            // 
            // cmdDeleteMappedBank
            // 
            this.cmdDeleteMappedBank.Location = new System.Drawing.Point(544, 333);
            this.cmdDeleteMappedBank.Name = "cmdDeleteMappedBank";
            this.cmdDeleteMappedBank.Size = new System.Drawing.Size(101, 29);
            this.cmdDeleteMappedBank.TabIndex = 9;
            this.cmdDeleteMappedBank.Text = "Delete";
            this.cmdDeleteMappedBank.Click += new System.EventHandler(this.cmdDeleteMappedBank_Click);
            // 
            // cmdUpdateMappedBank
            // 
            this.cmdUpdateMappedBank.Location = new System.Drawing.Point(389, 333);
            this.cmdUpdateMappedBank.Name = "cmdUpdateMappedBank";
            this.cmdUpdateMappedBank.Size = new System.Drawing.Size(102, 29);
            this.cmdUpdateMappedBank.TabIndex = 8;
            this.cmdUpdateMappedBank.Text = "Update";
            this.cmdUpdateMappedBank.Click += new System.EventHandler(this.cmdUpdateMappedBank_Click);
            // 
            // cmbMappingBankName
            // 
            this.cmbMappingBankName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMappingBankName.Location = new System.Drawing.Point(475, 91);
            this.cmbMappingBankName.Name = "cmbMappingBankName";
            this.cmbMappingBankName.Size = new System.Drawing.Size(346, 25);
            this.cmbMappingBankName.TabIndex = 2;
            this.cmbMappingBankName.SelectedIndexChanged += new System.EventHandler(this.cmbMappingBankName_SelectedIndexChanged);
            // 
            // lblMappingBank
            // 
            this.lblMappingBank.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMappingBank.Location = new System.Drawing.Point(213, 95);
            this.lblMappingBank.Name = "lblMappingBank";
            this.lblMappingBank.Size = new System.Drawing.Size(235, 29);
            this.lblMappingBank.TabIndex = 0;
            this.lblMappingBank.Text = "PaymentGateway Bank Name";
            // 
            // tbBankStatus
            // 
            this.tbBankStatus.Controls.Add(this.grpMappingSelection);
            this.tbBankStatus.Controls.Add(this.gbAddMapping);
            this.tbBankStatus.Controls.Add(this.btnUpdateMapping);
            this.tbBankStatus.Controls.Add(this.chkAllBanks);
            this.tbBankStatus.Controls.Add(this.lblBkMapping);
            this.tbBankStatus.Controls.Add(this.lblAggregrators);
            this.tbBankStatus.Controls.Add(this.tvMappedBanks);
            this.tbBankStatus.Controls.Add(this.cmbAggregatorbanks);
            this.tbBankStatus.Location = new System.Drawing.Point(4, 22);
            this.tbBankStatus.Name = "tbBankStatus";
            this.tbBankStatus.Size = new System.Drawing.Size(1192, 440);
            this.tbBankStatus.TabIndex = 11;
            this.tbBankStatus.Text = "Bank Mapping";
            this.tbBankStatus.UseVisualStyleBackColor = true;
            // 
            // grpMappingSelection
            // 
            this.grpMappingSelection.Controls.Add(this.lblPayu);
            this.grpMappingSelection.Controls.Add(this.pnlPayu);
            this.grpMappingSelection.Controls.Add(this.chkPayu);
            this.grpMappingSelection.Controls.Add(this.lblPaytm);
            this.grpMappingSelection.Controls.Add(this.pnlPaytm);
            this.grpMappingSelection.Controls.Add(this.chkPaytm);
            this.grpMappingSelection.Controls.Add(this.chkBillDesk);
            this.grpMappingSelection.Controls.Add(this.lblIndBillDesk);
            this.grpMappingSelection.Controls.Add(this.pnlIndBillDesk);
            this.grpMappingSelection.Controls.Add(this.chkDirectBank);
            this.grpMappingSelection.Controls.Add(this.chkTechProcess);
            this.grpMappingSelection.Controls.Add(this.pnlIndDirectBank);
            this.grpMappingSelection.Controls.Add(this.chkATOMBank);
            this.grpMappingSelection.Controls.Add(this.pnlIndAtomBk);
            this.grpMappingSelection.Controls.Add(this.lblIndDirectBank);
            this.grpMappingSelection.Controls.Add(this.lblIndTechBk);
            this.grpMappingSelection.Controls.Add(this.lblIndAtomBk);
            this.grpMappingSelection.Controls.Add(this.pnlIndTechBank);
            this.grpMappingSelection.Controls.Add(this.chkRazorPay);
            this.grpMappingSelection.Controls.Add(this.pnlRazorPay);
            this.grpMappingSelection.Controls.Add(this.lblRazorPay);
            this.grpMappingSelection.Location = new System.Drawing.Point(616, 81);
            this.grpMappingSelection.Name = "grpMappingSelection";
            this.grpMappingSelection.Size = new System.Drawing.Size(267, 214);
            this.grpMappingSelection.TabIndex = 23;
            this.grpMappingSelection.TabStop = false;
            this.grpMappingSelection.Text = "Mapping Selection";
            // 
            // lblPayu
            // 
            this.lblPayu.AutoSize = true;
            this.lblPayu.Location = new System.Drawing.Point(99, 186);
            this.lblPayu.Name = "lblPayu";
            this.lblPayu.Size = new System.Drawing.Size(46, 17);
            this.lblPayu.TabIndex = 28;
            this.lblPayu.Text = "PAYU";
            // 
            // pnlPayu
            // 
            this.pnlPayu.BackColor = System.Drawing.Color.OrangeRed;
            this.pnlPayu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPayu.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.pnlPayu.Location = new System.Drawing.Point(40, 183);
            this.pnlPayu.Name = "pnlPayu";
            this.pnlPayu.Size = new System.Drawing.Size(45, 20);
            this.pnlPayu.TabIndex = 18;
            // 
            // chkPayu
            // 
            this.chkPayu.AutoSize = true;
            this.chkPayu.Location = new System.Drawing.Point(8, 186);
            this.chkPayu.Name = "chkPayu";
            this.chkPayu.Size = new System.Drawing.Size(18, 17);
            this.chkPayu.TabIndex = 27;
            this.chkPayu.UseVisualStyleBackColor = true;
            this.chkPayu.CheckedChanged += new System.EventHandler(this.chkPayu_CheckedChanged);
            // 
            // lblPaytm
            // 
            this.lblPaytm.AutoSize = true;
            this.lblPaytm.Location = new System.Drawing.Point(99, 165);
            this.lblPaytm.Name = "lblPaytm";
            this.lblPaytm.Size = new System.Drawing.Size(57, 17);
            this.lblPaytm.TabIndex = 26;
            this.lblPaytm.Text = "PAYTM";
            // 
            // pnlPaytm
            // 
            this.pnlPaytm.BackColor = System.Drawing.Color.Fuchsia;
            this.pnlPaytm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPaytm.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.pnlPaytm.Location = new System.Drawing.Point(40, 162);
            this.pnlPaytm.Name = "pnlPaytm";
            this.pnlPaytm.Size = new System.Drawing.Size(45, 19);
            this.pnlPaytm.TabIndex = 17;
            // 
            // chkPaytm
            // 
            this.chkPaytm.AutoSize = true;
            this.chkPaytm.Location = new System.Drawing.Point(8, 162);
            this.chkPaytm.Name = "chkPaytm";
            this.chkPaytm.Size = new System.Drawing.Size(18, 17);
            this.chkPaytm.TabIndex = 25;
            this.chkPaytm.UseVisualStyleBackColor = true;
            this.chkPaytm.CheckedChanged += new System.EventHandler(this.chkPaytm_CheckedChanged);
            // 
            // chkBillDesk
            // 
            this.chkBillDesk.AutoSize = true;
            this.chkBillDesk.Location = new System.Drawing.Point(8, 123);
            this.chkBillDesk.Name = "chkBillDesk";
            this.chkBillDesk.Size = new System.Drawing.Size(18, 17);
            this.chkBillDesk.TabIndex = 7;
            this.chkBillDesk.UseVisualStyleBackColor = true;
            this.chkBillDesk.CheckedChanged += new System.EventHandler(this.chkBillDesk_CheckedChanged);
            // 
            // lblIndBillDesk
            // 
            this.lblIndBillDesk.AutoSize = true;
            this.lblIndBillDesk.Location = new System.Drawing.Point(93, 124);
            this.lblIndBillDesk.Name = "lblIndBillDesk";
            this.lblIndBillDesk.Size = new System.Drawing.Size(64, 17);
            this.lblIndBillDesk.TabIndex = 22;
            this.lblIndBillDesk.Text = "Bill Desk";
            // 
            // pnlIndBillDesk
            // 
            this.pnlIndBillDesk.BackColor = System.Drawing.Color.SaddleBrown;
            this.pnlIndBillDesk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIndBillDesk.ForeColor = System.Drawing.Color.DodgerBlue;
            this.pnlIndBillDesk.Location = new System.Drawing.Point(40, 120);
            this.pnlIndBillDesk.Name = "pnlIndBillDesk";
            this.pnlIndBillDesk.Size = new System.Drawing.Size(45, 20);
            this.pnlIndBillDesk.TabIndex = 21;
            // 
            // chkDirectBank
            // 
            this.chkDirectBank.AutoSize = true;
            this.chkDirectBank.Location = new System.Drawing.Point(8, 35);
            this.chkDirectBank.Name = "chkDirectBank";
            this.chkDirectBank.Size = new System.Drawing.Size(18, 17);
            this.chkDirectBank.TabIndex = 4;
            this.chkDirectBank.UseVisualStyleBackColor = true;
            this.chkDirectBank.CheckedChanged += new System.EventHandler(this.chkDirectBank_CheckedChanged);
            // 
            // chkTechProcess
            // 
            this.chkTechProcess.AutoSize = true;
            this.chkTechProcess.Location = new System.Drawing.Point(8, 92);
            this.chkTechProcess.Name = "chkTechProcess";
            this.chkTechProcess.Size = new System.Drawing.Size(18, 17);
            this.chkTechProcess.TabIndex = 6;
            this.chkTechProcess.UseVisualStyleBackColor = true;
            this.chkTechProcess.CheckedChanged += new System.EventHandler(this.chkTechProcess_CheckedChanged);
            // 
            // pnlIndDirectBank
            // 
            this.pnlIndDirectBank.BackColor = System.Drawing.Color.BlueViolet;
            this.pnlIndDirectBank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIndDirectBank.ForeColor = System.Drawing.Color.BlueViolet;
            this.pnlIndDirectBank.Location = new System.Drawing.Point(40, 33);
            this.pnlIndDirectBank.Name = "pnlIndDirectBank";
            this.pnlIndDirectBank.Size = new System.Drawing.Size(45, 19);
            this.pnlIndDirectBank.TabIndex = 14;
            // 
            // chkATOMBank
            // 
            this.chkATOMBank.AutoSize = true;
            this.chkATOMBank.Location = new System.Drawing.Point(8, 63);
            this.chkATOMBank.Name = "chkATOMBank";
            this.chkATOMBank.Size = new System.Drawing.Size(18, 17);
            this.chkATOMBank.TabIndex = 5;
            this.chkATOMBank.UseVisualStyleBackColor = true;
            this.chkATOMBank.CheckedChanged += new System.EventHandler(this.chkATOMBank_CheckedChanged);
            // 
            // pnlIndAtomBk
            // 
            this.pnlIndAtomBk.BackColor = System.Drawing.Color.Blue;
            this.pnlIndAtomBk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIndAtomBk.ForeColor = System.Drawing.Color.Blue;
            this.pnlIndAtomBk.Location = new System.Drawing.Point(40, 61);
            this.pnlIndAtomBk.Name = "pnlIndAtomBk";
            this.pnlIndAtomBk.Size = new System.Drawing.Size(45, 19);
            this.pnlIndAtomBk.TabIndex = 16;
            // 
            // lblIndDirectBank
            // 
            this.lblIndDirectBank.AutoSize = true;
            this.lblIndDirectBank.Location = new System.Drawing.Point(93, 36);
            this.lblIndDirectBank.Name = "lblIndDirectBank";
            this.lblIndDirectBank.Size = new System.Drawing.Size(87, 17);
            this.lblIndDirectBank.TabIndex = 15;
            this.lblIndDirectBank.Text = "Direct Bank";
            // 
            // lblIndTechBk
            // 
            this.lblIndTechBk.AutoSize = true;
            this.lblIndTechBk.Location = new System.Drawing.Point(93, 94);
            this.lblIndTechBk.Name = "lblIndTechBk";
            this.lblIndTechBk.Size = new System.Drawing.Size(133, 17);
            this.lblIndTechBk.TabIndex = 19;
            this.lblIndTechBk.Text = "TechProcess Bank";
            // 
            // lblIndAtomBk
            // 
            this.lblIndAtomBk.AutoSize = true;
            this.lblIndAtomBk.Location = new System.Drawing.Point(93, 64);
            this.lblIndAtomBk.Name = "lblIndAtomBk";
            this.lblIndAtomBk.Size = new System.Drawing.Size(112, 17);
            this.lblIndAtomBk.TabIndex = 17;
            this.lblIndAtomBk.Text = "ATOM PG Bank";
            // 
            // pnlIndTechBank
            // 
            this.pnlIndTechBank.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnlIndTechBank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIndTechBank.ForeColor = System.Drawing.Color.DodgerBlue;
            this.pnlIndTechBank.Location = new System.Drawing.Point(40, 90);
            this.pnlIndTechBank.Name = "pnlIndTechBank";
            this.pnlIndTechBank.Size = new System.Drawing.Size(45, 19);
            this.pnlIndTechBank.TabIndex = 18;
            // 
            // chkRazorPay
            // 
            this.chkRazorPay.AutoSize = true;
            this.chkRazorPay.Location = new System.Drawing.Point(8, 135);
            this.chkRazorPay.Name = "chkRazorPay";
            this.chkRazorPay.Size = new System.Drawing.Size(18, 17);
            this.chkRazorPay.TabIndex = 8;
            this.chkRazorPay.UseVisualStyleBackColor = true;
            this.chkRazorPay.CheckedChanged += new System.EventHandler(this.chkRazorPay_CheckedChanged);
            // 
            // pnlRazorPay
            // 
            this.pnlRazorPay.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.pnlRazorPay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRazorPay.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.pnlRazorPay.Location = new System.Drawing.Point(40, 135);
            this.pnlRazorPay.Name = "pnlRazorPay";
            this.pnlRazorPay.Size = new System.Drawing.Size(45, 19);
            this.pnlRazorPay.TabIndex = 16;
            // 
            // lblRazorPay
            // 
            this.lblRazorPay.AutoSize = true;
            this.lblRazorPay.Location = new System.Drawing.Point(93, 137);
            this.lblRazorPay.Name = "lblRazorPay";
            this.lblRazorPay.Size = new System.Drawing.Size(86, 17);
            this.lblRazorPay.TabIndex = 24;
            this.lblRazorPay.Text = "RAZORPAY";
            // 
            // gbAddMapping
            // 
            this.gbAddMapping.Controls.Add(this.btnRemoveMapping);
            this.gbAddMapping.Controls.Add(this.lblWABankId);
            this.gbAddMapping.Controls.Add(this.txtWABankId);
            this.gbAddMapping.Controls.Add(this.cmbVendorBanks);
            this.gbAddMapping.Controls.Add(this.btnSaveBankStatus);
            this.gbAddMapping.Controls.Add(this.lblVendorBankId);
            this.gbAddMapping.Location = new System.Drawing.Point(20, 338);
            this.gbAddMapping.Name = "gbAddMapping";
            this.gbAddMapping.Size = new System.Drawing.Size(963, 77);
            this.gbAddMapping.TabIndex = 12;
            this.gbAddMapping.TabStop = false;
            this.gbAddMapping.Text = "Add Mapping";
            // 
            // btnRemoveMapping
            // 
            this.btnRemoveMapping.Location = new System.Drawing.Point(833, 27);
            this.btnRemoveMapping.Name = "btnRemoveMapping";
            this.btnRemoveMapping.Size = new System.Drawing.Size(100, 28);
            this.btnRemoveMapping.TabIndex = 11;
            this.btnRemoveMapping.Text = "Remove";
            this.btnRemoveMapping.UseVisualStyleBackColor = true;
            this.btnRemoveMapping.Click += new System.EventHandler(this.btnRemoveMapping_Click);
            // 
            // lblWABankId
            // 
            this.lblWABankId.AutoSize = true;
            this.lblWABankId.Location = new System.Drawing.Point(8, 30);
            this.lblWABankId.Name = "lblWABankId";
            this.lblWABankId.Size = new System.Drawing.Size(63, 17);
            this.lblWABankId.TabIndex = 6;
            this.lblWABankId.Text = "Bank Id";
            // 
            // txtWABankId
            // 
            this.txtWABankId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWABankId.Location = new System.Drawing.Point(83, 27);
            this.txtWABankId.MaxLength = 20;
            this.txtWABankId.Name = "txtWABankId";
            this.txtWABankId.Size = new System.Drawing.Size(161, 24);
            this.txtWABankId.TabIndex = 8;
            // 
            // cmbVendorBanks
            // 
            this.cmbVendorBanks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVendorBanks.FormattingEnabled = true;
            this.cmbVendorBanks.Location = new System.Drawing.Point(396, 28);
            this.cmbVendorBanks.Name = "cmbVendorBanks";
            this.cmbVendorBanks.Size = new System.Drawing.Size(267, 25);
            this.cmbVendorBanks.TabIndex = 9;
            // 
            // btnSaveBankStatus
            // 
            this.btnSaveBankStatus.Location = new System.Drawing.Point(693, 27);
            this.btnSaveBankStatus.Name = "btnSaveBankStatus";
            this.btnSaveBankStatus.Size = new System.Drawing.Size(100, 28);
            this.btnSaveBankStatus.TabIndex = 10;
            this.btnSaveBankStatus.Text = "Submit";
            this.btnSaveBankStatus.UseVisualStyleBackColor = true;
            this.btnSaveBankStatus.Click += new System.EventHandler(this.btnSaveBankStatus_Click);
            // 
            // lblVendorBankId
            // 
            this.lblVendorBankId.AutoSize = true;
            this.lblVendorBankId.Location = new System.Drawing.Point(264, 34);
            this.lblVendorBankId.Name = "lblVendorBankId";
            this.lblVendorBankId.Size = new System.Drawing.Size(118, 17);
            this.lblVendorBankId.TabIndex = 7;
            this.lblVendorBankId.Text = "Vendor Bank Id";
            // 
            // btnUpdateMapping
            // 
            this.btnUpdateMapping.Location = new System.Drawing.Point(616, 302);
            this.btnUpdateMapping.Name = "btnUpdateMapping";
            this.btnUpdateMapping.Size = new System.Drawing.Size(161, 28);
            this.btnUpdateMapping.TabIndex = 7;
            this.btnUpdateMapping.Text = "Update Mapping";
            this.btnUpdateMapping.UseVisualStyleBackColor = true;
            this.btnUpdateMapping.Click += new System.EventHandler(this.btnUpdateMapping_Click);
            // 
            // chkAllBanks
            // 
            this.chkAllBanks.AutoSize = true;
            this.chkAllBanks.Location = new System.Drawing.Point(609, 53);
            this.chkAllBanks.Name = "chkAllBanks";
            this.chkAllBanks.Size = new System.Drawing.Size(92, 21);
            this.chkAllBanks.TabIndex = 3;
            this.chkAllBanks.Text = "Check All";
            this.chkAllBanks.UseVisualStyleBackColor = true;
            this.chkAllBanks.Visible = false;
            this.chkAllBanks.CheckedChanged += new System.EventHandler(this.chkAllBanks_CheckedChanged);
            // 
            // lblBkMapping
            // 
            this.lblBkMapping.AutoSize = true;
            this.lblBkMapping.Location = new System.Drawing.Point(16, 34);
            this.lblBkMapping.Name = "lblBkMapping";
            this.lblBkMapping.Size = new System.Drawing.Size(106, 17);
            this.lblBkMapping.TabIndex = 5;
            this.lblBkMapping.Text = "Bank Mapping";
            // 
            // lblAggregrators
            // 
            this.lblAggregrators.AutoSize = true;
            this.lblAggregrators.Location = new System.Drawing.Point(605, 24);
            this.lblAggregrators.Name = "lblAggregrators";
            this.lblAggregrators.Size = new System.Drawing.Size(88, 17);
            this.lblAggregrators.TabIndex = 4;
            this.lblAggregrators.Text = "Aggregator";
            this.lblAggregrators.Visible = false;
            // 
            // tvMappedBanks
            // 
            this.tvMappedBanks.BackColor = System.Drawing.SystemColors.Menu;
            this.tvMappedBanks.CheckBoxes = true;
            this.tvMappedBanks.Location = new System.Drawing.Point(131, 34);
            this.tvMappedBanks.Name = "tvMappedBanks";
            this.tvMappedBanks.Size = new System.Drawing.Size(437, 296);
            this.tvMappedBanks.TabIndex = 1;
            this.tvMappedBanks.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMappedBanks_NodeMouseDoubleClick);
            // 
            // cmbAggregatorbanks
            // 
            this.cmbAggregatorbanks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAggregatorbanks.FormattingEnabled = true;
            this.cmbAggregatorbanks.Location = new System.Drawing.Point(709, 21);
            this.cmbAggregatorbanks.Name = "cmbAggregatorbanks";
            this.cmbAggregatorbanks.Size = new System.Drawing.Size(267, 25);
            this.cmbAggregatorbanks.TabIndex = 2;
            this.cmbAggregatorbanks.Visible = false;
            this.cmbAggregatorbanks.SelectedIndexChanged += new System.EventHandler(this.cmbAggregatorbanks_SelectedIndexChanged);
            // 
            // tbMemberDetails
            // 
            this.tbMemberDetails.Controls.Add(this.btnMemberDelete);
            this.tbMemberDetails.Controls.Add(this.btnMemberClear);
            this.tbMemberDetails.Controls.Add(this.cmbMember);
            this.tbMemberDetails.Controls.Add(this.btnMemberSubmit);
            this.tbMemberDetails.Controls.Add(this.txtMemberName);
            this.tbMemberDetails.Controls.Add(this.lblMemberName);
            this.tbMemberDetails.Controls.Add(this.txtMemberId);
            this.tbMemberDetails.Controls.Add(this.lblMember);
            this.tbMemberDetails.Location = new System.Drawing.Point(4, 22);
            this.tbMemberDetails.Name = "tbMemberDetails";
            this.tbMemberDetails.Size = new System.Drawing.Size(1192, 440);
            this.tbMemberDetails.TabIndex = 9;
            this.tbMemberDetails.Text = "Member Details";
            this.tbMemberDetails.UseVisualStyleBackColor = true;
            // 
            // btnMemberDelete
            // 
            this.btnMemberDelete.Location = new System.Drawing.Point(592, 283);
            this.btnMemberDelete.Name = "btnMemberDelete";
            this.btnMemberDelete.Size = new System.Drawing.Size(101, 29);
            this.btnMemberDelete.TabIndex = 7;
            this.btnMemberDelete.Text = "&Delete";
            this.btnMemberDelete.Click += new System.EventHandler(this.btnMemberDelete_Click);
            // 
            // btnMemberClear
            // 
            this.btnMemberClear.Location = new System.Drawing.Point(468, 283);
            this.btnMemberClear.Name = "btnMemberClear";
            this.btnMemberClear.Size = new System.Drawing.Size(101, 29);
            this.btnMemberClear.TabIndex = 6;
            this.btnMemberClear.Text = "&Clear";
            this.btnMemberClear.Click += new System.EventHandler(this.btnMemberClear_Click);
            // 
            // cmbMember
            // 
            this.cmbMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMember.Location = new System.Drawing.Point(379, 118);
            this.cmbMember.Name = "cmbMember";
            this.cmbMember.Size = new System.Drawing.Size(230, 25);
            this.cmbMember.TabIndex = 1;
            this.cmbMember.SelectedIndexChanged += new System.EventHandler(this.cmbMember_SelectedIndexChanged);
            // 
            // btnMemberSubmit
            // 
            this.btnMemberSubmit.Location = new System.Drawing.Point(343, 283);
            this.btnMemberSubmit.Name = "btnMemberSubmit";
            this.btnMemberSubmit.Size = new System.Drawing.Size(101, 29);
            this.btnMemberSubmit.TabIndex = 5;
            this.btnMemberSubmit.Text = "&Submit";
            this.btnMemberSubmit.Click += new System.EventHandler(this.btnMemberSubmit_Click);
            // 
            // txtMemberName
            // 
            this.txtMemberName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMemberName.Location = new System.Drawing.Point(379, 200);
            this.txtMemberName.MaxLength = 50;
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(442, 24);
            this.txtMemberName.TabIndex = 3;
            // 
            // lblMemberName
            // 
            this.lblMemberName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMemberName.Location = new System.Drawing.Point(215, 206);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(181, 30);
            this.lblMemberName.TabIndex = 13;
            this.lblMemberName.Text = "Member Name";
            // 
            // txtMemberId
            // 
            this.txtMemberId.Location = new System.Drawing.Point(379, 149);
            this.txtMemberId.MaxLength = 20;
            this.txtMemberId.Name = "txtMemberId";
            this.txtMemberId.Size = new System.Drawing.Size(230, 24);
            this.txtMemberId.TabIndex = 2;
            // 
            // lblMember
            // 
            this.lblMember.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMember.Location = new System.Drawing.Point(215, 137);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(181, 29);
            this.lblMember.TabIndex = 11;
            this.lblMember.Text = "Member Id";
            // 
            // frmPGConfiguration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 17);
            this.ClientSize = new System.Drawing.Size(1100, 518);
            this.Controls.Add(this.tbcPGAdmin);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmPGConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Payment Gateway Configuration";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPGConfiguration_KeyPress);
            this.tbService.ResumeLayout(false);
            this.tbS2SDetails.ResumeLayout(false);
            this.tbS2SDetails.PerformLayout();
            this.tbAgencyDetails.ResumeLayout(false);
            this.tbAgencyDetails.PerformLayout();
            this.gbBlockThirdParty.ResumeLayout(false);
            this.gbStatus.ResumeLayout(false);
            this.tbBank.ResumeLayout(false);
            this.tbBank.PerformLayout();
            this.grpStatus3Party.ResumeLayout(false);
            this.gbBankStatus.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpAuthDetails.ResumeLayout(false);
            this.grpAuthDetails.PerformLayout();
            this.tbExchangeDetails.ResumeLayout(false);
            this.tbExchangeDetails.PerformLayout();
            this.tbPeriodicity.ResumeLayout(false);
            this.tbcPGAdmin.ResumeLayout(false);
            this.tbProductMaster.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbMappedBanks.ResumeLayout(false);
            this.tbMappedBanks.PerformLayout();
            this.gbMappedActionType.ResumeLayout(false);
            this.gbMappedBankStatus.ResumeLayout(false);
            this.tbBankStatus.ResumeLayout(false);
            this.tbBankStatus.PerformLayout();
            this.grpMappingSelection.ResumeLayout(false);
            this.grpMappingSelection.PerformLayout();
            this.gbAddMapping.ResumeLayout(false);
            this.gbAddMapping.PerformLayout();
            this.tbMemberDetails.ResumeLayout(false);
            this.tbMemberDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.DataGridTextBoxColumn dGTBColumnActive;
        private System.Windows.Forms.DataGridTextBoxColumn dGTBColumnPeriodicity;
        private System.Windows.Forms.DataGridTextBoxColumn dGTBColumnExchange;
        private System.Windows.Forms.TabPage tbService;
        private System.Windows.Forms.Label lblServiceStatusHeading;
        private System.Windows.Forms.Button cmdServiceRefresh;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.Button cmdServiceStop;
        private System.Windows.Forms.Button cmdServiceStart;
        private System.Windows.Forms.TabPage tbS2SDetails;
        private System.Windows.Forms.Button btnS2sClear;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txtBrokerId;
        private System.Windows.Forms.Label lblBrokerid;
        private System.Windows.Forms.Button btnS2SSubmit;
        private System.Windows.Forms.Label lblExchangePeriodicty;
        private System.Windows.Forms.ComboBox cmbexchangeperiodicity;
        private System.Windows.Forms.Label lblAccountno;
        private System.Windows.Forms.Label lblAccountid;
        private System.Windows.Forms.TextBox txtAccountNo;
        private System.Windows.Forms.TextBox txtAccountid;
        private System.Windows.Forms.TabPage tbAgencyDetails;
        private System.Windows.Forms.ListView lvAggregatorBank;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label lblBlockThirdParty;
        private System.Windows.Forms.GroupBox gbBlockThirdParty;
        private System.Windows.Forms.Label lblMemberId;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Button cmbAgencyUpdate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.Label lblAgencyName;
        private System.Windows.Forms.Label lblAgencyId;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.TabPage tbBank;
        private System.Windows.Forms.RadioButton rdReconNo;
        private System.Windows.Forms.Label rdRecon;
        private System.Windows.Forms.RadioButton rdReconYes;
        private System.Windows.Forms.TextBox txtReconURL;
        private System.Windows.Forms.Label lblReconURL;
        private System.Windows.Forms.GroupBox grpStatus3Party;
        private System.Windows.Forms.Label lblStatusbank;
        private System.Windows.Forms.GroupBox gbBankStatus;
        private System.Windows.Forms.RadioButton optBankInActive;
        private System.Windows.Forms.RadioButton optBankActive;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optBlockNo;
        private System.Windows.Forms.RadioButton optBlockYes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpAuthDetails;
        private System.Windows.Forms.TextBox txtAuthPassword;
        private System.Windows.Forms.TextBox txtAuthUserName;
        private System.Windows.Forms.Label lblAuthPwd;
        private System.Windows.Forms.Label lblAuthUName;
        private System.Windows.Forms.TextBox txtBankReturnURL;
        private System.Windows.Forms.Label lblBankReturnURL;
        private System.Windows.Forms.Button cmdBankDelete;
        private System.Windows.Forms.Button cmdBankUpdate;
        private System.Windows.Forms.TextBox txtBankBankName;
        private System.Windows.Forms.Label lblBankBankName;
        private System.Windows.Forms.TextBox txtBankBankURL;
        private System.Windows.Forms.Label lblBankBankURL;
        private System.Windows.Forms.ComboBox cmbBankBankName;
        private System.Windows.Forms.Label lblBankSelectBank;
        private System.Windows.Forms.TabPage tbExchangeDetails;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbtnMappedBanks;
        private System.Windows.Forms.RadioButton rdbtnAllBanks;
        private System.Windows.Forms.Label lblBankMapping;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.Label lblManagerVersion2;
        private System.Windows.Forms.ComboBox cmbManagerVersion2;
        private System.Windows.Forms.Button btnRemovePGPeriodicityAll;
        private System.Windows.Forms.Button btnAddPGPeriodicityAll;
        private System.Windows.Forms.Button btnSavePPMapping;
        private System.Windows.Forms.ListView lvPGMappedPeriodicity;
        private System.Windows.Forms.ColumnHeader chPGMappedPeriodicity;
        private System.Windows.Forms.Button btnRemovePGPeriodicity;
        private System.Windows.Forms.Button btnAddPGPeriodicity;
        private System.Windows.Forms.ListView lvPGPeriodicity;
        private System.Windows.Forms.ColumnHeader chPGPeroidicity;
        private System.Windows.Forms.Label lblExchangeDetails;
        private System.Windows.Forms.ComboBox cmbExchangeSelection;
        private System.Windows.Forms.TabPage tbPeriodicity;
        private System.Windows.Forms.Label lblManagerVersion1;
        private System.Windows.Forms.ComboBox cmbManagerVersion1;
        private System.Windows.Forms.Button cmdPeriodicityOk;
        private System.Windows.Forms.ListView lvSelectedPeriodicity;
        private System.Windows.Forms.ColumnHeader chRperiodicity;
        private System.Windows.Forms.ListView lbPeriodicity;
        private System.Windows.Forms.ColumnHeader chlperiodicity;
        private System.Windows.Forms.Button cmdDeSelectAll;
        private System.Windows.Forms.Button cmdDeSelect;
        private System.Windows.Forms.Button cmdSelectAll;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.TabControl tbcPGAdmin;
        private System.Windows.Forms.TabPage tbProductMaster;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button cmdResetProductMaster;
        private System.Windows.Forms.ListView lstManagerVersion;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvOdinPeriodicities;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView lvMappedOdinPeriodicities;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdMapPeriodicity;
        private System.Windows.Forms.Button btnDeSelectAllOdinPeriodicities;
        private System.Windows.Forms.Button btnSelectOdinPeriodicities;
        private System.Windows.Forms.Button btnSelectAllOdinPeriodicities;
        private System.Windows.Forms.Button btnDeSelectOdinPeriodicities;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbProductName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.TabPage tbMappedBanks;
        private System.Windows.Forms.Label lblMappedBankActionType;
        private System.Windows.Forms.GroupBox gbMappedActionType;
        private System.Windows.Forms.RadioButton optAddDetails;
        private System.Windows.Forms.RadioButton optUpdateDetails;
        private System.Windows.Forms.LinkLabel lnkCheckAvailability;
        private System.Windows.Forms.Label lblMappedBankId;
        private System.Windows.Forms.Label lblMappedBankName;
        private System.Windows.Forms.Label lblMappedBankStatus;
        private System.Windows.Forms.GroupBox gbMappedBankStatus;
        private System.Windows.Forms.Label lblMappedBankDisplayName;
        private System.Windows.Forms.Button cmdDeleteMappedBank;
        private System.Windows.Forms.Button cmdUpdateMappedBank;
        private System.Windows.Forms.Label lblMappingBank;
        private System.Windows.Forms.TabPage tbBankStatus;
        private System.Windows.Forms.GroupBox grpMappingSelection;
        private System.Windows.Forms.Label lblPayu;
        private System.Windows.Forms.Panel pnlPayu;
        private System.Windows.Forms.CheckBox chkPayu;
        private System.Windows.Forms.Label lblPaytm;
        private System.Windows.Forms.Panel pnlPaytm;
        private System.Windows.Forms.CheckBox chkPaytm;
        private System.Windows.Forms.CheckBox chkBillDesk;
        private System.Windows.Forms.Label lblIndBillDesk;
        private System.Windows.Forms.Panel pnlIndBillDesk;
        private System.Windows.Forms.CheckBox chkDirectBank;
        private System.Windows.Forms.CheckBox chkTechProcess;
        private System.Windows.Forms.Panel pnlIndDirectBank;
        private System.Windows.Forms.CheckBox chkATOMBank;
        private System.Windows.Forms.Panel pnlIndAtomBk;
        private System.Windows.Forms.Label lblIndDirectBank;
        private System.Windows.Forms.Label lblIndTechBk;
        private System.Windows.Forms.Label lblIndAtomBk;
        private System.Windows.Forms.Panel pnlIndTechBank;
        private System.Windows.Forms.CheckBox chkRazorPay;
        private System.Windows.Forms.Panel pnlRazorPay;
        private System.Windows.Forms.Label lblRazorPay;
        private System.Windows.Forms.GroupBox gbAddMapping;
        private System.Windows.Forms.Button btnRemoveMapping;
        private System.Windows.Forms.Label lblWABankId;
        private System.Windows.Forms.TextBox txtWABankId;
        private System.Windows.Forms.ComboBox cmbVendorBanks;
        private System.Windows.Forms.Button btnSaveBankStatus;
        private System.Windows.Forms.Label lblVendorBankId;
        private System.Windows.Forms.Button btnUpdateMapping;
        private System.Windows.Forms.CheckBox chkAllBanks;
        private System.Windows.Forms.Label lblBkMapping;
        private System.Windows.Forms.Label lblAggregrators;
        private System.Windows.Forms.TreeView tvMappedBanks;
        private System.Windows.Forms.ComboBox cmbAggregatorbanks;
        private System.Windows.Forms.TabPage tbMemberDetails;
        private System.Windows.Forms.Button btnMemberDelete;
        private System.Windows.Forms.Button btnMemberClear;
        private System.Windows.Forms.Button btnMemberSubmit;
        private System.Windows.Forms.Label lblMemberName;
        private System.Windows.Forms.Label lblMember;
    }
}
