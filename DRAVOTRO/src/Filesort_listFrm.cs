/*
 * Maintains the x_filesort code table under the login's s_filesort right.
 */
namespace DRAVOTRO
{
    /// <summary>文档类型 (x_filesort).</summary>
    public class Filesort_listFrm : API.CodeFrm
    {
        public Filesort_listFrm() : base("文档类型", "filesort", Login.s_filesort) { }
    }
}
