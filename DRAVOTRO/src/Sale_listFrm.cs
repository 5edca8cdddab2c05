/*
 * Lists sale bills by state; a code starting with XT opens as a return (sort 2), and any other
 * code opens as a sale.
 */
namespace DRAVOTRO
{
    /// <summary>销售单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Sale_listFrm : API.BillListFrm
    {
        public Sale_listFrm(string state) : base("销售单列表", "sale", state, "kcorp", c => new SaleFrm(c, "", "", c.StartsWith("XT") ? 2 : 1)) { }
    }
}
