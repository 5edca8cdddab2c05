/*
 * Passes the shared code-list base its title, the stem "staffsort" and Login.s_staffsort.
 */
namespace DRAVOTRO
{
    /// <summary>员工类别 (x_staffsort).</summary>
    public class Staffsort_listFrm : API.CodeFrm
    {
        public Staffsort_listFrm() : base("员工类别", "staffsort", Login.s_staffsort) { }
    }
}
