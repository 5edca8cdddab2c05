/*
 * Drives cash documents end to end through the main form's menu handlers. Each test opens forms
 * with Ui.Call, and the second lambda fills in each document form: it saves the form with
 * tm_coset, tallies it with tm_tally and closes it. The test then reads the receivable, payable,
 * receipt-sum or list grids, which show tallied documents. Only rows whose first cell starts with
 * T- are read back. The first two tests check their collected values after the finally block, so
 * their data is deleted before any assertion can fail.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class CashTests
    {
        /// <summary>
        /// Shared connection for the direct inserts and the cleanup deletes; the SQL it runs uses
        /// PostgreSQL syntax (||, ::float).
        /// </summary>
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Cells are joined with single spaces, so callers split on ' ' and rely on the asked-for
        /// values holding no spaces themselves.
        /// </summary>
        static string[] Rows(Form f, params string[] columns)
        {
            return ProductTests.Grid(f).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value).StartsWith("T-"))
                .Select(r => string.Join(" ", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
        }

        /// <summary>
        /// Adds a grid row with the amount in the second cell and the first and third cells empty.
        /// </summary>
        static void Money(Form f, string money) { ProductTests.Grid(f).Rows.Add("", money, ""); }

        [Fact]
        public void A_receipt_from_a_tallied_sale_and_a_write_off_reduce_the_customers_receivable()
        {
            SaleTests.Setup();
            string[] receivable = null;
            object line = null;
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    // Order matters: the sale must be tallied before the collection and write-off,
                    // or the receivable report would lack the 70.20 they reduce.
                    Ui.Call(m, "tmsale_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmcv_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmysitem_Click", null, EventArgs.Empty);
                    // The report is expected to be the only form in the panel at this point;
                    // Single throws otherwise.
                    receivable = Rows((Form)MainFrmTests.Panel(m).Single(), "kind", "addmoney", "submoney", "balance");
                }, f =>
                {
                    if (f is SaleFrm)
                    {
                        SaleTests.Header(f, "T-客户", "T-仓");
                        SaleTests.Line(f, "T-S02", 3);
                        SaleTests.Menu(f, "tm_coset");
                        SaleTests.Menu(f, "tm_tally");
                        SaleTests.Menu(f, "tm_cc1");
                        f.Close();
                        return;
                    }
                    if (f is CollectionFrm)
                    {
                        // The collection form opens with a first row already holding the sale's
                        // money (checked as 70.20 below). The test keeps that value and overwrites
                        // it with 50.
                        line = ProductTests.Grid(f).Rows[0].Cells["item_money"].Value;
                        ProductTests.Grid(f).Rows[0].Cells["item_money"].Value = "50";
                    }
                    else
                    {
                        ((ComboBox)f.Controls["ddlkcorp"]).SelectedIndex = ((ComboBox)f.Controls["ddlkcorp"]).Items.Cast<API.ListItem>().ToList().FindIndex(i => i.Text == "T-客户");
                        Money(f, "10");
                    }
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
                // Three documents (sale, collection, write-off), each giving one save message and
                // one tally message, make 6.
                Assert.Equal(6, ui.Messages.Count(t => t == "保存数据成功!" || t == "审核成功!"));
            }
            finally { SaleTests.Clean(); }
            Assert.Equal("70.20", line);
            // Values holding a '.' are reformatted to two decimals, so 70.2 compares as 70.20
            // while a plain 0 stays 0. The balance runs 70.20, then 70.20 − 50 = 20.20, then 20.20
            // − 10 = 10.20.
            Assert.Equal(new[] { "销售单 70.20 0 70.20", "收款单 0 50.00 20.20", "往来核销 0 10.00 10.20" }, receivable.Select(r => string.Join(" ", r.Split(' ').Select(v => v.Contains('.') ? decimal.Parse(v).ToString("0.00") : v))));
        }

        [Fact]
        public void A_payment_settles_the_payable_a_deposit_is_listed_once_tallied_and_receipts_sum_by_customer()
        {
            SaleTests.Setup();
            db.getExec("insert into x_bank (bank_name) values ('T-工行')");
            string[] payable = null, sums = null;
            int deposits = -1;
            try
            {
                MainFrmTests.Session(m =>
                {
                    // Opens, in turn, a purchase, a payment, two collections and a bank in/out
                    // document. Each one is filled by the lambda below according to its form type.
                    foreach (string h in new[] { "tm_buy_Click", "tmpayment_Click", "tm_collection_Click", "tm_collection_Click", "tmbankinout_Click" }) Ui.Call(m, h, null, EventArgs.Empty);
                    Ui.Call(m, "tmyfitem_Click", null, EventArgs.Empty);
                    payable = Rows((Form)MainFrmTests.Panel(m).Single(), "kind", "balance");
                    Ui.Call(m, "tmcollectionsum_Click", null, EventArgs.Empty);
                    sums = Rows((Form)MainFrmTests.Panel(m).Single(), "num", "money");
                    deposits = ProductTests.Grid(ProductTests.Screen(m, "tmbankinoutlist_Click")).Rows.Count;
                }, f =>
                {
                    ComboBox partner = (ComboBox)f.Controls["ddlkcorp"];
                    if (f is BuyFrm)
                    {
                        SaleTests.Header(f, "T-供应商", "T-仓");
                        SaleTests.Line(f, "T-S01", 5);
                    }
                    else if (f is BankinoutFrm)
                    {
                        ((ComboBox)f.Controls["ddlbank2"]).SelectedIndex = 1;
                        Money(f, "100");
                    }
                    else
                    {
                        partner.SelectedIndex = partner.Items.Cast<API.ListItem>().ToList().FindIndex(i => i.Text == (f is PaymentFrm ? "T-供应商" : "T-客户"));
                        // The payment of 58.50 equals the purchase total, and each of the two
                        // receipts is 30.
                        Money(f, f is PaymentFrm ? "58.50" : "30");
                    }
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
            }
            finally
            {
                SaleTests.Clean();
                // Removes the T-工行 bank inserted at the start, which SaleTests.Clean is not shown
                // to delete.
                db.getExec("delete from x_bank");
            }
            // Payable: the purchase adds 58.50 and the payment of 58.50 brings the balance to
            // 0.00.
            Assert.Equal(new[] { "采购单 58.50", "付款单 0.00" }, payable.Select(r => r.Split(' ')[0] + " " + decimal.Parse(r.Split(' ')[1]).ToString("0.00")));
            // Both 30 receipts from T-客户 sum into one row: a count of 2 and 60.00.
            Assert.Equal(new[] { "2 60.00" }, sums.Select(r => r.Split(' ')[0] + " " + decimal.Parse(r.Split(' ')[1]).ToString("0.00")));
            Assert.Equal(1, deposits);
        }

        [Fact]
        public void Other_income_takes_an_item_of_its_code_table_and_is_listed_once_tallied()
        {
            db.getExec("insert into x_incomesort (incomesort_name) values ('T-利息')");
            int listed = -1;
            try
            {
                MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmincome_Click", null, EventArgs.Empty);
                    listed = ProductTests.Grid(ProductTests.Screen(m, "tmincomelist_Click")).Rows.Count;
                }, f =>
                {
                    // The first cell names the income sort inserted above and the second holds the
                    // amount.
                    ProductTests.Grid(f).Rows.Add("T-利息", "12.5", "");
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
                // The stored amount is cast to float so that it prints as 12.5 rather than with
                // the column's decimal scale.
                Assert.Equal("T-利息 12.5", db.getDT("select item_from || ' ' || item_money::float from x_incomeitem").Rows[0][0]);
            }
            finally { db.getExec("delete from x_incomeitem; delete from x_income; delete from x_incomesort"); }
            // One tallied income document gives one row in the income list.
            Assert.Equal(1, listed);
        }
    }
}
