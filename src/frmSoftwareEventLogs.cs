/*
 * Lists the database tables whose names contain "Event", shows the one picked in the combo box in
 * a read-only grid, and writes it to a CSV file on request. Loading fills the combo box through
 * LoadingDB; each selection change replaces dt and binds it to the grid, and the export writes
 * whatever dt holds at that moment. Both queries run while holding the form's read lock. The form
 * must be an MDI child, because every handler casts MdiParent to frmAppMain for the database name,
 * language and error logging.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Threading;
using DralaVex.Common;

namespace DralaVex
{
    public partial class frmSoftwareEventLogs : Form
    {
        frmAppMain app;
        /// <summary>
        /// Replaced by a new table on each selection change, so the grid and the export always
        /// refer to the latest query result.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// Created per form instance, so it only keeps out other code that uses this same lock
        /// object.
        /// </summary>
        private ReaderWriterLockSlim checkLock = new ReaderWriterLockSlim(); // 讀寫鎖

        public frmSoftwareEventLogs()
        {
            InitializeComponent();
        }

        private void frmSoftwareEventLogs_Load(object sender, EventArgs e)
        {
            this.Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            LoadingDB();
        }

        private void frmSoftwareEventLogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An entry in the Window menu is removed only when both its Text and its Tag string
            // equal this form's.
            frmAppMain app = ((frmAppMain)this.MdiParent);
            ToolStripMenuItem windowToolStripMenu = (ToolStripMenuItem)app.msMain.Items["windowToolStripMenuItem"];
            for (int i = 0; i < windowToolStripMenu.DropDownItems.Count; i++)
            {
                if (windowToolStripMenu.DropDownItems[i].Text == this.Text &&
                    windowToolStripMenu.DropDownItems[i].Tag.ToString() == this.Tag.ToString())
                {
                    windowToolStripMenu.DropDownItems.RemoveAt(i);
                }
            }
            // Decremented once per close to match the parent's count of open child forms.
            app.FormCnt--;
        }

        private void frmSoftwareEventLogs_Resize(object sender, EventArgs e)
        {
            // Keeps the grid panel under the top strip; for example, a form height of 600 gives a
            // panel height of 517.
            panLog01.Location = new System.Drawing.Point(0, 44);
            panLog01.Height = this.Height - 83;
        }

        private void cboTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            app = (frmAppMain)MdiParent;
            
            string sql = "";
            DBSQLite db = new DBSQLite();

            dt = new DataTable();
            try
            {
                // The table name is quoted as an identifier with embedded double quotes doubled,
                // so a"b becomes "a""b". With nothing selected, SelectedItem is null and the
                // resulting exception is logged by the catch below.
                sql = "select Log_Number, Form, Function, Event_Type, Action_Type, Error_Message, Time from \"" +
                      cboTableName.SelectedItem.ToString().Replace("\"", "\"\"") + "\" order by Log_Number";

                checkLock.EnterReadLock(); // 就算不需要，讀鎖也最好防止其他執行緒的寫鎖中斷
                try
                {
                    dt = db.GetDataTable(app.dbName, sql);
                }
                finally
                {
                    checkLock.ExitReadLock(); // 確認讀取功能完成，釋放讀取鎖定
                }

                // Binds each designer column to a result column by name before the table is
                // assigned as the data source.
                dbGVLog.Columns["ColLog001"].DataPropertyName = "Log_Number";
                dbGVLog.Columns["ColLog002"].DataPropertyName = "Form";
                dbGVLog.Columns["ColLog003"].DataPropertyName = "Function";
                dbGVLog.Columns["ColLog004"].DataPropertyName = "Event_Type";
                dbGVLog.Columns["ColLog005"].DataPropertyName = "Action_Type";
                dbGVLog.Columns["ColLog006"].DataPropertyName = "Error_Message";
                dbGVLog.Columns["ColLog007"].DataPropertyName = "Time";

                dbGVLog.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message when there is one, since it usually holds the
                // underlying database error.
                string errorMsg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[connectDB] Error :" + errorMsg);
                app.Event_Log_Save(ex, "frmSoftwareEventLogs", "[connectDB]");
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            app = (frmAppMain)MdiParent;

            if (sfdCSV.ShowDialog(this) == DialogResult.OK)
            {
                string fPath = sfdCSV.FileName;
                // The export writes dt, the table most recently loaded by the selection change, or
                // only the heading line while no table has been chosen.
                SaveCSV(dt, fPath, app.Language);
            }
        }

        private void SaveCSV(DataTable dt, string fPath, string Language)
        {
            // Each array has eight labels, but only the first seven are written.
            string[] enStr = { "Number", "Form", "Function", "Event Type", "Action Type", "Error Message", "Time", "User" };
            string[] twStr = { "流水號", "視窗", "功能", "事件類型", "動作類型", "錯誤訊息", "時間", "使用者" };
            string[] chStr = { "流水号", "视窗", "功能", "事件类型", "动作类型", "错误信息", "时间", "用户" };

            FileInfo file = new FileInfo(fPath);
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            // FileMode.Create overwrites an existing file, and Encoding.UTF8 writes a byte-order
            // mark at the start.
            FileStream fs = new FileStream(fPath, FileMode.Create, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fs, System.Text.Encoding.UTF8); // 將 UTF-8 texts 轉為 UTF-8 bytes 之編碼方式

            string data = "";

            // The heading always has seven fields, matching the seven columns selected from the
            // table.
            for (int i = 0; i < 7; i++)
            {
                if (Language == "zh-CN") data += chStr[i];
                else if (Language == "zh-TW") data += twStr[i];
                else data += enStr[i];
                if (i < 6)
                {
                    data += ",";
                }
            }
            streamWriter.WriteLine(data);

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                data = "";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string field = dt.Rows[j][i].ToString();
                    // Quotes are doubled first, then the field is wrapped in quotes if it holds a
                    // comma, quote or line break; for example, say "hi", ok becomes "say ""hi"",
                    // ok".
                    field = field.Replace("\"", "\"\"");
                    if (field.Contains(',') || field.Contains('\"') || field.Contains('\r') || field.Contains('\n'))
                    {
                        field = string.Format("\"{0}\"", field);
                    }
                    data += field;
                    if (i < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                streamWriter.WriteLine(data);
            }
            streamWriter.Close();
            fs.Close();
        }

        #region Function
        private void LoadingDB()
        {
            app = (frmAppMain)MdiParent;

            string sql = "";
            DBSQLite db = new DBSQLite();

            DataTable dtEvent = new DataTable();
            try
            {
                // SQLite LIKE ignores ASCII case by default, so names with "event" or "EVENT" are
                // listed too, sorted by name.
                sql = "select name from sqlite_master where type='table' and name Like '%Event%' order by name;";

                checkLock.EnterReadLock(); // 就算不需要，讀鎖也最好防止其他執行緒的寫鎖中斷
                try
                {
                    dtEvent = db.GetDataTable(app.dbName, sql);
                }
                finally
                {
                    checkLock.ExitReadLock(); // 確認讀取功能完成，釋放讀取鎖定
                }

                // Cleared first so that reloading does not add the same names twice.
                cboTableName.Items.Clear();
                foreach (DataRow row in dtEvent.Rows)
                {
                    cboTableName.Items.Add(row["name"].ToString());
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[connectDB] Error :" + errorMsg);
                app.Event_Log_Save(ex, "frmSoftwareEventLogs", "[connectDB]");
            }
        }
        #endregion
    }
}
