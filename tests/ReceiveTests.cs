/*
 * Drives frmAppMain end to end against ReceiverStandIn receivers. Each test logs in with Ui.Start
 * and scripts a receiver with newline-separated commands such as tool, record, st, param, loop,
 * pair, link and wait. It then uses Ui.Pump with a millisecond budget and a condition until the
 * program's state, its SQLite tables or the live view match. The helpers below read the database,
 * the tool list under ToolsList[1] and the status label, and write private fields by reflection.
 * Every test runs inside a Ui scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DralaVex.Common;
using DralaVex.MyForm;
using Xunit;

namespace DralaVex.Tests
{
    /// <summary>The receive pipeline of the main window against the stand-in receiver.</summary>
    public class ReceiveTests
    {
        const string Mac1 = "00:1A:2B:3C:4D:01";
        /// <summary>
        /// Announces one tool under key 1 of ToolsList[1] with Mac1, version 3.1 and memory size
        /// 2000; most tests put their own script after it.
        /// </summary>
        const string Tool1 = "tool 1 1 " + Mac1 + " 3.1 2000\n";

        /// <summary>
        /// Opens a new DBSQLite on the program's own database file for each call, so it can be
        /// polled repeatedly inside Ui.Pump conditions.
        /// </summary>
        static DataTable Query(frmAppMain main, string sql) => new DBSQLite().GetDataTable(main.dbName, sql);

        /// <summary>
        /// Returns null instead of throwing while Tools, ToolsList[1] or the key is still missing,
        /// so conditions can poll it before the tool is announced; only ToolsList[1] is searched.
        /// </summary>
        static CyrotecTool.WifiTool Tool(frmAppMain main, int key) =>
            main.Tools != null && main.Tools.ToolsList.ContainsKey(1) && main.Tools.ToolsList[1].ContainsKey(key) ? main.Tools.ToolsList[1][key] : null;

        static string Status(frmAppMain main) => Ui.Get<ToolStripStatusLabel>(main, "statusLblImg01").Text;

        /// <summary>
        /// Pass null as target for static fields such as autoEvent; a misspelled name makes
        /// GetField return null and the SetValue call throw.
        /// </summary>
        static void Set(object target, string name, object value) =>
            typeof(frmAppMain).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(target, value);

        [Fact]
        public void ConnectShowsConnectedAndThePackets()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, Tool1);
                // No _Wait object may remain once Ui.Connect has returned.
                Assert.Null(Ui.Get(main, "_Wait"));
                Assert.Equal("Connected", Status(main));
                // The packet bytes are matched as hex text in txtList, not decoded.
                Assert.Contains("47 62 12 01 03 11 00 00", Ui.Get<TextBox>(main, "txtList").Text);
                standIn.Stop();
            }
        }

        [Fact]
        public void NoReceiverListeningEndsDisconnected()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = new ReceiverStandIn.StandIn("");
                // The port returned by Start becomes ServerPort, and the receiver is stopped at
                // once, so nothing answers on that port when Connect is clicked.
                main.ServerPort = standIn.Start(0).ToString();
                standIn.Stop();
                Ui.AddReceiver(main, "127.0.0.1", "bench");
                Ui.Get<ToolStripButton>(main, "toolsBtnConnect").PerformClick();
                // The Pump result is not asserted; a timeout shows up as an empty message list in
                // the next assertion.
                Ui.Pump(2000, () => ui.Messages.Count > 0);
                Assert.Equal(new[] { "No receiver connected in time. Check the receivers and the network." }, ui.Messages);
                Assert.Equal("Disconnected", Status(main));
            }
        }

        [Fact]
        public void ToolStatusAndMacEnterTheToolList()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, Tool1);
                // Waiting on the MAC address first means the tool object exists before Version and
                // MemorySize are read.
                Assert.True(Ui.Pump(5000, () => Tool(main, 1)?.MacAddress == Mac1));
                Assert.Equal("3.1", Tool(main, 1).Version);
                Assert.Equal(2000, Tool(main, 1).MemorySize);
                DataTable tags = Query(main, "select Receiver_IP, Pair_Point, Tool_Type, Tool_MacAddress from ToolTag_Setting");
                // Exactly one tag row is expected, holding the receiver IP and the two numbers of
                // the tool line, both 1 here.
                Assert.Equal(new object[] { "127.0.0.1", "1", "1", Mac1 }, tags.Rows.Cast<DataRow>().Single().ItemArray);
                standIn.Stop();
            }
        }

        [Fact]
        public void WorkRecordsAreStoredAndQueuedForTheLiveView()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Field order: record, key, Num_Count, state, value, target, counter, job group,
                // current step, total step, mode, other, optional barcode.
                var standIn = Ui.Connect(main, Tool1 + "record 1 1 OK 125 120 1 5 1 2 T 300 BAR001\nrecord 1 2 NG 99 120 2 5 2 2 A 280\n");
                Assert.True(Ui.Pump(15000, () => Ui.Today(main).Rows.Count == 2));
                DataRow first = Ui.Today(main).Rows[0];
                string[] columns = { "Num_Count", "Tool_ID", "Tool_Value", "Target_Value", "Tool_State", "Counter", "Job_Group", "Current_Step",
                    "Total_Step", "Mode", "Other", "Client", "Client_IP", "Pair_Point", "Repeat_Flag", "Barcode" };
                // Traced from the first record: "1 1 OK 125 120 1 5 1 2 T 300 BAR001" fills
                // Num_Count 1, Tool_Value 125, Target_Value 120, Counter 1, Job_Group 5 and so on,
                // plus the client number, the IP, pair 1 and Repeat_Flag 0.
                Assert.Equal(new[] { "1", Mac1, "125", "120", "OK", "1", "5", "1", "2", "T", "300", "1", "127.0.0.1", "1", "0", "BAR001" },
                    columns.Select(c => first[c].ToString()));
                // Only the date part of Tool_Time is compared, in yyyy/MM/dd form, so the test
                // does not depend on the clock time.
                Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), first["Tool_Time"].ToString().Substring(0, 10));
                Assert.NotEmpty(first["Time"].ToString());
                DataRow second = Ui.Today(main).Rows[1];
                // The second record carries no barcode field, and its Barcode column is stored as
                // "0".
                Assert.Equal(new[] { "NG", "A", "0" }, new[] { second["Tool_State"].ToString(), second["Mode"].ToString(), second["Barcode"].ToString() });
                // The first WorkStatus entry holds the first record's values in the live view's
                // own order, e.g. 125, 120, 300 and BAR001.
                Assert.Equal(new[] { "03", "001", "1", "T", "1", "125", "120", "300", "BAR001", "1", "5" }, main.WorkStatus.Peek());
                standIn.Stop();
            }
        }

        [Fact]
        public void LostRecordIsAskedForAgainAndStored()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Record 3 is marked lost, so its first delivery does not count as received.
                var standIn = Ui.Connect(main, Tool1 + "record 1 1 OK 125 120 1 5 1 2 T 300\nrecord 1 2 OK 126 120 2 5 1 2 T 300\n"
                    + "record 1 3 OK 127 120 3 5 1 2 T 300 lost\nrecord 1 4 OK 128 120 4 5 1 2 T 300\n");
                Assert.True(Ui.Pump(60000, () => Ui.Today(main).Rows.Count == 4));
                // The program must send a request whose logged bytes start with exactly this
                // prefix.
                Assert.Contains(standIn.Log, l => l.StartsWith("<--- 61 0E 01 0A 00 03 00 03 00 1A 2B 3C 4D 01"));
                DataRow[] rows = Ui.Today(main).Rows.Cast<DataRow>().ToArray();
                // Record 3 is stored last, after being asked for again, and is the only one
                // flagged as a repeat.
                Assert.Equal(new[] { "1", "2", "4", "3" }, rows.Select(r => r["Num_Count"].ToString()));
                Assert.Equal(new[] { "0", "0", "0", "1" }, rows.Select(r => r["Repeat_Flag"].ToString()));
                standIn.Stop();
            }
        }

        [Fact]
        public void Sam11eqRecordIsStored()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, Tool1 + "st 1 7 NG 3 2\n");
                Assert.True(Ui.Pump(10000, () => Ui.Today(main).Rows.Count == 1));
                DataRow row = Ui.Today(main).Rows[0];
                // "st 1 7 NG 3 2" stores Num_Count 7, and counter and job group padded to two
                // digits: 3 becomes "03", 2 becomes "02".
                Assert.Equal(new[] { "7", Mac1, "NG", "03", "02", "127.0.0.1", "1" },
                    new[] { "Num_Count", "Tool_ID", "Tool_State", "Counter", "Job_Group", "Client_IP", "Pair_Point" }.Select(c => row[c].ToString()));
                standIn.Stop();
            }
        }

        [Fact]
        public void ParametersAndLoopStatusAreKept()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Two param lines plus "params 1" and a loop line; the wait condition below
                // expects eight process rows for the tool.
                var standIn = Ui.Connect(main, Tool1 + "param 1 1 0 7B 5A 64 3C 50 8C 6E 28 B4 3C 0 1\nparam 1 8 1 96 2D 64 3C 50 A0 78 28 5A 1E 1 2\n"
                    + "params 1\nloop 1 12300000\n");
                // CAST sorts Process_Number numerically, so that 10 would follow 8 rather than 1.
                string sql = "select * from ToolProcess_Setting where Tool_MacAddress = '" + Mac1 + "' order by CAST(Process_Number as integer)";
                // Both the table and LoopSatus are awaited because the loop line may be handled
                // after the parameters.
                Assert.True(Ui.Pump(10000, () => Query(main, sql).Rows.Count == 8 && main.LoopSatus[2] == 3));
                DataTable rows = Query(main, sql);
                // Hex fields are padded to four digits: 7B becomes "007B", 0 becomes "0000" and
                // gang 1 becomes "0001".
                Assert.Equal(new[] { "1", "0000", "007B", "005A", "0001" },
                    new[] { "Process_Number", "Mode", "Target_Torque", "Target_Angle", "Gang_Number" }.Select(c => rows.Rows[0][c].ToString()));
                Assert.Equal(new[] { "8", "0001", "0096", "0001", "0002" },
                    new[] { "Process_Number", "Mode", "Target_Torque", "Direction", "Gang_Number" }.Select(c => rows.Rows[7][c].ToString()));
                // Each digit of 12300000 fills one of the eight LoopSatus slots in order.
                Assert.Equal(new[] { 1, 2, 3, 0, 0, 0, 0, 0 }, main.LoopSatus);
                standIn.Stop();
            }
        }

        [Fact]
        public void PairingAddsAndDeletesAToolAndLinkStateIsSet()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // Tool 3 is announced unpaired, then paired, linked with state 2 and finally
                // deleted, with waits so each step can be observed.
                var standIn = Ui.Connect(main, Tool1 + "tool 3 1 00:1A:2B:3C:4D:03 3.1 2000 unpaired\nwait 1000\npair 3 1 add\nwait 3000\nlink 3 1 2\nwait 3000\npair 3 1 delete\n");
                Assert.True(Ui.Pump(10000, () => Tool(main, 3)?.MacAddress == "00:1A:2B:3C:4D:03"));
                Assert.True(Ui.Pump(5000, () => Tool(main, 3)?.Link == 2));
                Assert.False(Tool(main, 3).State);
                // Deleting pair 3 removes only that tool; tool 1 must stay.
                Assert.True(Ui.Pump(5000, () => Tool(main, 3) == null));
                Assert.NotNull(Tool(main, 1));
                standIn.Stop();
            }
        }

        [Fact]
        public void StoppedReceiverIsReportedAndTheProgramDisconnects()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, Tool1);
                standIn.Stop();
                // The long budget allows time for the lost receiver to be noticed before the
                // status changes.
                Assert.True(Ui.Pump(40000, () => Status(main) == "Disconnected"));
                Assert.Contains("1:127.0.0.1 - bench Disconnected...", Ui.Get<TextBox>(main, "txtList").Text);
                // SVR is cleared once the program has disconnected.
                Assert.Null(main.SVR);
            }
        }

        [Fact]
        public void DisconnectClosesTheLinksAndStoresPendingRecords()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                // The wait keeps the record out of the table until the save, so the disconnect
                // path is the one that stores it.
                var standIn = Ui.Connect(main, Tool1 + "wait 3000\nrecord 1 1 OK 125 120 1 5 1 2 T 300\n");
                // RecordInsertFlag is already set while the record is still pending and the day
                // table is empty.
                Assert.True(Ui.Pump(3000, () => main.RecordInsertFlag));
                Assert.Equal(0, Ui.Today(main).Rows.Count);
                // Clicking Connect while connected disconnects and stores pending records before
                // returning, so the count is checked without pumping.
                Ui.Get<ToolStripButton>(main, "toolsBtnConnect").PerformClick();
                Assert.Equal(1, Ui.Today(main).Rows.Count);
                Assert.Equal("Disconnected", Status(main));
                Assert.True(Ui.Pump(2000, () => standIn.Log.Contains("disconnected")));
                standIn.Stop();
            }
        }

        [Fact]
        public void LiveViewOpensEmptyBeforeConnectAndThenShowsTheToolsAndTheirNewValues()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                Ui.Call(main, "receivetoolStripMenuItem1_Click");
                frmReceiveView unconnected = (frmReceiveView)main.MdiChildren.Single(f => f is frmReceiveView);
                // Before any connection the view keeps timerDetect running.
                Assert.True(Ui.Get<Timer>(unconnected, "timerDetect").Enabled);
                unconnected.Close();
                // Tool 2 with the MAC ending 02 fills a second slot; the seven second wait lets
                // the view draw both tools before values arrive.
                var standIn = Ui.Connect(main, Tool1 + "tool 2 1 00:1A:2B:3C:4D:02 A.2 2000\nwait 7000\nrecord 1 1 NG 125 120 3 5 1 2 T 300 BAR001\nst 2 1 NG 1 1\n");
                Ui.Call(main, "receivetoolStripMenuItem1_Click");
                frmReceiveView view = (frmReceiveView)main.MdiChildren.Single(f => f is frmReceiveView);
                Ui.Pump(500);
                // Receivers are listed as a three-digit number and the IP.
                Assert.Equal("001 : 127.0.0.1", Ui.Get<ToolStripComboBox>(view, "cboReceiver").Text);
                Control panel = Ui.Get<Panel>(view, "panReceiver");
                Control Find(string name) => panel.Controls.Find(name, true).SingleOrDefault();
                Assert.Equal("01 : " + Mac1, panel.Controls["gbTools01"].Text);
                Assert.NotNull(Find("lblR001P01Real"));
                PictureBox picture = (PictureBox)Find("PicR001P02");
                // Tool 2 starts green and turns red only after its "st 2 1 NG" line.
                Assert.Same(Ui.Get(view, "Green"), picture.BackgroundImage);
                // Value 125 is shown as "0012.5".
                Assert.True(Ui.Pump(8000, () => Find("lblR001P01Real").Text == "0012.5" && picture.BackgroundImage == Ui.Get(view, "Red")));
                // Target 120 gives "0012.0", other 300 gives "0300", and counter 3 with job group
                // 5 gives "03 / 05".
                Assert.Equal(new[] { "0012.0", "0300", "03 / 05", "BAR001" },
                    new[] { "Setting", "Other", "Count", "Barcode" }.Select(n => Find("lblR001P01" + n).Text));
                // The NG state colours the real value red.
                Assert.Equal(Color.Red, Find("lblR001P01Real").ForeColor);
                standIn.Stop();
            }
        }

        [Fact]
        public void LiveViewKeepsItsRowsWhileAnotherReceiverHasTheSamePairUnlinkedAndReleasesThemOnSwitch()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = new ReceiverStandIn.StandIn(Tool1);
                main.ServerPort = standIn.Start(0).ToString();
                // A second receiver reuses pair 1 with another MAC and reports that pair unlinked
                // after 500 ms.
                var other = new ReceiverStandIn.StandIn("tool 1 1 00:1A:2B:3C:4D:09 3.1 2000\nwait 500\nlink 1 1 0\n");
                other.Start(int.Parse(main.ServerPort), "127.0.0.2");
                Ui.AddReceiver(main, "127.0.0.1", "bench");
                Ui.AddReceiver(main, "127.0.0.2", "other");
                Ui.Get<ToolStripButton>(main, "toolsBtnConnect").PerformClick();
                Assert.True(Ui.Pump(10000, () => Tool(main, 1)?.Link == 1 && main.Tools.ToolsList.ContainsKey(2) && main.Tools.ToolsList[2].Values.Any(t => t.PairNumber == 1 && t.Link == 0)));
                Ui.Call(main, "receivetoolStripMenuItem1_Click");
                frmReceiveView view = (frmReceiveView)main.MdiChildren.Single(f => f is frmReceiveView);
                Ui.Pump(500);
                ToolStripComboBox receivers = Ui.Get<ToolStripComboBox>(view, "cboReceiver");
                Assert.Equal("001 : 127.0.0.1", receivers.Text);
                Control panel = Ui.Get<Panel>(view, "panReceiver");
                Control row = panel.Controls["gbTools01"];
                Ui.Pump(1500);
                // The same group box instance must survive while the other receiver's unlinked
                // pair 1 is reported.
                Assert.Same(row, panel.Controls["gbTools01"]);
                receivers.SelectedIndex = 1;
                // Switching to the second receiver disposes the first receiver's rows.
                Assert.True(row.IsDisposed);
                other.Stop();
                standIn.Stop();
            }
        }

        [Fact]
        public void NormalizerCutsChunksIntoWholePacketsAndKeepsOnlyTheUnfinishedTail()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                MotherOfRawPackets chunks = new MotherOfRawPackets(1);
                Queue<CyrotecPacket> packets = new Queue<CyrotecPacket>();
                System.Threading.AutoResetEvent chunkEvent = new System.Threading.AutoResetEvent(false);
                // The normalizer's private lists, both static events and the connection flag are
                // replaced before its thread starts, so it reads the test's chunk list and queue.
                Set(main, "dClientRawPacketList", new Dictionary<int, MotherOfRawPackets> { { 1, chunks } });
                Set(main, "FullPacketList", packets);
                Set(null, "autoEvent", chunkEvent);
                Set(null, "autoEvent2", new System.Threading.AutoResetEvent(false));
                Set(main, "ServerConnected", true);
                new System.Threading.Thread(() => Ui.Call(main, "NormalizeServerRawPackets")) { IsBackground = true }.Start();
                // Chunks split packets mid-way: "ST01" and "01" form no packet on their own, the
                // trailing "G" must join the "b..." of the next chunk, and "OK" comes last.
                string[] sent = { "ST0123456789END\n", "ST01", "01Gb\x10\x01\x02\xAA\xBB\xCCG", "b\x10\x02\x02\xDD\xEE\xFF", "OK" };
                foreach (string chunk in sent)
                {
                    // Code page 28591 maps each character to one byte, so the control bytes go
                    // through unchanged.
                    byte[] data = Encoding.GetEncoding(28591).GetBytes(chunk);
                    chunks.AddToList(data, data.Length);
                    chunkEvent.Set();
                    // Each chunk must be taken off the list before the next one is added, and the
                    // short sleep lets the thread finish cutting it.
                    Assert.True(Ui.Pump(3000, () => chunks.GetItemCount == 0));
                    System.Threading.Thread.Sleep(300);
                }
                Set(main, "ServerConnected", false);
                // Only whole packets remain: the "ST01" and "01" bytes before "Gb" are dropped,
                // and the split "Gb" packet is rebuilt from two chunks.
                Assert.Equal(new[] { "ST0123456789END\n", "Gb\x10\x01\x02\xAA\xBB\xCC", "Gb\x10\x02\x02\xDD\xEE\xFF", "OK" },
                    packets.Select(p => Encoding.GetEncoding(28591).GetString(p.ThePacket)));
            }
        }

        [Fact]
        public void RecordAfterALostOneInTheSameSaveIsNoRepeat()
        {
            using (Ui ui = new Ui())
            {
                frmAppMain main = Ui.Start("Admin", "Admin");
                var standIn = Ui.Connect(main, Tool1 + "wait 3000\nrecord 1 3 OK 127 120 3 5 1 2 T 300\nrecord 1 4 OK 128 120 4 5 1 2 T 300\n");
                Assert.True(Ui.Pump(5000, () => Tool(main, 1)?.MacAddress == Mac1));
                // The timer is disabled before the lost list is seeded, and the save is triggered
                // by hand with DoSaveWordRecord below.
                Ui.Get<Timer>(main, "timerReceiverConnect").Enabled = false;
                frmAppMain.LoseDataRecord lost = new frmAppMain.LoseDataRecord(Mac1);
                lost.LostRecord.Add(3);
                // Record 3 is seeded as lost for receiver 1 before the receiver sends it, after
                // its three second wait.
                Set(main, "DataNumber", new Dictionary<int, frmAppMain.LoseDataRecord> { { 1, lost } });
                Assert.True(Ui.Pump(10000, () => main.dClientRecordList[1].GetItemCount == 2));
                main.DoSaveWordRecord();
                // Record 3 fills the lost slot and is flagged 1, while record 4 in the same save
                // is not a repeat.
                Assert.Equal(new[] { "3 1", "4 0" }, Ui.Today(main).Rows.Cast<DataRow>().Select(r => r["Num_Count"] + " " + r["Repeat_Flag"]));
                standIn.Stop();
            }
        }
    }
}
