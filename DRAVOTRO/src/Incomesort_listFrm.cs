/*
 * Lists the 其他收入项目 code table through API.CodeFrm, passing Login.s_incomesort.
 */
namespace DRAVOTRO
{
    /// <summary>其他收入项目 (x_incomesort).</summary>
    public class Incomesort_listFrm : API.CodeFrm
    {
        public Incomesort_listFrm() : base("其他收入项目", "incomesort", Login.s_incomesort) { }
    }
}
