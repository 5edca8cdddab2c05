/*
 * Edits the 支付方式 codes through the code-table base, gated by Login.s_paysort.
 */
namespace DRAVOTRO
{
    /// <summary>支付方式 (x_paysort).</summary>
    public class Paysort_listFrm : API.CodeFrm
    {
        public Paysort_listFrm() : base("支付方式", "paysort", Login.s_paysort) { }
    }
}
