/*
 * Lists the 单位组 code table through API.CodeFrm, passing Login.s_gunit.
 */
namespace DRAVOTRO
{
    /// <summary>单位组 (x_gunit).</summary>
    public class Gunit_listFrm : API.CodeFrm
    {
        public Gunit_listFrm() : base("单位组", "gunit", Login.s_gunit) { }
    }
}
