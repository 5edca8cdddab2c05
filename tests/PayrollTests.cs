/*
 * Checks the payroll screens against known data. Clean empties every payroll table, removes sales
 * coded T-, and resets the commission rate to 0 and the tax base to 5000 in x_sys row 1. Tests
 * that seed rows call it in finally. The sheet test fills base pay, piece and hourly wages, tax
 * brackets and a commission rate, then builds, audits and pays a month's sheet and checks every
 * computed figure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class PayrollTests
    {
        static readonly API.DataBaseConn db = Ui.Db;

        static void Clean()
        {
            // Deletes every row in these tables, not only test rows, so tests here must not run
            // alongside others that use them.
            foreach (string t in "x_gzx,x_gzbase,x_jjgz,x_jsgz,x_incometax,x_gz,x_gzitem,x_gzff".Split(',')) db.getExec("delete from " + t);
            db.getExec("delete from x_sale where sale_code like 'T-%'");
            db.getExec("update x_sys set s_tcrate=0, s_taxbase=5000 where s_id=1");
        }

        [Fact]
        public void A_formula_that_cant_be_evaluated_is_refused()
        {
            // A 奖金 item is seeded so the formula screen has an item to save a formula to.
            db.getExec("insert into x_gzx (gzx_name, gzx_sort) values ('奖金', '1')");
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmgzgs_Click", null, EventArgs.Empty), f =>
                {
                    // A trailing operator and the unknown name 补贴 must both be refused; only the
                    // third formula is valid and stored.
                    foreach (string gs in new[] { "基本工资 *", "基本工资 * 0.1 + 补贴", "基本工资 * 0.1" })
                    {
                        f.Controls["txtgs"].Text = gs;
                        ((Button)f.Controls["btn_save"]).PerformClick();
                    }
                    f.Close();
                });
                Assert.Equal(new[] { "公式错误，无法计算!", "公式错误，无法计算!", "保存数据成功!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal("基本工资 * 0.1", db.getDT("select gzx_gs from x_gzx").Rows[0][0]);
            }
            finally { Clean(); }
        }

        [Fact]
        public void The_commission_rate_is_not_changed_by_a_role_without_the_commission_right()
        {
            // li logs in as role 3, which lacks the commission right: opening the screen and
            // pressing btn_rate each give one refusal.
            Ui ui = MainFrmTests.Session(m =>
            {
                Ui.Call(m, "tmtcgz_Click", null, EventArgs.Empty);
                Control list = MainFrmTests.Panel(m).Single();
                list.Controls.Find("txtrate", true)[0].Text = "9";
                ((Button)list.Controls.Find("btn_rate", true)[0]).PerformClick();
            }, null, "li", "123456", 3);
            Assert.Equal(new[] { "无相关权限!", "无相关权限!", "确实要退出系统？" }, ui.Messages);
            // The rate must stay at 0, the value Clean leaves; no cleanup is needed since nothing
            // is written.
            Assert.Equal(0m, Convert.ToDecimal(db.getDT("select s_tcrate from x_sys where s_id=1").Rows[0][0]));
        }

        [Fact]
        public void A_months_sheet_computes_its_items_and_tax_and_is_paid_once_tallied()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // 奖金 is computed as 10% of base pay; 扣款 has no formula and is entered by hand on the
            // sheet.
            db.getExec("insert into x_gzx (gzx_name, gzx_sort, gzx_gs) values ('奖金', '1', '基本工资 * 0.1'), ('扣款', '2', '')");
            // A tallied sale of 1000 dated today for staff 3; with the 5% rate set next it should
            // yield a commission of 50.
            db.getExec("insert into x_sale (sale_code, sale_man, sale_money, sale_tally, sale_date) values ('T-XS', 3, 1000, '1', @p0)", today);
            db.getExec("update x_sys set s_tcrate=5 where s_id=1");
            string[] sheet = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    foreach (string h in new[] { "tmgzbase_Click", "tmjjgz_Click", "tmjsgz_Click", "tmincometax_Click" }) Ui.Call(m, h, null, EventArgs.Empty);
                }, f =>
                {
                    if (f is Incometax_listFrm)
                    {
                        // Two tax brackets: up to 3000 at 3% with 0 deducted, and 3000–12000 at
                        // 10% with 210 deducted.
                        ProductTests.Grid(f).Rows.Add("0", "3000", "3", "0");
                        ProductTests.Grid(f).Rows.Add("3000", "12000", "10", "210");
                        ((Button)f.Controls.Find("btn_save", true)[0]).PerformClick();
                        f.Close();
                        return;
                    }
                    if (f is JSGZFrm)
                    {
                        ProductTests.Choose(f, "jsgz_staff", "张经理");
                        f.Controls["jsgz_hours"].Text = "10";
                        f.Controls["jsgz_price"].Text = "30";
                        ProductTests.Save(f);
                        return;
                    }
                    if (f is GZbaseFrm)
                    {
                        // Base pay by row index: row 0 blank, row 1 6000, row 2 4000.
                        foreach (DataGridViewRow r in ProductTests.Grid(f).Rows) r.Cells[2].Value = new[] { "", "6000", "4000" }[r.Index];
                        ((Button)f.Controls["btn_save"]).PerformClick();
                        f.Close();
                        return;
                    }
                    // Any other form is the piece-wage dialog: 100 pieces at 5 gives the 500
                    // asserted below.
                    ProductTests.Choose(f, "jjgz_staff", "李销售");
                    f.Controls["jjgz_amount"].Text = "100";
                    f.Controls["jjgz_price"].Text = "5";
                    ProductTests.Save(f);
                });
                Assert.Equal(500m, Convert.ToDecimal(db.getDT("select jjgz_money from x_jjgz").Rows[0][0]));
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmgz_Click", null, EventArgs.Empty);
                    Ui.Call(m, "tmgzzf_Click", null, EventArgs.Empty);
                    Form pay = (Form)MainFrmTests.Panel(m).Single();
                    ((Button)pay.Controls.Find("btn_payall", true)[0]).PerformClick();
                    ((Button)pay.Controls.Find("btn_payall", true)[0]).PerformClick();
                    // Un-auditing the month's sheet, coded GZ plus yyyyMM, after payment must be
                    // refused.
                    new GzFrm("GZ" + DateTime.Today.ToString("yyyyMM")).Tallybill(false);
                }, f =>
                {
                    ((Button)f.Controls["btn_new"]).PerformClick();
                    DataGridView g = ProductTests.Grid(f);
                    g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["staff_name"].Value.ToString() == "张经理").Cells["扣款"].Value = "200";
                    SaleTests.Menu(f, "tm_coset");
                    // Tallybill(true) audits the sheet; this must happen before the pay screen
                    // above can pay it.
                    Ui.Call(f, "Tallybill", true);
                    // Skips the first grid row and first two columns and formats each value with
                    // "0.##", so 6000.00 becomes "6000".
                    sheet = g.Rows.Cast<DataGridViewRow>().Skip(1).Select(r => string.Join(" ", g.Columns.Cast<DataGridViewColumn>().Skip(2).Select(c => decimal.Parse(r.Cells[c.Index].Value.ToString()).ToString("0.##")))).ToArray();
                    f.Close();
                });
                Assert.Equal(new[] { "保存数据成功!", "审核成功!", "工资支付成功!", "没有未支付的工资!", "此工资表已有支付记录，不能反审核!", "确实要退出系统？" }, ui.Messages);
                // 张经理: 6000 + 300 hourly (10 × 30) + 600 bonus − 200 = 6700; tax on 6700 − 5000 =
                // 1700 at 3% is 51; net 6649. 李销售: 4000 + 500 piece + 50 commission + 400 = 4950,
                // below the base so no tax.
                Assert.Equal(new[] { "6000 0 300 0 600 200 6700 51 6649", "4000 500 0 50 400 0 4950 0 4950" }, sheet);
                // 6649 + 4950 = 11599; the second pay-all paid nothing more.
                Assert.Equal(11599m, Convert.ToDecimal(db.getDT("select sum(gzff_money) from x_gzff").Rows[0][0]));
            }
            finally { Clean(); }
        }
    }
}
