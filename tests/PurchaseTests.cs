/*
 * Drives purchase, purchase-return, purchase-order and purchase cost-allocation bills, and checks
 * the ledger quantities and average costs they post. Each test starts from SaleTests.Setup, which
 * provides 10 of T-S01 at 4 and 10 of T-S02 at 6 in "T-仓", and ends with SaleTests.Clean. Bills
 * are filled by the SaleTests helpers. The price is set with Price after each line, then the bill
 * is saved (tm_coset) and tallied (tm_tally). Values read inside the callbacks are asserted after
 * the session has returned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class PurchaseTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        static decimal Cost(int pro, int stock)
        {
            // The latest ledger row's running money divided by its running quantity gives the
            // average cost. The division fails while the balance is 0.
            return Convert.ToDecimal(db.getDT("select pro_jcmoney / pro_jcamount from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", pro, stock).Rows[0][0]);
        }

        internal static void Price(Form f, decimal price)
        {
            DataGridView g = MainFrmTests.Get<DataGridView>(f, "dv_grid");
            // Count − 2 is the row above the grid's last row, which is the line that
            // SaleTests.Line has just filled when the grid keeps an empty row at the end.
            int row = g.Rows.Count - 2;
            g.Rows[row].Cells["item_yprice"].Value = price.ToString();
            // Raising the end-edit event runs the grid's own recalculation for the typed price,
            // just as it would after a user edit.
            Ui.Call(g, "OnCellEndEdit", new DataGridViewCellEventArgs(g.Columns["item_yprice"].Index, row));
        }

        [Fact]
        public void A_purchase_raises_the_balances_at_the_moving_average_cost_and_its_untally_takes_them_back()
        {
            int[] s = SaleTests.Setup();
            decimal[] after = null, back = null;
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tm_buy_Click", null, EventArgs.Empty), f =>
                {
                    SaleTests.Header(f, "T-供应商", "T-仓");
                    SaleTests.Line(f, "T-S01", 10);
                    Price(f, 6);
                    SaleTests.Line(f, "T-S02", 5);
                    Price(f, 8);
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    // T-S01: 10 at 4 plus 10 at 6 gives 20 units at 100 / 20 = 5. T-S02: 10 at 6
                    // plus 5 at 8 gives 15 units at 100 / 15 = 6.6667 after rounding.
                    after = new[] { SaleTests.Balance(s[1], s[0]), Cost(s[1], s[0]), SaleTests.Balance(s[2], s[0]), Math.Round(Cost(s[2], s[0]), 4) };
                    SaleTests.Menu(f, "tm_notally");
                    // After the untally the latest rows show the quantities and average costs from
                    // before the purchase.
                    back = new[] { SaleTests.Balance(s[1], s[0]), Cost(s[1], s[0]), SaleTests.Balance(s[2], s[0]), Cost(s[2], s[0]) };
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "审核成功!", "反审核成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal(new[] { 20m, 5m, 15m, 6.6667m }, after);
                Assert.Equal(new[] { 10m, 4m, 10m, 6m }, back);
            }
            finally { SaleTests.Clean(); }
        }

        [Fact]
        public void A_purchase_return_beyond_the_stock_is_refused()
        {
            SaleTests.Setup();
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tm_buyout_Click", null, EventArgs.Empty), f =>
                {
                    SaleTests.Header(f, "T-供应商", "T-仓");
                    // T-S02 holds only 10 units, so returning 11 must be refused at the tally.
                    SaleTests.Line(f, "T-S02", 11);
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "货品【螺母】库存不足!", "确实要退出系统？" }, ui.Messages);
                // The bill was saved but stays untallied.
                Assert.Equal("0", db.getDT("select buy_tally from x_buy").Rows[0][0]);
            }
            finally { SaleTests.Clean(); }
        }

        [Fact]
        public void A_tallied_purchase_order_is_listed_under_its_tallied_module_entry_and_not_the_untallied()
        {
            SaleTests.Setup();
            int[] counts = new int[3];
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tm_buyorder_Click", null, EventArgs.Empty);
                    // The same bill is counted under the all, untallied and tallied entries of the
                    // purchase navigation panel.
                    string[] entries = { "buyorderlist", "notallybuyorderlist", "tallybuyorderlist" };
                    for (int i = 0; i < 3; i++)
                    {
                        Ui.Call(m, "nvbuy_Click", null, EventArgs.Empty);
                        ((Button)MainFrmTests.Panel(m).Single().Controls.Find(entries[i], true).Single()).PerformClick();
                        // The one tallied order counts under all and tallied, and not under
                        // untallied: {1, 0, 1}.
                        counts[i] = ProductTests.Grid((Form)MainFrmTests.Panel(m).Single()).Rows.Count;
                    }
                }, f =>
                {
                    SaleTests.Header(f, "T-供应商", "T-仓");
                    SaleTests.Line(f, "T-S01", 3);
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
            }
            finally { SaleTests.Clean(); }
            Assert.Equal(new[] { 1, 0, 1 }, counts);
        }

        [Fact]
        public void A_purchase_cost_allocation_raises_the_cost_of_the_next_sale()
        {
            int[] s = SaleTests.Setup();
            object saleCost = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tm_buy_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tm_buyft_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    saleCost = db.getDT("select item_price from x_proinoutitem where item_sort='XS'").Rows[0][0];
                }, f =>
                {
                    // Three forms arrive in turn: the purchase, the allocation and the sale. Each
                    // one is saved, tallied and closed.
                    if (f is BuyftFrm)
                    {
                        // The fee of 20 is spread over the tallied purchase of 10 units at 6.
                        f.Controls["txtfee"].Text = "20";
                        ((Button)f.Controls["btn_ft"]).PerformClick();
                    }
                    else
                    {
                        SaleTests.Header(f, f is BuyFrm ? "T-供应商" : "T-客户", "T-仓");
                        // Buys 10 and sells 2 of T-S02.
                        SaleTests.Line(f, "T-S02", f is BuyFrm ? 10 : 2);
                        if (f is BuyFrm) Price(f, 6);
                    }
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
                // Three bills each give one save message and one tally message.
                Assert.Equal(6, ui.Messages.Count(t => t == "保存数据成功!" || t == "审核成功!"));
            }
            finally { SaleTests.Clean(); }
            // 10 units at 6, plus 10 at 6, plus the fee of 20, gives 140 / 20 = 7, and the sale is
            // costed at that figure.
            Assert.Equal(7m, Convert.ToDecimal(saleCost));
        }
    }
}
