/*
 * Tests the main window. Session logs in, runs a body on the main window when it arrives as a
 * dialog, then closes it; that is why the exit question ends nearly every expected message list.
 * Other dialogs go to a second handler, or are closed if none is given. Tests seed or change rows
 * through the shared connection and restore them in finally. Get, Panel and Ui.Call reach private
 * controls and handlers, and Ui.Setting changes numbered settings that are set back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class MainFrmTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Logs in and runs body on the main window once it is up, then closes it (answering its
        /// question). Dialogs that the body opens go to dialogs, which closes them by default.
        /// </summary>
        internal static Ui Session(Action<MainFrm> body, Action<Form> dialogs = null, string user = "admin", string pwd = "admin", int role = 1)
        {
            return Ui.Run(u =>
            {
                u.OnDialog = f =>
                {
                    // Any dialog but the main window goes to dialogs, or is closed when none is
                    // given, so a modal screen cannot stall the test.
                    if (!(f is MainFrm)) { (dialogs ?? (d => d.Close()))(f); return; }
                    // Closing in finally ends the session even when body throws an assertion.
                    try { body((MainFrm)f); }
                    finally { f.Close(); }
                };
                LoginTests.LogIn(u, user, pwd, role);
            });
        }

        internal static T Get<T>(object target, string field) { return (T)Ui.Field(target, field); }
        /// <summary>
        /// Children of the Panelm control, that is, what the main window currently shows in its
        /// screen area.
        /// </summary>
        internal static Control[] Panel(MainFrm m) { return Get<Control>(m, "Panelm").Controls.Cast<Control>().ToArray(); }
        static ToolStripItem Item(MainFrm m, string name) { return API.Modules.MenuItem(m, name); }

        [Fact]
        public void Checkrole_raises_the_follow_up_and_low_stock_reminders()
        {
            // Both reminder switches are set to '2' here and back to '1' in finally; the test
            // expects both reminders at login.
            db.getExec("update x_sys set s_linkawoke='2', s_stoawoke='2' where s_id=1");
            int pro = Convert.ToInt32(db.getDT("insert into x_product (pro_code, pro_name) values ('T01', '测试货品') returning pro_id").Rows[0][0]);
            int stock = Convert.ToInt32(db.getDT("insert into x_stock (stock_name) values ('T-仓') returning stock_id").Rows[0][0]);
            // A lower limit of 10 against movement rows of 20 and 3; the product is expected to
            // show as low stock.
            db.getExec("insert into x_prostock (pro_id, pro_stock, pro_loweramount) values (@p0, @p1, 10)", pro, stock);
            db.getExec("insert into x_proinoutitem (pro_id, pro_stock, pro_jcamount) values (@p0, @p1, 20), (@p0, @p1, 3)", pro, stock);
            // A follow-up due today, with customer 0, for the follow-up reminder.
            int link = Convert.ToInt32(db.getDT("insert into x_link (link_corp, link_nextdate) values (0, @p0) returning link_id", DateTime.Now.ToString("yyyy-MM-dd")).Rows[0][0]);
            object[] lowStock = null;
            int links = 0;
            try
            {
                // The low-stock screen must be the only panel child. The follow-up reminder comes
                // as a dialog, and its row count is kept.
                Ui ui = Session(m => lowStock = new[] { "pro_code", "stock_name" }.Select(c => Get<DataGridView>(Assert.IsType<StoawokeFrm>(Panel(m).Single()), "dv_grid").Rows[0].Cells[c].Value).ToArray(), f => { links = Get<DataGridView>(f, "dv_grid").Rows.Count; f.Close(); });
                // The follow-up reminder is shown before the main window.
                Assert.Equal(new[] { typeof(LinkawokeFrm), typeof(MainFrm) }, ui.Dialogs.Select(f => f.GetType()));
                Assert.Equal(1, links);
                Assert.Equal(new object[] { "T01", "T-仓" }, lowStock);
            }
            finally
            {
                db.getExec("update x_sys set s_linkawoke='1', s_stoawoke='1' where s_id=1");
                db.getExec("delete from x_link where link_id=@p0", link);
                db.getExec("delete from x_prostock where pro_id=@p0", pro);
                db.getExec("delete from x_proinoutitem where pro_id=@p0", pro);
                db.getExec("delete from x_product where pro_id=@p0", pro);
                db.getExec("delete from x_stock where stock_id=@p0", stock);
            }
        }

        [Fact]
        public void A_role_gets_exactly_its_menu_rights_and_is_refused_the_others()
        {
            bool[] admin = null, zhang = null;
            // Enabled state of five menu items, in this order.
            Func<MainFrm, bool[]> rights = m => new[] { "tm_addcorp", "tmkcorp", "tmkcorplist", "tmsale", "tmbaseset" }.Select(n => Item(m, n).Enabled).ToArray();
            Session(m =>
            {
                admin = rights(m);
                Assert.True(((Button)Panel(m).Single().Controls.Find("tmsendsms", true).Single()).Enabled);
            });
            Ui ui = Session(m =>
            {
                zhang = rights(m);
                Assert.False(((Button)Panel(m).Single().Controls.Find("tmsendsms", true).Single()).Enabled);
                // Calling the handler directly must still be refused, so the rights check is not
                // only the disabled menu item.
                Ui.Call(m, "tm_addcorp_Click", null, EventArgs.Empty);
                // Switches the panel to the buy overview, whose own tm_addcorp button must be
                // disabled.
                Ui.Call(m, "nvbuy_Click", null, EventArgs.Empty);
                Button add = (Button)Panel(m).Single().Controls.Find("tm_addcorp", true).Single();
                Assert.False(add.Enabled);
                // Opening through Modules.Open must also be refused; these two refusals head the
                // message list.
                API.Modules.Open(add, "tm_addcorp");
            }, null, "zhang", "123456", 2);
            Assert.Equal(new[] { true, true, true, true, true }, admin);
            Assert.Equal(new[] { false, true, true, true, false }, zhang);
            Assert.Equal(new[] { "无相关权限!", "无相关权限!", "确实要退出系统？" }, ui.Messages);
        }

        [Fact]
        public void The_default_module_and_the_module_bar_open_their_overviews_and_trees()
        {
            Type[] shown = new Type[3];
            try
            {
                // Setting 12 picks the first screen: "3" shows SaleavFrm and "8" shows
                // Kcorp_listFrm; finally resets it to "1".
                Ui.Setting(12, "3");
                Session(m => shown[0] = Panel(m).Single().GetType());
                Ui.Setting(12, "8");
                Session(m =>
                {
                    shown[1] = Panel(m).Single().GetType();
                    // The avgz bar button must put GZavFrm in the panel, gz in txtavname and
                    // GZmenuFrm in the left bar.
                    NavigateBarClick(m, "avgz");
                    shown[2] = Panel(m).Single().GetType();
                    Assert.Equal("gz", Get<TextBox>(m, "txtavname").Text);
                    Assert.IsType<GZmenuFrm>(Get<Control>(m, "LeftAV").Controls[0].Controls[0]);
                });
            }
            finally { Ui.Setting(12, "1"); }
            Assert.Equal(new[] { typeof(SaleavFrm), typeof(Kcorp_listFrm), typeof(GZavFrm) }, shown);
        }

        static void NavigateBarClick(MainFrm m, string button)
        {
            // Runs the protected OnClick by reflection, raising Click as a mouse click would.
            Ui.Call(Get<Control>(m, button), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void Tree_nodes_and_overview_buttons_open_their_screens_in_the_panel_or_as_dialogs()
        {
            Type[] shown = new Type[2];
            Ui ui = Session(m =>
            {
                Control[] replaced = new Control[2];
                NavigateBarClick(m, "nvbuy");
                // After the buy module is chosen, the tree sits two levels inside LeftAV.
                TreeView tree = (TreeView)Get<Control>(m, "LeftAV").Controls[0].Controls[0].Controls["tree"];
                // A left click on buylist replaces the panel with the buy list.
                Ui.Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes["buylist"], MouseButtons.Left, 1, 0, 0));
                replaced[0] = Panel(m).Single();
                shown[0] = replaced[0].GetType();
                // tm_buy opens the buy form as a modal dialog, closed by Session's default
                // handler, so it is Dialogs[1] after the main window.
                Ui.Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes["tm_buy"], MouseButtons.Left, 1, 0, 0));
                Ui.Call(m, "top_support_Click", null, EventArgs.Empty);
                replaced[1] = Panel(m).Single();
                ((Button)replaced[1].Controls.Find("buyqlist", true).Single()).PerformClick();
                shown[1] = Panel(m).Single().GetType();
                // Each replaced screen must be disposed, not merely hidden.
                Assert.All(replaced, c => Assert.True(c.IsDisposed));
            });
            Assert.Equal(new[] { typeof(Buy_listFrm), typeof(Buyq_listFrm) }, shown);
            Assert.IsType<BuyFrm>(ui.Dialogs[1]);
        }

        [Fact]
        public void A_new_message_pops_up_once_and_is_marked_read()
        {
            // An unread message for user 1 from staff 2.
            int id = Convert.ToInt32(db.getDT("insert into x_insms (insms_toman, insms_fromman, insms_content, insms_sendtime) values (1, 2, '明天开会', '2026-12-13 09:00') returning insms_id").Rows[0][0]);
            Form first = null, second = null;
            string text = null;
            Session(m =>
            {
                Ui.Call(m, "timer1_Tick", null, EventArgs.Empty);
                // mf holds the popup that the tick created.
                first = (Form)Ui.Field(m, "mf");
                text = first.Controls["lb_msg"].Text;
                first.Close();
                // A second tick after the popup is closed must not create a new popup: mf stays
                // the same object, and the message is marked read as "1".
                Ui.Call(m, "timer1_Tick", null, EventArgs.Empty);
                second = (Form)Ui.Field(m, "mf");
            });
            Assert.Contains("明天开会", text);
            Assert.Contains("张经理", text);
            Assert.Same(first, second);
            Assert.Equal("1", db.getDT("select insms_state from x_insms where insms_id=@p0", id).Rows[0][0]);
        }

        [Fact]
        public void The_lock_holds_until_the_users_password_is_typed()
        {
            bool openAfterWrong = false;
            Ui ui = Session(m => Ui.Call(m, "sm_lock_Click", null, EventArgs.Empty), f =>
            {
                TextBox pwd = f.Controls.OfType<TextBox>().Single();
                Button unlock = f.Controls.OfType<Button>().Single();
                // Closing comes first: the lock must give way neither to a plain close nor to a
                // wrong password.
                f.Close();
                pwd.Text = "wrong";
                unlock.PerformClick();
                openAfterWrong = f.Visible;
                // The admin's own password unlocks.
                pwd.Text = "admin";
                unlock.PerformClick();
            });
            Assert.IsType<LockFrm>(ui.Dialogs[1]);
            Assert.True(openAfterWrong);
            Assert.Equal(new[] { "密码错误!", "确实要退出系统？" }, ui.Messages);
        }

        [Fact]
        public void The_password_changes_only_with_the_old_one_and_the_new_one_twice()
        {
            try
            {
                Ui ui = Session(m => Ui.Call(m, "tmupdatepwd_Click", null, EventArgs.Empty), f =>
                {
                    // t[0], t[1] and t[2] are the old, new and repeated new password, in control
                    // order.
                    TextBox[] t = f.Controls.OfType<TextBox>().ToArray();
                    Button save = f.Controls.OfType<Button>().Single();
                    // A bad old password, then a mismatched repeat, then a valid change; each
                    // gives one message.
                    t[0].Text = "bad"; t[1].Text = "neu"; t[2].Text = "neu";
                    save.PerformClick();
                    t[0].Text = "admin"; t[2].Text = "other";
                    save.PerformClick();
                    t[2].Text = "neu";
                    save.PerformClick();
                });
                Assert.Equal(new[] { "原密码错误!", "两次输入的新密码不一致!", "密码修改成功!", "确实要退出系统？" }, ui.Messages);
                // The new password is read back as typed; finally restores the admin password so
                // later logins still work.
                Assert.Equal("neu", db.getDT("select staff_password from x_staff where logonname='admin'").Rows[0][0]);
            }
            finally { db.getExec("update x_staff set staff_password='admin' where logonname='admin'"); }
        }

        [Fact]
        public void About_shows_the_version_and_relogin_and_exit_stay_when_declined()
        {
            string about = null;
            bool stayed = false;
            Ui ui = Session(m =>
            {
                Ui.Call(m, "tmabout_Click", null, EventArgs.Empty);
                // While Decline is set, every confirmation is answered no, so relogin, exit and
                // closing all leave the window open.
                Ui.Current.Decline = true;
                Ui.Call(m, "sm_login_Click", null, EventArgs.Empty);
                Ui.Call(m, "top_exit_Click", null, EventArgs.Empty);
                // Closing asks the exit question, which is declined, so the window must stay
                // visible and undisposed.
                m.Close();
                stayed = !m.IsDisposed && m.Visible;
                // Reset so that Session's own close is accepted; hence two exit questions at the
                // end.
                Ui.Current.Decline = false;
            }, f => { about = f.Controls["lb_version"].Text; f.Close(); });
            Assert.Contains("1.0.0", about);
            Assert.True(stayed);
            Assert.Equal(new[] { "确认要重新登录吗？", "确定要关闭此系统吗？", "确实要退出系统？", "确实要退出系统？" }, ui.Messages);
        }

        [Fact]
        public void Update_fetches_a_newer_version_and_reports_no_site_the_newest_and_a_bad_list()
        {
            // The configured update URL, restored in finally.
            string list = null, site = API.DataBaseConn.Settings().SelectSingleNode("UpdateUrl").InnerText;
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:18642/");
            http.Start();
            // Background server: the update list path returns list as it stands at that moment,
            // and any other path returns the file text. GetContext throws once the listener stops,
            // which ends the loop.
            new Thread(() =>
            {
                try
                {
                    for (;;)
                    {
                        HttpListenerContext c = http.GetContext();
                        byte[] body = System.Text.Encoding.UTF8.GetBytes(c.Request.Url.AbsolutePath == "/update/2/update.xml" ? list : "新文件");
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            string file = Path.Combine(Application.StartupPath, "update-test.txt");
            try
            {
                // A version newer than the 1.0.0 restored in finally, listing one file.
                list = "<update version=\"1.0.1\"><file>update-test.txt</file></update>";
                Ui ui = Session(m =>
                {
                    // Nothing listens on port 1, giving the cannot-connect message.
                    Ui.Setting(10, "http://127.0.0.1:1/update");
                    Ui.Call(m, "sm_update_Click", null, EventArgs.Empty);
                    Ui.Setting(10, "http://127.0.0.1:18642/update");
                    Assert.Equal("帮助(H)", Item(m, "tmupdate").OwnerItem.Text);
                    // The first real check, through the Help menu item, downloads update-test.txt
                    // and records 1.0.1.
                    Item(m, "tmupdate").PerformClick();
                    // Now at 1.0.1, the same list must report that the newest version is
                    // installed.
                    Ui.Call(m, "sm_update_Click", null, EventArgs.Empty);
                    // Truncated XML must produce the bad-download message.
                    list = "<update version=";
                    Ui.Call(m, "sm_update_Click", null, EventArgs.Empty);
                });
                Assert.Equal("新文件", File.ReadAllText(file));
                Assert.Equal("1.0.1", API.DataBaseConn.Settings().SelectSingleNode("Version").InnerText);
                Assert.Equal("无法连接官网", ui.Messages[0]);
                Assert.Equal("已升级到版本 1.0.1，重新启动后生效!", ui.Messages[1]);
                Assert.Equal("当前已经是最新版本!", ui.Messages[2]);
                Assert.StartsWith("下载的升级文件有错误", ui.Messages[3]);
            }
            finally
            {
                http.Stop();
                File.Delete(file);
                // Puts the recorded version back to 1.0.0 and the URL to its old value, after the
                // downloaded file is deleted.
                Ui.Setting(11, "1.0.0");
                Ui.Setting(10, site);
            }
        }
    }
}
