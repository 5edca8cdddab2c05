/*
 * Lists 调价单 bills filtered by state and opens the chosen code in UpdatepriceFrm.
 */
namespace DRAVOTRO
{
    /// <summary>调价单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Updateprice_listFrm : API.BillListFrm
    {
        public Updateprice_listFrm(string state) : base("调价单列表", "updateprice", state, null, c => new UpdatepriceFrm(c)) { }
    }
}
