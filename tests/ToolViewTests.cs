/*
 * End-to-end tests that log in through the real login form, open MDI children from the main
 * window's menu handlers and check what they show. Each test wraps its work in a Ui, so the forms
 * run against a fresh working folder and are closed at the end. Tests that need tool data point
 * the main window at a scripted receiver with Ui.Connect, wait with Ui.Pump until the records
 * arrive, and stop the receiver before the Ui is disposed. Grid contents are read from the
 * DataTable bound to each view's grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DralaVex.MyForm;
using Xunit;

namespace DralaVex.Tests
{
    public class ToolViewTests
    {
        /// <summary>
        /// Reads the DataTable bound to the view's private grid; the cast fails if the grid is
        /// bound to anything else.
        /// </summary>
        static DataTable Rows(frmTransferToolView view) => (DataTable)Ui.Get<DataGridView>(view, "dbGVTool").DataSource;

        [Fact]
        public void ToolViewListsTodaysRecordsOfAllToolsOrOfTheClickedTool()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, "tool 1 1 00:1A:2B:3C:4D:01 3.1 2000\ntool 2 1 00:1A:2B:3C:4D:02 3.2 2000\n"
                    + "record 1 1 OK 125 120 1 5 1 2 T 300\nrecord 2 1 OK 80 90 1 5 1 2 T 300\nrecord 1 2 NG 126 120 2 5 1 2 T 300\n");
                // All three record lines of the script must be stored in today's table before any
                // view opens; the 15 second limit covers connecting and receiving.
                Assert.True(Ui.Pump(15000, () => Ui.Today(main).Rows.Count == 3));
                Ui.Call(main, "mainSensorToolStripMenuItem_Click");
                frmTransferToolView all = main.MdiChildren.OfType<frmTransferToolView>().Single();
                // With no tool chosen, all three records are listed, with Num_Count reading 1, 1,
                // 2 in that order.
                Assert.Equal(new[] { "1", "1", "2" }, Rows(all).Rows.Cast<DataRow>().Select(r => r["Num_Count"].ToString()));
                // The script's first record carries 125, and the view is expected to show it as
                // the text 12.5.
                Assert.Equal("12.5", Rows(all).Rows[0]["Tool_Value"]);

                Ui.Call(main, "receivetoolStripMenuItem1_Click");
                frmReceiveView receive = main.MdiChildren.OfType<frmReceiveView>().Single();
                // Gives the receive view time to build its labels before one is looked up by name.
                Ui.Pump(300);
                // Clicking the lblR001P01Real label is expected to open a second tool view; its
                // caption, checked below, ties it to the script's first tool line.
                Ui.Call(receive, "Labels_Click", receive.Controls.Find("lblR001P01Real", true).Single(), EventArgs.Empty);
                Assert.True(Ui.Pump(3000, () => main.MdiChildren.OfType<frmTransferToolView>().Count() == 2));
                frmTransferToolView one = main.MdiChildren.OfType<frmTransferToolView>().Single(v => v != all);
                Assert.Equal("127.0.0.1 : 01 : 00:1A:2B:3C:4D:01 : 3.1", Ui.Get<Label>(one, "lblTool").Text);
                // Only the two records of that tool remain, so Num_Count reads 1 then 2.
                Assert.Equal(new[] { "1", "2" }, Rows(one).Rows.Cast<DataRow>().Select(r => r["Num_Count"].ToString()));
                // The new view's title must also be listed under the Window menu.
                Assert.Contains(Ui.Get<ToolStripMenuItem>(main, "windowToolStripMenuItem").DropDownItems.Cast<ToolStripItem>(), i => i.Text == one.Text);
                standIn.Stop();
            }
        }

        [Fact]
        public void ProcessOrderChangedWithOkIsTakenBackAndUnchangedIsNot()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Sets the process order directly; the label is expected to show only the non-zero
                // steps, 1 > 2 > 4.
                main.LoopSatus = new[] { 1, 2, 4, 0, 0, 0, 0, 0 };
                Ui.Call(main, "mainSensorToolStripMenuItem_Click");
                frmTransferToolView view = main.MdiChildren.OfType<frmTransferToolView>().Single();
                Assert.Equal("1 > 2 > 4", Ui.Get<Label>(view, "lblLoop").Text);

                // Closing the dialog without pressing btnRun must leave LoopSatus as it was.
                Ui.OnDialog<frmProcessChange>(dialog => dialog.Close());
                Ui.Get<Button>(view, "btnProcess").PerformClick();
                Assert.Equal(new[] { 1, 2, 4, 0, 0, 0, 0, 0 }, main.LoopSatus);

                // Changing steps 2 and 3 and pressing btnRun must update both the array and the
                // label to the order 1, 3, 5.
                Ui.OnDialog<frmProcessChange>(dialog =>
                {
                    Ui.Get<NumericUpDown>(dialog, "numProcess3").Value = 5;
                    Ui.Get<NumericUpDown>(dialog, "numProcess2").Value = 3;
                    Ui.Get<Button>(dialog, "btnRun").PerformClick();
                });
                Ui.Get<Button>(view, "btnProcess").PerformClick();
                Assert.Equal(new[] { 1, 3, 5, 0, 0, 0, 0, 0 }, main.LoopSatus);
                Assert.Equal("1 > 3 > 5", Ui.Get<Label>(view, "lblLoop").Text);
            }
        }

        [Fact]
        public void CommunicationOpensOnceShowsTheLinksAndOpensAgainAfterClosing()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, "tool 1 1 00:1A:2B:3C:4D:01 3.1 2000\n");
                Ui.Call(main, "communicationToolStripMenuItem_Click");
                // A second click must not open another frmDebug; Single fails if two exist.
                Ui.Call(main, "communicationToolStripMenuItem_Click");
                frmDebug debug = main.MdiChildren.OfType<frmDebug>().Single();
                // The tools grid fills only after the scripted receiver reports its tool, so the
                // test waits for that row.
                Assert.True(Ui.Pump(3000, () => Ui.Get<DataGridView>(debug, "dbGVTools").Rows.Count == 1));
                DataGridViewRow receiver = Ui.Get<DataGridView>(debug, "dbGVReceivers").Rows.Cast<DataGridViewRow>().Single();
                // The receiver row added by Ui.Connect: 1, the loopback address, the name bench,
                // Ethernet and true.
                Assert.Equal(new object[] { 1, "127.0.0.1", "bench", "Ethernet", true }, receiver.Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value));
                DataGridViewRow tool = Ui.Get<DataGridView>(debug, "dbGVTools").Rows[0];
                // The tool line's address text, 3.1 and 2000 show up in the row, next to three
                // values of 1.
                Assert.Equal(new object[] { 1, 1, 1, "00:1A:2B:3C:4D:01", "3.1", 1, 2000 }, tool.Cells.Cast<DataGridViewCell>().Take(7).Select(c => c.Value));
                debug.Close();
                // After the window is closed, the menu must open exactly one new frmDebug.
                Ui.Call(main, "communicationToolStripMenuItem_Click");
                Assert.Single(main.MdiChildren.OfType<frmDebug>());
                standIn.Stop();
            }
        }
    }
}
