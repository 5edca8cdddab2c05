/*
 * Tests the login window. Without a dongle its login button stays disabled, so LogIn fills the
 * fields and calls the click handler directly; the other test classes sign in through it. After a
 * successful login, Login's static fields hold the user, role, rights and staff list, and these
 * tests read them back, along with the x_log row count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class LoginTests
    {

        /// <summary>Opens the login window (the dongle check fails, as it always does here) and logs in
        /// behind it through Login's own getRole and btnLogin_Click.</summary>
        internal static void LogIn(Ui ui, string user, string pwd, int roleId)
        {
            Login login = new Login();
            login.Show();
            // getRole is called by hand to fill comboxRole before a role id can be selected.
            Ui.Call(login, "getRole");
            ((TextBox)Ui.Field(login, "txtUserName")).Text = user;
            ((TextBox)Ui.Field(login, "txtPwd")).Text = pwd;
            ((ComboBox)Ui.Field(login, "comboxRole")).SelectedValue = roleId;
            // The handler is called directly because the button itself is disabled here.
            Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty);
        }

        static long Count(string sql, params object[] values)
        {
            // Returns the first cell of the query as a long, such as a count(*).
            return Convert.ToInt64(Ui.Db.getDT(sql, values).Rows[0][0]);
        }

        [Fact]
        public void Without_the_dongle_the_login_stays_disabled()
        {
            Ui.Run(ui =>
            {
                Login login = new Login();
                login.Show();
                Assert.False(((Button)Ui.Field(login, "btnLogin")).Enabled);
                Assert.Equal("打开加密狗失败！", ((Label)Ui.Field(login, "lb_info")).Text);
            });
        }

        [Fact]
        public void Admin_logs_in_and_the_main_window_opens_with_the_role()
        {
            // Counted before and after: one successful login must add one x_log row for the user.
            long logs = Count("select count(*) from x_log where l_loginname=@p0", "admin");
            string status = null;
            Ui ui = Ui.Run(u =>
            {
                // The main window arrives as a dialog: its status bar is read, then it is closed,
                // which raises the exit question.
                u.OnDialog = f => { status = ((StatusStrip)Ui.Field(f, "statusStrip1")).Items["statusUser"].Text; f.Close(); };
                LogIn(u, "admin", "admin", 1);
            });
            Assert.IsType<MainFrm>(ui.Dialogs.Single());
            Assert.Contains("管理员", status);
            Assert.Equal("确实要退出系统？", ui.Messages.Single());
            Assert.Equal("1", Login.MainUid);
            Assert.Equal("1", Login.Rolesort);
            Assert.Equal("系统管理员", Login.Rolename);
            Assert.Equal("1", Login.s_viewcorp);
            Assert.Equal("1", Login.s_datarestore);
            Assert.Equal("17", Login.s_taxrate);
            Assert.Equal(2, Login.s_pricexsw);
            Assert.Equal("0", Login.MainUids);
            Assert.Equal(logs + 1, Count("select count(*) from x_log where l_loginname=@p0", "admin"));
        }

        [Fact]
        public void A_wrong_password_is_refused()
        {
            Ui ui = Ui.Run(u => LogIn(u, "admin", "wrong", 1));
            // A refused login opens no main window and shows exactly one message.
            Assert.Empty(ui.Dialogs);
            Assert.Equal("登录信息有误!", ui.Messages.Single());
        }

        [Fact]
        public void A_department_role_sees_the_staff_of_its_department_and_below()
        {
            Ui.Run(u => LogIn(u, "zhang", "123456", 2));
            Assert.Equal("2", Login.Rolesort);
            Assert.Equal("2", Login.MainUdept);
            // The department role's staff list covers staff 2 and 3.
            Assert.Equal("2,3", Login.MainUids);
            Assert.Equal("0", Login.s_viewcorp);
            Assert.Equal("1", Login.s_addsale);
        }
    }
}
