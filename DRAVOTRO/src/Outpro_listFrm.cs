/*
 * Lists return-material bills by state and opens OutproFrm for the chosen code.
 */
namespace DRAVOTRO
{
    /// <summary>退料单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Outpro_listFrm : API.BillListFrm
    {
        public Outpro_listFrm(string state) : base("退料单列表", "outpro", state, "farm", c => new OutproFrm(c, "")) { }
    }
}
