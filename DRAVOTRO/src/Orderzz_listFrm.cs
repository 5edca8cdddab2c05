/*
 * Traces tallied sale orders. Each row shows the order amount, the net money of the tallied sales
 * made from the order, and the money of tallied collections against those sales. Selecting a row
 * fills the lower grid with every sale made from that order, tallied or not. The button toggles
 * the order's close flag and reloads the list.
 */
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>订单追溯: the tallied sale orders with what was sold and received against them and, for the chosen one, the sales that took its lines; 结案 closes or reopens an order.</summary>
    public class Orderzz_listFrm : API.GridFrm
    {
        readonly DataGridView dv_item = new DataGridView { Name = "dv_item", Dock = DockStyle.Bottom, Height = 160, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public Orderzz_listFrm() : base("订单追溯", "saleorder_code:订单号|saleorder_date:日期|kcorp_name:客户|saleorder_money:订单金额|sale_money:已销售金额|collection_money:已收款|close_name:状态")
        {
            Size = new System.Drawing.Size(900, 560);
            Button btn_close = new Button { Name = "btn_close", Text = "结案/取消结案", Dock = DockStyle.Top };
            btn_close.Click += btn_close_Click;
            Controls.Add(dv_item);
            Controls.Add(btn_close);
            // The lower grid follows the current row, including when BindData reloads the upper
            // grid.
            dv_grid.SelectionChanged += (s, e) => Bandsale();
            BindData();
        }

        void BindData()
        {
            // Sales of sort 2 count as negative. For example, a tallied sale of 100 and a tallied
            // sort-2 sale of 30 give a sale_money of 70. coalesce turns an order with no sales or
            // collections into 0.
            Bind("select a.*, b.kcorp_name, case a.saleorder_close when '1' then '已结案' else '执行中' end as close_name,"
                + " (select coalesce(sum(case when sale_sort = 2 then -sale_money else sale_money end), 0) from x_sale where sale_from = a.saleorder_code and sale_tally = '1') as sale_money"
                + ", (select coalesce(sum(i.item_money), 0) from x_collectionitem i join x_collection c on c.collection_code = i.collection_code join x_sale s on s.sale_code = i.item_from"
                + " where s.sale_from = a.saleorder_code and c.collection_tally = '1') as collection_money from x_saleorder a left join x_kcorp b on b.kcorp_id = a.saleorder_kcorp where a.saleorder_tally = '1' order by a.saleorder_code desc");
        }

        string Code()
        {
            // With no current row the code is empty, which matches no sale and makes the close
            // button return early.
            return dv_grid.CurrentRow == null ? "" : Convert.ToString(dv_grid.CurrentRow.Cells["saleorder_code"].Value);
        }

        /// <summary>The sales of the chosen order.</summary>
        void Bandsale()
        {
            dv_item.DataSource = con.getDT("select sale_code as 销售单号, sale_date as 日期, sale_money as 金额, case sale_tally when '1' then '已审核' else '未审核' end as 状态 from x_sale where sale_from = @p0 order by sale_code", Code());
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            if (Code() == "") return;
            if (!Allowed(Login.s_editorderzz)) return;
            // The case turns '1' into '0' and any other value, including null, into '1'.
            con.getExec("update x_saleorder set saleorder_close = case saleorder_close when '1' then '0' else '1' end where saleorder_code = @p0", Code());
            BindData();
        }
    }
}
