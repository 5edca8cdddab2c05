namespace DRAVOTRO
{
    /// <summary>报价单: prices offered to a customer; moves no stock.</summary>
    public class QuoteFrm : API.BillFrm
    {
        public QuoteFrm(string code, string a1) : base("报价单", "quote", "BJ", "kcorp", "partner,contact,term",
            "pro_code,pro_name,pro_spec,item_unit,item_amount,item_yprice,item_rebate,item_zprice,item_zmoney,item_taxrate,item_price,item_taxmoney,item_money,item_remark", code, 1, 0) { }
    }
}
