/*
 * Lists bank deposit and withdrawal bills by state and opens each one in BankinoutFrm.
 */
namespace DRAVOTRO
{
    /// <summary>银行存取款列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Bankinout_listFrm : API.BillListFrm
    {
        public Bankinout_listFrm(string state) : base("银行存取款列表", "bankinout", state, null, c => new BankinoutFrm(c), false) { }
    }
}
