/*
 * Posts a purchase, a sale and a sales return of T-S01, then reads one row from each of several
 * report screens and compares them with figures worked out from those bills. Row opens a report,
 * searches from today, and returns chosen columns of the one row that contains a key, each
 * formatted as a trimmed decimal. The same session also opens an expiry screen and drills from the
 * customer sales report down to its item list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class ReportTests
    {
        static string Row(MainFrm m, string handler, string key, params string[] columns)
        {
            Ui.Call(m, handler, null, EventArgs.Empty);
            API.ReportFrm r = (API.ReportFrm)MainFrmTests.Panel(m).Single();
            ((DateTimePicker)r.Controls.Find("txtbegintime", true)[0]).Value = DateTime.Today;
            ((Button)r.Controls.Find("btn_search", true)[0]).PerformClick();
            // Single requires exactly one result row with a cell equal to the key.
            DataGridViewRow row = ProductTests.Grid(r).Rows.Cast<DataGridViewRow>().Single(x => x.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == key));
            // "0.##" drops trailing zeros, so 4.50 gives "4.5" and 17.00 gives "17".
            return string.Join(" ", columns.Select(c => decimal.Parse(Convert.ToString(row.Cells[c].Value)).ToString("0.##")));
        }

        [Fact]
        public void The_reports_agree_with_the_ledger_and_the_bills_of_a_purchase_a_sale_and_a_return()
        {
            int[] s = SaleTests.Setup();
            string[] rows = null;
            int items = 0;
            try
            {
                MainFrmTests.Session(m =>
                {
                    foreach (string h in new[] { "tm_buy_Click", "tmsale_Click", "tmsaleout_Click" }) Ui.Call(m, h, null, EventArgs.Empty);
                    rows = new[] { Row(m, "tmstock_Click", "T-S01", "amount", "cost"), Row(m, "tmstockfc_Click", "T-S01", "amount"), Row(m, "tmzmstockshow_Click", "T-S01", "opening", "inamount", "outamount", "closing"),
                        Row(m, "tmkcorpsale_Click", "T-客户", "zmoney", "money"), Row(m, "tmprosale_Click", "T-S01", "amount", "zmoney"), Row(m, "tmproprofit_Click", "T-S01", "zmoney", "cost", "profit"), Row(m, "tmstockpc_Click", "T-B1", "amount") };
                    Ui.Call(m, "tmquadate_Click", null, EventArgs.Empty);
                    Assert.Equal("已过期", ProductTests.Grid((Form)MainFrmTests.Panel(m).Single()).Rows[0].Cells["state"].Value);
                    Ui.Call(m, "tmkcorpsale_Click", null, EventArgs.Empty);
                    DataGridView g = ProductTests.Grid(MainFrmTests.Panel(m).Single() as Form);
                    Ui.Call(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["item"].Value) == "T-客户").Index));
                }, f =>
                {
                    if (f is Saleitem_listFrm) { items = ProductTests.Grid(f).Rows.Count; f.Close(); return; }
                    SaleTests.Header(f, f is BuyFrm ? "T-供应商" : "T-客户", "T-仓");
                    // Buys 10, sells 4 and takes back 1 of T-S01, so the balance is 10 + 10 − 4 +
                    // 1 = 17.
                    SaleTests.Line(f, "T-S01", f is BuyFrm ? 10 : f.Text == "销售单" ? 4 : 1);
                    PurchaseTests.Price(f, f is BuyFrm ? 5 : 10);
                    DataGridViewRow line = MainFrmTests.Get<DataGridView>(f, "dv_grid").Rows[0];
                    // The purchase line gets batch T-B1 and an end date; the expiry screen reads
                    // these.
                    if (f is BuyFrm) { line.Cells["item_pcode"].Value = "T-B1"; line.Cells["item_endtime"].Value = "2026-01-31"; }
                    SaleTests.Menu(f, "tm_coset");
                    SaleTests.Menu(f, "tm_tally");
                    f.Close();
                });
                Assert.Equal(17m, SaleTests.Balance(s[1], s[0]));
            }
            finally { SaleTests.Clean(); }
            // Average cost (40 + 50) / 20 = 4.5. Movement: opening 10, in 10 + 1 = 11, out 4,
            // closing 17. Net sales 40 − 10 = 30 with money 35.1 = 30 × 1.17. Net amount 3. Cost 3
            // × 4.5 = 13.5, profit 16.5. The batch holds 10.
            Assert.Equal(new[] { "17 4.5", "17", "10 11 4 17", "30 35.1", "3 30", "30 13.5 16.5", "10" }, rows);
            // The drill-down lists the sale line and the return line.
            Assert.Equal(2, items);
        }
    }
}
