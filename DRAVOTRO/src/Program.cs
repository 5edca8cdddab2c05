using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点: the login window when the database of Sys.XML can be reached, else the
        /// connection dialog.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (new API.DataBaseConn().CheckConnection())
                Application.Run(new Login());
            else
                Application.Run(new DataFrm());
        }
    }
}
