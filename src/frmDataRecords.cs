/*
 * Lets the user browse records kept in SQLite tables, one table per entry in cboDate, and export
 * the last result as a CSV file. On load, LoadingDB fills cboDate with table names. Choosing a
 * table fills cboIP with that table's distinct Client_IP values, and choosing an IP fills cboMac
 * with the distinct Tool_ID values for that IP. btnFind_Click queries the chosen table with the
 * optional pair and tool filters, binds the result to the grid and keeps it in the dt field, which
 * btnExport_Click hands to SaveCSV. Every query runs under the read side of checkLock, and each
 * handler logs failures through the MDI parent's Event_Log_Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    public partial class frmDataRecords : Form
    {
        /// <summary>
        /// Re-read from MdiParent at the start of each handler, so it is the same parent form used
        /// for the database name, the language and the error log.
        /// </summary>
        private frmAppMain app;
        /// <summary>
        /// Holds the last search result. Only btnFind_Click assigns this field; the other handlers
        /// declare a local dt that hides it. Export therefore always writes what the grid last
        /// showed.
        /// </summary>
        DataTable dt = null;
        /// <summary>
        /// Every use in this form takes only the read side, so queries from this form never block
        /// one another; the lock only matters against a writer that shares it.
        /// </summary>
        private ReaderWriterLockSlim checkLock = new ReaderWriterLockSlim();

        public frmDataRecords()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null item makes ToString throw, and the calling handler's catch logs
        /// that.
        /// </summary>
        private static string SqlText(object item)
        {
            return item.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Fills the table list before the form is placed in the top-left corner of the MDI client
        /// area.
        /// </summary>
        private void frmDataRecords_Load(object sender, EventArgs e)
        {
            Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            LoadingDB();
            this.Location = new Point(0, 0);
        }

        /// <summary>
        /// Removes this window's entry from the parent's Window menu, matching on both Text and
        /// Tag, then lowers the parent's open-form count.
        /// </summary>
        private void frmDataRecords_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmAppMain conn = (frmAppMain)this.MdiParent;
            ToolStripDropDownItem toolStripDropDownItem = (ToolStripDropDownItem)conn.msMain.Items["windowToolStripMenuItem"];

            for (int i = 0; i < toolStripDropDownItem.DropDownItems.Count; i++)
            {
                // Text alone can repeat across several open copies of this form, so Tag is
                // compared as well to pick this instance's entry.
                if (toolStripDropDownItem.DropDownItems[i].Text == this.Text &&
                    toolStripDropDownItem.DropDownItems[i].Tag.ToString() == this.Tag.ToString())
                {
                    toolStripDropDownItem.DropDownItems.RemoveAt(i);
                }
            }

            // Runs even when no menu entry matched, so the count drops once per close.
            conn.FormCnt--;
        }

        /// <summary>
        /// Keeps the grid panel under the 44-pixel filter row and pins the export button to the
        /// right edge.
        /// </summary>
        private void frmDataRecords_Resize(object sender, EventArgs e)
        {
            this.panRecords.Location = new System.Drawing.Point(0, 44);
            // The panel fills the form height minus 83 pixels of filter row and window frame.
            this.panRecords.Height = this.Height - 83;
            // For a form 800 pixels wide the button sits at x = 800 - 28 - 75 = 697.
            this.btnExport.Location = new System.Drawing.Point(this.Width - 28 - 75, 13);
        }

        /// <summary>
        /// First step of the cascade: a new table choice lists its distinct Client_IP values and
        /// resets the IP, tool and pair filters.
        /// </summary>
        private void cboDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            app = (frmAppMain)this.MdiParent;
            string sqlcom;
            DBSQLite dbsql = new DBSQLite();
            DataTable dt = new DataTable();

            try
            {
                // The table name comes from cboDate and is put in quotes after escaping.
                sqlcom = "select DISTINCT Client_IP from '" + SqlText(this.cboDate.SelectedItem) + "' ";
                checkLock.EnterReadLock();
                try
                {
                    dt = dbsql.GetDataTable(app.dbName, sqlcom);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
                // Clearing cboIP and cboMac drops any choices that belonged to the previous table,
                // so the next search cannot mix two tables.
                this.cboIP.Items.Clear();
                this.cboIP.Text = "";
                this.cboMac.Items.Clear();
                this.cboMac.Text = "";
                // An index of -1 clears the pair choice; cboPair keeps its fixed resource items.
                this.cboPair.SelectedIndex = -1;
                foreach (DataRow row in dt.Rows)
                {
                    this.cboIP.Items.Add(row["Client_IP"].ToString());
                }
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[cboDate_SelectedIndexChanged] Error :" + msg);
                app.Event_Log_Save(ex, "frmDataRecords", "[cboDate_SelectedIndexChanged]");
            }
        }

        /// <summary>
        /// Second step of the cascade: lists the Tool_ID values seen for the chosen IP in the
        /// chosen table and clears the previous tool choice.
        /// </summary>
        private void cboIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            app = (frmAppMain)this.MdiParent;
            string sqlcom;
            DBSQLite dbsql = new DBSQLite();
            DataTable dt = new DataTable();

            try
            {
                // Both selections go through SqlText; if no table is selected, ToString on the
                // null item throws and the catch below logs it.
                sqlcom = "select DISTINCT Tool_ID from '" + SqlText(this.cboDate.SelectedItem) +
                    "' where Client_IP = '" + SqlText(this.cboIP.SelectedItem) + "' ";
                checkLock.EnterReadLock();
                try
                {
                    dt = dbsql.GetDataTable(app.dbName, sqlcom);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
                this.cboMac.Items.Clear();
                this.cboMac.Text = "";
                foreach (DataRow row in dt.Rows)
                {
                    this.cboMac.Items.Add(row["Tool_ID"].ToString());
                }
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[cboIP_SelectedIndexChanged] Error :" + msg);
                app.Event_Log_Save(ex, "frmDataRecords", "[cboIP_SelectedIndexChanged]");
            }
        }

        /// <summary>
        /// Does nothing unless both a table and an IP are chosen. Pair and tool are optional
        /// filters, which gives four query shapes.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            app = (frmAppMain)this.MdiParent;
            string sqlcom;
            DBSQLite dbsql = new DBSQLite();
            // A fresh table is assigned before the checks, so an incomplete selection leaves dt
            // empty but not null, and a later export writes only the header.
            dt = new DataTable();

            try
            {
                if (this.cboDate.SelectedItem != null && this.cboIP.SelectedItem != null &&
                    this.cboDate.SelectedItem.ToString().Length > 0 && this.cboIP.SelectedItem.ToString().Length > 0)
                {
                    // Both optional filters are present, so the query is narrowed by Pair_Point
                    // and Tool_ID together.
                    if (this.cboPair.SelectedItem != null && this.cboMac.SelectedItem != null &&
                        this.cboPair.SelectedItem.ToString().Length > 0 && this.cboMac.SelectedItem.ToString().Length > 0)
                    {
                        sqlcom = "select Num_Count, Tool_ID, Tool_Time, Tool_Value, Target_Value, Tool_State, Counter, " +
                           "Job_Group, Current_Step, Total_Step, Mode, Other, Client_IP, Pair_Point, Barcode, Time from '" +
                           SqlText(this.cboDate.SelectedItem) + "' where Client_IP = '" + SqlText(this.cboIP.SelectedItem) + "' ";
                        sqlcom += "and Pair_Point = '" + SqlText(this.cboPair.SelectedItem) +
                            "' and Tool_ID = '" + SqlText(this.cboMac.SelectedItem) + "' order by Number ";
                    }
                    else if (this.cboPair.SelectedItem != null && this.cboPair.SelectedItem.ToString().Length > 0)
                    {
                        // Only the pair filter is set.
                        sqlcom = "select Num_Count, Tool_ID, Tool_Time, Tool_Value, Target_Value, Tool_State, Counter, " +
                           "Job_Group, Current_Step, Total_Step, Mode, Other, Client_IP, Pair_Point, Barcode, Time from '" +
                           SqlText(this.cboDate.SelectedItem) + "' where Client_IP = '" + SqlText(this.cboIP.SelectedItem) + "' ";
                        sqlcom += "and Pair_Point = '" + SqlText(this.cboPair.SelectedItem) + "' order by Number ";
                    }
                    else if (this.cboMac.SelectedItem != null && this.cboMac.SelectedItem.ToString().Length > 0)
                    {
                        // Only the tool filter is set.
                        sqlcom = "select Num_Count, Tool_ID, Tool_Time, Tool_Value, Target_Value, Tool_State, Counter, " +
                           "Job_Group, Current_Step, Total_Step, Mode, Other, Client_IP, Pair_Point, Barcode, Time from '" +
                           SqlText(this.cboDate.SelectedItem) + "' where Client_IP = '" + SqlText(this.cboIP.SelectedItem) + "' ";
                        sqlcom += "and Tool_ID = '" + SqlText(this.cboMac.SelectedItem) + "' order by Number ";
                    }
                    else
                    {
                        // Neither optional filter is set. Unlike the three filtered shapes, this
                        // query has no order by Number.
                        sqlcom = "select Num_Count, Tool_ID, Tool_Time, Tool_Value, Target_Value, Tool_State, Counter, " +
                            "Job_Group, Current_Step, Total_Step, Mode, Other, Client_IP, Pair_Point, Barcode, Time from '" +
                            SqlText(this.cboDate.SelectedItem) + "' where Client_IP = '" + SqlText(this.cboIP.SelectedItem) + "' ";
                    }
                    // The read lock covers only the query; grid binding and value scaling happen
                    // after it is released.
                    checkLock.EnterReadLock();
                    try
                    {
                        dt = dbsql.GetDataTable(app.dbName, sqlcom);
                    }
                    finally
                    {
                        checkLock.ExitReadLock();
                    }

                    // Ties each fixed designer column to a field by name, so the column order in
                    // the grid does not depend on the select list.
                    this.dbGVRecords.Columns["ColData001"].DataPropertyName = "Num_Count";
                    this.dbGVRecords.Columns["ColData002"].DataPropertyName = "Tool_ID";
                    this.dbGVRecords.Columns["ColData003"].DataPropertyName = "Tool_Time";
                    this.dbGVRecords.Columns["ColData004"].DataPropertyName = "Tool_Value";
                    this.dbGVRecords.Columns["ColData005"].DataPropertyName = "Target_Value";
                    this.dbGVRecords.Columns["ColData006"].DataPropertyName = "Tool_State";
                    this.dbGVRecords.Columns["ColData007"].DataPropertyName = "Counter";
                    this.dbGVRecords.Columns["ColData008"].DataPropertyName = "Job_Group";
                    this.dbGVRecords.Columns["ColData009"].DataPropertyName = "Current_Step";
                    this.dbGVRecords.Columns["ColData010"].DataPropertyName = "Total_Step";
                    this.dbGVRecords.Columns["ColData011"].DataPropertyName = "Mode";
                    this.dbGVRecords.Columns["ColData012"].DataPropertyName = "Other";
                    this.dbGVRecords.Columns["ColData013"].DataPropertyName = "Client_IP";
                    this.dbGVRecords.Columns["ColData014"].DataPropertyName = "Pair_Point";
                    this.dbGVRecords.Columns["ColData015"].DataPropertyName = "Barcode";
                    this.dbGVRecords.Columns["ColData016"].DataPropertyName = "Time";
                    // Binding happens before the scaling loop below, so the edits made there go to
                    // the table the grid and the export share.
                    this.dbGVRecords.DataSource = dt;

                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dtr in dt.Rows)
                        {
                            // Indexes 3 and 4 are Tool_Value and Target_Value in the select list.
                            // A stored 123 becomes 12.3, while "0" stays "0" instead of showing as
                            // 0.0.
                            if (dtr[3].ToString().Equals("0")) dtr[3] = "0"; else dtr[3] = ((Convert.ToDouble(dtr[3].ToString())) / 10).ToString("0.0");
                            if (dtr[4].ToString().Equals("0")) dtr[4] = "0"; else dtr[4] = ((Convert.ToDouble(dtr[4].ToString())) / 10).ToString("0.0");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[btnFind_Click] Error :" + msg);
                app.Event_Log_Save(ex, "frmDataRecords", "[btnFind_Click]");
            }
        }

        /// <summary>
        /// Exports the dt field, i.e. the last search result with its scaled values, not the grid's
        /// current sort.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            app = (frmAppMain)this.MdiParent;
            if (sfdCSV.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string fPath = sfdCSV.FileName;
                // The header language follows the parent form's Language setting.
                SaveCSV(dt, fPath, app.Language);
            }
        }

        /// <summary>
        /// Writes a fixed 16-name header in the chosen language, then one comma-separated line per
        /// row with CSV quoting. If dt is still null because no search has run, dt.Rows throws
        /// after the header is written, and the catch logs it.
        /// </summary>
        private void SaveCSV(DataTable dt, string fPath, string Language)
        {
            // Matches the 16 fields of the search query; the data rows instead use
            // dt.Columns.Count.
            int nColumnNum = 16;

            // Each of the three arrays lists the header names in the same order as the select list
            // in btnFind_Click.
            string[] enStr = { "Number", "Tool Macaddress", "Tool Time", "Real Value", "Target Value", "State", "Current Bolt No.", "Batch Count", "Current Step", "Total Step", "Mode", "Torque/Angle", "Receiver IP", "Pair Point", "Barcode", "Time" };
            string[] twStr = { "流水號", "MAC 地址", "工具時間", "實際值", "目標值", "狀態", "當前鎖付數", "群組鎖付數", "當前程序", "總程序", "模式", "扭力或角度", "接收盒 IP", "匹配位", "條碼", "電腦時間" };
            string[] chStr = { "流水号", "MAC 地址", "工具时间", "实际值", "目标值", "状态", "当前锁付数", "群组锁付数", "当前程序", "总程序", "模式", "扭力或角度", "接收盒 IP", "匹配位", "条码", "电脑时间" };

            // Missing parent folders are created before the file is opened.
            FileInfo oFileInfo = new FileInfo(fPath);
            try
            {
                if (!oFileInfo.Directory.Exists)
                {
                    oFileInfo.Directory.Create();   //建立目錄
                }
                // FileMode.Create replaces an existing file of the same name.
                FileStream fs = new FileStream(fPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Encoding.UTF8 writes a byte-order mark, so the Chinese header names decode
                // correctly in readers that check for it.
                var sw = new StreamWriter(fs, System.Text.Encoding.UTF8);

                string data = "";
                // Any language other than zh-CN or zh-TW falls back to the English names.
                for (int i = 0; i < nColumnNum; i++)
                {
                    if (Language == "zh-CN") data += chStr[i];
                    else if (Language == "zh-TW") data += twStr[i];
                    else data += enStr[i];
                    if (i < nColumnNum - 1) //判断是否是该行最后一个表格
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    data = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string str = dt.Rows[i][j].ToString();
                        // Quotes are doubled first, so a field like a"b becomes a""b; it then
                        // contains a quote and is wrapped as "a""b".
                        str = str.Replace("\"", "\"\""); //英文引号需要换成两个引号
                        if (str.Contains(',') || str.Contains('"')
                            || str.Contains('\r') || str.Contains('\n')) //含逗号 引号 换行符的需要放到引号中
                        {
                            str = string.Format("\"{0}\"", str);
                        }

                        data += str;
                        if (j < dt.Columns.Count - 1) //判断是否是该行最后一个表格
                        {
                            data += ",";
                        }
                    }
                    sw.WriteLine(data);
                }
                // Closing the writer also closes the underlying FileStream.
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[SaveCSV] Error :" + msg);
                app.Event_Log_Save(ex, "frmDataRecords", "[SaveCSV]");
            }
        }

        /// <summary>
        /// Table names stand for the cboDate choices. Tables whose names contain Event, Receiver,
        /// ToolTag or ToolProcess are filtered out, and the rest come sorted by name.
        /// </summary>
        private void LoadingDB()
        {
            app = (frmAppMain)this.MdiParent;
            string sqlcom;
            DBSQLite dbsql = new DBSQLite();
            DataTable dt = new DataTable();

            try
            {
                sqlcom = "select name from sqlite_master where type='table' and name NOT Like '%Event%' and name NOT Like '%Receiver%' and name NOT Like '%ToolTag%' and name NOT Like '%ToolProcess%' order by name;";
                checkLock.EnterReadLock();
                try
                {
                    dt = dbsql.GetDataTable(app.dbName, sqlcom);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
                // cboIP is emptied too, since its values belong to a table choice that no longer
                // applies.
                this.cboDate.Items.Clear();
                this.cboIP.Items.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    this.cboDate.Items.Add(row["name"].ToString());
                }
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[LoadingDB] Error :" + msg);
                app.Event_Log_Save(ex, "frmDataRecords", "[LoadingDB]");
            }
        }
    }
}
