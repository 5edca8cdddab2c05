/*
 * Lists tasks in one of four views chosen by sort, which picks both the title and an extra filter
 * on the logged-in staff id. The progress and done links first check that the user is the task's
 * assignee or responsible person. Done writes state 1 and 100 percent directly, while progress
 * opens a dialog that holds only the progress field. The nested TaskFrm serves both full editing
 * and progress editing, and its Check tells the two modes apart by whether a task_progress control
 * exists.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>任务: 0 all within the role's scope, 1 created by me, 2 assigned to me, 3 I am responsible for; the assignee or the one responsible marks progress and done.</summary>
    public class Task_listFrm : ListFrm
    {
        /// <summary>
        /// The values are 0 all, 1 created, 2 assigned and 3 responsible. sort indexes both the
        /// title array and the filter array, so a value outside 0–3 throws.
        /// </summary>
        readonly int sort;

        public Task_listFrm(int sort) : base(new[] { "所有任务", "我创建的任务", "分配给我的任务", "我负责的任务" }[sort], "x_task", "task_id",
            "task_name:任务|man_name:创建人|to_name:分配给|fz_name:负责人|task_begintime:开始日期|task_endtime:结束日期|task_progress:进度(%)|state_name:状态")
        {
            this.sort = sort;
            // Three staff joins supply the names of the creator, the assignee and the responsible
            // person. Any task_state other than '1' reads as 进行中.
            select = "select a.*, m.staff_name as man_name, t.staff_name as to_name, f.staff_name as fz_name, case a.task_state when '1' then '已完成' else '进行中' end as state_name"
                + " from x_task a left join x_staff m on m.staff_id = a.task_man left join x_staff t on t.staff_id = a.task_toman left join x_staff f on f.staff_id = a.task_fzman";
            search = "a.task_name, a.task_content";
            // Only the all view sets owner, to the creator column. The personal views filter by
            // user in Filter instead.
            owner = sort == 0 ? "a.task_man" : null;
            s_add = s_edit = s_del = Login.s_task;
            Link("lb_progress", "进度(G)", (s, e) => Progress(false));
            Link("lb_done", "完成(W)", (s, e) => Progress(true));
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            // The user id is added in every view, even the all view whose clause does not use it.
            // The other clauses refer to it as @p2.
            args.Add(int.Parse(Login.MainUid));
            return new[] { "", " and a.task_man = @p2", " and a.task_toman = @p2", " and a.task_fzman = @p2" }[sort];
        }

        protected override EditFrm Dialog(int id)
        {
            return new TaskFrm(id, false);
        }

        /// <summary>The task's progress, or done, by the staff member it is assigned to or who is responsible for it.</summary>
        void Progress(bool done)
        {
            int id = CurrentId();
            if (id == 0) return;
            // Rows[0] throws if the task no longer exists.
            System.Data.DataRow t = con.getDT("select task_toman, task_fzman from x_task where task_id=@p0", id).Rows[0];
            // The ids are compared as strings with Login.MainUid. An empty assignee or responsible
            // column reads as "" and does not match.
            if (t[0].ToString() != Login.MainUid && t[1].ToString() != Login.MainUid) { MessageBox.Show("不是分配给你或由你负责的任务!"); return; }
            if (done)
            {
                // Done skips the dialog and sets state and progress together, so the list shows
                // 已完成 and 100.
                con.getExec("update x_task set task_state='1', task_progress=100 where task_id=@p0", id);
                MessageBox.Show("操作成功!");
                BindData();
                return;
            }
            TaskFrm f = new TaskFrm(id, true);
            // The list reloads when the dialog raises refreshData.
            f.refreshData += (s, e) => BindData();
            f.ShowDialog();
        }

        /// <summary>任务: a task and whom it goes to; or (progress) its progress alone.</summary>
        class TaskFrm : EditFrm
        {
            /// <summary>
            /// In progress mode only task_progress is placed on the form.
            /// </summary>
            public TaskFrm(int id, bool progress) : base(progress ? "任务进度" : "任务", "x_task", "task_id", id)
            {
                if (progress) TextField("task_progress", "进度(%)：");
                else
                {
                    ListItem[] staff = Items("select staff_id, staff_name from x_staff order by staff_id");
                    TextField("task_name", "任务：");
                    TextField("task_content", "内容：", true);
                    ChoiceField("task_toman", "分配给：", staff);
                    // The shallow copy gives the second choice field its own array object, while
                    // the ListItem entries stay shared.
                    ChoiceField("task_fzman", "负责人：", (ListItem[])staff.Clone());
                    DateField("task_begintime", "开始日期：");
                    DateField("task_endtime", "结束日期：");
                    // The creator goes into onInsert as the logged-in user, not into a field, so
                    // the user never picks it.
                    onInsert["task_man"] = int.Parse(Login.MainUid);
                }
                Done();
            }

            protected override bool Check()
            {
                int p;
                // Example: 120 or "abc" fail the 0–100 integer test. In full mode only a blank
                // task name is refused.
                string message = Controls["task_progress"] != null ? (!int.TryParse(Controls["task_progress"].Text, out p) || p < 0 || p > 100 ? "进度必须是0到100的整数!" : null)
                    : Controls["task_name"].Text.Trim() == "" ? "请填写任务名称!" : null;
                if (message != null) MessageBox.Show(message);
                return message == null;
            }
        }
    }
}
