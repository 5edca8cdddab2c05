/*
 * Exercises the administration screens: staff and departments, basic and personal settings, backup
 * and restore, initialisation, custom columns, month close, login rights and the login log. Each
 * test drives MainFrmTests.Session, whose first action runs on the main form and whose callback
 * gets each modal form in turn. Where a list screen opens an edit form, the callback sees both
 * forms and branches on the form's type. Tests check the message-box texts Ui collected and then
 * read the database directly, and most undo their writes in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class SystemTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Searches the form's whole control tree, so nested buttons are found; Single throws if
        /// the name is missing or appears twice.
        /// </summary>
        static void Click(Form f, string button) { ((Button)f.Controls.Find(button, true).Single()).PerformClick(); }

        [Fact]
        public void A_new_staff_member_with_a_login_logs_in_in_the_scope_of_the_department()
        {
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmstaff_Click", null, EventArgs.Empty), f =>
                {
                    // The list's add call opens the staff editor as a further modal form, which
                    // also reaches this callback. This branch resumes only once the editor is
                    // done, and then closes the list.
                    if (f is Staff_listFrm)
                    {
                        Ui.Call(f, "lb_add_Clicked", null, EventArgs.Empty);
                        f.Close();
                        return;
                    }
                    f.Controls["staff_name"].Text = "王新";
                    ProductTests.Choose(f, "staff_dept", "销售一组");
                    f.Controls["logonname"].Text = "li";
                    // Refused, because no password or role is set yet.
                    ProductTests.Save(f);
                    f.Controls["staff_password"].Text = "pw";
                    ProductTests.Choose(f, "staff_role", "部门经理");
                    // Refused again, because li is already in use as a login name.
                    ProductTests.Save(f);
                    f.Controls["logonname"].Text = "wangxin";
                    // Saved under the free name wangxin.
                    ProductTests.Save(f);
                });
                Assert.Equal(new[] { "请填写密码并选择角色!", "此登录名已经存在!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);
                int id = ProductTests.Id("select staff_id from x_staff where logonname='wangxin'");
                // A fresh run through the login screen with the new name and password.
                Ui.Run(u => LoginTests.LogIn(u, "wangxin", "pw", 2));
                Assert.Equal(id.ToString(), Login.MainUid);
                // After login the id list holds 3 ahead of the new staff id, which is how the
                // department scope shows here.
                Assert.Equal("3," + id, Login.MainUids);
            }
            finally { db.getExec("delete from x_staff where logonname='wangxin'"); }
        }

        [Fact]
        public void A_department_with_staff_is_not_deleted_and_an_empty_one_is()
        {
            Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmdept_Click", null, EventArgs.Empty), f =>
            {
                // The list branch adds a department through the editor handled below, then deletes
                // that department and an existing one.
                if (f is Dept_listFrm)
                {
                    Ui.Call(f, "lb_add_Clicked", null, EventArgs.Empty);
                    // Pick selects the grid row with that department name; the new one sits under
                    // 总公司, as chosen in the editor.
                    ProductTests.Pick(f, "dept_name", "T-空部门");
                    Assert.Equal("总公司", ProductTests.Grid(f).CurrentRow.Cells["parent_name"].Value);
                    // Confirmed and deleted, since nothing hangs under the new department.
                    Ui.Call(f, "lb_del_Clicked", null, EventArgs.Empty);
                    ProductTests.Pick(f, "dept_name", "销售一组");
                    // Refused after the confirmation, since 销售一组 still has staff.
                    Ui.Call(f, "lb_del_Clicked", null, EventArgs.Empty);
                    f.Close();
                    return;
                }
                f.Controls["dept_name"].Text = "T-空部门";
                ProductTests.Choose(f, "dept_parent", "总公司");
                ProductTests.Save(f);
            });
            Assert.Equal(new[] { "保存数据成功!", "确认要删除此数据吗？", "操作成功!", "确认要删除此数据吗？", "此部门下还有员工或下级部门，不能删除!", "确实要退出系统？" }, ui.Messages);
            // One add and one delete leave the count at 3.
            Assert.Equal(3L, Convert.ToInt64(db.getDT("select count(*) from x_dept").Rows[0][0]));
        }

        [Fact]
        public void The_reminder_setting_saved_in_the_basic_settings_raises_the_reminder_at_the_next_login()
        {
            // A contact due today, in the date format the insert uses, so the reminder has
            // something to raise.
            int link = ProductTests.Id("insert into x_link (link_corp, link_nextdate) values (0, @p0) returning link_id", DateTime.Now.ToString("yyyy-MM-dd"));
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmbaseset_Click", null, EventArgs.Empty), f =>
                {
                    ProductTests.Choose(f, "s_linkawoke", "开启");
                    // A non-numeric value is refused with the validation message, which is checked
                    // as the first message; the second save, with 3, goes through.
                    f.Controls["s_pricexsw"].Text = "x";
                    ProductTests.Save(f);
                    f.Controls["s_pricexsw"].Text = "3";
                    ProductTests.Save(f);
                });
                Assert.Equal("税率和各项数字不能为负，小数位等须为整数!", ui.Messages[0]);
                // An empty body still logs in. That login shows the reminder form as its first
                // dialog and loads the saved setting.
                ui = MainFrmTests.Session(m => { });
                Assert.IsType<LinkawokeFrm>(ui.Dialogs[0]);
                Assert.Equal(3, Login.s_pricexsw);
            }
            finally
            {
                // Restores the two settings this test changed and removes its contact row.
                db.getExec("update x_sys set s_linkawoke='1', s_pricexsw=2 where s_id=1");
                db.getExec("delete from x_link where link_id=@p0", link);
            }
        }

        [Fact]
        public void The_personal_setting_changes_the_module_of_the_next_start()
        {
            Type shown = null;
            try
            {
                MainFrmTests.Session(m => Ui.Call(m, "tmsysdiy_Click", null, EventArgs.Empty), f =>
                {
                    ((ComboBox)f.Controls["ddlmodule"]).SelectedValue = "4";
                    // Saves module "4" as the start module.
                    Click(f, "btn_save");
                });
                // The next session's panel holds exactly one form, the one for the chosen module;
                // Sys.XML element 12 is written back to "1" before the check.
                MainFrmTests.Session(m => shown = MainFrmTests.Panel(m).Single().GetType());
            }
            finally { Ui.Setting(12, "1"); }
            Assert.Equal(typeof(StockavFrm), shown);
        }

        [Fact]
        public void A_backup_restored_brings_a_deleted_row_back()
        {
            // Both the backup and the restore dialogs get this temp path and are confirmed with
            // btn_ok.
            string file = Path.Combine(Path.GetTempPath(), "dravotro-test.backup");
            db.getExec("insert into x_unit (unit_name) values ('T-备份')");
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tm_backup_Click", null, EventArgs.Empty);
                    // Deleted after the backup, so only the restore can bring the row back.
                    db.getExec("delete from x_unit where unit_name='T-备份'");
                    Ui.Call(m, "tm_restore_Click", null, EventArgs.Empty);
                }, f =>
                {
                    f.Controls["txtpath"].Text = file;
                    Click(f, "btn_ok");
                    f.Close();
                });
                // Ui answers the restore's confirmation with Yes, so the restore runs.
                Assert.Equal(new[] { "数据备份成功!", "还原将覆盖当前所有数据，确定要还原吗？", "数据还原成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Single(db.getDT("select 1 from x_unit where unit_name='T-备份'").Rows);
            }
            finally
            {
                // Removes the backup file and the restored row.
                File.Delete(file);
                db.getExec("delete from x_unit where unit_name='T-备份'");
            }
        }

        [Fact]
        public void Initialisation_empties_the_business_tables_and_keeps_the_staff()
        {
            // A business row that initialisation must remove. The staff count is taken first so it
            // can be compared afterwards.
            db.getExec("insert into x_sale (sale_code) values ('T-XS001')");
            long staff = Convert.ToInt64(db.getDT("select count(*) from x_staff").Rows[0][0]);
            Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmDatabegin_Click", null, EventArgs.Empty), f => { Click(f, "btn_ok"); f.Close(); });
            Assert.Equal(new[] { "初始化将清空所有业务数据，确定吗？", "系统初使化成功!", "确实要退出系统？" }, ui.Messages);
            Assert.Empty(db.getDT("select 1 from x_sale").Rows);
            // Initialisation left the staff table as it was.
            Assert.Equal(staff, Convert.ToInt64(db.getDT("select count(*) from x_staff").Rows[0][0]));
        }

        [Fact]
        public void A_named_custom_column_shows_in_the_customer_list_and_its_dialog()
        {
            string header = null;
            Label label = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    // The custom-column dialog opens first and takes the else branch: row 1 of its
                    // grid gets the name, then it is saved.
                    Ui.Call(m, "tmkcorpdiy_Click", null, EventArgs.Empty);
                    // The saved name becomes the header of kcorp_diy2 in the customer list, so
                    // grid row 1 stands for that column.
                    header = ProductTests.Screen(m, "tmkcorplist_Click").Controls.OfType<DataGridView>().Single().Columns["kcorp_diy2"].HeaderText;
                    Ui.Call(m, "tmkcorp_Click", null, EventArgs.Empty);
                }, f =>
                {
                    // The customer editor shows the name as a label ending in a full-width colon;
                    // null fails the check below.
                    if (f is KcorpFrm) label = f.Controls.OfType<Label>().SingleOrDefault(l => l.Text == "开票抬头：");
                    else
                    {
                        ProductTests.Grid(f).Rows[1].Cells["df_name"].Value = "开票抬头";
                        Click(f, "btn_save");
                    }
                    f.Close();
                });
            }
            finally { db.getExec("delete from x_df"); }
            // Checks the captured values after x_df has been emptied.
            Assert.Equal("开票抬头", header);
            Assert.NotNull(label);
        }

        [Fact]
        public void A_month_is_closed_once()
        {
            try
            {
                // The month-close menu item is clicked directly. btn_ok is clicked twice: the
                // first closes the month, the second is refused as already closed.
                Ui ui = MainFrmTests.Session(m => API.Modules.MenuItem(m, "tmmcount").PerformClick(), f => { Click(f, "btn_ok"); Click(f, "btn_ok"); f.Close(); });
                Assert.Equal(new[] { "月结成功!", "该月已经月结!", "确实要退出系统？" }, ui.Messages);
                // Today's date falls in a closed month.
                Assert.True(McountFrm.Closed(db, DateTime.Today.ToString("yyyy-MM-dd")));
            }
            finally { db.getExec("delete from x_mcount"); }
        }

        [Fact]
        public void An_operator_whose_login_is_taken_away_can_no_longer_log_in()
        {
            try
            {
                MainFrmTests.Session(m => Ui.Call(m, "sm_logonset_Click", null, EventArgs.Empty), f =>
                {
                    // Picks the row for login li and deletes the login.
                    ProductTests.Pick(f, "logonname", "li");
                    Ui.Call(f, "lb_del_Clicked", null, EventArgs.Empty);
                    f.Close();
                });
                // Logging in as li now fails with a single message, while the staff record stays;
                // afterwards the row's login, password and role are put back.
                Assert.Equal("登录信息有误!", Ui.Run(u => LoginTests.LogIn(u, "li", "123456", 3)).Messages.Single());
                Assert.Single(db.getDT("select 1 from x_staff where staff_name='李销售'").Rows);
            }
            finally { db.getExec("update x_staff set logonname='li', staff_password='123456', staff_role=3 where staff_name='李销售'"); }
        }

        [Fact]
        public void The_login_log_shows_and_deletes_the_rows_of_a_login_name()
        {
            int shown = 0;
            // Two log rows for T-old, three days back, with the same time format as the log.
            db.getExec("insert into x_log (l_loginname, l_logintime) values ('T-old', @p0), ('T-old', @p0)", DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd HH:mm"));
            MainFrmTests.Session(m => Ui.Call(m, "tm_log_Click", null, EventArgs.Empty), f =>
            {
                // The search box is nested, so Find searches all child controls.
                f.Controls.Find("txtkey", true)[0].Text = "T-old";
                Click(f, "btn_search");
                shown = ProductTests.Grid(f).Rows.Count;
                // Deletes the rows the search shows.
                Click(f, "btn_del");
                f.Close();
            });
            Assert.Equal(2, shown);
            Assert.Empty(db.getDT("select 1 from x_log where l_loginname='T-old'").Rows);
            // Rows for admin remain, so the deletion kept to the searched name.
            Assert.NotEmpty(db.getDT("select 1 from x_log where l_loginname='admin'").Rows);
        }
    }
}
