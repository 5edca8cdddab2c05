/*
 * Passes the shared code-list base its title, the stem "transportsort" and Login.s_transort.
 */
namespace DRAVOTRO
{
    /// <summary>配送方式 (x_transportsort).</summary>
    public class Transportsort_listFrm : API.CodeFrm
    {
        public Transportsort_listFrm() : base("配送方式", "transportsort", Login.s_transort) { }
    }
}
