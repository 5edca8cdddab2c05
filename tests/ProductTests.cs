/*
 * Drives the product, warehouse, opening-stock, bill-of-materials and product-category screens
 * through their handlers and checks the database rows and user messages that result. Each test
 * creates the rows it needs with "T-" names and deletes them in a finally block, removing
 * dependent rows before the rows they reference. A session takes one callback for the main window
 * and another for the forms it opens. Both callbacks write results into locals that are asserted
 * once the session has returned. The static helpers here are also used by the purchase, report and
 * sale tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class ProductTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Reads column 0 of row 0 as an int, so the query must return at least one row. It suits
        /// both "insert … returning id" and single-value selects.
        /// </summary>
        internal static int Id(string sql, params object[] values) { return Convert.ToInt32(db.getDT(sql, values).Rows[0][0]); }
        internal static DataGridView Grid(Form f) { return MainFrmTests.Get<DataGridView>(f, "dv_grid"); }
        /// <summary>
        /// Finds the save button by its caption and clicks it, so the form's own save handler runs
        /// with its validation and messages.
        /// </summary>
        internal static void Save(Form f) { f.Controls.OfType<Button>().First(b => b.Text == "保存(S)").PerformClick(); }
        internal static void Choose(Form f, string field, string text)
        {
            // Looks the combo up by control name, then selects the item whose display text
            // matches. First throws if no item has that text.
            ComboBox c = (ComboBox)f.Controls[field];
            c.SelectedValue = c.Items.Cast<API.ListItem>().First(i => i.Text == text).Value;
        }

        /// <summary>Opens the screen of a menu handler, in the panel or as a dialog (then it is the first dialog after the main window).</summary>
        internal static API.ListFrm Screen(MainFrm m, string handler)
        {
            Ui.Call(m, handler, null, EventArgs.Empty);
            // Single throws unless the panel holds exactly one control, so the screen must replace
            // whatever was shown before.
            return (API.ListFrm)MainFrmTests.Panel(m).Single();
        }

        internal static void Pick(Form list, string column, string value)
        {
            DataGridView g = Grid(list);
            // Making the matching cell current gives the later edit or delete handler this row;
            // the first match wins if several rows hold the same text.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value).Cells[column];
        }

        static decimal Balance(int pro, int stock)
        {
            // The ledger row with the highest item_id carries the running balance, so this reads
            // the stock quantity after the latest posting.
            return Convert.ToDecimal(db.getDT("select pro_jcamount from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", pro, stock).Rows[0][0]);
        }

        [Fact]
        public void A_product_is_saved_with_its_units_and_warehouse_limit_and_a_duplicate_code_is_refused()
        {
            int stock = Id("insert into x_stock (stock_name) values ('T-主仓') returning stock_id");
            try
            {
                // The dialog callback runs twice, once per add click. The first pass saves before
                // a rate-1 unit exists and is refused; the second pass reuses the same code and
                // hits the duplicate check.
                int step = 0;
                Ui ui = MainFrmTests.Session(m =>
                {
                    API.ListFrm list = Screen(m, "tmpro_Click");
                    Ui.Call(list, "lb_add_Clicked", null, EventArgs.Empty);
                    Ui.Call(list, "lb_add_Clicked", null, EventArgs.Empty);
                    // Only one "T-" row shows after two add clicks, because the second dialog's
                    // save is refused as a duplicate code.
                    Assert.Equal(new[] { "T-P01" }, Grid(list).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pro_code"].Value).Where(c => c.ToString().StartsWith("T-")));
                }, f =>
                {
                    f.Controls["pro_code"].Text = "T-P01";
                    f.Controls["pro_name"].Text = "测试螺丝";
                    f.Controls["pro_price"].Text = "2.5";
                    DataGridView[] grids = f.Controls.OfType<DataGridView>().ToArray();
                    grids[0].Rows.Add("盒", "100");
                    // The first dialog saves with only the 100-rate unit, which gives the
                    // base-unit refusal; the second dialog skips this save.
                    if (step++ == 0) Save(f);
                    grids[0].Rows.Add("个", "1");
                    // The second grid lists warehouses by name in cell 1, and cell 2 holds the
                    // lower stock limit that ends up in x_prostock.pro_loweramount.
                    grids[1].Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == "T-主仓").Cells[2].Value = "50";
                    Save(f);
                    f.Close();
                });
                // One message per save attempt in order (missing base unit, saved, duplicate
                // code), followed by the exit confirmation that ends the session.
                Assert.Equal(new[] { "请设置一个换算率为1的基本单位!", "保存数据成功!", "货品编号已经存在!", "确实要退出系统？" }, ui.Messages);
                int pro = Id("select pro_id from x_product where pro_code='T-P01'");
                // Units are ordered by rate and the rate is cast to float, so 1 and 100 print
                // without decimals: "个:1 盒:100".
                Assert.Equal("个:1 盒:100", string.Join(" ", db.getDT("select proitem_unit || ':' || proitem_rate::float from x_proitem where proitem_pro=@p0 order by proitem_rate", pro).Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
                Assert.Equal(50m, Convert.ToDecimal(db.getDT("select pro_loweramount from x_prostock where pro_id=@p0 and pro_stock=@p1", pro, stock).Rows[0][0]));
            }
            finally
            {
                // Units and warehouse limits go before the products and the warehouse they refer
                // to.
                db.getExec("delete from x_proitem where proitem_pro in (select pro_id from x_product where pro_code like 'T-%')");
                db.getExec("delete from x_prostock where pro_stock=@p0", stock);
                db.getExec("delete from x_product where pro_code like 'T-%'");
                db.getExec("delete from x_stock where stock_id=@p0", stock);
            }
        }

        [Fact]
        public void A_warehouse_added_through_its_dialog_closes_it_with_OK()
        {
            DialogResult added = DialogResult.None;
            try
            {
                MainFrmTests.Session(m => Ui.Call(m, "tmstock_Click_1", null, EventArgs.Empty), f =>
                {
                    // The list form and the add dialog both reach this callback. The list branch
                    // clicks add, which opens the dialog and re-enters the callback before
                    // returning, so row 0 already holds the new warehouse.
                    if (f is Stock_listFrm)
                    {
                        Ui.Call(f, "lb_add_Clicked", null, EventArgs.Empty);
                        Assert.Equal("T-新仓库", Grid(f).Rows[0].Cells["stock_name"].Value);
                        f.Close();
                        return;
                    }
                    f.Controls["stock_name"].Text = "T-新仓库";
                    Save(f);
                    // Read after the save, while the dialog is still open, so it records the
                    // result the save set.
                    added = f.DialogResult;
                });
                Assert.Equal(DialogResult.OK, added);
            }
            finally { db.getExec("delete from x_stock where stock_name like 'T-%'"); }
        }

        [Fact]
        public void Opening_stock_posts_the_ledger_balance_that_the_low_stock_reminder_reads_and_its_delete_reverses_it()
        {
            // The product gets a rate-1 unit and a lower limit of 10 in the new warehouse, so an
            // opening stock of 3 falls below that limit.
            int stock = Id("insert into x_stock (stock_name) values ('T-期初仓') returning stock_id");
            int pro = Id("insert into x_product (pro_code, pro_name) values ('T-Q01', '期初货品') returning pro_id");
            db.getExec("insert into x_proitem (proitem_pro, proitem_unit, proitem_rate) values (@p0, '个', 1)", pro);
            db.getExec("insert into x_prostock (pro_id, pro_stock, pro_loweramount) values (@p0, @p1, 10)", pro, stock);
            decimal[] balances = new decimal[2];
            object low = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    API.ListFrm list = Screen(m, "tmstocinitlist_Click");
                    Ui.Call(list, "lb_add_Clicked", null, EventArgs.Empty);
                    // Taken straight after the add click, whose dialog has already saved 3 units
                    // at 5.
                    balances[0] = Balance(pro, stock);
                    Ui.Call(m, "tmstoawoke_Click", null, EventArgs.Empty);
                    // Single fails unless T-Q01 appears exactly once on the reminder screen, since
                    // its balance of 3 is under the limit of 10.
                    low = Grid(MainFrmTests.Panel(m).Single() as Form).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["pro_code"].Value.ToString() == "T-Q01").Cells["pro_code"].Value;
                    // The list is opened again to get a fresh grid before the opening-stock row is
                    // picked and deleted.
                    list = Screen(m, "tmstocinitlist_Click");
                    Pick(list, "pro_code", "T-Q01");
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                    balances[1] = Balance(pro, stock);
                }, f =>
                {
                    // The combo text is code and name joined by a space.
                    Choose(f, "stockinit_pro", "T-Q01 期初货品");
                    Choose(f, "stockinit_stock", "T-期初仓");
                    f.Controls["stockinit_amount"].Text = "3";
                    f.Controls["stockinit_price"].Text = "5";
                    Save(f);
                });
                // The balance goes from 3 after the save to 0 after the delete.
                Assert.Equal(new[] { 3m, 0m }, balances);
                Assert.Equal("T-Q01", low);
                // The earliest QC ledger row for the product holds the money 3 × 5 = 15.
                Assert.Equal(15m, Convert.ToDecimal(db.getDT("select item_money from x_proinoutitem where pro_id=@p0 and item_sort='QC' order by item_id limit 1", pro).Rows[0][0]));
                // The delete asks for confirmation and then reports success; no message comes from
                // the low-stock screen.
                Assert.Equal(new[] { "保存数据成功!", "确认要删除此数据吗？", "操作成功!", "确实要退出系统？" }, ui.Messages);
            }
            finally
            {
                db.getExec("delete from x_proinoutitem where pro_id=@p0", pro);
                db.getExec("delete from x_stockinit where stockinit_pro=@p0", pro);
                db.getExec("delete from x_prostock where pro_id=@p0", pro);
                db.getExec("delete from x_proitem where proitem_pro=@p0", pro);
                db.getExec("delete from x_product where pro_id=@p0", pro);
                db.getExec("delete from x_stock where stock_id=@p0", stock);
            }
        }

        [Fact]
        public void A_bill_of_materials_is_saved_and_a_product_is_no_part_of_itself()
        {
            int pro = Id("insert into x_product (pro_code, pro_name) values ('T-B01', '桌子') returning pro_id");
            int part = Id("insert into x_product (pro_code, pro_name) values ('T-B02', '桌腿') returning pro_id");
            try
            {
                // The single add dialog is saved twice: first with the product as its own part,
                // which is refused, then with the other product as the part.
                Ui ui = MainFrmTests.Session(m => Ui.Call(Screen(m, "tmbom_Click"), "lb_add_Clicked", null, EventArgs.Empty), f =>
                {
                    Choose(f, "bom_pro", "T-B01 桌子");
                    Choose(f, "bom_part", "T-B01 桌子");
                    f.Controls["bom_amount"].Text = "4";
                    Save(f);
                    Choose(f, "bom_part", "T-B02 桌腿");
                    Save(f);
                });
                // Only the second save succeeds; the refusal names the rule that a part must be a
                // different product and that an amount must be given.
                Assert.Equal(new[] { "请选择货品和另一货品作物料，并填写用量!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);
                // The amount 4 stays in the dialog between the two saves, so the row saved for the
                // pair has 4.
                Assert.Equal(4m, Convert.ToDecimal(db.getDT("select bom_amount from x_bom where bom_pro=@p0 and bom_part=@p1", pro, part).Rows[0][0]));
            }
            finally
            {
                db.getExec("delete from x_bom where bom_pro=@p0", pro);
                db.getExec("delete from x_product where pro_id = any(@p0)", new[] { pro, part });
            }
        }

        [Fact]
        public void A_code_table_adds_edits_and_deletes_and_refuses_an_empty_name()
        {
            string[] after = null;
            // Counts dialog openings: the first belongs to the add click and the second to the
            // update click.
            int step = 0;
            Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmprosort_Click", null, EventArgs.Empty), f =>
            {
                if (f is Prosort_listFrm)
                {
                    // Add opens the dialog (step 0): an empty save is refused, then "T-五金" is
                    // saved.
                    Ui.Call(f, "lb_add_Clicked", null, EventArgs.Empty);
                    Pick(f, "prosort_name", "T-五金");
                    // Update opens the dialog again (step 1), which renames the picked row to
                    // "T-工具".
                    Ui.Call(f, "lb_update_Clicked", null, EventArgs.Empty);
                    after = Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["prosort_name"].Value.ToString()).ToArray();
                    Pick(f, "prosort_name", "T-工具");
                    Ui.Call(f, "lb_del_Clicked", null, EventArgs.Empty);
                    f.Close();
                    return;
                }
                if (step++ == 0)
                {
                    Save(f);
                    f.Controls["prosort_name"].Text = "T-五金";
                }
                else f.Controls["prosort_name"].Text = "T-工具";
                Save(f);
            });
            // The grid holds only the renamed entry, so the update changed the row in place and
            // added none.
            Assert.Equal(new[] { "T-工具" }, after);
            Assert.Equal(new[] { "请填写名称!", "保存数据成功!", "保存数据成功!", "确认要删除此数据吗？", "操作成功!", "确实要退出系统？" }, ui.Messages);
            // Checks the whole table, so the test expects x_prosort to start empty and to end
            // empty after its delete.
            Assert.Empty(db.getDT("select 1 from x_prosort").Rows);
        }
    }
}
