using System.Windows.Forms;

namespace DralaVex
{
    public partial class frmInternet : Form
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 表單設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInternet));
            this.panInternet = new System.Windows.Forms.Panel();
            this.panBody = new System.Windows.Forms.Panel();
            this.dbGVReceiverIP = new System.Windows.Forms.DataGridView();
            this.panBtn = new System.Windows.Forms.Panel();
            this.txtNetMemo = new System.Windows.Forms.TextBox();
            this.panTop = new System.Windows.Forms.Panel();
            this.tabNetSetting = new System.Windows.Forms.TabControl();
            this.tabInternet = new System.Windows.Forms.TabPage();
            this.panTabInternet = new System.Windows.Forms.Panel();
            this.btnNetClear = new System.Windows.Forms.Button();
            this.btnNetDelete = new System.Windows.Forms.Button();
            this.btnNetUpdate = new System.Windows.Forms.Button();
            this.btnNetAdd = new System.Windows.Forms.Button();
            this.btnNetFind = new System.Windows.Forms.Button();
            this.gbNetReceiver = new System.Windows.Forms.GroupBox();
            this.txtNetReceiverName = new System.Windows.Forms.TextBox();
            this.lblNetReceiverName = new System.Windows.Forms.Label();
            this.txtNetReceiverIP_D = new System.Windows.Forms.TextBox();
            this.lblNetDot3 = new System.Windows.Forms.Label();
            this.txtNetReceiverIP_C = new System.Windows.Forms.TextBox();
            this.lblNetDot2 = new System.Windows.Forms.Label();
            this.txtNetReceiverIP_B = new System.Windows.Forms.TextBox();
            this.lblNetDot1 = new System.Windows.Forms.Label();
            this.txtNetReceiverIP_A = new System.Windows.Forms.TextBox();
            this.lblNetReceiverIP = new System.Windows.Forms.Label();
            this.gbNet = new System.Windows.Forms.GroupBox();
            this.txtNetDNS2 = new System.Windows.Forms.TextBox();
            this.txtNetDNS1 = new System.Windows.Forms.TextBox();
            this.lblNetDNS1 = new System.Windows.Forms.Label();
            this.txtNetGateway = new System.Windows.Forms.TextBox();
            this.lblNetGateway = new System.Windows.Forms.Label();
            this.txtNetMask = new System.Windows.Forms.TextBox();
            this.lblNetMask = new System.Windows.Forms.Label();
            this.txtNetIP = new System.Windows.Forms.TextBox();
            this.lblNetIP = new System.Windows.Forms.Label();
            this.tabWifi = new System.Windows.Forms.TabPage();
            this.panWiFi = new System.Windows.Forms.Panel();
            this.btnWiFiClear = new System.Windows.Forms.Button();
            this.btnWiFiScan = new System.Windows.Forms.Button();
            this.btnWifiDelete = new System.Windows.Forms.Button();
            this.btnWifiUpdate = new System.Windows.Forms.Button();
            this.btnWifiAdd = new System.Windows.Forms.Button();
            this.btnWifiFind = new System.Windows.Forms.Button();
            this.gbWiFiReceiver = new System.Windows.Forms.GroupBox();
            this.txtWiFiReceiverName = new System.Windows.Forms.TextBox();
            this.lblWiFiReceiverName = new System.Windows.Forms.Label();
            this.txtWiFiReceiverIP_D = new System.Windows.Forms.TextBox();
            this.lblWiFiDot3 = new System.Windows.Forms.Label();
            this.txtWiFiReceiverIP_C = new System.Windows.Forms.TextBox();
            this.lblWiFiDot2 = new System.Windows.Forms.Label();
            this.txtWiFiReceiverIP_B = new System.Windows.Forms.TextBox();
            this.lblWiFiDot1 = new System.Windows.Forms.Label();
            this.txtWiFiReceiverIP_A = new System.Windows.Forms.TextBox();
            this.lblWiFiReceiverIP = new System.Windows.Forms.Label();
            this.gbWiFi = new System.Windows.Forms.GroupBox();
            this.txtWiFiDNS2 = new System.Windows.Forms.TextBox();
            this.txtWiFiDNS1 = new System.Windows.Forms.TextBox();
            this.lblWiFiDNS = new System.Windows.Forms.Label();
            this.txtWiFiGateway = new System.Windows.Forms.TextBox();
            this.lblWiFiGateway = new System.Windows.Forms.Label();
            this.txtWiFiMask = new System.Windows.Forms.TextBox();
            this.lblWiFiMask = new System.Windows.Forms.Label();
            this.txtWiFiIP = new System.Windows.Forms.TextBox();
            this.lblWiFiIP = new System.Windows.Forms.Label();
            this.Col01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panInternet.SuspendLayout();
            this.panBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbGVReceiverIP)).BeginInit();
            this.panBtn.SuspendLayout();
            this.panTop.SuspendLayout();
            this.tabNetSetting.SuspendLayout();
            this.tabInternet.SuspendLayout();
            this.panTabInternet.SuspendLayout();
            this.gbNetReceiver.SuspendLayout();
            this.gbNet.SuspendLayout();
            this.tabWifi.SuspendLayout();
            this.panWiFi.SuspendLayout();
            this.gbWiFiReceiver.SuspendLayout();
            this.gbWiFi.SuspendLayout();
            this.SuspendLayout();
            // 
            // panInternet
            // 
            this.panInternet.Controls.Add(this.panBody);
            this.panInternet.Controls.Add(this.panBtn);
            this.panInternet.Controls.Add(this.panTop);
            resources.ApplyResources(this.panInternet, "panInternet");
            this.panInternet.Name = "panInternet";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.dbGVReceiverIP);
            resources.ApplyResources(this.panBody, "panBody");
            this.panBody.Name = "panBody";
            // 
            // dbGVReceiverIP
            // 
            this.dbGVReceiverIP.AllowUserToAddRows = false;
            this.dbGVReceiverIP.AllowUserToDeleteRows = false;
            this.dbGVReceiverIP.AllowUserToResizeColumns = false;
            this.dbGVReceiverIP.AllowUserToResizeRows = false;
            this.dbGVReceiverIP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVReceiverIP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dbGVReceiverIP.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVReceiverIP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbGVReceiverIP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col01,
            this.Col02,
            this.Col03,
            this.Col04});
            resources.ApplyResources(this.dbGVReceiverIP, "dbGVReceiverIP");
            this.dbGVReceiverIP.MultiSelect = false;
            this.dbGVReceiverIP.Name = "dbGVReceiverIP";
            this.dbGVReceiverIP.ReadOnly = true;
            this.dbGVReceiverIP.RowHeadersVisible = false;
            this.dbGVReceiverIP.RowTemplate.Height = 27;
            this.dbGVReceiverIP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // panBtn
            // 
            this.panBtn.Controls.Add(this.txtNetMemo);
            resources.ApplyResources(this.panBtn, "panBtn");
            this.panBtn.Name = "panBtn";
            // 
            // txtNetMemo
            // 
            resources.ApplyResources(this.txtNetMemo, "txtNetMemo");
            this.txtNetMemo.Name = "txtNetMemo";
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.tabNetSetting);
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // tabNetSetting
            // 
            this.tabNetSetting.Controls.Add(this.tabInternet);
            this.tabNetSetting.Controls.Add(this.tabWifi);
            resources.ApplyResources(this.tabNetSetting, "tabNetSetting");
            this.tabNetSetting.Name = "tabNetSetting";
            this.tabNetSetting.SelectedIndex = 0;
            this.tabNetSetting.SelectedIndexChanged += new System.EventHandler(this.tabNetSetting_SelectedIndexChanged);
            // 
            // tabInternet
            // 
            this.tabInternet.Controls.Add(this.panTabInternet);
            resources.ApplyResources(this.tabInternet, "tabInternet");
            this.tabInternet.Name = "tabInternet";
            this.tabInternet.UseVisualStyleBackColor = true;
            // 
            // panTabInternet
            // 
            this.panTabInternet.Controls.Add(this.btnNetClear);
            this.panTabInternet.Controls.Add(this.btnNetDelete);
            this.panTabInternet.Controls.Add(this.btnNetUpdate);
            this.panTabInternet.Controls.Add(this.btnNetAdd);
            this.panTabInternet.Controls.Add(this.btnNetFind);
            this.panTabInternet.Controls.Add(this.gbNetReceiver);
            this.panTabInternet.Controls.Add(this.gbNet);
            resources.ApplyResources(this.panTabInternet, "panTabInternet");
            this.panTabInternet.Name = "panTabInternet";
            // 
            // btnNetClear
            // 
            resources.ApplyResources(this.btnNetClear, "btnNetClear");
            this.btnNetClear.Name = "btnNetClear";
            this.btnNetClear.UseVisualStyleBackColor = true;
            this.btnNetClear.Click += new System.EventHandler(this.btnNetClear_Click);
            // 
            // btnNetDelete
            // 
            resources.ApplyResources(this.btnNetDelete, "btnNetDelete");
            this.btnNetDelete.Name = "btnNetDelete";
            this.btnNetDelete.UseVisualStyleBackColor = true;
            this.btnNetDelete.Click += new System.EventHandler(this.btnNetDelete_Click);
            // 
            // btnNetUpdate
            // 
            resources.ApplyResources(this.btnNetUpdate, "btnNetUpdate");
            this.btnNetUpdate.Name = "btnNetUpdate";
            this.btnNetUpdate.UseVisualStyleBackColor = true;
            this.btnNetUpdate.Click += new System.EventHandler(this.btnNetUpdate_Click);
            // 
            // btnNetAdd
            // 
            resources.ApplyResources(this.btnNetAdd, "btnNetAdd");
            this.btnNetAdd.Name = "btnNetAdd";
            this.btnNetAdd.UseVisualStyleBackColor = true;
            this.btnNetAdd.Click += new System.EventHandler(this.btnNetAdd_Click);
            // 
            // btnNetFind
            // 
            resources.ApplyResources(this.btnNetFind, "btnNetFind");
            this.btnNetFind.Name = "btnNetFind";
            this.btnNetFind.UseVisualStyleBackColor = true;
            this.btnNetFind.Click += new System.EventHandler(this.btnNetFind_Click);
            // 
            // gbNetReceiver
            // 
            this.gbNetReceiver.Controls.Add(this.txtNetReceiverName);
            this.gbNetReceiver.Controls.Add(this.lblNetReceiverName);
            this.gbNetReceiver.Controls.Add(this.txtNetReceiverIP_D);
            this.gbNetReceiver.Controls.Add(this.lblNetDot3);
            this.gbNetReceiver.Controls.Add(this.txtNetReceiverIP_C);
            this.gbNetReceiver.Controls.Add(this.lblNetDot2);
            this.gbNetReceiver.Controls.Add(this.txtNetReceiverIP_B);
            this.gbNetReceiver.Controls.Add(this.lblNetDot1);
            this.gbNetReceiver.Controls.Add(this.txtNetReceiverIP_A);
            this.gbNetReceiver.Controls.Add(this.lblNetReceiverIP);
            resources.ApplyResources(this.gbNetReceiver, "gbNetReceiver");
            this.gbNetReceiver.Name = "gbNetReceiver";
            this.gbNetReceiver.TabStop = false;
            // 
            // txtNetReceiverName
            // 
            resources.ApplyResources(this.txtNetReceiverName, "txtNetReceiverName");
            this.txtNetReceiverName.Name = "txtNetReceiverName";
            // 
            // lblNetReceiverName
            // 
            resources.ApplyResources(this.lblNetReceiverName, "lblNetReceiverName");
            this.lblNetReceiverName.Name = "lblNetReceiverName";
            // 
            // txtNetReceiverIP_D
            // 
            resources.ApplyResources(this.txtNetReceiverIP_D, "txtNetReceiverIP_D");
            this.txtNetReceiverIP_D.Name = "txtNetReceiverIP_D";
            this.txtNetReceiverIP_D.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblNetDot3
            // 
            resources.ApplyResources(this.lblNetDot3, "lblNetDot3");
            this.lblNetDot3.Name = "lblNetDot3";
            // 
            // txtNetReceiverIP_C
            // 
            resources.ApplyResources(this.txtNetReceiverIP_C, "txtNetReceiverIP_C");
            this.txtNetReceiverIP_C.Name = "txtNetReceiverIP_C";
            this.txtNetReceiverIP_C.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblNetDot2
            // 
            resources.ApplyResources(this.lblNetDot2, "lblNetDot2");
            this.lblNetDot2.Name = "lblNetDot2";
            // 
            // txtNetReceiverIP_B
            // 
            resources.ApplyResources(this.txtNetReceiverIP_B, "txtNetReceiverIP_B");
            this.txtNetReceiverIP_B.Name = "txtNetReceiverIP_B";
            this.txtNetReceiverIP_B.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblNetDot1
            // 
            resources.ApplyResources(this.lblNetDot1, "lblNetDot1");
            this.lblNetDot1.Name = "lblNetDot1";
            // 
            // txtNetReceiverIP_A
            // 
            resources.ApplyResources(this.txtNetReceiverIP_A, "txtNetReceiverIP_A");
            this.txtNetReceiverIP_A.Name = "txtNetReceiverIP_A";
            this.txtNetReceiverIP_A.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblNetReceiverIP
            // 
            resources.ApplyResources(this.lblNetReceiverIP, "lblNetReceiverIP");
            this.lblNetReceiverIP.Name = "lblNetReceiverIP";
            // 
            // gbNet
            // 
            this.gbNet.Controls.Add(this.txtNetDNS2);
            this.gbNet.Controls.Add(this.txtNetDNS1);
            this.gbNet.Controls.Add(this.lblNetDNS1);
            this.gbNet.Controls.Add(this.txtNetGateway);
            this.gbNet.Controls.Add(this.lblNetGateway);
            this.gbNet.Controls.Add(this.txtNetMask);
            this.gbNet.Controls.Add(this.lblNetMask);
            this.gbNet.Controls.Add(this.txtNetIP);
            this.gbNet.Controls.Add(this.lblNetIP);
            resources.ApplyResources(this.gbNet, "gbNet");
            this.gbNet.Name = "gbNet";
            this.gbNet.TabStop = false;
            // 
            // txtNetDNS2
            // 
            resources.ApplyResources(this.txtNetDNS2, "txtNetDNS2");
            this.txtNetDNS2.Name = "txtNetDNS2";
            // 
            // txtNetDNS1
            // 
            resources.ApplyResources(this.txtNetDNS1, "txtNetDNS1");
            this.txtNetDNS1.Name = "txtNetDNS1";
            // 
            // lblNetDNS1
            // 
            resources.ApplyResources(this.lblNetDNS1, "lblNetDNS1");
            this.lblNetDNS1.Name = "lblNetDNS1";
            // 
            // txtNetGateway
            // 
            resources.ApplyResources(this.txtNetGateway, "txtNetGateway");
            this.txtNetGateway.Name = "txtNetGateway";
            // 
            // lblNetGateway
            // 
            resources.ApplyResources(this.lblNetGateway, "lblNetGateway");
            this.lblNetGateway.Name = "lblNetGateway";
            // 
            // txtNetMask
            // 
            resources.ApplyResources(this.txtNetMask, "txtNetMask");
            this.txtNetMask.Name = "txtNetMask";
            // 
            // lblNetMask
            // 
            resources.ApplyResources(this.lblNetMask, "lblNetMask");
            this.lblNetMask.Name = "lblNetMask";
            // 
            // txtNetIP
            // 
            resources.ApplyResources(this.txtNetIP, "txtNetIP");
            this.txtNetIP.Name = "txtNetIP";
            // 
            // lblNetIP
            // 
            resources.ApplyResources(this.lblNetIP, "lblNetIP");
            this.lblNetIP.Name = "lblNetIP";
            // 
            // tabWifi
            // 
            this.tabWifi.Controls.Add(this.panWiFi);
            resources.ApplyResources(this.tabWifi, "tabWifi");
            this.tabWifi.Name = "tabWifi";
            this.tabWifi.UseVisualStyleBackColor = true;
            // 
            // panWiFi
            // 
            this.panWiFi.Controls.Add(this.btnWiFiClear);
            this.panWiFi.Controls.Add(this.btnWiFiScan);
            this.panWiFi.Controls.Add(this.btnWifiDelete);
            this.panWiFi.Controls.Add(this.btnWifiUpdate);
            this.panWiFi.Controls.Add(this.btnWifiAdd);
            this.panWiFi.Controls.Add(this.btnWifiFind);
            this.panWiFi.Controls.Add(this.gbWiFiReceiver);
            this.panWiFi.Controls.Add(this.gbWiFi);
            resources.ApplyResources(this.panWiFi, "panWiFi");
            this.panWiFi.Name = "panWiFi";
            // 
            // btnWiFiClear
            // 
            resources.ApplyResources(this.btnWiFiClear, "btnWiFiClear");
            this.btnWiFiClear.Name = "btnWiFiClear";
            this.btnWiFiClear.UseVisualStyleBackColor = true;
            this.btnWiFiClear.Click += new System.EventHandler(this.btnNetClear_Click);
            // 
            // btnWiFiScan
            // 
            resources.ApplyResources(this.btnWiFiScan, "btnWiFiScan");
            this.btnWiFiScan.Name = "btnWiFiScan";
            this.btnWiFiScan.UseVisualStyleBackColor = true;
            this.btnWiFiScan.Click += new System.EventHandler(this.btnWiFiScan_Click);
            // 
            // btnWifiDelete
            // 
            resources.ApplyResources(this.btnWifiDelete, "btnWifiDelete");
            this.btnWifiDelete.Name = "btnWifiDelete";
            this.btnWifiDelete.UseVisualStyleBackColor = true;
            this.btnWifiDelete.Click += new System.EventHandler(this.btnWifiDelete_Click);
            // 
            // btnWifiUpdate
            // 
            resources.ApplyResources(this.btnWifiUpdate, "btnWifiUpdate");
            this.btnWifiUpdate.Name = "btnWifiUpdate";
            this.btnWifiUpdate.UseVisualStyleBackColor = true;
            this.btnWifiUpdate.Click += new System.EventHandler(this.btnWifiUpdate_Click);
            // 
            // btnWifiAdd
            // 
            resources.ApplyResources(this.btnWifiAdd, "btnWifiAdd");
            this.btnWifiAdd.Name = "btnWifiAdd";
            this.btnWifiAdd.UseVisualStyleBackColor = true;
            this.btnWifiAdd.Click += new System.EventHandler(this.btnWifiAdd_Click);
            // 
            // btnWifiFind
            // 
            resources.ApplyResources(this.btnWifiFind, "btnWifiFind");
            this.btnWifiFind.Name = "btnWifiFind";
            this.btnWifiFind.UseVisualStyleBackColor = true;
            this.btnWifiFind.Click += new System.EventHandler(this.btnWifiFind_Click);
            // 
            // gbWiFiReceiver
            // 
            this.gbWiFiReceiver.Controls.Add(this.txtWiFiReceiverName);
            this.gbWiFiReceiver.Controls.Add(this.lblWiFiReceiverName);
            this.gbWiFiReceiver.Controls.Add(this.txtWiFiReceiverIP_D);
            this.gbWiFiReceiver.Controls.Add(this.lblWiFiDot3);
            this.gbWiFiReceiver.Controls.Add(this.txtWiFiReceiverIP_C);
            this.gbWiFiReceiver.Controls.Add(this.lblWiFiDot2);
            this.gbWiFiReceiver.Controls.Add(this.txtWiFiReceiverIP_B);
            this.gbWiFiReceiver.Controls.Add(this.lblWiFiDot1);
            this.gbWiFiReceiver.Controls.Add(this.txtWiFiReceiverIP_A);
            this.gbWiFiReceiver.Controls.Add(this.lblWiFiReceiverIP);
            resources.ApplyResources(this.gbWiFiReceiver, "gbWiFiReceiver");
            this.gbWiFiReceiver.Name = "gbWiFiReceiver";
            this.gbWiFiReceiver.TabStop = false;
            // 
            // txtWiFiReceiverName
            // 
            resources.ApplyResources(this.txtWiFiReceiverName, "txtWiFiReceiverName");
            this.txtWiFiReceiverName.Name = "txtWiFiReceiverName";
            // 
            // lblWiFiReceiverName
            // 
            resources.ApplyResources(this.lblWiFiReceiverName, "lblWiFiReceiverName");
            this.lblWiFiReceiverName.Name = "lblWiFiReceiverName";
            // 
            // txtWiFiReceiverIP_D
            // 
            resources.ApplyResources(this.txtWiFiReceiverIP_D, "txtWiFiReceiverIP_D");
            this.txtWiFiReceiverIP_D.Name = "txtWiFiReceiverIP_D";
            this.txtWiFiReceiverIP_D.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblWiFiDot3
            // 
            resources.ApplyResources(this.lblWiFiDot3, "lblWiFiDot3");
            this.lblWiFiDot3.Name = "lblWiFiDot3";
            // 
            // txtWiFiReceiverIP_C
            // 
            resources.ApplyResources(this.txtWiFiReceiverIP_C, "txtWiFiReceiverIP_C");
            this.txtWiFiReceiverIP_C.Name = "txtWiFiReceiverIP_C";
            this.txtWiFiReceiverIP_C.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblWiFiDot2
            // 
            resources.ApplyResources(this.lblWiFiDot2, "lblWiFiDot2");
            this.lblWiFiDot2.Name = "lblWiFiDot2";
            // 
            // txtWiFiReceiverIP_B
            // 
            resources.ApplyResources(this.txtWiFiReceiverIP_B, "txtWiFiReceiverIP_B");
            this.txtWiFiReceiverIP_B.Name = "txtWiFiReceiverIP_B";
            this.txtWiFiReceiverIP_B.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblWiFiDot1
            // 
            resources.ApplyResources(this.lblWiFiDot1, "lblWiFiDot1");
            this.lblWiFiDot1.Name = "lblWiFiDot1";
            // 
            // txtWiFiReceiverIP_A
            // 
            resources.ApplyResources(this.txtWiFiReceiverIP_A, "txtWiFiReceiverIP_A");
            this.txtWiFiReceiverIP_A.Name = "txtWiFiReceiverIP_A";
            this.txtWiFiReceiverIP_A.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetReceiverIP_A_KeyPress);
            // 
            // lblWiFiReceiverIP
            // 
            resources.ApplyResources(this.lblWiFiReceiverIP, "lblWiFiReceiverIP");
            this.lblWiFiReceiverIP.Name = "lblWiFiReceiverIP";
            // 
            // gbWiFi
            // 
            this.gbWiFi.Controls.Add(this.txtWiFiDNS2);
            this.gbWiFi.Controls.Add(this.txtWiFiDNS1);
            this.gbWiFi.Controls.Add(this.lblWiFiDNS);
            this.gbWiFi.Controls.Add(this.txtWiFiGateway);
            this.gbWiFi.Controls.Add(this.lblWiFiGateway);
            this.gbWiFi.Controls.Add(this.txtWiFiMask);
            this.gbWiFi.Controls.Add(this.lblWiFiMask);
            this.gbWiFi.Controls.Add(this.txtWiFiIP);
            this.gbWiFi.Controls.Add(this.lblWiFiIP);
            resources.ApplyResources(this.gbWiFi, "gbWiFi");
            this.gbWiFi.Name = "gbWiFi";
            this.gbWiFi.TabStop = false;
            // 
            // txtWiFiDNS2
            // 
            resources.ApplyResources(this.txtWiFiDNS2, "txtWiFiDNS2");
            this.txtWiFiDNS2.Name = "txtWiFiDNS2";
            // 
            // txtWiFiDNS1
            // 
            resources.ApplyResources(this.txtWiFiDNS1, "txtWiFiDNS1");
            this.txtWiFiDNS1.Name = "txtWiFiDNS1";
            // 
            // lblWiFiDNS
            // 
            resources.ApplyResources(this.lblWiFiDNS, "lblWiFiDNS");
            this.lblWiFiDNS.Name = "lblWiFiDNS";
            // 
            // txtWiFiGateway
            // 
            resources.ApplyResources(this.txtWiFiGateway, "txtWiFiGateway");
            this.txtWiFiGateway.Name = "txtWiFiGateway";
            // 
            // lblWiFiGateway
            // 
            resources.ApplyResources(this.lblWiFiGateway, "lblWiFiGateway");
            this.lblWiFiGateway.Name = "lblWiFiGateway";
            // 
            // txtWiFiMask
            // 
            resources.ApplyResources(this.txtWiFiMask, "txtWiFiMask");
            this.txtWiFiMask.Name = "txtWiFiMask";
            // 
            // lblWiFiMask
            // 
            resources.ApplyResources(this.lblWiFiMask, "lblWiFiMask");
            this.lblWiFiMask.Name = "lblWiFiMask";
            // 
            // txtWiFiIP
            // 
            resources.ApplyResources(this.txtWiFiIP, "txtWiFiIP");
            this.txtWiFiIP.Name = "txtWiFiIP";
            // 
            // lblWiFiIP
            // 
            resources.ApplyResources(this.lblWiFiIP, "lblWiFiIP");
            this.lblWiFiIP.Name = "lblWiFiIP";
            // 
            // Col01
            // 
            resources.ApplyResources(this.Col01, "Col01");
            this.Col01.Name = "Col01";
            this.Col01.ReadOnly = true;
            // 
            // Col02
            // 
            resources.ApplyResources(this.Col02, "Col02");
            this.Col02.Name = "Col02";
            this.Col02.ReadOnly = true;
            // 
            // Col03
            // 
            resources.ApplyResources(this.Col03, "Col03");
            this.Col03.Name = "Col03";
            this.Col03.ReadOnly = true;
            // 
            // Col04
            // 
            resources.ApplyResources(this.Col04, "Col04");
            this.Col04.Name = "Col04";
            this.Col04.ReadOnly = true;
            // 
            // frmInternet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panInternet);
            this.Name = "frmInternet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInternet_FormClosing);
            this.Load += new System.EventHandler(this.frmInternet_Load);
            this.panInternet.ResumeLayout(false);
            this.panBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVReceiverIP)).EndInit();
            this.panBtn.ResumeLayout(false);
            this.panBtn.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.tabNetSetting.ResumeLayout(false);
            this.tabInternet.ResumeLayout(false);
            this.panTabInternet.ResumeLayout(false);
            this.gbNetReceiver.ResumeLayout(false);
            this.gbNetReceiver.PerformLayout();
            this.gbNet.ResumeLayout(false);
            this.gbNet.PerformLayout();
            this.tabWifi.ResumeLayout(false);
            this.panWiFi.ResumeLayout(false);
            this.gbWiFiReceiver.ResumeLayout(false);
            this.gbWiFiReceiver.PerformLayout();
            this.gbWiFi.ResumeLayout(false);
            this.gbWiFi.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panInternet;
        private System.Windows.Forms.Panel panBody;
        private System.Windows.Forms.Panel panBtn;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.TabControl tabNetSetting;
        private System.Windows.Forms.TabPage tabInternet;
        private System.Windows.Forms.TabPage tabWifi;
        private System.Windows.Forms.Panel panTabInternet;
        private System.Windows.Forms.Panel panWiFi;
        private System.Windows.Forms.GroupBox gbNet;
        private System.Windows.Forms.Label lblNetIP;
        private System.Windows.Forms.TextBox txtNetIP;
        private System.Windows.Forms.Label lblNetMask;
        private System.Windows.Forms.TextBox txtNetMask;
        private System.Windows.Forms.TextBox txtNetGateway;
        private System.Windows.Forms.Label lblNetGateway;
        private System.Windows.Forms.TextBox txtNetDNS1;
        private System.Windows.Forms.Label lblNetDNS1;
        private System.Windows.Forms.TextBox txtNetDNS2;
        private System.Windows.Forms.GroupBox gbWiFi;
        private System.Windows.Forms.TextBox txtWiFiDNS2;
        private System.Windows.Forms.TextBox txtWiFiDNS1;
        private System.Windows.Forms.Label lblWiFiDNS;
        private System.Windows.Forms.TextBox txtWiFiGateway;
        private System.Windows.Forms.Label lblWiFiGateway;
        private System.Windows.Forms.TextBox txtWiFiMask;
        private System.Windows.Forms.Label lblWiFiMask;
        private System.Windows.Forms.TextBox txtWiFiIP;
        private System.Windows.Forms.Label lblWiFiIP;
        private System.Windows.Forms.DataGridView dbGVReceiverIP;
        private System.Windows.Forms.GroupBox gbNetReceiver;
        private System.Windows.Forms.TextBox txtNetReceiverIP_A;
        private System.Windows.Forms.Label lblNetReceiverIP;
        private System.Windows.Forms.TextBox txtNetReceiverIP_D;
        private System.Windows.Forms.Label lblNetDot3;
        private System.Windows.Forms.TextBox txtNetReceiverIP_C;
        private System.Windows.Forms.Label lblNetDot2;
        private System.Windows.Forms.TextBox txtNetReceiverIP_B;
        private System.Windows.Forms.Label lblNetDot1;
        private System.Windows.Forms.TextBox txtNetReceiverName;
        private System.Windows.Forms.Label lblNetReceiverName;
        private System.Windows.Forms.Button btnNetDelete;
        private System.Windows.Forms.Button btnNetUpdate;
        private System.Windows.Forms.Button btnNetAdd;
        private System.Windows.Forms.Button btnNetFind;
        private System.Windows.Forms.TextBox txtNetMemo;
        private System.Windows.Forms.GroupBox gbWiFiReceiver;
        private System.Windows.Forms.TextBox txtWiFiReceiverName;
        private System.Windows.Forms.Label lblWiFiReceiverName;
        private System.Windows.Forms.TextBox txtWiFiReceiverIP_D;
        private System.Windows.Forms.Label lblWiFiDot3;
        private System.Windows.Forms.TextBox txtWiFiReceiverIP_C;
        private System.Windows.Forms.Label lblWiFiDot2;
        private System.Windows.Forms.TextBox txtWiFiReceiverIP_B;
        private System.Windows.Forms.Label lblWiFiDot1;
        private System.Windows.Forms.TextBox txtWiFiReceiverIP_A;
        private System.Windows.Forms.Label lblWiFiReceiverIP;
        private System.Windows.Forms.Button btnWifiDelete;
        private System.Windows.Forms.Button btnWifiUpdate;
        private System.Windows.Forms.Button btnWifiAdd;
        private System.Windows.Forms.Button btnWifiFind;
        private DataGridViewTextBoxColumn Col01;
        private DataGridViewTextBoxColumn Col02;
        private DataGridViewTextBoxColumn Col03;
        private DataGridViewTextBoxColumn Col04;
        private System.Windows.Forms.Button btnWiFiClear;
        private System.Windows.Forms.Button btnWiFiScan;
        private System.Windows.Forms.Button btnNetClear;
    }
}
