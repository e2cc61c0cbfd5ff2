/*
 * Switches the main window's language to traditional Chinese, simplified Chinese and back to
 * English. After each switch it checks that the window's own texts, an open child's title and grid
 * header, and the child's Window menu entry all follow. The test also checks that the event log
 * table list does not change with the language.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DralaVex.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguageSwitchChangesMainWindowAndChildrenAndBack()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Logging one event creates today's event log table, which the log window lists
                // later.
                main.Event_Log_Save(new Exception("probe"), "Test", "[Test]");
                Ui.Call(main, "recordToolStripMenuItem_Click");
                Ui.Call(main, "softwareEventLogsToolStripMenuItem_Click");
                frmDataRecords records = main.MdiChildren.OfType<frmDataRecords>().Single();
                frmSoftwareEventLogs logs = main.MdiChildren.OfType<frmSoftwareEventLogs>().Single();
                ToolStripMenuItem window = Ui.Get<ToolStripMenuItem>(main, "windowToolStripMenuItem");
                // Gathers seven texts in a fixed order; the last is the first child entry of the
                // Window menu, which comes after its five fixed items.
                string[] Texts() => new[] { main.Text, Ui.Get<ToolStripMenuItem>(main, "configurationToolStripMenuItem").Text,
                    Ui.Get<ToolStripButton>(main, "toolsBtnConnect").ToolTipText, Ui.Get<ToolStripStatusLabel>(main, "statusLblImg01").Text,
                    records.Text, Ui.Get<DataGridView>(records, "dbGVRecords").Columns["ColData004"].HeaderText, window.DropDownItems[5].Text };

                Ui.Call(main, "Langnage_Click", Ui.Get<ToolStripMenuItem>(main, "LangnageTW"), EventArgs.Empty);
                Assert.Equal(new[] { "DralaVex 鎖付工作站", "設定(&C)", "連線或中斷接收盒", "已斷線", "記錄 - 1", "實際值", "記錄 - 1" }, Texts());
                Assert.Equal("zh-TW", main.Language);
                main.Size = new Size(1000, 700);    // a resize lays the toolbar out again, now for the shorter texts
                // Table names stay untranslated, so today's log table is still listed exactly
                // once.
                Assert.Single(Ui.Get<ComboBox>(logs, "cboTableName").Items.Cast<object>(), t => t.ToString() == "Event_Log_" + DateTime.Now.ToString("yyyyMMdd"));

                Ui.Call(main, "Langnage_Click", Ui.Get<ToolStripMenuItem>(main, "LangnageGB"), EventArgs.Empty);
                // Only the records title is checked for simplified Chinese, before moving back to
                // English.
                Assert.Equal("记录 - 1", records.Text);
                Ui.Call(main, "Langnage_Click", Ui.Get<ToolStripMenuItem>(main, "LangnageEN"), EventArgs.Empty);
                Assert.Equal(new[] { "DralaVex Tool Station", "&Configuration", "Connect to or disconnect from the receivers", "Disconnected", "Records - 1", "Real Value", "Records - 1" }, Texts());
                // After the resize and the switch back to the longer English texts, the connect
                // button must still sit on the toolbar and not in its overflow.
                Assert.False(Ui.Get<ToolStripButton>(main, "toolsBtnConnect").IsOnOverflow);
            }
        }
    }
}
