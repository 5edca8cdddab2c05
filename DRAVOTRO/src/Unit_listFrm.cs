/*
 * Passes the shared code-list base its title, the stem "unit" and null as the third argument.
 */
namespace DRAVOTRO
{
    /// <summary>计量单位 (x_unit).</summary>
    public class Unit_listFrm : API.CodeFrm
    {
        public Unit_listFrm() : base("计量单位", "unit", null) { }
    }
}
