/*
 * Lists 盘点单 bills filtered by state and opens the chosen code in StocheckFrm.
 */
namespace DRAVOTRO
{
    /// <summary>盘点单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stocheck_listFrm : API.BillListFrm
    {
        public Stocheck_listFrm(string state) : base("盘点单列表", "stocheck", state, null, c => new StocheckFrm(c)) { }
    }
}
