/*
 * Works the role screen: adds, renames and deletes roles, sets rights through the tree, and
 * confirms that a login with the saved role gets those rights. Roles opens the screen and runs one
 * body, then closes the form. Each body clicks role handlers directly and depends on the grid row
 * picked before it. Two sessions run, with a login between them, so the rights the first session
 * saved are read back through the login. The finally block deletes the staff member and the test
 * roles.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class RoleTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        static T Get<T>(Form f, string field) { return MainFrmTests.Get<T>(f, field); }

        static void Pick(Form f, string role)
        {
            DataGridView grid = Get<DataGridView>(f, "dv_grid");
            // Cell 1 holds the role name. The click handler is raised afterwards so the form loads
            // the picked role.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == role).Cells[1];
            Ui.Call(f, "dv_grid_CellClick", null, null);
        }

        static Ui Roles(Action<Form> body)
        {
            return MainFrmTests.Session(m => Ui.Call(m, "sm_setrole_Click", null, EventArgs.Empty), f => { body(f); f.Close(); });
        }

        [Fact]
        public void A_role_is_added_renamed_and_deleted_and_its_login_gets_exactly_the_saved_rights()
        {
            try
            {
                Ui ui = Roles(f =>
                {
                    TextBox name = Get<TextBox>(f, "txtname");
                    // The name box stays disabled until the first add click, which posts no
                    // message.
                    Assert.False(name.Enabled);
                    Ui.Call(f, "btn_roleadd_Click", null, EventArgs.Empty);
                    name.Text = "系统管理员";
                    // The name of the built-in role is refused as a duplicate.
                    Ui.Call(f, "btn_roleadd_Click", null, EventArgs.Empty);
                    name.Text = "测试角色";
                    Ui.Call(f, "btn_roleadd_Click", null, EventArgs.Empty);
                    Pick(f, "测试角色");
                    // Checks the first leaf under the first two levels of the tree together with
                    // the node found by that key; the saved rights follow from these two.
                    Get<TreeView>(f, "treeNode").Nodes[0].Nodes[0].Nodes[0].Checked = true;
                    Get<TreeView>(f, "treeNode").Nodes.Find("节点165", true).Single().Checked = true;
                    Ui.Call(f, "btn_save_Click", null, EventArgs.Empty);
                    name.Text = "系统管理员";
                    Ui.Call(f, "btn_roleupdate_Click", null, EventArgs.Empty);
                    name.Text = "测试角色2";
                    // The first rename to the built-in name is refused; the second succeeds.
                    Ui.Call(f, "btn_roleupdate_Click", null, EventArgs.Empty);
                });
                // The rights save gives its own message, which says the rights take effect at the
                // next login.
                Assert.Equal(new[] { "此用户已经存在!", "保存数据成功!", "权限设置成功,重新登陆生效!", "此用户已经存在!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);

                int role = Convert.ToInt32(db.getDT("select s_id from x_setrole where s_name='测试角色2'").Rows[0][0]);
                db.getExec("insert into x_staff (staff_name, staff_dept, logonname, staff_password, staff_role) values ('王五', 1, 'wang', 'pw', @p0)", role);
                Ui.Run(u => LoginTests.LogIn(u, "wang", "pw", role));
                Assert.Equal("测试角色2", Login.Rolename);
                // Only the rights for the two checked nodes are "1"; the others read as "0".
                Assert.Equal(new[] { "1", "0", "0", "1", "0" }, new[] { Login.s_viewcorp, Login.s_addcorp, Login.s_viewbuyq, Login.s_paymentsum, Login.s_collectionsum });

                bool saveable = true;
                ui = Roles(f =>
                {
                    Pick(f, "测试角色2");
                    Ui.Call(f, "btn_roledel_Click", null, EventArgs.Empty);
                    Pick(f, "系统管理员");
                    // With the built-in role picked, the save button is disabled.
                    saveable = Get<Button>(f, "btn_save").Enabled;
                    Ui.Call(f, "btn_roleupdate_Click", null, EventArgs.Empty);
                    Ui.Call(f, "btn_roledel_Click", null, EventArgs.Empty);
                    Ui.Call(f, "btn_roleadd_Click", null, EventArgs.Empty);
                    Get<TextBox>(f, "txtname").Text = "测试角色3";
                    Ui.Call(f, "btn_roledel_Click", null, EventArgs.Empty);
                });
                Assert.Empty(db.getDT("select s_id from x_setrole where s_id=@p0", role).Rows);
                Assert.False(saveable);
                // The window of four skips the final exit confirmation. The add click and the
                // rename to "测试角色3" add nothing, so its delete is refused as one on the built-in
                // role.
                Assert.Equal(new[] { "删除成功!", "系统管理员不能修改!", "系统管理员不能删除!", "系统管理员不能删除!" }, ui.Messages.Skip(ui.Messages.Count - 5).Take(4));
                // Role id 1 keeps its name.
                Assert.Equal("系统管理员", db.getDT("select s_name from x_setrole where s_id=1").Rows[0][0]);
            }
            finally
            {
                db.getExec("delete from x_staff where logonname='wang'");
                db.getExec("delete from x_setrole where s_name like '测试角色%'");
            }
        }
    }
}
