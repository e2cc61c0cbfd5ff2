using System.Windows.Forms;

namespace DralaVex
{
    /// <summary>
    /// The modal box shown while the receivers connect; frmAppMain's timer closes it.
    /// </summary>
    public partial class frmWaitForm : Form
    {
        public frmWaitForm()
        {
            InitializeComponent();
        }
    }
}
