/*
 * Runs the PG Config screen end to end against the payment gateway database. Each test opens the
 * main window through the PG Config menu handler, switches to one tab, sets controls found by
 * their field names, and calls the tab's click handlers directly. It then checks both the message
 * the screen showed and the rows it wrote. A MessageBoxes instance answers the boxes, and its Last
 * or Texts supply the message to assert. The database is shared state: several tests add rows and
 * delete them again, and the checks rely on rows these tests never create, such as product 1, bank
 * HDFC and vendor bank 1001 under ATOMPG.
 */
using System;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, not in parallel. That matters here
    /// because they share one database and the process-wide Application.OpenForms list that
    /// MessageBoxes scans.
    /// </summary>
    [Collection("Hosts")]
    public class PGConfigTests
    {
        /// <summary>
        /// Runs the SQL on the payment gateway connection string and returns its single result. The
        /// tests use it for reads and, once, for an insert.
        /// </summary>
        private static object Scalar(string strSql)
        {
            return Db.Scalar(GenericConfigManager.PG_CONN_STRING, strSql);
        }

        /// <summary>File > PG Config, then the named tab.</summary>
        private static frmPGConfiguration Open(out frmMain objMain, string strTab)
        {
            // objMain receives the main window, which each test closes at its end.
            frmPGConfiguration frm = FormDriver.Open<frmPGConfiguration>(out objMain, "menuPGConfig_Click");
            FormDriver.Get<TabControl>(frm, "tbcPGAdmin").SelectedTab = FormDriver.Get<TabPage>(frm, strTab);
            // Processes queued window messages so that the tab change is handled before the caller
            // reads the tab's controls.
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void PeriodicityTabSavesThePGPeriodicitiesOfAVersion()
        {
            frmMain objMain;
            // The answerer is created before the form opens, so boxes shown while the screen loads
            // are answered too.
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbPeriodicity");
                // The assertions after this pin the starting contents of both lists, which the
                // item indexes used below depend on.
                FormDriver.Get<ComboBox>(frm, "cmbManagerVersion1").SelectedValue = "10.0.0.0";
                ListView lvAll = FormDriver.Get<ListView>(frm, "lbPeriodicity"), lvPG = FormDriver.Get<ListView>(frm, "lvSelectedPeriodicity");
                Assert.Equal("NSE Derivatives Expiry", lvAll.Items[0].Text);
                Assert.Equal(3, lvPG.Items.Count);

                lvAll.Items[0].Selected = true;
                FormDriver.Call(frm, "lbPeriodicity_DoubleClick");
                // Clearing the PG list's selection first means only item 2 is selected when
                // cmdDeSelect_Click runs.
                lvPG.SelectedItems.Clear();
                lvPG.Items[2].Selected = true;
                Assert.Equal("NSE Derivatives Daily", lvPG.Items[2].Text);
                FormDriver.Call(frm, "cmdDeSelect_Click");
                FormDriver.Call(frm, "cmdPeriodicityOk_Click");
                Assert.Equal("Periodicity Details saved successfully", objBoxes.Last);
                // The two checks cover both directions of the save: one periodicity switched off
                // and one switched on.
                Assert.Equal("0", Scalar("SELECT sActive FROM tbl_PeriodicityMaster WHERE nPeriodicityId = 201"));
                Assert.Equal("1", Scalar("SELECT sActive FROM tbl_PeriodicityMaster WHERE nPeriodicityId = 202"));
                // Close runs inside the using block, so the timer still answers any box that
                // closing shows.
                objMain.Close();
            }
        }

        [Fact]
        public void ProductMasterTabSavesAProductWithItsMarketSegmentsAndDeletesIt()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbProductMaster");
                ComboBox cmbProduct = FormDriver.Get<ComboBox>(frm, "cmbProductName");
                ListView lvSegments = FormDriver.Get<ListView>(frm, "lvOdinPeriodicities"), lvMapped = FormDriver.Get<ListView>(frm, "lvMappedOdinPeriodicities");
                // Typing a name that is not in the list makes the save create a new product. Its
                // generated id is then looked up by name and version.
                cmbProduct.Text = "COMMODITY";
                FormDriver.Get<ListView>(frm, "lstManagerVersion").Items[0].Selected = true;
                Assert.Equal(new[] { "NSE Cash", "NSE Derivatives" }, new[] { lvSegments.Items[0].Text, lvSegments.Items[1].Text });
                // Select all fills the mapped list, where each entry reads as segment name, then "
                // # ", then version.
                FormDriver.Call(frm, "btnSelectAllOdinPeriodicities_Click");
                lvMapped.Items[0].Selected = true;
                // Moving the first mapped entry down swaps the pair, so NSE Derivatives comes
                // first. The stored sequence follows list order, which the nSequence = 1 check
                // below reads back as segment id 2.
                FormDriver.Call(frm, "btnDown_Click");
                Assert.Equal("NSE Derivatives # 10.0.0.0", lvMapped.Items[0].Text);
                FormDriver.Call(frm, "cmdMapPeriodicity_Click");
                Assert.Equal("Product mapped to selected PG Market Segments.", objBoxes.Last);
                string strId = Convert.ToString(Scalar("SELECT sProductId FROM tbl_ProductMaster WHERE sProductName = 'COMMODITY' AND sVersionNumber = '10.0.0.0'"));
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT nMarketSegmentId FROM tbl_PGMappedMarketSegment WHERE sProductId = '" + strId + "' AND nSequence = 1")));

                // Picking the saved product by id reloads the mapped list from storage, so the
                // order checked here is the order saved above.
                cmbProduct.SelectedValue = strId;
                Assert.Equal(new[] { "NSE Derivatives # 10.0.0.0", "NSE Cash # 10.0.0.0" }, new[] { lvMapped.Items[0].Text, lvMapped.Items[1].Text });
                FormDriver.Call(frm, "cmdDelete_Click");
                Assert.Equal("Product deleted successfully", objBoxes.Last);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tbl_ProductMaster WHERE sProductId = '" + strId + "'")));
                objMain.Close();
            }
        }

        [Fact]
        public void ProductTabSavesDisplayNameBankModeAndPeriodicities()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbExchangeDetails");
                FormDriver.Get<ComboBox>(frm, "cmbManagerVersion2").SelectedValue = "10.0.0.0";
                ComboBox cmbProduct = FormDriver.Get<ComboBox>(frm, "cmbExchangeSelection");
                TextBox txtDisplayName = FormDriver.Get<TextBox>(frm, "txtDisplayName");
                ListView lvAvailable = FormDriver.Get<ListView>(frm, "lvPGPeriodicity"), lvMapped = FormDriver.Get<ListView>(frm, "lvPGMappedPeriodicity");
                // Choosing product 1 loads its stored display name, bank mode and mapped
                // periodicities into the controls asserted below.
                cmbProduct.SelectedValue = "1";
                Assert.Equal("Equity", txtDisplayName.Text);
                Assert.True(FormDriver.Get<RadioButton>(frm, "rdbtnAllBanks").Checked);
                Assert.Equal(new[] { "NSE Cash Daily - 101", "NSE Cash Expiry - 102" }, new[] { lvAvailable.Items[0].Text, lvAvailable.Items[1].Text });
                Assert.True(lvMapped.Items[0].Checked);

                lvAvailable.Items[1].Selected = true;
                // After the save, periodicity 101 is expected inactive and 102 active, matching
                // the one mapped entry unchecked and the one entry added here.
                FormDriver.Call(frm, "btnAddPGPeriodicity_Click");
                lvMapped.Items[0].Checked = false;
                txtDisplayName.Text = "Equity Cash";
                FormDriver.Get<RadioButton>(frm, "rdbtnMappedBanks").Checked = true;
                FormDriver.Call(frm, "btnSavePPMapping_Click");
                Assert.Equal("Mapping Details saved successfully", objBoxes.Last);
                // 1 is what the Mapped Banks option is expected to store. The row is found by the
                // new display name, so a rename that was not saved also fails here.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT nBankMapping FROM tbl_ProductDisplayDetails WHERE sProductId = '1' AND sDisplayName = 'Equity Cash'")));
                Assert.Equal("0", Scalar("SELECT sActive FROM tbl_PGMappedPeriodicity WHERE sProductId = '1' AND nPGPeriodicityId = 101"));
                Assert.Equal("1", Scalar("SELECT sActive FROM tbl_PGMappedPeriodicity WHERE sProductId = '1' AND nPGPeriodicityId = 102"));

                // Product 2 takes the display name that product 1 now holds, and the save is
                // refused; the uniqueness check spans products.
                cmbProduct.SelectedValue = "2";
                txtDisplayName.Text = "Equity Cash";
                FormDriver.Call(frm, "btnSavePPMapping_Click");
                Assert.Equal("Display Name already exists for another product", objBoxes.Last);
                objMain.Close();
            }
        }

        [Fact]
        public void BankDetailsTabUpdatesUrlsAndCredentialsAndDeletesTheBank()
        {
            // The bank is inserted straight into tbl_BankMaster before the screen opens, so the
            // bank combo loads it. The delete at the end of the test removes it again.
            Scalar("INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL) VALUES ('PNBHOLD', 'PNB Lien', 'http://127.0.0.1:8089/pnbhold', 'http://127.0.0.1:8089/return')");
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbBank");
                ComboBox cmbBank = FormDriver.Get<ComboBox>(frm, "cmbBankBankName");
                TextBox txtPassword = FormDriver.Get<TextBox>(frm, "txtAuthPassword"), txtReconURL = FormDriver.Get<TextBox>(frm, "txtReconURL");
                cmbBank.SelectedValue = "PNBHOLD";
                Assert.Equal("http://127.0.0.1:8089/pnbhold", FormDriver.Get<TextBox>(frm, "txtBankBankURL").Text);
                Assert.True(FormDriver.Get<RadioButton>(frm, "rdReconNo").Checked);

                FormDriver.Get<RadioButton>(frm, "rdReconYes").Checked = true;
                txtReconURL.Text = "http://127.0.0.1:8089/pnbhold/recon";
                FormDriver.Get<TextBox>(frm, "txtAuthUserName").Text = "pnbuser";
                txtPassword.Text = "Pnb@123";
                FormDriver.Call(frm, "cmdBankUpdate_Click");
                Assert.Equal("Bank details updated successfully", objBoxes.Last);
                string strStored = Convert.ToString(Scalar("SELECT sPassword FROM tbl_BankCredentials WHERE sBankId = 'PNBHOLD'"));
                // The password is stored encoded rather than as typed, and Functions.Decrypting
                // turns the stored text back into the typed one.
                Assert.NotEqual("Pnb@123", strStored);
                Assert.Equal("Pnb@123", Functions.Decrypting(strStored));

                // Blanking the boxes and moving to another bank and back forces a reload. The
                // values asserted next must therefore come from the stored row, with the password
                // decoded for display.
                txtPassword.Text = txtReconURL.Text = "";
                cmbBank.SelectedValue = "HDFC";
                cmbBank.SelectedValue = "PNBHOLD";
                Assert.Equal("Pnb@123", txtPassword.Text);
                Assert.Equal("http://127.0.0.1:8089/pnbhold/recon", txtReconURL.Text);
                FormDriver.Call(frm, "cmdBankDelete_Click");
                Assert.Equal("Bank details deleted successfully", objBoxes.Last);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tbl_BankMaster WHERE sBankId = 'PNBHOLD'")));
                objMain.Close();
            }
        }

        [Fact]
        public void VendorBanksTabAddsUpdatesAndDeletesAVendorBank()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbMappedBanks");
                ComboBox cmbAggregator = FormDriver.Get<ComboBox>(frm, "cmbMappingBankName"), cmbVendor = FormDriver.Get<ComboBox>(frm, "cmbMappedBankName");
                TextBox txtDisplayName = FormDriver.Get<TextBox>(frm, "txtMappedBankDisplayName");
                FormDriver.Get<RadioButton>(frm, "optAddDetails").Checked = true;
                // In add mode the aggregator is chosen first and the vendor bank id is typed next.
                cmbAggregator.SelectedValue = "ATOMPG";
                TextBox txtVendorId = FormDriver.Get<TextBox>(frm, "txtMappedBankId");
                txtVendorId.Text = "1003";
                // The link handler runs with null sender and event arguments.
                FormDriver.Call(frm, "lnkCheckAvailability_LinkClicked", null, null);
                Assert.Equal("The Vendor Bank Id is available to be Mapped with the PaymentGateway Bank", objBoxes.Last);
                txtDisplayName.Text = "ATOM SBI";
                FormDriver.Call(frm, "cmdUpdateMappedBank_Click");
                Assert.Equal("Vendor Bank added successfully", objBoxes.Last);
                // The id is typed again so the second check runs on 1003, whatever the save left
                // in the box.
                txtVendorId.Text = "1003";
                FormDriver.Call(frm, "lnkCheckAvailability_LinkClicked", null, null);
                Assert.Equal("The Vendor Bank Id is already mapped with the PaymentGateway Bank", objBoxes.Last);

                FormDriver.Get<RadioButton>(frm, "optUpdateDetails").Checked = true;
                cmbAggregator.SelectedValue = "ATOMPG";
                // In update mode, choosing the aggregator and then the vendor id loads that vendor
                // bank's stored display name.
                cmbVendor.SelectedValue = "1003";
                Assert.Equal("ATOM SBI", txtDisplayName.Text);
                // Another vendor bank already holds ATOM HDFC Bank as its display name (the
                // Merchant tab lists it under ATOMPG), so this update is refused.
                txtDisplayName.Text = "ATOM HDFC Bank";
                FormDriver.Call(frm, "cmdUpdateMappedBank_Click");
                Assert.Equal("Vendor Bank Display Name already exists\nPlease enter another display name for the Vendor Bank", objBoxes.Last);
                txtDisplayName.Text = "ATOM State Bank";
                FormDriver.Get<RadioButton>(frm, "optMappedBankInactive").Checked = true;
                FormDriver.Call(frm, "cmdUpdateMappedBank_Click");
                Assert.Equal("Vendor Bank details updated successfully", objBoxes.Last);
                // Name and active flag are joined in SQL so that one scalar checks both. The
                // Inactive option is stored as sActive 0.
                Assert.Equal("ATOM State Bank|0", Scalar("SELECT sMappedBankName + '|' + sActive FROM tbl_PGMappedBanks WHERE sMappedBankId = '1003'"));

                FormDriver.Call(frm, "cmdDeleteMappedBank_Click");
                Assert.Equal("Vendor Bank deleted successfully", objBoxes.Last);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tbl_PGMappedBanks WHERE sMappedBankId = '1003'")));
                objMain.Close();
            }
        }

        [Fact]
        public void BankMappingTabSavesOnOffStateAndAddsAndRemovesAMapping()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbBankStatus");
                TreeView tvBanks = FormDriver.Get<TreeView>(frm, "tvMappedBanks");
                TextBox txtBankId = FormDriver.Get<TextBox>(frm, "txtWABankId");
                ComboBox cmbVendor = FormDriver.Get<ComboBox>(frm, "cmbVendorBanks");
                CheckBox chkDirect = FormDriver.Get<CheckBox>(frm, "chkDirectBank");
                // Node names join bank id, vendor bank id, aggregator and a final flag with '|'.
                // The direct HDFC node has an empty aggregator part and its own id as the vendor
                // id.
                Assert.Equal(new[] { "HDFC|HDFC||N", "HDFC|1001|ATOMPG|Y" }, new[] { tvBanks.Nodes[0].Nodes[0].Name, tvBanks.Nodes[0].Nodes[1].Name });
                // Setting Checked to true first makes the following false a real change, so
                // CheckedChanged is raised even if the box started unchecked.
                chkDirect.Checked = true;
                chkDirect.Checked = false;
                Assert.True(tvBanks.Nodes[0].Nodes[1].Checked);
                FormDriver.Call(frm, "btnUpdateMapping_Click");
                Assert.Equal("Details updated successfully", objBoxes.Last);
                // MAX over the rows with an empty aggregator id is 0 only when none of them is
                // above 0, so the left half shows every direct mapping was switched off. The right
                // half shows that vendor 1001, whose node stayed checked, kept status 1.
                Assert.Equal("0|1", Scalar("SELECT MAX(nStatus) FROM tbl_PGBankMapping WHERE sAggregatorBankId = ''") + "|" + Scalar("SELECT nStatus FROM tbl_PGBankMapping WHERE sMappedBankId = '1001'"));
                chkDirect.Checked = true;
                FormDriver.Call(frm, "btnUpdateMapping_Click");

                // The same bank and vendor are saved twice: the first pass adds the mapping and
                // the second must be refused. The last two texts check that pair in order. Vendor
                // values read as vendor id, then '|', then aggregator.
                for (int i = 0; i < 2; i++)
                {
                    txtBankId.Text = "SBI";
                    cmbVendor.SelectedValue = "1002|ATOMPG";
                    FormDriver.Call(frm, "btnSaveBankStatus_Click");
                }
                Assert.Equal(new[] { "Mapping added successfully", "ATOMPG bank already exist for State Bank of India" }, objBoxes.Texts.GetRange(objBoxes.Texts.Count - 2, 2));
                // Nodes.Find with true searches every level by node name, here the name the new
                // mapping gets. Double-clicking it loads the mapping back into the entry fields.
                tvBanks.SelectedNode = tvBanks.Nodes.Find("SBI|1002|ATOMPG|Y", true)[0];
                FormDriver.Call(frm, "tvMappedBanks_NodeMouseDoubleClick", null, null);
                Assert.Equal("SBI", txtBankId.Text);
                FormDriver.Call(frm, "btnRemoveMapping_Click");
                Assert.Equal("Mapping removed successfully", objBoxes.Last);
                Assert.Empty(tvBanks.Nodes.Find("SBI|1002|ATOMPG|Y", true));

                // The first child of the first bank is the direct HDFC mapping asserted at the
                // start, and double-clicking it must be refused.
                tvBanks.SelectedNode = tvBanks.Nodes[0].Nodes[0];
                FormDriver.Call(frm, "tvMappedBanks_NodeMouseDoubleClick", null, null);
                Assert.Equal("System defined bank mapping cannot be remapped/removed", objBoxes.Last);
                objMain.Close();
            }
        }

        [Fact]
        public void MemberDetailsTabAddsModifiesAndDeletesAMember()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbMemberDetails");
                ComboBox cmbMember = FormDriver.Get<ComboBox>(frm, "cmbMember");
                TextBox txtName = FormDriver.Get<TextBox>(frm, "txtMemberName"), txtPassword = FormDriver.Get<TextBox>(frm, "txtMemberPwd");
                // The same new member is submitted twice, with -1 chosen in the member combo each
                // time. The first pass stores it and the second is refused as a duplicate.
                for (int i = 0; i < 2; i++)
                {
                    cmbMember.SelectedValue = "-1";
                    FormDriver.Get<TextBox>(frm, "txtMemberId").Text = "M100";
                    txtName.Text = "Member Hundred";
                    txtPassword.Text = "Mem@100";
                    FormDriver.Call(frm, "btnMemberSubmit_Click");
                }
                Assert.Equal(new[] { "Member details updated successfully", "Member details already exists, please re-enter" }, objBoxes.Texts.GetRange(objBoxes.Texts.Count - 2, 2));
                Assert.Equal("Mem@100", Functions.Decrypting(Convert.ToString(Scalar("SELECT sMemberPassword FROM tbl_MemberMaster WHERE sMemberId = 'M100'"))));

                // Selecting the stored member loads the decoded password into the box. Submitting
                // with an existing member selected then changes that row's name, as the query
                // below reads back.
                cmbMember.SelectedValue = "M100";
                Assert.Equal("Mem@100", txtPassword.Text);
                txtName.Text = "Member One Hundred";
                FormDriver.Call(frm, "btnMemberSubmit_Click");
                Assert.Equal("Member One Hundred", Scalar("SELECT sMemberName FROM tbl_MemberMaster WHERE sMemberId = 'M100'"));
                cmbMember.SelectedValue = "M100";
                FormDriver.Call(frm, "btnMemberDelete_Click");
                Assert.Equal("Member details deleted successfully", objBoxes.Last);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tbl_MemberMaster WHERE sMemberId = 'M100'")));
                objMain.Close();
            }
        }

        [Fact]
        public void MerchantDetailsTabSavesSettingsWithAggregatorBanks()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbAgencyDetails");
                ComboBox cmbBank = FormDriver.Get<ComboBox>(frm, "cmbAgencyBank");
                TextBox txtPassword = FormDriver.Get<TextBox>(frm, "txtMemberPwd");
                ListView lvAggregator = FormDriver.Get<ListView>(frm, "lvAggregatorBank");
                FormDriver.Get<ComboBox>(frm, "cmbExchange").SelectedValue = "1";
                cmbBank.SelectedValue = "ATOMPG";
                // With ATOMPG chosen, the agency id box is disabled and both of its aggregator
                // banks are listed, checked, before any change.
                Assert.False(FormDriver.Get<TextBox>(frm, "txtAgencyId").Enabled);
                Assert.Equal(new[] { "ATOM HDFC Bank", "ATOM ICICI Bank" }, new[] { lvAggregator.Items[0].Text, lvAggregator.Items[1].Text });
                Assert.True(lvAggregator.Items[0].Checked && lvAggregator.Items[1].Checked);

                FormDriver.Get<TextBox>(frm, "txtMemberLogin").Text = "atomlogin";
                txtPassword.Text = "Atom@1";
                FormDriver.Get<TextBox>(frm, "txtRequestHASHKey").Text = "REQKEY";
                // Unchecking the second aggregator bank is expected to store status 0 for vendor
                // 1002, as the query below checks.
                lvAggregator.Items[1].Checked = false;
                FormDriver.Get<RadioButton>(frm, "optActive").Checked = true;
                FormDriver.Get<RadioButton>(frm, "rdbtnYes").Checked = true;
                FormDriver.Call(frm, "cmbAgencyUpdate_Click");
                Assert.Equal("Merchant details updated successfully", objBoxes.Last);
                // The row is also filtered on nBlockThirdParty = 1, so this finds nothing unless
                // the Yes option was stored as 1.
                Assert.Equal("Atom@1", Functions.Decrypting(Convert.ToString(Scalar("SELECT sMemberPassword FROM tbl_BankProductMapping WHERE sBankId = 'ATOMPG' AND sProductId = '1' AND nBlockThirdParty = 1"))));
                Assert.Equal("0", Scalar("SELECT sStatus FROM tbl_PGAggregatorBankMapping WHERE sBankId = 'ATOMPG' AND sProductId = '1' AND sAggregatorMappedBankId = '1002'"));

                // Switching to HDFC and back reloads from storage, so the checks below prove that
                // the password, hash key, active flag and aggregator ticks were all saved.
                cmbBank.SelectedValue = "HDFC";
                cmbBank.SelectedValue = "ATOMPG";
                Assert.Equal("Atom@1", txtPassword.Text);
                Assert.Equal("REQKEY", FormDriver.Get<TextBox>(frm, "txtRequestHASHKey").Text);
                Assert.True(FormDriver.Get<RadioButton>(frm, "optActive").Checked);
                Assert.True(lvAggregator.Items[0].Checked && !lvAggregator.Items[1].Checked);
                objMain.Close();
            }
        }

        [Fact]
        public void S2SDetailsTabSavesAndDeletesTheAccountOfAProduct()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmPGConfiguration frm = Open(out objMain, "tbS2SDetails");
                ComboBox cmbProduct = FormDriver.Get<ComboBox>(frm, "cmbexchangeperiodicity");
                TextBox txtAccountId = FormDriver.Get<TextBox>(frm, "txtAccountid"), txtAccountNo = FormDriver.Get<TextBox>(frm, "txtAccountNo");
                // Values join product id and merchant id with '$'. Setting SelectedValue in code
                // does not raise SelectionChangeCommitted, which only user changes raise, so the
                // test calls that handler itself.
                cmbProduct.SelectedValue = "1$S2SMERCHANT1";
                FormDriver.Call(frm, "cmbexchangeperiodicity_SelectionChangeCommitted");
                Assert.Equal("S2SMERCHANT1", FormDriver.Get<TextBox>(frm, "txtBrokerId").Text);
                txtAccountId.Text = "ACC01";
                txtAccountNo.Text = "1234567890";
                FormDriver.Call(frm, "btnS2SSubmit_Click");
                Assert.Equal("Account details updated successfully", objBoxes.Last);

                // Clearing and committing the same selection again reloads the stored account into
                // the emptied boxes.
                FormDriver.Call(frm, "btnS2sClear_Click");
                FormDriver.Call(frm, "cmbexchangeperiodicity_SelectionChangeCommitted");
                Assert.Equal("ACC01|1234567890", txtAccountId.Text + "|" + txtAccountNo.Text);
                FormDriver.Call(frm, "btnDelete_Click");
                // After the delete, the product combo returns to index 0 and the merchant's
                // account rows are gone.
                Assert.Equal(0, cmbProduct.SelectedIndex);
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tbl_MerchantAccountDetails WHERE sMerchantId = 'S2SMERCHANT1'")));
                objMain.Close();
            }
        }

        [Fact]
        public void TabsRefuseIncompleteInput()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                // Each refused step shows one box, and the final assertion compares the whole
                // Texts list in order. A missing or extra box anywhere shifts every later text and
                // fails the test.
                frmPGConfiguration frm = Open(out objMain, "tbPeriodicity");
                Action<string> Tab = strTab => FormDriver.Get<TabControl>(frm, "tbcPGAdmin").SelectedTab = FormDriver.Get<TabPage>(frm, strTab);
                FormDriver.Call(frm, "cmdPeriodicityOk_Click");
                FormDriver.Get<ComboBox>(frm, "cmbManagerVersion1").SelectedValue = "10.0.0.0";
                // Deselect all empties the PG list, so the second save fails on the empty
                // selection rather than on the version.
                FormDriver.Call(frm, "cmdDeSelectAll_Click");
                FormDriver.Call(frm, "cmdPeriodicityOk_Click");

                Tab("tbProductMaster");
                FormDriver.Call(frm, "cmdMapPeriodicity_Click");
                // "--" is a name made only of special characters.
                FormDriver.Get<ComboBox>(frm, "cmbProductName").Text = "--";
                FormDriver.Call(frm, "cmdMapPeriodicity_Click");
                FormDriver.Get<ComboBox>(frm, "cmbProductName").SelectedValue = "1";
                FormDriver.Call(frm, "btnUp_Click");

                Tab("tbExchangeDetails");
                FormDriver.Get<ComboBox>(frm, "cmbManagerVersion2").SelectedValue = "10.0.0.0";
                FormDriver.Call(frm, "btnSavePPMapping_Click");
                FormDriver.Get<ComboBox>(frm, "cmbExchangeSelection").SelectedValue = "2";
                FormDriver.Get<TextBox>(frm, "txtDisplayName").Text = "@@";
                FormDriver.Call(frm, "btnSavePPMapping_Click");

                Tab("tbBank");
                FormDriver.Call(frm, "cmdBankUpdate_Click");
                // ICI is chosen and its URL is blanked, so the update fails on the URL rather than
                // on the bank.
                FormDriver.Get<ComboBox>(frm, "cmbBankBankName").SelectedValue = "ICI";
                FormDriver.Get<TextBox>(frm, "txtBankBankURL").Text = "";
                FormDriver.Call(frm, "cmdBankUpdate_Click");

                Tab("tbMappedBanks");
                FormDriver.Get<RadioButton>(frm, "optAddDetails").Checked = true;
                FormDriver.Get<ComboBox>(frm, "cmbMappingBankName").SelectedValue = "ATOMPG";
                // The availability check runs with no vendor bank id typed.
                FormDriver.Call(frm, "lnkCheckAvailability_LinkClicked", null, null);

                Tab("tbBankStatus");
                FormDriver.Call(frm, "btnSaveBankStatus_Click");
                // After the empty-id refusal, XYZ gives the refusal for a bank the system does not
                // hold.
                FormDriver.Get<TextBox>(frm, "txtWABankId").Text = "XYZ";
                FormDriver.Get<ComboBox>(frm, "cmbVendorBanks").SelectedValue = "1002|ATOMPG";
                FormDriver.Call(frm, "btnSaveBankStatus_Click");

                Tab("tbMemberDetails");
                FormDriver.Call(frm, "btnMemberSubmit_Click");

                Tab("tbAgencyDetails");
                FormDriver.Call(frm, "cmbAgencyUpdate_Click");
                FormDriver.Get<ComboBox>(frm, "cmbExchange").SelectedValue = "1";
                // Product and bank are both set here, so the refusal moves on to the empty
                // merchant id.
                FormDriver.Get<ComboBox>(frm, "cmbAgencyBank").SelectedValue = "HDFC";
                FormDriver.Call(frm, "cmbAgencyUpdate_Click");

                Tab("tbS2SDetails");
                ComboBox cmbS2S = FormDriver.Get<ComboBox>(frm, "cmbexchangeperiodicity");
                // "2$" has an empty merchant part, which yields the request to map a merchant. The
                // next value has a merchant, and the account checks then refuse "AC-1" and the
                // letter in "12A".
                cmbS2S.SelectedValue = "2$";
                FormDriver.Call(frm, "cmbexchangeperiodicity_SelectionChangeCommitted");
                FormDriver.Call(frm, "btnS2SSubmit_Click");
                cmbS2S.SelectedValue = "1$S2SMERCHANT1";
                FormDriver.Call(frm, "cmbexchangeperiodicity_SelectionChangeCommitted");
                FormDriver.Get<TextBox>(frm, "txtAccountid").Text = "AC-1";
                FormDriver.Call(frm, "btnS2SSubmit_Click");
                FormDriver.Get<TextBox>(frm, "txtAccountid").Text = "AC1";
                FormDriver.Get<TextBox>(frm, "txtAccountNo").Text = "12A";
                FormDriver.Call(frm, "btnS2SSubmit_Click");

                Assert.Equal(new[] {
                    "Please select Manager Version", "Please select atleast one PG Periodicity",
                    "Please enter a product name", "Product name should not contain only special characters", "Selected item is already at the top position",
                    "Please select Product", "Display Name cannot have only special characters",
                    "Please select Bank Name", "Please enter Bank URL",
                    "Please enter Bank Id to be Mapped with the selected Bank",
                    "Please enter Bank Id", "Bank does not exist in system",
                    "Please select Member Id",
                    "Please select Product Name", "Please enter Merchant Id",
                    "Please map the Merchant Id for the selected Product from Merchant details tab", "Please enter valid Account Id",
                    "Please enter only Numeric characters in Account No" }, objBoxes.Texts);
                objMain.Close();
            }
        }

        [Fact]
        public void ServiceTabReportsThatNoServiceManagerAnswers()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                // Mono has no service control manager: ServiceController.GetServices throws, and the
                // tab shows the error in a box instead of a status; the screen stays usable.
                frmPGConfiguration frm = Open(out objMain, "tbService");
                FormDriver.Call(frm, "cmdServiceRefresh_Click");
                // The text is the default message of NotImplementedException. The whole list is
                // compared, so any further box during opening or the refresh fails the test.
                Assert.Equal(new[] { "The method or operation is not implemented.", "The method or operation is not implemented." }, objBoxes.Texts);
                // The status label stays empty because no service status was read.
                Assert.Equal("", FormDriver.Get<Label>(frm, "lblServiceStatus").Text);
                Assert.True(frm.Visible);
                objMain.Close();
            }
        }
    }
}
