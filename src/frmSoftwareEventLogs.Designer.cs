namespace DralaVex
{
    partial class frmSoftwareEventLogs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSoftwareEventLogs));
            this.panLog01 = new System.Windows.Forms.Panel();
            this.dbGVLog = new System.Windows.Forms.DataGridView();
            this.ColLog001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLog007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sfdCSV = new System.Windows.Forms.SaveFileDialog();
            this.panTop = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.cboTableName = new System.Windows.Forms.ComboBox();
            this.lbl001 = new System.Windows.Forms.Label();
            this.panLog01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbGVLog)).BeginInit();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panLog01
            // 
            resources.ApplyResources(this.panLog01, "panLog01");
            this.panLog01.Controls.Add(this.dbGVLog);
            this.panLog01.Name = "panLog01";
            // 
            // dbGVLog
            // 
            resources.ApplyResources(this.dbGVLog, "dbGVLog");
            this.dbGVLog.AllowUserToAddRows = false;
            this.dbGVLog.AllowUserToDeleteRows = false;
            this.dbGVLog.AllowUserToResizeRows = false;
            this.dbGVLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVLog.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dbGVLog.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbGVLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLog001,
            this.ColLog002,
            this.ColLog003,
            this.ColLog004,
            this.ColLog005,
            this.ColLog006,
            this.ColLog007});
            this.dbGVLog.MultiSelect = false;
            this.dbGVLog.Name = "dbGVLog";
            this.dbGVLog.RowHeadersVisible = false;
            this.dbGVLog.RowTemplate.Height = 24;
            // 
            // ColLog001
            // 
            resources.ApplyResources(this.ColLog001, "ColLog001");
            this.ColLog001.Name = "ColLog001";
            this.ColLog001.ReadOnly = true;
            // 
            // ColLog002
            // 
            resources.ApplyResources(this.ColLog002, "ColLog002");
            this.ColLog002.Name = "ColLog002";
            this.ColLog002.ReadOnly = true;
            // 
            // ColLog003
            // 
            resources.ApplyResources(this.ColLog003, "ColLog003");
            this.ColLog003.Name = "ColLog003";
            this.ColLog003.ReadOnly = true;
            // 
            // ColLog004
            // 
            resources.ApplyResources(this.ColLog004, "ColLog004");
            this.ColLog004.Name = "ColLog004";
            this.ColLog004.ReadOnly = true;
            // 
            // ColLog005
            // 
            resources.ApplyResources(this.ColLog005, "ColLog005");
            this.ColLog005.Name = "ColLog005";
            this.ColLog005.ReadOnly = true;
            // 
            // ColLog006
            // 
            resources.ApplyResources(this.ColLog006, "ColLog006");
            this.ColLog006.Name = "ColLog006";
            this.ColLog006.ReadOnly = true;
            // 
            // ColLog007
            // 
            resources.ApplyResources(this.ColLog007, "ColLog007");
            this.ColLog007.Name = "ColLog007";
            this.ColLog007.ReadOnly = true;
            // 
            // sfdCSV
            // 
            resources.ApplyResources(this.sfdCSV, "sfdCSV");
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Controls.Add(this.btnExport);
            this.panTop.Controls.Add(this.cboTableName);
            this.panTop.Controls.Add(this.lbl001);
            this.panTop.Name = "panTop";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cboTableName
            // 
            resources.ApplyResources(this.cboTableName, "cboTableName");
            this.cboTableName.FormattingEnabled = true;
            this.cboTableName.Name = "cboTableName";
            this.cboTableName.SelectedIndexChanged += new System.EventHandler(this.cboTableName_SelectedIndexChanged);
            // 
            // lbl001
            // 
            resources.ApplyResources(this.lbl001, "lbl001");
            this.lbl001.Name = "lbl001";
            // 
            // frmSoftwareEventLogs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panLog01);
            this.Name = "frmSoftwareEventLogs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSoftwareEventLogs_FormClosing);
            this.Load += new System.EventHandler(this.frmSoftwareEventLogs_Load);
            this.Resize += new System.EventHandler(this.frmSoftwareEventLogs_Resize);
            this.panLog01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVLog)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panLog01;
        private System.Windows.Forms.DataGridView dbGVLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog001;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog002;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog003;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog004;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog005;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog006;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLog007;
        private System.Windows.Forms.SaveFileDialog sfdCSV;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ComboBox cboTableName;
        private System.Windows.Forms.Label lbl001;
    }
}
