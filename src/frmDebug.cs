using System;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    /// <summary>
    /// The communication state that frmAppMain holds: its receivers and tools.
    /// </summary>
    public partial class frmDebug : Form
    {
        public frmDebug()
        {
            InitializeComponent();
        }
    }
}
