using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>提成工资: each salesman's tallied sales of the range (returns less) and the commission on them at the company's rate.</summary>
    public class Tcitem_listFrm : API.ReportFrm
    {
        /// <summary>Per salesman (staff_id) the money of the tallied sales dated @p0 to @p1 and the commission on it.</summary>
        public const string Sales = "select b.sale_man as staff_id, sum(case b.sale_sort when 2 then -b.sale_money else b.sale_money end) as money, max(s.s_tcrate) as rate,"
            + " round(sum(case b.sale_sort when 2 then -b.sale_money else b.sale_money end) * max(s.s_tcrate) / 100, 2) as tc from x_sale b cross join x_sys s"
            + " where s.s_id = 1 and b.sale_tally = '1' and b.sale_date between @p0 and @p1 group by b.sale_man";
        readonly TextBox txtrate = new TextBox { Name = "txtrate", Width = 60 };

        public Tcitem_listFrm() : base("提成工资", "staff_name:销售员|money:销售金额|rate:提成比例(%)|tc:提成工资", Login.s_tcgz, "money,tc")
        {
            query = "select m.staff_name, t.* from (" + Sales + ") t join x_staff m on m.staff_id = t.staff_id order by m.staff_name";
            Button btn_rate = new Button { Name = "btn_rate", Text = "保存比例" };
            btn_rate.Click += btn_rate_Click;
            bar.Controls.AddRange(new Control[] { new Label { Text = "提成比例(%)：", AutoSize = true, Margin = new Padding(8, 6, 0, 0) }, txtrate, btn_rate });
            txtrate.Text = Convert.ToDecimal(con.getDT("select s_tcrate from x_sys where s_id = 1").Rows[0][0]).ToString("0.##");
        }

        private void btn_rate_Click(object sender, EventArgs e)
        {
            if (!Allowed(Login.s_tcgz)) return;
            decimal rate;
            if (!decimal.TryParse(txtrate.Text.Trim(), out rate) || rate < 0) { MessageBox.Show("提成比例必须是非负数字!"); return; }
            con.getExec("update x_sys set s_tcrate=@p0 where s_id = 1", rate);
            BindData();
        }
    }
}
