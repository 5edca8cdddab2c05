/*
 * Backs up or restores the database by running pg_dump or pg_restore as a child process. Host,
 * port, user and database come from the connection string in the settings, and the password goes
 * in through PGPASSWORD. The restore flag, set by the protected constructor, switches the title,
 * button, file dialog and command. The right, the path and, for a restore, a confirmation are
 * checked before the tool runs, and its exit code picks the message.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DRAVOTRO.API;
using Npgsql;

namespace DRAVOTRO
{
    /// <summary>
    /// 数据备份: writes the whole database of the connection setting (Sys.XML element 14) to a file,
    /// with PostgreSQL's pg_dump, which stands in for SQL Server's backup. DatarestoreFrm reads
    /// such a file back.
    /// </summary>
    public class DatabackupFrm : Form
    {
        protected readonly TextBox txtpath = new TextBox { Name = "txtpath", Location = new Point(20, 20), Width = 300 };
        readonly bool restore;

        public DatabackupFrm() : this(false) { }

        protected DatabackupFrm(bool restore)
        {
            this.restore = restore;
            Text = restore ? "数据还原" : "数据备份";
            ClientSize = new Size(430, 100);
            StartPosition = FormStartPosition.CenterParent;
            Button btn_browse = new Button { Name = "btn_browse", Text = "浏览...", Location = new Point(330, 18) };
            Button btn_ok = new Button { Name = "btn_ok", Text = restore ? "还原" : "备份", Location = new Point(330, 60) };
            btn_browse.Click += btn_browse_Click;
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { txtpath, btn_browse, btn_ok });
            // Backup suggests "dravotro_" plus the current date as yyyyMMdd and ".backup". Restore
            // starts empty, so a file must be chosen.
            txtpath.Text = restore ? "" : "dravotro_" + DateTime.Now.ToString("yyyyMMdd") + ".backup";
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            // The save dialog opens on the suggested name. The open dialog starts with none.
            using (FileDialog dlg = restore ? (FileDialog)new OpenFileDialog() : new SaveFileDialog { FileName = txtpath.Text })
            {
                dlg.Filter = "备份文件(*.backup)|*.backup|所有文件(*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK) txtpath.Text = dlg.FileName;
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // A right counts as granted only when it equals "1".
            if ((restore ? Login.s_datarestore : Login.s_databackup) != "1") { MessageBox.Show("无相关权限!"); return; }
            if (txtpath.Text.Trim() == "") { MessageBox.Show("请选择备份文件!"); return; }
            if (restore && MessageBox.Show("还原将覆盖当前所有数据，确定要还原吗？", "数据还原", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // The connection string is the text of child node 14 of the settings, trimmed and
            // parsed by Npgsql's builder.
            NpgsqlConnectionStringBuilder c = new NpgsqlConnectionStringBuilder(DataBaseConn.Settings().ChildNodes.Item(14).InnerText.Trim());
            string args = "-h " + c.Host + " -p " + c.Port + " -U " + c.Username + " -d " + c.Database
                + (restore ? " --clean --if-exists --no-owner \"" + txtpath.Text.Trim() + "\"" : " -Fc -f \"" + txtpath.Text.Trim() + "\"");
            ProcessStartInfo info = new ProcessStartInfo(restore ? "pg_restore" : "pg_dump", args) { UseShellExecute = false, RedirectStandardError = true, CreateNoWindow = true };
            info.EnvironmentVariables["PGPASSWORD"] = c.Password;
            // Npgsql's idle pooled connections are closed before the restore begins dropping and
            // recreating objects.
            if (restore) NpgsqlConnection.ClearAllPools();
            using (Process p = Process.Start(info))
            {
                // Standard error is read to the end before WaitForExit. This keeps a full pipe
                // from blocking the child while the parent waits, and the text becomes part of the
                // failure message.
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                MessageBox.Show(p.ExitCode == 0 ? (restore ? "数据还原成功!" : "数据备份成功!") : (restore ? "数据还原失败：" : "数据备份失败：") + error);
            }
        }
    }
}
