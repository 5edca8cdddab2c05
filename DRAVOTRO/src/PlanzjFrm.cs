namespace DRAVOTRO
{
    /// <summary>计划总结: the plan's owner writes its summary.</summary>
    public class PlanzjFrm : API.EditFrm
    {
        public PlanzjFrm(int plan_id) : base("计划总结", "x_plan", "plan_id", plan_id)
        {
            TextField("plan_zj", "计划总结：", true);
            Done();
        }
    }
}
