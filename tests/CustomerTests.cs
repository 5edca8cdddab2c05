/*
 * Drives the supplier and customer screens end to end. Each test seeds rows whose names start with
 * "T-", works the real forms through MainFrmTests.Session and the ProductTests helpers, then reads
 * grids or tables. Column narrows every grid read to those "T-" rows and sorts them, so rows
 * already in the database do not touch the assertions. Most tests call Clean in a finally block,
 * so seeded rows are removed even when an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class CustomerTests
    {
        /// <summary>
        /// Shared connection from Ui, used to seed and check rows directly beside the forms.
        /// </summary>
        static readonly API.DataBaseConn db = Ui.Db;

        internal static string[] Column(Form f, string column)
        {
            // Reads one grid column as text, keeps only values beginning with "T-" and sorts them.
            // For example, rows "T-li的", "客户A", "T-zhang的" give ["T-li的", "T-zhang的"]. Sorting
            // lets tests compare with a fixed array whatever order the screen shows.
            return ProductTests.Grid(f).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).Where(v => v.StartsWith("T-")).OrderBy(v => v).ToArray();
        }

        static string[] Search(MainFrm m, string handler, string key, string column)
        {
            // Opens the list screen through the named main-window handler, types the key and
            // clicks search, so the result comes from the screen's own query rather than from
            // direct SQL.
            API.ListFrm list = ProductTests.Screen(m, handler);
            list.Controls.Find("txtkey", true)[0].Text = key;
            ((Button)list.Controls.Find("btn_search", true)[0]).PerformClick();
            return Column(list, column);
        }

        static int Customer(string name, int man, int zq = 0, int daysAgo = 0)
        {
            // Inserts a customer owned by staff id man, where 0 means no owner, with cycle value
            // zq and an add date daysAgo days before today. It returns the new kcorp_id through
            // RETURNING. The address, contact and mobile are fixed because the picker test expects
            // exactly these values back.
            return ProductTests.Id("insert into x_kcorp (kcorp_name, kcorp_man, kcorp_zq, kcorp_addtime, kcorp_add, kcorp_linkman, kcorp_mobile) values (@p0, @p1, @p2, @p3, '北京路1号', '周先生', '13800000000') returning kcorp_id",
                name, man, zq, DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd"));
        }

        static void Clean()
        {
            // Follow-ups and services are found through their customer, so they must be deleted
            // before the customers; once x_kcorp is emptied, these subqueries match nothing.
            db.getExec("delete from x_link where link_corp in (select kcorp_id from x_kcorp where kcorp_name like 'T-%')");
            db.getExec("delete from x_service where service_kcorp in (select kcorp_id from x_kcorp where kcorp_name like 'T-%')");
            // Sales are matched by code, so seeded sales use codes such as T-XS1.
            db.getExec("delete from x_sale where sale_code like 'T-%'");
            db.getExec("delete from x_kcorp where kcorp_name like 'T-%'");
            db.getExec("delete from x_corp where corp_name like 'T-%'");
        }

        [Fact]
        public void A_supplier_and_a_customer_added_through_their_dialogs_are_found_by_the_key_search()
        {
            string[][] found = new string[2][];
            try
            {
                // Both add dialogs open from the main window in turn; the dialog handler below
                // fills whichever one is shown.
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tm_addcorp_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmkcorp_Click", null, EventArgs.Empty);
                    found[0] = Search(m, "tmcorplist_Click", "供应商甲", "corp_name");
                    found[1] = Search(m, "tmkcorplist_Click", "13900", "kcorp_name");
                }, f =>
                {
                    string name = f is CorpFrm ? "corp_name" : "kcorp_name";
                    // The first save, with an empty name, must be refused with the missing-name
                    // message; only then is the name filled and saved again.
                    ProductTests.Save(f);
                    f.Controls[name].Text = f is CorpFrm ? "T-供应商甲" : "T-客户甲";
                    // Only the customer gets a mobile, so the second search can find it by the
                    // prefix 13900.
                    if (f is KcorpFrm) f.Controls["kcorp_mobile"].Text = "13900001111";
                    ProductTests.Save(f);
                });
                // Two messages per dialog in dialog order, then the exit question raised when
                // Session closes the main window.
                Assert.Equal(new[] { "请填写供应商名称!", "保存数据成功!", "请填写客户名称!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal(new[] { new[] { "T-供应商甲" }, new[] { "T-客户甲" } }, found);
                // A customer added through the dialog belongs to the logged-in admin, staff id 1.
                Assert.Equal(1, ProductTests.Id("select kcorp_man from x_kcorp where kcorp_name='T-客户甲'"));
            }
            finally { Clean(); }
        }

        [Fact]
        public void A_department_role_sees_its_staffs_customers_and_a_personal_role_its_own_with_the_unowned_ones()
        {
            // One customer for each of staff 1, 2 and 3, and one with owner 0.
            Customer("T-admin的", 1); Customer("T-zhang的", 2); Customer("T-li的", 3); Customer("T-无主", 0);
            string[] zhang = null, li = null;
            try
            {
                // Logs in as zhang with role 2 and reads the customer list screen.
                MainFrmTests.Session(m => zhang = Column(ProductTests.Screen(m, "tmkcorplist_Click"), "kcorp_name"), null, "zhang", "123456", 2);
                MainFrmTests.Session(m => li = Column(ProductTests.Screen(m, "tmkcorplist_Click"), "kcorp_name"), null, "li", "123456", 3);
            }
            finally { Clean(); }
            // Role 2 sees the customers of staff 2 and 3 plus the unowned one, but not staff 1's.
            // Role 3 sees only staff 3's and the unowned one. Asserting after cleanup works
            // because the names were already copied into arrays.
            Assert.Equal(new[] { "T-li的", "T-zhang的", "T-无主" }, zhang);
            Assert.Equal(new[] { "T-li的", "T-无主" }, li);
        }

        [Fact]
        public void The_supplier_list_opens_for_a_role_that_may_view_suppliers_and_not_customers()
        {
            Type shown = null;
            // Role 3 is switched to viewing suppliers but not customers for this test; finally
            // puts both rights back.
            db.getExec("update x_setrole set s_viewcorp='1', s_viewkcorp='0' where s_id=3");
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tm_corplist_Click", null, EventArgs.Empty);
                    // The supplier list must be the only control in the panel. The single
                    // exit-question message shows that no refusal appeared.
                    shown = MainFrmTests.Panel(m).Single().GetType();
                }, null, "li", "123456", 3);
                Assert.Equal(new[] { "确实要退出系统？" }, ui.Messages);
            }
            finally { db.getExec("update x_setrole set s_viewcorp='0', s_viewkcorp='1' where s_id=3"); }
            Assert.Equal(typeof(Corp_listFrm), shown);
        }

        [Fact]
        public void The_customer_picker_returns_the_picked_customers_fields()
        {
            int id = Customer("T-选我", 0);
            Kcorp_selectFrm picker = null;
            DialogResult result = DialogResult.None;
            try
            {
                MainFrmTests.Session(m =>
                {
                    picker = new Kcorp_selectFrm(1);
                    result = picker.ShowDialog();
                }, f =>
                {
                    f.Controls.Find("txtkey", true)[0].Text = "选我";
                    ((Button)f.Controls.Find("btn_search", true)[0]).PerformClick();
                    // Makes the first search result current before lb_update_Clicked takes its
                    // fields and the dialog ends with OK.
                    ProductTests.Grid(f).CurrentCell = ProductTests.Grid(f).Rows[0].Cells["kcorp_name"];
                    Ui.Call(f, "lb_update_Clicked", null, EventArgs.Empty);
                });
            }
            finally { Clean(); }
            Assert.Equal(DialogResult.OK, result);
            // The picker's public fields must carry back the inserted row: the id as text, then
            // the fixed values written by Customer.
            Assert.Equal(new[] { id.ToString(), "T-选我", "北京路1号", "周先生", "13800000000" }, new[] { picker.id, picker.name, picker.add, picker.linkman, picker.mobile });
        }

        [Fact]
        public void A_follow_up_due_today_reaches_the_follow_up_reminder()
        {
            // Owned by staff 3, so role 3 can see it and choose it in the follow-up form.
            Customer("T-跟踪客户", 3);
            string[] due = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmlink_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmlinkawoke_Click", null, EventArgs.Empty);
                }, f =>
                {
                    // The reminder dialog also comes through this handler: its list is captured
                    // and it is closed. Any other dialog is the follow-up entry form.
                    if (f is LinkawokeFrm) { due = Column(f, "kcorp_name"); f.Close(); return; }
                    ProductTests.Choose(f, "link_corp", "T-跟踪客户");
                    f.Controls["link_content"].Text = "电话沟通报价";
                    ProductTests.Save(f);
                }, "li", "123456", 3);
                // Only one save message appears; the reminder opens without a prompt.
                Assert.Equal(new[] { "保存数据成功!", "确实要退出系统？" }, ui.Messages);
            }
            finally { Clean(); }
            Assert.Equal(new[] { "T-跟踪客户" }, due);
        }

        [Fact]
        public void The_reorder_reminder_lists_the_customers_whose_cycle_is_over()
        {
            // Both were added 10 days ago. With cycle 7, 10 > 7 makes T-到期 due; with cycle 30, 10
            // < 30 keeps T-未到期 off the list.
            Customer("T-到期", 0, 7, 10); Customer("T-未到期", 0, 30, 10);
            int bought = Customer("T-刚要货", 0, 7, 10);
            // A sale two days ago, with sale_tally '1', must keep T-刚要货 off the list (2 < 7),
            // although it was added 10 days ago.
            db.getExec("insert into x_sale (sale_code, sale_kcorp, sale_date, sale_tally) values ('T-XS1', @p0, @p1, '1')", bought, DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"));
            string[] due = null;
            try { MainFrmTests.Session(m => { Ui.Call(m, "tmyhzq_Click", null, EventArgs.Empty); due = Column((Form)MainFrmTests.Panel(m).Single(), "kcorp_name"); }); }
            finally { Clean(); }
            Assert.Equal(new[] { "T-到期" }, due);
        }

        [Fact]
        public void A_service_is_dispatched_to_a_staff_member_and_then_done()
        {
            Customer("T-报修客户", 0);
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmservice_Click", null, EventArgs.Empty);
                    // After the service dialog saves, the handling list opens in the panel and the
                    // new service is selected.
                    API.ListFrm list = ProductTests.Screen(m, "tmhandlelist_Click");
                    ProductTests.Pick(list, "kcorp_name", "T-报修客户");
                    // Marking the service done before any dispatch must be refused with the
                    // dispatch-first message.
                    Ui.Call(list.Controls.Find("lb_done", true)[0], "OnClick", EventArgs.Empty);
                    ((ComboBox)list.Controls.Find("ddlstaff", true)[0]).SelectedValue = 2;
                    Ui.Call(list.Controls.Find("lb_pd", true)[0], "OnClick", EventArgs.Empty);
                    // The row is picked again before its staff column is read, which must show the
                    // name of staff 2.
                    ProductTests.Pick(list, "kcorp_name", "T-报修客户");
                    Assert.Equal("张经理", ProductTests.Grid(list).CurrentRow.Cells["staff_name"].Value);
                    Ui.Call(list.Controls.Find("lb_done", true)[0], "OnClick", EventArgs.Empty);
                }, f =>
                {
                    ProductTests.Choose(f, "service_kcorp", "T-报修客户");
                    f.Controls["service_content"].Text = "设备不启动";
                    ProductTests.Save(f);
                });
                Assert.Equal(new[] { "保存数据成功!", "请先派单!", "操作成功!", "操作成功!", "确实要退出系统？" }, ui.Messages);
                // State and staff id are concatenated, so "22" means state 2 with staff id 2.
                Assert.Equal("22", db.getDT("select service_state || service_man from x_service").Rows[0][0]);
            }
            finally { Clean(); }
        }

        [Fact]
        public void The_customer_report_opened_from_its_menu_counts_the_customers_by_type_and_by_owner()
        {
            // A new customer type is given two customers of staff 3, so both groupings should
            // count exactly 2.
            int sort = ProductTests.Id("insert into x_ksort (ksort_name) values ('T-类') returning ksort_id");
            db.getExec("update x_kcorp set kcorp_sort=@p0 where kcorp_id in (@p1, @p2)", sort, Customer("T-甲", 3), Customer("T-乙", 3));
            object[] byType = null, byOwner = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    // Opened through the menu item, so the menu route is tested rather than only
                    // the handler.
                    API.Modules.MenuItem(m, "tmkcorprpt").PerformClick();
                    Form report = (Form)MainFrmTests.Panel(m).Single();
                    // Reads the grid again on each call, so the second call sees the rows
                    // regrouped after the combo box change.
                    Func<string, object[]> row = item => ProductTests.Grid(report).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["item"].Value) == item).Select(r => r.Cells["num"].Value).ToArray();
                    byType = row("T-类");
                    ((ComboBox)report.Controls["ddlsort"]).SelectedIndex = 4;
                    byOwner = row("李销售");
                });
                // The counts arrive as long values, hence 2L.
                Assert.Equal(new object[] { 2L }, byType);
                Assert.Equal(new object[] { 2L }, byOwner);
            }
            finally { Clean(); db.getExec("delete from x_ksort where ksort_id=@p0", sort); }
        }

        [Fact]
        public void A_customer_is_given_to_another_owner()
        {
            int id = Customer("T-待分配", 0);
            try
            {
                MainFrmTests.Session(m =>
                {
                    API.ListFrm list = ProductTests.Screen(m, "tmkcorplist_Click");
                    ProductTests.Pick(list, "kcorp_name", "T-待分配");
                    // Opens the assignment dialog for the selected row; the handler below chooses
                    // staff 3's name and saves.
                    Ui.Call(list.Controls.Find("lb_allot", true)[0], "OnClick", EventArgs.Empty);
                }, f =>
                {
                    ProductTests.Choose(f, "kcorp_man", "李销售");
                    ProductTests.Save(f);
                });
                // The owner column must now hold staff id 3.
                Assert.Equal(3, ProductTests.Id("select kcorp_man from x_kcorp where kcorp_id=@p0", id));
            }
            finally { Clean(); }
        }
    }
}
