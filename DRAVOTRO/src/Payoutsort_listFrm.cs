/*
 * Edits the 费用支出项目 codes through the code-table base, gated by Login.s_payoutsort.
 */
namespace DRAVOTRO
{
    /// <summary>费用支出项目 (x_payoutsort).</summary>
    public class Payoutsort_listFrm : API.CodeFrm
    {
        public Payoutsort_listFrm() : base("费用支出项目", "payoutsort", Login.s_payoutsort) { }
    }
}
