/*
 * Lists quotes by state; opening a code builds a QuoteFrm for it.
 */
namespace DRAVOTRO
{
    /// <summary>报价单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Quote_listFrm : API.BillListFrm
    {
        public Quote_listFrm(string state) : base("报价单列表", "quote", state, "kcorp", c => new QuoteFrm(c, "")) { }
    }
}
