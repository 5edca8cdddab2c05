/*
 * Lists assembly bills by state and opens each one in AssembleFrm by its code.
 */
namespace DRAVOTRO
{
    /// <summary>组装单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Assemble_listFrm : API.BillListFrm
    {
        public Assemble_listFrm(string state) : base("组装单列表", "assemble", state, null, c => new AssembleFrm(c)) { }
    }
}
