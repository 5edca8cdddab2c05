/*
 * Lists payment bills by state and opens PaymentFrm for a code, with no source bill.
 */
namespace DRAVOTRO
{
    /// <summary>付款单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Payment_listFrm : API.BillListFrm
    {
        public Payment_listFrm(string state) : base("付款单列表", "payment", state, "corp", c => new PaymentFrm(c, "", ""), false) { }
    }
}
