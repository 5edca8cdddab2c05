/*
 * Lists purchase orders by supplier and state and opens each one in BuyorderFrm.
 */
namespace DRAVOTRO
{
    /// <summary>采购订单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Buyorder_listFrm : API.BillListFrm
    {
        public Buyorder_listFrm(string state) : base("采购订单列表", "buyorder", state, "corp", c => new BuyorderFrm(c, "", 0)) { }
    }
}
