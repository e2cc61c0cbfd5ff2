/*
 * Shows the live state of the tools paired with one receiver as seven rows, one per pair number,
 * inside an MDI child window. Load fills the receiver combo from the parent's online receiver
 * sockets, and selecting an entry sends two messages to that receiver, rebuilds ShowPair and calls
 * CreateUI, which builds the rows from _Tools. A half-second timer drains the parent's WorkStatus
 * queue into LightState and repaints the matching value labels or status pictures. A one-second
 * timer rebuilds the rows when the set of linked pairs changes and relabels the headings when the
 * language changes. Every control made at run time is found again by a name holding the
 * three-digit receiver ID and the two-digit pair number, so the builder, both timers and the click
 * handler must agree on that naming.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DralaVex.Common;
using static WifiReceiverLib.Receiver;

namespace DralaVex.MyForm
{
    public partial class frmReceiveView : Form
    {
        /// <summary>
        /// Gate for the half-second tick, which drains the status queue only while this is above
        /// zero. It starts at 1, so draining works before the first detect tick. Load sets it to
        /// the number of receiver sockets, offline ones included. Each detect tick then recounts
        /// only the online receivers, or sets it to 0 when the parent's server object is null.
        /// </summary>
        int Receive_Count = 1;
        int Receive_Tools_Count = 0;
        /// <summary>
        /// Tool registry that CreateUI reads its rows from, keyed by receiver ID. It must be
        /// assigned before the first CreateUI call, and Load can reach that call through the combo
        /// selection; otherwise CreateUI throws on the null reference. The other methods read the
        /// parent's Tools instead.
        /// </summary>
        public CyrotecTool _Tools;
        /// <summary>
        /// Language code copied from the parent form by CreateUI and by each status tick. Headings
        /// compare it with "zh-TW" and "zh-CN", and any other value gives English text.
        /// </summary>
        string Language = string.Empty;
        /// <summary>
        /// Last language value seen by the detect tick. When it differs from Language, that tick
        /// copies Language into it and sets ChangeFlag, so the headings are rewritten once per
        /// change rather than on every tick.
        /// </summary>
        string bLanguage = string.Empty;
        /// <summary>
        /// MDI parent, cast once in Load and read there and in the selection handler for the server
        /// sockets and the tool list. The other handlers cast MdiParent again on their own.
        /// </summary>
        frmAppMain app;
        /// <summary>
        /// Layout sizes taken from panReceiver and recomputed on each CreateUI call, so resizing
        /// the panel takes effect at the next rebuild.
        /// </summary>
        int myStripWidth = 0;
        int myStripHeight = 0;
        int myPanelWidth = 0;
        int myPanelHeight = 0;
        /// <summary>
        /// Serves both as the number of rows, which are pair numbers 01 to 07, and as the pixel gap
        /// between rows in CreateUI. Changing it changes both. It also limits the pair numbers
        /// ModifyUI tries when matching heading names.
        /// </summary>
        int Compartment = 7;
        /// <summary>
        /// Starting sizes only. CreateUI overwrites both from panReceiver before it places any row.
        /// </summary>
        int gbWidth = 890;
        int gbHeight = 141;

        /// <summary>
        /// Set by the detect tick when a pair is added to or removed from ShowPair, or when a row
        /// for a shown pair is still disabled. That tick then rebuilds all rows through CreateUI.
        /// The flag is cleared at the start of each detect tick.
        /// </summary>
        bool ModifyFlag = false;
        /// <summary>
        /// Set by the detect tick on a language change and cleared right before that tick calls
        /// ModifyUI, so the headings are relabelled once per change.
        /// </summary>
        bool ChangeFlag = false;
        /// <summary>
        /// Indexed as [receiver ID, pair number, slot], so receiver IDs must stay below 256 and
        /// pair numbers below 8, or the indexing throws. Slot 0 is the light value, and slot 1 is 0
        /// when the record's mode field is "T" and 1 otherwise. Slots 2, 3 and 4 hold the real,
        /// setting and other values, and slots 5 and 6 hold the two halves of the count.
        /// </summary>
        int[,,] LightState = new int[256, 8, 7];		//紀錄工具機的狀態
        /// <summary>
        /// Shared images used by every status picture. CreateUI starts each picture with Green, and
        /// the status tick swaps between the two according to the light value.
        /// </summary>
        Image Red = Properties.Resources.if_Ball_Red_34556;
        Image Green = Properties.Resources.if_Ball_Green_34555;
        /// <summary>
        /// Pair numbers of the selected receiver's tools that have ToolType 1 and Link 1. The
        /// detect tick compares this list with the tool list to decide whether the rows must be
        /// rebuilt.
        /// </summary>
        List<int> ShowPair = new List<int>();

        public frmReceiveView()
        {
            // Builds only the designer controls. CreateUI later removes everything inside
            // panReceiver, the designer group box included, and puts the per-pair rows there
            // instead.
            InitializeComponent();
        }

        private void frmReceiveView_Load(object sender, System.EventArgs e)
        {
            // The form must be shown as an MDI child of frmAppMain. Without a parent, app is null
            // and the reads of app.SVR and app.Tools below throw.
            app = (frmAppMain)this.MdiParent;
            String ReceiveIP;
            bool bChk = false;
            this.Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            Location = new System.Drawing.Point(0, 0);

            //comboBox show ip
            if (app.SVR != null && app.SVR.ListenReceiverSockets.Count() > 0)
            {
                // Counts every socket the server keeps, offline ones as well. The first detect
                // tick replaces this value with the count of online receivers.
                Receive_Count = app.SVR.ListenReceiverSockets.Count();
                foreach (KeyValuePair<int, ReceiveConnect> Receive in app.SVR.ListenReceiverSockets)
                {
                    // Offline receivers get no combo entry, so only connected ones can be picked.
                    if (!Receive.Value.OnlineFlag)
                        continue;
                    if (cboReceiver.Items.Count > 0)     //some have been added
                    {
                        foreach (var item in cboReceiver.Items.OfType<string>())  //checked have been added?
                        {

                            if (item.ToString() == Receive.Value.ReceiveIP.ToString())
                            {
                                bChk = true;
                                break;
                            }
                        }

                        if (!bChk && Receive.Value.OnlineFlag)
                        {
                            // Entry text is the receiver ID padded to three digits, then " : ",
                            // then its address. For ID 5 the entry begins "005 : ". Every other
                            // method takes the first three characters back as the receiver key, so
                            // this prefix has to stay exactly three digits.
                            ReceiveIP = Receive.Value.iClientID.ToString("D3") + " : " + Receive.Value.ReceiveIP.ToString();
                            cboReceiver.Items.Add(ReceiveIP);
                        }
                    }
                    else                              //add 1 item
                    {
                        if (Receive.Value.OnlineFlag)
                        {
                            // Same entry format as above, used for the first entry added.
                            ReceiveIP = Receive.Value.iClientID.ToString("D3") + " : " + Receive.Value.ReceiveIP.ToString();
                            cboReceiver.Items.Add(ReceiveIP);
                        }
                    }
                }
            }
            // Selecting the first entry raises SelectedIndexChanged at once. That handler contacts
            // the receiver, fills ShowPair and builds the rows before the code below runs.
            if (cboReceiver.Items.Count > 0 && cboReceiver.SelectedIndex < 0)
                cboReceiver.SelectedIndex = 0;
            // Collects the pair numbers of linked type-1 tools for the selected receiver, which is
            // looked up by the three-digit prefix of its entry. With no entries, nothing is
            // collected and no rows are built here.
            if (cboReceiver.Items.Count > 0)
            foreach (KeyValuePair<int, CyrotecTool.WifiTool> ThisTool in app.Tools.ToolsList[Convert.ToInt16(cboReceiver.SelectedItem.ToString().Substring(0, 3))])
            {
                if (ThisTool.Value.ToolType == 1 && ThisTool.Value.Link == 1)
                {
                    ShowPair.Add(ThisTool.Value.PairNumber);
                }
            }
            // Starts the one-second detect timer only after the combo and ShowPair are set up. The
            // half-second status timer was already enabled in InitializeComponent.
            timerDetect.Start();
        }

        /// <summary>
        /// Removes this window's entries from the parent's Window menu and lowers the parent's
        /// open-form count.
        /// </summary>
        private void frmReceiveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            ToolStripDropDownItem winTSMI = (ToolStripDropDownItem)frmMain.msMain.Items["windowToolStripMenuItem"];

            for (int k = 0; k < winTSMI.DropDownItems.Count; k++)
            {
                // An entry matches only when both its Text and its Tag equal this form's. That is
                // the same Text and Tag pairing that NewfrmTransferToolView gives the child views
                // it opens. For entries whose Text matches, both that entry's Tag and this form's
                // Tag must be non-null, or ToString throws.
                if (winTSMI.DropDownItems[k].Text == this.Text && winTSMI.DropDownItems[k].Tag.ToString() == this.Tag.ToString())
                {
                    winTSMI.DropDownItems.RemoveAt(k);
                }
            }

            // Lowers the same counter whose value NewfrmTransferToolView appends to the titles of
            // the windows it opens.
            frmMain.FormCnt--;
        }

        /// <summary>
        /// Runs when the user picks a receiver, and also when Load picks the first entry. It sends
        /// that receiver a fixed command followed by time data, then recollects ShowPair and
        /// rebuilds the rows.
        /// </summary>
        private void cboReceiver_SelectedIndexChanged(object sender, EventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            int ReceiveList = 0;

            if (cboReceiver.Items.Count > 0 && cboReceiver.SelectedIndex >= 0)
            {
                // Reads the receiver ID from the three-digit prefix. For "005 : ..." this gives 5,
                // which keys both the socket table and the tool list.
                if (cboReceiver.Text.Length > 0)
                    ReceiveList = Convert.ToInt16(cboReceiver.Text.Substring(0, 3));
                // Messages go out only while that receiver's socket reports connected. The rows
                // are rebuilt either way.
                if (frmMain.svr.ListenReceiverSockets[ReceiveList].ReceiveSocket.Connected)
                {
                    // The fixed five-byte command goes first. After a 100 ms pause on the UI
                    // thread, the time bytes built by the parent's TimeCorrection follow on the
                    // same socket, so the two sends stay spaced apart.
                    frmMain.svr.SendMessage(new byte[] { 0x61, 0x06, 0xff, 0x00, 0x99 }, frmMain.svr.ListenReceiverSockets[ReceiveList].ReceiveSocket);
                    Thread.Sleep(100);
                    byte[] TimeData = frmMain.TimeCorrection();
                    frmMain.svr.SendMessage(TimeData, frmMain.svr.ListenReceiverSockets[ReceiveList].ReceiveSocket);
                }
            }

            // ShowPair is rebuilt from scratch for the newly chosen receiver, so the detect tick
            // compares against the pairs of the receiver on screen.
            ShowPair.Clear();
            foreach (KeyValuePair<int, CyrotecTool.WifiTool> ThisTool in app.Tools.ToolsList[Convert.ToInt16(cboReceiver.SelectedItem.ToString().Substring(0, 3))])
            {
                if (ThisTool.Value.ToolType == 1 && ThisTool.Value.Link == 1)
                {
                    ShowPair.Add(ThisTool.Value.PairNumber);
                }
            }
            // CreateUI fills the rows from _Tools, while the list above was read from app.Tools.
            CreateUI();
        }

        /// <summary>
        /// Rebuilds the rows of panReceiver for the receiver chosen in the combo. It disposes the
        /// old rows, adds Compartment disabled group boxes, then enables each box whose pair number
        /// matches a type-1 tool and fills it with a status picture or a set of value labels and
        /// headings.
        /// </summary>
        private void CreateUI()
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            int gbSum = Compartment;
            int ReceiveList = 0;
            int gbCount = 0;
            string strText = string.Empty;

            //Strip size
            myStripWidth = panReceiver.Width;
            // A 35-pixel band at the top of the panel is left free, and the rows are fitted into
            // the remaining height.
            myStripHeight = 35;
            myPanelWidth = panReceiver.Width;
            myPanelHeight = panReceiver.Height - myStripHeight;

            // Space left after Compartment gaps of Compartment pixels, divided by the row count.
            // With a 400-pixel panel: myPanelHeight is 400 - 35 = 365, and gbHeight is (365 - 7 *
            // 7) / 7 = 316 / 7, which is 45 after integer division.
            gbHeight = (myPanelHeight - gbSum * Compartment) / gbSum;
            gbWidth = myPanelWidth;
            Language = frmMain.Language;
            // With no selected entry, the old rows stay as they are and only the visibility at the
            // end is restored.
            if (cboReceiver.Items.Count > 0 && cboReceiver.SelectedIndex >= 0)
            {
                // Removes the previous receiver's rows and every label and picture named after it,
                // and releases them and the labels' own fonts.
                foreach (Control gbOld in panReceiver.Controls.Cast<Control>().ToArray())
                {
                    // Fonts are collected before the box is disposed, because disposing a
                    // container also disposes its child labels and takes them out of its
                    // collection. Only labels are searched, so pictures give up no fonts.
                    Font[] fontsOld = gbOld.Controls.OfType<Label>().Select(l => l.Font).ToArray();
                    gbOld.Dispose();
                    foreach (Font fontOld in fontsOld) fontOld.Dispose();
                }
                panReceiver.Controls.Clear();
                // Hidden while the rows are cleared and rebuilt, and shown again once they are built, so
                // partial layouts are not drawn.
                panReceiver.Visible = false;
                //組頭顯示工具
                if (cboReceiver.Text.Length > 0)
                    ReceiveList = Convert.ToInt16(cboReceiver.Text.Substring(0, 3));
                // Creates the row boxes gbTools01 to gbTools07 first, so the tool loop below can
                // find each row by name. gbCount advances in step with k.
                for (int k = 1; k <= Compartment; k++)     //先把gb產生出來
                {
                    gbCount++;
                    GroupBox gbTools = new GroupBox();
                    gbTools.Name = "gbTools" + k.ToString("D2");
                    gbTools.Text = k.ToString("D2") + " : ";
                    // Each row sits Compartment plus gbHeight minus 2 pixels below the previous
                    // one. With gbHeight 45, row 1 is at y = 3 + 7 + 35 = 45 and row 2 at 45 + 50
                    // = 95. That leaves a 7-pixel gap below each 43-pixel row.
                    gbTools.Location = new Point(3, 3 + Compartment + (myStripHeight + (Compartment + gbHeight - 2) * (gbCount - 1)));
                    gbTools.Width = gbWidth - 6;
                    gbTools.Height = gbHeight - 2;
                    gbTools.Visible = true;
                    // Rows start disabled with a bare "NN : " heading. Only rows whose pair number
                    // matches a type-1 tool are enabled below. The detect tick treats a disabled
                    // row for a pair in ShowPair as a reason to rebuild.
                    gbTools.Enabled = false;
                    panReceiver.Controls.Add(gbTools);
                }
                // Iterates over an array copy of the receiver's tool entries. The receiver ID must
                // be a key of _Tools.ToolsList, or the lookup fails.
                foreach (KeyValuePair<int, CyrotecTool.WifiTool> ThisTool in _Tools.ToolsList[ReceiveList].ToArray())
                {
                    // Only tools with ToolType 1 fill a row. Other tool types leave the rows
                    // untouched.
                    if (ThisTool.Value.ToolType != 1)
                        continue;
                    // Casts every child to GroupBox. panReceiver must therefore hold only group
                    // boxes, which holds here because it is cleared above and only group boxes
                    // are added.
                    foreach (GroupBox gbtoolitem in panReceiver.Controls)
                    {
                        // Finds the row whose name ends with the tool's two-digit pair number.
                        // Pair numbers outside 1 to Compartment match no row and are not shown.
                        if (gbtoolitem.Name == "gbTools" + ThisTool.Value.PairNumber.ToString("D2"))
                        {
                            // Row heading becomes the pair number and the tool's MAC address, and
                            // the row is enabled even if no value controls are added below.
                            gbtoolitem.Text = ThisTool.Value.PairNumber.ToString("D2") + " : " + ThisTool.Value.MacAddress;
                            gbtoolitem.Enabled = true;

                            //基本擰緊機
                            if (ThisTool.Value.Version != null)
                            {
                                // A tool that is not linked keeps an enabled row with its heading
                                // but no value controls. The same happens when Version is null.
                                if (ThisTool.Value.ToolType == 1 && ThisTool.Value.Link == 1)
                                { //基本擰緊機
                                    // The first element of Version picks the layout. At 58 or
                                    // above, the row gets a single status picture, which only the
                                    // half-second tick's "01" records update. Below 58, it gets
                                    // five value labels with headings, which the "03" records
                                    // update.
                                    if (Convert.ToByte(ThisTool.Value.Version[0]) >= 58)				//新版扭力機
                                    {
                                        // Name is "PicR", the receiver ID in three digits, "P" and
                                        // the pair in two digits, for example "PicR002P05". The
                                        // picture is square, 28 pixels shorter than the row, and
                                        // sits at (5, 20).
                                        PictureBox picUPGContro = new PictureBox
                                        {
                                            Name = "PicR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2"),
                                            Location = new Point(5, 20),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BackgroundImage = Green,
                                            BackgroundImageLayout = ImageLayout.Zoom,
                                            Width = gbtoolitem.Height - 28,
                                            Height = gbtoolitem.Height - 28
                                        };
                                        // Only the real-value label and the status picture open
                                        // the detail view. NewfrmTransferToolView relies on the sender
                                        // being one of these two control types.
                                        picUPGContro.Click += new EventHandler(Labels_Click);
                                        // Docking is reset after the picture is added, so it keeps
                                        // the explicit location and size set above.
                                        gbtoolitem.Controls.Add(picUPGContro);
                                        picUPGContro.Dock = DockStyle.None;
                                    }
                                    else																//舊版平台
                                    {
                                        // iLoc is the horizontal room given to the heading placed
                                        // left of a box edge. iSize is its height, and both change
                                        // with language below.
                                        int iSize;
                                        int iLoc = 47;
                                        // The row width is split into eighths. Real fills the
                                        // first eighth, Setting the second, Other the third and
                                        // Count the fourth, and Barcode takes the right half. With
                                        // a row width of 884, each box is 110 pixels wide, and
                                        // every box is 30 pixels shorter than the row, starting at
                                        // y = 29.
                                        Label lblRealContro = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "Real",
                                            Location = new Point(0, 29),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.FixedSingle,
                                            Text = "0000.0",
                                            TextAlign = ContentAlignment.MiddleCenter,
                                            Font = new Font("Stencil Std", 20, FontStyle.Bold),
                                            Width = gbtoolitem.Width / 8,
                                            Height = gbtoolitem.Height - 30
                                        };
                                        // Clicking the real-value box opens the detail view for
                                        // this receiver and pair through Labels_Click.
                                        lblRealContro.Click += new EventHandler(Labels_Click);
                                        gbtoolitem.Controls.Add(lblRealContro);
                                        // Chinese headings take 61 pixels and the English "Real"
                                        // takes 47. That room sets how far left of the box edge
                                        // the heading starts.
                                        if (Language == "zh-TW")
                                        {
                                            strText = "實際值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else if (Language == "zh-CN")
                                        {
                                            strText = "实际值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else
                                        {
                                            strText = "Real";
                                            iLoc = 47;
                                            iSize = 21;
                                        }
                                        // Heading is right-aligned to the end of the first eighth.
                                        // With a row width of 884 and English text, x = 110 - 47 -
                                        // 2 = 61. Its name ends "lbl1", which ModifyUI and the
                                        // status tick use to find it again.
                                        Label lblRealContro1 = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "lbl1",
                                            Location = new Point(gbtoolitem.Width / 8 - iLoc - 2, 18),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.None,
                                            Text = strText,
                                            AutoSize = true,
                                            TextAlign = ContentAlignment.BottomRight,
                                            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold),
                                            Width = iLoc,
                                            Height = iSize
                                        };
                                        gbtoolitem.Controls.Add(lblRealContro1);
                                        // The heading spans y 18 to 39 and the boxes start at y
                                        // 29, so it is brought to the front to stay visible over
                                        // the box it overlaps.
                                        lblRealContro1.BringToFront();

                                        // Setting box in the second eighth. It starts at "0000.0"
                                        // until a status record fills it.
                                        Label lblSettingContro = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "Setting",
                                            Location = new Point(gbtoolitem.Width / 8, 29),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.FixedSingle,
                                            Text = "0000.0",
                                            TextAlign = ContentAlignment.MiddleCenter,
                                            Font = new Font("Stencil Std", 20, FontStyle.Bold),
                                            Width = gbtoolitem.Width / 8,
                                            Height = gbtoolitem.Height - 30
                                        };
                                        gbtoolitem.Controls.Add(lblSettingContro);
                                        if (Language == "zh-TW")
                                        {
                                            strText = "目標值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else if (Language == "zh-CN")
                                        {
                                            strText = "目标值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else
                                        {
                                            strText = "Target";
                                            iLoc = 62;
                                            iSize = 21;
                                        }
                                        // Heading "lbl2" ends at the second eighth. With a row
                                        // width of 884 and English text, x = 220 - 62 - 2 = 156.
                                        Label lblSettingContro1 = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "lbl2",
                                            Location = new Point(2 * (gbtoolitem.Width / 8) - iLoc - 2, 18),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.None,
                                            Text = strText,
                                            AutoSize = true,
                                            TextAlign = ContentAlignment.BottomRight,
                                            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold),
                                            Width = iLoc,
                                            Height = 21
                                        };
                                        gbtoolitem.Controls.Add(lblSettingContro1);
                                        lblSettingContro1.BringToFront();

                                        // Other-value box in the third eighth. The status tick
                                        // fills it from LightState slot 4.
                                        Label lblOtherContro = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "Other",
                                            Location = new Point(2 * (gbtoolitem.Width / 8), 29),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.FixedSingle,
                                            Text = "0000.0",
                                            TextAlign = ContentAlignment.MiddleCenter,
                                            Font = new Font("Stencil Std", 20, FontStyle.Bold),
                                            Width = gbtoolitem.Width / 8,
                                            Height = gbtoolitem.Height - 30
                                        };
                                        gbtoolitem.Controls.Add(lblOtherContro);
                                        if (Language == "zh-TW")
                                        {
                                            strText = "其他值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else if (Language == "zh-CN")
                                        {
                                            strText = "其他值";
                                            iLoc = 61;
                                            iSize = 21;
                                        }
                                        else
                                        {
                                            strText = "Other";
                                            iLoc = 55;
                                            iSize = 21;
                                        }
                                        // Heading "lbl3" ends at the third eighth. It reads
                                        // "Other" here, and ModifyUI and the status tick later
                                        // switch it to an angle or torque wording based on slot 1.
                                        Label lblOtherContro1 = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "lbl3",
                                            Location = new Point(3 * (gbtoolitem.Width / 8) - iLoc - 2, 18),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.None,
                                            Text = strText,
                                            AutoSize = true,
                                            TextAlign = ContentAlignment.BottomRight,
                                            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold),
                                            Width = iLoc,
                                            Height = 21
                                        };
                                        gbtoolitem.Controls.Add(lblOtherContro1);
                                        lblOtherContro1.BringToFront();

                                        // Count box in the fourth eighth. It starts at "00/01",
                                        // and the status tick writes the two count slots as "NN /
                                        // NN".
                                        Label lblCountContro = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "Count",
                                            Location = new Point(3 * (gbtoolitem.Width / 8), 29),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.FixedSingle,
                                            Text = "00/01",
                                            TextAlign = ContentAlignment.MiddleCenter,
                                            Font = new Font("Stencil Std", 20, FontStyle.Bold),
                                            Width = gbtoolitem.Width / 8,
                                            Height = gbtoolitem.Height - 30
                                        };
                                        gbtoolitem.Controls.Add(lblCountContro);
                                        if (Language == "zh-TW")
                                        {
                                            strText = "當前/群組鎖附數";
                                            iLoc = 134;
                                            iSize = 21;
                                        }
                                        else if (Language == "zh-CN")
                                        {
                                            strText = "当前/群组锁附数";
                                            iLoc = 134;
                                            iSize = 21;
                                        }
                                        else
                                        {
                                            strText = "Batch Count";
                                            iLoc = 108;
                                            iSize = 21;
                                        }
                                        // Heading "lbl5" ends at the fourth eighth. The Chinese
                                        // text needs 134 pixels, so with a row width of 884 it
                                        // starts at 440 - 134 - 2 = 304.
                                        Label lblCountContro1 = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "lbl5",
                                            Location = new Point(4 * (gbtoolitem.Width / 8) - iLoc - 2, 18),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.None,
                                            Text = strText,
                                            AutoSize = true,
                                            TextAlign = ContentAlignment.BottomRight,
                                            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold),
                                            Width = iLoc,
                                            Height = 21
                                        };
                                        gbtoolitem.Controls.Add(lblCountContro1);
                                        lblCountContro1.BringToFront();

                                        // Barcode box covers the right half of the row. The status
                                        // tick replaces its placeholder text with the record's
                                        // barcode field.
                                        Label lblBarcodeContro = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "Barcode",
                                            Location = new Point(4 * (gbtoolitem.Width / 8), 29),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.FixedSingle,
                                            Text = "0000.0",
                                            TextAlign = ContentAlignment.MiddleCenter,
                                            Font = new Font("Stencil Std", 20, FontStyle.Bold),
                                            Width = gbtoolitem.Width / 2,
                                            Height = gbtoolitem.Height - 30
                                        };
                                        gbtoolitem.Controls.Add(lblBarcodeContro);
                                        if (Language == "zh-TW")
                                        {
                                            strText = "條碼";
                                            iLoc = 47;
                                            iSize = 21;
                                        }
                                        else if (Language == "zh-CN")
                                        {
                                            strText = "条码";
                                            iLoc = 47;
                                            iSize = 21;
                                        }
                                        else
                                        {
                                            strText = "Barcode";
                                            iLoc = 80;
                                            iSize = 21;
                                        }
                                        // Heading "lbl4" is right-aligned to the row's right edge
                                        // instead of an eighth. With a row width of 884 and
                                        // English text, x = 884 - 80 - 2 = 802.
                                        Label lblBarcodeContro1 = new Label
                                        {
                                            Name = "lblR" + ReceiveList.ToString("D3") + "P" + ThisTool.Value.PairNumber.ToString("D2") + "lbl4",
                                            Location = new Point(gbtoolitem.Width - iLoc - 2, 18),
                                            Visible = true,
                                            BackColor = Color.Transparent,
                                            BorderStyle = BorderStyle.None,
                                            Text = strText,
                                            AutoSize = true,
                                            TextAlign = ContentAlignment.BottomRight,
                                            Font = new Font("Arial Unicode MS", 12, FontStyle.Bold),
                                            Width = iLoc,
                                            Height = iSize
                                        };
                                        gbtoolitem.Controls.Add(lblBarcodeContro1);
                                        lblBarcodeContro1.BringToFront();

                                        // Docking is reset so the two value boxes keep the
                                        // explicit positions set above.
                                        lblRealContro.Dock = DockStyle.None;
                                        lblSettingContro.Dock = DockStyle.None;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shown again after the rebuild. This also runs when nothing is selected, which
            // restores the visibility that an earlier rebuild set to false.
            panReceiver.Visible = true;
        }

        /// <summary>
        /// Rewrites the heading texts and positions of the selected receiver's rows for the current
        /// Language. The detect tick calls it after a language change, right after any rebuild.
        /// Value boxes and pictures keep their content.
        /// </summary>
        private void ModifyUI()
        {
            int ReceiveList = 0;
            // Receiver ID from the combo prefix. Headings of other receivers never match the names
            // built below.
            if (cboReceiver.Text.Length > 0)
                ReceiveList = Convert.ToInt16(cboReceiver.Text.Substring(0, 3));
            foreach (Control arrayCon in panReceiver.Controls)
            {
                if (arrayCon is GroupBox && arrayCon.Visible)
                {
                    foreach (Control innerCon in arrayCon.Controls)
                    {
                        // Pictures are skipped and every other child is cast to Label. That cast
                        // holds because CreateUI adds only labels and pictures to a row.
                        if (innerCon is PictureBox)
                            continue;
                        else
                        {
                            // Tries each pair number from 1 to Compartment against the child's
                            // name, so a heading is matched whatever row it sits in.
                            for (int i = 1; i <= Compartment; i++)
                            {
                                //語系
                                if (((Label)innerCon).Name == "lblR" + ReceiveList.ToString("D3") + "P" + i.ToString("D2") + "lbl1")
                                {
                                    if (Language == "zh-TW")
                                    {
                                        ((Label)innerCon).Text = "實際值";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 61 - 2, 18);
                                    }
                                    else if (Language == "zh-CN")
                                    {
                                        ((Label)innerCon).Text = "实际值";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 61 - 2, 18);
                                    }
                                    else
                                    {
                                        ((Label)innerCon).Text = "Real";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 47 - 2, 18);
                                    }
                                }
                                else if (((Label)innerCon).Name == "lblR" + ReceiveList.ToString("D3") + "P" + i.ToString("D2") + "lbl2")
                                {
                                    if (Language == "zh-TW")
                                    {
                                        ((Label)innerCon).Text = "目標值";
                                        ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 61 - 2, 18);
                                    }
                                    else if (Language == "zh-CN")
                                    {
                                        ((Label)innerCon).Text = "目标值";
                                        ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 61 - 2, 18);
                                    }
                                    else
                                    {
                                        ((Label)innerCon).Text = "Target";
                                        ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 62 - 2, 18);
                                    }
                                }
                                else if (((Label)innerCon).Name == "lblR" + ReceiveList.ToString("D3") + "P" + i.ToString("D2") + "lbl3")
                                {
                                    ((Label)innerCon).Visible = true;
                                    // The "lbl3" heading follows slot 1 of LightState: 0 gives the
                                    // angle wording and anything else the torque wording. The
                                    // position uses the same widths as CreateUI.
                                    if (Language == "zh-TW")
                                    {
                                        if (LightState[ReceiveList, i, 1] == 0)
                                            ((Label)innerCon).Text = "角度值";
                                        else
                                            ((Label)innerCon).Text = "扭力值";
                                        ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 61 - 2, 18);
                                    }
                                    else if (Language == "zh-CN")
                                    {
                                        if (LightState[ReceiveList, i, 1] == 0)
                                            ((Label)innerCon).Text = "角度值";
                                        else
                                            ((Label)innerCon).Text = "扭力值";
                                        ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 61 - 2, 18);
                                    }
                                    else
                                    {
                                        // The English "Angle" takes 55 pixels and "Torque" 62, so
                                        // the heading's start moves with the word to stay
                                        // right-aligned on the third eighth.
                                        if (LightState[ReceiveList, i, 1] == 0)
                                        {
                                            ((Label)innerCon).Text = "Angle";
                                            ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 55 - 2, 18);
                                        }
                                        else
                                        {
                                            ((Label)innerCon).Text = "Torque";
                                            ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 62 - 2, 18);
                                        }
                                    }
                                }
                                else if (((Label)innerCon).Name == "lblR" + ReceiveList.ToString("D3") + "P" + i.ToString("D2") + "lbl4")
                                {
                                    // Barcode heading stays aligned to the row's right edge, using
                                    // 47 pixels for Chinese and 80 for English.
                                    if (Language == "zh-TW")
                                    {
                                        ((Label)innerCon).Text = "條碼";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width - 47 - 2, 18);
                                    }
                                    else if (Language == "zh-CN")
                                    {
                                        ((Label)innerCon).Text = "条码";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width - 47 - 2, 18);
                                    }
                                    else
                                    {
                                        ((Label)innerCon).Text = "Barcode";
                                        ((Label)innerCon).Location = new Point(arrayCon.Width - 80 - 2, 18);
                                    }
                                }
                                else if (((Label)innerCon).Name == "lblR" + ReceiveList.ToString("D3") + "P" + i.ToString("D2") + "lbl5")
                                {
                                    // Count heading ends at the fourth eighth, using 134 pixels
                                    // for Chinese and 108 for English.
                                    if (Language == "zh-TW")
                                    {
                                        ((Label)innerCon).Text = "當前/群組鎖附數";
                                        ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 134 - 2, 18);
                                    }
                                    else if (Language == "zh-CN")
                                    {
                                        ((Label)innerCon).Text = "当前/群组锁附数";
                                        ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 134 - 2, 18);
                                    }
                                    else
                                    {
                                        ((Label)innerCon).Text = "Batch Count";
                                        ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 108 - 2, 18);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Each click starts a new thread and passes it the clicked control. That thread parses the
        /// control's name and then returns to the UI thread to open the view.
        /// </summary>
        private void Labels_Click(object sender, EventArgs e)
        {
            Thread frmToolViewThread = new Thread(NewfrmTransferToolView);
            frmToolViewThread.Start(sender);
        }

        /// <summary>
        /// Opens a frmTransferToolView for the receiver and pair encoded in the clicked control's
        /// name, after checking that the pair exists in the parent's tool list. Any sender that is
        /// not a Label is cast to PictureBox.
        /// </summary>
        private void NewfrmTransferToolView(object sender)
        {
            int ThisReceive;
            int ThisTool;
            bool bToolPairFlg = false;
            if (sender is Label)
            {
                Label lblChecktool = (Label)sender;
                // Both name prefixes, "lblR" and "PicR", are four characters long, so the receiver
                // sits at index 4 and the pair at index 8. For "lblR002P05Real" this gives
                // receiver 2 and pair 5.
                ThisReceive = Convert.ToUInt16(lblChecktool.Name.ToString().Substring(4, 3));
                ThisTool = Convert.ToUInt16(lblChecktool.Name.ToString().Substring(8, 2));
            }
            else
            {
                PictureBox picChecktool = (PictureBox)sender;
                ThisReceive = Convert.ToUInt16(picChecktool.Name.ToString().Substring(4, 3));
                ThisTool = Convert.ToUInt16(picChecktool.Name.ToString().Substring(8, 2));
            }
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            // The count is raised before the check so the new window's title can carry it, and it
            // is lowered again if the pair is not found.
            frmMain.FormCnt++;
            // The receiver ID must be a key of the parent's tool list, or this lookup fails on the
            // worker thread.
            foreach (KeyValuePair<int, CyrotecTool.WifiTool> SearchTool in frmMain.Tools.ToolsList[ThisReceive])
            {
                if (SearchTool.Value.PairNumber == ThisTool)
                {
                    bToolPairFlg = true;
                    break;
                }
            }
            if (!bToolPairFlg)
            {
                frmMain.FormCnt--;
                // The warning box is shown from the worker thread, after the count has been
                // restored.
                MessageBox.Show("This tool point has not matched the tool", "Warning...", MessageBoxButtons.OK);
                return;
            }
            else
            {
                // Creating the form and editing the menu are run on the UI thread through Invoke,
                // and the worker waits until they finish.
                this.Invoke((MethodInvoker)delegate
                {
                    frmTransferToolView childForm = new frmTransferToolView();
                    childForm.ThisReceive = ThisReceive;
                    childForm.ThisTool = ThisTool;
                    childForm.MdiParent = MdiParent;
                    // Tag is set from the original title before Text gets the " - N" suffix, so
                    // both end up equal. With FormCnt 3, both end with " - 3", which is the pair
                    // FormClosing matches on.
                    childForm.Tag = childForm.Text + " - " + frmMain.FormCnt;
                    childForm.Text = childForm.Text + " - " + frmMain.FormCnt;
                    childForm.Show();

                    ToolStripDropDownItem winTSMI = (ToolStripDropDownItem)frmMain.msMain.Items["windowToolStripMenuItem"];
                    // Adds a Window menu entry titled like the new form and wired to the parent's
                    // menu click handler, then finds it again by that title.
                    winTSMI.DropDownItems.Add(childForm.Text, null, frmMain.WindowsMenu_Click);
                    for (int i = 0; i < winTSMI.DropDownItems.Count; i++)
                    {
                        if (winTSMI.DropDownItems[i].Text == childForm.Text)
                        {
                            winTSMI.DropDownItems[i].Tag = childForm.Text;
                            // The entry for the new form is tagged with its title, named
                            // "frmTransferToolView" and shown checked.
                            winTSMI.DropDownItems[i].Name = "frmTransferToolView";
                            ((ToolStripMenuItem)winTSMI.DropDownItems[i]).CheckOnClick = true;
                            ((ToolStripMenuItem)winTSMI.DropDownItems[i]).Checked = true;
                        }
                        else
                        {
                            // Every other entry that carries a Tag is unchecked, so only the
                            // newest view is marked. Such entries are cast to ToolStripMenuItem.
                            if (winTSMI.DropDownItems[i].Tag != null)
                            {
                                ((ToolStripMenuItem)winTSMI.DropDownItems[i]).Checked = false;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Every 500 ms, empties the parent's WorkStatus queue. It stores each record in LightState
        /// and repaints the labels or picture whose name carries that record's receiver and pair.
        /// Records for receivers not on screen are still stored.
        /// </summary>
        private void timerToolsLight_Tick(object sender, EventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            int ConnectID;
            int ToolID;
            List<string> receiveData;
            string WorkNum = string.Empty;
            string strR;
            string Barcode = string.Empty;

            try
            {
                Language = frmMain.Language;
                // Nothing is drained while no receiver is counted, so records stay queued until
                // one comes online.
                if (Receive_Count > 0)
                {
                    #region WorkStatus

                    // Count is checked outside the lock, and only Dequeue runs inside it. Each
                    // record is a list of strings with the work number at 0, the receiver ID at 1
                    // and the pair at 2.
                    while (frmMain.WorkStatus.Count > 0)
                    {
                        lock (frmMain.WorkStatus)
                        {
                            receiveData = frmMain.WorkStatus.Dequeue();
                        }

                        // Long records carry the mode at 3, the light at 4, real, setting and
                        // other at 5 to 7, the barcode at 8 and the two count parts at 9 and 10.
                        // Short records carry only the light at 3.
                        if (receiveData.Count > 5)
                        {
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 0] = Convert.ToInt16(receiveData[4]);  //light
                            // A mode field of exactly "T" stores 0 in slot 1, and anything else
                            // stores 1. That flag picks the number format and the "lbl3" heading
                            // wording.
                            if (receiveData[3] == "T")
                                LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 1] = 0;   //Torque
                            else
                                LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 1] = 1;   //Angle
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 2] = Convert.ToInt16(receiveData[5]);   //real
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 3] = Convert.ToInt16(receiveData[6]);   //setting
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 4] = Convert.ToInt16(receiveData[7]);   //Other
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 5] = Convert.ToInt16(receiveData[9]);   //Count
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 6] = Convert.ToInt16(receiveData[10]);   //Count
                            // Barcode keeps its value for the rest of this tick, so a later short
                            // record in the same tick reuses it.
                            Barcode = receiveData[8];
                        }
                        else
                            LightState[Convert.ToInt16(receiveData[1]), Convert.ToInt16(receiveData[2]), 0] = Convert.ToInt16(receiveData[3]);

                        // The parsed IDs pick which control names count as matches. Values outside
                        // the LightState bounds throw before this point and end the tick.
                        ConnectID = Convert.ToInt16(receiveData[1]);
                        ToolID = Convert.ToInt16(receiveData[2]);
                        WorkNum = receiveData[0];
                        // Every visible row and child is scanned for each record. Names already
                        // hold the receiver and pair, so only one row's controls change.
                        foreach (Control arrayCon in panReceiver.Controls)
                        {
                            if (arrayCon is GroupBox && arrayCon.Visible)
                            {
                                foreach (Control innerCon in arrayCon.Controls)
                                {
                                    // Work number "03" updates the value labels and headings, and
                                    // "01" updates the status picture. Any other number only
                                    // updates LightState.
                                    if (WorkNum == "03")
                                    {
                                        if ((innerCon is Label) && innerCon.Visible)
                                        {
                                            //實際值 0115 modify
                                            if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "Real")
                                            {
                                                // With slot 1 at 0, the value is padded to five
                                                // digits and a point is put before the last digit:
                                                // 1234 becomes "01234" and then "0123.4". With slot
                                                // 1 at 1, it is shown as four digits, so 1234 stays
                                                // "1234" and 7 becomes "0007".
                                                if (LightState[ConnectID, ToolID, 1] == 0)
                                                {
                                                    strR = LightState[ConnectID, ToolID, 2].ToString().PadLeft(5, '0').Insert(LightState[ConnectID, ToolID, 2].ToString().PadLeft(5, '0').Length - 1, ".");
                                                    ((Label)innerCon).Text = strR;
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = LightState[ConnectID, ToolID, 2].ToString("0000");
                                                }
                                                // A light value of 2 turns the text red, and any
                                                // other value turns it green.
                                                if (LightState[ConnectID, ToolID, 0] == 2)
                                                    ((Label)innerCon).ForeColor = Color.Red;
                                                else
                                                    ((Label)innerCon).ForeColor = Color.Green;
                                            }
                                            //語系
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "lbl1")
                                            {
                                                // Headings are rewritten on each "03" record, so a
                                                // language change shows up on the next record even
                                                // before the detect tick runs.
                                                if (Language == "zh-TW")
                                                {
                                                    ((Label)innerCon).Text = "實際值";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 61 - 2, 18);
                                                }
                                                else if (Language == "zh-CN")
                                                {
                                                    ((Label)innerCon).Text = "实际值";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 61 - 2, 18);
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = "Real";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width / 8 - 47 - 2, 18);
                                                }
                                            }
                                            //設定值 0115 modify
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "Setting")
                                            {
                                                // Setting uses the same rule as the real value: a
                                                // point before the last digit when slot 1 is 0, and
                                                // four plain digits otherwise.
                                                if (LightState[ConnectID, ToolID, 1] == 0)  //1:角度
                                                {
                                                    strR = LightState[ConnectID, ToolID, 3].ToString().PadLeft(5, '0').Insert(LightState[ConnectID, ToolID, 3].ToString().PadLeft(5, '0').Length - 1, ".");
                                                    ((Label)innerCon).Text = strR;
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = LightState[ConnectID, ToolID, 3].ToString("0000");
                                                }
                                                if (LightState[ConnectID, ToolID, 0] == 2)
                                                    ((Label)innerCon).ForeColor = Color.Red;
                                                else
                                                    ((Label)innerCon).ForeColor = Color.Green;
                                            }
                                            //語系
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "lbl2")
                                            {
                                                if (Language == "zh-TW")
                                                {
                                                    ((Label)innerCon).Text = "目標值";
                                                    ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 61 - 2, 18);
                                                }
                                                else if (Language == "zh-CN")
                                                {
                                                    ((Label)innerCon).Text = "目标值";
                                                    ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 61 - 2, 18);
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = "Target";
                                                    ((Label)innerCon).Location = new Point(2 * (arrayCon.Width / 8) - 62 - 2, 18);
                                                }
                                            }
                                            //其他值 0115 modify
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "Other")
                                            {
                                                // Other uses the opposite rule from real and
                                                // setting. It gets the point form when slot 1 is 1
                                                // and four plain digits when slot 1 is 0.
                                                if (LightState[ConnectID, ToolID, 1] == 1) //1:扭力
                                                {
                                                    strR = LightState[ConnectID, ToolID, 4].ToString().PadLeft(5, '0').Insert(LightState[ConnectID, ToolID, 3].ToString().PadLeft(5, '0').Length - 1, ".");
                                                    ((Label)innerCon).Text = strR;
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = LightState[ConnectID, ToolID, 4].ToString("0000");
                                                }
                                                if (LightState[ConnectID, ToolID, 0] == 2)
                                                    ((Label)innerCon).ForeColor = Color.Red;
                                                else
                                                    ((Label)innerCon).ForeColor = Color.Green;
                                            }
                                            //語系
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "lbl3")
                                            {
                                                ((Label)innerCon).Visible = true;
                                                // The "lbl3" heading is made visible and reworded
                                                // from slot 1, matching ModifyUI.
                                                if (Language == "zh-TW")
                                                {
                                                    if (LightState[ConnectID, ToolID, 1] == 0)
                                                        ((Label)innerCon).Text = "角度值";
                                                    else
                                                        ((Label)innerCon).Text = "扭力值";
                                                    ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 61 - 2, 18);
                                                }
                                                else if (Language == "zh-CN")
                                                {
                                                    if (LightState[ConnectID, ToolID, 1] == 0)
                                                        ((Label)innerCon).Text = "角度值";
                                                    else
                                                        ((Label)innerCon).Text = "扭力值";
                                                    ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 61 - 2, 18);
                                                }
                                                else
                                                {
                                                    if (LightState[ConnectID, ToolID, 1] == 0)
                                                    {
                                                        ((Label)innerCon).Text = "Angle";
                                                        ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 55 - 2, 18);
                                                    }
                                                    else
                                                    {
                                                        ((Label)innerCon).Text = "Torque";
                                                        ((Label)innerCon).Location = new Point(3 * (arrayCon.Width / 8) - 62 - 2, 18);
                                                    }
                                                }
                                            }
                                            //鎖附數
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "Count")
                                            {
                                                // Count shows both slots as two digits joined by " /
                                                // ". For example, 3 and 10 give "03 / 10".
                                                strR = LightState[ConnectID, ToolID, 5].ToString("D2") + " / " + LightState[ConnectID, ToolID, 6].ToString("D2");
                                                ((Label)innerCon).Text = strR;
                                            }
                                            //語系
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "lbl5")
                                            {
                                                if (Language == "zh-TW")
                                                {
                                                    ((Label)innerCon).Text = "當前/群組鎖附數";
                                                    ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 134 - 2, 18);
                                                }
                                                else if (Language == "zh-CN")
                                                {
                                                    ((Label)innerCon).Text = "当前/群组锁附数";
                                                    ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 134 - 2, 18);
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = "Batch Count";
                                                    ((Label)innerCon).Location = new Point(4 * (arrayCon.Width / 8) - 108 - 2, 18);
                                                }
                                            }
                                            //條碼
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "Barcode")
                                            {
                                                ((Label)innerCon).Text = Barcode;
                                            }
                                            //語系
                                            else if (((Label)innerCon).Name == "lblR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2") + "lbl4")
                                            {
                                                if (Language == "zh-TW")
                                                {
                                                    ((Label)innerCon).Text = "條碼";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width - 47 - 2, 18);
                                                }
                                                else if (Language == "zh-CN")
                                                {
                                                    ((Label)innerCon).Text = "条码";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width - 47 - 2, 18);
                                                }
                                                else
                                                {
                                                    ((Label)innerCon).Text = "Barcode";
                                                    ((Label)innerCon).Location = new Point(arrayCon.Width - 80 - 2, 18);
                                                }
                                            }
                                        }
                                    }
                                    else if (WorkNum == "01")
                                    {
                                        // For "01" records, only the visible picture named for
                                        // this receiver and pair changes.
                                        if ((innerCon is PictureBox) && innerCon.Visible)
                                        {
                                            if (((PictureBox)innerCon).Name == "PicR" + ConnectID.ToString("D3") + "P" + ToolID.ToString("D2"))
                                            {
                                                // A light value of 1 shows the green image, and any
                                                // other value shows red.
                                                if (LightState[ConnectID, ToolID, 0] == 1)
                                                    ((PictureBox)innerCon).BackgroundImage = Green;
                                                else
                                                    ((PictureBox)innerCon).BackgroundImage = Red;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    #endregion
                }

            }
            catch (Exception error)
            {
                // On any failure the message, or its inner exception's message, is written to the
                // console and the parent's event log. The current record is lost, and the rest of
                // the queue waits for the next tick.
                string ExMsg = error.InnerException != null ? error.InnerException.Message : error.Message;
                Console.WriteLine("[timerToolsLight_Tick] Error :" + ExMsg);
                frmMain.Event_Log_Save(error, "Receive", "[timerToolsLight_Tick]");
            }
        }

        /// <summary>
        /// Every second, notes a language change, recounts online receivers, and reconciles
        /// ShowPair with the linked type-1 tools of the receiver shown. It then calls CreateUI if
        /// the pairs changed or a shown pair's row is disabled, and ModifyUI if the language
        /// changed.
        /// </summary>
        private void timerDetect_Tick(object sender, EventArgs e)
        {
            frmAppMain frmMain = (frmAppMain)this.MdiParent;
            bool chkFlag = false;
            try
            {
                // Language is refreshed by the status tick and by CreateUI, so a change is noticed
                // here on the first detect tick after one of those runs.
                if (bLanguage != Language)
                {
                    bLanguage = Language;
                    ChangeFlag = true;
                }

                ModifyFlag = false;
                chkFlag = false;
                // With no server object, the count drops to 0 and the tick returns early, so
                // neither a rebuild nor a relabel happens.
                if (frmMain.SVR != null)
                {
                    Receive_Count = 0;
                    foreach (KeyValuePair<int, ReceiveConnect> ReceiveItem in frmMain.SVR.ListenReceiverSockets)
                    {
                        if (ReceiveItem.Value.OnlineFlag)
                        {
                            Receive_Count++;
                            if (frmMain.Tools != null)
                            {
                                Receive_Tools_Count = frmMain.Tools.ToolsList.Count();
                                // ShowPair holds the pairs of the receiver shown, so only its tools are compared.
                                if (frmMain.Tools.ToolsList.ContainsKey(ReceiveItem.Value.iClientID) && cboReceiver.Text.StartsWith(ReceiveItem.Value.iClientID.ToString("D3") + " : "))
                                {
                                    // Only the receiver whose ID prefix matches the combo text is
                                    // reconciled, as long as the tool list has an entry for it.
                                    foreach (KeyValuePair<int, CyrotecTool.WifiTool> ToolsItem in frmMain.Tools.ToolsList[ReceiveItem.Value.iClientID])
                                    {
                                        if (ToolsItem.Value.ToolType != 1)
                                            continue;
                                        if (ShowPair.Count > 0)
                                        {

                                            chkFlag = false;
                                            foreach (int pairItem in ShowPair)
                                            {
                                                if (pairItem == ToolsItem.Value.PairNumber)
                                                {
                                                    chkFlag = true;
                                                    break;
                                                }
                                            }
                                            // A linked pair missing from ShowPair is added and
                                            // forces a rebuild.
                                            if (!chkFlag)
                                            {
                                                if (ToolsItem.Value.Link == 1)
                                                {
                                                    ShowPair.Add(ToolsItem.Value.PairNumber);
                                                    ModifyFlag = true;
                                                }
                                            }
                                            else
                                            {
                                                // A listed pair whose Link is 0 is removed and
                                                // forces a rebuild. Link values other than 0 and 1
                                                // neither add nor remove a pair.
                                                if (ToolsItem.Value.Link == 0)
                                                {
                                                    ShowPair.Remove(ToolsItem.Value.PairNumber);
                                                    ModifyFlag = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An empty list takes every linked type-1 pair, which
                                            // covers a receiver that had no linked tools before.
                                            if (ToolsItem.Value.Link == 1)
                                            {
                                                ShowPair.Add(ToolsItem.Value.PairNumber);
                                                ModifyFlag = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Also rebuilds when a pair in ShowPair still has a disabled row, as happens
                    // when a tool links before its Version is known. Every child of panReceiver is
                    // cast to GroupBox here.
                    foreach (GroupBox gbToolItem in panReceiver.Controls)
                    {
                        if (ModifyFlag)
                            break;
                        foreach (int ToolItem in ShowPair)
                        {
                            if (gbToolItem.Name == "gbTools" + ToolItem.ToString("D2"))
                            {
                                if (!gbToolItem.Enabled)
                                {
                                    ModifyFlag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Receive_Count = 0;
                    return;
                }
                // Rebuild runs before the relabel, so ModifyUI rewrites the headings of the new
                // rows in the same tick.
                if (ModifyFlag)
                {
                    CreateUI();
                }
                if (ChangeFlag)
                {
                    ChangeFlag = false;
                    ModifyUI();
                }
            }
            catch (Exception error)
            {
                // Errors are logged the same way as in the status tick, and the next tick starts
                // again with both flags as they were left.
                string ExMsg = error.InnerException != null ? error.InnerException.Message : error.Message;
                Console.WriteLine("[timerDetect_Tick] Error :" + ExMsg);
                frmMain.Event_Log_Save(error, "Receive", "[timerDetect_Tick]");
            }
        }
    }
}
