/*
 * Builds the plan dialog on the edit-form base by declaring its fields in order, setting the
 * values used only on insert, then calling Done. The owner and the add time are stamped only when
 * a row is inserted. Check blocks a save that has no name or whose end date is before its start
 * date.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>计划: adds (0) or edits a plan; another user's plan is shown read-only.</summary>
    public class PlanFrm : EditFrm
    {
        public PlanFrm(int plan_id) : base(plan_id == 0 ? "添加计划" : "计划信息", "x_plan", "plan_id", plan_id)
        {
            TextField("plan_name", "计划名称：");
            ChoiceField("plan_sort", "计划类型：", new ListItem("1", "周计划"), new ListItem("2", "月计划"), new ListItem("3", "其他计划"));
            DateField("plan_begintime", "开始日期：");
            DateField("plan_endtime", "结束日期：");
            TextField("plan_content", "计划详情：", true);
            onInsert["plan_oper"] = int.Parse(Login.MainUid);
            onInsert["plan_addtime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // row is null for a new plan, so Done gets false; an existing plan compares its stored
            // owner, as text, with the current user id.
            Done(row != null && Convert.ToString(row["plan_oper"]) != Login.MainUid);
        }

        protected override bool Check()
        {
            if (Controls["plan_name"].Text.Trim() == "")
            {
                MessageBox.Show("请填写计划名称!");
                return false;
            }
            // Only the date parts are compared, so an end on the same day as the start passes
            // whatever the times.
            if (((DateTimePicker)Controls["plan_endtime"]).Value.Date < ((DateTimePicker)Controls["plan_begintime"]).Value.Date)
            {
                MessageBox.Show("结束日期不能早于开始日期!");
                return false;
            }
            return true;
        }
    }
}
