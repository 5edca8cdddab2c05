namespace DRAVOTRO
{
    /// <summary>销售订单: a customer's order; moves no stock. A sale that takes its lines keeps its code (订单追溯).</summary>
    public class SaleorderFrm : API.BillFrm
    {
        public SaleorderFrm(string code, string a1) : base("销售订单", "saleorder", "DD", "kcorp", "partner,stock,contact,term",
            "pro_code,pro_name,pro_spec,item_unit,item_amount,item_yprice,item_rebate,item_zprice,item_zmoney,item_taxrate,item_price,item_taxmoney,item_money,item_remark", code, 1, 0) { }
    }
}
