/*
 * Lists 费用支出 bills by state; opening a code builds a PayoutFrm for it.
 */
namespace DRAVOTRO
{
    /// <summary>费用支出列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Payout_listFrm : API.BillListFrm
    {
        public Payout_listFrm(string state) : base("费用支出列表", "payout", state, null, c => new PayoutFrm(c), false) { }
    }
}
