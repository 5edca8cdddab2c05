/*
 * Reports stock on hand per product and warehouse with no date range, reading Stock_showFrm.Last
 * joined to the warehouse names.
 */
namespace DRAVOTRO
{
    /// <summary>货品分仓表: stock on hand per product and warehouse.</summary>
    public class Prostock_showFrm : API.ReportFrm
    {
        public Prostock_showFrm() : base("货品分仓表", "pro_code:货品编号|pro_name:货品名称|stock_name:仓库|amount:库存数量|cost:成本价|money:库存金额", Login.s_stockfb, "amount,money")
        {
            NoDates();
            // Cost is money divided by amount, rounded to four places, and is left null when
            // amount is 0; for example, 10 units worth 25 give a cost of 2.5.
            query = "select p.pro_code, p.pro_name, s.stock_name, l.pro_jcamount as amount, case when l.pro_jcamount <> 0 then round(l.pro_jcmoney / l.pro_jcamount, 4) end as cost, round(l.pro_jcmoney, 2) as money from "
                + Stock_showFrm.Last + " left join x_stock s on s.stock_id = l.pro_stock order by p.pro_code, s.stock_name";
        }
    }
}
