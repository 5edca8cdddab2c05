namespace DRAVOTRO
{
    /// <summary>货品批次汇总表: the stock of each batch of a product in a warehouse.</summary>
    public class Pstock_showFrm : API.ReportFrm
    {
        /// <summary>The batches with stock: product, warehouse, batch, its dates and amount.</summary>
        public const string Batches = "select p.pro_code, p.pro_name, s.stock_name, l.item_pcode, min(l.item_begintime) as begintime, max(l.item_endtime) as endtime, sum(l.item_amount) as amount"
            + " from x_proinoutitem l join x_product p on p.pro_id = l.pro_id left join x_stock s on s.stock_id = l.pro_stock where l.item_pcode <> ''"
            + " group by p.pro_code, p.pro_name, s.stock_name, l.item_pcode having sum(l.item_amount) <> 0";

        public Pstock_showFrm() : this("货品批次汇总表", Login.s_stockpc, "select * from (" + Batches + ") t order by pro_code, item_pcode", "") { }

        protected Pstock_showFrm(string title, string right, string query, string columns)
            : base(title, "pro_code:货品编号|pro_name:货品名称|stock_name:仓库|item_pcode:批次号|begintime:生产日期|endtime:有效期至|amount:数量" + columns, right, "amount")
        {
            NoDates();
            this.query = query;
        }
    }
}
