/*
 * Checks what logging in gives: the administrator gets the connection menus and a database with
 * the receiver, tag and process tables plus one table named after today, yyyyMMdd; any other user
 * gets neither menu.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DralaVex.Common;
using Xunit;

namespace DralaVex.Tests
{
    public class StartTests
    {
        [Fact]
        public void AdminLoginOpensMainWindowWithItsTables()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                Assert.True(main.IsAdmin);
                Assert.True(Ui.Get<ToolStripMenuItem>(main, "connectToolStripMenuItem").Enabled);
                Assert.True(Ui.Get<ToolStripMenuItem>(main, "communicationToolStripMenuItem").Enabled);
                // sqlite_master lists the database's tables by name.
                DataTable tables = new DBSQLite().GetDataTable(main.dbName, "select name from sqlite_master where type = 'table'");
                string names = string.Join(",", tables.Rows.Cast<DataRow>().Select(r => r["name"].ToString()));
                Assert.Equal("Receiver_Setting," + DateTime.Now.ToString("yyyyMMdd") + ",ToolTag_Setting,ToolProcess_Setting", names);
            }
        }

        [Fact]
        public void OtherUserGetsNoAdministratorMenus()
        {
            using (Ui ui = new Ui())
            {
                // The password given here belongs to no administrator, and the menus stay
                // disabled.
                frmAppMain main = Ui.Start("operator", "x");
                Assert.False(main.IsAdmin);
                Assert.False(Ui.Get<ToolStripMenuItem>(main, "connectToolStripMenuItem").Enabled);
                Assert.False(Ui.Get<ToolStripMenuItem>(main, "communicationToolStripMenuItem").Enabled);
            }
        }
    }
}
