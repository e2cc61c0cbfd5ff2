namespace DralaVex
{
    partial class frmAppMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppMain));
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.userToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.receivetoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eventLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimizeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutWELTERIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.softwareEventLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.langnageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LangnageEN = new System.Windows.Forms.ToolStripMenuItem();
            this.LangnageTW = new System.Windows.Forms.ToolStripMenuItem();
            this.LangnageGB = new System.Windows.Forms.ToolStripMenuItem();
            this.securityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLblImg01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLbl01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProBar01 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusTime01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
            this.toolBar1 = new System.Windows.Forms.ToolStrip();
            this.toolsBtnMessage = new System.Windows.Forms.ToolStripButton();
            this.toolsBtnConnect = new System.Windows.Forms.ToolStripButton();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.txtList = new System.Windows.Forms.TextBox();
            this.timerReceiverConnect = new System.Windows.Forms.Timer(this.components);
            this.msMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.toolStripPanel1.SuspendLayout();
            this.toolBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            resources.ApplyResources(this.msMain, "msMain");
            this.msMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userToolStripMenuItem,
            this.OperateToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.configurationToolStripMenuItem});
            this.msMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.msMain.Name = "msMain";
            // 
            // userToolStripMenuItem
            // 
            this.userToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logToolStripMenuItem});
            this.userToolStripMenuItem.Name = "userToolStripMenuItem";
            resources.ApplyResources(this.userToolStripMenuItem, "userToolStripMenuItem");
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Image = global::DralaVex.Properties.Resources.door_in;
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            resources.ApplyResources(this.logToolStripMenuItem, "logToolStripMenuItem");
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // OperateToolStripMenuItem
            // 
            this.OperateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainSensorToolStripMenuItem,
            this.toolStripSeparator1,
            this.receivetoolStripMenuItem1,
            this.eventLogsToolStripMenuItem,
            this.reportToolStripMenuItem});
            this.OperateToolStripMenuItem.Name = "OperateToolStripMenuItem";
            resources.ApplyResources(this.OperateToolStripMenuItem, "OperateToolStripMenuItem");
            // 
            // mainSensorToolStripMenuItem
            // 
            this.mainSensorToolStripMenuItem.Image = global::DralaVex.Properties.Resources.PW_Series;
            this.mainSensorToolStripMenuItem.Name = "mainSensorToolStripMenuItem";
            resources.ApplyResources(this.mainSensorToolStripMenuItem, "mainSensorToolStripMenuItem");
            this.mainSensorToolStripMenuItem.Click += new System.EventHandler(this.mainSensorToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // receivetoolStripMenuItem1
            // 
            this.receivetoolStripMenuItem1.Image = global::DralaVex.Properties.Resources.monitor;
            this.receivetoolStripMenuItem1.Name = "receivetoolStripMenuItem1";
            resources.ApplyResources(this.receivetoolStripMenuItem1, "receivetoolStripMenuItem1");
            this.receivetoolStripMenuItem1.Click += new System.EventHandler(this.receivetoolStripMenuItem1_Click);
            // 
            // eventLogsToolStripMenuItem
            // 
            this.eventLogsToolStripMenuItem.Image = global::DralaVex.Properties.Resources.error;
            this.eventLogsToolStripMenuItem.Name = "eventLogsToolStripMenuItem";
            resources.ApplyResources(this.eventLogsToolStripMenuItem, "eventLogsToolStripMenuItem");
            // 
            // reportToolStripMenuItem
            // 
            resources.ApplyResources(this.reportToolStripMenuItem, "reportToolStripMenuItem");
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordToolStripMenuItem});
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            resources.ApplyResources(this.statusToolStripMenuItem, "statusToolStripMenuItem");
            // 
            // recordToolStripMenuItem
            // 
            this.recordToolStripMenuItem.Name = "recordToolStripMenuItem";
            resources.ApplyResources(this.recordToolStripMenuItem, "recordToolStripMenuItem");
            this.recordToolStripMenuItem.Click += new System.EventHandler(this.recordToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolbarToolStripMenuItem,
            this.messageToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // mainToolbarToolStripMenuItem
            // 
            this.mainToolbarToolStripMenuItem.Checked = true;
            this.mainToolbarToolStripMenuItem.CheckOnClick = true;
            this.mainToolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainToolbarToolStripMenuItem.Name = "mainToolbarToolStripMenuItem";
            resources.ApplyResources(this.mainToolbarToolStripMenuItem, "mainToolbarToolStripMenuItem");
            // 
            // messageToolStripMenuItem
            // 
            this.messageToolStripMenuItem.Checked = true;
            this.messageToolStripMenuItem.CheckOnClick = true;
            this.messageToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.messageToolStripMenuItem.Name = "messageToolStripMenuItem";
            resources.ApplyResources(this.messageToolStripMenuItem, "messageToolStripMenuItem");
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileToolStripMenuItem,
            this.minimizeAllToolStripMenuItem,
            this.closeAllToolStripMenuItem,
            this.toolStripMenuItem2});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            resources.ApplyResources(this.windowToolStripMenuItem, "windowToolStripMenuItem");
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Image = global::DralaVex.Properties.Resources.application_cascade;
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.Image = global::DralaVex.Properties.Resources.application_tile_horizontal;
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            resources.ApplyResources(this.tileToolStripMenuItem, "tileToolStripMenuItem");
            this.tileToolStripMenuItem.Click += new System.EventHandler(this.tileToolStripMenuItem_Click);
            // 
            // minimizeAllToolStripMenuItem
            // 
            this.minimizeAllToolStripMenuItem.Image = global::DralaVex.Properties.Resources.application_put1;
            this.minimizeAllToolStripMenuItem.Name = "minimizeAllToolStripMenuItem";
            resources.ApplyResources(this.minimizeAllToolStripMenuItem, "minimizeAllToolStripMenuItem");
            this.minimizeAllToolStripMenuItem.Click += new System.EventHandler(this.minimizeAllToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Image = global::DralaVex.Properties.Resources.application1;
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            resources.ApplyResources(this.closeAllToolStripMenuItem, "closeAllToolStripMenuItem");
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutWELTERIXToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutWELTERIXToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutWELTERIXToolStripMenuItem, "aboutWELTERIXToolStripMenuItem");
            this.aboutWELTERIXToolStripMenuItem.Name = "aboutWELTERIXToolStripMenuItem";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.toolStripMenuItem3,
            this.softwareEventLogsToolStripMenuItem,
            this.langnageToolStripMenuItem,
            this.securityToolStripMenuItem,
            this.toolStripMenuItem4,
            this.settingsToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            resources.ApplyResources(this.configurationToolStripMenuItem, "configurationToolStripMenuItem");
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            resources.ApplyResources(this.communicationToolStripMenuItem, "communicationToolStripMenuItem");
            this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // softwareEventLogsToolStripMenuItem
            // 
            this.softwareEventLogsToolStripMenuItem.Name = "softwareEventLogsToolStripMenuItem";
            resources.ApplyResources(this.softwareEventLogsToolStripMenuItem, "softwareEventLogsToolStripMenuItem");
            this.softwareEventLogsToolStripMenuItem.Click += new System.EventHandler(this.softwareEventLogsToolStripMenuItem_Click);
            // 
            // langnageToolStripMenuItem
            // 
            this.langnageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LangnageEN,
            this.LangnageTW,
            this.LangnageGB});
            this.langnageToolStripMenuItem.Name = "langnageToolStripMenuItem";
            resources.ApplyResources(this.langnageToolStripMenuItem, "langnageToolStripMenuItem");
            // 
            // LangnageEN
            // 
            this.LangnageEN.Image = global::DralaVex.Properties.Resources.En_language;
            this.LangnageEN.Name = "LangnageEN";
            resources.ApplyResources(this.LangnageEN, "LangnageEN");
            this.LangnageEN.Click += new System.EventHandler(this.Langnage_Click);
            // 
            // LangnageTW
            // 
            this.LangnageTW.Image = global::DralaVex.Properties.Resources.Traditional_language;
            this.LangnageTW.Name = "LangnageTW";
            resources.ApplyResources(this.LangnageTW, "LangnageTW");
            this.LangnageTW.Click += new System.EventHandler(this.Langnage_Click);
            // 
            // LangnageGB
            // 
            this.LangnageGB.Image = global::DralaVex.Properties.Resources.Simplified_language;
            this.LangnageGB.Name = "LangnageGB";
            resources.ApplyResources(this.LangnageGB, "LangnageGB");
            this.LangnageGB.Click += new System.EventHandler(this.Langnage_Click);
            // 
            // securityToolStripMenuItem
            // 
            resources.ApplyResources(this.securityToolStripMenuItem, "securityToolStripMenuItem");
            this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            // 
            // statusLblImg01
            // 
            this.statusLblImg01.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            resources.ApplyResources(this.statusLblImg01, "statusLblImg01");
            this.statusLblImg01.Image = global::DralaVex.Properties.Resources.drive_delete;
            this.statusLblImg01.Name = "statusLblImg01";
            // 
            // statusLbl01
            // 
            this.statusLbl01.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            resources.ApplyResources(this.statusLbl01, "statusLbl01");
            this.statusLbl01.Name = "statusLbl01";
            this.statusLbl01.Spring = true;
            // 
            // statusProBar01
            // 
            this.statusProBar01.Name = "statusProBar01";
            resources.ApplyResources(this.statusProBar01, "statusProBar01");
            // 
            // statusTime01
            // 
            resources.ApplyResources(this.statusTime01, "statusTime01");
            this.statusTime01.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusTime01.Name = "statusTime01";
            // 
            // statusMain
            // 
            resources.ApplyResources(this.statusMain, "statusMain");
            this.statusMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLblImg01,
            this.statusLbl01,
            this.statusProBar01,
            this.statusTime01});
            this.statusMain.Name = "statusMain";
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStripPanel1
            // 
            this.toolStripPanel1.Controls.Add(this.toolBar1);
            this.toolStripPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.toolStripPanel1, "toolStripPanel1");
            this.toolStripPanel1.Name = "toolStripPanel1";
            this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsBtnMessage,
            this.toolsBtnConnect});
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.EndDrag += new System.EventHandler(this.toolBar1_EndDrag);
            // 
            // toolsBtnMessage
            // 
            this.toolsBtnMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolsBtnMessage.Image = global::DralaVex.Properties.Resources.drive_go;
            resources.ApplyResources(this.toolsBtnMessage, "toolsBtnMessage");
            this.toolsBtnMessage.Name = "toolsBtnMessage";
            this.toolsBtnMessage.Click += new System.EventHandler(this.toolsBtnMessage_Click);
            // 
            // toolsBtnConnect
            // 
            this.toolsBtnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolsBtnConnect.Image = global::DralaVex.Properties.Resources.if_Ball_Yellow_34557;
            resources.ApplyResources(this.toolsBtnConnect, "toolsBtnConnect");
            this.toolsBtnConnect.Name = "toolsBtnConnect";
            this.toolsBtnConnect.Click += new System.EventHandler(this.toolsBtnConnect_Click);
            // 
            // RightToolStripPanel
            // 
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // BottomToolStripPanel
            // 
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // txtList
            // 
            resources.ApplyResources(this.txtList, "txtList");
            this.txtList.Name = "txtList";
            // 
            // timerReceiverConnect
            // 
            this.timerReceiverConnect.Interval = 1000;
            this.timerReceiverConnect.Tick += new System.EventHandler(this.timerReceiverConnect_Tick);
            // 
            // frmAppMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtList);
            this.Controls.Add(this.BottomToolStripPanel);
            this.Controls.Add(this.LeftToolStripPanel);
            this.Controls.Add(this.RightToolStripPanel);
            this.Controls.Add(this.toolStripPanel1);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.TopToolStripPanel);
            this.Controls.Add(this.msMain);
            this.IsMdiContainer = true;
            this.Name = "frmAppMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAppMain_FormClosing);
            this.Load += new System.EventHandler(this.frmAppMain_Load);
            this.Resize += new System.EventHandler(this.frmAppMain_Resize);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.toolStripPanel1.ResumeLayout(false);
            this.toolStripPanel1.PerformLayout();
            this.toolBar1.ResumeLayout(false);
            this.toolBar1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem userToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OperateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mainSensorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem receivetoolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eventLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mainToolbarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimizeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem softwareEventLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem langnageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LangnageEN;
        private System.Windows.Forms.ToolStripMenuItem LangnageTW;
        private System.Windows.Forms.ToolStripMenuItem LangnageGB;
        private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutWELTERIXToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel statusLblImg01;
        private System.Windows.Forms.ToolStripStatusLabel statusLbl01;
        private System.Windows.Forms.ToolStripProgressBar statusProBar01;
        private System.Windows.Forms.ToolStripStatusLabel statusTime01;
        public System.Windows.Forms.StatusStrip statusMain;
        public System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        public System.Windows.Forms.ToolStripPanel toolStripPanel1;
        private System.Windows.Forms.ToolStrip toolBar1;
        private System.Windows.Forms.ToolStripButton toolsBtnMessage;
        private System.Windows.Forms.ToolStripButton toolsBtnConnect;
        public System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        public System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        public System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.TextBox txtList;
        private System.Windows.Forms.Timer timerReceiverConnect;
        private System.Windows.Forms.ToolStripMenuItem recordToolStripMenuItem;
    }
}
