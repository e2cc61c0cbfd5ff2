namespace DralaVex
{
    partial class frmDebug
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDebug));
            this.panTools = new System.Windows.Forms.Panel();
            this.panReceivers = new System.Windows.Forms.Panel();
            this.lblReceivers = new System.Windows.Forms.Label();
            this.lblTools = new System.Windows.Forms.Label();
            this.dbGVReceivers = new System.Windows.Forms.DataGridView();
            this.ColRcv001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRcv002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRcv003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRcv004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRcv005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRcv006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbGVTools = new System.Windows.Forms.DataGridView();
            this.ColTool001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool008 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVReceivers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGVTools)).BeginInit();
            this.SuspendLayout();
            // 
            // panTools
            // 
            resources.ApplyResources(this.panTools, "panTools");
            this.panTools.Name = "panTools";
            this.Controls.Add(this.panTools);
            // 
            // panReceivers
            // 
            resources.ApplyResources(this.panReceivers, "panReceivers");
            this.panReceivers.Name = "panReceivers";
            this.Controls.Add(this.panReceivers);
            // 
            // lblReceivers
            // 
            resources.ApplyResources(this.lblReceivers, "lblReceivers");
            this.lblReceivers.Name = "lblReceivers";
            this.panReceivers.Controls.Add(this.lblReceivers);
            // 
            // lblTools
            // 
            resources.ApplyResources(this.lblTools, "lblTools");
            this.lblTools.Name = "lblTools";
            this.panTools.Controls.Add(this.lblTools);
            // 
            // dbGVReceivers
            // 
            this.dbGVReceivers.AllowUserToAddRows = false;
            this.dbGVReceivers.AllowUserToDeleteRows = false;
            this.dbGVReceivers.ReadOnly = true;
            this.dbGVReceivers.AutoGenerateColumns = false;
            this.dbGVReceivers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVReceivers.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVReceivers.RowHeadersVisible = false;
            this.dbGVReceivers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRcv001,
            this.ColRcv002,
            this.ColRcv003,
            this.ColRcv004,
            this.ColRcv005,
            this.ColRcv006});
            resources.ApplyResources(this.dbGVReceivers, "dbGVReceivers");
            this.dbGVReceivers.Name = "dbGVReceivers";
            this.panReceivers.Controls.Add(this.dbGVReceivers);
            resources.ApplyResources(this.ColRcv001, "ColRcv001");
            this.ColRcv001.Name = "ColRcv001";
            resources.ApplyResources(this.ColRcv002, "ColRcv002");
            this.ColRcv002.Name = "ColRcv002";
            resources.ApplyResources(this.ColRcv003, "ColRcv003");
            this.ColRcv003.Name = "ColRcv003";
            resources.ApplyResources(this.ColRcv004, "ColRcv004");
            this.ColRcv004.Name = "ColRcv004";
            resources.ApplyResources(this.ColRcv005, "ColRcv005");
            this.ColRcv005.Name = "ColRcv005";
            resources.ApplyResources(this.ColRcv006, "ColRcv006");
            this.ColRcv006.Name = "ColRcv006";
            // 
            // dbGVTools
            // 
            this.dbGVTools.AllowUserToAddRows = false;
            this.dbGVTools.AllowUserToDeleteRows = false;
            this.dbGVTools.ReadOnly = true;
            this.dbGVTools.AutoGenerateColumns = false;
            this.dbGVTools.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVTools.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVTools.RowHeadersVisible = false;
            this.dbGVTools.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTool001,
            this.ColTool002,
            this.ColTool003,
            this.ColTool004,
            this.ColTool005,
            this.ColTool006,
            this.ColTool007,
            this.ColTool008});
            resources.ApplyResources(this.dbGVTools, "dbGVTools");
            this.dbGVTools.Name = "dbGVTools";
            this.panTools.Controls.Add(this.dbGVTools);
            resources.ApplyResources(this.ColTool001, "ColTool001");
            this.ColTool001.Name = "ColTool001";
            resources.ApplyResources(this.ColTool002, "ColTool002");
            this.ColTool002.Name = "ColTool002";
            resources.ApplyResources(this.ColTool003, "ColTool003");
            this.ColTool003.Name = "ColTool003";
            resources.ApplyResources(this.ColTool004, "ColTool004");
            this.ColTool004.Name = "ColTool004";
            resources.ApplyResources(this.ColTool005, "ColTool005");
            this.ColTool005.Name = "ColTool005";
            resources.ApplyResources(this.ColTool006, "ColTool006");
            this.ColTool006.Name = "ColTool006";
            resources.ApplyResources(this.ColTool007, "ColTool007");
            this.ColTool007.Name = "ColTool007";
            resources.ApplyResources(this.ColTool008, "ColTool008");
            this.ColTool008.Name = "ColTool008";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // frmDebug
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmDebug";
            this.Load += new System.EventHandler(this.frmDebug_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDebug_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVReceivers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGVTools)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panTools;
        private System.Windows.Forms.Panel panReceivers;
        private System.Windows.Forms.Label lblReceivers;
        private System.Windows.Forms.Label lblTools;
        private System.Windows.Forms.DataGridView dbGVReceivers;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv001;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv002;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv003;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv004;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv005;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRcv006;
        private System.Windows.Forms.DataGridView dbGVTools;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool001;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool002;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool003;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool004;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool005;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool006;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool007;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool008;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
