namespace DralaVex
{
    partial class frmDataRecords
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataRecords));
            this.lbl001 = new System.Windows.Forms.Label();
            this.cboDate = new System.Windows.Forms.ComboBox();
            this.lbl002 = new System.Windows.Forms.Label();
            this.cboIP = new System.Windows.Forms.ComboBox();
            this.lbl003 = new System.Windows.Forms.Label();
            this.cboPair = new System.Windows.Forms.ComboBox();
            this.lbl004 = new System.Windows.Forms.Label();
            this.cboMac = new System.Windows.Forms.ComboBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.panRecords = new System.Windows.Forms.Panel();
            this.dbGVRecords = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.sfdCSV = new System.Windows.Forms.SaveFileDialog();
            this.ColData001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData008 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData009 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData010 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData011 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData012 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData013 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData014 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData015 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColData016 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbGVRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl001
            // 
            resources.ApplyResources(this.lbl001, "lbl001");
            this.lbl001.Name = "lbl001";
            // 
            // cboDate
            // 
            resources.ApplyResources(this.cboDate, "cboDate");
            this.cboDate.FormattingEnabled = true;
            this.cboDate.Name = "cboDate";
            this.cboDate.SelectedIndexChanged += new System.EventHandler(this.cboDate_SelectedIndexChanged);
            // 
            // lbl002
            // 
            resources.ApplyResources(this.lbl002, "lbl002");
            this.lbl002.Name = "lbl002";
            // 
            // cboIP
            // 
            resources.ApplyResources(this.cboIP, "cboIP");
            this.cboIP.FormattingEnabled = true;
            this.cboIP.Name = "cboIP";
            this.cboIP.SelectedIndexChanged += new System.EventHandler(this.cboIP_SelectedIndexChanged);
            // 
            // lbl003
            // 
            resources.ApplyResources(this.lbl003, "lbl003");
            this.lbl003.Name = "lbl003";
            // 
            // cboPair
            // 
            resources.ApplyResources(this.cboPair, "cboPair");
            this.cboPair.FormattingEnabled = true;
            this.cboPair.Items.AddRange(new object[] {
            resources.GetString("cboPair.Items"),
            resources.GetString("cboPair.Items1"),
            resources.GetString("cboPair.Items2"),
            resources.GetString("cboPair.Items3"),
            resources.GetString("cboPair.Items4"),
            resources.GetString("cboPair.Items5"),
            resources.GetString("cboPair.Items6")});
            this.cboPair.Name = "cboPair";
            // 
            // lbl004
            // 
            resources.ApplyResources(this.lbl004, "lbl004");
            this.lbl004.Name = "lbl004";
            // 
            // cboMac
            // 
            resources.ApplyResources(this.cboMac, "cboMac");
            this.cboMac.FormattingEnabled = true;
            this.cboMac.Name = "cboMac";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // panRecords
            // 
            this.panRecords.Controls.Add(this.dbGVRecords);
            resources.ApplyResources(this.panRecords, "panRecords");
            this.panRecords.Name = "panRecords";
            // 
            // dbGVRecords
            // 
            this.dbGVRecords.AllowUserToAddRows = false;
            this.dbGVRecords.AllowUserToDeleteRows = false;
            this.dbGVRecords.AllowUserToResizeRows = false;
            this.dbGVRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dbGVRecords.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dbGVRecords.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dbGVRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbGVRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColData001,
            this.ColData002,
            this.ColData003,
            this.ColData004,
            this.ColData005,
            this.ColData006,
            this.ColData007,
            this.ColData008,
            this.ColData009,
            this.ColData010,
            this.ColData011,
            this.ColData012,
            this.ColData013,
            this.ColData014,
            this.ColData015,
            this.ColData016});
            resources.ApplyResources(this.dbGVRecords, "dbGVRecords");
            this.dbGVRecords.MultiSelect = false;
            this.dbGVRecords.Name = "dbGVRecords";
            this.dbGVRecords.RowHeadersVisible = false;
            this.dbGVRecords.RowTemplate.Height = 24;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // sfdCSV
            // 
            resources.ApplyResources(this.sfdCSV, "sfdCSV");
            // 
            // ColData001
            // 
            resources.ApplyResources(this.ColData001, "ColData001");
            this.ColData001.Name = "ColData001";
            this.ColData001.ReadOnly = true;
            // 
            // ColData002
            // 
            resources.ApplyResources(this.ColData002, "ColData002");
            this.ColData002.Name = "ColData002";
            this.ColData002.ReadOnly = true;
            // 
            // ColData003
            // 
            resources.ApplyResources(this.ColData003, "ColData003");
            this.ColData003.Name = "ColData003";
            this.ColData003.ReadOnly = true;
            // 
            // ColData004
            // 
            resources.ApplyResources(this.ColData004, "ColData004");
            this.ColData004.Name = "ColData004";
            this.ColData004.ReadOnly = true;
            // 
            // ColData005
            // 
            resources.ApplyResources(this.ColData005, "ColData005");
            this.ColData005.Name = "ColData005";
            this.ColData005.ReadOnly = true;
            // 
            // ColData006
            // 
            resources.ApplyResources(this.ColData006, "ColData006");
            this.ColData006.Name = "ColData006";
            this.ColData006.ReadOnly = true;
            // 
            // ColData007
            // 
            resources.ApplyResources(this.ColData007, "ColData007");
            this.ColData007.Name = "ColData007";
            this.ColData007.ReadOnly = true;
            // 
            // ColData008
            // 
            resources.ApplyResources(this.ColData008, "ColData008");
            this.ColData008.Name = "ColData008";
            this.ColData008.ReadOnly = true;
            // 
            // ColData009
            // 
            resources.ApplyResources(this.ColData009, "ColData009");
            this.ColData009.Name = "ColData009";
            this.ColData009.ReadOnly = true;
            // 
            // ColData010
            // 
            resources.ApplyResources(this.ColData010, "ColData010");
            this.ColData010.Name = "ColData010";
            this.ColData010.ReadOnly = true;
            // 
            // ColData011
            // 
            resources.ApplyResources(this.ColData011, "ColData011");
            this.ColData011.Name = "ColData011";
            this.ColData011.ReadOnly = true;
            // 
            // ColData012
            // 
            resources.ApplyResources(this.ColData012, "ColData012");
            this.ColData012.Name = "ColData012";
            this.ColData012.ReadOnly = true;
            // 
            // ColData013
            // 
            resources.ApplyResources(this.ColData013, "ColData013");
            this.ColData013.Name = "ColData013";
            this.ColData013.ReadOnly = true;
            // 
            // ColData014
            // 
            resources.ApplyResources(this.ColData014, "ColData014");
            this.ColData014.Name = "ColData014";
            this.ColData014.ReadOnly = true;
            // 
            // ColData015
            // 
            resources.ApplyResources(this.ColData015, "ColData015");
            this.ColData015.Name = "ColData015";
            this.ColData015.ReadOnly = true;
            // 
            // ColData016
            // 
            resources.ApplyResources(this.ColData016, "ColData016");
            this.ColData016.Name = "ColData016";
            this.ColData016.ReadOnly = true;
            // 
            // frmDataRecords
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.panRecords);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.cboMac);
            this.Controls.Add(this.lbl004);
            this.Controls.Add(this.cboPair);
            this.Controls.Add(this.lbl003);
            this.Controls.Add(this.cboIP);
            this.Controls.Add(this.lbl002);
            this.Controls.Add(this.cboDate);
            this.Controls.Add(this.lbl001);
            this.Name = "frmDataRecords";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataRecords_FormClosing);
            this.Load += new System.EventHandler(this.frmDataRecords_Load);
            this.Resize += new System.EventHandler(this.frmDataRecords_Resize);
            this.panRecords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbGVRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl001;
        private System.Windows.Forms.ComboBox cboDate;
        private System.Windows.Forms.Label lbl002;
        private System.Windows.Forms.ComboBox cboIP;
        private System.Windows.Forms.Label lbl003;
        private System.Windows.Forms.ComboBox cboPair;
        private System.Windows.Forms.Label lbl004;
        private System.Windows.Forms.ComboBox cboMac;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Panel panRecords;
        private System.Windows.Forms.DataGridView dbGVRecords;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog sfdCSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData001;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData002;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData003;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData004;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData005;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData006;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData007;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData008;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData009;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData010;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData011;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData012;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData013;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData014;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData015;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColData016;
    }
}
