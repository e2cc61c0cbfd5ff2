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
            this.SuspendLayout();
            this.Name = "frmTransferToolView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
