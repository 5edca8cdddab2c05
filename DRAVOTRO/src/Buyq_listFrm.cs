/*
 * Lists purchase requisitions by state and opens each one in BuyqFrm.
 */
namespace DRAVOTRO
{
    /// <summary>请购单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Buyq_listFrm : API.BillListFrm
    {
        public Buyq_listFrm(string state) : base("请购单列表", "buyq", state, null, c => new BuyqFrm(c)) { }
    }
}
