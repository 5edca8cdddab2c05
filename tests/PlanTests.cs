/*
 * Tests the plan screens for each login. Plan inserts a plan row straight into x_plan and returns
 * its id. List opens a list screen by its menu handler and returns the one control left in the
 * main panel. Names reads the grid's P- plan names sorted. Pick selects a plan's row and fires the
 * grid's click handler. The tests check which plans each of three logins sees, the add and edit
 * dialogs, review and summary rules, export and print.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class PlanTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        static int Plan(string name, int oper)
        {
            // Every plan gets sort '1' and the same one-week span; RETURNING gives the new id so
            // finally can delete exactly these rows.
            return Convert.ToInt32(db.getDT("insert into x_plan (plan_name, plan_oper, plan_sort, plan_begintime, plan_endtime) values (@p0, @p1, '1', '2026-12-01', '2026-12-07') returning plan_id", name, oper).Rows[0][0]);
        }

        static Plan_listFrm List(MainFrm m, string handler)
        {
            Ui.Call(m, handler, null, EventArgs.Empty);
            // Cast and Single throw unless the handler left exactly one Plan_listFrm in the panel.
            return (Plan_listFrm)MainFrmTests.Panel(m).Single();
        }

        static DataGridView Grid(Form f) { return MainFrmTests.Get<DataGridView>(f, "dv_grid"); }

        static string[] Names(Plan_listFrm list)
        {
            // Keeps only P- names, so other plans in the database don't affect the result, and
            // sorts so grid order doesn't matter.
            return Grid(list).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["plan_name"].Value)).Where(n => n.StartsWith("P-")).OrderBy(n => n).ToArray();
        }

        static void Pick(Plan_listFrm list, string name)
        {
            DataGridView g = Grid(list);
            // First throws if no row has that name.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["plan_name"].Value) == name).Cells["plan_name"];
            // The handler gets null sender and args, so the row is chosen through CurrentCell
            // before the call.
            Ui.Call(list, "dv_grid_CellClick", null, null);
        }

        [Fact]
        public void Each_role_sees_all_subordinate_and_own_plans_in_its_scope()
        {
            // Operators 1, 2 and 3 pair P-admin, P-zhang and P-li with the numbers those logins
            // use.
            int[] ids = { Plan("P-admin", 1), Plan("P-zhang", 2), Plan("P-li", 3) };
            try
            {
                // Each login's results from the all-plans, subordinates' and own-plans screens, in
                // that order.
                Func<MainFrm, string[][]> lists = m => new[] { "tmplanlist_Click", "tmxplanlist_Click", "tmmyplanlist_Click" }.Select(h => Names(List(m, h))).ToArray();
                string[][] admin = null, zhang = null, li = null, found = new string[3][];
                MainFrmTests.Session(m =>
                {
                    admin = lists(m);
                    Plan_listFrm list = List(m, "tmplanlist_Click");
                    MainFrmTests.Get<TextBox>(list, "txtkey").Text = "P-zh";
                    Ui.Call(list, "btn_search_Click", null, EventArgs.Empty);
                    found[0] = Names(list);
                    // A lone { must find no plans rather than throw.
                    MainFrmTests.Get<TextBox>(list, "txtkey").Text = "{";
                    Ui.Call(list, "btn_search_Click", null, EventArgs.Empty);
                    found[2] = Names(list);
                    MainFrmTests.Get<TextBox>(list, "txtkey").Text = "";
                    // Sort "2" with an empty key must find none, since every seeded plan has sort
                    // '1'; this result goes in found[1].
                    MainFrmTests.Get<ComboBox>(list, "ddlsort").SelectedValue = "2";
                    found[1] = Names(list);
                });
                Assert.Equal(new[] { new[] { "P-zhang" }, new string[0], new string[0] }, found);
                MainFrmTests.Session(m => zhang = lists(m), null, "zhang", "123456", 2);
                MainFrmTests.Session(m => li = lists(m), null, "li", "123456", 3);
                // admin sees all three, subordinates zhang and li, and only P-admin as its own.
                Assert.Equal(new[] { new[] { "P-admin", "P-li", "P-zhang" }, new[] { "P-li", "P-zhang" }, new[] { "P-admin" } }, admin);
                // zhang sees itself and li, li as subordinate, and P-zhang as own; li sees only
                // P-li and has no subordinates.
                Assert.Equal(new[] { new[] { "P-li", "P-zhang" }, new[] { "P-li" }, new[] { "P-zhang" } }, zhang);
                Assert.Equal(new[] { new[] { "P-li" }, new string[0], new[] { "P-li" } }, li);
            }
            finally { db.getExec("delete from x_plan where plan_id = any(@p0)", ids); }
        }

        [Fact]
        public void A_plan_is_added_and_edited_through_its_dialog_and_the_list_reloads()
        {
            string[] after = null;
            try
            {
                // Counts dialogs so the first (add) and second (edit) are handled differently.
                int step = 0;
                Ui ui = MainFrmTests.Session(m =>
                {
                    Plan_listFrm list = List(m, "tmmyplanlist_Click");
                    Ui.Call(list, "lb_add_Clicked", null, EventArgs.Empty);
                    // Finding P-新计划 here shows the list reloaded after the add dialog closed.
                    Pick(list, "P-新计划");
                    Ui.Call(list, "lb_update_Clicked", null, EventArgs.Empty);
                    after = Names(list);
                }, f =>
                {
                    Button save = f.Controls.OfType<Button>().First(b => b.Text == "保存(S)");
                    if (step++ == 0)
                    {
                        // Saving with an empty name must be refused with 请填写计划名称!, then the name
                        // is filled and saved.
                        save.PerformClick();
                        f.Controls["plan_name"].Text = "P-新计划";
                    }
                    else f.Controls["plan_name"].Text = "P-改过的计划";
                    save.PerformClick();
                });
                Assert.Equal(new[] { "P-改过的计划" }, after);
                Assert.Equal(new[] { "请填写计划名称!", "保存数据成功!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);
                // The new plan's operator is 1, the number used for P-admin.
                Assert.Equal("1", db.getDT("select plan_oper from x_plan where plan_name='P-改过的计划'").Rows[0][0].ToString());
            }
            finally { db.getExec("delete from x_plan where plan_name like 'P-%'"); }
        }

        [Fact]
        public void Reviews_block_the_owner_deleting_and_only_the_owner_writes_the_summary()
        {
            // own belongs to 1; other and zhangs belong to 2.
            int own = Plan("P-own", 1), other = Plan("P-other", 2), zhangs = Plan("P-zhangs", 2);
            int reviews = -1;
            object summary = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Plan_listFrm list = List(m, "tmplanlist_Click");
                    Pick(list, "P-other");
                    // A summary on another user's plan is refused; the review link opens
                    // Planpy_listFrm instead of the summary editor.
                    Ui.Call(list, "lb_zj_LinkClicked", null, EventArgs.Empty);
                    Ui.Call(list, "lb_py_LinkClicked", null, EventArgs.Empty);
                    Pick(list, "P-own");
                    Ui.Call(list, "lb_zj_LinkClicked", null, EventArgs.Empty);
                    summary = db.getDT("select plan_zj from x_plan where plan_id=@p0", own).Rows[0][0];
                    // Gives the admin's own plan a review; its delete below must still succeed
                    // with 操作成功!.
                    db.getExec("insert into x_planpy (plan_id, planpy_content) values (@p0, '好')", own);
                    Pick(list, "P-own");
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                }, f =>
                {
                    if (f is Planpy_listFrm)
                    {
                        f.Controls.Find("txtcontent", true)[0].Text = "请细化";
                        ((Button)f.Controls.Find("btn_add", true)[0]).PerformClick();
                        // One row means the review was saved and the grid reloaded.
                        reviews = Grid(f).Rows.Count;
                        f.Close();
                        return;
                    }
                    f.Controls["plan_zj"].Text = "已完成";
                    f.Controls.OfType<Button>().First(b => b.Text == "保存(S)").PerformClick();
                });
                Assert.Equal(1, reviews);
                Assert.Equal("请细化", db.getDT("select planpy_content from x_planpy where plan_id=@p0", other).Rows[0][0]);
                Assert.Equal("已完成", summary);
                Assert.Equal(new[] { "不是自己的计划，不能编辑计划总结！", "保存数据成功!", "确认要删除此数据吗？", "操作成功!", "确实要退出系统？" }, ui.Messages);

                // A review on zhang's plan must block zhang's first delete with 此计划已有评阅信息，不能删除！.
                db.getExec("insert into x_planpy (plan_id, planpy_content) values (@p0, '好')", zhangs);
                ui = MainFrmTests.Session(m =>
                {
                    Plan_listFrm list = List(m, "tmmyplanlist_Click");
                    Pick(list, "P-zhangs");
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                    // Removing the review lets the second delete in the same session succeed.
                    db.getExec("delete from x_planpy where plan_id=@p0", zhangs);
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                }, null, "zhang", "123456", 2);
                Assert.Equal(new[] { "确认要删除此数据吗？", "此计划已有评阅信息，不能删除！", "确认要删除此数据吗？", "操作成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Empty(db.getDT("select plan_id from x_plan where plan_id = any(@p0)", new[] { own, zhangs }).Rows);
            }
            finally
            {
                // Reviews are removed before the plans their plan_id points to.
                db.getExec("delete from x_planpy where plan_id = any(@p0)", new[] { own, other, zhangs });
                db.getExec("delete from x_plan where plan_id = any(@p0)", new[] { own, other, zhangs });
            }
        }

        [Fact]
        public void The_list_exports_to_a_workbook_and_prints_only_with_a_printer()
        {
            int id = Plan("P-导出", 1);
            // The export writes 计划信息表.xls in the current folder.
            string file = Path.Combine(Environment.CurrentDirectory, "计划信息表.xls");
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Plan_listFrm list = List(m, "tmmyplanlist_Click");
                    Ui.Call(list, "lb_export_Clicked", null, EventArgs.Empty);
                    Ui.Call(list, "lb_print_Clicked", null, EventArgs.Empty);
                }, f => f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick());
                System.Xml.XmlDocument book = new System.Xml.XmlDocument();
                // Parsed as XML: the export is expected to be a Workbook document, not a binary
                // sheet.
                book.Load(file);
                Assert.Equal("Workbook", book.DocumentElement.LocalName);
                Assert.Contains("P-导出", book.DocumentElement.InnerText);
                // Printing with no printer installed must give 没有找到打印机! and nothing else.
                Assert.Equal(new[] { "导出成功!", "没有找到打印机!", "确实要退出系统？" }, ui.Messages);
            }
            finally
            {
                File.Delete(file);
                db.getExec("delete from x_plan where plan_id=@p0", id);
            }
        }
    }
}
