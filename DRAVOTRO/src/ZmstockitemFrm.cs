/*
 * Lists the stock ledger rows of one product, or of every product when the id is 0, with the stock
 * after each row. The inner query reads all rows up to @p1, so each product's running sum, ordered
 * by date and then item_id, also counts earlier movements. The outer query then keeps only the
 * rows from @p0 on. For example, with +10 on the 1st, −3 on the 5th and a range from the 3rd to
 * the 6th, only the 5th is shown, with a balance of 7.
 */
namespace DRAVOTRO
{
    /// <summary>库存明细表: the ledger rows behind one product's (0: every product's) figures of the range, with its stock after each.</summary>
    public class ZmstockitemFrm : API.ReportFrm
    {
        public ZmstockitemFrm(string pro_id) : base("库存明细表", "item_date:日期|kind:类型|item_code:单号|pro_code:货品编号|pro_name:货品名称|stock_name:仓库|inamount:入库|outamount:出库|balance:结存", Login.s_zmstockitem, "inamount,outamount")
        {
            query = "select * from (select l.item_date, " + API.Ledger.KindName + " as kind, l.item_code, p.pro_code, p.pro_name, s.stock_name, l.item_id,"
                + " case when l.item_amount > 0 then l.item_amount else 0 end as inamount, case when l.item_amount < 0 then -l.item_amount else 0 end as outamount,"
                + " sum(l.item_amount) over (partition by l.pro_id order by l.item_date, l.item_id) as balance from x_proinoutitem l join x_product p on p.pro_id = l.pro_id"
                + " left join x_stock s on s.stock_id = l.pro_stock where (@p2 = 0 or l.pro_id = @p2) and l.item_date <= @p1) t where item_date >= @p0 order by pro_code, item_date, item_id";
            // int.Parse throws on a non-numeric id.
            filters = new object[] { int.Parse(pro_id) };
        }
    }
}
