/*
 * Lists 出入库单 bills filtered by state. Each chosen code opens in StockinoutFrm with two empty
 * strings.
 */
namespace DRAVOTRO
{
    /// <summary>出入库单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stockinout_listFrm : API.BillListFrm
    {
        public Stockinout_listFrm(string state) : base("出入库单列表", "stoinout", state, null, c => new StockinoutFrm(c, "", "")) { }
    }
}
