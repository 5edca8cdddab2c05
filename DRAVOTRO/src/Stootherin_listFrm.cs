/*
 * Lists 其他收货单 bills filtered by state and opens the chosen code in StootherinFrm.
 */
namespace DRAVOTRO
{
    /// <summary>其他收货单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stootherin_listFrm : API.BillListFrm
    {
        public Stootherin_listFrm(string state) : base("其他收货单列表", "stootherin", state, null, c => new StootherinFrm(c)) { }
    }
}
