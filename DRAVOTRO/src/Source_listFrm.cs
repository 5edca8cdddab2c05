/*
 * Passes the shared code-list base its title, the stem "source" and Login.s_source.
 */
namespace DRAVOTRO
{
    /// <summary>客户来源 (x_source).</summary>
    public class Source_listFrm : API.CodeFrm
    {
        public Source_listFrm() : base("客户来源", "source", Login.s_source) { }
    }
}
