/*
 * Edits the tax threshold kept in x_sys row 1 and the brackets in x_incometax, and provides the
 * Tax calculation that GzFrm.Reckon calls for each row. The grid loads the brackets ordered by
 * their lower bound. Saving first checks that every value is a number, then updates the threshold
 * and replaces the whole bracket table with the grid's rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>个人所得税: the tax brackets (from, to, rate, quick deduction) of the income over the threshold (起征点).</summary>
    public class Incometax_listFrm : Form
    {
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly DataGridView dv_grid = new DataGridView { Name = "dv_grid", Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly TextBox txtbase = new TextBox { Name = "txtbase", Width = 100 };

        public Incometax_listFrm()
        {
            Text = "个人所得税";
            Size = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            // The four columns follow the field order of x_incometax, so both the loading
            // ItemArray and the positional insert parameters line up.
            foreach (string[] c in new[] { new[] { "incometax_from", "超过(元)" }, new[] { "incometax_to", "至(元)" }, new[] { "incometax_rate", "税率(%)" }, new[] { "incometax_deduct", "速算扣除数" } }) dv_grid.Columns.Add(c[0], c[1]);
            foreach (DataRow r in con.getDT("select incometax_from, incometax_to, incometax_rate, incometax_deduct from x_incometax order by incometax_from").Rows) dv_grid.Rows.Add(r.ItemArray);
            // "0.##" drops trailing zeros, so 5000.00 shows as 5000.
            txtbase.Text = Convert.ToDecimal(con.getDT("select s_taxbase from x_sys where s_id = 1").Rows[0][0]).ToString("0.##");
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            Button btn_save = new Button { Name = "btn_save", Text = "保存(S)" };
            btn_save.Click += btn_save_Click;
            bar.Controls.AddRange(new Control[] { new Label { Text = "起征点：", AutoSize = true, Margin = new Padding(4, 8, 0, 0) }, txtbase, btn_save });
            Controls.Add(dv_grid);
            Controls.Add(bar);
        }

        /// <summary>The tax on a month's income: the part over the threshold × the rate of its bracket, less that bracket's quick deduction.</summary>
        public static decimal Tax(API.DataBaseConn con, decimal income)
        {
            // Taxable is income minus the threshold. A bracket matches when taxable is above its
            // lower bound and at or under its upper bound, where 0 means no upper bound; if
            // several match, the highest lower bound wins. With threshold 5000 and income 8000,
            // taxable is 3000, and a bracket 0–3000 at 3% with deduction 0 gives 90.
            DataTable t = con.getDT("select round(greatest(@p0 - s.s_taxbase, 0) * i.incometax_rate / 100 - i.incometax_deduct, 2) from x_incometax i cross join x_sys s"
                + " where s.s_id = 1 and @p0 - s.s_taxbase > i.incometax_from and (@p0 - s.s_taxbase <= i.incometax_to or i.incometax_to = 0) order by i.incometax_from desc limit 1", income);
            // No matching bracket, for example an income at or under the threshold with a lowest
            // bound of 0, gives 0, and a negative result is raised to 0.
            return t.Rows.Count == 0 ? 0 : Math.Max(0, (decimal)t.Rows[0][0]);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            dv_grid.EndEdit();
            decimal d;
            // Leaves out the grid's placeholder row for new entries.
            DataGridViewRow[] rows = dv_grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
            // Every cell of every row must parse, so an empty cell also fails the check.
            if (!decimal.TryParse(txtbase.Text.Trim(), out d) || rows.Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => !decimal.TryParse(Convert.ToString(c.Value), out d))))
            {
                MessageBox.Show("起征点和各级税率必须是数字!");
                return;
            }
            con.getExec("update x_sys set s_taxbase=@p0 where s_id = 1", decimal.Parse(txtbase.Text.Trim()));
            // The brackets are replaced wholesale in grid order.
            con.getExec("delete from x_incometax");
            foreach (DataGridViewRow r in rows)
                con.getExec("insert into x_incometax (incometax_from, incometax_to, incometax_rate, incometax_deduct) values (@p0, @p1, @p2, @p3)",
                    r.Cells.Cast<DataGridViewCell>().Select(c => (object)decimal.Parse(Convert.ToString(c.Value))).ToArray());
            MessageBox.Show("保存数据成功!");
        }
    }
}
