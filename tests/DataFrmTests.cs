/*
 * Opens the connection dialog from the login window's settings link. It tries a connection to a
 * closed port, then a working one, and checks that only the working string is written to settings
 * node 14. The original value is put back in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class DataFrmTests
    {
        [Fact]
        public void The_connection_dialog_saves_a_working_connection_and_refuses_a_dead_one()
        {
            Ui.Setting(5, "test-machine");
            // Node 14 holds the text the dialog saves; it is kept so finally can restore it.
            string original = API.DataBaseConn.Settings().ChildNodes.Item(14).InnerText;
            // Appending a timeout keeps the string usable but makes it differ from the stored one.
            string changed = original + ";Timeout=20";
            int trials = 0;
            try
            {
                Ui ui = Ui.Run(u =>
                {
                    Login login = new Login();
                    login.Show();
                    u.OnDialog = f =>
                    {
                        // Records how many entries ddlsort offers; the test expects two.
                        trials = ((ComboBox)Ui.Field(f, "ddlsort")).Items.Count;
                        TextBox sql = (TextBox)Ui.Field(f, "txtsql");
                        // Nothing listens on port 1, so this save must fail, show the failure
                        // message and leave the dialog visible.
                        sql.Text = "Host=127.0.0.1;Port=1;Database=dravotro;Username=dravotro;Password=dravotro";
                        Ui.Call(f, "btn_save_Click", null, EventArgs.Empty);
                        Assert.True(f.Visible);
                        sql.Text = changed;
                        Ui.Call(f, "btn_save_Click", null, EventArgs.Empty);
                    };
                    Ui.Call(login, "lb_set_LinkClicked", null, EventArgs.Empty);
                });
                Assert.IsType<DataFrm>(ui.Dialogs.Single());
                Assert.Equal(new[] { "连接失败!" }, ui.Messages);
                Assert.Equal(2, trials);
                // Only the second, working string reached the settings.
                Assert.Equal(changed, API.DataBaseConn.Settings().ChildNodes.Item(14).InnerText);
            }
            finally
            {
                Ui.Setting(14, original);
            }
        }
    }
}
