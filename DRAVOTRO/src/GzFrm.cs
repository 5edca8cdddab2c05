/*
 * Builds and keeps one month's wage sheet. The constructor reads the wage items from x_gzx and
 * lays out the grid columns: the first four Fixed names, each item, then the three computed Fixed
 * names. Fill puts in a row per staff member with the month's sums, and Reckon recomputes every
 * row after each edit. Bandbill reloads a saved sheet into the same columns. Saving rewrites every
 * cell into x_gzitem. The fields code and tallied are shared by all the handlers: tallied blocks
 * Fill and saving, and code is empty until the first save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>
    /// 工资录入: the wage sheet of a month, a row per staff member: 基本工资, and the 计件工资,
    /// 计时工资 and 提成工资 of the month; then the wage items, those with a formula computed
    /// through API.EmitCalculate (in their order, over the names before them), the others typed;
    /// 应发工资 = those four + the 加项 − the 减项; 个人所得税 from the brackets; 实发工资 = 应发工资 −
    /// 个人所得税. Saved, then tallied (s_tallygz) before it is paid.
    /// </summary>
    public class GzFrm : Form, API.IBill
    {
        /// <summary>
        /// The order matters: Take(4) gives the inputs that are summed into the gross, and Skip(4)
        /// gives the three computed results. GzgsFrm and Gzx_listFrm also use this array to reserve
        /// these names.
        /// </summary>
        public static readonly string[] Fixed = { "基本工资", "计件工资", "计时工资", "提成工资", "应发工资", "个人所得税", "实发工资" };
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly DateTimePicker txtmonth = new DateTimePicker { Name = "txtmonth", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM", Location = new Point(60, 32), Width = 100 };
        readonly Label lbstate = new Label { Name = "lbstate", Location = new Point(420, 36), AutoSize = true, ForeColor = Color.Red };
        readonly DataGridView dv_grid = new DataGridView { Name = "dv_grid", AllowUserToAddRows = false, Location = new Point(10, 64), Size = new Size(860, 400) };
        /// <summary>
        /// Each row is name, sort and formula, in gzx_id order. That order fixes both the column
        /// order and the order in which formulas are evaluated.
        /// </summary>
        readonly DataTable items;
        string code;
        bool tallied;

        public GzFrm(string code)
        {
            this.code = code ?? "";
            Text = "工资录入";
            Size = new Size(900, 520);
            StartPosition = FormStartPosition.CenterParent;
            items = con.getDT("select gzx_name, gzx_sort, gzx_gs from x_gzx order by gzx_id");
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("计算(&C)", null, (s, e) => Reckon()) { Name = "tm_reckon" }, new ToolStripMenuItem("保存(&S)", null, tm_coset_Click) { Name = "tm_coset" },
                new ToolStripMenuItem("审核(&T)", null, (s, e) => Tallybill(true)) { Name = "tm_tally" }, new ToolStripMenuItem("反审核(&F)", null, (s, e) => Tallybill(false)) { Name = "tm_notally" } });
            Button btn_new = new Button { Name = "btn_new", Text = "生成工资表", Location = new Point(170, 31), Width = 90 };
            btn_new.Click += (s, e) => Fill();
            dv_grid.Columns.Add("staff_id", "");
            dv_grid.Columns.Add("staff_name", "姓名");
            dv_grid.Columns[0].Visible = false;
            // With items 奖金 and 扣款, the columns after 姓名 are 基本工资, 计件工资, 计时工资, 提成工资, 奖金, 扣款, 应发工资,
            // 个人所得税, 实发工资.
            foreach (string n in Fixed.Take(4).Concat(items.Rows.Cast<DataRow>().Select(r => r[0].ToString())).Concat(Fixed.Skip(4)))
            {
                dv_grid.Columns.Add(n, n);
                // All seven Fixed columns and every item with a non-empty formula are read-only,
                // so only the items without a formula can be typed.
                dv_grid.Columns[n].ReadOnly = Fixed.Contains(n) || items.Rows.Cast<DataRow>().Any(r => r[0].ToString() == n && r[2].ToString() != "");
            }
            dv_grid.Columns["staff_name"].ReadOnly = true;
            // Any finished cell edit recomputes every row, not just the edited one.
            dv_grid.CellEndEdit += (s, e) => Reckon();
            Controls.AddRange(new Control[] { new Label { Text = "月份：", Location = new Point(10, 36), AutoSize = true }, txtmonth, btn_new, lbstate, dv_grid, menu });
            // A saved sheet is loaded only once the form loads, so a sheet that is never shown is
            // loaded by Tallybill instead.
            Load += (s, e) => { if (this.code != "") Bandbill(); };
        }

        /// <summary>The value of a formula, its numbers taken as decimals and the values in place of their names, or null when it can't be evaluated.</summary>
        public static decimal? Evaluate(string formula, Dictionary<string, decimal> values)
        {
            // Appends m to each standalone number so the expression computes in decimal; "0.1"
            // becomes "0.1m". Digits next to a letter, a CJK character or a dot are left alone, so
            // digits inside a name stay untouched.
            formula = System.Text.RegularExpressions.Regex.Replace(formula, @"(?<![\w.])(\d+(\.\d+)?)(?![\w.])", "$1m");
            // Longer names are replaced first so that a name containing a shorter one is swapped
            // whole. Values use the invariant culture, so the decimal point is always a dot, and
            // they already carry m, so the regex above cannot add a second one.
            foreach (KeyValuePair<string, decimal> v in values.OrderByDescending(v => v.Key.Length))
                formula = formula.Replace(v.Key, "(" + v.Value.ToString(CultureInfo.InvariantCulture) + "m)");
            // Any exception from the calculation becomes null, which the callers treat as a bad
            // formula.
            try { return API.EmitCalculate.Calculate(formula); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// An empty or unparsable cell counts as 0, both in the formulas and when saving.
        /// </summary>
        decimal Cell(DataGridViewRow r, string name)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(r.Cells[name].Value), out d) ? d : 0;
        }

        /// <summary>生成: a row per staff member with the month's base, piece-rate, hourly and commission wages.</summary>
        void Fill()
        {
            if (tallied) { MessageBox.Show("已审核的工资表不能修改!"); return; }
            DateTime first = new DateTime(txtmonth.Value.Year, txtmonth.Value.Month, 1);
            // The bounds are the first and last day of the chosen month. For a 30-day month this
            // is day 1 to day 30 inclusive, matching the between in the query.
            object[] range = { first.ToString("yyyy-MM-dd"), first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") };
            // Regenerating discards any values already typed into the items.
            dv_grid.Rows.Clear();
            // The six selected columns line up with the first six grid columns: staff_id,
            // staff_name, base, piece-rate sum, hourly sum and commission. ItemArray therefore
            // fills them by position. Every staff member gets a row, with 0 where they have no
            // base or records.
            foreach (DataRow r in con.getDT("select a.staff_id, a.staff_name, coalesce(b.gzbase_money, 0),"
                + " (select coalesce(sum(jjgz_money), 0) from x_jjgz where jjgz_staff = a.staff_id and jjgz_date between @p0 and @p1),"
                + " (select coalesce(sum(jsgz_money), 0) from x_jsgz where jsgz_staff = a.staff_id and jsgz_date between @p0 and @p1),"
                + " coalesce(t.tc, 0) from x_staff a left join x_gzbase b on b.gzbase_staff = a.staff_id left join (" + Tcitem_listFrm.Sales + ") t on t.staff_id = a.staff_id order by a.staff_id", range).Rows)
                dv_grid.Rows.Add(r.ItemArray);
            Reckon();
        }

        /// <summary>计算: the formula items, 应发工资, the tax and 实发工资 of every row; false, with the message shown, where a formula can't be evaluated.</summary>
        bool Reckon()
        {
            foreach (DataGridViewRow r in dv_grid.Rows)
            {
                // values begins with the four inputs and gains each item as it is computed, so a
                // formula sees only the inputs and the items before it.
                Dictionary<string, decimal> values = Fixed.Take(4).ToDictionary(n => n, n => Cell(r, n));
                decimal gross = values.Values.Sum();
                foreach (DataRow i in items.Rows)
                {
                    string name = i[0].ToString();
                    // A typed item is read from its cell. A formula is evaluated over the
                    // unrounded values, while only the cell shows the rounded figure.
                    decimal? v = i[2].ToString() == "" ? Cell(r, name) : Evaluate(i[2].ToString(), values);
                    // Stops at the first failing formula. The rows already processed keep their
                    // new values and the later rows are left as they were.
                    if (v == null) { MessageBox.Show("工资项【" + name + "】的公式无法计算!"); return false; }
                    r.Cells[name].Value = Math.Round(v.Value, 2);
                    values[name] = v.Value;
                    // Sort "2" subtracts and any other sort adds. Example: base 3000 plus
                    // piece-rate 500 plus 奖金 200 (加项) minus 扣款 100 (减项) gives a gross of 3600.
                    gross += i[1].ToString() == "2" ? -v.Value : v.Value;
                }
                // The tax is taken on the unrounded gross, and the net is the gross minus the tax,
                // rounded to 2 places.
                decimal tax = Incometax_listFrm.Tax(con, gross);
                r.Cells["应发工资"].Value = Math.Round(gross, 2);
                r.Cells["个人所得税"].Value = tax;
                r.Cells["实发工资"].Value = Math.Round(gross - tax, 2);
            }
            return true;
        }

        void Bandbill()
        {
            // Expects the sheet to exist. gz_month is stored as yyyy-MM, so "-01" is appended to
            // make a parsable date.
            DataRow h = con.getDT("select * from x_gz where gz_code=@p0", code).Rows[0];
            txtmonth.Value = DateTime.Parse(h["gz_month"] + "-01");
            tallied = h["gz_tally"].ToString() == "1";
            lbstate.Text = tallied ? "已审核" : "未审核";
            dv_grid.Rows.Clear();
            // The rows come from the saved items, so only staff members who were saved appear.
            // Their names are joined from x_staff.
            foreach (DataRow s in con.getDT("select distinct a.staff_id, b.staff_name from x_gzitem a left join x_staff b on b.staff_id = a.staff_id where a.gz_code=@p0 order by 1", code).Rows)
                dv_grid.Rows.Add(s.ItemArray);
            // Each saved value goes into the column with the same name. Saved names with no
            // current column are skipped, and the sheet is shown as saved without a recompute.
            foreach (DataRow v in con.getDT("select staff_id, item_name, item_money from x_gzitem where gz_code=@p0", code).Rows)
            {
                DataGridViewRow r = dv_grid.Rows.Cast<DataGridViewRow>().First(x => x.Cells["staff_id"].Value.Equals(v[0]));
                if (dv_grid.Columns.Contains(v[1].ToString())) r.Cells[v[1].ToString()].Value = v[2];
            }
        }

        private void tm_coset_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its value is recomputed and saved.
            dv_grid.EndEdit();
            if (Login.s_gz != "1") { MessageBox.Show("无相关权限!"); return; }
            if (tallied) { MessageBox.Show("已审核的工资表不能修改!"); return; }
            if (dv_grid.Rows.Count == 0) { MessageBox.Show("请先生成工资表!"); return; }
            // Recomputes before writing and aborts if a formula fails.
            if (!Reckon()) return;
            string month = txtmonth.Value.ToString("yyyy-MM");
            // Allows only one sheet per month. gz_code<>@p1 excludes this sheet itself, and a new
            // sheet's empty code excludes none.
            if (con.getDT("select 1 from x_gz where gz_month=@p0 and gz_code<>@p1", month, code).Rows.Count > 0) { MessageBox.Show("该月的工资表已经存在!"); return; }
            if (code == "")
            {
                // A new sheet's code is GZ followed by the six digits yyyyMM of its month.
                code = "GZ" + txtmonth.Value.ToString("yyyyMM");
                con.getExec("insert into x_gz (gz_code, gz_month) values (@p0, @p1)", code, month);
            }
            con.getExec("update x_gz set gz_month=@p0 where gz_code=@p1", month, code);
            // The items are replaced wholesale: every row times every column from index 2 on,
            // which covers the computed Fixed columns too, stored by column name.
            con.getExec("delete from x_gzitem where gz_code=@p0", code);
            foreach (DataGridViewRow r in dv_grid.Rows)
                foreach (DataGridViewColumn c in dv_grid.Columns)
                    if (c.Index > 1) con.getExec("insert into x_gzitem (gz_code, staff_id, item_name, item_money) values (@p0, @p1, @p2, @p3)", code, Convert.ToInt32(r.Cells[0].Value), c.Name, Cell(r, c.Name));
            lbstate.Text = "未审核";
            MessageBox.Show("保存数据成功!");
        }

        /// <summary>审核 / 反审核 (s_tallygz); a sheet that has been paid is not untallied.</summary>
        public void Tallybill(bool on)
        {
            // When the form is not shown, its Load never ran, so the sheet is read here to learn
            // its tally state first.
            if (code != "" && !Visible) Bandbill();
            if (Login.s_tallygz != "1") { MessageBox.Show("无相关权限!"); return; }
            string message = code == "" ? "请先保存单据!" : tallied == on ? (on ? "此单据已审核!" : "此单据未审核!")
                : !on && con.getDT("select 1 from x_gzff where gz_code=@p0", code).Rows.Count > 0 ? "此工资表已有支付记录，不能反审核!" : null;
            if (message != null) { MessageBox.Show(message); return; }
            API.BillFrm.SetTally(con, "gz", code, on);
            tallied = on;
            lbstate.Text = on ? "已审核" : "未审核";
            MessageBox.Show(on ? "审核成功!" : "反审核成功!");
        }
    }
}
