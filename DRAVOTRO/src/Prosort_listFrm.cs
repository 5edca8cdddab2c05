/*
 * Edits the 货品类型 codes through the code-table base, gated by Login.s_prosort.
 */
namespace DRAVOTRO
{
    /// <summary>货品类型 (x_prosort).</summary>
    public class Prosort_listFrm : API.CodeFrm
    {
        public Prosort_listFrm() : base("货品类型", "prosort", Login.s_prosort) { }
    }
}
