/*
 * Runs the main MDI window: it opens child views, connects to receivers listed in a SQLite
 * database through a Receiver object, and turns their byte stream into stored tool records.
 * OnMulitReceiveData queues raw chunks per client, NormalizeServerRawPackets cuts them into framed
 * packets on FullPacketList, and ProcessRecievedServerData dispatches each one through
 * PacketCommandCheck to handlers that update _Tools, Mem, WorkStatus and the record sets. A
 * one-second timer counts Scan down from 30 to judge the connect attempt, flush records, drop
 * offline receivers and run LoseDataScan; the SQLiteProcess thread then asks for the gaps it finds
 * again via ReSend. The same form also switches the UI language at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using WifiReceiverLib;
using System.Net.Sockets;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.AccessControl;
using System.Threading;
using System.Data;
using System.Linq;
using DralaVex.Common;
using DralaVex.Properties;
using DralaVex.MyForm;
using static DralaVex.Common.CompanyIcon;
using System.Drawing;

namespace DralaVex
{
    public partial class frmAppMain : Form
    {
        #region Class data members
        /// <summary>
        /// Company's language package is assigned to frmHostApp form
        /// </summary>
        public string Language = string.Empty;
        /// <summary>
        /// Culture names chosen by Langnage_Click and passed to CultureInfo.GetCultureInfo in
        /// SettingLanguage; Language holds one of these after a menu pick, or the system culture
        /// name set in frmAppMain_Load.
        /// </summary>
        public static string zh = "zh-CN";
        public static string en = "en-US";
        public static string TW = "zh-TW";
        /// <summary>
        /// Red And Green Image for Display
        /// </summary>
        private static readonly Image Red = Resources.if_Ball_Red_34556;
        /// <summary>
        /// Static images shared by the status label statusLblImg01 and the toolsBtnConnect button,
        /// so both show the same red or green bitmap; the timer tick, toolsBtnConnect_Click and
        /// DetectOffline swap between them as the connection state changes.
        /// </summary>
        private static readonly Image Green = Resources.if_Ball_Green_34555;
        /// <summary>
        /// Software Logo
        /// </summary>
        public string AppCompany;
        private static int RowCount = 100;
        /// <summary>
        /// Event Flag
        /// </summary>
        private static AutoResetEvent SQLiteEvent = null;
        /// <summary>
        /// Wakes NormalizeServerRawPackets: OnMulitReceiveData sets it after queuing a chunk, and
        /// DoServerDisconnect sets it once more so the thread sees ServerConnected false and
        /// leaves. InitializeServerConnection makes a new one on each connect, and
        /// DoServerDisconnect closes it and sets it back to null.
        /// </summary>
        private static AutoResetEvent autoEvent = null;
        /// <summary>
        /// Wakes ProcessRecievedServerData; NormalizeServerRawPackets sets it after a pass leaves
        /// FullPacketList non-empty. The processor also waits with a one-second timeout, so a
        /// missed signal only delays processing.
        /// </summary>
        private static AutoResetEvent autoEvent2 = null;
        /// <summary>
        /// Start marker searched for by NormalizeServerRawPackets. A packet framed by it runs from
        /// the marker through the four bytes of EndCode or EndCode1, and ProcessRecievedServerData
        /// treats a packet whose first byte equals Header[0] as version 1.
        /// </summary>
        private static byte[] Header = new byte[2] { 0x53, 0x54 };
        /// <summary>
        /// Terminator of Header-framed packets. byteArrayIndexof looks for this one first and falls
        /// back to EndCode1 only when it is absent from the search position onward; EndCode1 also
        /// bounds version 3 packets whose byte at offset 2 is 0x2C.
        /// </summary>
        private static byte[] EndCode = new byte[4] { 0x45, 0x4E, 0x44, 0x0A };
        private static byte[] EndCode1 = new byte[4] { 0x41, 0x4E, 0x44, 0x0A };
        /// <summary>
        /// Two-byte acknowledgement. NormalizeServerRawPackets cuts it out as its own 2-byte
        /// packet, and ProcessRecievedServerData only logs a packet whose first byte equals
        /// ReplyOK[0], dispatching nothing for it.
        /// </summary>
        private static byte[] ReplyOK = new byte[2] { 0x4F, 0x4B };
        /// <summary>
        /// Start marker of version 3 packets. Their length comes either from the next EndCode1 or
        /// from the byte four places after the marker, and ProcessRecievedServerData dispatches a
        /// packet starting with this pair as version 3.
        /// </summary>
        private static byte[] Header3 = new byte[2] { 0x47, 0x62 };
        /// <summary>
        /// Portlable network server
        /// </summary>
        public Receiver SVR { get { return svr; } }
        /// <summary>
        /// Window Number
        /// </summary>
        public int FormCnt { get { return _FormCnt; } set { _FormCnt = value; } }
        /// <summary>
        /// Set true by AddMdiForm when the debug window opens. communicationToolStripMenuItem_Click
        /// opens that window only while this is false, so repeated clicks do not add more debug
        /// views.
        /// </summary>
        public bool DebugFlag { get { return _DebugFlag; } set { _DebugFlag = value; } }
        /// <summary>
        /// Set true by DoSaveWordRecord after a batch write and by STRecord_Job after inserting a
        /// row.
        /// </summary>
        public bool UpdateFlag = false;
        /// <summary>
        /// Looks up strings of the Resources type by key. GetString uses the calling thread's
        /// CurrentUICulture, which SettingLanguage changes, so strings fetched on the UI thread
        /// follow the chosen language.
        /// </summary>
        private ResourceManager RM = new ResourceManager(typeof(Resources));
        /// <summary>
        /// Set by toolBar1_EndDrag when the toolbar is dropped inside the window and moved into its
        /// own floating MDI child; isFloating below is true once that has happened.
        /// </summary>
        public frmFloatToolStrip FloatForm { get; set; }
        private bool isFloating { get { return FloatForm != null; } }
        /// <summary>
        /// Height given to most new child windows in AddMdiForm. frmAppMain_Resize recomputes it,
        /// together with frmWidth, from the client area each time the main window resizes.
        /// </summary>
        public int frmHeight
        {
            get
            {
                return _MainHeight;
            }

            set
            {
                _MainHeight = value;
            }
        }

        public int frmWidth
        {
            get
            {
                return _MainWidth;
            }

            set
            {
                _MainWidth = value;
            }
        }
        /// <summary>
        /// DB
        /// </summary>
        public string dbName { get { return Resources.DBConnectionString; } }
        /// <summary>
        /// Registry of paired tools per connection id. It stays null until NewClientConnected
        /// creates it on the first client connection, and the handlers read
        /// _Tools.ToolsList[clientId] on the assumption that the connection was registered there.
        /// </summary>
        public CyrotecTool Tools { get { return _Tools; } }
        #endregion
        /// <summary>
        /// True when the form was built with the Power constructor or the last relogin returned
        /// IsAdmin 1; it goes together with enabling the connect and communication menu items.
        /// </summary>
        public bool IsAdmin = false;
        private readonly Bitmap Loading = new Bitmap(Resources.Loading);
        /// <summary>
        /// Per-connection ToolsRecordsSet keyed by connection id. NewClientConnected adds an entry,
        /// WorkRecordAdd appends records, MacAdressReply adds per-pair lists, and DoSaveWordRecord
        /// drains them into the dated table. A new dictionary replaces it on every
        /// InitializeServerConnection, so records left from a prior session are discarded.
        /// </summary>
        public Dictionary<int, Common.ToolsRecordsSet> dClientRecordList = null;
        /// <summary>
        /// The receiver server, also exposed as SVR. It is null before the first connect and again
        /// after DoServerDisconnect, which stops it and drops the reference so the next connect
        /// builds a fresh one.
        /// </summary>
        public Receiver svr = null;
        /// <summary>
        /// Counter used by Read_Receiver_Record to number the receivers it adds. It restarts at 0
        /// on every call, so for a fresh server the ids run 1, 2, 3 in database row order.
        /// </summary>
        private int ClientNumber = 0;
        private Thread DataProcessThread = null;
        private Thread FullPacketDataProcessThread = null;
        /// <summary>
        /// Per-connection MotherOfRawPackets holding chunks not yet framed, plus each client's
        /// leftover bytes between passes. The normalizer holds the lock on this dictionary for a
        /// whole pass, and NewClientConnected, DoClientDisconnect and DetectOffline take the same
        /// lock before changing it.
        /// </summary>
        private Dictionary<int, MotherOfRawPackets> dClientRawPacketList = null;
        /// <summary>
        /// Hand-off queue from NormalizeServerRawPackets to ProcessRecievedServerData; both sides
        /// lock it while enqueuing or dequeuing.
        /// </summary>
        private Queue<CyrotecPacket> FullPacketList = null;
        /// <summary>
        /// Timer countdown. Each one-second tick ends with Scan--, ticks where Scan is a multiple
        /// of ten do the periodic work, and at 0 it is reset to 30 and then decremented to 29,
        /// giving a 30-tick cycle. The disconnect and timeout paths also reset it to 30.
        /// </summary>
        private int Scan = 30;
        /// <summary>
        /// Tick value at which the timer judges the connect attempt. toolsBtnConnect_Click sets it
        /// to Scan - 5, so from a fresh Scan of 30 the check happens at 25, about five seconds
        /// after connecting.
        /// </summary>
        private int StopTime = 0;
        /// <summary>
        /// Parameter words read back from a tool by CommandReply, keyed by block + 8 * word with
        /// block 0..7 and word 0..12, so keys span 0..103. Tool_Process_Setting reads them back
        /// with the same layout to build eight process rows.
        /// </summary>
        public Dictionary<int, ToolDataRecord> Mem = new Dictionary<int, ToolDataRecord>();
        /// <summary>
        /// Set true by CommandReply after it handles a 37-byte parameter reply.
        /// </summary>
        public bool ProcessLoadingFlag = false;
        /// <summary>
        /// Eight values, one for each hex digit at bytes 6..13 of a 17-byte reply, filled by
        /// CommandReply before it clears WaitFlag.
        /// </summary>
        public int[] LoopSatus = new int[8];
        /// <summary>
        /// Cleared by CommandReply half a second after LoopSatus is filled.
        /// </summary>
        public bool WaitFlag = false;
        /// <summary>
        /// Set by the log menu item just before Close, so frmAppMain_FormClosing shows the login
        /// dialog instead of the plain exit prompt. It is cleared again when the close is
        /// cancelled.
        /// </summary>
        private bool IsRelogin = false;
        /// <summary>
        /// Set at the end of frmAppMain_FormClosing once the server has been stopped. The receive
        /// and disconnect callbacks and the worker loops check it, so late data is ignored while
        /// the window goes away.
        /// </summary>
        private bool AppIsExiting = false;
        /// <summary>
        /// Loop condition of all three worker threads and the state toggled by the connect button.
        /// toolsBtnConnect_Click sets it before starting the threads, and DoServerDisconnect clears
        /// it so they leave their loops.
        /// </summary>
        private bool ServerConnected = false;
        /// <summary>
        /// Re-entry guard for DoServerDisconnect, which the timer, DetectOffline, the connect
        /// button and FormClosing can each reach; a second call made while one is running returns
        /// at once.
        /// </summary>
        private bool ImDisconnecting = false;
        /// <summary>
        /// Set by NewClientConnected when a receiver registers. At StopTime the timer reads it to
        /// choose between the connected branch and the timed-out branch.
        /// </summary>
        private bool IPConnected = false;
        /// <summary>
        /// Makes the timer report a successful connect only once. DoServerDisconnect clears it so
        /// the next connection is judged again.
        /// </summary>
        private bool OneCheckTime = false;
        private bool isLoaded = false;
        /// <summary>
        /// Set by MacAdressReply when a type-1 tool reports its MAC, memory size and version.
        /// </summary>
        public bool ToolReflash = false;
        public string ServerIP = "192.168.16.254";
        /// <summary>
        /// Port used for every receiver when toolsBtnConnect_Click connects. It is parsed with
        /// Convert.ToUInt16, so a non-numeric value or one outside 0..65535 throws inside that
        /// receiver's try block.
        /// </summary>
        public string ServerPort = "8080";
        /// <summary>
        /// Queue of status lists. STToolReply enqueues lists starting with "01" and WorkRecordAdd
        /// lists starting with "03", each followed by the client id padded to three digits; both
        /// enqueue under a lock on the queue.
        /// </summary>
        public Queue<List<string>> WorkStatus = new Queue<List<string>>();
        private int _FormCnt = 0;
        private bool _DebugFlag = false;
        /// <summary>
        /// Query and check network server processes
        /// </summary>
        private Thread SQLiteProcessThread = null;
        /// <summary>
        /// The application start directory.
        /// </summary>
        private string dir = Environment.CurrentDirectory;
        /// <summary>
        /// Name of the day's records table, as yyyyMMdd. DataBaseCreate, Event_Log_Save,
        /// DoSaveWordRecord, STRecord_Job and LoseDataScan each reassign it from the current date
        /// before use.
        /// </summary>
        public string Data_name = string.Empty;
        public string Last_Date = string.Empty;
        /// <summary>
        /// Written into the User_ID column of event log, tag, process and receiver rows.
        /// </summary>
        public string UserID = "default";
        /// <summary>
        /// Set when WorkRecordAdd queues a new record. On every tenth timer tick it makes the timer
        /// call DoSaveWordRecord, which clears it after a non-empty batch is written.
        /// </summary>
        public bool RecordInsertFlag = false;
        /// <summary>
        /// Each database call below enters only the read side of this lock, so those calls do not
        /// exclude one another. Every Enter is paired with an Exit in a finally block.
        /// </summary>
        private ReaderWriterLockSlim checkLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Main window size captured in frmAppMain_Load, next to the control geometry that SetTag
        /// stores in each Tag.
        /// </summary>
        private float frm_X;
        private float frm_Y;
        private int _MainHeight = 0;
        private int _MainWidth = 0;
        /// <summary>
        /// Modal wait dialog shown by toolsBtnConnect_Click after connecting. The timer closes it
        /// and sets it to null at StopTime, and ReSend stops early while it is non-null.
        /// </summary>
        private frmWaitForm _Wait;
        private CyrotecTool _Tools;
        public List<List<string>> ServerNetIP = new List<List<string>>();
        /// <summary>
        /// Break record
        /// </summary>
        private Dictionary<int, LoseDataRecord> Lose = new Dictionary<int, LoseDataRecord>(); //斷線記錄

        /// <summary>
        /// Per pair number, the record numbers LoseDataScan found missing, kept alongside Lose.
        /// Lose drives the resend requests, while this copy is checked by DoSaveWordRecord and
        /// STRecord_Job: a record that arrives for a listed number is stored with Repeat_Flag 1 and
        /// dropped from the list.
        /// </summary>
        private Dictionary<int, LoseDataRecord> DataNumber = new Dictionary<int, LoseDataRecord>(); //記錄號碼

        /// <summary>
        /// Per pair number, the record numbers already received from that tool, created by
        /// MacAdressReply for type-1 tools. WorkRecordAdd and STRecord_Job consult it to skip a
        /// record number that was already stored, and a record number of 1 empties the list.
        /// </summary>
        private Dictionary<int, LoseDataRecord> WorkNumber = new Dictionary<int, LoseDataRecord>(); //記錄號碼

        /// <summary>
        /// Pairs a tool MAC with a list of record numbers. Whether the list means missing or
        /// received numbers depends on which dictionary holds the object: Lose, DataNumber or
        /// WorkNumber.
        /// </summary>
        public class LoseDataRecord
        {
            /// <summary>
            /// Leaves Mac and LostRecord null; only the MAC constructor creates the list.
            /// </summary>
            public LoseDataRecord() { }

            /// <summary>
            /// Starts with an empty list, so callers can add numbers at once.
            /// </summary>
            public LoseDataRecord(string ToolMac)
            {
                _MacAddress = ToolMac;
                _LoseRecord = new List<int>();
            }

            private string _MacAddress;
            public string Mac
            {
                get
                {
                    return _MacAddress;
                }
                set
                {
                    _MacAddress = value;
                }
            }

            private List<int> _LoseRecord;
            public List<int> LostRecord
            {
                get
                {
                    return _LoseRecord;
                }
                set
                {
                    _LoseRecord = value;
                }
            }
        }

        #region Form Event
        /// <summary>
        /// Non-admin start: the connect and communication menu items stay disabled until a relogin
        /// grants admin rights.
        /// </summary>
        public frmAppMain()
        {
            // Forms Initialize
            InitializeComponent();
            // Shows the clock at once; the timer only refreshes it after a connection starts the
            // timer.
            this.statusTime01.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // Company code read from the login form. frmAppMain_Load uses it for the icon and to
            // hide Help for "NA", and Softwave_Mask_Select uses it for the icon and title.
            AppCompany = frmLogin.AppCompany;
            IsAdmin = false;
            this.connectToolStripMenuItem.Enabled = false;
            this.communicationToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Admin start: the Power argument is not read; calling this overload is what enables the
        /// admin menu items.
        /// </summary>
        public frmAppMain(string Power)
        {
            // Forms Initialize
            InitializeComponent();
            this.statusTime01.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            AppCompany = frmLogin.AppCompany;
            IsAdmin = true;
            this.connectToolStripMenuItem.Enabled = true;
            this.communicationToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// Menu Double window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Menu Multiple windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Display minimized to the Windows taskbar for all child forms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void minimizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array copy, so changing window state inside the loop cannot
            // disturb the iteration; the same holds for closing children in
            // closeAllToolStripMenuItem_Click.
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Close all the open child forms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form ChildForm in MdiChildren)
            {
                ChildForm.Close();
            }
        }
        /// <summary>
        /// IsRelogin must be set before Close, because frmAppMain_FormClosing reads it to choose
        /// between showing the login dialog and asking to exit.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IsRelogin = true;
            Close();
        }

        private void communicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AddMdiForm sets DebugFlag when it opens the debug view, so this check keeps a second
            // click from opening another one.
            if (!DebugFlag)
            {
                // FormCnt is increased before AddMdiForm, which appends it to the child's title
                // and Tag. The distinct titles are what the Window menu entries and
                // WindowsMenu_Click match on.
                ++FormCnt;
                AddMdiForm("Debug");
            }
        }
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("Internet");
        }
        private void mainSensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("TransferTool");
        }

        private void recordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("ToolRecord");
        }

        private void mainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("OldTool");
        }

        private void softwareEventLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("SoftwaveEventLog");
        }

        private void receivetoolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ++FormCnt;
            AddMdiForm("ReceiveView");
        }

        /// <summary>
        /// Sets the icon, Help visibility, language name, log header and control geometry, then
        /// DataBaseCreate builds the database and tables before any connection can write to them. A
        /// failure there is shown in a message box and logged, and the form still opens.
        /// </summary>
        private void frmAppMain_Load(object sender, EventArgs e)
        {
            //Company's language package is assigned to TCP network form
            Icon = new CompanyIcon().ShowCompanyIcon(AppCompany);
            // Code "NA" hides the Help menu; Softwave_Mask_Select also gives no icon for that
            // code.
            if (AppCompany == "NA") helpToolStripMenuItem.Visible = false;
            // Language starts as the system culture name, e.g. en-US, until a language menu item
            // is picked.
            Language = CultureInfo.CurrentCulture.Name.ToString();
            txtList.Clear();
            // The first log line names the database file as a path under the start directory.
            txtList.AppendText("Database:" + dir + @"\" + Resources.DBConnectionString + Environment.NewLine);
            frm_X = this.Width; //抓取frmMain的宽  
            frm_Y = this.Height; //抓取frmMain的高 
            isLoaded = true;
            // SetTag runs after the size is captured and stores each control's original geometry
            // in its Tag.
            SetTag(this);
            try
            {
                DataBaseCreate();
            }
            catch (Exception ex)
            {
                string Dbex = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                MessageBox.Show($"Database creation failed:{Dbex}");
                this.Event_Log_Save(ex, "AppMain", "[AppMain_Load]");
            }
        }

        /// <summary>
        /// Works out the size for new child windows. frmHeight is the client height less the top
        /// tool strip panel, less the menu height while the Main Toolbar item is checked, and less
        /// 1.8 status-bar heights while Message is checked. For example 800 - 0 - 30 gives 770, and
        /// a 22-pixel status bar removes (int)39.6 = 39 more, leaving 731. frmWidth is the client
        /// width less 4.
        /// </summary>
        private void frmAppMain_Resize(object sender, EventArgs e)
        {

            frmHeight = ClientSize.Height - TopToolStripPanel.Height;
            if (mainToolbarToolStripMenuItem.Checked)
                frmHeight -= msMain.Height;
            if (messageToolStripMenuItem.Checked)
                frmHeight = frmHeight - (int)(statusMain.Height * 1.8);
            frmWidth = ClientSize.Width - 4;
        }
        /// <summary>
        /// Decides whether closing really exits. On relogin the window hides while frmLogin runs
        /// modally: a successful login cancels the close, re-applies the admin menu rights and
        /// shows the window again, and a failed login falls back to the exit prompt. Answering No
        /// to any exit prompt cancels the close; only Yes reaches DoServerDisconnect and sets
        /// AppIsExiting.
        /// </summary>
        private void frmAppMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsRelogin)
            {
                frmLogin newForm = new frmLogin();
                this.Hide();
                newForm.ShowDialog();
                if (newForm.IsOK)
                {
                    IsRelogin = false;
                    e.Cancel = true;
                    // Admin rights follow the new login, so the two admin menu items are enabled
                    // or disabled again here.
                    if (newForm.IsAdmin == 1)
                    {
                        IsAdmin = true;
                        this.connectToolStripMenuItem.Enabled = true;
                        this.communicationToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        IsAdmin = false;
                        this.connectToolStripMenuItem.Enabled = false;
                        this.communicationToolStripMenuItem.Enabled = false;
                    }

                    Show();
                    return;
                }
                else
                {
                    DialogResult dr = MessageBox.Show(this, Resources.AreUExit,
                                                      Resources.Exit, MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question);
                    // Yes leaves the if chain so the shared shutdown below runs.
                    if (dr == DialogResult.Yes)
                    {
                        // Forcefully Disconnect All Users
                    }
                    else
                    {
                        IsRelogin = false;
                        e.Cancel = true;
                        Show();
                        return;
                    }
                }
            }
            else
            {
                DialogResult dr = MessageBox.Show(this, Resources.AreUExit,Resources.Exit, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // Forcefully Disconnect All Users
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Stop server
            DoServerDisconnect();
            // Set only after the server is stopped; from here on the receive and disconnect
            // callbacks return at once for any late data.
            AppIsExiting = true;
        }

        /// <summary>
        /// Runs each second while connected and drives the 30-tick Scan cycle. Every tick updates
        /// the clock and the Window menu checks. Ticks where Scan is a multiple of ten trim the log
        /// and flush records, and at Scan 0 the tick also drops offline receivers and scans each
        /// linked type-1 tool for missing records. Other ticks check the connect outcome at
        /// StopTime, and ticks 25, 20, 15, 10 and 5 ask each type-1 tool without a MAC to report.
        /// Errors are shown and logged, and the cycle goes on.
        /// </summary>
        private void timerReceiverConnect_Tick(object sender, EventArgs e)
        {
            // statusLblImg01 is fetched by name from the status strip; it is the same object as
            // the field.
            ToolStripStatusLabel tssLab = (ToolStripStatusLabel)statusMain.Items["statusLblImg01"];

            statusTime01.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                MdiChildCheck();
                if (Scan % 10 == 0)
                {
                    // Checked only on ticks divisible by ten, so the log can grow a little past
                    // RowCount before it is cleared.
                    if (txtList.Lines.Length > RowCount)
                        txtList.Clear();

                    if (RecordInsertFlag)
                    {
                        // Runs on the UI thread and drains the queued records into the database.
                        DoSaveWordRecord();
                    }
                    if (Scan == 0)
                    {
                        // DetectOffline can end in DoServerDisconnect, which sets svr to null, so
                        // the scan below is skipped when that happened.
                        DetectOffline();
                        if (svr == null)
                            return;
                        if (ServerConnected)
                        {
                            // For every online receiver, each linked type-1 tool on it gets
                            // LoseDataScan, which looks for gaps in its stored record numbers and
                            // wakes the resend thread.
                            foreach (var item in svr.ListenReceiverSockets.ToArray())
                            {
                                if (item.Value.OnlineFlag)
                                {
                                    foreach (var tool in _Tools.ToolsList[item.Value.iClientID].ToArray())
                                    {
                                        if (tool.Value.Client == item.Value.iClientID && tool.Value.ToolType == 1 && tool.Value.Link == 1)
                                        {
                                            LoseDataScan(tool.Value.MacAddress);
                                        }
                                    }
                                }
                            }
                        }
                        // Scan is reset to 30, and the Scan-- at the end of the tick makes it 29,
                        // so the next full check comes 30 ticks later.
                        Scan = 30;
                    }
                }
                else
                {
                    // The connect outcome is judged once per attempt: OneCheckTime blocks repeats.
                    // This branch runs only on ticks not divisible by ten, so StopTime is reached
                    // only when it is not a multiple of ten; from Scan 30 it is 25.
                    if (!OneCheckTime && Scan == StopTime)
                    {
                        if (IPConnected)
                        {
                            // The wait dialog was opened with ShowDialog in toolsBtnConnect_Click.
                            // Timer ticks still arrive during that modal loop, and closing the
                            // dialog here lets the click handler return.
                            if (_Wait != null)
                            {
                                _Wait.Close();
                                _Wait.Dispose();
                                _Wait = null;
                                
                            }
                            statusLbl01.Text = Resources.Communication + DateTime.Now.ToString();
                            tssLab.Text = Resources.Connected;
                            tssLab.ForeColor = Color.Green;
                            tssLab.Image = Green;
                            toolsBtnConnect.Image = Green;
                            OneCheckTime = true;
                        }
                        else
                        {
                            if (_Wait != null)
                            {
                                _Wait.Close();
                                _Wait.Dispose();
                                _Wait = null;
                            }
                            // Timeout branch: no receiver has registered by StopTime, so the
                            // server is torn down, the status turns red, the timer stops and Scan
                            // is reset. BeginInvoke queues the message box so this tick finishes
                            // before the modal box blocks.
                            DoServerDisconnect();
                            statusLbl01.Text = Resources.ConnectedN;
                            tssLab.Text = Resources.Disconnected;
                            tssLab.ForeColor = Color.Red;
                            tssLab.Image = Red;
                            toolsBtnConnect.Image = Red;
                            timerReceiverConnect.Enabled = false;
                            Scan = 30;
                            BeginInvoke((MethodInvoker)(() => MessageBox.Show(RM.GetString("Over30Sec"))));
                        }
                    }
                }
                // On ticks 25, 20, 15, 10 and 5, every type-1 tool on an online receiver that
                // still has no MAC is sent a request; MacAdressReply fills in the MAC when the
                // answer arrives.
                if (Scan < 26)
                {
                    if (Scan % 5 == 0)
                    {
                        if (ServerConnected)
                        {
                            foreach (var item in svr.ListenReceiverSockets.ToArray())
                            {
                                if (item.Value.OnlineFlag)
                                {
                                    foreach (var tool in _Tools.ToolsList[item.Value.iClientID].ToArray())
                                    {
                                        if (tool.Value.Client == item.Value.iClientID && tool.Value.ToolType == 1)
                                        {
                                            if (tool.Value.MacAddress.ToString().Trim().Length == 0)
                                            {
                                                // The last byte equals CalChecksum of the first five
                                                // bytes. 0x61 + 0x05 + 0x01 + 0x01 is 104, so the
                                                // sum with pair p is 104 + p, and 255 minus that is
                                                // 151 - p; pair 3 gives 148. Convert.ToByte throws
                                                // for a pair number above 151.
                                                byte cmd = 151;
                                                cmd = Convert.ToByte(cmd - tool.Value.PairNumber);
                                                svr.SendMessage(new byte[] { 0x61, 0x05, Convert.ToByte(tool.Value.PairNumber), 0x01, 0x01, cmd },
                                                svr.ListenReceiverSockets[item.Value.iClientID].ReceiveSocket);
                                                // Leaves a 50 ms gap between requests to successive
                                                // tools.
                                                Thread.Sleep(50);
                                            }
                                            else
                                                continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The decrement comes last, so every test above sees this tick's value.
                Scan--;
            }
            catch (Exception ex)
            {
                // Errors during a tick are shown in the connection label and written to the event
                // log; the timer keeps running.
                string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                tssLab.Text = "[timerReceiverConnect_Tick] Error :" + str;
                this.Event_Log_Save(ex, "AppMain", "[timerReceiverConnect_Tick]");
            }
        }

        private void toolsBtnMessage_Click(object sender, EventArgs e)
        {
            if (!txtList.Visible)
                txtList.Visible = true;
            else
                txtList.Visible = false;
        }

        /// <summary>
        /// Floats the toolbar when a drag ends inside the parent area inset by 32 pixels on each
        /// side; for a 1000 x 700 parent the accepted area is x 32..967 and y 32..667. The toolbar
        /// is moved into a new frmFloatToolStrip MDI child, placed at the mouse position and sized
        /// to the toolbar, and FloatForm records that window.
        /// </summary>
        private void toolBar1_EndDrag(object sender, EventArgs e)
        {
            Point mousePos = Cursor.Position;
            Point mousePosInTheToolStripPanel = this.TopToolStripPanel.Parent.PointToClient(mousePos);
            Rectangle allowDropRect = new Rectangle(32, 32, this.TopToolStripPanel.Parent.Width - 64, this.TopToolStripPanel.Parent.Height - 64);
            if (allowDropRect.Contains(mousePosInTheToolStripPanel))
            {
                frmFloatToolStrip floatToolStripForm = new frmFloatToolStrip();
                floatToolStripForm.MdiParent = this;
                // Adding toolBar1 to another control's collection moves it out of toolStripPanel1.
                floatToolStripForm.Controls.Add(toolBar1);
                this.Left = 0;
                this.Top = 0;
                this.FloatForm = floatToolStripForm;

                floatToolStripForm.SetBounds(mousePos.X, mousePos.Y,
                    toolBar1.Width, toolBar1.Height);
                floatToolStripForm.Show();
            }
        }

        /// <summary>
        /// Toggles the connection. To connect, it sets ServerConnected, starts the server and
        /// worker threads, loads receivers from Receiver_Setting and starts the timer. Each
        /// receiver is connected and, if its socket is up, sent an opening command and the current
        /// time; then StopTime is fixed and a modal wait box blocks until the timer closes it. To
        /// disconnect, it tears down the server, turns the status red, stops the timer, clears the
        /// gap tables and returns Scan to 30.
        /// </summary>
        private void toolsBtnConnect_Click(object sender, EventArgs e)
        {
            if (!ServerConnected)
            {
                // Set before the worker threads start, because each of them loops only while it is
                // true and would otherwise exit at once.
                ServerConnected = true;
                this.InitializeServerConnection();
                txtList.Clear();
                // Fills svr.ListenReceiverSockets from the database; it needs the svr that
                // InitializeServerConnection just created.
                Read_Receiver_Record();
                Thread.Sleep(500);
                timerReceiverConnect.Enabled = true;
                // With no receivers configured, nothing is connected and no wait box appears.
                if (svr.ListenReceiverSockets.Count() > 0)
                {
                    foreach (var item in svr.ListenReceiverSockets.ToArray())
                    {
                        try
                        {
                            // A bad stored IP or a failed connect is caught per receiver and
                            // written to the log box, so the remaining receivers are still tried.
                            IPAddress IP = IPAddress.Parse(item.Value.ReceiveIP.ToString());
                            this.svr.Connect(item.Value.iClientID, IP, Convert.ToUInt16(ServerPort));
                            Thread.Sleep(100);
                        }
                        catch (Exception ex)
                        {
                            string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                            txtList.AppendText("Client: " + item.Value.iClientID.ToString() + " - " + item.Value.ReceiveIP.ToString() + " Exception: " + str + Environment.NewLine);
                        }
                        // Commands go out only when the socket reports connected, whether or not
                        // the connect above threw.
                        if (svr.ListenReceiverSockets[item.Value.iClientID].ReceiveSocket.Connected)
                        {
                            svr.SendMessage(new byte[5] { 0x61, 0x06, 0xFF, 0x00, 0x99 },
                                                           svr.ListenReceiverSockets[item.Value.iClientID].ReceiveSocket);
                            Thread.Sleep(100);
                            // TimeCorrection is built just before sending, so the receiver gets
                            // the current local time with its checksum.
                            byte[] SendTime = this.TimeCorrection();
                            svr.SendMessage(SendTime,
                                                       svr.ListenReceiverSockets[item.Value.iClientID].ReceiveSocket);
                        }
                    }
                    // The timer judges the attempt five ticks from now; e.g. Scan 30 gives
                    // StopTime 25.
                    StopTime = Scan - 5;
                    // If a wait box already exists, no second one is stacked on top of it.
                    if (_Wait != null)
                        return;
                    _Wait = new frmWaitForm();
                    _Wait.TopMost = true;
                    _Wait.Width = 64;
                    _Wait.Height = 64;
                    _Wait.StartPosition=FormStartPosition.CenterScreen;
                    // Blocks this handler until the timer closes the box at StopTime.
                    _Wait.ShowDialog();
                }
            }
            else
            {
                // A manual disconnect mirrors the timer's timeout path but shows no timeout
                // message.
                DoServerDisconnect();
                statusLblImg01.Text = RM.GetString("Disconnected");
                statusLblImg01.ForeColor = Color.Red;
                statusLblImg01.Image = Red;
                toolsBtnConnect.Image = Red;
                statusLbl01.Text = RM.GetString("ConnectedN");
                timerReceiverConnect.Enabled = false;
                Lose.Clear();
                DataNumber.Clear();
                Scan = 30;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        ///  Initialize Server That Clients Connect To
        /// </summary>
        private void InitializeServerConnection()
        {
            // Builds fresh events, worker threads, per-client dictionaries and the packet queue on
            // every call, so nothing from an earlier session survives. A Receiver is created and
            // its three callbacks attached only when svr is null; DoServerDisconnect sets svr to
            // null, so each reconnect gets a new Receiver. The threads start last, once everything
            // they touch exists, and ServerConnected must already be true or they return at once.
            try
            {
                autoEvent = new AutoResetEvent(false);
                autoEvent2 = new AutoResetEvent(false);
                FullPacketDataProcessThread = new Thread(ProcessRecievedServerData);
                DataProcessThread = new Thread(NormalizeServerRawPackets);
                dClientRawPacketList = new Dictionary<int, MotherOfRawPackets>();
                dClientRecordList = new Dictionary<int, ToolsRecordsSet>();
                FullPacketList = new Queue<CyrotecPacket>();
                // The resend thread waits on SQLiteEvent, which is created on the next line,
                // before any thread is started.
                SQLiteProcessThread = new Thread(SQLiteProcess);
                SQLiteEvent = new AutoResetEvent(false);

                // Initialize Server
                if (svr == null)
                {
                    // Handlers are attached once per Receiver instance and removed in
                    // DoServerDisconnect, so each Receiver carries one set of this form's
                    // handlers.
                    svr = new Receiver();
                    svr.OnReceiveData += new Receiver.ReceiveDataCallback(OnMulitReceiveData);
                    svr.OnClientConnect += new Receiver.ClientConnectCallback(NewClientConnected);
                    svr.OnDisconnected += new Receiver.ClientDisconnectCallback(OnClientDisconnect);
                }
                // Start Server
                DataProcessThread.Start();
                FullPacketDataProcessThread.Start();
                SQLiteProcessThread.Start();

                // The status shows a connecting text until the timer decides at StopTime.
                statusLbl01.Text = RM.GetString("Connecting");
                statusLbl01.ForeColor = Color.Navy;
            }
            catch (Exception e)
            {
                string ex = e.InnerException != null ? e.InnerException.Message : e.Message;
                statusLbl01.Text = "[InitializeServerConnection] Error :" + ex;
                this.Event_Log_Save(e, "AppMain", "[InitializeServerConnection]");
            }
        }

        /// <summary>
        /// Runs for each connection the Receiver reports. A connection id that is known and flagged
        /// online gets a raw packet buffer and a record set, once only, and sets IPConnected for
        /// the timer; an unknown id is only printed. The tool registry is created on first use and
        /// given an empty tool table for this id, which later handlers index without checking.
        /// </summary>
        private void NewClientConnected(int ConnectionID)
        {
            try
            {
                if (svr.ListenReceiverSockets.ContainsKey(ConnectionID))
                {
                    // Locks the raw packet dictionary because the normalizer thread enumerates it.
                    lock (dClientRawPacketList)
                    {
                        if (!this.dClientRawPacketList.ContainsKey(ConnectionID) && svr.ListenReceiverSockets[ConnectionID].OnlineFlag)
                        {
                            this.dClientRawPacketList.Add(ConnectionID, new MotherOfRawPackets(ConnectionID));
                            this.dClientRecordList.Add(ConnectionID, new ToolsRecordsSet(ConnectionID));
                            Console.WriteLine(string.Format("ClinetNumber: {0}, Connected! ", ConnectionID));
                            this.IPConnected = true;
                        }
                    }
                }
                else
                {
                    Console.WriteLine("UNKNOWN CONNECTIONID" + ConnectionID);
                }
                if (_Tools == null)
                {
                    _Tools = new CyrotecTool();
                }
                if (!_Tools.ToolsList.ContainsKey(ConnectionID))
                {
                    _Tools.ToolsList.Add(ConnectionID, new System.Collections.Generic.Dictionary<int, CyrotecTool.WifiTool>());
                }
            }
            catch (Exception e)
            {
                string ex = e.InnerException != null ? e.InnerException.Message : e.Message;
                statusLbl01.Text = "[NewClientConnected] Error :" + ex.ToString();
                this.Event_Log_Save(e, "AppMain", "[NewClientConnected]");
            }
        }

        /// <summary>
        /// Receiver callback for incoming bytes. It appends the chunk to that client's buffer,
        /// stamps dTimer with the receive time (which DetectOffline prints on disconnect) and wakes
        /// the normalizer. Bytes from a client without a buffer are dropped.
        /// </summary>
        private void OnMulitReceiveData(int clientNumber, byte[] message, int messageSize)
        {
            //停止Server後, Client仍會送最後一筆資料給Server, 導致Server發生此錯誤而crash, 故以此方式處理
            if (AppIsExiting)
                return;
            /*
             * 此處乃為將原始封包拆成每CHUNK大小丟給Motherofrawpackets以便於
             * 下個步驟 NormalizeServerRawPackets 做正規化
             */
            if (dClientRawPacketList.ContainsKey(clientNumber))
            {
                this.dClientRawPacketList[clientNumber].AddToList(message, messageSize);
                svr.ListenReceiverSockets[clientNumber].dTimer = DateTime.Now;
                if (autoEvent != null)
                    autoEvent.Set();
            }
        }

        /// <summary>
        /// Receiver disconnect callback; DoClientDisconnect does the work.
        /// </summary>
        private void OnClientDisconnect(int ClientNumber)
        {
            DoClientDisconnect(ClientNumber);
        }

        /// <summary>
        /// Handles Client Disconnection
        /// </summary>
        /// <param name="ClientNumber">ClientSockNumber</param>
        public void DoClientDisconnect(int ClientNumber)
        {
            //停止Server後, Client仍會送最後一筆資料給Server, 導致Server發生此錯誤而crash, 故以此方式處理
            if (AppIsExiting)
                return;
            // Marks the receiver offline only when it has no raw packet buffer. Receivers that
            // still have one are left for DetectOffline, which removes the buffer and closes the
            // socket once the socket reports disconnected.
            lock (this.dClientRawPacketList)
            {
                if (!dClientRawPacketList.ContainsKey(ClientNumber))
                {
                    lock (svr.ListenReceiverSockets)
                    {
                        if (svr.ListenReceiverSockets.ContainsKey(ClientNumber))
                        {
                            svr.ListenReceiverSockets[ClientNumber].OnlineFlag = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Stops and disconnects the server, runs while closing the program
        /// </summary>
        public void DoServerDisconnect()
        {
            // Stops everything a connect started, in this order. The flags are cleared first so
            // the worker loops see ServerConnected false, and the normalizer is woken and given up
            // to about 200 one-millisecond sleeps before Abort. The other two events are set and
            // disposed, pending records are saved and WorkNumber is cleared. Last, the Receiver's
            // callbacks are removed and the server is stopped and dropped.
            int Counter = 0;
            if (this.ImDisconnecting)
                return;
            this.ImDisconnecting = true;
            // Cleared before the events are set, so each woken thread sees its loop condition
            // false and leaves.
            this.ServerConnected = false;
            this.IPConnected = false;
            this.OneCheckTime = false;
            // Signal the main Data Process Thread To Exit
            try
            {
                if (autoEvent != null)
                {
                    autoEvent.Set();
                    Counter = 0;
                    // Waits for the normalizer to notice; after 200 passes it is aborted instead.
                    while (this.DataProcessThread.IsAlive)
                    {
                        Thread.Sleep(1);
                        if (Counter++ > 200)
                        {
                            this.DataProcessThread.Abort();
                            break;
                        }
                    }
                    // The event is disposed only after the normalizer has stopped or been aborted,
                    // since that thread waits on it.
                    autoEvent.Close();
                    autoEvent.Dispose();
                    autoEvent = null;
                }
            }
            catch (Exception e)
            {
                this.Event_Log_Save(e, "AppMain", "[DoServerDisconnect]");
            }
            // Signal the Full Packet Process Thread To Exit
            if (autoEvent2 != null)
            {
                // Releases ProcessRecievedServerData; the event is then disposed without waiting
                // for that thread.
                autoEvent2.Set();
                autoEvent2.Close();
                autoEvent2.Dispose();
                autoEvent2 = null;
            }
            if (SQLiteEvent != null)
            {
                // SQLiteProcess waits on this event with no timeout, so this Set is what lets it
                // see the stop flags and exit.
                SQLiteEvent.Set();
                SQLiteEvent.Close();
                SQLiteEvent.Dispose();
                SQLiteEvent = null;
            }
            // Save current record
            DoSaveWordRecord();
            // Clears the per-pair received numbers, so duplicate detection starts fresh on the
            // next connection.
            this.WorkNumber.Clear();
            // Stop server
            if (svr != null)
            {
                // Unassosiate event handlers
                if (svr.OnClientConnect != null) svr.OnClientConnect -= new Receiver.ClientConnectCallback(NewClientConnected);
                // Callbacks are detached before Stop, so disconnect events raised while stopping
                // do not reach this form.
                if (svr.OnDisconnected != null) svr.OnDisconnected -= new Receiver.ClientDisconnectCallback(OnClientDisconnect);
                if (svr.OnReceiveData != null) svr.OnReceiveData -= new Receiver.ReceiveDataCallback(OnMulitReceiveData);
                // Forcefully Disconnect All Users
                svr.LockThread = true;
                svr.Stop();
                svr = null;
            }
            // Released at the end, so a later disconnect can run again.
            this.ImDisconnecting = false;
        }

        /// <summary>
        /// Worker loop that consumes framed packets. It waits up to one second on autoEvent2, takes
        /// a snapshot of the queue length and dequeues that many packets, logging each one with
        /// CutPacketShow. A packet that starts like ReplyOK is only logged; one starting with
        /// Header[0] goes to PacketCommandCheck as version 1, one starting with the Header3 pair
        /// goes as version 3, and anything else is dropped. A failing packet is reported on the
        /// console and the next one is taken.
        /// </summary>
        private void ProcessRecievedServerData()
        {
            int ResultVersion = 0;
            int count = 0;
            try
            {
                Console.WriteLine(string.Format("ProcessRecievedHostServerData ThreadID = {0}", Thread.CurrentThread.ManagedThreadId));
                while (this.ServerConnected)
                {
                    autoEvent2.WaitOne(1000);                       //Wait For The Event.
                    if ((AppIsExiting == true) || (this.ServerConnected == false) || this.IsDisposed)
                        break;
                    // Snapshot: packets enqueued after this point wait for the next wake-up, so
                    // one pass cannot run on forever while data keeps arriving.
                    count = this.FullPacketList.Count;
                    while (count > 0)
                    {
                        try
                        {
                            CyrotecPacket tActivePacket;
                            lock (this.FullPacketList)
                            {
                                tActivePacket = this.FullPacketList.Dequeue();
                                count--;
                            }
                            CutPacketShow(tActivePacket);
                            // 0x4F is ReplyOK[0] and 0x53 is Header[0]. Only the first byte is
                            // tested for version 1, while version 3 tests both Header3 bytes.
                            if (tActivePacket.ThePacket[0] != 0x4F)
                            {
                                if (tActivePacket.ThePacket[0] == 0x53)
                                {
                                    ResultVersion = 1;
                                    PacketCommandCheck(tActivePacket, ResultVersion, tActivePacket.iFromClient);
                                }
                                else if((tActivePacket.ThePacket[0] == 0x47) && (tActivePacket.ThePacket[1] == 0x62))
                                {
                                    ResultVersion = 3;
                                    PacketCommandCheck(tActivePacket, ResultVersion, tActivePacket.iFromClient);
                                }
                                else
                                    ResultVersion = 0xFF;
                            }

                        }
                        catch (Exception ex)
                        {
                            string ex2 = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                            Console.WriteLine("EXCEPTION IN: ProcessRecievedServerData A - " + ex2);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("EXCEPTION IN: ProcessRecievedServerData B - " + str);
            }
        }

        /// <summary>
        /// Normalizer worker that rebuilds framed packets from each client's raw chunks. For each
        /// client it copies the previous pass's leftover bytes to the front of a 10000-byte working
        /// buffer, appends queued chunks and zeroes the rest. It then scans forward for the next
        /// version 3 header, ReplyOK or Header-to-EndCode frame and copies each into
        /// FullPacketList. Bytes after the last frame are kept in the client's Remainder for the
        /// next pass, and the processor is signalled whenever the queue is non-empty.
        /// </summary>
        private void NormalizeServerRawPackets()
        {
            // One pass holds the leftover bytes plus the chunks taken in that pass; Copy refuses
            // any copy that would run past the 10000 bytes.
            byte[] workingBuffer = new byte[10000];
            int iEndCodeIndex;
            int iGbHeaderIndex;
            int iReplyOK;
            int iPaketHeader;
            int iPacketLen = 0;

            try
            {
                // 用一個While迴圈做長駐, 直到ServerConnected停止
                while (this.ServerConnected)
                {
                    // One-second timeout, so ServerConnected is re-checked even when no data
                    // arrives.
                    autoEvent.WaitOne(1000);
                    // The dictionary stays locked for the whole pass, so clients cannot be added
                    // or removed while their buffers are being read.
                    lock (this.dClientRawPacketList)
                    {
                        // 用每個Client的封包拆成Chunk來做foreach
                        foreach (MotherOfRawPackets PacketDumpster in this.dClientRawPacketList.Values.ToArray())
                        {
                            // 若Server關閉中斷離開foreach
                            if ((AppIsExiting == true) || this.IsDisposed)
                                break;

                            // 若Raw包的Count是0代表沒資料就往下
                            if (PacketDumpster.GetItemCount == 0)
                                continue;
                            // DO while迴圈要把Chunk封包全拆包先做長駐While迴圈
                            while (true)
                            {
                                if (PacketDumpster.GetItemCount == 0)
                                    break;

                                // 剩餘的Bytes數要重每個client及每個iChunk來看, 重0開始做位子計算
                                int bytesRead = 0;
                                // Scan position within the working buffer for this pass.
                                int pPdumpIndx = 0;
                                // 將上次剩餘未處理的資料複製到workingBuffer頭端
                                if (PacketDumpster.bytesRemaining > 0)
                                    Copy(PacketDumpster.Remainder, 0, workingBuffer, 0, PacketDumpster.bytesRemaining);
                                // New chunks are appended right after the carried-over bytes.
                                bytesRead = PacketDumpster.bytesRemaining;

                                // X rises while GetItemCount falls, so one pass takes about half
                                // of the queued chunks. Four chunks are taken as 2, then 1, then 1
                                // over three passes of the enclosing loop, which repeats until the
                                // queue is empty.
                                for (int X = 0; X < PacketDumpster.GetItemCount; X++)
                                {
                                    // GetTopItem也會清掉queue, 用TOP動作
                                    RawPackets pRaw = PacketDumpster.GetTopItem;
                                    // Chunks are laid end to end, so bytesRead ends as the total
                                    // valid length.
                                    Copy(pRaw.dataChunk, 0, workingBuffer, bytesRead, pRaw.iChunkLen);
                                    bytesRead += pRaw.iChunkLen;
                                    if (PacketDumpster.GetItemCount == 0)
                                        break;
                                }
                                // 清掉上一輪留在bytesRead之後的舊資料, 搜尋才不會比對到舊封包
                                Array.Clear(workingBuffer, bytesRead, workingBuffer.Length - bytesRead);
                                // Nothing to frame in this pass; the remainder is set to zero.
                                if (bytesRead < 1)
                                {
                                    PacketDumpster.bytesRemaining = bytesRead;
                                }
                                else
                                {
                                    // Each iteration takes at most one frame and advances
                                    // pPdumpIndx past it; every search runs from pPdumpIndx to the
                                    // end of the buffer.
                                    while (pPdumpIndx < bytesRead)
                                    {
                                        // 剩餘Bytes數只由最後一次的判斷決定, 完整撈出的封包不留剩餘
                                        PacketDumpster.bytesRemaining = 0;
                                        /* 若當下的資料在buffer中仍未撈完
                                         * 會有三種狀況1.被中斷(車車正在寫)
                                         * 2.是完整的空封包(trailer block)
                                         * 3.是尾端
                                         * 個別處理
                                         */
                                        iPaketHeader = byteArrayIndexof(workingBuffer, Header, pPdumpIndx);
                                        // EndCode is preferred; EndCode1 is searched only when
                                        // EndCode does not occur after pPdumpIndx.
                                        iEndCodeIndex = byteArrayIndexof(workingBuffer, EndCode, pPdumpIndx);
                                        if (iEndCodeIndex < 0)
                                            iEndCodeIndex = byteArrayIndexof(workingBuffer, EndCode1, pPdumpIndx);
                                        iReplyOK = byteArrayIndexof(workingBuffer, ReplyOK, pPdumpIndx);
                                        iGbHeaderIndex = byteArrayIndexof(workingBuffer, Header3, pPdumpIndx);
                                        // A version 3 frame is taken only when a Header3 pair lies
                                        // ahead and no Header does; if both occur, the Header
                                        // branches below handle the data.
                                        if (iGbHeaderIndex >= pPdumpIndx && iPaketHeader == -1)
                                        {
                                            iEndCodeIndex = byteArrayIndexof(workingBuffer, EndCode1, pPdumpIndx);
                                            // Choosing the length: when the byte two after the
                                            // header is 0x2C and an EndCode1 follows, the frame
                                            // runs from the header to the first end-code byte, so
                                            // a header at 10 and an end code at 80 give 71 bytes.
                                            // Otherwise the length is the byte four after the
                                            // header plus 6, so 31 gives 37 bytes.
                                            if (workingBuffer[iGbHeaderIndex + 2] == 0x2C && iEndCodeIndex >= 0)
                                                iPacketLen = (iEndCodeIndex - iGbHeaderIndex) + 1;
                                            else
                                                iPacketLen = Convert.ToInt16(workingBuffer[iGbHeaderIndex + 4]) + 6;
                                            // The frame is tagged as version 3 and with the
                                            // client's ListID, so the handlers know its source.
                                            byte[] FullPacket = new byte[iPacketLen];
                                            Copy(workingBuffer, iGbHeaderIndex, FullPacket, 0, iPacketLen);
                                            lock (this.FullPacketList)
                                            {
                                                this.FullPacketList.Enqueue(new CyrotecPacket(PacketDumpster.ListID, FullPacket, 3));
                                            }
                                            // 因trailer區封包時常傳輸/處理有斷落的狀況
                                            // 會有封包中就有封包的狀況, 故會誤判
                                            // 造成時常整包資料掉失, 故後面加载入1
                                            // 其他則是每個封包都會多一個Byte, 只有此封包前後可動
                                            if (iPacketLen == 80)
                                                pPdumpIndx = iGbHeaderIndex + iPacketLen + 1;
                                            else
                                                pPdumpIndx = iGbHeaderIndex + iPacketLen;
                                        }
                                        else if (iReplyOK >= 0 && iPaketHeader < 0)
                                        {
                                            // A bare acknowledgement, taken when no Header lies
                                            // ahead: two bytes are queued and scanning resumes
                                            // right after them.
                                            iPacketLen = 2;
                                            byte[] PartialData = new byte[iPacketLen];
                                            Copy(workingBuffer, iReplyOK, PartialData, 0, iPacketLen);
                                            lock (this.FullPacketList)
                                            {
                                                this.FullPacketList.Enqueue(new CyrotecPacket(PacketDumpster.ListID, PartialData, 0));
                                            }
                                            pPdumpIndx = iReplyOK + 2;
                                        }
                                        else if (iEndCodeIndex > iPaketHeader)
                                        {
                                            // A Header frame ending in the 4-byte end code; a
                                            // header at 0 and an end code at 40 give 44 bytes, and
                                            // scanning resumes just past the terminator.
                                            iPacketLen = iEndCodeIndex + 4 - iPaketHeader;
                                            byte[] PartialData = new byte[iPacketLen];
                                            Copy(workingBuffer, iPaketHeader, PartialData, 0, iPacketLen);
                                            lock (this.FullPacketList)
                                            {
                                                this.FullPacketList.Enqueue(new CyrotecPacket(PacketDumpster.ListID, PartialData, 0));
                                            }
                                            pPdumpIndx = iEndCodeIndex + 4;

                                        }
                                        else //已撈不到第一二個條件直接撈其餘Byte至Remainder中存起來
                                        {
                                            // No frame was found: the bytes from here on are
                                            // counted as remainder and the position moves two
                                            // ahead. For example, with bytesRead 50 and no frame
                                            // from 44 on, iterations at 44, 46 and 48 set 6, 4 and
                                            // 2, and 2 bytes are carried over.
                                            PacketDumpster.bytesRemaining = bytesRead - pPdumpIndx;
                                            pPdumpIndx += 2;
                                        }
                                    }
                                }

                                // 剩餘的Bytes從最後未撈完的位置(bytesRead - bytesRemaining)開始複製
                                Copy(workingBuffer, bytesRead - PacketDumpster.bytesRemaining, PacketDumpster.Remainder, 0, PacketDumpster.bytesRemaining);

                                // Checked after each pass, so the processor can start on frames
                                // while later chunks from this client are still being framed.
                                if ((this.FullPacketList.Count > 0))
                                {
                                    autoEvent2.Set();                                      //Signal The Event
                                }
                            }
                        }
                    }
                }

                // Reached once ServerConnected is false.
                Console.WriteLine("Exiting the packet normalizer");
            }
            catch (Exception ex)
            {
                string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("EXCEPTION IN: NormalizeServerRawPackets - " + str);
            }
        }
        /// <summary>
        /// 将源数据从srcIndex索引开始,count长度的封包, 放入目标数据位置的函数
        /// </summary>
        /// <param name="src"></param>
        /// <param name="srcIndex"></param>
        /// <param name="dst"></param>
        /// <param name="dstIndex"></param>
        /// <param name="count"></param>
        private static unsafe void Copy(byte[] src, int srcIndex, byte[] dst, int dstIndex, int count)
        {
            // Copies count bytes from src at srcIndex to dst at dstIndex through pinned pointers,
            // moving four bytes per int and then the 0..3 leftover bytes one at a time; count 10
            // gives two int moves and two byte moves. Null arrays, negative arguments or a range
            // that overruns either array throw ArgumentException. The method's own catch prints
            // it, so the caller sees no exception and dst is left unchanged.
            try
            {
                if (src == null || srcIndex < 0 ||
                        dst == null || dstIndex < 0 || count < 0)
                {
                    Console.WriteLine("Serious Error in the Copy function 1");
                    throw new ArgumentException();
                }

                int srcLen = src.Length;
                int dstLen = dst.Length;
                // The range test compares the remaining length with count. A 10-byte src with
                // srcIndex 8 has 2 bytes left, so count 3 is refused.
                if (srcLen - srcIndex < count ||
                        dstLen - dstIndex < count)
                {
                    Console.WriteLine("Serious Error in the Copy function 2");
                    throw new ArgumentException();
                }

                // The following fixed statement pins the location of src and dst in memory so that they will not be 
                // moved by garbage collection.
                fixed (byte* pSrc = src, pDst = dst)
                {
                    byte* ps = pSrc + srcIndex;
                    byte* pd = pDst + dstIndex;

                    // Loop over the count in blocks of 4 bytes, copying an integer (4 bytes) at a time:
                    for (int i = 0; i < count / 4; i++)
                    {
                        *((int*)pd) = *((int*)ps);
                        pd += 4;
                        ps += 4;
                    }

                    // Complete the copy by moving any bytes that weren't moved in blocks of 4:
                    for (int i = 0; i < count % 4; i++)
                    {
                        *pd = *ps;
                        pd++;
                        ps++;
                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[Copy] Error :" + str);
            }
        }

        /// <summary>
        /// Add New Child Form
        /// </summary>
        /// <param name="FormTypeName">Type Name Of Form To Create</param>
        private void AddMdiForm(string FormTypeName)
        {
            // Opens one child window by keyword. Each case makes the form an MDI child and appends
            // " - FormCnt" to its Text and Tag, so a window titled T becomes "T - 3" when FormCnt
            // is 3. The form is then sized, shown and given a Window menu entry whose Name is the
            // form type, which ChangeLanguage later uses as a resource key. Some cases set only
            // the height or no size at all; "AboutDWL" and unknown keywords open nothing.
            switch (FormTypeName)
            {
                case "ToolRecord":
                    var vToolRecord = new frmDataRecords();
                    vToolRecord.MdiParent = this;
                    vToolRecord.Tag = vToolRecord.Text + " - " + this.FormCnt.ToString();
                    vToolRecord.Text = vToolRecord.Text + " - " + this.FormCnt.ToString();
                    vToolRecord.Height = frmHeight;
                    vToolRecord.Width = frmWidth;
                    vToolRecord.Show();
                    AddMdiMenu(vToolRecord.Text, "frmDataRecords");
                    break;
                case "TransferTool":
                    var vTool = new frmTransferToolView();
                    vTool.MdiParent = this;
                    vTool.Tag = vTool.Text + " - " + this.FormCnt.ToString();
                    vTool.Text = vTool.Text + " - " + this.FormCnt.ToString();
                    vTool.Height = frmHeight;
                    vTool.Width = frmWidth;
                    vTool.Show();
                    AddMdiMenu(vTool.Text, "frmTransferToolView");
                    break;
                case "ReceiveView":
                    var vView = new frmReceiveView();
                    vView.MdiParent = this;
                    // The receive view gets the shared tool registry reference, which is still
                    // null if no receiver has connected yet.
                    vView._Tools = this._Tools;
                    vView.Tag = vView.Text + " - " + this.FormCnt.ToString();
                    vView.Text = vView.Text + " - " + this.FormCnt.ToString();
                    vView.Height = frmHeight;
                    vView.Width = frmWidth;
                    vView.Show();
                    AddMdiMenu(vView.Text, "frmReceiveView");
                    break;
                case "Debug":
                    // Set before the window opens, so communicationToolStripMenuItem_Click will
                    // not open a second one.
                    DebugFlag = true;
                    var vDebug = new frmDebug();
                    vDebug.MdiParent = this;
                    vDebug.Tag = vDebug.Text + " - " + this.FormCnt.ToString();
                    vDebug.Text = vDebug.Text + " - " + this.FormCnt.ToString();
                    vDebug.Show();
                    vDebug.Height = frmHeight;
                    AddMdiMenu(vDebug.Text, "frmDebug");
                    break;
                case "OldTool":
                    var vDView = new frmTransferToolView();
                    vDView.MdiParent = this;
                    vDView.Tag = vDView.Text + " - " + this.FormCnt.ToString();
                    vDView.Text = vDView.Text + " - " + this.FormCnt.ToString();
                    vDView.Show();
                    AddMdiMenu(vDView.Text, "frmRunToolView");
                    break;
                case "Internet":
                    var vInterNet = new frmInternet();
                    vInterNet.MdiParent = this;
                    vInterNet.Tag = vInterNet.Text + " - " + this.FormCnt.ToString();
                    vInterNet.Text = vInterNet.Text + " - " + this.FormCnt.ToString();
                    vInterNet.Show();
                    vInterNet.Height = frmHeight;
                    AddMdiMenu(vInterNet.Text, "frmInternet");
                    break;
                case "SoftwaveEventLog":
                    var vSoft = new frmSoftwareEventLogs();
                    vSoft.MdiParent = this;
                    vSoft.Tag = vSoft.Text + " - " + this.FormCnt.ToString();
                    vSoft.Text = vSoft.Text + " - " + this.FormCnt.ToString();
                    vSoft.Show();
                    AddMdiMenu(vSoft.Text, "frmSoftwareEventLogs");
                    break;
                case "AboutDWL":
                    break;
            }
        }

        /// <summary>
        /// 由視窗List來點按切換窗來資訊
        /// </summary>
        /// <param name="FormName"></param>
        private void AddMdiMenu(string FormName)
        {
            // Adds a Window menu entry titled FormName, then walks the drop-down from the top. The
            // first entry with that text gets Tag, Name and a check mark, and the walk stops
            // there. Tagged entries before it are unchecked, while the built-in items, whose Tag
            // is null, are left alone. Because titles carry FormCnt, the match is normally the
            // entry just added at the end.
            ToolStripDropDownItem parMenu = (ToolStripDropDownItem)this.msMain.Items["windowToolStripMenuItem"];

            parMenu.DropDownItems.Add(FormName, null, this.WindowsMenu_Click);
            for (var j = 0; j < parMenu.DropDownItems.Count; j++)
            {
                if (parMenu.DropDownItems[j].Text == FormName)
                {
                    parMenu.DropDownItems[j].Tag = FormName;
                    parMenu.DropDownItems[j].Name = FormName;

                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).CheckOnClick = true;
                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = true;
                    return;
                }
                else
                {
                    if (parMenu.DropDownItems[j].Tag != null)
                        ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = false;
                }
            }
        }

        /// <summary>
        /// 第二型由Event Reader使用
        /// </summary>
        /// <param name="FormName"></param>
        /// <param name="fromType"></param>
        private void AddMdiMenu(string FormName, string fromType)
        {
            // Works like the other overload, except that the entry's Name is the form type name,
            // which ChangeLanguage looks up in RM to rebuild a translated title.
            ToolStripDropDownItem parMenu = (ToolStripDropDownItem)this.msMain.Items["windowToolStripMenuItem"];

            parMenu.DropDownItems.Add(FormName, null, this.WindowsMenu_Click);
            for (var j = 0; j < parMenu.DropDownItems.Count; j++)
            {
                if (parMenu.DropDownItems[j].Text == FormName)
                {
                    parMenu.DropDownItems[j].Tag = FormName;
                    parMenu.DropDownItems[j].Name = fromType;

                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).CheckOnClick = true;
                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = true;
                    return;
                }
                else
                {
                    if (parMenu.DropDownItems[j].Tag != null)
                        ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = false;
                }
            }
        }

        /// <summary>
        /// 清除Menu中作用過後的詢息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowsMenu_Click(object sender, EventArgs e)
        {
            // Checks the clicked Window entry, unchecks the other entries that carry a Tag, and
            // brings each child whose title equals the entry text to the front; since titles are
            // unique through FormCnt, normally one child moves.
            string cText = ((ToolStripMenuItem)sender).Text.ToString();
            ToolStripDropDownItem parMenu = (ToolStripDropDownItem)this.msMain.Items["windowToolStripMenuItem"];
            for (var j = 0; j < parMenu.DropDownItems.Count; j++)
            {
                if (parMenu.DropDownItems[j].Text == cText)
                {
                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = true;
                }
                else if (parMenu.DropDownItems[j].Tag != null)
                    ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = false;
            }
            for(int i=0;i< MdiChildren.Length;i++)
            {
                if (MdiChildren[i].Text == cText)
                {
                    MdiChildren[i].BringToFront();
                }
            }
        }

        /// <summary>
        /// 軟體Logo的面罩資料
        /// </summary>
        /// <param name="AppCompany"></param>
        /// <returns></returns>
        public Icon Softwave_Mask_Select(string AppCompany)
        {
            // Maps the company code to a window icon and title. B, DP and TP get their logo icon
            // and a Mask_ title from RM; NA and any other code get no icon and the Mask_DP title.
            // The title is written to this form's Text as a side effect.
            Icon Result;
            string title = String.Empty;
            switch (AppCompany)
            {
                case "B":
                    Result = Icon.FromHandle(Resources.Company_Logo_B_1.GetHicon());
                    title = RM.GetString("Mask_B");
                    break;
                case "DP":
                    Result = Icon.FromHandle(Resources.Company_Logo_DP_1.GetHicon());
                    title = RM.GetString("Mask_DP");
                    break;
                case "TP":
                    Result = Icon.FromHandle(Resources.Company_Logo_TP.GetHicon());
                    title = RM.GetString("Mask_TP");
                    break;
                case "NA":
                    Result = null;
                    title = RM.GetString("Mask_DP");
                    break;
                default:
                    Result = null;
                    title = RM.GetString("Mask_DP");
                    break;
            }
            this.Text = title;
            return Result;
        }
        /// <summary>
        /// 記錄所有元件的 Width, Height, Left, Top, Font size
        /// </summary>
        /// <param name="cons"></param>
        private void SetTag(Control cons)
        {
            // Walks the control tree depth first and overwrites each control's Tag with
            // "Width:Height:Left:Top:FontSize", e.g. "120:24:10:8:9". Tool strip items are not
            // controls, so the tags of menu entries are untouched.
            foreach (Control con in cons.Controls)
            {
                //記錄控制項的 Width, Height, Left, Top, Font size
                con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size;
                if (con.Controls.Count > 0)
                    SetTag(con);
            }
        }
        /// <summary>
        /// 封包分割索引Function
        /// </summary>
        /// <param name="input"></param>
        /// <param name="byte_match"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private Int32 byteArrayIndexof(byte[] input, byte[] byte_match, Int32 offset)
        {
            // Returns the first index at or after offset where byte_match occurs, or -1. The last
            // start tried is input.Length - byte_match.Length, e.g. 9996 for a 4-byte pattern in
            // the 10000-byte working buffer, so a match never reads past the end; an offset beyond
            // that returns -1.
            int loopEnd = input.Length - byte_match.Length + 1;
            for (int i = offset; i < loopEnd; i++)
            {
                bool match = true;
                for (int j = 0; j < byte_match.Length; j++)
                {
                    if (input[i + j] != byte_match[j])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// SQL文字值的單引號跳脫
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null comes back as null.
            return value == null ? value : value.Replace("'", "''");
        }
        private static bool SetAccess(string user, string folder)
        {
            // Grants the user full control of the folder itself, then adds an inherit-only
            // full-control rule for files and subfolders. If either in-memory change reports no
            // modification, it returns false without writing; only when both succeed is the ACL
            // saved and true returned.
            FileSystemAccessRule accessRule = new FileSystemAccessRule(user,
            FileSystemRights.FullControl,
            InheritanceFlags.None,
            PropagationFlags.NoPropagateInherit,
            AccessControlType.Allow);
            DirectoryInfo dInfo = new DirectoryInfo(folder);
            DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.Access);
            bool isModified;
            dSecurity.ModifyAccessRule(AccessControlModification.Set, accessRule, out isModified);

            if (!isModified)
                return false;
            else
            {
                accessRule = new FileSystemAccessRule(user,
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.InheritOnly,
                AccessControlType.Allow);
                dSecurity.ModifyAccessRule(AccessControlModification.Add, accessRule, out isModified);
                if (!isModified)
                    return false;
            }
            dInfo.SetAccessControl(dSecurity);
            return true;
        }

        /// <summary>
        /// 圖示切換作用
        /// </summary>
        private void MdiChildCheck()
        {
            // Keeps the Window menu check marks in step with the focused child: the entry whose
            // text equals the focused form's title is checked and the other tagged entries are
            // unchecked. Form.Focused is true only when the form itself holds focus, not one of
            // its controls.
            ToolStripDropDownItem parMenu = (ToolStripDropDownItem)this.msMain.Items["windowToolStripMenuItem"];
            if (MdiChildren.Length != 0)
            {
                foreach (Form Frm in MdiChildren)
                {
                    if (Frm.Focused)
                    {
                        for (int j = 0; j < parMenu.DropDownItems.Count; j++)
                        {
                            if (parMenu.DropDownItems[j].Text == Frm.Text && Frm.Tag != null)
                            {
                                ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = true;
                            }
                            else if (parMenu.DropDownItems[j].Tag != null)
                                ((ToolStripMenuItem)parMenu.DropDownItems[j]).Checked = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 檢查Reciver IP是否在線上
        /// </summary>
        private void DetectOffline()
        {
            // Finds receivers whose socket is no longer connected but which are still flagged
            // online. Each one is logged with its last receive time, its raw buffer is dropped,
            // its socket is closed and it is marked offline. When no socket is connected at all,
            // including when none are configured, the whole server is disconnected and the status
            // turns red.
            var rts = new List<int>();
            bool allOffline = false;
            lock (svr.ListenReceiverSockets)
            {
                // Starts true, so an empty receiver list also counts as all offline; any connected
                // socket clears it.
                allOffline = true;
                foreach (var client in svr.ListenReceiverSockets.ToArray())
                {
                    if (client.Value.ReceiveSocket.Connected == false)
                    {
                        if (client.Value.OnlineFlag == false)
                        {
                            continue;
                        }
                        else
                        {
                            rts.Add(client.Value.iClientID);
                        }
                    }
                    else
                    {
                        allOffline = false;
                    }
                }
            }
            if (rts.Count > 0)
            {
                foreach (var i in rts)
                {
                    // Called from the timer on the UI thread, so Invoke runs the append
                    // immediately.
                    this.Invoke((MethodInvoker)(() => {
                        txtList.AppendText(i.ToString() + ":" + svr.ListenReceiverSockets[i].ReceiveIP.ToString() + " - " + svr.ListenReceiverSockets[i].ReceiveName.ToString() + " Disconnected..." + svr.ListenReceiverSockets[i].dTimer.ToString() + Environment.NewLine);
                    }));
                    lock (dClientRawPacketList)
                    {
                        if (dClientRawPacketList.ContainsKey(i))
                        {
                            dClientRawPacketList[i].ClearList();
                            dClientRawPacketList.Remove(i);
                        }
                    }
                    lock (svr.ListenReceiverSockets)
                    {
                        if (svr.ListenReceiverSockets.ContainsKey(i))
                        {
                            svr.ListenReceiverSockets[i].ReceiveSocket.Close();
                            svr.ListenReceiverSockets[i].OnlineFlag = false;
                        }
                    }
                    Thread.Sleep(10);
                }
            }

            if (allOffline)
            {
                DoServerDisconnect();
                statusLbl01.Text = RM.GetString("ConnectedN");
                statusLblImg01.Text = RM.GetString("Disconnected");
                statusLblImg01.ForeColor = Color.Red;
                statusLblImg01.Image = Red;
                toolsBtnConnect.Image = Red;
                timerReceiverConnect.Enabled = false;
                Lose.Clear();
                DataNumber.Clear();
                Scan = 30;
            }
        }

        private void CutPacketShow(CyrotecPacket TP)
        {
            // Formats a packet for the log. A ReplyOK-style packet is shown as its two bytes in
            // hex, and a packet with 0x2C at offset 2 as characters with a line break before every
            // 66th. Anything else is spaced hex with a line break and 16-column padding before
            // every 42nd byte, so index 41 starts a new line. This runs on the processor thread,
            // so the append is marshalled to the UI with Invoke, which waits until the box is
            // updated.
            string ShowStr = String.Empty;
            if(TP.ThePacket[0]==0x4F)
            {
                for (int i = 0; i < 2; i++)
                    ShowStr = ShowStr + " " + TP.ThePacket[i].ToString("X2");
            }
            else if(TP.ThePacket[2]==0x2C)
            {
                for (int i = 0; i < TP.ThePacket.Length; i++)
                {
                    if ((i+1) % 66 == 0)
                        ShowStr = ShowStr + Environment.NewLine+Convert.ToChar(TP.ThePacket[i]).ToString();
                    else
                        ShowStr = ShowStr +Convert.ToChar(TP.ThePacket[i]).ToString();
                }
            }
            else
            {
                for (int i = 0; i < TP.ThePacket.Length; i++)
                {
                    if ((i + 1) % 42 == 0)
                        ShowStr = ShowStr + Environment.NewLine + TP.ThePacket[i].ToString("X2").PadLeft(16);
                    else
                        ShowStr = ShowStr + " " + TP.ThePacket[i].ToString("X2");
                }
            }    
            this.Invoke((MethodInvoker)(() => {
                this.txtList.AppendText(
                    DateTime.Now.ToString("HH:mm:ss")
                    + "( " + TP.iFromClient.ToString() + " ) <--- "
                    + ShowStr
                    + Environment.NewLine);
            }));

        }

        /// <summary>
        /// WIFI MAC Adrress 轉字串
        /// </summary>
        /// <param name="Start">開始取MAC的值</param>
        /// <param name="End">結束取MAC的值</param>
        /// <param name="tp">封包</param>
        /// <returns></returns>
        public string AssembleMAC(int Start, int End,CyrotecPacket tp)
        {
            // Builds a colon-separated hex string from packet bytes Start through End, counting
            // down when Start is greater. (6, 11) gives six two-digit groups, 17 characters, the
            // layout ReSend later slices at offsets 0, 3, ..., 15. Start equal to End yields one
            // group, and a null packet yields an empty string.
            string TheMAC = string.Empty;
            int i,j;
            if (tp != null)
            {
                if (Start < End)
                {
                    for (i = Start; i <= End; i++)
                    {
                        if(i!=End)
                            TheMAC += tp.ThePacket[i].ToString("X2") + ":";
                        else
                            TheMAC += tp.ThePacket[i].ToString("X2");
                    }
                }
                else
                {
                    for (j = Start; j >= End; j--)
                    {
                        if (j != End)
                            TheMAC += tp.ThePacket[j].ToString("X2") + ":";
                        else
                            TheMAC += tp.ThePacket[j].ToString("X2");
                    }
                }
            }
            return TheMAC;
        }
        /// <summary>
        /// 時間校正
        /// </summary>
        /// <returns></returns>
        public byte[] TimeCorrection()
        {
            // Builds the 12-byte clock command: four header bytes, then the first two and last two
            // digits of the four-digit year as two separate byte values, then month, day, hour,
            // minute and second, each a byte taken from its two-digit text, and finally a
            // checksum. Slot 11 is still zero when CalChecksum runs, so the sum covers bytes
            // 0..10.
            string changedate= string.Empty;
            byte[] returndata = new byte[12];

            changedate= System.DateTime.Now.ToString("yyyy");
            returndata[0] = 0x61;
            returndata[1] = 0x24;
            returndata[2] = 0xFF;
            returndata[3] = 0x07;
            returndata[4] = System.Convert.ToByte((changedate.Substring(0, 2)));
            returndata[5] = System.Convert.ToByte((changedate.Substring(2, 2)));
            returndata[6] = System.Convert.ToByte(System.DateTime.Now.ToString ("MM"));
            returndata[7] = System.Convert.ToByte(System.DateTime.Now.ToString("dd"));
            returndata[8] = System.Convert.ToByte(System.DateTime.Now.ToString("HH"));
            returndata[9] = System.Convert.ToByte(System.DateTime.Now.ToString("mm"));
            returndata[10] = System.Convert.ToByte(System.DateTime.Now.ToString("ss"));
            returndata[11] = CalChecksum(returndata); //計算檢查和
            return returndata;
        }
        /// <summary>
        /// 檢查和計算
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public byte CalChecksum(byte[] source)
        {
            // Checksum used by every command sent here: the sum of all bytes modulo 256, inverted.
            // For 0x61, 0x05, 3, 0x01, 0x01 the sum is 107, and 107 ^ 0xFF is 148. Every element
            // is summed, so the slot that will hold the result must still be zero.
            int temp = 0;
            foreach (byte t in source)
            {
                temp += t;
            }
            temp %= 256;
            return System.Convert.ToByte(temp ^ 0xFF);
        }
       /// <summary>
       /// 檢查資料格式轉換
       /// </summary>
       /// <param name="data"></param>
       /// <returns></returns>

        public byte[] ConvertData(byte[] data)
        {
            // Turns a big-endian 16-bit value into four ASCII hex digits: bytes 0x01 and 0x2C give
            // 300, the text "012C" and those four character codes. CommandReply stores the result
            // in Mem.
            byte[] returndata = new byte[4];
            int templistint = 0;

            templistint = System.Convert.ToInt16(data[0]) * 256 + System.Convert.ToInt16(data[1]);

            returndata = System.Text.Encoding.ASCII.GetBytes(templistint.ToString("X4"));

            return returndata;
        
        }
        /// <summary>
        ///  檢查讀取Data指令型態
        /// </summary>
        /// <param name="TP"></param>
        /// <param name="Ver"></param>
        /// <param name="client"></param>
        private void PacketCommandCheck(CyrotecPacket TP, int Ver, int client)
        {
            // Dispatches by format. Version 3 reads the command at offset 2 and routes status
            // replies, parameter reads, work records, pairing, link state, online status and MAC
            // reports to their handlers; 0x2C, 0x22 and unknown commands are ignored. Version 1
            // reads the command at offset 3, and only 0xCC is handled, by both STToolReply and
            // STRecord_Job.
            int Command;
            if (Ver == 3) //DWL_A1機種
            {
                Command = TP.ThePacket[2];
                switch (Command)
                {
                    case 0xEE: 
                        this.ReplyErrorCheck(TP);  //Reply Tools Status
                        break;
                    case 0xC3:
                        this.CommandReply(TP);  //Reply Tools Read
                        break;
                    case 0xC1:
                        this.WorkRecordAdd(client, TP); //Reply Tools Record
                        break;
                    case 0x2C: //空塔頭值|機種伺服器端使用|車車不用
                        break;
                    case 0x22: //空塔頭值|機種伺服器端使用|車車不用
                        break;
                    case 0x1E: //工具機配對功能
                        ToolPairCheck(TP);
                        break;
                    case 0x13: //工具機取得時間
                        this.OnLineReply(TP);
                        break;
                    case 0x12: //工具機狀態或初次連上Server立即回報狀態
                        this.ToolsOnlineCheck(TP);
                        break;
                    case 0x10: //工具機問答MAC值
                        MacAdressReply(TP);
                        break;
                    default:

                        break;
                }
            }
            else if (Ver == 1) //SAM11EQ機種
            {
                Command = TP.ThePacket[3];
                switch (Command){
                    case 0xC0:
                        break;
                    case 0xCC:
                        this.STToolReply(TP); // Reply Tools Status
                        this.STRecord_Job(TP); // Reply Tools Record
                        break;
                    default:
                        break;
                }
            }
            else
                Command = 0;
        }
        /// <summary>
        /// 系統狀態監控
        /// </summary>
        /// <param name="TP"></param>
        private void STToolReply(CyrotecPacket TP)
        {
            // Version 1 status. The tool MAC comes from bytes 10..15 and a record number from
            // bytes 5 and 6, so 1 and 2 give 258. The pair number is looked up among linked type-1
            // tools with that MAC and stays 0 if none match. A list tagged "01", holding the
            // client, the pair and byte 4, is enqueued on WorkStatus through the UI thread, and
            // only when the number is non-zero.
            string ToolMac = string.Empty;
            int PairNumber = 0;
            int Number = 0;
            ToolMac = AssembleMAC(10, 15, TP);
            Number = TP.ThePacket[5] * 256 + TP.ThePacket[6];
            if (_Tools.ToolsCount > 0)
            {
                foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                {
                    if (tool.Value.MacAddress == ToolMac && tool.Value.ToolType == 1 && tool.Value.Link == 1)
                    {
                        PairNumber = tool.Value.PairNumber;
                        break;
                    }
                }
            }
            this.Invoke((MethodInvoker)(() => {
                if(Number!=0)
                {
                    List<string> BufferList = new List<string>() {
                        "01",
                        TP.iFromClient.ToString("000"),
                        PairNumber.ToString(),
                        TP.ThePacket[4].ToString()
                    };
                    lock (WorkStatus)
                    {
                        WorkStatus.Enqueue(BufferList);
                    }
                }
            }));
        }

        /// <summary>
        /// 來自電批系統的回覆
        /// </summary>
        /// <param name="TP"></param>
        private void ReplyErrorCheck(CyrotecPacket TP)
        {
            string ReplyStatus = string.Empty;
            switch (TP.ThePacket[5])
            {
                case 0x00:
                    ReplyStatus = "OK";
                    break;
                case 0xFF:
                    ReplyStatus = "Error";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles parameter-read replies by their length. A 37-byte reply holds a block with
        /// marker byte 0x52, a block selector 0x81..0x88, 13 big-endian words and a checksum. Valid
        /// words go into Mem, and once Mem has at least 103 entries they are saved for the matching
        /// type-1 tool. A 17-byte reply with 0x4C at offset 5 carries eight hex-digit loop states.
        /// Exceptions are only printed.
        /// </summary>
        private void CommandReply(CyrotecPacket TP)
        {
            byte[] dataByte = new byte[2];
            byte[] rtByte = new byte[4];
            int Length = 9;
            int iChecksum = 0;
            string ToolMac = string.Empty;
            try
            {
                //手持與定扭
                if (TP.ThePacket.Length == 37)
                {
                    for (int i = 0; i < TP.ThePacket.Length; i++)
                    {
                        if (TP.ThePacket[i] == 0x52)
                        {
                            if (TP.ThePacket[i + 1] > 0x80 && TP.ThePacket[i + 1] < 0x89)
                            {
                                if (TP.ThePacket[i] == 0x52)
                                {
                                    Length = 31;
                                    iChecksum = 0;
                                    // The checksum covers the 29 bytes after the marker, i + 1
                                    // through i + 29, summed modulo 256 and subtracted from 255;
                                    // it must equal byte i + 30.
                                    for (int j = i + 1; j < i + Length - 1; j++)
                                    {
                                        iChecksum = iChecksum + TP.ThePacket[j];
                                    }
                                    if (iChecksum >= 256)
                                    {
                                        iChecksum = iChecksum % 256;
                                    }
                                    iChecksum = Convert.ToByte(255 - iChecksum);
                                    if (TP.ThePacket[i + 30] == iChecksum)
                                    {
                                        // Selector 0x81 is block 0 and 0x88 is block 7; 0x83 - 128
                                        // - 1 = 2. Word j, read from bytes i + 2j + 2 and i + 2j +
                                        // 3, is stored at key block + 8j, so block 2 fills keys 2,
                                        // 10, ..., 98, and existing keys are overwritten in place.
                                        int iRecord = TP.ThePacket[i + 1] - 128 - 1;
                                        int index = iRecord;
                                        for (int j = 0; j < 13; j++)
                                        {
                                            index = iRecord + 8 * j;
                                            dataByte[0] = TP.ThePacket[i + 2 * (j + 1)];
                                            dataByte[1] = TP.ThePacket[i + (2 * (j + 1) + 1)];
                                            rtByte = ConvertData(dataByte);
                                            if (Mem.ContainsKey(index) == false)
                                            {
                                                Mem.Add(index, new ToolDataRecord(rtByte));
                                            }
                                            else
                                            {
                                                foreach (var record in Mem.ToArray())
                                                {
                                                    if (record.Key == index)
                                                    {
                                                        Mem[index].ToolHexData[0] = rtByte[0];
                                                        Mem[index].ToolHexData[1] = rtByte[1];
                                                        Mem[index].ToolHexData[2] = rtByte[2];
                                                        Mem[index].ToolHexData[3] = rtByte[3];
                                                        Mem[index].ConverHexString();
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    ProcessLoadingFlag = true;
                    // Saving waits until at least 103 of the 104 possible keys 0..103 are present;
                    // the tool is matched by the pair number at offset 3.
                    if (_Tools.ToolsCount > 0 && Mem.Count >= 103)
                    {
                        foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                        {
                            if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.Client == TP.iFromClient && tool.Value.ToolType == 1)
                            {
                                ToolMac = tool.Value.MacAddress;
                                Tool_Process_Setting(svr.ListenReceiverSockets[TP.iFromClient].ReceiveIP, tool.Value.PairNumber, ToolMac);
                                break;
                            }
                        }
                    }
                }
                else if (TP.ThePacket.Length == 17)
                {
                    if (TP.ThePacket[5] == 0x4C)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            // Each of bytes 6..13 is an ASCII hex digit, so 'A' becomes 10.
                            LoopSatus[i] = Convert.ToUInt16(((char)TP.ThePacket[6 + i]).ToString(), 16);
                        }
                        // This sleep holds the processor thread for half a second before WaitFlag
                        // is cleared.
                        Thread.Sleep(500);
                        this.WaitFlag = false;
                    }
                }
                else if (TP.ThePacket.Length == 8)
                {
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CommandReply Exception：" + e.Message);
            }
        }


        /// <summary>
        /// 工具機錄值紀錄區
        /// </summary>
        /// <param name="client"></param>
        /// <param name="TP"></param>
        private void WorkRecordAdd(int client, CyrotecPacket TP)
        {
            // Turns a version 3 work record into a "03" status list and, unless its number was
            // already received, into a stored record. Fields are ASCII hex text: bytes
            // '0','1','2','C' at 15..18 give a real value of 300. Bytes 14 and 30 select Light and
            // Mode, and the barcode occupies byte 36 onward. The number in bytes 5 and 6 also
            // updates the tool's NumberCount, which LoseDataScan uses as the upper bound of its
            // gap search.
            string Light = string.Empty;
            string Mode = string.Empty;
            string Barcode = string.Empty;
            string Tool_MACAddress = string.Empty;
            bool BreakFlag = false;
            // The barcode length is the packet length byte less 32, so 40 gives 8 barcode bytes
            // starting at offset 36.
            int BarcodeLength = TP.ThePacket[4] - 32;
            int Number = 0;
            int RealValue;
            int TargetValue;
            int CurrentStep;
            int TotalStep;
            int Other;
            Number = TP.ThePacket[5] * 256 + TP.ThePacket[6];
            // Number 1 means the tool's count restarted, so the gap tables and this pair's
            // received list are emptied.
            if (Number == 1)
            {
                this.Lose.Clear();
                this.DataNumber.Clear();
                if (WorkNumber.ContainsKey(TP.ThePacket[3]))
                    WorkNumber[TP.ThePacket[3]].LostRecord.Clear();
            }
            if (_Tools.ToolsCount > 0)
            {
                foreach (var tool in _Tools.ToolsList[client].ToArray())
                {
                    if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.ToolType == 1)
                    {
                        // NumberCount keeps the highest number seen and drops back to 1 when the
                        // count restarts.
                        if (Number != 1 && tool.Value.NumberCount < Number)
                            tool.Value.NumberCount = Number;
                        else if(Number == 1)
                            tool.Value.NumberCount = 1;
                        Tool_MACAddress = tool.Value.MacAddress;
                        break;
                    }
                }
            }
            RealValue = Convert.ToInt32(((char)TP.ThePacket[15]).ToString() + ((char)TP.ThePacket[16]).ToString() + ((char)TP.ThePacket[17]).ToString() + ((char)TP.ThePacket[18]).ToString(), 16);
            TargetValue = Convert.ToInt32(((char)TP.ThePacket[19]).ToString() + ((char)TP.ThePacket[20]).ToString() + ((char)TP.ThePacket[21]).ToString() + ((char)TP.ThePacket[22]).ToString(), 16);
            CurrentStep = Convert.ToInt32(((char)TP.ThePacket[23]).ToString() + ((char)TP.ThePacket[24]).ToString(), 16);
            TotalStep = Convert.ToInt32(((char)TP.ThePacket[25]).ToString() + ((char)TP.ThePacket[26]).ToString(), 16);
            Other = Convert.ToInt32(((char)TP.ThePacket[31]).ToString() + ((char)TP.ThePacket[32]).ToString() + ((char)TP.ThePacket[33]).ToString() + ((char)TP.ThePacket[34]).ToString(), 16);
            // Light and Mode stay empty strings when the byte matches neither value.
            if (TP.ThePacket[14] == 0x4F)
                Light = "1";
            else if (TP.ThePacket[14] == 0x4E)
                Light = "2";

            if (TP.ThePacket[30] == 0x30)
                Mode = "T";
            else if (TP.ThePacket[30] == 0x31)
                Mode = "A";

            //採用 regular expression 過濾特定字串
            if (TP.ThePacket[36] > 0x00)
            {
                int t = 0;
                while (t < BarcodeLength)
                {
                    if (TP.ThePacket[36 + t] == 0xFF)
                    {
                    }
                    else
                        Barcode = Barcode + ((char)TP.ThePacket[36 + t]).ToString();
                    t++;
                }
                Barcode = System.Text.RegularExpressions.Regex.Replace(Barcode, "[^a-zA-Z0-9]", "");
            }
            else
            {
                Barcode = "0";
            }
            List<string> BufferList = new List<string>() {
                    "03",
                    TP.iFromClient.ToString("000"),
                    TP.ThePacket[3].ToString(),
                    Mode,
                    Light,
                    RealValue.ToString(),
                    TargetValue.ToString(),
                    Other.ToString(),
                    Barcode,
                    CurrentStep.ToString(),
                    TotalStep.ToString()
                };

            lock (WorkStatus)
            {
                WorkStatus.Enqueue(BufferList);
            }
            #region 上層斷線, Reciver會判斷為沒資料, 故需要判斷是否重複
            // The record reaches dClientRecordList only for a tool that has a WorkNumber entry,
            // which MacAdressReply creates; a number already in that entry's list is not stored
            // again.
            foreach (var lose in WorkNumber.ToArray())
            {
                if (lose.Value.Mac == Tool_MACAddress)
                {
                    if (lose.Value.LostRecord.Count > 0)
                    {
                        foreach (int num in lose.Value.LostRecord.ToArray())
                        {
                            if (Number == num)
                            {
                                BreakFlag = true;
                                break;
                            }
                        }
                        if (!BreakFlag)
                        {
                            WorkNumber[TP.ThePacket[3]].LostRecord.Add(Number);
                            this.dClientRecordList[client].AddRecord(TP);
                            this.RecordInsertFlag = true;
                        }
                    }
                    else
                    {
                        WorkNumber[TP.ThePacket[3]].LostRecord.Add(Number);
                        this.dClientRecordList[client].AddRecord(TP);
                        this.RecordInsertFlag = true;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Pairing report. Byte 6 zero removes the tool at the pair in offset 3 with the type in
        /// offset 5; otherwise a tool of that type is added when absent. In a client's tool table
        /// the key is the pair number for type 1, pair * 10 + 1 for type 2 and pair * 10 + 2 for
        /// type 3, so pair 4 gives 4, 41 and 42. A new tool starts with State true, and when byte 6
        /// is 1 it is asked for its status using the checksum form 151, 150 or 149 minus the pair.
        /// </summary>
        private void ToolPairCheck(CyrotecPacket TP)
        {
            int key = 0;
            if (TP.ThePacket[6] == 0) //刪除配對
            {
                if (_Tools.ToolsCount > 0)
                {
                    foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                    {
                        if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.Client == TP.iFromClient && tool.Value.ToolType == TP.ThePacket[5])
                        {
                            if (TP.ThePacket[5] == 0x01)
                                key = TP.ThePacket[3];
                            else if (TP.ThePacket[5] == 0x02)
                                key = TP.ThePacket[3] * 10 + 1;
                            else if (TP.ThePacket[5] == 0x03)
                                key = TP.ThePacket[3] * 10 + 2;
                            if (_Tools.ToolsList[TP.iFromClient].ContainsKey(key))
                            {
                                _Tools.ToolsList[TP.iFromClient].Remove(key);
                                _Tools.DelOne();
                                break;
                            }
                        }
                    }
                }
            }
            else  //增加配對
            {
                if (TP.ThePacket[5] == 0x01)
                {
                    if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3]))
                    {
                        var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 1);
                        newTool.State = true;
                        _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber, newTool);
                        _Tools.AddOne();
                        if (TP.ThePacket[6] == 0x01)
                        {
                            byte cmd = 151;
                            cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                            svr.SendMessage(new byte[] { 0x61, 0x5, TP.ThePacket[3], 0x01, 0x01, cmd },
                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                            Thread.Sleep(30);
                        }
                    }
                }
                if (TP.ThePacket[5] == 0x02)
                {
                    if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3] * 10 + 1))
                    {
                        var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 2);
                        newTool.State = true;
                        _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber * 10 + 1, newTool);
                        _Tools.AddOne();
                        if (TP.ThePacket[6] == 0x01)
                        {
                            byte cmd = 150;
                            cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                            svr.SendMessage(new byte[] { 0x61, 0x5, TP.ThePacket[3], 0x01, 0x02, cmd },
                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                            Thread.Sleep(30);
                        }
                    }
                }
                if (TP.ThePacket[5] == 0x03)
                {
                    if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3] * 10 + 2))
                    {
                        var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 3);
                        newTool.State = true;
                        _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber * 10 + 2, newTool);
                        _Tools.AddOne();
                        if (TP.ThePacket[6] == 0x01)
                        {
                            byte cmd = 149;
                            cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                            svr.SendMessage(new byte[] { 0x61, 0x5, TP.ThePacket[3], 0x01, 0x03, cmd },
                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                            Thread.Sleep(30);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Link report for one tool, matched by pair, client and type; byte 6 becomes Link. Link 1
        /// sends the status request for that tool's type, and any other value marks the tool State
        /// false.
        /// </summary>
        private void OnLineReply(CyrotecPacket TP)
        {
            if (_Tools.ToolsCount > 0)
            {
                foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                {
                    if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.Client == TP.iFromClient && tool.Value.ToolType == TP.ThePacket[5])
                    {
                        tool.Value.Link = TP.ThePacket[6];//0X11=1 Connect
                        if (tool.Value.Link == 1)
                        {
                            if (tool.Value.ToolType == 1)
                            {
                                byte cmd = 151;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x01, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(30);
                            }
                            else if (tool.Value.ToolType == 2)
                            {
                                byte cmd = 150;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x02, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(30);
                            }
                            else if (tool.Value.ToolType == 3)
                            {
                                byte cmd = 149;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x03, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(30);
                            }
                        }
                        else if (tool.Value.Link == 2)//0X12=2 Busy
                        {
                            tool.Value.State = false;
                        }
                        else //0X0F=0 Not Connect
                        {
                            tool.Value.State = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Online report: bytes 5, 6 and 7 describe types 1, 2 and 3 at the pair in byte 3, a value
        /// of 0x10 or more meaning present and the low nibble giving Link. The first registered
        /// tool with that pair and client gets its Link updated, so found is 0 or 1. When found
        /// equals the number of present types the method returns; otherwise each present type
        /// missing from the table is added. With 0x11, 0x00, 0x10 and only type 1 registered, count
        /// is 2 and found is 1, so type 3 is added.
        /// </summary>
        private void ToolsOnlineCheck(CyrotecPacket TP)
        {
            int found = 0;
            int count = 0;
            if (_Tools.ToolsCount > 0)
            {
                found = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (TP.ThePacket[5 + i] >= 0x10)
                        count++;
                }
                foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                {
                    if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.Client == TP.iFromClient)
                    {
                        if (tool.Value.ToolType == 1)
                        {
                            found++;
                            // The low nibble is the link state; 0x11 % 16 = 1, which triggers the
                            // status request.
                            tool.Value.Link = TP.ThePacket[5] % 16;
                            if (tool.Value.Link == 1)
                            {
                                byte cmd = 151;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x01, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(100);
                            }
                        }
                        else if (tool.Value.ToolType == 2)
                        {
                            found++;
                            tool.Value.Link = TP.ThePacket[6] % 16;
                            if (tool.Value.Link == 1)
                            {
                                byte cmd = 150;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x02, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(30);
                            }
                        }
                        else if (tool.Value.ToolType == 3)
                        {
                            found++;
                            tool.Value.Link = TP.ThePacket[7] % 16;
                            if (tool.Value.Link == 1)
                            {
                                byte cmd = 149;
                                cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                                svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x03, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                                Thread.Sleep(30);
                            }
                        }
                        break;
                    }
                }
                if (found == count) return;
            }
            if (TP.ThePacket[5] >= 0x10)
            {
                if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3]))
                {
                    var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 1);
                    newTool.State = true;
                    _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber, newTool);
                    _Tools.AddOne();
                    if (TP.ThePacket[5] % 16 == 1)
                    {
                        byte cmd = 151;
                        cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                        svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x01, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                        Thread.Sleep(30);
                    }
                }
            }
            if (TP.ThePacket[6] >= 0x10)
            {
                if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3] * 10 + 1))
                {
                    var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 2);
                    newTool.State = true;
                    _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber * 10 + 1, newTool);
                    _Tools.AddOne();
                    if (TP.ThePacket[6] % 16 == 1)
                    {
                        byte cmd = 150;
                        cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                        svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x02, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                        Thread.Sleep(30);
                    }
                }
            }
            if (TP.ThePacket[7] >= 0x10)
            {
                if (!_Tools.ToolsList[TP.iFromClient].ContainsKey(TP.ThePacket[3] * 10 + 2))
                {
                    var newTool = new CyrotecTool.WifiTool(TP.iFromClient, TP.ThePacket[3], 3);
                    newTool.State = true;
                    _Tools.ToolsList[TP.iFromClient].Add(newTool.PairNumber * 10 + 2, newTool);
                    _Tools.AddOne();
                    if (TP.ThePacket[7] % 16 == 1)
                    {
                        byte cmd = 149;
                        cmd = Convert.ToByte(cmd - TP.ThePacket[3]);
                        svr.SendMessage(new byte[] { 0x61, 0x05, TP.ThePacket[3], 0x01, 0x03, cmd },
                                            svr.ListenReceiverSockets[TP.iFromClient].ReceiveSocket);
                        Thread.Sleep(30);
                    }
                }
            }
        }

        /// <summary>
        /// MAC report for a tool matched by pair and client whose type equals byte 5; the MAC comes
        /// from bytes 6..11. Type 1 reads the memory size from 13..14 and the version from 15..16,
        /// so '1' and '2' give "1.2". It also marks the tool linked, makes sure its record list and
        /// WorkNumber entry exist and saves the tag row. Types 2 and 3 read those fields one byte
        /// earlier.
        /// </summary>
        private void MacAdressReply(CyrotecPacket TP)
        {
            if (_Tools.ToolsCount > 0)
            {
                foreach (var tool in _Tools.ToolsList[TP.iFromClient].ToArray())
                {
                    if (tool.Value.PairNumber == TP.ThePacket[3] && tool.Value.Client == TP.iFromClient)
                    {
                        if (tool.Value.ToolType == 1 && TP.ThePacket[5] == 1)
                        {
                            tool.Value.MacAddress = AssembleMAC(6, 11, TP);
                            tool.Value.MemorySize = TP.ThePacket[13] * 256 + TP.ThePacket[14];
                            tool.Value.Version = System.Convert.ToChar(TP.ThePacket[15]).ToString() + "." + System.Convert.ToChar(TP.ThePacket[16]).ToString();
                            tool.Value.Link = 1;
                            ToolReflash = true;
                            if (!this.dClientRecordList[TP.iFromClient].dList.ContainsKey(TP.ThePacket[3]))
                                this.dClientRecordList[TP.iFromClient].dList.Add(TP.ThePacket[3], new List<ToolRecord>());
                            if (!WorkNumber.ContainsKey(TP.ThePacket[3]))
                                WorkNumber.Add(TP.ThePacket[3], new LoseDataRecord(tool.Value.MacAddress)); //增加ToolID ReSend確認工具是否在線
                            Tool_Tag_Setting(this.SVR.ListenReceiverSockets[TP.iFromClient].ReceiveIP, tool.Value.PairNumber, tool.Value.ToolType, tool.Value.MacAddress);
                        }
                        else if (tool.Value.ToolType == 2 && TP.ThePacket[5] == 2)
                        {
                            tool.Value.MacAddress = AssembleMAC(6, 11, TP);
                            tool.Value.MemorySize = TP.ThePacket[12] * 256 + TP.ThePacket[13];
                            tool.Value.Version = System.Convert.ToChar(TP.ThePacket[14]).ToString() + "." + System.Convert.ToChar(TP.ThePacket[15]).ToString();
                        }
                        else if (tool.Value.ToolType == 3 && TP.ThePacket[5] == 3)
                        {
                            tool.Value.MacAddress = AssembleMAC(6, 11, TP);
                            tool.Value.MemorySize = TP.ThePacket[12] * 256 + TP.ThePacket[13];
                            tool.Value.Version = System.Convert.ToChar(TP.ThePacket[14]).ToString() + "." + System.Convert.ToChar(TP.ThePacket[15]).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the receiver to resend one run of missing records for the MAC in data. The tool's
        /// client, pair and version are found first, and nothing is sent when no linked type-1 tool
        /// has that MAC. The run starts at the first positive number in LostRecord and extends
        /// while the following numbers are consecutive, so [5, 6, 7, 10] gives 5..7. A 15-byte
        /// command carries pair, start, end and MAC; then the thread sleeps according to the run
        /// length and logs the request.
        /// </summary>
        private void ReSend(LoseDataRecord data)
        {
            int Client = 0;
            int Pair = 0;
            int Version = 0;
            int Start = 0;
            int End = 0;
            string MAC = string.Empty;
            string ShowStr = string.Empty;
            byte[] cmd;
            if (_Tools.ToolsCount > 0)
            {
                foreach (var ClientKey in _Tools.ToolsList.Keys.ToArray())
                {
                    foreach (var tool in _Tools.ToolsList[ClientKey].ToArray())
                    {
                        if (tool.Value.MacAddress == data.Mac && tool.Value.ToolType == 1 && tool.Value.Link == 1)
                        {
                            Client = tool.Value.Client;
                            Pair = tool.Value.PairNumber;
                            // Only the first character of the version text is kept, as its
                            // character code; it decides below whether the sent numbers are
                            // dropped from the list.
                            Version = Convert.ToByte(tool.Value.Version[0]);
                            break;
                        }
                    }
                    if (Client > 0)
                    {
                        break;
                    }
                }
            }
            if (Client == 0)
                return;
            foreach (int num in data.LostRecord.ToArray())
            {
                // The request is abandoned when the connection drops or a new connect is waiting.
                if (ServerConnected == false || this._Wait != null)
                    return;
                if (num > End)
                {
                    Start = num;
                    break;
                }
            }
            foreach (int num2 in data.LostRecord.ToArray())
            {
                if (ServerConnected == false || this._Wait != null)
                    return;
                if (num2 == Start)
                {
                    End = num2;
                }
                if (num2 == End + 1)
                {
                    End = num2;
                }
                else
                {
                    if (num2 >= End + 2)
                    {
                        break;
                    }
                }
            }
            ShowStr = string.Empty;
            // No positive number was found, so there is nothing to request.
            if (Start == 0 && End == 0)
                return;
            cmd = new byte[15];
            cmd[0] = 0x61;
            cmd[1] = 0x0E; //Length Byte
            cmd[2] = Convert.ToByte(Pair);//Pair Point
            cmd[3] = 0x0A;//Packet type
            // Start and end are sent big-endian, so 300 goes out as 0x01 then 0x2C.
            cmd[4] = Convert.ToByte(Start >> 8); //Start High Byte
            cmd[5] = Convert.ToByte(Start % 256);
            cmd[6] = Convert.ToByte(End >> 8); //End High Byte
            cmd[7] = Convert.ToByte(End % (256)); //End Low Byte
            // The MAC text groups sit at offsets 0, 3, 6, 9, 12 and 15, as AssembleMAC writes
            // them.
            cmd[8] = Convert.ToByte(data.Mac.Substring(0, 2), 16);
            cmd[9] = Convert.ToByte(data.Mac.Substring(3, 2), 16);
            cmd[10] = Convert.ToByte(data.Mac.Substring(6, 2), 16);
            cmd[11] = Convert.ToByte(data.Mac.Substring(9, 2), 16);
            cmd[12] = Convert.ToByte(data.Mac.Substring(12, 2), 16);
            cmd[13] = Convert.ToByte(data.Mac.Substring(15, 2), 16);

            cmd[14] = CalChecksum(cmd); //Xor 0xFF CheckSum

            for (int i = 0; i < 15; i++)
            {
                ShowStr = ShowStr + " " + cmd[i].ToString("X2");
            }
            svr.SendMessage(cmd,
                                                   svr.ListenReceiverSockets[Client].ReceiveSocket);

            // Longer runs get more time before the next request: 1000 or more numbers wait 10 s,
            // 100 or more wait 3 s, and fewer wait 1.5 s. This blocks only the SQLiteProcess
            // thread.
            if ((End - Start) >= 1000)
                Thread.Sleep(10000);
            else if ((End - Start) >= 100)
                Thread.Sleep(3000);
            else
                Thread.Sleep(1500);

            // svr is checked inside the UI callback because a disconnect may have cleared it
            // during the sleep.
            txtList.Invoke((MethodInvoker)(() =>
            {
                //中途關閉Reciver svr不存在會出錯
                if (svr != null)
                {
                    if (Start != End)
                        txtList.AppendText(DateTime.Now.ToString("HH:mm:ss") + " --->[ " + svr.ListenReceiverSockets[Client].ReceiveIP.ToString() + " ][r-" + Start.ToString() + " to " + End.ToString() + "]" + ShowStr + Environment.NewLine);
                    else
                        txtList.AppendText(DateTime.Now.ToString("HH:mm:ss") + " --->[ " + svr.ListenReceiverSockets[Client].ReceiveIP.ToString() + " ][r-" + Start.ToString() + "]" + ShowStr + Environment.NewLine);
                }
            }));

            // Numbers are removed from the list only when the version character code is below
            // 0x41; otherwise they stay in the list.
            for (int i = Start; i <= End; i++)
            {
                if (Version < 0x41)
                    data.LostRecord.Remove(i);
            }

        }

        /// <summary>
        /// Creates the database file and four tables with IF NOT EXISTS, so repeated runs keep
        /// existing data: receiver settings, today's records table named yyyyMMdd, tool tags and
        /// tool process settings. All value columns are TEXT, and the integer primary keys number
        /// the rows.
        /// </summary>
        private void DataBaseCreate()
        {
            DBSQLite sqldb = new DBSQLite();
            string sql = String.Empty;

            Data_name = DateTime.Now.ToString("yyyyMMdd");
            sqldb.CreateSQLiteDatabase(dbName);
            sql = @"CREATE TABLE IF NOT EXISTS 'Receiver_Setting' ( ";
            sql += "'Receiver_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT , 'Receiver_Name' TEXT, 'Wireless_Flag' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            sqldb.CreateSQLiteTable(dbName, sql);
            sql = @"CREATE TABLE IF NOT EXISTS '" + Data_name + @"' ( ";
            sql += "'Number' INTEGER PRIMARY KEY NOT NULL, 'Num_Count' TEXT, 'Tool_Time' TEXT, 'Tool_ID' TEXT, 'Tool_Value' TEXT, 'Target_Value' TEXT, 'Tool_State' TEXT, 'Counter' TEXT, 'Job_Group' TEXT, 'Current_Step' TEXT, 'Total_Step' TEXT, 'Mode' TEXT, 'Other' TEXT, 'Client' TEXT, 'Client_IP' TEXT, 'Pair_Point' TEXT, 'Repeat_Flag' Text, 'Lock' TEXT, 'Time' TEXT , 'Barcode' Text) ";
            sqldb.CreateSQLiteTable(dbName, sql);
            sql = @"CREATE TABLE IF NOT EXISTS 'ToolTag_Setting' ( ";
            sql += "'ToolTag_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT , 'Pair_Point' TEXT, 'Tool_Type' TEXT, 'Tool_MacAddress' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            sqldb.CreateSQLiteTable(dbName, sql);
            sql = @"CREATE TABLE IF NOT EXISTS 'ToolProcess_Setting' ( ";
            sql += "'ToolProcess_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT , 'Pair_Point' TEXT, 'Tool_MacAddress' TEXT, 'Process_Number' TEXT, 'Mode' TEXT, 'Target_Torque' TEXT, 'Target_Angle' TEXT, 'ShiftDown_Torqye' TEXT, ";
            sql += "'ShiftDown_Speed' TEXT, 'Free_Speed' TEXT, 'Torque_High_Limit' TEXT, 'Torque_Low_Limit' TEXT, 'Torque_Threshold' TEXT, 'Angle_High_Limit' TEXT, 'Angle_Low_Limit' TEXT, 'Direction' TEXT, 'Gang_Number' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            sqldb.CreateSQLiteTable(dbName, sql);
        }

        /// <summary>
        /// Resend worker. It blocks on SQLiteEvent with no timeout, then runs ReSend for each entry
        /// in Lose. LoseDataScan sets the event after each scan, and DoServerDisconnect sets it one
        /// last time; on that wake-up the stop flags are seen, the gap tables are cleared and the
        /// loop ends.
        /// </summary>
        private void SQLiteProcess()
        {
            try
            {
                while (this.ServerConnected)
                {
                    //等待event來檢查是否有斷落資料需要補送
                    SQLiteEvent.WaitOne();

                    if ((AppIsExiting == true) || (this.ServerConnected == false) || this.IsDisposed)
                    {
                        Lose.Clear();
                        DataNumber.Clear();
                        break;
                    }
                    if (Lose.Count > 0)
                    {
                        // Lose is read under its lock, as LoseDataScan refills it; ReSend runs outside it.
                        KeyValuePair<int, LoseDataRecord>[] IDs;
                        lock (Lose) IDs = Lose.ToArray();
                        foreach (var ID in IDs)
                        {
                            LoseDataRecord data = null;
                            lock (Lose) if (Lose.ContainsKey(ID.Key)) data = Lose[ID.Key];
                            if (data != null)
                                ReSend(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Console.WriteLine("[SQLiteProcessThread] Error :" + str);
                this.Event_Log_Save(ex, "AppMain", "[SQLiteProcessThread]");
            }
        }

        /// <summary>
        /// Loads receivers from Receiver_Setting into svr.ListenReceiverSockets. A row whose IP is
        /// already present only refreshes that receiver's name. Any other row takes the next
        /// ClientNumber and, if that id is free, a new entry with a fresh TCP socket, with NetType
        /// 0 when Wireless_Flag is "0" and 1 otherwise. Each new row is listed in the log; this
        /// runs on the UI thread, so Invoke runs at once.
        /// </summary>
        private void Read_Receiver_Record()
        {
            DBSQLite sqldb = new DBSQLite();
            DataTable datatable = new DataTable();
            string sql = string.Empty;
            string sql2 = string.Empty;
            sql = "select * from Receiver_Setting ";
            datatable = sqldb.GetDataTable(dbName, sql);
            ClientNumber = 0;
            if (datatable.Rows.Count > 0)
            {
                bool check;
                foreach (DataRow dr in datatable.Rows)
                {
                    check = false;
                    foreach (var client in svr.ListenReceiverSockets.ToArray())
                    {
                        if (client.Value.ReceiveIP == dr["Receiver_IP"].ToString())
                        {
                            check = true;
                            svr.ListenReceiverSockets[client.Key].ReceiveName = dr["Receiver_Name"].ToString();
                            break;
                        }
                    }
                    if (!check)
                    {
                        ++ClientNumber;
                        if (!svr.ListenReceiverSockets.ContainsKey(ClientNumber))
                        {
                            var client = new Receiver.ReceiveConnect(ClientNumber, new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp));
                            client.ReceiveIP = dr["Receiver_IP"].ToString();
                            client.ReceiveName = dr["Receiver_Name"].ToString();
                            if (dr["Wireless_Flag"].ToString() == "0")
                                client.NetType = 0;
                            else
                                client.NetType = 1;
                            svr.ListenReceiverSockets.Add(ClientNumber, client);
                        }

                        this.Invoke((MethodInvoker)(() => {
                            txtList.AppendText(svr.ListenReceiverSockets[ClientNumber].iClientID.ToString() + " - " + svr.ListenReceiverSockets[ClientNumber].ReceiveName.ToString() + Environment.NewLine);
                        }));
                    }
                }
            }
        }
        /// <summary>
        /// Writes an exception to the day's Event_Log_yyyyMMdd table, creating the table first. The
        /// inner exception's message is preferred, surrounding single quotes are trimmed, and text
        /// values are escaped with SqlText. The time text carries the AM/PM designator next to a
        /// 24-hour clock. Data_name is reassigned here as well.
        /// </summary>
        public void Event_Log_Save(Exception e, string From, string Fun)
        {
            DBSQLite sqldb = new DBSQLite();

            Data_name = DateTime.Now.ToString("yyyyMMdd");
            string sql = @"CREATE TABLE IF NOT EXISTS 'Event_Log_" + Data_name + @"' ( ";
            sql += "'Log_Number' INTEGER PRIMARY KEY NOT NULL, 'Form' TEXT , 'Function' TEXT , 'Event_Type' TEXT, 'Action_Type' TEXT, 'Error_Message' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            checkLock.EnterReadLock();
            try
            {
                sqldb.CreateSQLiteTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
            string Content = e.InnerException != null ? e.InnerException.Message : e.Message;
            sql = " Insert into 'Event_Log_" + Data_name + "' (Form, Function, Event_Type, Error_Message, Time, User_ID ) values (";
            sql = sql + "'" + SqlText(From) + "' ,'" + SqlText(Fun) + "' ,'" + e.GetType().ToString() + "' ,'" + SqlText(Content.Trim('\'')) + "', '" + DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', '" + SqlText(UserID) + "') ;";
            checkLock.EnterReadLock();
            try
            {
                sqldb.SQLiteInsertUpdateDelete(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Creates or refreshes the tag row for a receiver IP and pair. The lookup and the update
        /// match Tool_Type '1', while the insert stores Type; MacAdressReply calls this only for
        /// type-1 tools. IP and MAC are escaped before they go into the SQL.
        /// </summary>
        public void Tool_Tag_Setting(string IP, int Pair, int Type, string Mac)
        {
            DBSQLite sqldb = new DBSQLite();
            DataTable dt = new DataTable();
            IP = SqlText(IP);
            Mac = SqlText(Mac);
            string sql = "CREATE TABLE IF NOT EXISTS 'ToolTag_Setting' ( ";
            sql += "'ToolTag_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT, 'Pair_Point' TEXT, 'Tool_Type' TEXT, 'Tool_MacAddress' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            checkLock.EnterReadLock();
            try
            {
                sqldb.CreateSQLiteTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
            sql = "Select * from 'ToolTag_Setting' where Receiver_IP = '" + IP + "' and Pair_Point = '" + Pair.ToString() + "' and Tool_Type = '1' ";
            checkLock.EnterReadLock();
            try
            {
                dt = sqldb.GetDataTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
            if (dt.Rows.Count == 0)
            {
                sql = " Insert into 'ToolTag_Setting' (Receiver_IP, Pair_Point, Tool_Type, Tool_MacAddress, Time, User_ID) values (";
                sql = sql + "'" + IP + "' ,'" + Pair.ToString() + "' ,'" + Type.ToString() + "' ,'" + Mac + "' ,'" +
                    DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "' ,'" + SqlText(UserID) + "') ;";
                checkLock.EnterReadLock();
                try
                {
                    sqldb.SQLiteInsertUpdateDelete(dbName, sql);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
            }
            else
            {
                sql = "UPDATE 'ToolTag_Setting' SET Tool_MacAddress = '" + Mac + "' ,Time = '" + DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "' ,User_ID = '" + SqlText(UserID) + "' where ";
                sql = sql + " Receiver_IP = '" + IP + "' and Pair_Point = '" + Pair.ToString() + "' and Tool_Type = '1' ";
                checkLock.EnterReadLock();
                try
                {
                    sqldb.SQLiteInsertUpdateDelete(dbName, sql);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Saves the eight process settings of one tool from Mem. Process i + 1 takes Mem[i + 8k]
        /// for k = 0..12 as its 13 columns, matching the block + 8 * word keys CommandReply writes;
        /// process 3 reads keys 2, 10, ..., 98. Every key 0..103 must be present in Mem. All
        /// statements go in one SQLiteMultipleInsertUpdate batch.
        /// </summary>
        public void Tool_Process_Setting(string IP, int Pair, string Mac)
        {
            DBSQLite sqldb = new DBSQLite();
            DataTable dt = new DataTable();
            string sql = string.Empty;
            string sql2 = string.Empty;
            List<string> SQLList = new List<string>();
            IP = SqlText(IP);
            Mac = SqlText(Mac);
            sql = @"CREATE TABLE IF NOT EXISTS 'ToolProcess_Setting' ( ";
            sql += "'ToolProcess_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT , 'Pair_Point' TEXT, 'Tool_MacAddress' TEXT, 'Process_Number' TEXT, 'Mode' TEXT, 'Target_Torque' TEXT, 'Target_Angle' TEXT, 'ShiftDown_Torqye' TEXT, ";
            sql += "'ShiftDown_Speed' TEXT, 'Free_Speed' TEXT, 'Torque_High_Limit' TEXT, 'Torque_Low_Limit' TEXT, 'Torque_Threshold' TEXT, 'Angle_High_Limit' TEXT, 'Angle_Low_Limit' TEXT, 'Direction' TEXT, 'Gang_Number' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            checkLock.EnterReadLock();
            try
            {
                sqldb.CreateSQLiteTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
            sql = "Select * from 'ToolProcess_Setting' where Receiver_IP = '" + IP + "' and Pair_Point = '"
                + Pair.ToString() + "' and Tool_MacAddress = '" + Mac + "'";
            checkLock.EnterReadLock();
            try
            {
                dt = sqldb.GetDataTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }
            // dt is read once before the loop, so the choice between insert and update is the same
            // for all eight processes.
            for (int i = 0; i < 8; i++)
            {
                if (dt.Rows.Count == 0)
                {
                    sql = " Insert into 'ToolProcess_Setting' (Receiver_IP, Pair_Point, Tool_MacAddress, Process_Number, Mode,  Target_Torque, Target_Angle, ShiftDown_Torqye, ShiftDown_Speed, Free_Speed, Torque_High_Limit, Torque_Low_Limit, Torque_Threshold, Angle_High_Limit, Angle_Low_Limit, Direction, Gang_Number, Time, User_ID ) values (";
                    sql = sql + "'" + IP + "' ,'" + Pair.ToString() + "' ,'" + Mac + "' ,'" + (i + 1).ToString() + "', '" + Mem[i].ToolHexString + "','" +
                        Mem[i + 8].ToolHexString + "' ,'" + Mem[i + 16].ToolHexString + "', '" + Mem[i + 24].ToolHexString + "' ,'" +
                        Mem[i + 32].ToolHexString + "', '" + Mem[i + 40].ToolHexString;
                    sql = sql + "', '" + Mem[i + 48].ToolHexString + "', '" + Mem[i + 56].ToolHexString + "', '" +
                        Mem[i + 64].ToolHexString + "', '" + Mem[i + 72].ToolHexString + "' ,'" + Mem[i + 80].ToolHexString + "', '" +
                        Mem[i + 88].ToolHexString + "', '" + Mem[i + 96].ToolHexString + "', '" + DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', '" + SqlText(UserID) + "') ;";
                    SQLList.Add(sql);
                }
                else
                {
                    sql = " UPDATE 'ToolProcess_Setting' SET Mode = '" + Mem[i].ToolHexString + "' ,Target_Torque = '" +
                        Mem[i + 8].ToolHexString + "' ,Target_Angle = '" + Mem[i + 16].ToolHexString + "' ,ShiftDown_Torqye = '" +
                        Mem[i + 24].ToolHexString + "' ,ShiftDown_Speed = '" + Mem[i + 32].ToolHexString + "' ,Free_Speed = '" + Mem[i + 40].ToolHexString + "' ,Torque_High_Limit = '" + Mem[i + 48].ToolHexString;
                    sql = sql + "' ,Torque_Low_Limit = '" + Mem[i + 56].ToolHexString + "' ,Torque_Threshold = '" + Mem[i + 64].ToolHexString + "' ,Angle_High_Limit = '" +
                        Mem[i + 72].ToolHexString + "' ,Angle_Low_Limit = '" + Mem[i + 80].ToolHexString + "',Direction = '" + Mem[i + 88].ToolHexString + "', " +
                        "Gang_Number = '" + Mem[i + 96].ToolHexString + "' where ";
                    sql = sql + " Receiver_IP ='"
                        + IP + "' and Pair_Point = '"
                        + Pair.ToString() + "' and Tool_MacAddress = '" + Mac + "' and Process_Number = '" + (i + 1).ToString() + "'; ";
                    SQLList.Add(sql);
                }
            }
            if (SQLList.Count > 0)
            {
                checkLock.EnterReadLock();
                try
                {
                    sqldb.SQLiteMultipleInsertUpdate(dbName, SQLList);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
            }
        }
        /// <summary>
        /// Drains every client's queued records into today's table in one batch. For each record,
        /// the tool MAC is found by pair, the client IP comes from the receiver entry, and the
        /// barcode is reduced to letters and digits, with null or a lone backslash stored as "0". A
        /// number listed in DataNumber is stored with Repeat_Flag 1 and removed from that list.
        /// RecordInsertFlag is cleared only after a non-empty batch is written; errors are shown
        /// and logged on the UI thread.
        /// </summary>
        public void DoSaveWordRecord()
        {
            DBSQLite sqldb = new DBSQLite();
            string exes;
            string Client_IP = string.Empty;
            string Tool_MACAddress = string.Empty;
            string BarCode = string.Empty;
            int RepeatFlag = 0;
            ToolRecord record;
            List<string> SQLList = new List<string>();
            Data_name = DateTime.Now.ToString("yyyyMMdd");
            try
            {
                if (dClientRecordList == null)
                    return;
                lock (dClientRecordList)
                {
                    foreach (var ClientRecord in dClientRecordList.Values.ToArray())
                    {
                        while (true)
                        {
                            if (ClientRecord.GetItemCount.Equals(0))
                            {
                                break;
                            }
                            record = ClientRecord.GetTopRecord;
                            RepeatFlag = 0;
                            if (_Tools.ToolsCount > 0)
                            {
                                foreach (var tool in _Tools.ToolsList[record.GatewayID].ToArray())
                                {
                                    if (tool.Value.PairNumber == record.PairNumber && tool.Value.Client == record.GatewayID && tool.Value.ToolType == 1)
                                    {
                                        Tool_MACAddress = tool.Value.MacAddress;
                                        break;
                                    }
                                }
                            }

                            // The receiver entry is looked up by the record's gateway id,
                            // converted to UInt16 and widened back to the int key.
                            Client_IP = SqlText(svr.ListenReceiverSockets[Convert.ToUInt16(record.GatewayID)].ReceiveIP.ToString());
                            if (record.Barcode == null || record.Barcode == @"\")
                                BarCode = "0";
                            else
                            {
                                BarCode = System.Text.RegularExpressions.Regex.Replace(record.Barcode, "[^a-zA-Z0-9]", "");
                            }

                            //統一軟體收資料後再進行檢查 start
                            foreach (var data in DataNumber.ToArray())
                            {
                                if (data.Value.Mac == Tool_MACAddress)
                                {
                                    if (data.Value.LostRecord.Count > 0)
                                    {
                                        foreach (int num in data.Value.LostRecord.ToArray())
                                        {
                                            if (record.Number == num)
                                            {
                                                data.Value.LostRecord.Remove(record.Number);
                                                RepeatFlag = 1;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An empty list for this MAC means all its gaps were
                                        // filled, so the entry is removed.
                                        DataNumber.Remove(data.Key);
                                    }
                                }
                            }
                            //統一軟體收資料後再進行檢查 end
                            exes = " Insert into '" + Data_name + "' (Num_Count, Tool_Time, Tool_ID, Tool_Value, Target_Value, Tool_State, Counter, Job_Group, Current_Step, Total_Step, Mode, Other, Client, Client_IP, Pair_Point, Repeat_Flag, Lock, Time, Barcode ) values (";
                            exes = exes + "'" + record.Number.ToString() + "' ,'" + SqlText(record.ToolTime) + "' ,'" + SqlText(Tool_MACAddress) + "' ,'" + record.RealValue.ToString() + "', '" +
                                record.TorgetValue.ToString() + "','" + SqlText(record.ToolState) + "' ,'" + record.CountGroup.ToString() + "', '" + record.TotalGroup.ToString() + "' ,'" +
                                record.CurrPro.ToString() + "', '" + record.TotalPro.ToString() + "', '" + SqlText(record.Mode) + "', '" + record.Other.ToString() + "', '" + record.GatewayID.ToString() + "', '" +
                                Client_IP + "', '" + record.PairNumber.ToString() + "' ,'" + RepeatFlag.ToString() + "', '0', '" + SqlText(record.ReplyTime) + "', '" + SqlText(BarCode) + "') ;";
                            SQLList.Add(exes);
                        }
                    }
                    if (SQLList.Count > 0)
                    {
                        checkLock.EnterReadLock();
                        try
                        {
                            sqldb.SQLiteMultipleInsertUpdate(dbName, SQLList);
                        }
                        finally
                        {
                            checkLock.ExitReadLock();
                        }
                        this.RecordInsertFlag=false;
                        this.UpdateFlag = true;
                    }
                }

            }
            catch(Exception e)
            {
                this.Invoke((MethodInvoker)(() => {
                    string str = e.InnerException != null ? e.InnerException.Message : e.Message;
                    statusLbl01.Text = "[DoSaveWordRecord] Error :" + str;
                    this.Event_Log_Save(e, "AppMain", "[DoSaveWordRecord]");
                }));
            }
        }
        /// <summary>
        /// Stores a version 1 record of at least 18 bytes. Byte 4 gives OK or NG, bytes 5 and 6 the
        /// record number, bytes 8 and 9 two-digit counters and bytes 16..22 the tool time, so
        /// values 1..7 give "0102/03/04 05:06:07". A row is inserted only if the MAC from bytes
        /// 10..15 matches a tool with a pair below 8; a number already in the pair's WorkNumber
        /// list is skipped. Value fields are written as 0, and the table is created if missing.
        /// </summary>
        private void STRecord_Job(CyrotecPacket tp)
        {
            DBSQLite sqldb = new DBSQLite();
            string exes;
            bool DBInsertFlag = false;
            bool DubFlag = false;
            int RecordNumber;
            int RepeatFlag = 0;
            string Client_IP = string.Empty;
            string NowTime = string.Empty;
            string IDCounter = string.Empty;
            string StepCounter = string.Empty;
            string Pair_Point = string.Empty;
            string LockFlag = string.Empty;
            string Result = string.Empty;
            string Client = string.Empty;
            byte[] packet = tp.ThePacket;
            try
            {
                if ((packet[0] == 0x53 && packet[1] == 0x54) && (packet.Length >= 18))
                {
                    if (packet[4] == 0x01)
                        Result = "OK";
                    else if (packet[4] == 0x02)
                        Result = "NG";
                    RecordNumber = packet[5] * 256 + packet[6];
                    IDCounter = packet[8].ToString("00");
                    StepCounter = packet[9].ToString("00");

                    NowTime = packet[16].ToString("D2") + packet[17].ToString("D2") + "/" + packet[18].ToString("D2") + "/" + packet[19].ToString("D2")
                        + " " + packet[20].ToString("D2") + ":" + packet[21].ToString("D2") + ":" + packet[22].ToString("D2");

                    string ToolMac = AssembleMAC(10, 15,tp);

                    // Locked so the tool table is not changed while it is being searched.
                    lock (_Tools.ToolsList)//避免暫排清單沒查到資料
                    {
                        foreach (var tool in _Tools.ToolsList[tp.iFromClient].ToArray())
                        {
                            if (tool.Value.MacAddress == ToolMac && tool.Value.PairNumber < 8)
                            {
                                Client = tp.iFromClient.ToString();
                                Pair_Point = tool.Value.PairNumber.ToString();
                                Client_IP = SqlText(svr.ListenReceiverSockets[Convert.ToUInt16(Client)].ReceiveIP.ToString());
                                if (tool.Value.LockFlag)
                                    LockFlag = "1";
                                else
                                    LockFlag = "0";
                                DBInsertFlag = true;
                                break;
                            }
                        }
                    }
                    if (RecordNumber == 1)
                    {
                        Lose.Clear();
                        DataNumber.Clear();
                        // Pair_Point is empty when no tool matched, so TryParse guards the lookup.
                        if (short.TryParse(Pair_Point, out short PairKey) && WorkNumber.ContainsKey(PairKey))
                            WorkNumber[PairKey].LostRecord.Clear();
                    }
                    //統一軟體收資料後再進行檢查 start
                    foreach (var data in DataNumber.ToArray())
                    {
                        if (data.Value.Mac == ToolMac)
                        {
                            if (data.Value.LostRecord.Count > 0)
                            {
                                foreach (int num in data.Value.LostRecord.ToArray())
                                {
                                    if (RecordNumber == num)
                                    {
                                        // A number that was listed as missing is stored with
                                        // Repeat_Flag 1 and leaves the list.
                                        data.Value.LostRecord.Remove(RecordNumber);
                                        RepeatFlag = 1;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                DataNumber.Remove(data.Key);
                            }
                        }
                    }
                    foreach (var lose in WorkNumber.ToArray())
                    {
                        if (lose.Value.Mac == ToolMac)
                        {
                            if (lose.Value.LostRecord.Count > 0)
                            {
                                foreach (int num in lose.Value.LostRecord.ToArray())
                                {
                                    if (RecordNumber == num)
                                    {
                                        // Already received, so the row is not inserted again.
                                        DubFlag = true;
                                        DBInsertFlag = false;
                                        break;
                                    }
                                }
                                if (!DubFlag)
                                {
                                    WorkNumber[Convert.ToInt16(Pair_Point)].LostRecord.Add(RecordNumber);
                                }
                            }
                            else
                            {
                                WorkNumber[Convert.ToInt16(Pair_Point)].LostRecord.Add(RecordNumber);
                            }
                        }
                        //統一軟體收資料後再進行檢查 end
                    }
                    if (DBInsertFlag)
                    {
                        Data_name = DateTime.Now.ToString("yyyyMMdd");
                        exes = @"CREATE TABLE IF NOT EXISTS '" + Data_name + @"' ( ";
                        exes += "'Number' INTEGER PRIMARY KEY NOT NULL, 'Num_Count' TEXT, 'Tool_Time' TEXT, 'Tool_ID' TEXT, 'Tool_Value' TEXT, 'Target_Value' TEXT, 'Tool_State' TEXT, 'Counter' TEXT, 'Job_Group' TEXT, 'Current_Step' TEXT, 'Total_Step' TEXT, 'Mode' TEXT, 'Other' TEXT, 'Client' TEXT, 'Client_IP' TEXT, 'Pair_Point' TEXT, 'Repeat_Flag' Text, 'Lock' TEXT, 'Time' TEXT , 'Barcode' Text) ";
                        checkLock.EnterReadLock();
                        try
                        {
                            sqldb.CreateSQLiteTable(dbName, exes);
                        }
                        finally
                        {
                            checkLock.ExitReadLock();
                        }
                        exes = " Insert into '" + Data_name + "' (Num_Count, Tool_Time, Tool_ID, Tool_Value, Target_Value, Tool_State, Counter, Job_Group, Current_Step, Total_Step, Mode, Other, Client, Client_IP, Pair_Point, Repeat_Flag, Lock, Time, Barcode) values (";
                        exes = exes + "'" + RecordNumber.ToString() + "' ,'" + NowTime + "' ,'" + ToolMac + "' ,'0', '0','" + Result + "' ,'" + IDCounter + "', '" +
                            StepCounter + "' ,'0', '0', '0', '0', '" + Client + "', '" + Client_IP + "', '" + Pair_Point + "' ,'" + RepeatFlag.ToString() + "', '" +
                            LockFlag + "', '" + DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss") + "', '0') ;";

                        checkLock.EnterReadLock();
                        try
                        {
                            sqldb.SQLiteInsertUpdateDelete(dbName, exes);
                        }
                        finally
                        {
                            checkLock.ExitReadLock();
                        }
                        this.UpdateFlag = true;
                    }
                }
            }
            catch (Exception e)
            {
                this.Invoke((MethodInvoker)(() => {
                    string str = e.InnerException != null ? e.InnerException.Message : e.Message;
                    statusLbl01.Text = "[STRecord_Job] Error :" + str;
                    this.Event_Log_Save(e, "AppMain", "[STRecord_Job]");
                })); 
            }
        }
        /// <summary>
        /// 檢查資料遺失
        /// </summary>
        /// <param name="ToolMAC"></param>
        private void LoseDataScan(Object ToolMAC)
        {
            // Looks for gaps in the stored record numbers of one tool MAC and loads them into Lose
            // and DataNumber for the resend thread. It finds the newest earlier table of the
            // current year and reads the tool's NumberCount as an upper bound. It then queries
            // today's table, plus the earlier one when found, for runs of missing numbers. When
            // Lose already holds more than 5000 entries, the query is skipped and the resend
            // thread is just woken.
            DBSQLite sqldb = new DBSQLite();
            DataTable dt = new DataTable();
            string sql = string.Empty;
            string sql2 = string.Empty;
            bool NewFlag = false;
            bool dupFlag = false;
            string BeforeDate = string.Empty;
            String MAC = (string)ToolMAC;
            int end = 1;
            int start = 0;
            int finish = 0;
            int Pair = 0;
            Data_name = DateTime.Now.ToString("yyyyMMdd");
            // Fetches the two newest tables whose names start with the current year; the first
            // that is not today's becomes BeforeDate and switches on the cross-day part of the
            // query.
            sql = "select name from sqlite_master where type = 'table' and name like '" + DateTime.Now.ToString("yyyy") + "%' ORDER by Name DESC LIMIT 2";
            checkLock.EnterReadLock();
            try
            {
                dt = sqldb.GetDataTable(dbName, sql);
            }
            finally
            {
                checkLock.ExitReadLock();
            }

            if (dt.Rows.Count >= 1)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["name"].ToString() == Data_name)
                        continue;
                    else
                    {
                        BeforeDate = dr["name"].ToString();
                        break;
                    }
                }
                if (BeforeDate.Trim().Length > 0)
                    NewFlag = true;
            }
            if (_Tools.ToolsCount > 0)
            {
                foreach (var ClientKey in _Tools.ToolsList.Keys.ToArray())
                {
                    foreach (var tool in _Tools.ToolsList[ClientKey].ToArray())
                    {
                        if (tool.Value.MacAddress == MAC && tool.Value.ToolType == 1 && tool.Value.Link == 1)
                        {
                            finish = tool.Value.NumberCount;
                            Pair = tool.Value.PairNumber;
                            break;
                        }
                    }
                    if (finish > 0)
                    {
                        break;
                    }
                }
            }

            //改由Thread-Queue方式補漲資料
            if (Lose.Count > 5000)
            {
                SQLiteEvent.Set();
                return;
            }
            else
            {
                // For each stored number n of this MAC where n + 1 is not stored and n is below
                // the highest stored number, the query returns Number1 = n + 1 and Number2 = the
                // next stored number minus 1; stored 1, 2, 3, 7, 8 give 4..6. With finish set, the
                // numbers are bounded by the tool's NumberCount and at most 25 rows come back.
                sql = @"select Tool_ID, CAST(Num_Count AS decimal(10, 0)) AS Number1, ";
                sql = sql + "(select min(CAST(Num_Count as decimal(10, 0))) - 1 from '" + Data_name + "' where Tool_ID = T1.Tool_ID AND CAST(Num_Count as decimal(10, 0)) > CAST(T1.Num_Count as decimal(10, 0))) as Number2 ";
                sql = sql + @"from(select Tool_ID, cast(A.Num_Count as decimal(10, 0)) + 1 as Num_Count from '" + Data_name + @"' A ";
                sql = sql + @"where cast(Num_Count as decimal(10, 0)) + 1 not in (select cast(B.Num_Count as decimal(10, 0)) from '" + Data_name + @"' B WHERE B.Tool_ID = '" + MAC + "') ";
                sql = sql + @"and cast(a.Num_Count as decimal(10, 0)) < (select max(cast(Num_Count as decimal(10, 0))) from '" + Data_name + "' C WHERE C.Tool_ID = '" + MAC + "' ";
                if (finish > 0)
                    sql = sql + " and cast(C.Num_Count as decimal(10, 0)) <= '" + finish.ToString() + "' ";
                sql = sql + ") and A.Tool_ID = '" + MAC + "' ) as T1 ";
                // The earlier day's table is searched the same way, skipping numbers already
                // stored today, and a third part relates its highest number to today's next
                // number.
                if (NewFlag)
                {
                    sql += @"UNION ALL ";
                    sql += @"select Tool_ID, CAST(Num_Count as decimal(10, 0)) AS Number1, ";
                    sql = sql + @"(select min(CAST(Num_Count as decimal(10, 0))) - 1 from '" + @BeforeDate + @"' where Tool_ID = T2.Tool_ID AND CAST(Num_Count as decimal(10, 0)) > CAST(T2.Num_Count as decimal(10, 0))) as Number2 ";
                    sql = sql + @"from(select Tool_ID, cast(D.Num_Count as decimal(10, 0)) + 1 as Num_Count from '" + @BeforeDate + @"' D ";
                    sql = sql + @"where cast(Num_Count as decimal(10, 0)) + 1 not in (select cast(E.Num_Count as decimal(10, 0)) from '" + @BeforeDate + @"' E WHERE E.Tool_ID = '" + MAC + "') ";
                    sql = sql + @"and cast(D.Num_Count as decimal(10, 0)) < (select max(cast(Num_Count as decimal(10, 0))) from '" + @BeforeDate + @"' F WHERE F.Tool_ID = '" + MAC + @"' ";
                    if (finish > 0)
                        sql = sql + @" and cast(Num_Count as decimal(10, 0)) <= '" + finish.ToString() + "' ) ";
                    else
                        sql = sql + @" ) ";
                    sql = sql + " and cast(Num_Count as decimal(10, 0)) + 1 not in (select cast(F.Num_Count as decimal(10, 0)) from '" + Data_name + "' F WHERE F.Tool_ID = '" + MAC + "') ";
                    sql = sql + " and D.Tool_ID = '" + MAC + "' ) as T2 ";
                    sql += @"UNION ALL ";
                    sql = sql + @"select Tool_ID, (select min(CAST(Num_Count as decimal(10, 0))) from '" + Data_name + "' where Tool_ID = T3.Tool_ID AND CAST(Num_Count as decimal(10, 0)) > CAST(T3.Num_Count as decimal(10, 0))) AS Number1, ";
                    sql = sql + @"CAST(Num_Count as decimal(10, 0)) as Number2 from(select Tool_ID, max(cast(Num_Count as decimal(10, 0))) as Num_Count from '" + @BeforeDate + @"' G WHERE G.Tool_ID = '" + MAC + @"' ";
                    sql += " ) as T3 ";
                }                
                sql += @"where Number1 is not NULL and Number2 is not null and Number2 >= Number1 ";
                if (finish > 0)
                {
                    sql = sql + " and cast(Num_Count as decimal(10, 0)) <= '" + finish.ToString() + "' Limit 25";
                }
                checkLock.EnterReadLock();
                try
                {
                    dt = sqldb.GetDataTable(dbName, sql);
                }
                finally
                {
                    checkLock.ExitReadLock();
                }
                try
                {
                    // The resend thread reads Lose under the same lock.
                    lock (Lose)
                    if (dt.Rows.Count > 0)
                    {
                        // Lose is rebuilt from this scan, so gaps recorded earlier for other MACs
                        // are dropped; DataNumber keeps its entries and only gains numbers it does
                        // not hold yet.
                        Lose.Clear();
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["Number1"].ToString() == null || dr["Number2"].ToString() == null)
                            {
                                continue;
                            }

                            start = Convert.ToUInt16(dr["Number1"].ToString());
                            end = Convert.ToUInt16(dr["Number2"].ToString());
                            if (!Lose.ContainsKey(Pair))
                                Lose.Add(Pair, new LoseDataRecord(MAC));
                            if (!DataNumber.ContainsKey(Pair))
                                DataNumber.Add(Pair, new LoseDataRecord(MAC));
                            // Each number of the run, e.g. 4, 5 and 6 for 4..6, is added to this
                            // pair's Lose list, and to DataNumber unless it is already there.
                            for (int i = start; i <= end; i++)
                            {
                                dupFlag = false;
                                Lose[Pair].LostRecord.Add(i);
                                //統一軟體收資料後再進行檢查 start
                                foreach (var data in DataNumber.ToArray())
                                {
                                    if (data.Value.Mac == MAC)
                                    {
                                        if (data.Value.LostRecord.Count > 0)
                                        {
                                            foreach (int num in data.Value.LostRecord.ToArray())
                                            {
                                                if (i == num)
                                                {
                                                    dupFlag = true;
                                                }
                                                else
                                                {
                                                }
                                            }
                                            if (!dupFlag)
                                                DataNumber[Pair].LostRecord.Add(i);

                                        }
                                        else
                                        {
                                            DataNumber[Pair].LostRecord.Add(i);
                                        }
                                    }
                                }
                                //統一軟體收資料後再進行檢查 end
                            }
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                    // Woken even when no gap was found, so ReSend can work through whatever Lose
                    // holds.
                    SQLiteEvent.Set();
                }
                catch (Exception e)
                {
                    this.Invoke((MethodInvoker)(() => {
                        string str = e.InnerException != null ? e.InnerException.Message : e.Message;
                        statusLbl01.Text = "[LoseDataScan] Error :" + str;
                        this.Event_Log_Save(e, "AppMain", "[LoseDataScan]");
                    }));
                }
            }
        }
        #endregion

        #region Language
        /// <summary>
        /// Switches the UI language from the clicked menu item: LangnageTW and LangnageGB map to
        /// their culture names, and anything else maps to English. The form is hidden while
        /// SettingLanguage reapplies resources, the icon and title are reset by
        /// Softwave_Mask_Select, and finally the title is replaced by the RM string keyed by the
        /// form name.
        /// </summary>
        private void Langnage_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Name.ToString() == "LangnageTW")
            {
                Language = TW;
            }
            else if (((ToolStripMenuItem)sender).Name.ToString() == "LangnageGB")
            {
                Language = zh;
            }
            else
            {
                Language = en;
            }
            this.Visible = false;
            SettingLanguage(Language, this);
            Icon = Softwave_Mask_Select(AppCompany);
            this.Visible = true;
            this.Text = RM.GetString(this.Name.ToString());
            return;
        }

        /// <summary>
        /// Sets the calling thread's CurrentUICulture, which RM and the component resource managers
        /// read, then reapplies the form's resources with layout suspended. CurrentUICulture is per
        /// thread, so the worker threads keep their own culture.
        /// </summary>
        public void SettingLanguage(String language,Form form)
        {
            Language = language;
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(Language);
            if (form != null)
            {
                form.SuspendLayout();
                // Reads the resources compiled for the form's own type, the same ones
                // InitializeComponent applied.
                ComponentResourceManager res = new ComponentResourceManager(form.GetType());
                ChangeLanguage(form, res);
                form.ResumeLayout();
            }
        }


        /// <summary>
        /// Reapplies localized resources to a form's top-level controls by kind: menu items two
        /// levels deep, tool strip buttons, status strip items, each MDI child in turn, panels
        /// through AppLanguage, and any other control directly. The connection label takes
        /// Connected or Disconnected from RM according to ServerConnected, since its text is set at
        /// run time.
        /// </summary>
        private void ChangeLanguage(Form form,ComponentResourceManager resources)
        {
            int loc = 0;
            string Name = string.Empty;
            foreach (Control ctl in form.Controls)
            {
                if (ctl is MenuStrip)
                {
                    foreach (var tstyle in ((MenuStrip)ctl).Items)
                    {
                        if (tstyle is ToolStripMenuItem)
                        {
                            resources.ApplyResources(tstyle, ((ToolStripMenuItem)tstyle).Name.ToString());
                            if (((ToolStripMenuItem)tstyle).DropDownItems.Count > 0)
                            {
                                foreach (var drop in ((ToolStripMenuItem)tstyle).DropDownItems)
                                {
                                    if (drop.GetType() == typeof(ToolStripMenuItem))
                                    {
                                        // Titles like "Abc - 3" keep their numeric suffix: '-'
                                        // sits at loc 4, Substring(loc - 1) keeps " - 3", and the
                                        // entry's Name, the form type, is looked up in RM for the
                                        // new base text.
                                        loc = ((ToolStripMenuItem)drop).Text.IndexOf('-');
                                        if (loc > 0)
                                        {
                                            Name= RM.GetString(((ToolStripMenuItem)drop).Name.ToString());
                                            ((ToolStripMenuItem)drop).Text = Name + ((ToolStripMenuItem)drop).Text.Substring(loc-1);
                                            ((ToolStripMenuItem)drop).Tag = ((ToolStripMenuItem)drop).Text;
                                        }
                                            
                                        else
                                            resources.ApplyResources(drop, ((ToolStripMenuItem)drop).Name.ToString());
                                        // Third-level items are reapplied directly; deeper levels
                                        // are not visited.
                                        if (((ToolStripMenuItem)drop).DropDownItems.Count > 0)
                                        {
                                            foreach (var drop2 in ((ToolStripMenuItem)drop).DropDownItems)
                                            {
                                                if (drop2.GetType() == typeof(ToolStripMenuItem))
                                                    resources.ApplyResources(drop2, ((ToolStripMenuItem)drop2).Name.ToString());
                                            }
                                        }

                                    }
                                }
                            }
                            else if (tstyle is ToolStripComboBox)
                            {
                                resources.ApplyResources(tstyle, ((ToolStripComboBox)tstyle).Name.ToString());
                            }
                        }
                    }
                }
                else if (ctl is ToolStripPanel)
                {
                    foreach (var tstyle in ((ToolStripPanel)ctl).Controls)
                    {
                        if (tstyle is ToolStrip)
                        {
                            foreach (var tool in ((ToolStrip)tstyle).Items)
                            {
                                if (tool.GetType() == typeof(ToolStripButton))
                                    resources.ApplyResources(tool, ((ToolStripButton)tool).Name.ToString());
                            }
                        }
                    }
                }
                else if (ctl is StatusStrip)
                {
                    foreach (var tstyle in ((StatusStrip)ctl).Items)
                    {
                        if (tstyle is ToolStripStatusLabel)
                        {
                            if (((ToolStripStatusLabel)tstyle).Name.ToString() == "statusLblImg01")
                            {
                                if (ServerConnected)
                                {
                                    ((ToolStripStatusLabel)tstyle).Text = RM.GetString("Connected");
                                }
                                else
                                {
                                    ((ToolStripStatusLabel)tstyle).Text = RM.GetString("Disconnected");
                                }
                            }
                            else
                                resources.ApplyResources(tstyle, ((ToolStripStatusLabel)tstyle).Name.ToString());
                        }
                        else if (tstyle is ToolStripDropDownButton)
                            resources.ApplyResources(tstyle, ((ToolStripDropDownButton)tstyle).Name.ToString());
                        else if (tstyle is ToolStripSplitButton)
                            resources.ApplyResources(tstyle, ((ToolStripSplitButton)tstyle).Name.ToString());
                        else if (tstyle is ToolStripProgressBar)
                            resources.ApplyResources(tstyle, ((ToolStripProgressBar)tstyle).Name.ToString());
                        else if (tstyle is ToolStripComboBox)
                            resources.ApplyResources(tstyle, ((ToolStripComboBox)tstyle).Name.ToString());
                    }
                }
                else if (ctl is MdiClient)
                {
                    if (ctl.Controls.Count > 0)
                    {
                        foreach (var mdi in ctl.Controls)
                        {
                            Size iSize;
                            // Each child's title is rebuilt the same way, keyed by its form Name,
                            // before a nested SettingLanguage call relocalizes the child.
                            loc = ((Form)mdi).Text.IndexOf('-');
                            if (loc > 0)
                            {
                                Name = RM.GetString(((Form)mdi).Name.ToString());
                                ((Form)mdi).Text = Name + ((Form)mdi).Text.Substring(loc - 1);
                                ((Form)mdi).Tag = ((Form)mdi).Text;
                            }

                            SettingLanguage(Language, (Form)mdi);
                            // Setting a temporary 400 x 300 size and then the saved one forces the
                            // child to lay out again with the new texts.
                            iSize = ((Form)mdi).Size;
                            ((Form)mdi).Size = new Size(400, 300);
                            ((Form)mdi).Size = iSize;
                        }
                    }
                }
                else if(ctl is Panel)
                {
                    AppLanguage(ctl, resources);
                }
                else
                {
                    resources.ApplyResources(ctl, ctl.Name.ToString());
                }

            }
        }

        /// <summary>
        /// Recursively reapplies resources to a container and everything inside it. Labels whose
        /// name starts with lblR and has P at index 7 are skipped. A combo box with an Items
        /// resource is refilled from the keys Name.Items, Name.Items1, Name.Items2 and so on, as
        /// many as it held before, and its first item is selected.
        /// </summary>
        private void AppLanguage(Control Item, ComponentResourceManager resources)
        {
            resources.ApplyResources(Item, Item.Name.ToString());
            if (Item.Controls.Count>0)
            {
                foreach (var item in Item.Controls)
                {
                    if (item is GroupBox)
                    {
                        resources.ApplyResources(item, ((GroupBox)item).Name.ToString());
                    }
                    else if (item is Label)
                    {
                        if (((Label)item).Name.ToString().Substring(0, 4)=="lblR" &&
                            ((Label)item).Name.ToString().Substring(7, 1) == "P")
                        {
                            continue;
                        }
                        else
                            resources.ApplyResources(item, ((Label)item).Name.ToString());
                    }
                    else if (item is TabControl)
                    {
                        resources.ApplyResources(item, ((TabControl)item).Name.ToString());
                    }
                    else if (item is DataGridView)
                    {
                        resources.ApplyResources(item, ((DataGridView)item).Name.ToString());
                        foreach (var col in ((DataGridView)item).Columns)
                        {
                            if (col is DataGridViewTextBoxColumn)
                            {
                                resources.ApplyResources(col, ((DataGridViewTextBoxColumn)col).Name.ToString());
                            }
                        }
                    }
                    else if (item is ComboBox && resources.GetString(((ComboBox)item).Name.ToString() + ".Items") != null)
                    {
                        resources.ApplyResources(item, ((ComboBox)item).Name.ToString());
                        int Count = ((ComboBox)item).Items.Count;
                        ((ComboBox)item).Items.Clear();
                        for (int i = 0; i < Count; i++)
                        {
                            if (i == 0)
                                ((ComboBox)item).Items.Add(resources.GetString(((ComboBox)item).Name.ToString() + ".Items"));
                            else
                                ((ComboBox)item).Items.Add(resources.GetString(((ComboBox)item).Name.ToString() + ".Items" + i.ToString()));
                        }
                        if (((ComboBox)item).Items.Count > 0)
                        {
                            ((ComboBox)item).Text = "";
                            ((ComboBox)item).SelectedIndex = 0;
                        }
                    }
                    // Every child is also visited, which applies its own resources again and
                    // reaches controls nested deeper.
                    AppLanguage((Control)item, resources);
                }
            }
        }
        #endregion

    }

}
