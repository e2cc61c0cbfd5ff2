namespace DralaVex.MyForm
{
    partial class frmReceiveView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReceiveView));
            this.panReceiver = new System.Windows.Forms.Panel();
            this.gbReceiver3000 = new System.Windows.Forms.GroupBox();
            this.panR001P07 = new System.Windows.Forms.Panel();
            this.picR001P07 = new System.Windows.Forms.PictureBox();
            this.panR001P06 = new System.Windows.Forms.Panel();
            this.picR001P06 = new System.Windows.Forms.PictureBox();
            this.panR001P05 = new System.Windows.Forms.Panel();
            this.picR001P05 = new System.Windows.Forms.PictureBox();
            this.panR001P04 = new System.Windows.Forms.Panel();
            this.picR001P04 = new System.Windows.Forms.PictureBox();
            this.panR001P03 = new System.Windows.Forms.Panel();
            this.picR001P03 = new System.Windows.Forms.PictureBox();
            this.panR001P02 = new System.Windows.Forms.Panel();
            this.picR001P02 = new System.Windows.Forms.PictureBox();
            this.panR001P01 = new System.Windows.Forms.Panel();
            this.lblR001P01Other = new System.Windows.Forms.Label();
            this.lblR001P01Real = new System.Windows.Forms.Label();
            this.timerToolsLight = new System.Windows.Forms.Timer(this.components);
            this.timerDetect = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ReceiveSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.cboReceiver = new System.Windows.Forms.ToolStripComboBox();
            this.panReceiver.SuspendLayout();
            this.gbReceiver3000.SuspendLayout();
            this.panR001P07.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P07)).BeginInit();
            this.panR001P06.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P06)).BeginInit();
            this.panR001P05.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P05)).BeginInit();
            this.panR001P04.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P04)).BeginInit();
            this.panR001P03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P03)).BeginInit();
            this.panR001P02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picR001P02)).BeginInit();
            this.panR001P01.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panReceiver
            // 
            this.panReceiver.Controls.Add(this.gbReceiver3000);
            resources.ApplyResources(this.panReceiver, "panReceiver");
            this.panReceiver.Name = "panReceiver";
            // 
            // gbReceiver3000
            // 
            this.gbReceiver3000.Controls.Add(this.panR001P07);
            this.gbReceiver3000.Controls.Add(this.panR001P06);
            this.gbReceiver3000.Controls.Add(this.panR001P05);
            this.gbReceiver3000.Controls.Add(this.panR001P04);
            this.gbReceiver3000.Controls.Add(this.panR001P03);
            this.gbReceiver3000.Controls.Add(this.panR001P02);
            this.gbReceiver3000.Controls.Add(this.panR001P01);
            resources.ApplyResources(this.gbReceiver3000, "gbReceiver3000");
            this.gbReceiver3000.Name = "gbReceiver3000";
            this.gbReceiver3000.TabStop = false;
            // 
            // panR001P07
            // 
            this.panR001P07.Controls.Add(this.picR001P07);
            resources.ApplyResources(this.panR001P07, "panR001P07");
            this.panR001P07.Name = "panR001P07";
            // 
            // picR001P07
            // 
            resources.ApplyResources(this.picR001P07, "picR001P07");
            this.picR001P07.Name = "picR001P07";
            this.picR001P07.TabStop = false;
            // 
            // panR001P06
            // 
            this.panR001P06.Controls.Add(this.picR001P06);
            resources.ApplyResources(this.panR001P06, "panR001P06");
            this.panR001P06.Name = "panR001P06";
            // 
            // picR001P06
            // 
            resources.ApplyResources(this.picR001P06, "picR001P06");
            this.picR001P06.Name = "picR001P06";
            this.picR001P06.TabStop = false;
            // 
            // panR001P05
            // 
            this.panR001P05.Controls.Add(this.picR001P05);
            resources.ApplyResources(this.panR001P05, "panR001P05");
            this.panR001P05.Name = "panR001P05";
            // 
            // picR001P05
            // 
            resources.ApplyResources(this.picR001P05, "picR001P05");
            this.picR001P05.Name = "picR001P05";
            this.picR001P05.TabStop = false;
            // 
            // panR001P04
            // 
            this.panR001P04.Controls.Add(this.picR001P04);
            resources.ApplyResources(this.panR001P04, "panR001P04");
            this.panR001P04.Name = "panR001P04";
            // 
            // picR001P04
            // 
            resources.ApplyResources(this.picR001P04, "picR001P04");
            this.picR001P04.Name = "picR001P04";
            this.picR001P04.TabStop = false;
            // 
            // panR001P03
            // 
            this.panR001P03.Controls.Add(this.picR001P03);
            resources.ApplyResources(this.panR001P03, "panR001P03");
            this.panR001P03.Name = "panR001P03";
            // 
            // picR001P03
            // 
            resources.ApplyResources(this.picR001P03, "picR001P03");
            this.picR001P03.Name = "picR001P03";
            this.picR001P03.TabStop = false;
            // 
            // panR001P02
            // 
            this.panR001P02.Controls.Add(this.picR001P02);
            resources.ApplyResources(this.panR001P02, "panR001P02");
            this.panR001P02.Name = "panR001P02";
            // 
            // picR001P02
            // 
            resources.ApplyResources(this.picR001P02, "picR001P02");
            this.picR001P02.Name = "picR001P02";
            this.picR001P02.TabStop = false;
            // 
            // panR001P01
            // 
            this.panR001P01.Controls.Add(this.lblR001P01Other);
            this.panR001P01.Controls.Add(this.lblR001P01Real);
            resources.ApplyResources(this.panR001P01, "panR001P01");
            this.panR001P01.Name = "panR001P01";
            // 
            // lblR001P01Other
            // 
            this.lblR001P01Other.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblR001P01Other, "lblR001P01Other");
            this.lblR001P01Other.Name = "lblR001P01Other";
            // 
            // lblR001P01Real
            // 
            this.lblR001P01Real.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblR001P01Real, "lblR001P01Real");
            this.lblR001P01Real.Name = "lblR001P01Real";
            // 
            // timerToolsLight
            // 
            this.timerToolsLight.Enabled = true;
            this.timerToolsLight.Interval = 500;
            this.timerToolsLight.Tick += new System.EventHandler(this.timerToolsLight_Tick);
            // 
            // timerDetect
            // 
            this.timerDetect.Interval = 1000;
            this.timerDetect.Tick += new System.EventHandler(this.timerDetect_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReceiveSMI,
            this.cboReceiver});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ReceiveSMI
            // 
            resources.ApplyResources(this.ReceiveSMI, "ReceiveSMI");
            this.ReceiveSMI.Name = "ReceiveSMI";
            // 
            // cboReceiver
            // 
            this.cboReceiver.DropDownWidth = 240;
            resources.ApplyResources(this.cboReceiver, "cboReceiver");
            this.cboReceiver.Name = "cboReceiver";
            this.cboReceiver.SelectedIndexChanged += new System.EventHandler(this.cboReceiver_SelectedIndexChanged);
            // 
            // frmReceiveView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panReceiver);
            this.Name = "frmReceiveView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReceiveView_FormClosing);
            this.Load += new System.EventHandler(this.frmReceiveView_Load);
            this.panReceiver.ResumeLayout(false);
            this.gbReceiver3000.ResumeLayout(false);
            this.panR001P07.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P07)).EndInit();
            this.panR001P06.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P06)).EndInit();
            this.panR001P05.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P05)).EndInit();
            this.panR001P04.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P04)).EndInit();
            this.panR001P03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P03)).EndInit();
            this.panR001P02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picR001P02)).EndInit();
            this.panR001P01.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panReceiver;
        private System.Windows.Forms.GroupBox gbReceiver3000;
        private System.Windows.Forms.Panel panR001P02;
        private System.Windows.Forms.Panel panR001P01;
        private System.Windows.Forms.Label lblR001P01Other;
        private System.Windows.Forms.Label lblR001P01Real;
        private System.Windows.Forms.PictureBox picR001P02;
        private System.Windows.Forms.Panel panR001P07;
        private System.Windows.Forms.PictureBox picR001P07;
        private System.Windows.Forms.Panel panR001P06;
        private System.Windows.Forms.PictureBox picR001P06;
        private System.Windows.Forms.Panel panR001P05;
        private System.Windows.Forms.PictureBox picR001P05;
        private System.Windows.Forms.Panel panR001P04;
        private System.Windows.Forms.PictureBox picR001P04;
        private System.Windows.Forms.Panel panR001P03;
        private System.Windows.Forms.PictureBox picR001P03;
        private System.Windows.Forms.Timer timerToolsLight;
        private System.Windows.Forms.Timer timerDetect;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ReceiveSMI;
        private System.Windows.Forms.ToolStripComboBox cboReceiver;
    }
}
