/*
 * Lists write-off bills by customer and state and opens each one in CVFrm.
 */
namespace DRAVOTRO
{
    /// <summary>往来核销列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class CV_listFrm : API.BillListFrm
    {
        public CV_listFrm(string state) : base("往来核销列表", "cv", state, "kcorp", c => new CVFrm(c), false) { }
    }
}
