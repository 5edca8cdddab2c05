/*
 * Drives the stock screens through whole bills against the test database, then checks the balances
 * and unit costs the ledger records. Each test starts from SaleTests.Setup, whose array holds the
 * warehouse id first and the products T-S01 and T-S02 after it, and ends in SaleTests.Clean.
 * MainFrmTests.Session opens screens from the main form and passes every modal form they show to
 * one callback, which fills the form, tallies it and closes it. The expected message lists are the
 * message-box texts Ui answered, in order, ending with the exit confirmation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class StockBillTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Saves the bill and then tallies it. Each save and tally pair of messages in the tests
        /// below comes from these two menu items, in this order.
        /// </summary>
        static void Tally(Form f)
        {
            SaleTests.Menu(f, "tm_coset");
            SaleTests.Menu(f, "tm_tally");
        }

        [Fact]
        public void A_transfer_moves_stock_at_cost_a_stocktake_posts_its_difference_and_a_loss_beyond_the_stock_is_refused()
        {
            int[] s = SaleTests.Setup();
            // A second warehouse, used as the transfer's target.
            int second = ProductTests.Id("insert into x_stock (stock_name) values ('T-二仓') returning stock_id");
            object book = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    // The three screens open one after another, and each call returns only once
                    // the callback has closed its form, so the loss bill sees the stock the
                    // transfer left.
                    foreach (string h in new[] { "tmstomove_Click_1", "tmstocheck_Click_1", "tmprobad_Click" }) Ui.Call(m, h, null, EventArgs.Empty);
                }, f =>
                {
                    SaleTests.Header(f, null, "T-仓");
                    if (f is StockmoveFrm)
                    {
                        ((ComboBox)f.Controls["ddlstock2"]).SelectedValue = second;
                        // The transfer moves 4 of T-S01 from T-仓 to the second warehouse.
                        SaleTests.Line(f, "T-S01", 4);
                    }
                    else if (f is StocheckFrm)
                    {
                        SaleTests.Line(f, "T-S02", 7);
                        // The book quantity is read after the line is entered and before tallying,
                        // so it is T-S02's balance before the count, 10.
                        book = MainFrmTests.Get<DataGridView>(f, "dv_grid").Rows[0].Cells["book"].Value;
                    }
                    else SaleTests.Line(f, "T-S01", 7);
                    // For the loss bill, 7 of T-S01 is more than the 6 left after the transfer:
                    // the save succeeds and the tally is refused with the shortage message.
                    Tally(f);
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "审核成功!", "保存数据成功!", "审核成功!", "保存数据成功!", "货品【螺丝】库存不足!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal("10", book);
                // T-S01 keeps 10 − 4 = 6 in T-仓 and has 4 in the second warehouse, and the count
                // of 7 replaces T-S02's book 10.
                Assert.Equal(new[] { 6m, 4m, 7m }, new[] { SaleTests.Balance(s[1], s[0]), SaleTests.Balance(s[1], second), SaleTests.Balance(s[2], s[0]) });
                // The moved units carry T-S01's unit cost of 4 into the second warehouse.
                Assert.Equal(4m, API.Ledger.Cost(db, s[1], second));
            }
            finally { SaleTests.Clean(); }
        }

        [Fact]
        public void A_requisitions_total_is_its_lines_money_and_a_role_without_the_view_right_is_refused_its_list()
        {
            SaleTests.Setup();
            // The workshop named in the requisition header.
            db.getExec("insert into x_farm (farm_name) values ('T-车间')");
            object total = null, listed = null;
            // Stays at -1 until the second session reads the list, so 0 below shows the list was
            // reached and was empty.
            int seen = -1;
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmreqpro_Click", null, EventArgs.Empty);
                    // The requisition form is closed before this line runs, so the list's first
                    // row is the bill just saved, which was never tallied.
                    listed = ProductTests.Grid(ProductTests.Screen(m, "tmreqprolist_Click")).Rows[0].Cells["reqpro_money"].Value;
                }, f =>
                {
                    SaleTests.Header(f, "T-车间", "T-仓");
                    MainFrmTests.Get<ComboBox>(f, "ddlman").SelectedValue = 2;
                    SaleTests.Line(f, "T-S01", 10);
                    SaleTests.Line(f, "T-S02", 2);
                    // Only saved, not tallied; the money box then holds the total of the two
                    // lines.
                    SaleTests.Menu(f, "tm_coset");
                    total = MainFrmTests.Get<TextBox>(f, "txtmoney").Text;
                    f.Close();
                });
                // A second session logs in as zhang; the list screen answers with the refusal
                // message and its grid has no rows.
                Ui ui = MainFrmTests.Session(m => seen = ProductTests.Grid(ProductTests.Screen(m, "tmreqprolist_Click")).Rows.Count, null, "zhang", "123456", 2);
                Assert.Equal(new[] { "无相关权限!", "确实要退出系统？" }, ui.Messages);
            }
            finally
            {
                // Removes the requisition rows and the workshop this test added, then the rest of
                // the test data.
                db.getExec("delete from x_reqproitem; delete from x_reqpro; delete from x_farm where farm_name like 'T-%'");
                SaleTests.Clean();
            }
            // These check values captured in the callbacks after cleanup has run: the form shows
            // 140 with two decimals, the list shows it as a number.
            Assert.Equal("140.00", total);
            Assert.Equal(140m, Convert.ToDecimal(listed));
            Assert.Equal(0, seen);
        }

        [Fact]
        public void An_assembly_takes_the_parts_of_the_bom_and_adds_the_product_at_their_cost_until_untallied()
        {
            int[] s = SaleTests.Setup();
            // A third product assembled from the other two. It gets a unit with rate 1, and a bill
            // of materials of 2 T-S01 and 1 T-S02 per unit.
            int table = ProductTests.Id("insert into x_product (pro_code, pro_name) values ('T-S03', '支架') returning pro_id");
            db.getExec("insert into x_proitem (proitem_pro, proitem_unit, proitem_rate) values (@p0, '个', 1)", table);
            db.getExec("insert into x_bom (bom_pro, bom_part, bom_amount) values (@p0, @p1, 2), (@p0, @p2, 1)", table, s[1], s[2]);
            decimal[] after = null, back = null;
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmassemble_Click", null, EventArgs.Empty), f =>
                {
                    SaleTests.Header(f, null, "T-仓");
                    SaleTests.Line(f, "T-S03", 3);
                    Tally(f);
                    // Assembling 3 takes 6 T-S01 and 3 T-S02: 10 − 6 = 4, 10 − 3 = 7, 3 are made,
                    // each costing 2 × 4 + 1 × 6 = 14.
                    after = new[] { SaleTests.Balance(s[1], s[0]), SaleTests.Balance(s[2], s[0]), SaleTests.Balance(table, s[0]), API.Ledger.Cost(db, table, s[0]) };
                    // Untallying puts both parts back to 10 and the product back to 0.
                    SaleTests.Menu(f, "tm_notally");
                    back = new[] { SaleTests.Balance(s[1], s[0]), SaleTests.Balance(s[2], s[0]), SaleTests.Balance(table, s[0]) };
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "审核成功!", "反审核成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal(new[] { 4m, 7m, 3m, 14m }, after);
                Assert.Equal(new[] { 10m, 10m, 0m }, back);
            }
            finally { SaleTests.Clean(); }
        }

        [Fact]
        public void A_price_change_sets_the_cost_and_keeps_the_amount_and_an_in_out_bill_goes_out_by_its_sort()
        {
            int[] s = SaleTests.Setup();
            decimal[] costs = new decimal[2];
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmupdateprice_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmstockinout_Click", null, EventArgs.Empty);
                }, f =>
                {
                    SaleTests.Header(f, null, "T-仓");
                    SaleTests.Line(f, "T-S01", 1);
                    // The price change puts a price of 9 on its line, and the in-out bill takes
                    // sort "2".
                    if (f is UpdatepriceFrm) PurchaseTests.Price(f, 9);
                    else ((ComboBox)f.Controls["ddlsort"]).SelectedValue = "2";
                    Tally(f);
                    // Only the price change is untallied, so T-S01's cost goes from 4 to 9 and
                    // back to 4.
                    if (f is UpdatepriceFrm)
                    {
                        costs[0] = API.Ledger.Cost(db, s[1], s[0]);
                        SaleTests.Menu(f, "tm_notally");
                        costs[1] = API.Ledger.Cost(db, s[1], s[0]);
                    }
                    f.Close();
                });
                Assert.Equal(new[] { 9m, 4m }, costs);
                // 10 − 1 = 9: the in-out bill took one unit out, and the price change left the
                // amount as it was.
                Assert.Equal(9m, SaleTests.Balance(s[1], s[0]));
            }
            finally { SaleTests.Clean(); }
        }
    }
}
