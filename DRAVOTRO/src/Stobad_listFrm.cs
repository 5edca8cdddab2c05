/*
 * Lists 报损单 bills filtered by state and opens the chosen code in StobadFrm.
 */
namespace DRAVOTRO
{
    /// <summary>报损单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stobad_listFrm : API.BillListFrm
    {
        public Stobad_listFrm(string state) : base("报损单列表", "stobad", state, null, c => new StobadFrm(c)) { }
    }
}
