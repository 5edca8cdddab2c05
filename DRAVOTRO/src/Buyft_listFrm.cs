/*
 * Lists purchase cost-sharing bills by state and opens each one in BuyftFrm.
 */
namespace DRAVOTRO
{
    /// <summary>采购费用分摊列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Buyft_listFrm : API.BillListFrm
    {
        public Buyft_listFrm(string state) : base("采购费用分摊列表", "buyft", state, null, c => new BuyftFrm(c)) { }
    }
}
