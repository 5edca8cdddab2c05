/*
 * Code-list form for approval request types, gated by Login.s_applysort.
 */
namespace DRAVOTRO
{
    /// <summary>审批申请类型 (x_applysort).</summary>
    public class Applysort_listFrm : API.CodeFrm
    {
        public Applysort_listFrm() : base("审批申请类型", "applysort", Login.s_applysort) { }
    }
}
