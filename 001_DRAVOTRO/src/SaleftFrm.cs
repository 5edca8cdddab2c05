using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>销售费用分摊: an expense of a tallied sale spread over its lines by their money (item_money); moves no stock.</summary>
    public class SaleftFrm : API.BillFrm
    {
        readonly ComboBox ddlsale = new ComboBox { Name = "ddlsale", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "sale_code", ValueMember = "sale_code" };
        readonly TextBox txtfee = new TextBox { Name = "txtfee" };

        public SaleftFrm(string code) : base("销售费用分摊", "saleft", "XF", null, "", "pro_code,pro_name,pro_spec,item_unit,item_amount,item_zmoney,item_money,item_remark", code, 1, 0)
        {
            dv_grid.Columns["item_zmoney"].HeaderText = "销售金额";
            dv_grid.Columns["item_money"].HeaderText = "分摊费用";
            dv_grid.Columns["item_amount"].ReadOnly = true;
            Head("销售单：", ddlsale);
            Head("费用：", txtfee);
            Button btn_ft = new Button { Name = "btn_ft", Text = "分摊", Location = new System.Drawing.Point(txtfee.Right + 5, txtfee.Top) };
            btn_ft.Click += btn_ft_Click;
            Controls.Add(btn_ft);
            ddlsale.DataSource = con.getDT("select sale_code from x_sale where sale_tally = '1' order by sale_code desc");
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
            return fromcode == "" ? "请选择销售单并分摊费用!" : base.Check();
        }

        /// <summary>Spreads the expense over the chosen sale's lines by their money; the last line takes what rounding leaves.</summary>
        private void btn_ft_Click(object sender, EventArgs e)
        {
            decimal fee;
            if (ddlsale.SelectedValue == null || !decimal.TryParse(txtfee.Text.Trim(), out fee) || fee <= 0) { MessageBox.Show("请选择销售单并填写费用!"); return; }
            DataTable lines = con.getDT("select a.pro_id, p.pro_code, p.pro_name, p.pro_spec, a.item_unit, a.item_amount, a.item_money as item_zmoney, 0.0 as item_money from x_saleitem a"
                + " left join x_product p on p.pro_id = a.pro_id where a.sale_code = @p0 order by a.item_id", ddlsale.SelectedValue.ToString());
            decimal total = lines.Rows.Cast<DataRow>().Sum(r => (decimal)r["item_zmoney"]), left = fee;
            foreach (DataRow r in lines.Rows)
            {
                r["item_money"] = r == lines.Rows[lines.Rows.Count - 1] ? left : Math.Round(total == 0 ? 0 : fee * (decimal)r["item_zmoney"] / total, 2);
                left -= (decimal)r["item_money"];
            }
            dv_grid.Rows.Clear();
            dv_grid.Rows.Add();
            AddLines(lines);
            fromcode = ddlsale.SelectedValue.ToString();
        }
    }
}
