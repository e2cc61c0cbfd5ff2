/*
 * Keeps a list of network receivers in the SQLite table Receiver_Setting, with Wireless_Flag '0'
 * for the wired tab and '1' for the WiFi tab. At construction the form copies the local adapters'
 * IPv4 settings into both tabs and pre-fills the first three octets of each receiver address.
 * Find, Add, Update and Delete build an address from four octet boxes, query by address and flag,
 * change the table and reload the grid through connectDB. The WiFi scan pings a three-octet prefix
 * and registers hosts that accept TCP on the parent's server port. MdiParent must be a frmAppMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using WifiReceiverLib;
using DralaVex.Common;

namespace DralaVex
{
    public partial class frmInternet : Form
    {
        #region Private Field

        /// <summary>
        /// Assigned in NetworkScan from MdiParent; the other methods cast MdiParent again into
        /// their own locals.
        /// </summary>
        private frmAppMain app = null;
        /// <summary>
        /// Last key used when registering a scanned receiver in app.SVR.ListenReceiverSockets; it
        /// only grows, and every ping completion this form starts reads and changes it.
        /// </summary>
        private int ClientNumber = 0;
        #endregion Private Field

        /// <summary>
        /// 網路網段設定
        /// </summary>
        public frmInternet()
        {
            // Must run first: NetworkScan writes into the text boxes that InitializeComponent
            // creates.
            InitializeComponent();
            // Fills both tabs' adapter fields before the form is shown, so the receiver octet
            // boxes start out holding the local subnet prefix.
            NetworkScan();
        }

        #region Private Method

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string, which the queries then compare against ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Walks every adapter and copies the IPv4 settings of a qualifying WiFi adapter into the
        /// WiFi tab and of a qualifying Ethernet adapter into the wired tab. When several adapters
        /// of one kind match, the last one enumerated wins, because each overwrites the same boxes;
        /// a kind with no match keeps the designer's values.
        /// </summary>
        private void NetworkScan()
        {
            String ReceiverIP = string.Empty;
            int BeginIndex;
            int EndIndex;

            app = (frmAppMain)this.MdiParent;

            NetworkInterface[] Interface = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface Netinterface in Interface) // 利用每块网络接口卡的信息
            {
                NetworkInterfaceType _type = Netinterface.NetworkInterfaceType;

                // A WiFi adapter counts only when it reports a positive speed and is operationally
                // up.
                if (_type == NetworkInterfaceType.Wireless80211 && Netinterface.Speed > 0 && Netinterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties IPProperties = Netinterface.GetIPProperties();

                    // Every IPv4 unicast address overwrites the IP and mask boxes, so with several
                    // addresses the last one listed remains; IPv6 addresses are skipped.
                    foreach (UnicastIPAddressInformation unicast in IPProperties.UnicastAddresses)
                    {
                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            this.txtWiFiIP.Text = unicast.Address.ToString();
                            this.txtWiFiMask.Text = unicast.IPv4Mask.ToString();
                        }
                    }

                    // Gateway and DNS boxes are set only when the adapter lists such addresses;
                    // otherwise they keep their earlier text.
                    if (IPProperties.GatewayAddresses.Count > 0)
                        this.txtWiFiGateway.Text = IPProperties.GatewayAddresses[0].Address.ToString();
                    if (IPProperties.DnsAddresses.Count > 0)
                        this.txtWiFiDNS1.Text = IPProperties.DnsAddresses[0].ToString();
                    // Only the first two DNS servers are shown.
                    if (IPProperties.DnsAddresses.Count > 1)
                        this.txtWiFiDNS2.Text = IPProperties.DnsAddresses[1].ToString();

                    // An empty IP box, meaning no IPv4 address was found, skips the split loop and
                    // leaves the octet boxes unchanged.
                    ReceiverIP = this.txtWiFiIP.Text;

                    BeginIndex = 0;
                    EndIndex = 0;
                    for (int i = 0; i < 3 && ReceiverIP.Length > 0; i++)
                    {
                        EndIndex = ReceiverIP.IndexOf('.', BeginIndex);
                        switch (i)
                        {
                            case 0:
                                // BeginIndex is 0 in this pass, so EndIndex is also the length of
                                // the first octet.
                                this.txtWiFiReceiverIP_A.Text = ReceiverIP.Substring(BeginIndex, EndIndex);
                                if (this.txtWiFiMask.Text.Length < 7 && this.txtWiFiMask.Text.Length > 0)
                                {
                                    this.txtWiFiReceiverIP_A.Enabled = true;
                                }
                                else
                                    this.txtWiFiReceiverIP_A.Enabled = false;
                                break;

                            case 1:
                                this.txtWiFiReceiverIP_B.Text = ReceiverIP.Substring(BeginIndex, EndIndex - BeginIndex);
                                if (this.txtWiFiMask.Text.Length < 10 && this.txtWiFiMask.Text.Length > 8)
                                {
                                    this.txtWiFiReceiverIP_B.Enabled = true;
                                }
                                else
                                    this.txtWiFiReceiverIP_B.Enabled = false;
                                break;

                            case 2:
                                this.txtWiFiReceiverIP_C.Text = ReceiverIP.Substring(BeginIndex, EndIndex - BeginIndex);
                                if (this.txtWiFiMask.Text.Length < 12 && this.txtWiFiMask.Text.Length > 10)
                                {
                                    this.txtWiFiReceiverIP_C.Enabled = true;
                                }
                                else
                                    this.txtWiFiReceiverIP_C.Enabled = false;
                                break;
                        }

                        // Moves past the dot just found so the next IndexOf starts on the next
                        // octet.
                        BeginIndex = EndIndex + 1;
                    }
                    // The last octet and the name are enabled for every matching adapter, whatever
                    // the mask, so a receiver on the local prefix can be entered.
                    this.txtWiFiReceiverIP_D.Enabled = true;
                    this.txtWiFiReceiverName.Enabled = true;

                }

                // Wired adapters also need a speed that is an exact multiple of 10 bit/s; an
                // adapter that is up but reports any other speed is ignored.
                if (_type == NetworkInterfaceType.Ethernet && Netinterface.Speed > 0 && Netinterface.OperationalStatus == OperationalStatus.Up && Netinterface.Speed % 10 == 0)
                {
                    IPInterfaceProperties IPProperties = Netinterface.GetIPProperties();

                    foreach (UnicastIPAddressInformation unicast in IPProperties.UnicastAddresses)
                    {
                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            this.txtNetIP.Text = unicast.Address.ToString();
                            this.txtNetMask.Text = unicast.IPv4Mask.ToString();
                        }
                    }

                    if (IPProperties.GatewayAddresses.Count > 0)
                        this.txtNetGateway.Text = IPProperties.GatewayAddresses[0].Address.ToString();
                    if (IPProperties.DnsAddresses.Count > 0)
                        this.txtNetDNS1.Text = IPProperties.DnsAddresses[0].ToString();
                    if (IPProperties.DnsAddresses.Count > 1)
                        this.txtNetDNS2.Text = IPProperties.DnsAddresses[1].ToString();


                    // Same octet split and mask-length rule as the WiFi branch, writing to the
                    // wired tab's boxes instead.
                    ReceiverIP = this.txtNetIP.Text;
                    BeginIndex = 0;
                    EndIndex = 0;
                    for (int i = 0; i < 3 && ReceiverIP.Length > 0; i++)
                    {
                        EndIndex = ReceiverIP.IndexOf('.', BeginIndex);
                        switch (i)
                        {
                            case 0:
                                this.txtNetReceiverIP_A.Text = ReceiverIP.Substring(BeginIndex, EndIndex);
                                if (this.txtNetMask.Text.Length < 7 && this.txtNetMask.Text.Length > 0)
                                {
                                    this.txtNetReceiverIP_A.Enabled = true;
                                }
                                else
                                    this.txtNetReceiverIP_A.Enabled = false;
                                break;

                            case 1:
                                this.txtNetReceiverIP_B.Text = ReceiverIP.Substring(BeginIndex, EndIndex - BeginIndex);
                                if (this.txtNetMask.Text.Length < 10 && this.txtNetMask.Text.Length > 8)
                                {
                                    this.txtNetReceiverIP_B.Enabled = true;
                                }
                                else
                                    this.txtNetReceiverIP_B.Enabled = false;
                                break;

                            case 2:
                                this.txtNetReceiverIP_C.Text = ReceiverIP.Substring(BeginIndex, EndIndex - BeginIndex);
                                if (this.txtNetMask.Text.Length < 12 && this.txtNetMask.Text.Length > 10)
                                {
                                    this.txtNetReceiverIP_C.Enabled = true;
                                }
                                else
                                    this.txtNetReceiverIP_C.Enabled = false;
                                break;
                        }

                        BeginIndex = EndIndex + 1;
                    }
                    this.txtNetReceiverIP_D.Enabled = true;
                    this.txtNetReceiverName.Enabled = true;
                }
            }
        }
        private void ScanReceiver()
        {
            string startIP = string.Empty;

            //利用for迴圈掃瞄所有的IP
            startIP = this.txtWiFiReceiverIP_A.Text + "." + this.txtWiFiReceiverIP_B.Text + "." + this.txtWiFiReceiverIP_C.Text + ".";
            // The calling thread sleeps 50 ms after each start, so the loop takes at least 256 ×
            // 50 ms = 12.8 s; btnWiFiScan_Click calls it, so that time is spent on the UI thread.
            for (int i = 0; i <= 255; i++)
            {
                string serverListAddress = startIP + Convert.ToString(i);
                System.Threading.Thread ScanThread = new System.Threading.Thread(PingReceive);
                // Background threads do not keep the process alive if the application exits during
                // a scan.
                ScanThread.IsBackground = true;
                // Each thread receives its full address string as the start argument.
                ScanThread.Start(serverListAddress);
                System.Threading.Thread.Sleep(50);  //等待50毫秒
            }
        }
        /// <summary>
        /// Thread body: starts one asynchronous ICMP echo to the given address with a 50 ms
        /// timeout; the result arrives in _ScanPing_PingCompleted, which also disposes the Ping.
        /// </summary>
        private void PingReceive(object CallIP)
        {
            Ping pingSender = new Ping();
            pingSender.PingCompleted += new PingCompletedEventHandler(_ScanPing_PingCompleted);//指定要在異步作業完成時呼叫的方法
            // The null user token means the completion handler learns the address only from
            // e.Reply.
            pingSender.SendAsync((string)CallIP, 50, null);//非同步Ping，最後一個參數可以告訴UserTokenState
            System.Threading.Thread.Sleep(10);
        }


        /// <summary>
        /// 非同步Ping事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">PingCompleteEventArgs eventArgs</param>
        private void _ScanPing_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            // Milliseconds to wait for the TCP connect before the host is passed over.
            int Timeout = 500;
            Socket _clientSocket = null;
            bool existIP = false;
            // This local shadows the app field; it supplies ServerPort, SVR and the event log.
            frmAppMain app = (frmAppMain)this.MdiParent;

            // Hosts that do not answer ICMP echo, or whose ping ends in an error (no Reply), are
            // never probed on TCP.
            if (e.Reply != null && e.Reply.Status == IPStatus.Success)
            {
                try
                {
                    // A fresh TCP socket per host, used only to test whether the receiver port
                    // accepts a connection.
                    _clientSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    // A port that is not a number or lies outside 0 to 65535 throws, and the catch
                    // below logs it.
                    IAsyncResult asyncResult = _clientSocket.BeginConnect(e.Reply.Address.ToString(), Convert.ToInt32(app.ServerPort), null, null);
                    // Waits up to Timeout (500 ms) for the connect attempt. If it times out,
                    // or is refused, nothing is registered for this address.
                    if (asyncResult.AsyncWaitHandle.WaitOne(Timeout, true) && _clientSocket.Connected)
                    {
                        // Looks for an already registered receiver with the same address, so a
                        // rescan does not add that host a second time.
                        foreach (var item in app.SVR.ListenReceiverSockets)
                        {
                            if (item.Value.ReceiveIP == e.Reply.Address.ToString())
                            {
                                existIP = true;
                                break;
                            }
                        }
                        // With an empty collection the loop leaves existIP false, so the Count
                        // test selects the same cases as the existIP test.
                        if (!existIP || app.SVR.ListenReceiverSockets.Count() == 0)
                        {
                            // Keys in ListenReceiverSockets come from this per-form counter, which
                            // skips the keys already taken, so a new form does not reuse key 1.
                            do ClientNumber++; while (app.SVR.ListenReceiverSockets.ContainsKey(ClientNumber));
                            // A key that is already taken is not overwritten.
                            if (!app.SVR.ListenReceiverSockets.ContainsKey(ClientNumber))
                            {
                                // The registered entry gets its own new, unconnected socket rather
                                // than the probe socket; NetType is set to 1 for every host this
                                // scan registers.
                                Receiver.ReceiveConnect client = new Receiver.ReceiveConnect(ClientNumber, new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp));

                                client.ReceiveIP = e.Reply.Address.ToString();
                                client.NetType = 1;
                                app.SVR.ListenReceiverSockets.Add(ClientNumber, client);
                            }
                            // The completion may run off the UI thread, so the memo update is
                            // marshalled with Invoke, which waits until the UI thread has run it;
                            // ClientNumber is read at that moment.
                            this.Invoke((MethodInvoker)(() =>
                            {
                                this.txtNetMemo.AppendText(ClientNumber + " - " + e.Reply.Address.ToString()+ Environment.NewLine);
                            }));
                        }
                    }
                    // Closes the probe socket once the connect attempt has either succeeded or
                    // timed out.
                    _clientSocket.Close();
                }
                catch (Exception ex)
                {
                    // The error is written to the memo and logged under the tag Internet, both
                    // from the UI thread.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.txtNetMemo.AppendText("Error in [_ScanPing_PingCompleted] :" + ex.ToString() + Environment.NewLine);
                        app.Event_Log_Save(ex, "Internet", "[_ScanPing_PingCompleted]");
                    }));
                }
            }
            ((System.IDisposable)sender).Dispose();
        }

        /// <summary>
        /// Sets the icon from frmLogin.AppCompany and loads the grid for the initially selected
        /// tab, index 0, which the designer sets.
        /// </summary>
        private void frmInternet_Load(object sender, EventArgs e)
        {
            Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);

            this.connectDB();
        }

        /// <summary>
        /// Undoes the parent's bookkeeping for this window: removes its entries from the window
        /// menu and decrements the open-form count.
        /// </summary>
        private void frmInternet_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;

            // The parent's msMain must hold an item named windowToolStripMenuItem that has
            // drop-down items; the cast throws otherwise.
            ToolStripDropDownItem tssItem = (ToolStripDropDownItem)frmMain.msMain.Items["windowToolStripMenuItem"];

            for (int i = 0; i < tssItem.DropDownItems.Count; i++)
            {
                // An entry matches only when both its Text and its Tag text equal this form's.
                if (tssItem.DropDownItems[i].Text == this.Text && tssItem.DropDownItems[i].Tag.ToString() == this.Tag.ToString())
                {
                    tssItem.DropDownItems.RemoveAt(i);
                }
            }

            frmMain.FormCnt = frmMain.FormCnt - 1;
        }

        /// <summary>
        /// Reloads the grid with the newly selected tab's rows, since connectDB picks the
        /// Wireless_Flag from SelectedIndex.
        /// </summary>
        private void tabNetSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            connectDB();
        }

        /// <summary>
        /// Shared by all eight receiver octet boxes on both tabs: any typed character other than a
        /// digit or backspace (char 8) is rejected. The value itself is not limited, so 999 can be
        /// typed; the button handlers only check that each octet has 1 to 3 characters.
        /// </summary>
        private void txtNetReceiverIP_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 輸入是否為數字
            if ((e.KeyChar < '0' | e.KeyChar > '9') & e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }



        /// <summary>
        /// Also wired to the WiFi tab's clear button; both tabs write to this one memo.
        /// </summary>
        private void btnNetClear_Click(object sender, EventArgs e)
        {
            this.txtNetMemo.Clear();
        }

        /// <summary>
        /// Searches wired receivers (Wireless_Flag '0') by address, by name or by both, and selects
        /// the first match in the grid.
        /// </summary>
        private void btnNetFind_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;

            // A new DBSQLite per call; the database comes from frmMain.dbName.
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtNetReceiverIP_A.Text.Length > 0 &&
                    this.txtNetReceiverIP_A.Text.Length <= 3 &&
                    this.txtNetReceiverIP_B.Text.Length > 0 &&
                    this.txtNetReceiverIP_B.Text.Length <= 3 &&
                    this.txtNetReceiverIP_C.Text.Length > 0 &&
                    this.txtNetReceiverIP_C.Text.Length <= 3 &&
                    this.txtNetReceiverIP_D.Text.Length > 0 &&
                    this.txtNetReceiverIP_D.Text.Length <= 3)
                {
                    // cIP is built only when all four octet boxes hold 1 to 3 characters;
                    // otherwise it stays empty and the address is not used as a filter.
                    cIP = this.txtNetReceiverIP_A.Text + "."
                        + this.txtNetReceiverIP_B.Text + "."
                        + this.txtNetReceiverIP_C.Text + "."
                        + this.txtNetReceiverIP_D.Text;
                }

                if (this.txtNetReceiverName.Text.Length > 0)
                {
                    cName = this.txtNetReceiverName.Text;
                }

                // With both address and name, both must match; with only one, that one alone
                // filters. With neither, SQL stays empty, no query runs and TempTable keeps zero
                // rows, so the else branch below writes its message as well.
                if (cIP.Length > 0 && cName.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_IP = '" + EscapeSql(cIP) + "' and Receiver_Name = '" + EscapeSql(cName) + "' and Wireless_Flag = '0' ";
                else if (cIP.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";
                else if (cName.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_Name = '" + EscapeSql(cName) + "' and Wireless_Flag = '0' ";
                else
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);

                if (SQL.Length > 0)
                    TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    // Only the first result row is used: the grid row whose Col01 value
                    // (Receiver_Number) equals it is selected, which works when the grid already
                    // shows this tab's rows.
                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }
                    // Reports just the first matching row, even when the filter matched several.
                    this.txtNetMemo.AppendText("Receiver Data found :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnNetFind_Click]");
            }
        }

        /// <summary>
        /// Adds a wired receiver only when no wired row already has this address; a duplicate is
        /// selected in the grid and reported instead.
        /// </summary>
        private void btnNetAdd_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtNetReceiverIP_A.Text.Length > 0 &&
                    this.txtNetReceiverIP_A.Text.Length <= 3 &&
                    this.txtNetReceiverIP_B.Text.Length > 0 &&
                    this.txtNetReceiverIP_B.Text.Length <= 3 &&
                    this.txtNetReceiverIP_C.Text.Length > 0 &&
                    this.txtNetReceiverIP_C.Text.Length <= 3 &&
                    this.txtNetReceiverIP_D.Text.Length > 0 &&
                    this.txtNetReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtNetReceiverIP_A.Text + "."
                        + this.txtNetReceiverIP_B.Text + "."
                        + this.txtNetReceiverIP_C.Text + "."
                        + this.txtNetReceiverIP_D.Text;
                }

                if (this.txtNetReceiverName.Text.Length > 0)
                {
                    cName = this.txtNetReceiverName.Text;
                }

                // The duplicate check uses only the address; with an incomplete address cIP is
                // empty and the query matches rows whose Receiver_IP is empty.
                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }

                    this.txtNetMemo.AppendText("Duplicate Receiver IP :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    // The insert happens only when both address and name are present; otherwise
                    // nothing is written, but the grid is still reloaded.
                    if (cIP.Length > 0 && cName.Length > 0)
                    {
                        // Receiver_Number is not supplied, so its value is left to the table.
                        SQL = " Insert into 'Receiver_Setting' (Receiver_IP, Receiver_Name, Wireless_Flag, Time, User_ID) values (";
                        // Time uses yyyy/MM/dd tt HH:mm:ss, which puts the current culture's AM/PM
                        // designator before a 24-hour time.
                        SQL = SQL + "'" + EscapeSql(cIP) + "' ,'" + EscapeSql(cName) + "' ,'0', '" + System.DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', '" + EscapeSql(Convert.ToString(frmMain.UserID)) + "') ;";
                        SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);
                        this.txtNetMemo.AppendText("Receiver Data add :" + cIP + " - " + cName + Environment.NewLine);
                    }
                    // Reloads the grid so a new row appears; connectDB then selects the first row.
                    connectDB();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnNetAdd_Click]");
            }
        }

        /// <summary>
        /// Renames the wired receiver with the given address and stamps the time and user; the
        /// address is the lookup key, so it cannot be changed here.
        /// </summary>
        private void btnNetUpdate_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtNetReceiverIP_A.Text.Length > 0 &&
                    this.txtNetReceiverIP_A.Text.Length <= 3 &&
                    this.txtNetReceiverIP_B.Text.Length > 0 &&
                    this.txtNetReceiverIP_B.Text.Length <= 3 &&
                    this.txtNetReceiverIP_C.Text.Length > 0 &&
                    this.txtNetReceiverIP_C.Text.Length <= 3 &&
                    this.txtNetReceiverIP_D.Text.Length > 0 &&
                    this.txtNetReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtNetReceiverIP_A.Text + "."
                        + this.txtNetReceiverIP_B.Text + "."
                        + this.txtNetReceiverIP_C.Text + "."
                        + this.txtNetReceiverIP_D.Text;
                }

                // Unlike Add, the name is taken as it stands, so an empty box sets the stored name
                // to an empty string.
                cName = this.txtNetReceiverName.Text;

                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    SQL = " update Receiver_Setting set ";
                    SQL = SQL + "Receiver_Name = '" + EscapeSql(cName) + "', ";
                    SQL = SQL + "Wireless_Flag = '0', ";
                    SQL = SQL + "Time = '" + System.DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', ";
                    SQL = SQL + "User_ID = '" + EscapeSql(Convert.ToString(frmMain.UserID)) + "' where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";
                    SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);

                    // connectDB selects row 0, so the loop below selects the updated row again by
                    // its Receiver_Number.
                    connectDB();

                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }

                    // TempTable was read before the update, so the memo shows the previous name.
                    this.txtNetMemo.AppendText("Update Receiver Data :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);

                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnNetUpdate_Click]");
            }
        }

        /// <summary>
        /// Deletes the wired row with the given address after a Yes/No confirmation; answering No
        /// returns with no change and no memo line.
        /// </summary>
        private void btnNetDelete_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtNetReceiverIP_A.Text.Length > 0 &&
                    this.txtNetReceiverIP_A.Text.Length <= 3 &&
                    this.txtNetReceiverIP_B.Text.Length > 0 &&
                    this.txtNetReceiverIP_B.Text.Length <= 3 &&
                    this.txtNetReceiverIP_C.Text.Length > 0 &&
                    this.txtNetReceiverIP_C.Text.Length <= 3 &&
                    this.txtNetReceiverIP_D.Text.Length > 0 &&
                    this.txtNetReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtNetReceiverIP_A.Text + "."
                        + this.txtNetReceiverIP_B.Text + "."
                        + this.txtNetReceiverIP_C.Text + "."
                        + this.txtNetReceiverIP_D.Text;
                }

                cName = this.txtNetReceiverName.Text;
                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    DialogResult dialogResult = MessageBox.Show(this, "Are you sure you want to delete the receiver data？", "Delete!?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }

                    // Removes every wired row with this address, not only the first one in
                    // TempTable.
                    SQL = " Delete from 'Receiver_Setting' where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '0' ";
                    SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);
                    connectDB();

                    // Reports the values read before the deletion.
                    this.txtNetMemo.AppendText("Delete Receiver Data :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnNetDelete_Click]");
            }
        }


        /// <summary>
        /// Same search as btnNetFind_Click over WiFi rows (Wireless_Flag '1') using the WiFi tab's
        /// boxes; messages still go to the shared memo.
        /// </summary>
        private void btnWifiFind_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;

            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtWiFiReceiverIP_A.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_A.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_B.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_B.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_C.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_C.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_D.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtWiFiReceiverIP_A.Text + "."
                        + this.txtWiFiReceiverIP_B.Text + "."
                        + this.txtWiFiReceiverIP_C.Text + "."
                        + this.txtWiFiReceiverIP_D.Text;
                }

                if (this.txtWiFiReceiverName.Text.Length > 0)
                {
                    cName = this.txtWiFiReceiverName.Text;
                }

                // Same filter choice as the wired search: both, address only, name only, or no
                // query.
                if (cIP.Length > 0 && cName.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_IP = '" + EscapeSql(cIP) + "' and Receiver_Name = '" + EscapeSql(cName) + "' and Wireless_Flag = '1' ";
                else if (cIP.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";
                else if (cName.Length > 0)
                    SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                        "where Receiver_Name = '" + EscapeSql(cName) + "' and Wireless_Flag = '1' ";
                else
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);

                if (SQL.Length > 0)
                    TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }
                    this.txtNetMemo.AppendText("Receiver Data found :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnWifiFind_Click]");
            }
        }

        /// <summary>
        /// Mirror of btnNetAdd_Click for WiFi rows; both the duplicate check and the insert use
        /// flag '1', so one address can exist once as wired and once as WiFi.
        /// </summary>
        private void btnWifiAdd_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtWiFiReceiverIP_A.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_A.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_B.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_B.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_C.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_C.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_D.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtWiFiReceiverIP_A.Text + "."
                        + this.txtWiFiReceiverIP_B.Text + "."
                        + this.txtWiFiReceiverIP_C.Text + "."
                        + this.txtWiFiReceiverIP_D.Text;
                }

                if (this.txtWiFiReceiverName.Text.Length > 0)
                {
                    cName = this.txtWiFiReceiverName.Text;
                }

                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }

                    this.txtNetMemo.AppendText("Duplicate Receiver IP :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    // As on the wired tab, nothing is inserted unless both address and name are
                    // present.
                    if (cIP.Length > 0 && cName.Length > 0)
                    {
                        SQL = " Insert into 'Receiver_Setting' (Receiver_IP, Receiver_Name, Wireless_Flag, Time, User_ID) values (";
                        SQL = SQL + "'" + EscapeSql(cIP) + "' ,'" + EscapeSql(cName) + "' ,'1', '" + System.DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', '" + EscapeSql(Convert.ToString(frmMain.UserID)) + "') ;";
                        SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);
                        this.txtNetMemo.AppendText("Receiver Data add :" + cIP + " - " + cName + Environment.NewLine);
                    }
                    connectDB();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnWifiAdd_Click]");
            }
        }

        /// <summary>
        /// Mirror of btnNetUpdate_Click for WiFi rows; the flag is rewritten with its current value
        /// '1'.
        /// </summary>
        private void btnWifiUpdate_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtWiFiReceiverIP_A.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_A.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_B.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_B.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_C.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_C.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_D.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtWiFiReceiverIP_A.Text + "."
                        + this.txtWiFiReceiverIP_B.Text + "."
                        + this.txtWiFiReceiverIP_C.Text + "."
                        + this.txtWiFiReceiverIP_D.Text;
                }

                cName = this.txtWiFiReceiverName.Text;

                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    SQL = " update Receiver_Setting set ";
                    SQL = SQL + "Receiver_Name = '" + EscapeSql(cName) + "', ";
                    SQL = SQL + "Wireless_Flag = '1', ";
                    SQL = SQL + "Time = '" + System.DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', ";
                    SQL = SQL + "User_ID = '" + EscapeSql(Convert.ToString(frmMain.UserID)) + "' where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";
                    SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);

                    connectDB();

                    for (int i = 0; i < this.dbGVReceiverIP.Rows.Count; i++)
                    {
                        if (this.dbGVReceiverIP.Rows[i].Cells[0].Value.ToString() == TempTable.Rows[0]["Receiver_Number"].ToString())
                        {
                            this.dbGVReceiverIP.Rows[i].Selected = true;
                        }
                    }

                    // As in the wired update, the name shown is the one stored before the update.
                    this.txtNetMemo.AppendText("Update Receiver Data :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);

                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnWifiUpdate_Click]");
            }
        }

        /// <summary>
        /// Mirror of btnNetDelete_Click for WiFi rows, with the same confirmation.
        /// </summary>
        private void btnWifiDelete_Click(object sender, EventArgs e)
        {
            string SQL = string.Empty;
            string cIP = string.Empty;
            string cName = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // 組接接收機IP Address
                if (this.txtWiFiReceiverIP_A.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_A.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_B.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_B.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_C.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_C.Text.Length <= 3 &&
                    this.txtWiFiReceiverIP_D.Text.Length > 0 &&
                    this.txtWiFiReceiverIP_D.Text.Length <= 3)
                {
                    cIP = this.txtWiFiReceiverIP_A.Text + "."
                        + this.txtWiFiReceiverIP_B.Text + "."
                        + this.txtWiFiReceiverIP_C.Text + "."
                        + this.txtWiFiReceiverIP_D.Text;
                }

                cName = this.txtWiFiReceiverName.Text;
                SQL = "select Receiver_IP, Receiver_Name, Receiver_Number from 'Receiver_Setting' " +
                      "where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                if (TempTable.Rows.Count > 0)
                {
                    DialogResult dialogResult = MessageBox.Show(this, "Are you sure you want to delete the receiver data？", "Delete!?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }

                    SQL = " Delete from 'Receiver_Setting' where Receiver_IP = '" + EscapeSql(cIP) + "' and Wireless_Flag = '1' ";
                    SQLite.SQLiteInsertUpdateDelete(frmMain.dbName, SQL);
                    connectDB();

                    this.txtNetMemo.AppendText("Delete Receiver Data :" + TempTable.Rows[0]["Receiver_IP"].ToString() + " - " + TempTable.Rows[0]["Receiver_Name"].ToString() + Environment.NewLine);
                }
                else
                {
                    this.txtNetMemo.AppendText("No Receiver Data found." + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error - " + ex.ToString());
                this.txtNetMemo.AppendText("Error - " + ex.ToString() + Environment.NewLine);
                frmMain.Event_Log_Save(ex, "Internet", "[btnWifiDelete_Click]");
            }
        }
        /// <summary>
        /// Records each IPv4 address of the WiFi adapters in the parent's ServerNetIP list, then
        /// scans the prefix typed in the WiFi receiver boxes.
        /// </summary>
        private void btnWiFiScan_Click(object sender, EventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            NetworkInterface[] Interface = NetworkInterface.GetAllNetworkInterfaces();

            txtNetMemo.AppendText("WiFi Receiver IP Scanning start :" + System.DateTime.Now.ToString("HH:mm:ss") + Environment.NewLine);

            foreach (NetworkInterface Netinterface in Interface) // 利用每块网络接口卡的信息
            {
                NetworkInterfaceType _type = Netinterface.NetworkInterfaceType;

                // Here the operational status is not tested; any WiFi adapter reporting a positive
                // speed is used.
                if (_type == NetworkInterfaceType.Wireless80211 && Netinterface.Speed > 0)
                {
                    IPInterfaceProperties IPProperties = Netinterface.GetIPProperties();

                    foreach (UnicastIPAddressInformation unicast in IPProperties.UnicastAddresses)
                    {
                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            //新增ListViewItem之前，先確認是否已存在items中
                            bool existIP = false;
                            // Entries are string lists whose first element is the address; an
                            // address already present is neither added nor reported again.
                            foreach (List<string> item in frmMain.ServerNetIP)
                            {
                                if (item[0].ToString() == unicast.Address.ToString())
                                {
                                    existIP = true;
                                    break;
                                }
                            }
                            if (!existIP)
                            {
                                // A new entry holds the address followed by the string 0.
                                List<string> DataList = new List<string>()
                                    {
                                        unicast.Address.ToString(),
                                        "0"
                                    };
                                frmMain.ServerNetIP.Add(DataList);
                                txtNetMemo.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + " - Wifi Server IP:" + unicast.Address.ToString() + " WiFi Description:" + Netinterface.Description + Environment.NewLine);
                            }
                        }
                    }
                }
            }
            // The probes cover the prefix from the WiFi A to C boxes, not the adapter addresses
            // gathered above, and this handler returns only after all 256 threads have been
            // started.
            ScanReceiver();
        }

        /// <summary>
        /// Reloads the grid with every receiver of the selected tab, ordered by Receiver_Number;
        /// each handler that changes the table calls it afterwards.
        /// </summary>
        private void connectDB()
        {
            string SQL = string.Empty;
            string NetType = string.Empty;
            frmAppMain frmMain = (frmAppMain)this.MdiParent;

            DBSQLite SQLite = new DBSQLite();
            DataTable TempTable = new DataTable();

            try
            {
                // Tab index 0 is the wired tab (flag '0'); any other index selects WiFi rows (flag
                // '1').
                if (this.tabNetSetting.SelectedIndex == 0)
                    NetType = "0";
                else
                    NetType = "1";

                SQL = "select Receiver_Number, Receiver_IP, Receiver_Name, Time from 'Receiver_Setting' " +
                      "where Wireless_Flag = '" + NetType + "' order by Receiver_Number ";

                TempTable = SQLite.GetDataTable(frmMain.dbName, SQL);

                // Binding the four designer columns gives the order Receiver_Number, Receiver_IP,
                // Receiver_Name, Time; Col01 is the value the handlers compare against
                // Receiver_Number.
                this.dbGVReceiverIP.Columns["Col01"].DataPropertyName = "Receiver_Number";
                this.dbGVReceiverIP.Columns["Col02"].DataPropertyName = "Receiver_IP";
                this.dbGVReceiverIP.Columns["Col03"].DataPropertyName = "Receiver_Name";
                this.dbGVReceiverIP.Columns["Col04"].DataPropertyName = "Time";

                this.dbGVReceiverIP.DataSource = TempTable;
                if (TempTable.Rows.Count > 0)
                {
                    this.dbGVReceiverIP.Refresh();
                    // Selects the first row, and with MultiSelect off a later selection replaces
                    // it; when the table is empty nothing is selected.
                    this.dbGVReceiverIP.Rows[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Errors here go to the console and the event log only, not to the memo.
                System.Console.WriteLine("Error - " + ex.ToString());
                frmMain.Event_Log_Save(ex, "Internet", "[connectDB]");
            }
        }
        #endregion Private Method
    }
}
