namespace DRAVOTRO
{
    /// <summary>计时工资: adds (0) or edits an hourly record; its money is hours × rate.</summary>
    public class JSGZFrm : JJGZFrm
    {
        public JSGZFrm(int id) : base(id, "计时工资", "jsgz", "小时：") { }
    }
}
