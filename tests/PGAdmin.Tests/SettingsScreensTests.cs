using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FT.GenericBL;
using PaymentGateway.PGAdmin;
using Xunit;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Help > About, Settings > OdinManger Settings (list, view, add, edit, delete), Settings >
    /// OdinConnect Details and S2S > User Details, against the SQL Server stand-in (WebAdmin,
    /// PaymentGateway and the OdinConnect stand-in database).
    /// </summary>
    [Collection("Hosts")]
    public class SettingsScreensTests
    {
        [Fact]
        public void AboutShowsTheConfiguredVersion()
        {
            frmMain objMain;
            using (new MessageBoxes())
            {
                // FormDriver hands back the main form through objMain, so each test can close it
                // at the end.
                frmAbout frmScreen = FormDriver.Open<frmAbout>(out objMain, "frmAbout_Click");
                Label lblVersion = FormDriver.Get<Label>(frmScreen, "lblVersionDetails");
                // The label must begin with the version, a blank line, then today's date written
                // as two-digit day, three-letter month and four-digit year.
                Assert.StartsWith("Version : " + PGConfigManager.PG_PGAdminVersion + "\r\n\r\n" + DateTime.Now.ToString("dd-MMM-yyyy"), lblVersion.Text);
                // The height the label needs at its current width must lie between 1 and its
                // actual height: the text is not empty and is not cut off at the bottom.
                Assert.InRange(lblVersion.GetPreferredSize(new System.Drawing.Size(lblVersion.Width, 0)).Height, 1, lblVersion.Height);
                objMain.Close();
            }
        }

        [Fact]
        public void HiddenMenuItemsOpenTheirScreensByShortcutKey()
        {
            frmMain objMain;
            using (new MessageBoxes())
            {
                objMain = new frmMain();
                objMain.Show();
                // Both menu items are hidden, so the screens can only be reached through their
                // shortcut keys.
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuOdinConnectSettings").Visible);
                Assert.False(FormDriver.Get<MenuItem>(objMain, "mnuS2S").Visible);

                // Each key press goes through PressKey, which also asserts that the form consumed
                // the key.
                PressKey(objMain, Keys.F6);
                PressKey(objMain, Keys.F9);

                Assert.Contains(objMain.MdiChildren, f => f is frmOdinConnectSettings);
                Assert.Contains(objMain.MdiChildren, f => f is frmUserDetails);
                objMain.Close();
            }
        }

        [Fact]
        public void OdinManagersAreListedAndViewedWithTheirPasswords()
        {
            frmMain objMain;
            using (new MessageBoxes())
            {
                OdinManagerMaster objManagers = new OdinManagerMaster(GenericConfigManager.WEBADMIN_CONN_STRING);
                // Seeds a second manager so the list has more than one row; the test deletes it
                // again before closing.
                objManagers.InsertOdinManagerMaster("10.0.0.3", "10.0.0.3", "9003", "10.0.0.0", "Y", "127.0.0.1", "OdinManager", "odin", "", "DEALER3",
                    "", "", "0", "3", "10", "30", "q", "Logs", "1", "1", "-10001", "13000", "1", "3", "GRP3", "");
                frmOdinManagerDetails frmScreen = FormDriver.Open<frmOdinManagerDetails>(out objMain, "menuODINMangSetting_Click");
                DataGridView dgvManagers = FormDriver.Get<DataGridView>(frmScreen, "dgvOdinManager");
                // Columns 0, 1 and 2 are the View, Edit and Delete links, and the CellContentClick
                // calls below use those same indexes to pick the action.
                Assert.Equal(new object[] { "View", "Edit", "Delete" }, new[] { 0, 1, 2 }.Select(i => dgvManagers.Rows[0].Cells[i].FormattedValue));
                dgvManagers.Sort(dgvManagers.Columns["Manager IP"], System.ComponentModel.ListSortDirection.Descending);
                int iRow = ManagerRow(dgvManagers, "127.0.0.1");
                Assert.Equal(0, iRow);
                Assert.Equal("DEALER1", dgvManagers.Rows[iRow].Cells["Dealer Id"].Value);
                // The list masks the database password, while the view form below shows the
                // decrypted value "odin".
                Assert.Equal("****", dgvManagers.Rows[iRow].Cells["DB Password"].Value);

                FormDriver.Call(frmScreen, "dgvOdinManager_CellContentClick", dgvManagers, new DataGridViewCellEventArgs(0, iRow));
                // Pumps pending messages so the view form finishes loading before its text boxes
                // are read.
                Application.DoEvents();
                // The view form is not returned by the handler; it is read from the list form's
                // objViewDetails field.
                frmOdinManagerViewDetails frmView = FormDriver.Get<frmOdinManagerViewDetails>(frmScreen, "objViewDetails");
                Assert.Equal("127.0.0.1", FormDriver.Get<TextBox>(frmView, "txtManagerIP").Text);
                Assert.Equal("odin", FormDriver.Get<TextBox>(frmView, "txtDBPassword").Text);
                Assert.Equal(@"localhost\private$\odinwrite", FormDriver.Get<TextBox>(frmView, "txtWriteQueuePath").Text);
                objManagers.DeleteOdinManagerMaster("10.0.0.3");
                objMain.Close();
            }
        }

        [Fact]
        public void OdinManagerIsAddedOnceThenEdited()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmOdinManagerDetails frmScreen = FormDriver.Open<frmOdinManagerDetails>(out objMain, "menuODINMangSetting_Click");
                DataGridView dgvManagers = FormDriver.Get<DataGridView>(frmScreen, "dgvOdinManager");
                // The same manager is submitted twice with identical values, so the second add
                // must hit the duplicate check.
                for (int i = 0; i < 2; i++)
                {
                    frmOdinManagerAddNUpdateDetails frmAdd = OpenAddForm(frmScreen);
                    FillManager(frmAdd, "10.0.0.5");
                    FormDriver.Call(frmAdd, "btnAdd_Click");
                }
                // Each add asks for confirmation first, so the four recorded texts alternate
                // between a confirmation and an outcome.
                Assert.Equal(new[] { "Are you sure you want to add Odin Manager details ? ", "OdinManager settings added successfully.",
                    "Are you sure you want to add Odin Manager details ? ", "OdinManager settings already Exist" }, objBoxes.Texts.ToArray());
                DataRow drStored = WebAdminManager("10.0.0.5");
                // The stored password decrypts to the typed value but is not held as plain text.
                Assert.Equal("Odin5", Functions.Decrypting(drStored["sPassword"].ToString()));
                Assert.NotEqual("Odin5", drStored["sPassword"]);
                // The value typed in txtWriteQPath is stored as sWriteQueuePath.
                Assert.Equal(@"localhost\private$\odinwrite5", drStored["sWriteQueuePath"]);

                foreach (string strManagerIP in new[] { "127.0.0.1", "10.0.0.5" })
                {
                    // Column 1 is Edit. The row is searched again on every pass because the grid
                    // reloads after each update.
                    FormDriver.Call(frmScreen, "dgvOdinManager_CellContentClick", dgvManagers, new DataGridViewCellEventArgs(1, ManagerRow(dgvManagers, strManagerIP)));
                    frmOdinManagerAddNUpdateDetails frmEdit = FormDriver.Get<frmOdinManagerAddNUpdateDetails>(frmScreen, "objAddNUpdateDetails");
                    Application.DoEvents();
                    // The edit form shows the stored new password: "Odin6" for the manager
                    // FillManager created, and "odin123" for the one already present.
                    Assert.Equal(strManagerIP == "10.0.0.5" ? "Odin6" : "odin123", FormDriver.Get<TextBox>(frmEdit, "txtNewPassword").Text);
                    FormDriver.Get<TextBox>(frmEdit, "txtPort").Text = strManagerIP == "10.0.0.5" ? "9105" : "9001";
                    FormDriver.Call(frmEdit, "btnAdd_Click");
                    Assert.Equal("OdinManager settings updated successfully.", objBoxes.Last);
                }
                Assert.Equal("9105", WebAdminManager("10.0.0.5")["sPort"]);
                // Saving the existing manager through the edit form keeps its database password
                // decrypting to "odin", not to the masked "****" shown in the list.
                Assert.Equal("odin", Functions.Decrypting(WebAdminManager("127.0.0.1")["sDBPassword"].ToString()));
                // The grid itself shows the new port, so it was reloaded after the update.
                Assert.Equal("9105", dgvManagers.Rows[ManagerRow(dgvManagers, "10.0.0.5")].Cells["Port"].Value);
                new OdinManagerMaster(GenericConfigManager.WEBADMIN_CONN_STRING).DeleteOdinManagerMaster("10.0.0.5");
                objMain.Close();
            }
        }

        [Fact]
        public void OdinManagerIsDeletedAfterConfirmation()
        {
            frmMain objMain;
            // The answers are used in order. Yes goes to the add confirmation and No to the first
            // delete confirmation, which is what the expected counts of 1 and then 0 in the loop
            // show.
            using (MessageBoxes objBoxes = new MessageBoxes(DialogResult.Yes, DialogResult.No))
            {
                frmOdinManagerDetails frmScreen = FormDriver.Open<frmOdinManagerDetails>(out objMain, "menuODINMangSetting_Click");
                frmOdinManagerAddNUpdateDetails frmAdd = OpenAddForm(frmScreen);
                FillManager(frmAdd, "10.0.0.7");
                FormDriver.Call(frmAdd, "btnAdd_Click");
                DataGridView dgvManagers = FormDriver.Get<DataGridView>(frmScreen, "dgvOdinManager");

                for (int i = 0; i < 2; i++)
                {
                    // Column 2 is Delete. The first click is declined and leaves the row; the
                    // second removes it.
                    FormDriver.Call(frmScreen, "dgvOdinManager_CellContentClick", dgvManagers, new DataGridViewCellEventArgs(2, ManagerRow(dgvManagers, "10.0.0.7")));
                    Assert.Equal(i == 0 ? 1 : 0, Db.Table(GenericConfigManager.WEBADMIN_CONN_STRING, "SELECT sManagerIP FROM tbl_OdinManagerSettings WHERE sManagerIP = '10.0.0.7'").Rows.Count);
                }
                Assert.Equal("OdinManager settings deleted successfully.", objBoxes.Last);
                // ManagerRow returns -1 once the reloaded grid no longer holds the IP.
                Assert.Equal(-1, ManagerRow(dgvManagers, "10.0.0.7"));
                objMain.Close();
            }
        }

        [Fact]
        public void OdinManagerFormRefusesEachInvalidField()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmOdinManagerDetails frmScreen = FormDriver.Open<frmOdinManagerDetails>(out objMain, "menuODINMangSetting_Click");
                frmOdinManagerAddNUpdateDetails frmAdd = OpenAddForm(frmScreen);
                // Each case breaks exactly one field and gives the message that must name it. For
                // example, port 70000 lies above the largest TCP port, 65535.
                string[][] strCases = new string[][] {
                    new[] { "txtManagerIP", "", "Please enter Manager IP" },
                    new[] { "txtMappedManagerIP", "10.0.0", "Please enter valid mapped Manager IP" },
                    new[] { "txtPort", "70000", "Please enter valid Port" },
                    new[] { "txtVersion", "6.0", "Please enter valid Version No." },
                    new[] { "txtActive", "1", "Please enter valid Active Value" },
                    new[] { "txtDBName", "Odin-DB", "Please enter valid Database Name" },
                    new[] { "txtDBPassword", "", "Please enter valid DBPassword" },
                    new[] { "txtGroupID", "", "Please enter Group ID" },
                    new[] { "txtPassword", "odin@1", "Please enter valid Password" },
                    new[] { "txtNewPassword", "", "Please enter valid New Password" },
                    new[] { "txtPasswordChangeFlag", "2", "Please enter PWD Change Flag as 0 or 1" },
                    new[] { "txtReconnectDelay", "3s", "Please enter valid Reconnect Delay" },
                    new[] { "txtReadQueuePath", "", "Please enter Read Queue Path" },
                    new[] { "txtKeepAlive", "-", "Please enter valid Keep Alive" },
                    new[] { "txtPGMSGCode", "-13000", "Please enter valid PG MSG Code" } };
                foreach (string[] strCase in strCases)
                {
                    // Refilling every box before each case undoes the field broken by the previous
                    // case, so only one field is ever invalid.
                    FillManager(frmAdd, "10.0.0.9");
                    FormDriver.Get<TextBox>(frmAdd, strCase[0]).Text = strCase[1];
                    FormDriver.Call(frmAdd, "btnAdd_Click");
                    Assert.Equal(strCase[2], objBoxes.Last);
                }
                // Exactly one message per case means validation refuses the form before any add
                // confirmation is shown.
                Assert.Equal(strCases.Length, objBoxes.Texts.Count);
                // No case stored anything; WebAdminManager returns null when the IP has no row.
                Assert.Null(WebAdminManager("10.0.0.9"));
                objMain.Close();
            }
        }

        [Fact]
        public void OdinConnectDatabaseIsTestedThenRegistered()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmOdinConnectSettings frmScreen = FormDriver.Open<frmOdinConnectSettings>(out objMain, "mnuOdinConnectSettings_Click");
                SetOdinConnect(frmScreen, "127.0.0.1", "OdinConnect", "ocadmin", "Oc123");
                FormDriver.Call(frmScreen, "btnSubmit_Click");

                Assert.Equal("OdinConnect details successfully inserted", objBoxes.Last);
                // Reads the row back through the same stored procedure the application uses, keyed
                // by the OdinConnect IP.
                DataRow drStored = Db.Table(GenericConfigManager.PG_CONN_STRING, "EXEC stp_GetOCconnectiondetails '127.0.0.1'").Rows[0];
                // The password comes back exactly as typed, unlike the Odin Manager passwords,
                // which are stored encrypted.
                Assert.Equal(new object[] { "127.0.0.1", "OdinConnect", "ocadmin", "Oc123" }, drStored.ItemArray);
                objMain.Close();
            }
        }

        [Fact]
        public void OdinConnectDetailsAreRefusedWhenInvalidOrUnreachable()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmOdinConnectSettings frmScreen = FormDriver.Open<frmOdinConnectSettings>(out objMain, "mnuOdinConnectSettings_Click");
                // Columns are IP, database, user, password and expected message prefix. A null
                // prefix means one message is still counted but its text is not checked. The
                // "NoSuchDb" case passes validation, and the server's own error is shown.
                string[][] strCases = new string[][] {
                    new[] { "", "OdinConnect", "oc", "oc", "Please enter OdinConnect IP" },
                    new[] { "127.0.0", "OdinConnect", "oc", "oc", "Please enter valid OdinConnect IP" },
                    new[] { "127.0.0.1", "", "oc", "oc", "Please enter Database Name" },
                    new[] { "127.0.0.1", "Odin Connect", "oc", "oc", "Please enter valid Database Name" },
                    new[] { "127.0.0.1", "OdinConnect", "", "oc", "Please enter User ID" },
                    new[] { "127.0.0.1", "OdinConnect", "oc_1", "oc", "Please enter valid User ID" },
                    new[] { "127.0.0.1", "OdinConnect", "oc", "oc#1", "Please enter valid  Password " },
                    new[] { "127.0.0.9", "OdinConnect", "oc", "oc", null },
                    new[] { "127.0.0.1", "NoSuchDb", "oc", "oc", "Cannot open database \"NoSuchDb\"" } };
                foreach (string[] strCase in strCases)
                {
                    SetOdinConnect(frmScreen, strCase[0], strCase[1], strCase[2], strCase[3]);
                    FormDriver.Call(frmScreen, "btnSubmit_Click");
                    if (strCase[4] != null)
                    {
                        // StartsWith is used because the server error text goes on past the
                        // database name.
                        Assert.StartsWith(strCase[4], objBoxes.Last);
                    }
                }
                // One message per case, including the unchecked one.
                Assert.Equal(strCases.Length, objBoxes.Texts.Count);
                // No refused case left a row under any IP other than 127.0.0.1.
                Assert.Equal(0, Db.Table(GenericConfigManager.PG_CONN_STRING, "SELECT sManagerIp FROM tbl_OCconnectiondetails WHERE sManagerIp <> '127.0.0.1'").Rows.Count);
                objMain.Close();
            }
        }

        [Fact]
        public void UploadedUsersAreCheckedAgainstOdinConnectAndSaved()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmUserDetails frmScreen = FormDriver.Open<frmUserDetails>(out objMain, "mnuUserDetails_Click");
                // The blank middle line produces no row, so three lines give two rows and no
                // message.
                DataGrid dgUsers = Upload(frmScreen, "CLIENT1|GRP1|CUST1|1001", "", "CLIENT2|GRP2|CUST2|1002");
                Assert.Empty(objBoxes.Texts);
                DataTable dtUploaded = (DataTable)dgUsers.DataSource;
                Assert.Equal(2, dtUploaded.Rows.Count);
                Assert.True(FormDriver.Get<Button>(frmScreen, "btnSubmitFile").Enabled);

                // Editing the bound table after upload changes what is saved. Submit reads the
                // grid's table, not the file.
                dtUploaded.Rows[1][3] = "2002";
                FormDriver.Call(frmScreen, "btnSubmitFile_Click");

                Assert.Equal("User details successfully updated", objBoxes.Last);
                // Ordering by sUserId puts CLIENT1 first, which the two checks below rely on.
                DataTable dtSaved = Db.Table(GenericConfigManager.PG_CONN_STRING, "SELECT sUserId, sGroupId, sCustomerId, sCustomerAccountNo FROM tbl_UserDetails ORDER BY sUserId");
                Assert.Equal(new object[] { "CLIENT1", "GRP1", "CUST1", "1001" }, dtSaved.Rows[0].ItemArray);
                Assert.Equal(new object[] { "CLIENT2", "GRP2", "CUST2", "2002" }, dtSaved.Rows[1].ItemArray);
                objMain.Close();
            }
        }

        [Fact]
        public void UserUploadStopsAtTheFirstInvalidLine()
        {
            frmMain objMain;
            using (MessageBoxes objBoxes = new MessageBoxes())
            {
                frmUserDetails frmScreen = FormDriver.Open<frmUserDetails>(out objMain, "mnuUserDetails_Click");
                // Without a server selected the upload is refused before the file box is looked
                // at.
                FormDriver.Call(frmScreen, "btnUpload_Click");
                Assert.Equal("Please select Odin Connect IP", objBoxes.Last);
                // With a server chosen but no file named, the next check fires.
                FormDriver.Get<ComboBox>(frmScreen, "cmbMgrSelection").SelectedIndex = 1;
                FormDriver.Call(frmScreen, "btnUpload_Click");
                Assert.Equal("Please select a file to upload ", objBoxes.Last);

                // Each bad line sits second, between two valid lines, and each one breaks a single
                // column: unknown user, wrong group for the user, a hyphen in the customer id, or
                // a letter in the account number.
                string[][] strCases = new string[][] {
                    new[] { "CLIENT9|GRP1|CUST1|1001", "User Id CLIENT9 does not Exist in UserMaster " },
                    new[] { "CLIENT1|GRP2|CUST1|1001", "Your Group Id  for CLIENT1 is Invalid " },
                    new[] { "CLIENT1|GRP1|CUST-1|1001", "Your Customer Id is Invalid" },
                    new[] { "CLIENT1|GRP1|CUST1|10A1", "Your Customer Account No is Invalid" } };
                foreach (string[] strCase in strCases)
                {
                    DataGrid dgUsers = Upload(frmScreen, "CLIENT2|GRP2|CUST2|1002", strCase[0], "CLIENT1|GRP1|CUST1|1001");
                    Assert.Equal(strCase[1], objBoxes.Last);
                    // Only the line before the bad one is kept, so loading stops at the first
                    // invalid line and drops the rest.
                    Assert.Equal(1, ((DataTable)dgUsers.DataSource).Rows.Count);
                }

                DataTable dtUploaded = (DataTable)Upload(frmScreen, "CLIENT2|GRP2|CUST2|1002", "CLIENT1|GRP1|CUST1|1001").DataSource;
                // Gives CLIENT2 the group that belongs to CLIENT1, so submit has to check the
                // edited grid again.
                dtUploaded.Rows[0][1] = "GRP1";
                FormDriver.Call(frmScreen, "btnSubmitFile_Click");
                Assert.Equal("Your Group ID for CLIENT2 is Invalid ", objBoxes.Last);
                // Submit blanks only the offending cell and leaves CLIENT1's group as it was.
                Assert.Equal("", dtUploaded.Rows[0][1]);
                Assert.Equal("GRP1", dtUploaded.Rows[1][1]);
                objMain.Close();
            }
        }

        [Fact]
        public void DatabaseConfigShowsAndSavesTheGatewayDatabase()
        {
            // No menu opens this screen: it is opened as it stands, with the shipped file beside
            // the program (here the test host).
            string strFile = Path.Combine(Application.StartupPath, "DBConfig.xml");
            // Application.StartupPath is the test host's folder, so the file from the test output
            // folder is copied there first, overwriting any earlier copy.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBConfig.xml"), strFile, true);
            using (MessageBoxes objBoxes = new MessageBoxes())
            using (frmDatabaseConfig frmScreen = new frmDatabaseConfig())
            {
                frmScreen.Show();
                // The three boxes are filled from the copied file when the form is shown.
                Assert.Equal(new[] { "127.0.0.1", "PaymentGateway", "pgadmin" }, new[] { "txtServerIP", "txtDBName", "txtUserId" }.Select(s => FormDriver.Get<TextBox>(frmScreen, s).Text));
                FormDriver.Get<TextBox>(frmScreen, "txtDBName").Text = "PG_Backup";
                FormDriver.Call(frmScreen, "btnUpdate_Click");
                Assert.Equal("Database Configuration updated successfully", objBoxes.Last);
                DataSet dsSaved = new DataSet();
                dsSaved.ReadXml(strFile);
                // The database name is saved to the PGWDB column of the first row of the file's
                // first table.
                Assert.Equal("PG_Backup", dsSaved.Tables[0].Rows[0]["PGWDB"]);
            }
            File.Delete(strFile);
        }

        /// <summary>
        /// Hands the window a key-down message the way the message loop does before dispatching it.
        /// </summary>
        private static void PressKey(frmMain objMain, Keys key)
        {
            // 0x100 is the Windows WM_KEYDOWN message. Its WParam carries the virtual-key code
            // taken from the Keys value.
            Message msgKeyDown = Message.Create(objMain.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            // PreProcessMessage returns true only when the form handled the key itself, here as a
            // menu shortcut.
            Assert.True(objMain.PreProcessMessage(ref msgKeyDown));
            // Lets the child window opened by the shortcut be created before the test checks
            // MdiChildren.
            Application.DoEvents();
        }

        private static int ManagerRow(DataGridView dgvManagers, string strManagerIP)
        {
            // Walks the rows in their current display order, so the index found matches what
            // CellContentClick expects.
            foreach (DataGridViewRow dgvRow in dgvManagers.Rows)
            {
                // Convert.ToString turns a null or DBNull cell into an empty string, so empty rows
                // never match an IP.
                if (Convert.ToString(dgvRow.Cells["Manager IP"].Value) == strManagerIP)
                {
                    return dgvRow.Index;
                }
            }
            // -1 means no row has that IP. Tests assert on it directly rather than index with it.
            return -1;
        }

        private static frmOdinManagerAddNUpdateDetails OpenAddForm(frmOdinManagerDetails frmScreen)
        {
            // Clicking Add on the list screen is what creates the add form.
            FormDriver.Call(frmScreen, "btnAdd_Click");
            Application.DoEvents();
            // The form is reached through the list screen's objAddNUpdateDetails field once the
            // pending messages have been pumped.
            return FormDriver.Get<frmOdinManagerAddNUpdateDetails>(frmScreen, "objAddNUpdateDetails");
        }

        /// <summary>
        /// Fills the boxes with a valid manager; the boxes not named keep their designer defaults.
        /// </summary>
        private static void FillManager(frmOdinManagerAddNUpdateDetails frmAdd, string strManagerIP)
        {
            // Pairs of box name and value, all accepted by validation. The IP fills both the
            // manager and the mapped manager box, so each test can choose its own row.
            string[][] strValues = new string[][] {
                new[] { "txtManagerIP", strManagerIP }, new[] { "txtMappedManagerIP", strManagerIP }, new[] { "txtPort", "9005" },
                new[] { "txtVersion", "10.0.0.0" }, new[] { "txtActive", "Y" }, new[] { "txtDBIP", "127.0.0.1" }, new[] { "txtDBName", "OdinManager" },
                new[] { "txtDBLoginID", "odin" }, new[] { "txtDBPassword", "odin" }, new[] { "txtDealerID", "DEALER5" }, new[] { "txtGroupID", "GRP5" },
                new[] { "txtPassword", "Odin5" }, new[] { "txtNewPassword", "Odin6" }, new[] { "txtPasswordChangeFlag", "0" },
                new[] { "txtReconnectDelay", "3000" }, new[] { "txtReadQueuePath", @"localhost\private$\odinread5" }, new[] { "txtErrLogPath", "Logs" },
                new[] { "txtKeepAlive", "-10001" }, new[] { "txtPGMSGCode", "13000" }, new[] { "txtWriteQPath", @"localhost\private$\odinwrite5" } };
            // Overwrites every listed box, so the form can be refilled between cases without
            // reopening it.
            foreach (string[] strValue in strValues)
            {
                FormDriver.Get<TextBox>(frmAdd, strValue[0]).Text = strValue[1];
            }
        }

        private static DataRow WebAdminManager(string strManagerIP)
        {
            // Reads the manager through the same WebAdmin data class the screens use.
            DataTable dtManager = new OdinManagerMaster(GenericConfigManager.WEBADMIN_CONN_STRING).ViewOdinManagerSettings(strManagerIP);
            // Null stands for "no such manager", which the invalid-field test asserts.
            return dtManager.Rows.Count > 0 ? dtManager.Rows[0] : null;
        }

        private static void SetOdinConnect(frmOdinConnectSettings frmScreen, string strIP, string strDatabase, string strUserId, string strPassword)
        {
            FormDriver.Get<TextBox>(frmScreen, "txtOcip").Text = strIP;
            FormDriver.Get<TextBox>(frmScreen, "txtOcdb").Text = strDatabase;
            FormDriver.Get<TextBox>(frmScreen, "txtOcuid").Text = strUserId;
            FormDriver.Get<TextBox>(frmScreen, "txtOcpwd").Text = strPassword;
        }

        /// <summary>
        /// Chooses the local OdinConnect server, writes the lines to a file and uploads it.
        /// </summary>
        private static DataGrid Upload(frmUserDetails frmScreen, params string[] strLines)
        {
            ComboBox cmbServers = FormDriver.Get<ComboBox>(frmScreen, "cmbMgrSelection");
            // FindStringExact returns -1 if the IP is not in the list, and a SelectedIndex of -1
            // leaves no server selected.
            cmbServers.SelectedIndex = cmbServers.FindStringExact("127.0.0.1");
            // A GUID in the temp file name keeps separate uploads, including the repeated ones in
            // the loop, from sharing a file.
            string strFile = Path.Combine(Path.GetTempPath(), "pgadmin-users-" + Guid.NewGuid().ToString("N") + ".txt");
            // WriteAllLines writes each string as its own line, empty strings included.
            File.WriteAllLines(strFile, strLines);
            FormDriver.Get<TextBox>(frmScreen, "txtFile").Text = strFile;
            FormDriver.Call(frmScreen, "btnUpload_Click");
            // The grid's DataSource is the DataTable the callers cast and edit.
            return FormDriver.Get<DataGrid>(frmScreen, "dgUserDetails");
        }
    }
}
