using System;
using System.Windows.Forms;

namespace DralaVex
{
    static class Program
    {
        /// <summary>
        /// Logs in, then runs the main window: with administrator rights for Admin/Admin.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmLogin login = new frmLogin();
            login.ShowDialog();
            if (!login.IsOK)
                return;
            if (login.IsAdmin == 1)
                Application.Run(new frmAppMain("Admin"));
            else
                Application.Run(new frmAppMain());
        }
    }
}
