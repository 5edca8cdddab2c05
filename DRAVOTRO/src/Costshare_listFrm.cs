/*
 * Shows, between two picked dates, the cost changes that moved no quantity, with the money column
 * totalled. These are purchase-fee allocations and price adjustments from the stock ledger, plus
 * tallied sales-fee allocations. The query runs on load and on 查询, and only when the login holds
 * the view right.
 */
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>成本分摊: the tallied cost allocations (purchase and sale) and the cost-changing bills over a date range, with what each did to a product's cost.</summary>
    public class Costshare_listFrm : API.GridFrm
    {
        /// <summary>
        /// The start defaults to one month before today. The end keeps the picker's default of the
        /// current date.
        /// </summary>
        readonly DateTimePicker txtbegintime = new DateTimePicker { Name = "txtbegintime", Format = DateTimePickerFormat.Short, Width = 100, Value = DateTime.Today.AddMonths(-1) };
        readonly DateTimePicker txtendtime = new DateTimePicker { Name = "txtendtime", Format = DateTimePickerFormat.Short, Width = 100 };

        public Costshare_listFrm(string state) : base("成本分摊", "kind:类型|code:单号|date:日期|pro_code:货品编号|pro_name:货品名称|stock_name:仓库|money:成本变动")
        {
            dv_grid.SummaryColumns = new[] { "money" };
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            Button btn_search = new Button { Name = "btn_search", Text = "查询" };
            btn_search.Click += (s, e) => BindData();
            bar.Controls.AddRange(new Control[] { txtbegintime, txtendtime, btn_search });
            Controls.Add(bar);
            Load += (s, e) => BindData();
        }

        void BindData()
        {
            if (!Allowed(Login.s_viewcostshare)) return;
            // Ledger rows with item_amount 0 change cost only. item_sort 'CF' is labelled 采购费用分摊
            // and every other sort 调价单. Sales-fee rows carry no warehouse, hence ''.
            Bind("select * from (select case a.item_sort when 'CF' then '采购费用分摊' else '调价单' end as kind, a.item_code as code, a.item_date as date, p.pro_code, p.pro_name, s.stock_name, a.item_money as money"
                + " from x_proinoutitem a join x_product p on p.pro_id = a.pro_id left join x_stock s on s.stock_id = a.pro_stock where a.item_amount = 0"
                + " union all select '销售费用分摊', b.saleft_code, b.saleft_date, p.pro_code, p.pro_name, '', i.item_money from x_saleftitem i join x_saleft b on b.saleft_code = i.saleft_code"
                + " join x_product p on p.pro_id = i.pro_id where b.saleft_tally = '1') t where date between @p0 and @p1 order by date, code",
                txtbegintime.Value.ToString("yyyy-MM-dd"), txtendtime.Value.ToString("yyyy-MM-dd"));
        }
    }
}
