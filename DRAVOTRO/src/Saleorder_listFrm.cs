/*
 * Lists sale orders by state; opening a code builds a SaleorderFrm for it.
 */
namespace DRAVOTRO
{
    /// <summary>销售订单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Saleorder_listFrm : API.BillListFrm
    {
        public Saleorder_listFrm(string state) : base("销售订单列表", "saleorder", state, "kcorp", c => new SaleorderFrm(c, "")) { }
    }
}
