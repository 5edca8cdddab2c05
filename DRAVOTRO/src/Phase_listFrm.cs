/*
 * Edits the 售前跟踪阶段设置 codes through the code-table base, gated by Login.s_phase.
 */
namespace DRAVOTRO
{
    /// <summary>售前跟踪阶段设置 (x_phase).</summary>
    public class Phase_listFrm : API.CodeFrm
    {
        public Phase_listFrm() : base("售前跟踪阶段设置", "phase", Login.s_phase) { }
    }
}
