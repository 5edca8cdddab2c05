namespace DRAVOTRO
{
    /// <summary>请购单: who needs which products, how many, by when; moves no stock.</summary>
    public class BuyqFrm : API.BillFrm
    {
        public BuyqFrm(string code) : base("请购单", "buyq", "QG", null, "term", "pro_code,pro_name,pro_spec,item_unit,item_amount,item_remark", code, 1, 0) { }
    }
}
