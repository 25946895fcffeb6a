/*
 * Hosts the admin tool's main MDI window, whose menu bar opens one child window per tool for
 * payment gateway and DP gateway work. Every menu click follows the same pattern: if the field for
 * that child is null it builds the form, hooks a FormClosed handler, makes this window its MDI
 * parent and shows it; otherwise it brings the open instance to the front. Each FormClosed handler
 * sets its field back to null, which lets the next click build a fresh window. On load, settings
 * from PGConfigManager and the app configuration decide which menus are visible or enabled, and
 * closing asks for confirmation unless Exit already did.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using FT.GenericBL;
namespace PaymentGateway.PGAdmin
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	 
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built in the constructor from connection strings read from GenericConfigManager. They
		/// are public fields, so any code holding a reference to this form can reach them.
		/// </summary>
		public SqlConnection connPGAdmin;
		public SqlConnection connDPAdmin;
		public SqlConnection connWebAdmin;
		/// <summary>
		/// The commands are created empty when the form is constructed, with no text or connection
		/// set in this class; the adapters start as null.
		/// </summary>
		public SqlCommand cmdPGAdmin = new SqlCommand();
		public SqlCommand cmdDPAdmin = new SqlCommand();
		public SqlDataAdapter daPGAdmin;
		public SqlDataAdapter daDPAdmin;

		/// <summary>
		/// Set to true only by the Exit menu after its own Yes answer, so frmMain_Closing knows the
		/// user has already confirmed and does not ask again. Closing any other way, such as the
		/// title bar button, leaves it false and the prompt appears in the Closing handler instead.
		/// </summary>
		private bool onClose;
		/// <summary>
		/// Menu bar items are created in InitializeComponent, and their Click events are wired
		/// there to the handlers below.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuPayIn;
		private System.Windows.Forms.MenuItem mnuPayOut;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuSettings;
		
		private System.Windows.Forms.MenuItem mnuDisclaimer;
		private System.Windows.Forms.MenuItem mnuS2S;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem frmAbout;
		private System.Windows.Forms.MenuItem mnuHoldView;
		private System.Windows.Forms.MenuItem mnuReleaseTransfer;
		private System.Windows.Forms.MenuItem mnuUserDetails;
		private System.Windows.Forms.MenuItem mnuReleaseView;
		private System.Windows.Forms.MenuItem menuPGConfig;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created in frmMain_Load from the PG_PGLog setting, so it is null until the form has
		/// loaded. The catch blocks that log write through it.
		/// </summary>
		private LogWriter objLogWriter;
		/// <summary>
		/// Each child form field holds the single open instance of one tool window, or null when
		/// that window is closed. The matching Click handler creates it and the matching FormClosed
		/// handler clears it.
		/// </summary>
		private frmAbout frmabout;
		private frmDisclaimer frmdisclaimer;
		private frmHoldView frmholdview;
		private frmOdinManagerSettings frmodinmanagersettings;
		private frmOdinConnectSettings frmodinconnectsettings;
		private frmOdinManagerStatus frmodinmanagerstatus;
		private frmPayIn frmpayin;
		private frmPayOut frmpayout;
		private frmHoldTransferView frmholdtransferView;
		private frmPGConfiguration oPGConfig;
		private frmReleaseTransfer frmreleasetransfer;
		private frmUserDetails frmuserdetails;
		private System.Windows.Forms.MenuItem menuDPGateway;
		private System.Windows.Forms.MenuItem menuDPConfiguration;
		private System.Windows.Forms.MenuItem menuDPHoldView;
		private System.Windows.Forms.MenuItem menuDPReleaseView;
		private frmReleaseView frmreleaseview;
		private frmDPConfiguration frmdpconfiguration;
		private frmDPHoldView frmdpholdview;
		private System.Windows.Forms.MenuItem menuODINMangSetting;
		private frmDPReleaseView frmdpreleaseview;
		private System.Windows.Forms.MenuItem mnuOdinConnectSettings;
		private System.Windows.Forms.MenuItem mnuDPUpdateTransaction;
		private frmOdinManagerDetails frmodinmanagerdetails;
		private System.Windows.Forms.MenuItem mnuDPUpdateTransactionLog;
		private System.Windows.Forms.MenuItem mnuPGUpdateTransaction;
		private System.Windows.Forms.MenuItem mnuPGUpdateTransactionLog;
		private frmDPReport frmdpReport;
		private System.Windows.Forms.MenuItem mnuHoldTrnsfrView;
		private System.Windows.Forms.MenuItem menuDPReport;
		private System.Windows.Forms.MenuItem mnuFailedTransReport;
        private System.Windows.Forms.MenuItem mnuPGFailedTransReport;
		private frmPGUpdateTransaction frmpgUpdateTransaction;
		private frmPGUpdateTransactionLog frmpgUpdateTransactionLog;
		private frmDPUpdateTransaction frmdpUpdatetransaction;
		private frmDPUpdateTransactionLog frmdpUpdatetransactionLog;
		private frmDPFailedTransactionLog frmDPFailedTransLog;
		private System.Windows.Forms.MenuItem mnuPGUploadFile;
		private frmPGFailedTransactionLogs frmPGFailedTransLog;
		private System.Windows.Forms.MenuItem mnuImportFundRpt;
        private frmPGImportFile frmPGImportFile;
        private System.Windows.Forms.MenuItem mnuPGReconciliation;
        private frmPGImportFundsReport frmImpFundRpt;
        private System.Windows.Forms.MenuItem mnuLoadPeriodicity;
		private frmPGReconcilation objfrmPGReconcialtion;
		/// <summary>
		/// Forms from the PaymentGW_Admin namespace are named with their full namespace here and
		/// where they are constructed.
		/// </summary>
		private PaymentGW_Admin.frmPGFundWithdrawAutoAcceptance objfrmPGFundWithdrawAutoAcceptance;
		private System.Windows.Forms.MenuItem mnuFWAutoAccept;
		private frmDPImport objfrmDPImport;
		private System.Windows.Forms.MenuItem mnDPImportFile;
		private System.Windows.Forms.MenuItem mnuAutoFundHoldRpt;
		private PaymentGW_Admin.frmLoadPeriodicity objfrmLoadPeriodicity;
		#region Auto Fund and Stock Hold Report
		/// <summary>
		/// Shown or hidden at load time by CheckLicense, together with mnuAutoFundHoldRpt under the
		/// File menu.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuAutoStockHoldReport;
		private PaymentGW_Admin.frmAutoFundHoldReport objAutoFundHoldReport;
		private PaymentGW_Admin.frmAutoStockHoldReport objAutoStockHoldReport;
		#endregion

		/// <summary>
		/// InitializeComponent runs first so the menus exist before anything touches them. The
		/// three connections are then constructed from the configured connection strings.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			connPGAdmin = new SqlConnection(GenericConfigManager.PG_CONN_STRING);
			connDPAdmin = new SqlConnection(GenericConfigManager.DPGATEWAY_CONN_STRING);
			connWebAdmin = new SqlConnection(GenericConfigManager.WEBADMIN_CONN_STRING);	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when called with disposing true, that is from Dispose() and not a finalizer,
			// this releases the components container. The container owns the main menu, because
			// the menu was constructed with it. The base Form then releases its own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuPayIn = new System.Windows.Forms.MenuItem();
			this.mnuPayOut = new System.Windows.Forms.MenuItem();
			this.mnuHoldTrnsfrView = new System.Windows.Forms.MenuItem();
			this.mnuPGUpdateTransaction = new System.Windows.Forms.MenuItem();
			this.mnuPGUpdateTransactionLog = new System.Windows.Forms.MenuItem();
			this.mnuPGFailedTransReport = new System.Windows.Forms.MenuItem();
			this.menuPGConfig = new System.Windows.Forms.MenuItem();
			this.mnuPGUploadFile = new System.Windows.Forms.MenuItem();
			this.mnuImportFundRpt = new System.Windows.Forms.MenuItem();
            this.mnuPGReconciliation = new System.Windows.Forms.MenuItem();
            this.mnuLoadPeriodicity = new System.Windows.Forms.MenuItem();
			this.mnuFWAutoAccept = new System.Windows.Forms.MenuItem();
			this.mnuAutoFundHoldRpt = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuDisclaimer = new System.Windows.Forms.MenuItem();
			this.menuODINMangSetting = new System.Windows.Forms.MenuItem();
			this.mnuOdinConnectSettings = new System.Windows.Forms.MenuItem();
			this.mnuS2S = new System.Windows.Forms.MenuItem();
			this.mnuHoldView = new System.Windows.Forms.MenuItem();
			this.mnuReleaseTransfer = new System.Windows.Forms.MenuItem();
			this.mnuUserDetails = new System.Windows.Forms.MenuItem();
			this.mnuReleaseView = new System.Windows.Forms.MenuItem();
			this.menuDPGateway = new System.Windows.Forms.MenuItem();
			this.menuDPConfiguration = new System.Windows.Forms.MenuItem();
			this.menuDPHoldView = new System.Windows.Forms.MenuItem();
			this.menuDPReleaseView = new System.Windows.Forms.MenuItem();
			this.mnuDPUpdateTransaction = new System.Windows.Forms.MenuItem();
			this.mnuDPUpdateTransactionLog = new System.Windows.Forms.MenuItem();
			this.menuDPReport = new System.Windows.Forms.MenuItem();
			this.mnuFailedTransReport = new System.Windows.Forms.MenuItem();
			this.mnDPImportFile = new System.Windows.Forms.MenuItem();
			this.mnuAutoStockHoldReport = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.frmAbout = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuSettings,
																					  this.mnuS2S,
																					  this.menuDPGateway,
																					  this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuPayIn,
																					this.mnuPayOut,
																					this.mnuHoldTrnsfrView,
																					this.mnuPGUpdateTransaction,
																					this.mnuPGUpdateTransactionLog,
																					this.mnuPGFailedTransReport,
																					this.menuPGConfig,
																					this.mnuPGUploadFile,
																					this.mnuImportFundRpt,
                                                                                    this.mnuPGReconciliation,
																					this.mnuLoadPeriodicity,
																					this.mnuFWAutoAccept,
																					this.mnuAutoFundHoldRpt,
																					this.mnuExit});
			this.mnuFile.Text = "&File";
			// 
			// mnuPayIn
			// 
			this.mnuPayIn.Index = 0;
			this.mnuPayIn.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuPayIn.Text = "Pay &In";
			this.mnuPayIn.Click += new System.EventHandler(this.mnuPayIn_Click);
			// 
			// mnuPayOut
			// 
			this.mnuPayOut.Index = 1;
			this.mnuPayOut.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuPayOut.Text = "Pay &Out";
			this.mnuPayOut.Click += new System.EventHandler(this.mnuPayOut_Click);
			// 
			// mnuHoldTrnsfrView
			// 
			this.mnuHoldTrnsfrView.Index = 2;
			this.mnuHoldTrnsfrView.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.mnuHoldTrnsfrView.Text = "&Hold/Transfer View";
			this.mnuHoldTrnsfrView.Click += new System.EventHandler(this.mnuHoldTrnsfrView_Click);
			// 
			// mnuPGUpdateTransaction
			// 
			this.mnuPGUpdateTransaction.Index = 3;
			this.mnuPGUpdateTransaction.Text = "PG Update &Transaction ";
			this.mnuPGUpdateTransaction.Click += new System.EventHandler(this.mnuPGUpdateTransaction_Click);
			// 
			// mnuPGUpdateTransactionLog
			// 
			this.mnuPGUpdateTransactionLog.Index = 4;
			this.mnuPGUpdateTransactionLog.Text = "PG Update Transaction &Log";
			this.mnuPGUpdateTransactionLog.Click += new System.EventHandler(this.mnuPGUpdateTransactionLog_Click);
			// 
			// mnuPGFailedTransReport
			// 
			this.mnuPGFailedTransReport.Index = 5;
			this.mnuPGFailedTransReport.Text = "PG &Failed Transaction Report";
            this.mnuPGFailedTransReport.Visible = false;
			this.mnuPGFailedTransReport.Click += new System.EventHandler(this.mnuPGFailedTransReport_Click);
			// 
			// menuPGConfig
			// 
			this.menuPGConfig.Index = 6;
			this.menuPGConfig.Text = "PG &Config";
			this.menuPGConfig.Click += new System.EventHandler(this.menuPGConfig_Click);
			// 
			// mnuPGUploadFile
			// 
			this.mnuPGUploadFile.Index = 7;
			this.mnuPGUploadFile.Text = "Import &File";
			this.mnuPGUploadFile.Click += new System.EventHandler(this.mnuPGUploadFile_Click);
			// 
			// mnuImportFundRpt
			// 
			this.mnuImportFundRpt.Index = 8;
			this.mnuImportFundRpt.Text = "Import Funds &Report";
            this.mnuImportFundRpt.Visible = false;
			this.mnuImportFundRpt.Click += new System.EventHandler(this.mnuImportFundRpt_Click);
            // 
            // mnuPGReconciliation
            // 
            this.mnuPGReconciliation.Index = 9;
            this.mnuPGReconciliation.Text = "PG Reconciliation";
            this.mnuPGReconciliation.Click += new System.EventHandler(this.mnuPGReconciliation_Click);
            // 
            // mnuLoadPeriodicity
            // 
            this.mnuLoadPeriodicity.Index = 10;
            this.mnuLoadPeriodicity.Text = "Load Periodicity";
            this.mnuLoadPeriodicity.Click += new System.EventHandler(this.mnuLoadPeriodicity_Click);
			//
			// mnuFWAutoAccept
			//
			this.mnuFWAutoAccept.Index = 11;
			this.mnuFWAutoAccept.Text = "Fund &Withdrawal Auto Acceptance";
			this.mnuFWAutoAccept.Click += new System.EventHandler(this.mnuFWAutoAccept_Click);
			//
			//mnuAutoFundHoldRpt
			//
			this.mnuAutoFundHoldRpt.Index = 12;
			this.mnuAutoFundHoldRpt.Text = "&Auto Fund Hold Report"; 
			this.mnuAutoFundHoldRpt.Click+=new EventHandler(mnuAutoFundHoldRpt_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 13;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 1;
			this.mnuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuDisclaimer,
																						this.menuODINMangSetting,
																						this.mnuOdinConnectSettings});
			this.mnuSettings.Text = "S&ettings";
			// 
			// mnuDisclaimer
			// 
			this.mnuDisclaimer.Index = 0;
			this.mnuDisclaimer.Text = "&Disclaimer";
			this.mnuDisclaimer.Click += new System.EventHandler(this.mnuDisclaimer_Click);
			// 
			// menuODINMangSetting
			// 
			this.menuODINMangSetting.Index = 1;
			this.menuODINMangSetting.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuODINMangSetting.Text = "&OdinManger Settings";
			this.menuODINMangSetting.Click += new System.EventHandler(this.menuODINMangSetting_Click);
			// 
			// mnuOdinConnectSettings
			// 
			this.mnuOdinConnectSettings.Index = 2;
			this.mnuOdinConnectSettings.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.mnuOdinConnectSettings.Text = "Odin&Connect Details";
            this.mnuOdinConnectSettings.Visible = false;
			this.mnuOdinConnectSettings.Click += new System.EventHandler(this.mnuOdinConnectSettings_Click);
			// 
			// mnuS2S
			// 
			this.mnuS2S.Index = 2;
			this.mnuS2S.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnuHoldView,
																				   this.mnuReleaseTransfer,
																				   this.mnuUserDetails,
																				   this.mnuReleaseView});
			this.mnuS2S.Text = "&S2S";
            this.mnuS2S.Visible = false;
			// 
			// mnuHoldView
			// 
			this.mnuHoldView.Index = 0;
			this.mnuHoldView.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.mnuHoldView.Text = "&Hold View";
			this.mnuHoldView.Click += new System.EventHandler(this.mnuhold_Click);
			// 
			// mnuReleaseTransfer
			// 
			this.mnuReleaseTransfer.Index = 1;
			this.mnuReleaseTransfer.Shortcut = System.Windows.Forms.Shortcut.F8;
			this.mnuReleaseTransfer.Text = "&Release Transfer";
			this.mnuReleaseTransfer.Click += new System.EventHandler(this.mnuRelTxfr_Click);
			// 
			// mnuUserDetails
			// 
			this.mnuUserDetails.Index = 2;
			this.mnuUserDetails.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.mnuUserDetails.Text = "&User Details";
			this.mnuUserDetails.Click += new System.EventHandler(this.mnuUserDetails_Click);
			// 
			// mnuReleaseView
			// 
			this.mnuReleaseView.Index = 3;
			this.mnuReleaseView.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.mnuReleaseView.Text = "Release &View";
			this.mnuReleaseView.Click += new System.EventHandler(this.mnuReleaseView_Click);
			// 
			// menuDPGateway
			// 
			this.menuDPGateway.Index = 3;
			this.menuDPGateway.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuDPConfiguration,
																						  this.menuDPHoldView,
																						  this.menuDPReleaseView,
																						  this.mnuDPUpdateTransaction,
																						  this.mnuDPUpdateTransactionLog,
																						  this.menuDPReport,
																						  this.mnuFailedTransReport,
																						  this.mnDPImportFile,
																						  this.mnuAutoStockHoldReport});
			this.menuDPGateway.Text = "&DP Gateway";
			// 
			// menuDPConfiguration
			// 
			this.menuDPConfiguration.Index = 0;
			this.menuDPConfiguration.Text = "DP &Configuration";
			this.menuDPConfiguration.Click += new System.EventHandler(this.menuDPConfiguration_Click);
			// 
			// menuDPHoldView
			// 
			this.menuDPHoldView.Index = 1;
			this.menuDPHoldView.Text = "&Hold View";
			this.menuDPHoldView.Click += new System.EventHandler(this.menuDPHoldView_Click);
			// 
			// menuDPReleaseView
			// 
			this.menuDPReleaseView.Index = 2;
			this.menuDPReleaseView.Text = "&Release View";
			this.menuDPReleaseView.Click += new System.EventHandler(this.menuDPReleaseView_Click);
			// 
			// mnuDPUpdateTransaction
			// 
			this.mnuDPUpdateTransaction.Index = 3;
			this.mnuDPUpdateTransaction.Text = "DP Update &Transaction";
			this.mnuDPUpdateTransaction.Click += new System.EventHandler(this.mnuDPUpdateTransaction_Click);
			// 
			// mnuDPUpdateTransactionLog
			// 
			this.mnuDPUpdateTransactionLog.Index = 4;
			this.mnuDPUpdateTransactionLog.Text = "DP Update Transaction &Log";
			this.mnuDPUpdateTransactionLog.Click += new System.EventHandler(this.mnuDPUpdateTransactionLog_Click);
			// 
			// menuDPReport
			// 
			this.menuDPReport.Index = 5;
			this.menuDPReport.Text = "DP R&eport";
			this.menuDPReport.Click += new System.EventHandler(this.menuDPReport_Click);
			// 
			// mnuFailedTransReport
			// 
			this.mnuFailedTransReport.Index = 6;
			this.mnuFailedTransReport.Text = "DP &Failed Transaction Report";
            this.mnuFailedTransReport.Visible = false;
			this.mnuFailedTransReport.Click += new System.EventHandler(this.mnuFailedTransReport_Click);
			// 
			// mnDPImportFile
			// 
			this.mnDPImportFile.Index = 7;
			this.mnDPImportFile.Text = "DP &Import File";
			this.mnDPImportFile.Click += new System.EventHandler(this.mnDPImportFile_Click);
			// 
			// mnuAutoStockHoldReport
			// 
			this.mnuAutoStockHoldReport.Index = 8;
			this.mnuAutoStockHoldReport.Text = "Auto &Stock Hold Report";
			this.mnuAutoStockHoldReport.Click += new System.EventHandler(this.mnuAutoStockHoldReport_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 4;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.frmAbout});
			this.mnuHelp.Text = "&Help";
			// 
			// frmAbout
			// 
			this.frmAbout.Index = 0;
			this.frmAbout.Text = "&About";
			this.frmAbout.Click += new System.EventHandler(this.frmAbout_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 441);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clearing the field when the Pay In window closes makes the next Pay In click create a
		/// new window. Without it, the click would call BringToFront on the closed one. Every
		/// FormClosed handler below does the same for its own field.
		/// </summary>
		private void frmPayin_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmpayin = null;
		}

		private void frmpayout_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmpayout = null;
		}

		private void frmholdtransferView_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmholdtransferView = null;
		}

		private void frmdisclaimer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdisclaimer = null;
		}

		private void frmholdview_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmholdview = null;
		}

		private void frmreleasetransfer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmreleasetransfer = null;
		}

		private void frmabout_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmabout = null;
		}

		private void frmodinmanagersettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmodinmanagersettings = null;
		}

		private void frmuserdetails_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmuserdetails = null;
		}

		private void frmodinconnectsettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmodinconnectsettings = null;
		}

		private void frmreleaseview_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmreleaseview = null;
		}

		private void frmodinmanagerstatus_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmodinmanagerstatus = null;
		}

		private void oPGConfig_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			oPGConfig = null;
		}

		private void frmdpconfiguration_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpconfiguration = null;
		}

		private void frmdpholdview_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpholdview = null;
		}

		private void frmdpreleaseview_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpreleaseview = null;
		}

		private void frmodinmanagerdetails_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmodinmanagerdetails = null;
		}
		
		private void frmdpUpdatetransaction_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpUpdatetransaction = null;
		}

		private void frmdpUpdatetransactionLog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpUpdatetransactionLog = null;
		}

		private void frmdpReport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmdpReport = null;
		}

		private void frmpgUpdateTransaction_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmpgUpdateTransaction = null;
		}

		private void frmpgUpdateTransactionLog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmpgUpdateTransactionLog = null;
		}

		private void frmDPFailedTransLog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmDPFailedTransLog = null;
		}

		private void frmPGFailedTransLog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmPGFailedTransLog = null;
		}

        /// <summary>
        /// The field has the same name as its type. The this. prefix makes the field access
        /// explicit, while new frmPGImportFile() in the Click handler still names the type.
        /// </summary>
        private void frmPGImportFile_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.frmPGImportFile = null;
		}

		private void frmImpFundRpt_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmImpFundRpt=null;
		}
		#region Methods
		private void mnuDatabaseConfig_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// When frmpayin is null, no Pay In window is open, so one is built, parented to this
		/// container and shown. Otherwise the existing window is raised. A failure is written to
		/// the log with this method's name.
		/// </summary>
		private void mnuPayIn_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmpayin == null)
				{
					frmpayin = new frmPayIn();	
					// Setting MdiParent before Show makes the window open inside this form, which
					// is allowed because IsMdiContainer is true.
					frmpayin.MdiParent = this;
					// This subscription is what resets frmpayin to null on close. Without it, the
					// field would keep pointing at the closed window.
					frmpayin.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPayin_FormClosed);
					frmpayin.Show();
				}
				else
				{
					frmpayin.BringToFront();
				}
			}
			catch(Exception ex)
			{
                objLogWriter.WriteLog("frmMain","mnuPayIn_Click",ex.Message.ToString());
			}

		}

		/// <summary>
		/// Uses the same open-or-raise pattern as Pay In but has no try block. An exception from
		/// the frmPayOut constructor or from Show therefore leaves this handler uncaught.
		/// </summary>
		private void mnuPayOut_Click(object sender, System.EventArgs e)
		{
			if(frmpayout == null) 
			{
				frmpayout=new frmPayOut();
				frmpayout.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmpayout_FormClosed);
				frmpayout.MdiParent = this;
				frmpayout.Show();
			}
			else
			{
				frmpayout.BringToFront();
			}
		}

		private void mnuDisclaimer_Click(object sender, System.EventArgs e)
		{
			if(frmdisclaimer == null) 
			{			
				frmdisclaimer = new frmDisclaimer();
				frmdisclaimer.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdisclaimer_FormClosed);
				frmdisclaimer.MdiParent = this;
				frmdisclaimer.Show();
			}
			else
			{
				frmdisclaimer.BringToFront();
			}
		}

		/// <summary>
		/// Asks once. On Yes, it sets onClose before calling Close, so the Closing handler skips
		/// its own prompt; on No, nothing happens. Any exception is shown in an error box rather
		/// than logged.
		/// </summary>
		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(MessageBox.Show("Are You Sure You Want To Exit","PGAdmin",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)== DialogResult.Yes)
				{
					onClose = true;
					this.Close();
				}
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message,"PGAdmin",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Opens or raises the Hold View window under the S2S menu. That whole menu is set hidden
		/// in InitializeComponent. An exception here is caught and not reported, so the click
		/// simply has no visible effect.
		/// </summary>
		private void mnuhold_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmholdview == null)
				{
					frmholdview = new frmHoldView();
					frmholdview.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmholdview_FormClosed);
					frmholdview.MdiParent = this;
					frmholdview.Show();
				}
				else
				{
					frmholdview.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
			
		}

		/// <summary>
		/// Opens or raises the S2S Release Transfer window, using the same null-check pattern and
		/// the same silent catch as Hold View.
		/// </summary>
		private void mnuRelTxfr_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmreleasetransfer == null)
				{
					frmreleasetransfer = new frmReleaseTransfer();
					frmreleasetransfer.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmreleasetransfer_FormClosed);
					frmreleasetransfer.MdiParent = this;
					frmreleasetransfer.Show();
				}
				else
				{
					frmreleasetransfer.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// About opens as a non-modal MDI child like the other tools, not as a dialog. Clicking it
		/// again raises the existing instance.
		/// </summary>
		private void frmAbout_Click(object sender, System.EventArgs e)
		{
			try
			{	
				if(frmabout == null) 
				{
					frmabout = new frmAbout();
					frmabout.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmabout_FormClosed);
					frmabout.MdiParent = this;
					frmabout.Show();
				}
				else
				{
					frmabout.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises frmOdinManagerSettings. The OdinManager Settings item in the Settings
		/// menu is wired to menuODINMangSetting_Click instead, which opens frmOdinManagerDetails.
		/// </summary>
		private void mnuODINMANAGER_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmodinmanagersettings == null)
				{
					frmodinmanagersettings = new frmOdinManagerSettings();
					frmodinmanagersettings.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmodinmanagersettings_FormClosed);
					frmodinmanagersettings.MdiParent = this;
					frmodinmanagersettings.Show();
				}
				else
				{
					frmodinmanagersettings.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the S2S User Details window, which is reached from the menu hidden at
		/// design time.
		/// </summary>
		private void mnuUserDetails_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmuserdetails == null)
				{
					frmuserdetails = new frmUserDetails();
					frmuserdetails.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmuserdetails_FormClosed);
					frmuserdetails.MdiParent = this;
					frmuserdetails.Show();
				}
				else
				{
					frmuserdetails.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the OdinConnect settings window. Its menu item carries the F6 shortcut
		/// but is set hidden in InitializeComponent.
		/// </summary>
		private void mnuOdinConnectSettings_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmodinconnectsettings == null)
				{
					frmodinconnectsettings = new frmOdinConnectSettings();
					frmodinconnectsettings.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmodinconnectsettings_FormClosed);
					frmodinconnectsettings.MdiParent = this;
					frmodinconnectsettings.Show();
				}
				else
				{
					frmodinconnectsettings.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}
		
		/// <summary>
		/// Runs for every close request. Example: File, then Exit, then Yes sets onClose to true;
		/// Close() raises this event; the check fails and no second box appears. Closing from the
		/// title bar leaves onClose false, so the box appears here.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(!onClose)
				{
					// e.Cancel is set only on No. Yes, or an exception before the box returns
					// (which the catch swallows), lets the form close.
					if(MessageBox.Show("Are you sure you want to Exit","PGAdmin",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)== DialogResult.No)
						e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the S2S Release View window. Its item carries the F10 shortcut and sits
		/// in the S2S menu that is hidden at design time.
		/// </summary>
		private void mnuReleaseView_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmreleaseview == null)
				{
					frmreleaseview = new frmReleaseView();
					frmreleaseview.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmreleaseview_FormClosed);
					frmreleaseview.MdiParent = this;
					frmreleaseview.Show();
				}
				else
				{
					frmreleaseview.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises frmOdinManagerStatus with the same single-instance pattern, clearing its
		/// field through frmodinmanagerstatus_FormClosed.
		/// </summary>
		private void mnuOdinMgrStaus_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmodinmanagerstatus == null)
				{
					frmodinmanagerstatus = new frmOdinManagerStatus();
					frmodinmanagerstatus.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmodinmanagerstatus_FormClosed);
					frmodinmanagerstatus.MdiParent = this;
					frmodinmanagerstatus.Show();
				}
				else
				{
					frmodinmanagerstatus.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}
		#endregion

		/// <summary>
		/// Runs once before the window first appears. The log writer is created first because the
		/// catch below writes through it. Next, three menus are set from string settings compared
		/// exactly, and CheckLicense finally decides the two auto hold report items.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			try
			{
				objLogWriter = new LogWriter(PGConfigManager.PG_PGLog);
				// The title is "PGAdmin V" followed by the trimmed version setting; for example, a
				// setting of " X " gives "PGAdmin VX".
				this.Text = "PGAdmin V"+PGConfigManager.PG_PGAdminVersion.Trim() ;

                // Only the exact value ON shows the DP Gateway menu. Lower-case on, an empty
                // string, null or any other text hides it, along with every DP item beneath it.
                if (PGConfigManager.PG_DPView == "ON")

                    menuDPGateway.Visible = true;

                else

                    menuDPGateway.Visible = false;

                // This test has the opposite sense: only the exact value 0 hides DP Report, and
                // any other value, empty included, shows it. It matters only when DP Gateway
                // itself is visible.
                if (PGConfigManager.PG_AdvRpt == "0")

                    this.menuDPReport.Visible = false;

                else

                    this.menuDPReport.Visible = true;


                // Disable greys out PG Reconciliation but leaves it visible in the File menu; any
                // other value enables it.
                if (PGConfigManager.PG_RECONCILIATIONMENU == "Disable")

                    this.mnuPGReconciliation.Enabled = false;

                else

                    this.mnuPGReconciliation.Enabled = true;

				//------------AutoFundHold Report --------------
				CheckLicense();

			}
			catch(Exception ex) 
			{
				// If a step above throws, the remaining steps are skipped. For example, a failure
				// before CheckLicense leaves both auto hold report items at their designer
				// default, which is visible.
				objLogWriter.WriteLog("frmMain.cs","frmMain_Load",ex.ToString());
			}
			
		}

		/// <summary>
		/// Opens or raises the PG configuration window. An exception is caught and discarded here,
		/// as in the other handlers with a bare catch.
		/// </summary>
		private void menuPGConfig_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (oPGConfig == null)
				{
					oPGConfig = new frmPGConfiguration();
					oPGConfig.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.oPGConfig_FormClosed);
					oPGConfig.MdiParent = this;
					oPGConfig.Show();
				}
				else
				{
					oPGConfig.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the DP Configuration window. This handler is reachable only while DP
		/// Gateway is shown, which requires PG_DPView to be ON.
		/// </summary>
		private void menuDPConfiguration_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmdpconfiguration == null)
				{
					frmdpconfiguration = new frmDPConfiguration();
					frmdpconfiguration.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpconfiguration_FormClosed);
					frmdpconfiguration.MdiParent = this;
					frmdpconfiguration.Show();
				}
				else
				{
					frmdpconfiguration.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the DP Hold View window, a separate form and field from the S2S Hold
		/// View.
		/// </summary>
		private void menuDPHoldView_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmdpholdview == null)
				{
					frmdpholdview = new frmDPHoldView();
					frmdpholdview.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpholdview_FormClosed);
					frmdpholdview.MdiParent = this;
					frmdpholdview.Show();
				}
				else
				{
					frmdpholdview.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the DP Release View window, a separate form and field from the S2S
		/// Release View.
		/// </summary>
		private void menuDPReleaseView_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (frmdpreleaseview == null)
				{
					frmdpreleaseview = new frmDPReleaseView();
					frmdpreleaseview.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpreleaseview_FormClosed);
					frmdpreleaseview.MdiParent = this;
					frmdpreleaseview.Show();
				}
				else
				{
					frmdpreleaseview.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}
		
		/// <summary>
		/// The OdinManager Settings item (F5) lands here and opens frmOdinManagerDetails, not
		/// frmOdinManagerSettings.
		/// </summary>
		private void menuODINMangSetting_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmodinmanagerdetails == null)
				{
					frmodinmanagerdetails = new frmOdinManagerDetails();
					frmodinmanagerdetails.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmodinmanagerdetails_FormClosed);
					frmodinmanagerdetails.MdiParent = this;
					frmodinmanagerdetails.Show();
				}
				else
				{
					frmodinmanagerdetails.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the DP Update Transaction window with the same single-instance pattern.
		/// </summary>
		private void mnuDPUpdateTransaction_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmdpUpdatetransaction == null) 
				{
					frmdpUpdatetransaction= new frmDPUpdateTransaction();
					frmdpUpdatetransaction.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpUpdatetransaction_FormClosed);
					frmdpUpdatetransaction.MdiParent = this;
					frmdpUpdatetransaction.Show();
				}
				else
				{
					frmdpUpdatetransaction.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the DP Update Transaction Log window. Its field is cleared by
		/// frmdpUpdatetransactionLog_FormClosed.
		/// </summary>
		private void mnuDPUpdateTransactionLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmdpUpdatetransactionLog == null) 
				{
					frmdpUpdatetransactionLog = new frmDPUpdateTransactionLog();
					frmdpUpdatetransactionLog.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpUpdatetransactionLog_FormClosed);
					frmdpUpdatetransactionLog.MdiParent = this;
					frmdpUpdatetransactionLog.Show();
				}
				else
				{
					frmdpUpdatetransactionLog.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises DP Report. The item is hidden when PG_AdvRpt is 0, and a hidden item
		/// cannot be clicked from the menu.
		/// </summary>
		private void menuDPReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmdpReport == null) 
				{
					frmdpReport = new frmDPReport();
					frmdpReport.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmdpReport_FormClosed);
					frmdpReport.MdiParent = this;
					frmdpReport.Show();
				}
				else
				{
					frmdpReport.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the PG Update Transaction window, listed under File.
		/// </summary>
		private void mnuPGUpdateTransaction_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmpgUpdateTransaction == null) 
				{
					frmpgUpdateTransaction = new frmPGUpdateTransaction();
					frmpgUpdateTransaction.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmpgUpdateTransaction_FormClosed);
					frmpgUpdateTransaction.MdiParent = this;
					frmpgUpdateTransaction.Show();
				}
				else
				{
					frmpgUpdateTransaction.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Opens or raises the PG Update Transaction Log window, listed under File.
		/// </summary>
		private void mnuPGUpdateTransactionLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(frmpgUpdateTransactionLog == null) 
				{
					frmpgUpdateTransactionLog = new frmPGUpdateTransactionLog();
					frmpgUpdateTransactionLog.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmpgUpdateTransactionLog_FormClosed);
					frmpgUpdateTransactionLog.MdiParent = this;
					frmpgUpdateTransactionLog.Show();
				}
				else
				{
					frmpgUpdateTransactionLog.BringToFront();
				}
			}
			catch(Exception ex)
			{
				ex.Message.ToString();
			}
		}

		/// <summary>
		/// Handles F4, Hold/Transfer View. There is no try block, so construction errors are not
		/// caught here.
		/// </summary>
		private void mnuHoldTrnsfrView_Click(object sender, System.EventArgs e)
		{
			if(frmholdtransferView == null) 
			{
				frmholdtransferView = new frmHoldTransferView();
				frmholdtransferView.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmholdtransferView_FormClosed);
				frmholdtransferView.MdiParent = this;
				frmholdtransferView.Show();
			}
			else
			{
				frmholdtransferView.BringToFront();
			}
		}

		/// <summary>
		/// Opens or raises the DP failed transaction log. Its menu item is set hidden in
		/// InitializeComponent.
		/// </summary>
		private void mnuFailedTransReport_Click(object sender, System.EventArgs e)
		{
            if(frmDPFailedTransLog == null) 
            {
                frmDPFailedTransLog = new frmDPFailedTransactionLog();
                frmDPFailedTransLog.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDPFailedTransLog_FormClosed);
                frmDPFailedTransLog.MdiParent = this;
                frmDPFailedTransLog.Show();
            }
            else
            {
                frmDPFailedTransLog.BringToFront();
            }
		}

		/// <summary>
		/// Opens or raises the PG failed transaction log. Its menu item under File is also set
		/// hidden in InitializeComponent.
		/// </summary>
		private void mnuPGFailedTransReport_Click(object sender, System.EventArgs e)
		{
			if(frmPGFailedTransLog == null) 
			{
				frmPGFailedTransLog = new frmPGFailedTransactionLogs();
				frmPGFailedTransLog.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPGFailedTransLog_FormClosed);
				frmPGFailedTransLog.MdiParent = this;
				frmPGFailedTransLog.Show();
			}
			else
			{
				frmPGFailedTransLog.BringToFront();
			}								   
		}

		/// <summary>
		/// Handles the File menu's Import File item. Every reference goes through this. because the
		/// field and its type share a name.
		/// </summary>
		private void mnuPGUploadFile_Click(object sender, System.EventArgs e)
		{
            if (this.frmPGImportFile == null)
			{
                this.frmPGImportFile = new frmPGImportFile();
                this.frmPGImportFile.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPGImportFile_FormClosed);
                this.frmPGImportFile.MdiParent = this;
                this.frmPGImportFile.Show();
			}
			else
			{
                this.frmPGImportFile.BringToFront();
			}
		}

		/// <summary>
		/// Opens or raises the import funds report. Its menu item is set hidden in
		/// InitializeComponent.
		/// </summary>
		private void mnuImportFundRpt_Click(object sender, System.EventArgs e)
		{
			if(frmImpFundRpt==null)
			{
				frmImpFundRpt = new frmPGImportFundsReport();
				frmImpFundRpt.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImpFundRpt_FormClosed);
				frmImpFundRpt.MdiParent = this;
                frmImpFundRpt.Show();
			}
			else
			{
				frmImpFundRpt.BringToFront();
			}
		}

		/// <summary>
		/// When Load disables this item (PG_RECONCILIATIONMENU is Disable), the menu does not raise
		/// Click, so this handler does not run from the menu.
		/// </summary>
		private void mnuPGReconciliation_Click(object sender, System.EventArgs e)
		{
           if (objfrmPGReconcialtion == null)
			{
               objfrmPGReconcialtion = new frmPGReconcilation();
               objfrmPGReconcialtion.MdiParent = this;
               objfrmPGReconcialtion.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.objfrmPGReconcialtion_FormClosed);
               objfrmPGReconcialtion.Show();
			}
			else
			{
               objfrmPGReconcialtion.BringToFront();
			}
		}

		/// <summary>
		/// Opens or raises the fund withdrawal auto acceptance window. Here MdiParent is set before
		/// FormClosed is hooked, which makes no difference because both happen before Show.
		/// </summary>
		private void mnuFWAutoAccept_Click(object sender, System.EventArgs e)
		{  
		   if(objfrmPGFundWithdrawAutoAcceptance== null)
			{
               objfrmPGFundWithdrawAutoAcceptance = new PaymentGW_Admin.frmPGFundWithdrawAutoAcceptance();
			   objfrmPGFundWithdrawAutoAcceptance.MdiParent = this;
			   objfrmPGFundWithdrawAutoAcceptance.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.objfrmPGFundWithdrawAutoAcceptance_FormClosed);
			   objfrmPGFundWithdrawAutoAcceptance.Show();
			}
			else
			{
               objfrmPGFundWithdrawAutoAcceptance.BringToFront();
			}
		}
        /// <summary>
        /// Clears the reconciliation field, so the next click builds a new window.
        /// </summary>
        private void objfrmPGReconcialtion_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			objfrmPGReconcialtion = null;
		}

		private void objfrmPGFundWithdrawAutoAcceptance_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			
			objfrmPGFundWithdrawAutoAcceptance=null;
		}

		/// <summary>
		/// Opens or raises the Load Periodicity window from PaymentGW_Admin, using the same
		/// null-check pattern.
		/// </summary>
		private void mnuLoadPeriodicity_Click(object sender, System.EventArgs e)
		{
			if(objfrmLoadPeriodicity==null)
            {
                objfrmLoadPeriodicity = new PaymentGW_Admin.frmLoadPeriodicity();
                objfrmLoadPeriodicity.MdiParent = this;
                objfrmLoadPeriodicity.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.objfrmLoadPeriodicity_FormClosed);
                objfrmLoadPeriodicity.Show();
            }
            else
            {
                objfrmLoadPeriodicity.BringToFront();
            } 
		}

		private void objfrmLoadPeriodicity_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.objfrmLoadPeriodicity =null;
		}
		
		/// <summary>
		/// Opens or raises the DP Import File window under the DP Gateway menu.
		/// </summary>
		private void mnDPImportFile_Click(object sender, System.EventArgs e)
		{
			if(objfrmDPImport== null)
			{
				objfrmDPImport = new frmDPImport();
				objfrmDPImport.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.objfrmDPImport_FormClosed);
				objfrmDPImport.MdiParent = this;
				objfrmDPImport.Show();
			}
			else
			{
				objfrmDPImport.BringToFront();
			}
		}

		private void objfrmDPImport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			objfrmDPImport = null;
		}

		#region Auto Fund and Stock Hold Report

		/// <summary>
		/// Both report items start hidden. They are shown only when the LicensingStatus app setting
		/// is exactly ON, MAIN_PAGE_TITLE_HTML5 contains the literal in the condition, and the
		/// matching feature setting is ON. Example: licensing ON, a matching title,
		/// PG_BOB_AUTO_FUNDHOLD ON and DP_BOB_AUTO_STOCKHOLD OFF shows only Auto Fund Hold Report.
		/// </summary>
		private void CheckLicense()
		{
          bool blnCheckAutoFundHold = false;
		  bool blnCheckStockHoldRpt = false;
		  try
		  {
              // A missing LicensingStatus key gives null, which fails the == comparison instead of
              // throwing. The && stops before reading the title when licensing is not ON.
              if (Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LicensingStatus"]) == "ON" && ConfigManager.MAIN_PAGE_TITLE_HTML5.Contains("12.0.5.0"))
		    {
                if (PGConfigManager.PG_BOB_AUTO_FUNDHOLD == "ON")
                    blnCheckAutoFundHold = true;
                if (ConfigManager.DP_BOB_AUTO_STOCKHOLD == "ON")
                    blnCheckStockHoldRpt = true;
		    }
		  }
		  catch(Exception ex)
		  {
              // The exception is only logged. The assignments after this block still run with
              // whatever the flags held when it was thrown.
              objLogWriter.WriteLog("frmMain.cs","CheckLicense",ex.ToString());
		  }
		   // The assignments sit outside the try, so each item ends up visible only if its flag
		   // was set. This overrides the designer default of visible.
		   mnuAutoFundHoldRpt.Visible= blnCheckAutoFundHold;
		   this.mnuAutoStockHoldReport.Visible = blnCheckStockHoldRpt;
		}

		/// <summary>
		/// Opens or raises the auto fund hold report, which can be reached only when CheckLicense
		/// left its item visible.
		/// </summary>
		private void mnuAutoFundHoldRpt_Click(object sender, System.EventArgs e)
		{
			if(objAutoFundHoldReport ==null) 
			{
				objAutoFundHoldReport = new PaymentGW_Admin.frmAutoFundHoldReport();
				objAutoFundHoldReport .FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.objAutoFundHoldReport_FormClosed);
				objAutoFundHoldReport .MdiParent = this;
				objAutoFundHoldReport.Show();
			}
			else
			{
				objAutoFundHoldReport.BringToFront();
			}
		}

		private void objAutoFundHoldReport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			objAutoFundHoldReport = null ;
        }
		/// <summary>
		/// Opens or raises the auto stock hold report under DP Gateway, which needs both that menu
		/// and this item to be visible.
		/// </summary>
		private void mnuAutoStockHoldReport_Click(object sender, System.EventArgs e)
		{
			if(objAutoStockHoldReport == null)
			{
				objAutoStockHoldReport = new PaymentGW_Admin.frmAutoStockHoldReport();
				objAutoStockHoldReport.FormClosed +=new System.Windows.Forms.FormClosedEventHandler(this.objAutoStockHoldReport_FormClosed);
				objAutoStockHoldReport.MdiParent = this;
				objAutoStockHoldReport.Show();
			}
			else
			{
				objAutoStockHoldReport.BringToFront();
			}

		}

		private void objAutoStockHoldReport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			objAutoStockHoldReport = null;
        }
		#endregion
    }
}
