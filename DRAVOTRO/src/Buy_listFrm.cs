/*
 * Lists purchases by supplier and state; codes starting with CT reopen as returns (sort 2).
 */
namespace DRAVOTRO
{
    /// <summary>采购单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Buy_listFrm : API.BillListFrm
    {
        public Buy_listFrm(string state) : base("采购单列表", "buy", state, "corp", c => new BuyFrm(c, "", c.StartsWith("CT") ? 2 : 1, "")) { }
    }
}
