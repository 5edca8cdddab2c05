/*
 * Holds the sale tests and the shared fixture used by the purchase and report tests: a warehouse,
 * two products, a customer and partners, with opening stock posted through the ledger. The helpers
 * fill a bill as a user would: partner and warehouse first, then each line by picking a product
 * and typing an amount, then the save, tally and untally menu items. Each test calls Setup, runs a
 * session whose callback fills the forms that open, and calls Clean in finally. Results gathered
 * inside the callbacks are asserted afterwards.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class SaleTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>A warehouse, two products (a box of 10 besides the piece) and a customer; stock 10 of each in at 4 and 6.</summary>
        internal static int[] Setup()
        {
            // Returns {warehouse, T-S01, T-S02} in that order, and the tests index the array as
            // s[0], s[1] and s[2].
            int stock = ProductTests.Id("insert into x_stock (stock_name) values ('T-仓') returning stock_id");
            int a = ProductTests.Id("insert into x_product (pro_code, pro_name, pro_price) values ('T-S01', '螺丝', 10) returning pro_id");
            int b = ProductTests.Id("insert into x_product (pro_code, pro_name, pro_price) values ('T-S02', '螺母', 20) returning pro_id");
            // T-S01 also has a box unit of 10; T-S02 has only the piece.
            db.getExec("insert into x_proitem (proitem_pro, proitem_unit, proitem_rate) values (@p0, '个', 1), (@p0, '盒', 10), (@p1, '个', 1)", a, b);
            db.getExec("insert into x_kcorp (kcorp_name, kcorp_man, kcorp_add, kcorp_linkman, kcorp_mobile) values ('T-客户', 0, '东街1号', '钱先生', '13700000000')");
            // The customer name goes into both partner tables, and the supplier name into x_corp
            // only.
            db.getExec("insert into x_corp (corp_name) values ('T-供应商'), ('T-客户')");
            // Opening postings: 10 of T-S01 at 4 and 10 of T-S02 at 6.
            API.Ledger.Post(db, "QC", "T", "2026-01-01", new[] { new API.Ledger.Line { pro = a, stock = stock, amount = 10, price = 4 }, new API.Ledger.Line { pro = b, stock = stock, amount = 10, price = 6 } });
            return new[] { stock, a, b };
        }

        internal static void Clean()
        {
            db.getExec("delete from x_proinoutitem where pro_id in (select pro_id from x_product where pro_code like 'T-%')");
            // Each bill's item table is cleared before its header table, and whole tables are
            // cleared, not only the test rows.
            foreach (string t in "quote,saleorder,sale,saleft,buyq,buyorder,buy,buyft,stomove,stocheck,stobad,assemble,updateprice,stoinout,collection,payment,cv,bankinout".Split(','))
            {
                db.getExec("delete from x_" + t + "item");
                db.getExec("delete from x_" + t);
            }
            db.getExec("delete from x_bom");
            db.getExec("delete from x_proitem where proitem_pro in (select pro_id from x_product where pro_code like 'T-%')");
            db.getExec("delete from x_product where pro_code like 'T-%'");
            db.getExec("delete from x_stock where stock_name like 'T-%'");
            db.getExec("delete from x_kcorp where kcorp_name like 'T-%'");
            db.getExec("delete from x_corp where corp_name like 'T-%'");
            // Clears every month-close row, so a closed month left by a test cannot block tallies
            // in later ones.
            db.getExec("delete from x_mcount");
        }

        internal static decimal Balance(int pro, int stock)
        {
            return Convert.ToDecimal(db.getDT("select pro_jcamount from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", pro, stock).Rows[0][0]);
        }

        static T Get<T>(Form f, string name) { return MainFrmTests.Get<T>(f, name); }

        /// <summary>Picks the partner and the warehouse as a user does.</summary>
        internal static void Header(Form f, string partner, string stock)
        {
            ComboBox p = Get<ComboBox>(f, "ddlkcorp");
            if (partner != null)
            {
                // The partner combo holds entries keyed by name. Raising the drop-down-closed
                // event runs the form's fill-in, such as the contact name that the first sale test
                // checks.
                p.SelectedItem = p.Items.Cast<DictionaryEntry>().First(i => (string)i.Key == partner);
                Ui.Call(p, "OnDropDownClosed", EventArgs.Empty);
            }
            // FindIndex gives −1 for an unknown name, which leaves no warehouse selected.
            if (stock != null) Get<ComboBox>(f, "ddlstock").SelectedIndex = Get<ComboBox>(f, "ddlstock").Items.Cast<API.ListItem>().ToList().FindIndex(i => i.Text == stock);
        }

        /// <summary>Adds a line as a user does: the product picked in the code cell's list, then the amount (and unit) typed.</summary>
        internal static void Line(Form f, string code, decimal amount, string unit = null)
        {
            DataGridView g = Get<DataGridView>(f, "dv_grid"), pro = Get<DataGridView>(f, "dv_pro");
            // The grid's last row is the empty row that the new line fills.
            int row = g.Rows.Count - 1;
            g.CurrentCell = g.Rows[row].Cells["pro_code"];
            // A click on the code cell opens the product picker, which is filtered by the code
            // typed into txtpro. Its first row is then chosen, so the code must match first in
            // that list.
            Ui.Call(g, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(g.Columns["pro_code"].Index, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Get<TextBox>(f, "txtpro").Text = code;
            pro.CurrentCell = pro.Rows[0].Cells[1];
            Ui.Call(pro, "OnCellClick", new DataGridViewCellEventArgs(1, 0));
            if (unit != null) g.Rows[row].Cells["item_unit"].Value = unit;
            g.Rows[row].Cells["item_amount"].Value = amount.ToString();
            // End-edit on the amount lets the form recompute the line money and the bill total.
            Ui.Call(g, "OnCellEndEdit", new DataGridViewCellEventArgs(g.Columns["item_amount"].Index, row));
        }

        internal static void Menu(Form f, string item) { Ui.Call(f, item + "_Click", null, EventArgs.Empty); }

        [Fact]
        public void A_sale_of_two_products_is_saved_tallied_at_cost_and_untallied()
        {
            int[] s = Setup();
            decimal[] after = null, back = null;
            string code = null;
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmsale_Click", null, EventArgs.Empty), f =>
                {
                    Header(f, "T-客户", "T-仓");
                    Assert.Equal("钱先生", Get<TextBox>(f, "txtlinkman").Text);
                    // One box of T-S01 and three pieces of T-S02, so the stock drops by 10 and 3.
                    Line(f, "T-S01", 1, "盒");
                    Line(f, "T-S02", 3);
                    // (10 + 3 × 20) × 1.17 = 81.90; the box line takes the price of 10 as it
                    // stands.
                    Assert.Equal("81.90", Get<TextBox>(f, "txtmoney").Text);
                    Menu(f, "tm_coset");
                    // Ctrl+T tallies, since the next message in the list is the tally success.
                    Ui.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.T));
                    code = Get<Label>(f, "lbcode").Text;
                    after = new[] { Balance(s[1], s[0]), Balance(s[2], s[0]) };
                    // A save after the tally is refused with the tallied-bill message.
                    Menu(f, "tm_coset");
                    Menu(f, "tm_notally");
                    back = new[] { Balance(s[1], s[0]), Balance(s[2], s[0]) };
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "审核成功!", "已审核的单据不能修改!", "反审核成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Matches("^XS" + DateTime.Today.ToString("yyyyMMdd") + "001$", code);
                Assert.Equal(new[] { 0m, 7m }, after);
                Assert.Equal(new[] { 10m, 10m }, back);
                // The outflows are costed at the opening prices: 10 × 4 + 3 × 6 = 58, with a
                // negative sign.
                Assert.Equal(-58m, Convert.ToDecimal(db.getDT("select sum(item_money) from x_proinoutitem where item_code=@p0 and item_amount < 0", code).Rows[0][0]));
            }
            finally { Clean(); }
        }

        [Fact]
        public void A_sale_beyond_the_stock_and_a_bill_of_a_closed_month_are_not_tallied_and_a_return_adds_stock()
        {
            int[] s = Setup();
            decimal[] balances = new decimal[2];
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsaleout_Click", null, EventArgs.Empty);
                }, f =>
                {
                    Header(f, "T-客户", "T-仓");
                    if (f.Text == "销售单")
                    {
                        // 11 units exceed T-S02's 10, so the tally is refused and the balance
                        // stays 10.
                        Line(f, "T-S02", 11);
                        Menu(f, "tm_coset");
                        Menu(f, "tm_tally");
                        balances[0] = Balance(s[2], s[0]);
                    }
                    else
                    {
                        Line(f, "T-S02", 4);
                        Menu(f, "tm_coset");
                        // Marks the current month as closed just for the first tally, then removes
                        // the mark so the second tally passes.
                        db.getExec("insert into x_mcount (mcount_month) values (@p0)", DateTime.Today.ToString("yyyy-MM"));
                        Menu(f, "tm_tally");
                        db.getExec("delete from x_mcount");
                        Menu(f, "tm_tally");
                        balances[1] = Balance(s[2], s[0]);
                    }
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "货品【螺母】库存不足!", "保存数据成功!", "该月已经月结，不能审核!", "审核成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal(new[] { 10m, 14m }, balances);
                // The return goes back in at T-S02's average cost of 6.
                Assert.Equal(6m, Convert.ToDecimal(db.getDT("select item_price from x_proinoutitem where item_sort='XT'").Rows[0][0]));
            }
            finally { Clean(); }
        }

        [Fact]
        public void The_whole_bill_discount_takes_a_rate_or_a_target_total()
        {
            Setup();
            string[] totals = new string[3];
            string rebate = null, target = null, zprice = null;
            try
            {
                int step = 0;
                MainFrmTests.Session(m => Ui.Call(m, "tmsale_Click", null, EventArgs.Empty), f =>
                {
                    if (f is RebateFrm)
                    {
                        // step 1 applies a 90 rate. Later passes switch to a target total and type
                        // the current target.
                        if (step == 1) f.Controls["txtrebate"].Text = "90";
                        else
                        {
                            ((RadioButton)f.Controls["rbmoney"]).Checked = true;
                            f.Controls["txtmoney"].Text = target;
                        }
                        ((Button)f.Controls["btn_ok"]).PerformClick();
                        return;
                    }
                    Line(f, "T-S01", 2);
                    Line(f, "T-S02", 1);
                    step = 1;
                    Menu(f, "tm_allrebate");
                    // (2 × 10 + 20) × 1.17 = 46.8, and 46.8 × 0.9 = 42.12.
                    totals[0] = Get<TextBox>(f, "txtmoney").Text;
                    rebate = Convert.ToString(Get<DataGridView>(f, "dv_grid").Rows[0].Cells["item_remark"].Value);
                    step = 2;
                    target = "117";
                    Menu(f, "tm_allrebate");
                    totals[1] = Get<TextBox>(f, "txtmoney").Text;
                    // The first two line amounts add up to the target exactly.
                    Assert.Equal("117.00", Convert.ToString(Get<DataGridView>(f, "dv_grid").Rows.Cast<DataGridViewRow>().Take(2).Sum(r => decimal.Parse(r.Cells["item_money"].Value.ToString()))));
                    // A line of no amount keeps its price, and the lines after it still take the target.
                    Line(f, "T-S01", 0);
                    Line(f, "T-S02", 1);
                    target = "234";
                    Menu(f, "tm_allrebate");
                    totals[2] = Get<TextBox>(f, "txtmoney").Text;
                    Assert.Equal("234.00", Convert.ToString(Get<DataGridView>(f, "dv_grid").Rows.Cast<DataGridViewRow>().Take(4).Sum(r => decimal.Parse(r.Cells["item_money"].Value.ToString()))));
                    // A bill whose lines come to nothing keeps its prices.
                    Line(f, "T-S02", -3);
                    Menu(f, "tm_allrebate");
                    zprice = Convert.ToString(Get<DataGridView>(f, "dv_grid").Rows[0].Cells["item_zprice"].Value);
                    f.Close();
                });
            }
            finally { Clean(); }
            // Totals after a target keep no trailing zeros, while the rate pass shows two places.
            Assert.Equal(new[] { "42.12", "117", "234" }, totals);
            Assert.Equal("10.00", zprice);
            Assert.Equal("惠:整单打90.0000折", rebate);
        }

        [Fact]
        public void A_sale_takes_the_lines_of_a_tallied_quotation()
        {
            Setup();
            string[] taken = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmquote_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                }, f =>
                {
                    Header(f, "T-客户", null);
                    if (f is QuoteFrm)
                    {
                        Line(f, "T-S02", 5);
                        Menu(f, "tm_coset");
                        Menu(f, "tm_tally");
                        f.Close();
                        return;
                    }
                    // tm_yy1 opens the selection form for the tallied quotation; its first row is
                    // selected and confirmed.
                    Menu(f, "tm_yy1");
                    Form pick = Application.OpenForms.OfType<Chittyitem_selectFrm>().Single();
                    ProductTests.Grid(pick).Rows[0].Selected = true;
                    ((Button)pick.Controls["btn_ok"]).PerformClick();
                    DataGridView g = Get<DataGridView>(f, "dv_grid");
                    taken = new[] { g.Rows[0].Cells["pro_code"].Value, g.Rows[0].Cells["item_amount"].Value, Get<TextBox>(f, "txtmoney").Text, g.Rows.Count.ToString() }.Select(Convert.ToString).ToArray();
                    f.Close();
                });
            }
            finally { Clean(); }
            // The quotation line comes over as 5 × 20 × 1.17 = 117.00. The grid then has two rows:
            // the line and the empty row.
            Assert.Equal(new[] { "T-S02", "5", "117.00", "2" }, taken);
        }

        [Fact]
        public void The_sale_list_filters_by_state_refuses_to_delete_a_tallied_bill_and_the_order_trace_follows_an_order()
        {
            Setup();
            string[][] lists = new string[3][];
            object traced = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmsaleorder_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    // Reads the remarks under the all, untallied and tallied sale lists in that
                    // order.
                    for (int i = 0; i < 3; i++) lists[i] = CustomerTests.Column(ProductTests.Screen(m, new[] { "tmsalelist_Click", "tmnotallysalelist_Click", "tmtallysalelist_Click" }[i]), "sale_remark");
                    API.ListFrm list = ProductTests.Screen(m, "tmtallysalelist_Click");
                    ProductTests.Pick(list, "sale_remark", "T-按订单");
                    // Deleting the tallied sale is refused.
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                    Ui.Call(m, "tmorderzz_Click", null, EventArgs.Empty);
                }, f =>
                {
                    if (f is Orderzz_listFrm)
                    {
                        traced = ProductTests.Grid(f).Rows[0].Cells["sale_money"].Value;
                        Assert.Equal(1, ((DataGridView)f.Controls["dv_item"]).Rows.Count);
                        f.Close();
                        return;
                    }
                    Header(f, "T-客户", "T-仓");
                    // Forms arrive in order: the sale order, the first sale (which takes the order
                    // lines via tm_yy2) and the second sale, which is saved but not tallied.
                    if (f is SaleorderFrm) Line(f, "T-S02", 2);
                    else if (Ui.Current.Dialogs.OfType<SaleFrm>().Count() == 1)
                    {
                        Menu(f, "tm_yy2");
                        Form pick = Application.OpenForms.OfType<Chittyitem_selectFrm>().Single();
                        ProductTests.Grid(pick).Rows[0].Selected = true;
                        ((Button)pick.Controls["btn_ok"]).PerformClick();
                        f.Controls.Find("txtremark", true)[0].Text = "T-按订单";
                    }
                    else
                    {
                        Line(f, "T-S01", 1);
                        f.Controls.Find("txtremark", true)[0].Text = "T-未审核";
                        Menu(f, "tm_coset");
                        f.Close();
                        return;
                    }
                    Menu(f, "tm_coset");
                    Menu(f, "tm_tally");
                    f.Close();
                });
                Assert.Contains("已审核的单据不能删除!", ui.Messages);
            }
            finally { Clean(); }
            Assert.Equal(new[] { new[] { "T-按订单", "T-未审核" }, new[] { "T-未审核" }, new[] { "T-按订单" } }, lists);
            // The trace shows the order's money, 2 × 20 × 1.17 = 46.8, with one item row.
            Assert.Equal(46.8m, Convert.ToDecimal(traced));
        }

        [Fact]
        public void A_sale_cost_allocation_spreads_its_expense_over_the_lines_by_money_and_shows_in_cost_sharing()
        {
            Setup();
            string[] shares = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsaleft_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmcostsharelist_Click", null, EventArgs.Empty);
                    shares = ProductTests.Grid((Form)MainFrmTests.Panel(m).Single()).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pro_code"].Value + " " + decimal.Parse(r.Cells["money"].Value.ToString()).ToString("0.##")).ToArray();
                }, f =>
                {
                    if (f is SaleFrm)
                    {
                        Header(f, "T-客户", "T-仓");
                        Line(f, "T-S01", 1);
                        Line(f, "T-S02", 1);
                    }
                    else
                    {
                        // The fee of 10 is spread by line money 10 : 20, giving 3.33 and 6.67.
                        f.Controls["txtfee"].Text = "10";
                        ((Button)f.Controls["btn_ft"]).PerformClick();
                    }
                    Menu(f, "tm_coset");
                    Menu(f, "tm_tally");
                    f.Close();
                });
            }
            finally { Clean(); }
            Assert.Equal(new[] { "T-S01 3.33", "T-S02 6.67" }, shares);
        }
    }
}
