/*
 * Hosts a ToolStrip dragged out of the main form as a semi-transparent, always-on-top window, and
 * docks it back when the window is moved against an edge of that form. Load sets hasCreated, and
 * LocationChanged acts only once that flag is set and the form still holds a ToolStrip. The edges
 * are tested in the order top, bottom, left, right. On the first match, the strip moves into
 * frmAppMain's matching ToolStripPanel at the drop point and this window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DralaVex
{
    public partial class frmFloatToolStrip : Form
    {
        /// <summary>
        /// False until Load runs, so location changes made while the form is still being shown do
        /// not dock the strip.
        /// </summary>
        private bool hasCreated = false;

        public frmFloatToolStrip()
        {
            InitializeComponent();
        }

        public bool HasCreated
        {
            get
            {
                return hasCreated;
            }
        }

        private void frmFloatToolStrip_Load(object sender, EventArgs e)
        {
            hasCreated = true;
        }

        private void frmFloatToolStrip_LocationChanged(object sender, EventArgs e)
        {
            ToolStrip movedToolStrip = null;

            // If several ToolStrips were present, the last one in Controls would be the one moved.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType() == typeof(ToolStrip)) movedToolStrip = ((ToolStrip)ctrl);
            }
            // This check also ends any later call, because by then the strip has left this form.
            if (movedToolStrip == null) return;

            if (HasCreated)
            {
                //計算與上方工具列的總高度 and 計算ToolStrip 上方剩餘 Top容器
                Point topContainer = ((frmAppMain)this.ParentForm).TopToolStripPanel.Parent.Location;
                Point targetPoint = this.Location;
                // Docks at the top once the window's top edge reaches or passes the top of the
                // container that holds the top panel, e.g. window Y 95 against container Y 100.
                if (targetPoint.Y - topContainer.Y <= 0)
                {
                    // The strip is removed from this form before it is added to the panel, so a
                    // control never has two parents.
                    this.Controls.Remove(movedToolStrip);
                    ((frmAppMain)this.ParentForm).TopToolStripPanel.SuspendLayout();
                    ((frmAppMain)this.ParentForm).TopToolStripPanel.Controls.Add(movedToolStrip);
                    // The strip is placed at the drop point within the panel.
                    movedToolStrip.Location = ((frmAppMain)this.ParentForm).TopToolStripPanel.PointToClient(targetPoint);
                    ((frmAppMain)this.ParentForm).TopToolStripPanel.Cursor = Cursors.Default;
                    ((frmAppMain)this.ParentForm).TopToolStripPanel.ResumeLayout();
                    // Closing ends the floating window; the strip itself now belongs to the main
                    // form's panel.
                    this.Close();
                    return;
                }

                //計算與_Porduction 下方工具列的高度 and 計算ToolStrip與桌面的高度
                //BottomToolStripPanel 的 Location.Y 在有演示視窗的時候不正確, 改成抓取 frmAppMain 的 frmHeight
                if (targetPoint.Y + this.Height >= ((frmAppMain)this.ParentForm).frmHeight)
                {
                    // Reached only when the top test failed; the window's bottom edge has reached
                    // the main form's height.
                    this.Controls.Remove(movedToolStrip);
                    ((frmAppMain)this.ParentForm).BottomToolStripPanel.SuspendLayout();
                    ((frmAppMain)this.ParentForm).BottomToolStripPanel.Controls.Add(movedToolStrip);
                    movedToolStrip.Location = ((frmAppMain)this.ParentForm).BottomToolStripPanel.PointToClient(targetPoint);
                    ((frmAppMain)this.ParentForm).BottomToolStripPanel.Cursor = Cursors.Default;
                    ((frmAppMain)this.ParentForm).BottomToolStripPanel.ResumeLayout();
                    this.Close();
                    return;
                }

                //計算ToolStrip左方剩餘 Left容器
                if (targetPoint.X - topContainer.X <= 0)
                {
                    // Uses the X coordinate of the same top container as the left limit.
                    this.Controls.Remove(movedToolStrip);
                    ((frmAppMain)this.ParentForm).LeftToolStripPanel.SuspendLayout();
                    ((frmAppMain)this.ParentForm).LeftToolStripPanel.Controls.Add(movedToolStrip);
                    movedToolStrip.Location = ((frmAppMain)this.ParentForm).LeftToolStripPanel.PointToClient(targetPoint);
                    ((frmAppMain)this.ParentForm).LeftToolStripPanel.Cursor = Cursors.Default;
                    ((frmAppMain)this.ParentForm).LeftToolStripPanel.ResumeLayout();
                    this.Close();
                    return;
                }

                //計算ToolStrip與桌面的寬度
                if (targetPoint.X + this.Width >= ((frmAppMain)this.ParentForm).RightToolStripPanel.Parent.Width)
                {
                    // Docks right once the window's right edge reaches the width of the right
                    // panel's parent. If no edge matches, the window stays floating.
                    this.Controls.Remove(movedToolStrip);
                    ((frmAppMain)this.ParentForm).RightToolStripPanel.SuspendLayout();
                    ((frmAppMain)this.ParentForm).RightToolStripPanel.Controls.Add(movedToolStrip);
                    movedToolStrip.Location = ((frmAppMain)this.ParentForm).RightToolStripPanel.PointToClient(targetPoint);
                    ((frmAppMain)this.ParentForm).RightToolStripPanel.Cursor = Cursors.Default;
                    ((frmAppMain)this.ParentForm).RightToolStripPanel.ResumeLayout();
                    this.Close();
                    return;
                }
            }
        }
    }
}
