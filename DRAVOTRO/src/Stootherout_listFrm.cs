/*
 * Lists 其他发货单 bills filtered by state and opens the chosen code in StootheroutFrm.
 */
namespace DRAVOTRO
{
    /// <summary>其他发货单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stootherout_listFrm : API.BillListFrm
    {
        public Stootherout_listFrm(string state) : base("其他发货单列表", "stootherout", state, null, c => new StootheroutFrm(c)) { }
    }
}
