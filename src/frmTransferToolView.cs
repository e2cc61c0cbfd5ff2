/*
 * Shows today's records for one tool, chosen by receiver key ThisReceive and pair number ThisTool,
 * or for every tool when ThisTool is 0, and also shows the process loop held by the main window.
 * The form must run as an MDI child of frmAppMain, because each handler reads lists and flags from
 * it. The refresh timer reloads the grid only when the main window raises UpdateFlag. The process
 * button writes the edited loop back into the main window's LoopSatus.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    /// <summary>
    /// The view of one tool (ThisReceive, ThisTool) or of every tool when none is given: today's
    /// records, refreshed when frmAppMain stores new ones, and the tool's process order.
    /// </summary>
    public partial class frmTransferToolView : Form
    {
        public int ThisReceive;
        public int ThisTool;
        private frmAppMain app;

        public frmTransferToolView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts hex text within int's 32-bit range, so "1A" passes and "FFFFFFFF" passes as -1,
        /// while "G1", null, an empty string or more than eight significant digits fail.
        /// </summary>
        public static bool IsHexNumber(string value)
        {
            int number;
            return !string.IsNullOrEmpty(value) && int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number);
        }

        private void frmTransferToolView_Load(object sender, EventArgs e)
        {
            // The cast needs the form opened as an MDI child of frmAppMain; every later handler
            // reads app.
            app = (frmAppMain)this.MdiParent;
            Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            if (ThisTool > 0 && app.SVR != null && app.Tools != null && app.Tools.ToolsList.ContainsKey(ThisReceive))
            {
                // Only the type-1 tool of that pair is looked up; when none matches, tool is null
                // and the label keeps the IP and pair, e.g. pair 5 as "05", with empty MAC and
                // version fields.
                CyrotecTool.WifiTool tool = app.Tools.ToolsList[ThisReceive].Values.FirstOrDefault(t => t.PairNumber == ThisTool && t.ToolType == 1);
                lblTool.Text = app.SVR.ListenReceiverSockets[ThisReceive].ReceiveIP + " : " + ThisTool.ToString("D2") + " : "
                    + tool?.MacAddress + " : " + tool?.Version;
            }
            ShowLoop();
            LoadRecords();
        }

        private void frmTransferToolView_FormClosing(object sender, FormClosingEventArgs e)
        {
            ToolStripDropDownItem winTSMI = (ToolStripDropDownItem)app.msMain.Items["windowToolStripMenuItem"];
            // Walks backwards so RemoveAt cannot shift an unchecked entry past the loop; an entry
            // goes only when both its text and its tag match this window.
            for (int i = winTSMI.DropDownItems.Count - 1; i >= 0; i--)
            {
                if (winTSMI.DropDownItems[i].Text == this.Text && winTSMI.DropDownItems[i].Tag.ToString() == this.Tag.ToString())
                    winTSMI.DropDownItems.RemoveAt(i);
            }
            // Keeps the main window's count of open children in step with the Window menu.
            app.FormCnt--;
        }

        /// <summary>Today's records of this tool, or of every tool, with the values in tenths as in frmDataRecords.</summary>
        private void LoadRecords()
        {
            // Each day's records sit in a table named by that date in yyyyMMdd form, so only
            // today's rows are read.
            string sql = "select Num_Count, Tool_ID, Tool_Time, Tool_Value, Target_Value, Tool_State, Counter, Job_Group, Current_Step, Total_Step, "
                + "Mode, Other, Client_IP, Pair_Point, Barcode, Time from '" + DateTime.Now.ToString("yyyyMMdd") + "'";
            try
            {
                DataTable dt;
                // With a tool given, rows are narrowed to its receiver IP and pair, both passed as
                // parameters; otherwise all of today's rows are shown.
                if (ThisTool > 0 && app.SVR != null)
                    dt = new DBSQLite().GetDataTable(app.dbName, sql + " where Client_IP = @ip and Pair_Point = @pair order by Number",
                        new SQLiteParameter("@ip", app.SVR.ListenReceiverSockets[ThisReceive].ReceiveIP), new SQLiteParameter("@pair", ThisTool.ToString()));
                else
                    dt = new DBSQLite().GetDataTable(app.dbName, sql + " order by Number");
                foreach (DataRow row in dt.Rows)
                {
                    // Columns 3 and 4 hold tenths: 125 becomes "12.5", written with the current
                    // culture's decimal separator, while "0" is left unchanged.
                    for (int i = 3; i <= 4; i++)
                        if (!row[i].ToString().Equals("0")) row[i] = (Convert.ToDouble(row[i].ToString()) / 10).ToString("0.0");
                }
                dbGVTool.DataSource = dt;
            }
            catch (Exception ex)
            {
                // A failure is only printed and logged; the grid keeps whatever data it held
                // before.
                Console.WriteLine("[LoadRecords] Error :" + ex.Message);
                app.Event_Log_Save(ex, "frmTransferToolView", "[LoadRecords]");
            }
        }

        private void ShowLoop()
        {
            // Steps are shown up to the first one that is 0 or less, so {3, 1, 2, 0, 5, ...} shows
            // "3 > 1 > 2".
            lblLoop.Text = string.Join(" > ", app.LoopSatus.TakeWhile(step => step > 0));
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (app.UpdateFlag)
            {
                // The flag is cleared before reloading, so each store by the main window causes
                // one reload here.
                app.UpdateFlag = false;
                LoadRecords();
            }
        }

        /// <summary>Opens the process order: Parameter and Loop from the main window, the new order taken back when modified.</summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            frmProcessChange dialog = new frmProcessChange();
            dialog.Parameter = app.Mem;
            // Each of the 8 steps is clamped into 0 to 8 before the dialog sees it, e.g. 9 becomes
            // 8 and -1 becomes 0.
            for (int i = 0; i < 8; i++)
                dialog.Loop[i] = Math.Min(8, Math.Max(0, app.LoopSatus[i]));
            dialog.ShowDialog(this);
            if (dialog.IsModify)
            {
                // Only a modified order is copied back into the main window's array, and the label
                // is then redrawn from it.
                Array.Copy(dialog.Loop, app.LoopSatus, 8);
                ShowLoop();
            }
        }
    }
}
