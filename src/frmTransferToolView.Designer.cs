namespace DralaVex
{
    partial class frmTransferToolView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransferToolView));
            this.panGrid = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.lblTool = new System.Windows.Forms.Label();
            this.lblLoop = new System.Windows.Forms.Label();
            this.btnProcess = new System.Windows.Forms.Button();
            this.dbGVTool = new System.Windows.Forms.DataGridView();
            this.ColTool001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool008 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool009 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool010 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool011 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool012 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool013 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool014 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool015 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTool016 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVTool)).BeginInit();
            this.SuspendLayout();
            // 
            // panGrid
            // 
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.Name = "panGrid";
            this.Controls.Add(this.panGrid);
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            this.Controls.Add(this.panTop);
            // 
            // lblTool
            // 
            resources.ApplyResources(this.lblTool, "lblTool");
            this.lblTool.Name = "lblTool";
            this.panTop.Controls.Add(this.lblTool);
            // 
            // lblLoop
            // 
            resources.ApplyResources(this.lblLoop, "lblLoop");
            this.lblLoop.Name = "lblLoop";
            this.panTop.Controls.Add(this.lblLoop);
            // 
            // btnProcess
            // 
            resources.ApplyResources(this.btnProcess, "btnProcess");
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.panTop.Controls.Add(this.btnProcess);
            // 
            // dbGVTool
            // 
            this.dbGVTool.AllowUserToAddRows = false;
            this.dbGVTool.AllowUserToDeleteRows = false;
            this.dbGVTool.ReadOnly = true;
            this.dbGVTool.AutoGenerateColumns = false;
            this.dbGVTool.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVTool.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVTool.RowHeadersVisible = false;
            this.dbGVTool.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTool001,
            this.ColTool002,
            this.ColTool003,
            this.ColTool004,
            this.ColTool005,
            this.ColTool006,
            this.ColTool007,
            this.ColTool008,
            this.ColTool009,
            this.ColTool010,
            this.ColTool011,
            this.ColTool012,
            this.ColTool013,
            this.ColTool014,
            this.ColTool015,
            this.ColTool016});
            resources.ApplyResources(this.dbGVTool, "dbGVTool");
            this.dbGVTool.Name = "dbGVTool";
            this.panGrid.Controls.Add(this.dbGVTool);
            this.ColTool001.DataPropertyName = "Num_Count";
            resources.ApplyResources(this.ColTool001, "ColTool001");
            this.ColTool001.Name = "ColTool001";
            this.ColTool002.DataPropertyName = "Tool_ID";
            resources.ApplyResources(this.ColTool002, "ColTool002");
            this.ColTool002.Name = "ColTool002";
            this.ColTool003.DataPropertyName = "Tool_Time";
            resources.ApplyResources(this.ColTool003, "ColTool003");
            this.ColTool003.Name = "ColTool003";
            this.ColTool004.DataPropertyName = "Tool_Value";
            resources.ApplyResources(this.ColTool004, "ColTool004");
            this.ColTool004.Name = "ColTool004";
            this.ColTool005.DataPropertyName = "Target_Value";
            resources.ApplyResources(this.ColTool005, "ColTool005");
            this.ColTool005.Name = "ColTool005";
            this.ColTool006.DataPropertyName = "Tool_State";
            resources.ApplyResources(this.ColTool006, "ColTool006");
            this.ColTool006.Name = "ColTool006";
            this.ColTool007.DataPropertyName = "Counter";
            resources.ApplyResources(this.ColTool007, "ColTool007");
            this.ColTool007.Name = "ColTool007";
            this.ColTool008.DataPropertyName = "Job_Group";
            resources.ApplyResources(this.ColTool008, "ColTool008");
            this.ColTool008.Name = "ColTool008";
            this.ColTool009.DataPropertyName = "Current_Step";
            resources.ApplyResources(this.ColTool009, "ColTool009");
            this.ColTool009.Name = "ColTool009";
            this.ColTool010.DataPropertyName = "Total_Step";
            resources.ApplyResources(this.ColTool010, "ColTool010");
            this.ColTool010.Name = "ColTool010";
            this.ColTool011.DataPropertyName = "Mode";
            resources.ApplyResources(this.ColTool011, "ColTool011");
            this.ColTool011.Name = "ColTool011";
            this.ColTool012.DataPropertyName = "Other";
            resources.ApplyResources(this.ColTool012, "ColTool012");
            this.ColTool012.Name = "ColTool012";
            this.ColTool013.DataPropertyName = "Client_IP";
            resources.ApplyResources(this.ColTool013, "ColTool013");
            this.ColTool013.Name = "ColTool013";
            this.ColTool014.DataPropertyName = "Pair_Point";
            resources.ApplyResources(this.ColTool014, "ColTool014");
            this.ColTool014.Name = "ColTool014";
            this.ColTool015.DataPropertyName = "Barcode";
            resources.ApplyResources(this.ColTool015, "ColTool015");
            this.ColTool015.Name = "ColTool015";
            this.ColTool016.DataPropertyName = "Time";
            resources.ApplyResources(this.ColTool016, "ColTool016");
            this.ColTool016.Name = "ColTool016";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // frmTransferToolView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmTransferToolView";
            this.Load += new System.EventHandler(this.frmTransferToolView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransferToolView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVTool)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panGrid;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Label lblTool;
        private System.Windows.Forms.Label lblLoop;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.DataGridView dbGVTool;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool001;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool002;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool003;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool004;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool005;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool006;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool007;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool008;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool009;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool010;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool011;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool012;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool013;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool014;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool015;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTool016;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
