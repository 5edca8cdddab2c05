namespace DRAVOTRO
{
    /// <summary>出入库明细: the stock ledger rows of the range, of one product (0: all), with the balance of its warehouse after each.</summary>
    public class Stockinoutitem_listFrm : API.ReportFrm
    {
        public Stockinoutitem_listFrm(string pro_id) : base("出入库明细", "item_date:日期|kind:类型|item_code:单号|pro_code:货品编号|pro_name:货品名称|stock_name:仓库|item_pcode:批次号|item_amount:数量|item_price:单价|item_money:金额|pro_jcamount:结存",
            Login.s_stockitem, "item_money")
        {
            query = "select l.*, " + API.Ledger.KindName + " as kind, p.pro_code, p.pro_name, s.stock_name from x_proinoutitem l join x_product p on p.pro_id = l.pro_id left join x_stock s on s.stock_id = l.pro_stock"
                + " where l.item_date between @p0 and @p1 and (@p2 = 0 or l.pro_id = @p2) order by l.item_id";
            filters = new object[] { int.Parse(pro_id) };
        }
    }
}
