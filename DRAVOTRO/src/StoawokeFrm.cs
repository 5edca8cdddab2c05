/*
 * Fills a read-only grid once, in the constructor, with each product and warehouse pair whose
 * current stock is under its lower limit.
 */
namespace DRAVOTRO
{
    /// <summary>货品补货提醒: the stock rows whose last ledger balance is below their lower limit.</summary>
    public class StoawokeFrm : API.GridFrm
    {
        public StoawokeFrm() : base("货品补货提醒", "pro_code:货品编号|pro_name:货品名称|pro_spec:规格|stock_name:仓库|pro_loweramount:库存下限|jcamount:当前库存")
        {
            // The subquery takes the balance from the newest ledger row (highest item_id) of the
            // pair. A pair with no ledger rows gets null, and null fails the pro_loweramount >
            // jcamount test, so it is not listed.
            Bind("select * from (select b.pro_code, b.pro_name, b.pro_spec, a.pro_stock, s.stock_name, a.pro_loweramount,"
                + " (select c.pro_jcamount from x_proinoutitem c where c.pro_id = a.pro_id and c.pro_stock = a.pro_stock order by c.item_id desc limit 1) as jcamount"
                + " from x_prostock a left join x_product b on a.pro_id = b.pro_id left join x_stock s on s.stock_id = a.pro_stock) t where pro_loweramount > jcamount order by pro_code");
        }
    }
}
