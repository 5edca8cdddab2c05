/*
 * Lists dismantling bills in the given state, with no partner table, and opens each in
 * DismantleFrm.
 */
namespace DRAVOTRO
{
    /// <summary>拆卸单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Dismantle_listFrm : API.BillListFrm
    {
        public Dismantle_listFrm(string state) : base("拆卸单列表", "dismantle", state, null, c => new DismantleFrm(c)) { }
    }
}
