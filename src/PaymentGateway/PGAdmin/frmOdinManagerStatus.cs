/*
 * Fills a drop-down with manager IPs from a stored procedure and, when one is picked, runs a
 * second procedure to show that manager's connection status and reason. Both queries go through
 * the data adapter and connection of a frmMain instance, and errors go to the log writer created
 * in the Load handler, so Load must run before the other handlers. Pressing Escape closes the
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PaymentGateway.PGAdmin
{
    public partial class frmOdinManagerStatus : Form
    {
        private LogWriter objLogWriter;
        private string strConnstring = "";
        private string strQuery = "";
        private string strErrMsg = "";
        private int iRetVal;
        /// <summary>
        /// Each form instance builds its own frmMain, whose connPGAdmin and daPGAdmin are used by
        /// both queries below.
        /// </summary>
        private frmMain Main = new frmMain();

        public frmOdinManagerStatus()
        {
            InitializeComponent();
        }

        private void frmOdinManagerStaus_Load(object sender, EventArgs e)
        {
            try
            {
                this.objLogWriter = new LogWriter(FT.GenericBL.PGConfigManager.PG_PGLog);
                strConnstring = FT.GenericBL.GenericConfigManager.PG_CONN_STRING;
                this.FillCombo();
            }
            catch (Exception ex)
            {
                this.objLogWriter.WriteLog("frmOdinManagerStaus", "frmOdinManagerStaus_Load", ex.Message.ToString());
            }
        }

        private void FillCombo()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Text", typeof(string));
                dt.Columns.Add("Value", typeof(string));
                // The placeholder row "Select" with value "0" is always at index 0, which the
                // selection handler treats as no manager chosen.
                DataRow dr = dt.NewRow();
                dr[0] = "Select";
                dr[1] = "0";

                dt.Rows.Add(dr);

                DataSet ds = new DataSet();

                string sSqlCmd = " Exec stp_GetAllManagerDetails ";
                this.Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(sSqlCmd, this.Main.connPGAdmin);
                this.Main.daPGAdmin.Fill(ds);
                this.Main.daPGAdmin.Dispose();

                // If the procedure returns no rows, only the placeholder is bound.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow drWise in ds.Tables[0].Rows)
                    {
                        // The IP from sManagerIp is used as both the shown text and the value, so
                        // SelectedValue is the IP passed to the status query.
                        dr = dt.NewRow();
                        dr[0] = drWise["sManagerIp"];
                        dr[1] = drWise["sManagerIp"];

                        dt.Rows.Add(dr);
                    }
                }

                // Display and value members are set before DataSource so the bound list shows the
                // Text column from the start.
                ddlMgrIp.DisplayMember = "Text";
                ddlMgrIp.ValueMember = "Value";
                ddlMgrIp.DataSource = dt;
            }
            catch (Exception ex)
            {
                this.objLogWriter.WriteLog("frmOdinManagerStaus", "FillCombo", ex.Message.ToString());
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ddlMgrIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the placeholder, so no query runs for it and both fields are cleared.
                if (ddlMgrIp.SelectedIndex != 0)
                {
                    txtReason.Text = "";
                    DataSet ds = new DataSet();
                    strQuery = "Exec stp_GetManagerStatus @ManagerIp";


                    this.Main.daPGAdmin = new System.Data.SqlClient.SqlDataAdapter(strQuery, this.Main.connPGAdmin);
                    this.Main.daPGAdmin.SelectCommand.Parameters.AddWithValue("@ManagerIp", Convert.ToString(ddlMgrIp.SelectedValue));
                    this.Main.daPGAdmin.Fill(ds);
                    this.Main.daPGAdmin.Dispose();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        LblStatusvalue.Text = ds.Tables[0].Rows[0]["sStatus"].ToString();
                        // Only an sStatus of "0" counts as connected; "1", an empty string or any
                        // other value shows DisConnected, replacing the raw text set just above.
                        if (ds.Tables[0].Rows[0]["sStatus"].ToString() == "0")
                        {
                            LblStatusvalue.Text = "Connected";
                        }
                        else
                        {
                            LblStatusvalue.Text = "DisConnected";
                        }

                        txtReason.Text = ds.Tables[0].Rows[0]["sReason"].ToString();
                    }
                    else
                    {
                        // An IP the procedure returns no row for leaves status and reason blank.
                        LblStatusvalue.Text = "";
                        txtReason.Text = "";
                    }
                }
                else
                {
                    LblStatusvalue.Text = "";
                    txtReason.Text = "";
                }
            }
            catch (Exception ex)
            {
                this.objLogWriter.WriteLog("frmOdinManagerStaus", "ddlMgrIp_SelectedIndexChanged", ex.Message.ToString());
                MessageBox.Show(ex.Message, "PGAdmin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmOdinManagerStatus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; KeyPreview is on, so the form sees it even when a child
            // control has focus.
            if (e.KeyChar == (char)27)
            {
                Close();
            }
        }
    }
}
