/*
 * Lists 其他收入 bills through API.BillListFrm and opens each one in IncomeFrm by its code.
 */
namespace DRAVOTRO
{
    /// <summary>其他收入列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Income_listFrm : API.BillListFrm
    {
        public Income_listFrm(string state) : base("其他收入列表", "income", state, null, c => new IncomeFrm(c), false) { }
    }
}
