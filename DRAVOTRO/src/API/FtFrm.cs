/*
 * Spreads an expense over the lines of one tallied bill of x_<source> with sort 1, in proportion
 * to each line's money. Clicking 分摊 loads that bill's lines with their money as item_zmoney and
 * divides the fee among them. The lines go into the BillFrm grid through AddLines, and fromcode
 * records the chosen bill. Bandbill restores the combo and the fee when a saved bill is loaded,
 * and Check refuses saving until fromcode is set. Reckon is overridden with an empty body.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 费用分摊: an expense of a tallied bill of x_&lt;source&gt; (a sale, a purchase) spread over
    /// its lines by their money (item_money), the last line taking what rounding leaves.
    /// </summary>
    public class FtFrm : BillFrm
    {
        readonly string source;
        readonly ComboBox ddlsale = new ComboBox { Name = "ddlsale", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly TextBox txtfee = new TextBox { Name = "txtfee" };

        public FtFrm(string title, string thing, string prefix, string source, string code)
            : base(title, thing, prefix, null, "", "pro_code,pro_name,pro_spec,item_unit,item_amount,item_zmoney,item_money,item_remark", code, 1, 0)
        {
            this.source = source;
            // The code column serves as both text and value, so SelectedValue is the displayed
            // bill code.
            ddlsale.DisplayMember = ddlsale.ValueMember = source + "_code";
            dv_grid.Columns["item_zmoney"].HeaderText = "单据金额";
            dv_grid.Columns["item_money"].HeaderText = "分摊费用";
            dv_grid.Columns["item_amount"].ReadOnly = true;
            Head("单据：", ddlsale);
            Head("费用：", txtfee);
            Button btn_ft = new Button { Name = "btn_ft", Text = "分摊", Location = new System.Drawing.Point(txtfee.Right + 5, txtfee.Top) };
            btn_ft.Click += btn_ft_Click;
            Controls.Add(btn_ft);
            // Lists only bills with tally '1' and sort 1, newest code first.
            ddlsale.DataSource = con.getDT("select " + source + "_code from x_" + source + " where " + source + "_tally = '1' and " + source + "_sort = 1 order by 1 desc");
        }

        protected override void Reckon(DataGridViewRow r) { }

        protected override void Bandbill()
        {
            base.Bandbill();
            ddlsale.SelectedValue = fromcode;
            txtfee.Text = txtmoney.Text;
        }

        protected override string Check()
        {
            // Fromcode stays empty until a spread is done or a saved bill is loaded.
            return fromcode == "" ? "请选择单据并分摊费用!" : base.Check();
        }

        /// <summary>Spreads the expense over the chosen bill's lines by their money.</summary>
        private void btn_ft_Click(object sender, EventArgs e)
        {
            decimal fee;
            // The fee must parse as a decimal greater than zero.
            if (ddlsale.SelectedValue == null || !decimal.TryParse(txtfee.Text.Trim(), out fee) || fee <= 0) { MessageBox.Show("请选择单据并填写费用!"); return; }
            DataTable lines = con.getDT("select a.pro_id, p.pro_code, p.pro_name, p.pro_spec, a.item_unit, a.item_amount, a.item_money as item_zmoney, 0.0 as item_money from x_" + source + "item a"
                + " left join x_product p on p.pro_id = a.pro_id where a." + source + "_code = @p0 order by a.item_id", ddlsale.SelectedValue.ToString());
            decimal total = lines.Rows.Cast<DataRow>().Sum(r => (decimal)r["item_zmoney"]), left = fee;
            foreach (DataRow r in lines.Rows)
            {
                // Each line except the last gets its share rounded to 2 places; the last takes
                // what is left. With fee 10 over three lines of money 1 (total 3), this gives
                // 3.33, 3.33, 3.34, summing exactly to 10. With a total of 0, earlier lines get 0
                // and the last takes the whole fee.
                r["item_money"] = r == lines.Rows[lines.Rows.Count - 1] ? left : Math.Round(total == 0 ? 0 : fee * (decimal)r["item_zmoney"] / total, 2);
                left -= (decimal)r["item_money"];
            }
            dv_grid.Rows.Clear();
            dv_grid.Rows.Add();
            AddLines(lines);
            // Fromcode is set only after the lines are in the grid, which is what lets Check pass.
            fromcode = ddlsale.SelectedValue.ToString();
        }
    }
}
