/*
 * Maintains the x_gx code table under the login's s_gx right.
 */
namespace DRAVOTRO
{
    /// <summary>工序 (x_gx).</summary>
    public class GX_listFrm : API.CodeFrm
    {
        public GX_listFrm() : base("工序", "gx", Login.s_gx) { }
    }
}
