/*
 * Maintains the x_farm code table under the login's s_farm right.
 */
namespace DRAVOTRO
{
    /// <summary>车间 (x_farm).</summary>
    public class Farm_listFrm : API.CodeFrm
    {
        public Farm_listFrm() : base("车间", "farm", Login.s_farm) { }
    }
}
