/*
 * Drives the main window's screens through the real forms, using helpers from Ui to start the
 * program, call private handlers, read controls and pump messages. The tests cover the receiver
 * list on each network tab, a Wi-Fi scan, querying and exporting records, exporting event logs,
 * the Window menu, the floating toolbar, and logging in again. The receiver tests start one or two
 * ReceiverStandIn.StandIn listeners on loopback addresses and stop them before the Ui is disposed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DralaVex.Tests
{
    /// <summary>The screen jobs of the main window, run through the real forms.</summary>
    public class MainWindowTests
    {
        static string Memo(frmInternet net) => Ui.Get<TextBox>(net, "txtNetMemo").Text;

        /// <summary>
        /// Each row reads as "IP name", taken from grid cells 1 and 2.
        /// </summary>
        static string[] GridIPs(frmInternet net) =>
            Ui.Get<DataGridView>(net, "dbGVReceiverIP").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value).ToArray();

        static void Fill(frmInternet net, string tab, string ip, string name)
        {
            string[] octets = ip.Length > 0 ? ip.Split('.') : new string[4] { "", "", "", "" };
            for (int i = 0; i < 4; i++)
                Ui.Get<TextBox>(net, "txt" + tab + "ReceiverIP_" + "ABCD"[i]).Text = octets[i];
            Ui.Get<TextBox>(net, "txt" + tab + "ReceiverName").Text = name;
        }

        static void Press(frmInternet net, string button)
        {
            // The memo is cleared first, so later assertions see only the messages of this press.
            Ui.Get<TextBox>(net, "txtNetMemo").Clear();
            Ui.Get<Button>(net, button).PerformClick();
            Ui.Pump(200);
        }

        /// <summary>
        /// On each tab, a receiver is added, a duplicate add is refused, the receiver is found by
        /// IP alone, by name alone and by both, an empty search finds nothing, and an update
        /// renames it.
        /// </summary>
        [Fact]
        public void ReceiversAreAddedFoundUpdatedAndDeletedOnEachTab()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                Ui.Call(main, "connectToolStripMenuItem_Click");
                frmInternet net = main.MdiChildren.OfType<frmInternet>().Single();
                TabControl tabs = Ui.Get<TabControl>(net, "tabNetSetting");
                foreach (var (tab, btn, index) in new[] { ("Net", "btnNet", 0), ("WiFi", "btnWifi", 1) })
                {
                    tabs.SelectedIndex = index;
                    Fill(net, tab, "127.0.0.1", "bench " + tab);
                    Press(net, btn + "Add");
                    Assert.Contains("Receiver Data add :127.0.0.1 - bench " + tab, Memo(net));
                    Press(net, btn + "Add");
                    Assert.Contains("Duplicate Receiver IP :127.0.0.1 - bench " + tab, Memo(net));
                    Assert.Equal(new[] { "127.0.0.1 bench " + tab }, GridIPs(net));
                    foreach (var (ip, name) in new[] { ("127.0.0.1", ""), ("", "bench " + tab), ("127.0.0.1", "bench " + tab) })
                    {
                        Fill(net, tab, ip, name);
                        Press(net, btn + "Find");
                        Assert.Contains("Receiver Data found :127.0.0.1 - bench " + tab, Memo(net));
                    }
                    Fill(net, tab, "", "");
                    Press(net, btn + "Find");
                    Assert.StartsWith("No Receiver Data found.", Memo(net));
                    Fill(net, tab, "127.0.0.1", "renamed " + tab);
                    Press(net, btn + "Update");
                    Assert.Equal(new[] { "127.0.0.1 renamed " + tab }, GridIPs(net));
                }
                // Back on the first tab only its own renamed entry shows, so each tab keeps a
                // separate list.
                tabs.SelectedIndex = 0;
                Assert.Equal(new[] { "127.0.0.1 renamed Net" }, GridIPs(net));
                foreach (var (tab, btn, index) in new[] { ("Net", "btnNet", 0), ("WiFi", "btnWifi", 1) })
                {
                    tabs.SelectedIndex = index;
                    Fill(net, tab, "127.0.0.1", "");
                    // The first delete is declined, so the row must stay; the second is accepted
                    // and empties the grid.
                    ui.Answer = DialogResult.No;
                    Press(net, btn + "Delete");
                    Assert.Equal(new[] { "127.0.0.1 renamed " + tab }, GridIPs(net));
                    ui.Answer = DialogResult.Yes;
                    Press(net, btn + "Delete");
                    Assert.Empty(GridIPs(net));
                }
                // Two confirmations per tab make four delete questions.
                Assert.Equal(4, ui.Messages.Count(m => m.StartsWith("Are you sure you want to delete")));
            }
        }

        [Fact]
        public void WifiScanOfTheLoopbackPrefixFindsTheReceiver()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var found = new ReceiverStandIn.StandIn("tool 1 1 00:1A:2B:3C:4D:01 3.1 2000\n");
                var stored = new ReceiverStandIn.StandIn("tool 1 1 00:1A:2B:3C:4D:02 3.1 2000\n");
                // Both listeners share one port, taken at random from 20000 to 31999, because the
                // program reaches every receiver on its single ServerPort.
                main.ServerPort = stored.Start(20000 + new Random().Next(12000), "127.0.0.2").ToString();
                found.Start(int.Parse(main.ServerPort));
                Ui.AddReceiver(main, "127.0.0.2", "stored");
                Ui.Get<ToolStripButton>(main, "toolsBtnConnect").PerformClick();
                Ui.Call(main, "connectToolStripMenuItem_Click");
                frmInternet net = main.MdiChildren.OfType<frmInternet>().Single();
                Ui.Get<TabControl>(net, "tabNetSetting").SelectedIndex = 1;
                Fill(net, "WiFi", "127.0.0.0", "");
                Ui.Get<Button>(net, "btnWiFiScan").PerformClick();
                Ui.Pump(3000);
                Assert.Contains(" - 127.0.0.1" + Environment.NewLine, Memo(net));
                Assert.Contains(main.SVR.ListenReceiverSockets.Values, r => r.ReceiveIP == "127.0.0.1");
                Assert.DoesNotContain(" - 127.0.0.2" + Environment.NewLine, Memo(net));
                Assert.DoesNotContain(" - 127.0.0.3" + Environment.NewLine, Memo(net));
                found.Stop();
                stored.Stop();
            }
        }

        [Fact]
        public void RecordsAreQueriedByDayReceiverPairAndToolAndExported()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // The script pairs two tools and sends three records: numbers 1 and 2 from pair 1
                // and number 1 from pair 2.
                var standIn = Ui.Connect(main, "tool 1 1 00:1A:2B:3C:4D:01 3.1 2000\ntool 2 1 00:1A:2B:3C:4D:02 3.1 2000\n"
                    + "record 1 1 OK 125 120 1 5 1 2 T 300 A1\nrecord 2 1 NG 0 90 1 5 1 2 T 300\nrecord 1 2 OK 126 120 2 5 1 2 T 300\n");
                // Waits up to 15 seconds until all three records are stored in today's table.
                Assert.True(Ui.Pump(15000, () => Ui.Today(main).Rows.Count == 3));
                Ui.Call(main, "recordToolStripMenuItem_Click");
                frmDataRecords records = main.MdiChildren.OfType<frmDataRecords>().Single();
                ComboBox day = Ui.Get<ComboBox>(records, "cboDate"), ip = Ui.Get<ComboBox>(records, "cboIP"),
                    pair = Ui.Get<ComboBox>(records, "cboPair"), mac = Ui.Get<ComboBox>(records, "cboMac");
                DataGridView grid = Ui.Get<DataGridView>(records, "dbGVRecords");
                // Each row reads as "number/pair", from cells 0 and 13.
                string[] Numbers() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "/" + r.Cells[13].Value).ToArray();

                // With no day chosen, Find shows nothing.
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(new[] { DateTime.Now.ToString("yyyyMMdd") }, day.Items.Cast<string>());
                day.SelectedIndex = 0;
                Assert.Equal(new[] { "127.0.0.1" }, ip.Items.Cast<string>());
                ip.SelectedIndex = 0;
                Assert.Equal(new[] { "00:1A:2B:3C:4D:01", "00:1A:2B:3C:4D:02" }, mac.Items.Cast<string>().OrderBy(m => m));
                Ui.Get<Button>(records, "btnFind").PerformClick();
                // Rows come in number order, and for number 1 pair 1 comes before pair 2: "1/1",
                // "1/2", "2/1".
                Assert.Equal(new[] { "1/1", "1/2", "2/1" }, Numbers());
                // Stored tenths 125 and 120 show as "12.5" and "12.0", and the real value 0 of the
                // NG record stays "0".
                Assert.Equal(new object[] { "12.5", "12.0" }, new[] { grid.Rows[0].Cells[3].Value, grid.Rows[0].Cells[4].Value });
                Assert.Equal("0", grid.Rows[1].Cells[3].Value);
                pair.SelectedIndex = 0;
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Assert.Equal(new[] { "1/1", "2/1" }, Numbers());
                // The second MAC belongs to pair 2, so together with pair 1 nothing matches.
                mac.SelectedItem = "00:1A:2B:3C:4D:02";
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Assert.Empty(Numbers());
                pair.SelectedIndex = 1;
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Assert.Equal(new[] { "1/2" }, Numbers());
                // Clearing the day leaves the previous result in the grid.
                day.SelectedIndex = -1;
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Assert.Equal(new[] { "1/2" }, Numbers());
                day.SelectedIndex = 0;
                ip.SelectedIndex = 0;

                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // The query runs under a culture with a decimal comma, so the tenths are formatted
                // as "12,5"; the old culture is restored right after.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                pair.SelectedIndex = 0;
                mac.SelectedItem = "00:1A:2B:3C:4D:01";
                Ui.Get<Button>(records, "btnFind").PerformClick();
                Thread.CurrentThread.CurrentCulture = culture;
                main.Language = "zh-TW";
                string file = Path.Combine(ui.Folder, "records.csv");
                // The export is called directly with traditional Chinese headings, and the file
                // must start with the UTF-8 byte order mark.
                Ui.Call(records, "SaveCSV", Ui.Get(records, "dt"), file, main.Language);
                byte[] bytes = File.ReadAllBytes(file);
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                Assert.StartsWith("流水號,MAC 地址,工具時間,實際值,目標值,", lines[0]);
                Assert.StartsWith("1,00:1A:2B:3C:4D:01,", lines[1]);
                // Values containing the comma separator are written in quotes.
                Assert.Contains(",\"12,5\",\"12,0\",OK,1,5,1,2,T,300,127.0.0.1,1,A1,", lines[1]);
                standIn.Stop();
            }
        }

        [Fact]
        public void EventLogsListTheDaysErrorsAndExportThemUnderTheirHeadings()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // The message holds quotes and a comma to test CSV escaping.
                main.Event_Log_Save(new InvalidOperationException("it's \"bad\", really"), "Probe", "[Probe_Click]");
                Ui.Call(main, "softwareEventLogsToolStripMenuItem_Click");
                frmSoftwareEventLogs logs = main.MdiChildren.OfType<frmSoftwareEventLogs>().Single();
                ComboBox tables = Ui.Get<ComboBox>(logs, "cboTableName");
                Assert.Equal(new[] { "Event_Log_" + DateTime.Now.ToString("yyyyMMdd") }, tables.Items.Cast<string>());
                string file = Path.Combine(ui.Folder, "logs.csv");
                Ui.Call(logs, "SaveCSV", Ui.Get(logs, "dt"), file, "en-US");
                // Before a table is chosen, the export writes a single line.
                Assert.Single(File.ReadAllLines(file, Encoding.UTF8));
                tables.SelectedIndex = 0;
                DataGridViewRow row = Ui.Get<DataGridView>(logs, "dbGVLog").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "Probe", "[Probe_Click]", "System.InvalidOperationException" }, new[] { row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value });
                Ui.Call(logs, "SaveCSV", Ui.Get(logs, "dt"), file, "en-US");
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                Assert.Equal("Number,Form,Function,Event Type,Action Type,Error Message,Time", lines[0]);
                // Splitting at ",\"" separates the unquoted leading fields from the quoted error
                // message, whose inner quotes must be doubled.
                string[] fields = lines[1].Split(new[] { ",\"" }, StringSplitOptions.None);
                Assert.Equal("1,Probe,[Probe_Click],System.InvalidOperationException,", fields[0]);
                Assert.StartsWith("it's \"\"bad\"\", really\",", fields[1]);
            }
        }

        [Fact]
        public void WindowMenuFollowsTheChildrenAndArrangesThem()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                ToolStripMenuItem window = Ui.Get<ToolStripMenuItem>(main, "windowToolStripMenuItem");
                Ui.Call(main, "recordToolStripMenuItem_Click");
                Ui.Call(main, "softwareEventLogsToolStripMenuItem_Click");
                Ui.Call(main, "mainSensorToolStripMenuItem_Click");
                // Child entries come after the menu's five fixed items and are numbered in the
                // order the children open.
                string[] Entries() => window.DropDownItems.Cast<ToolStripItem>().Skip(5).Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "Records - 1", "Software Event Logs - 2", "Tool View - 3" }, Entries());
                Form records = main.MdiChildren.Single(f => f.Text == "Records - 1");
                window.DropDownItems[5].PerformClick();
                // Clicking an entry brings its child to the front, child index 0.
                Assert.Equal(0, records.Parent.Controls.GetChildIndex(records));

                Ui.Get<ToolStripMenuItem>(main, "cascadeToolStripMenuItem").PerformClick();
                Assert.Equal(3, main.MdiChildren.Select(f => f.Location).Distinct().Count());
                Ui.Get<ToolStripMenuItem>(main, "tileToolStripMenuItem").PerformClick();
                // Tiling places the three children side by side: three lefts and one shared top.
                Assert.Equal(3, main.MdiChildren.Select(f => f.Left).Distinct().Count());
                Assert.Single(main.MdiChildren.Select(f => f.Top).Distinct());
                Ui.Get<ToolStripMenuItem>(main, "minimizeAllToolStripMenuItem").PerformClick();
                Assert.All(main.MdiChildren, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));

                main.MdiChildren.Single(f => f is frmSoftwareEventLogs).Close();
                // Closing one child removes only its own entry; the others keep their numbers.
                Assert.Equal(new[] { "Records - 1", "Tool View - 3" }, Entries());
                Ui.Get<ToolStripMenuItem>(main, "closeAllToolStripMenuItem").PerformClick();
                Ui.Pump(200);
                Assert.Empty(main.MdiChildren);
                Assert.Empty(Entries());
                // After closing all children, the open-child count must be back at 0.
                Assert.Equal(0, main.FormCnt);
            }
        }

        [Fact]
        public void ToolbarHidesTheMessageBoxFloatsAndDocks()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                TextBox messages = Ui.Get<TextBox>(main, "txtList");
                // The message button toggles the visibility of the message box.
                Ui.Get<ToolStripButton>(main, "toolsBtnMessage").PerformClick();
                Assert.False(messages.Visible);
                Ui.Get<ToolStripButton>(main, "toolsBtnMessage").PerformClick();
                Assert.True(messages.Visible);

                ToolStrip bar = Ui.Get<ToolStrip>(main, "toolBar1");
                // Ending a drag with the cursor inside the client area moves the toolbar into a
                // floating window.
                Cursor.Position = main.TopToolStripPanel.Parent.PointToScreen(new Point(300, 300));
                Ui.Call(main, "toolBar1_EndDrag");
                Ui.Pump(300);
                frmFloatToolStrip floating = main.FloatForm;
                Assert.Same(floating, bar.Parent);
                // Setting frmHeight to the floating window's top and raising its move event docks
                // the bar at the bottom and disposes the floating window.
                main.frmHeight = floating.Top;
                Ui.Call(floating, "frmFloatToolStrip_LocationChanged", floating, EventArgs.Empty);
                Ui.Pump(300);
                Assert.Same(main.BottomToolStripPanel, bar.Parent);
                Assert.True(floating.IsDisposed);
            }
        }

        [Fact]
        public void LogAgainSetsTheRightsAndClosingAsksFirst()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Logging in as an operator clears the admin rights and disables the connection
                // menus; logging in as Admin enables them again.
                foreach (var (user, admin) in new[] { ("operator", false), ("Admin", true) })
                {
                    Ui.OnDialog<frmLogin>(login =>
                    {
                        Ui.Get<TextBox>(login, "txtLoginName").Text = user;
                        Ui.Get<TextBox>(login, "txtLoginPw").Text = "Admin";
                        Ui.Get<Button>(login, "btnLogin").PerformClick();
                    });
                    Ui.Get<ToolStripMenuItem>(main, "logToolStripMenuItem").PerformClick();
                    Ui.Pump(300);
                    Assert.True(main.Visible);
                    Assert.Equal(admin, main.IsAdmin);
                    Assert.Equal(admin, Ui.Get<ToolStripMenuItem>(main, "connectToolStripMenuItem").Enabled);
                    Assert.Equal(admin, Ui.Get<ToolStripMenuItem>(main, "communicationToolStripMenuItem").Enabled);
                }
                // Declining the exit question keeps the main window open, and exactly one question
                // is asked.
                ui.Answer = DialogResult.No;
                main.Close();
                Ui.Pump(300);
                Assert.False(main.IsDisposed);
                Assert.True(main.Visible);
                Assert.Equal(new[] { "Do you want to exit the program?" }, ui.Messages);
            }
        }
    }
}
