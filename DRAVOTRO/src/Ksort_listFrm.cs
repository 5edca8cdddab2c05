/*
 * Code-table screen for customer types, guarded by the customer-sort right.
 */
namespace DRAVOTRO
{
    /// <summary>客户类型 (x_ksort).</summary>
    public class Ksort_listFrm : API.CodeFrm
    {
        public Ksort_listFrm() : base("客户类型", "ksort", Login.s_kcorpsort) { }
    }
}
