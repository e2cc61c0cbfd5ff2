/*
 * An MDI child that shows frmAppMain's receiver links and known tools in two read-only grids,
 * rebuilt from scratch on load and on each timer tick. It copies each shared collection with
 * ToArray before iterating. On closing it removes its own Window menu entry and resets the
 * parent's form count and debug flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    /// <summary>
    /// The communication state that frmAppMain holds: its receivers and their tools, refreshed while open.
    /// </summary>
    public partial class frmDebug : Form
    {
        private frmAppMain app;

        public frmDebug()
        {
            InitializeComponent();
        }

        private void frmDebug_Load(object sender, EventArgs e)
        {
            // The form must be shown as a child of frmAppMain, or app stays null and both
            // ShowState and the closing handler throw.
            app = (frmAppMain)this.MdiParent;
            Icon = new CompanyIcon().ShowCompanyIcon(frmLogin.AppCompany);
            ShowState();
        }

        private void frmDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            ToolStripDropDownItem winTSMI = (ToolStripDropDownItem)app.msMain.Items["windowToolStripMenuItem"];
            // Walks backwards so RemoveAt does not shift entries still to be checked. A match
            // needs both the text and the Tag to agree.
            for (int i = winTSMI.DropDownItems.Count - 1; i >= 0; i--)
            {
                if (winTSMI.DropDownItems[i].Text == this.Text && winTSMI.DropDownItems[i].Tag.ToString() == this.Tag.ToString())
                    winTSMI.DropDownItems.RemoveAt(i);
            }
            app.FormCnt--;
            app.DebugFlag = false;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            ShowState();
        }

        private void ShowState()
        {
            dbGVReceivers.Rows.Clear();
            dbGVTools.Rows.Clear();
            // Until the parent has created them, the grids stay empty.
            if (app.SVR == null)
                return;
            foreach (var receiver in app.SVR.ListenReceiverSockets.Values.ToArray())
                dbGVReceivers.Rows.Add(receiver.iClientID, receiver.ReceiveIP, receiver.ReceiveName, receiver.NetType == 0 ? "Ethernet" : "Wi-Fi",
                    receiver.OnlineFlag, receiver.dTimer.ToString("yyyy/MM/dd HH:mm:ss"));
            if (app.Tools == null)
                return;
            foreach (var tools in app.Tools.ToolsList.ToArray())
                foreach (CyrotecTool.WifiTool tool in tools.Value.Values.ToArray())
                    dbGVTools.Rows.Add(tool.Client, tool.PairNumber, tool.ToolType, tool.MacAddress, tool.Version, tool.Link, tool.MemorySize, tool.NumberCount);
        }
    }
}
