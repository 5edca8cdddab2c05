namespace DRAVOTRO
{
    /// <summary>采购订单: an order to a supplier; moves no stock.</summary>
    public class BuyorderFrm : API.BillFrm
    {
        public BuyorderFrm(string code, string a1, int a2) : base("采购订单", "buyorder", "CD", "corp", "partner,stock,contact,term",
            "pro_code,pro_name,pro_spec,item_unit,item_amount,item_yprice,item_rebate,item_zprice,item_zmoney,item_taxrate,item_price,item_taxmoney,item_money,item_remark", code, 1, 0) { }
    }
}
