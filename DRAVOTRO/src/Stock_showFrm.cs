namespace DRAVOTRO
{
    /// <summary>库存查询: stock on hand per product: the last ledger balance of each warehouse summed, with the base unit and the cost.</summary>
    public class Stock_showFrm : API.ReportFrm
    {
        /// <summary>The last ledger row of each product and warehouse, as l.</summary>
        public const string Last = "(select distinct on (pro_id, pro_stock) * from x_proinoutitem order by pro_id, pro_stock, item_id desc) l join x_product p on p.pro_id = l.pro_id";

        public Stock_showFrm() : base("库存查询", "pro_code:货品编号|pro_name:货品名称|pro_spec:规格|unit:单位|amount:库存数量|cost:成本价|money:库存金额", Login.s_stockshow, "amount,money")
        {
            NoDates();
            query = "select p.pro_code, p.pro_name, p.pro_spec, (select proitem_unit from x_proitem where proitem_pro = p.pro_id order by proitem_rate limit 1) as unit, sum(l.pro_jcamount) as amount,"
                + " case when sum(l.pro_jcamount) <> 0 then round(sum(l.pro_jcmoney) / sum(l.pro_jcamount), 4) end as cost, round(sum(l.pro_jcmoney), 2) as money from " + Last
                + " group by p.pro_id, p.pro_code, p.pro_name, p.pro_spec order by p.pro_code";
        }
    }
}
