/*
 * Lists 调拨单 bills filtered by state and opens the chosen code in StockmoveFrm.
 */
namespace DRAVOTRO
{
    /// <summary>调拨单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Stockmove_listFrm : API.BillListFrm
    {
        public Stockmove_listFrm(string state) : base("调拨单列表", "stomove", state, null, c => new StockmoveFrm(c)) { }
    }
}
