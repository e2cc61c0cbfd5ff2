using System;
using System.Globalization;
using System.Windows.Forms;
using DralaVex.Common;

namespace DralaVex
{
    /// <summary>
    /// The view of one tool (ThisReceive, ThisTool) or of every tool when none is given.
    /// </summary>
    public partial class frmTransferToolView : Form
    {
        public int ThisReceive;
        public int ThisTool;

        public frmTransferToolView()
        {
            InitializeComponent();
        }

        public static bool IsHexNumber(string value)
        {
            int number;
            return !string.IsNullOrEmpty(value) && int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number);
        }
    }
}
