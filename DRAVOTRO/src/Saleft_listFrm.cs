/*
 * Lists 销售费用分摊 bills by state; opening a code builds a SaleftFrm for it.
 */
namespace DRAVOTRO
{
    /// <summary>销售费用分摊列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Saleft_listFrm : API.BillListFrm
    {
        public Saleft_listFrm(string state) : base("销售费用分摊列表", "saleft", state, null, c => new SaleftFrm(c)) { }
    }
}
