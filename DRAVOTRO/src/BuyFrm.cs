namespace DRAVOTRO
{
    /// <summary>采购单 (sort 1: stock in at its price) and 采购退货 (sort 2: stock out at cost).</summary>
    public class BuyFrm : API.BillFrm
    {
        public BuyFrm(string code, string a1, int sort, string a3) : base(sort == 2 ? "采购退货" : "采购单", "buy", sort == 2 ? "CT" : "CG", "corp", "partner,stock,contact",
            "pro_code,pro_name,pro_spec,item_unit,item_pcode,item_begintime,item_endtime,item_amount,item_yprice,item_rebate,item_zprice,item_zmoney,item_taxrate,item_price,item_taxmoney,item_money,item_remark",
            code, sort, sort == 2 ? -1 : 1) { }
    }
}
