/*
 * Lists receipt bills in the given state and opens each one in CollectionFrm, passing two empty
 * strings.
 */
namespace DRAVOTRO
{
    /// <summary>收款单列表: "0" all, "1" 未审核, "2" 已审核.</summary>
    public class Collection_listFrm : API.BillListFrm
    {
        public Collection_listFrm(string state) : base("收款单列表", "collection", state, "kcorp", c => new CollectionFrm(c, "", ""), false) { }
    }
}
