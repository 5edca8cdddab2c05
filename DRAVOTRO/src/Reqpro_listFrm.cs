/*
 * Lists 领料单 by state; opening a code builds a ReqproFrm for it.
 */
namespace DRAVOTRO
{
    /// <summary>领料单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Reqpro_listFrm : API.BillListFrm
    {
        public Reqpro_listFrm(string state) : base("领料单列表", "reqpro", state, "farm", c => new ReqproFrm(c, "")) { }
    }
}
