/*
 * Lists approval requests with their type, requester, approver and a state label: '1' reads 同意,
 * '2' 不同意 and any other value 待审批. Sort 2 shows the requests addressed to the current user, hides
 * add and delete, and shows an approve link. Any other sort shows the user's own requests. A
 * request can be deleted or approved only while its state is '0'. Approving opens ApplyFrm in
 * approve mode, which saves the answer and remark and stamps the check time.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>审批: 1 my requests (sent to an approver), 2 those waiting for my approval, approved or refused with a remark.</summary>
    public class Apply_listFrm : ListFrm
    {
        readonly int sort;

        public Apply_listFrm(int sort) : base(sort == 2 ? "经我审批" : "我的申请", "x_apply", "apply_id",
            "applysort_name:类型|apply_title:标题|man_name:申请人|to_name:审批人|apply_time:申请时间|state_name:状态|apply_remark:审批意见")
        {
            this.sort = sort;
            select = "select a.*, t.applysort_name, m.staff_name as man_name, o.staff_name as to_name, case a.apply_state when '1' then '同意' when '2' then '不同意' else '待审批' end as state_name"
                + " from x_apply a left join x_applysort t on t.applysort_id = a.apply_sort left join x_staff m on m.staff_id = a.apply_man left join x_staff o on o.staff_id = a.apply_toman";
            search = "a.apply_title, a.apply_content";
            // In sort 2 the approver may only answer, so the add and delete links are hidden and
            // the approve link is shown only here.
            if (sort == 2) foreach (string l in new[] { "lb_add", "lb_del" }) bar.Controls[l].Visible = false;
            Link("lb_approve", "审批(A)", lb_approve_Clicked).Visible = sort == 2;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            args.Add(int.Parse(Login.MainUid));
            // Every sort other than 2, including 1, filters by requester.
            return sort == 2 ? " and a.apply_toman = @p2" : " and a.apply_man = @p2";
        }

        protected override EditFrm Dialog(int id)
        {
            return new ApplyFrm(id, false);
        }

        bool Waiting(int id)
        {
            // Only the exact text '0' counts as waiting, and the request row must exist because
            // Rows[0] is read directly.
            if (con.getDT("select apply_state from x_apply where apply_id=@p0", id).Rows[0][0].ToString() == "0") return true;
            MessageBox.Show("此申请已经审批!");
            return false;
        }

        protected override bool Delete(int id)
        {
            // Because of the short-circuit, base.Delete runs only for a waiting request; otherwise
            // Waiting has already shown its message.
            return Waiting(id) && base.Delete(id);
        }

        private void lb_approve_Clicked(object sender, EventArgs e)
        {
            int id = CurrentId();
            // An id of 0 stops here, and so does a request that has already been answered.
            if (id == 0 || !Waiting(id)) return;
            ApplyFrm f = new ApplyFrm(id, true);
            // BindData is hooked to refreshData, so the list reloads whenever the dialog raises
            // that event.
            f.refreshData += (s, a) => BindData();
            f.ShowDialog();
        }

        /// <summary>申请: a request of a type to an approver (read-only once sent); or (approve) the approver's answer and remark.</summary>
        class ApplyFrm : EditFrm
        {
            public ApplyFrm(int id, bool approve) : base(approve ? "审批" : "申请", "x_apply", "apply_id", id)
            {
                if (approve)
                {
                    // The answer offers only 1 and 2, so once an answer is saved the request no
                    // longer passes Waiting.
                    ChoiceField("apply_state", "审批：", new ListItem("1", "同意"), new ListItem("2", "不同意"));
                    TextField("apply_remark", "审批意见：");
                }
                else
                {
                    // A blank item with value 0 heads the type list, so the type can be left
                    // unpicked.
                    ChoiceField("apply_sort", "类型：", Items("select applysort_id, applysort_name from x_applysort order by 1", new ListItem("0", "")));
                    TextField("apply_title", "标题：");
                    TextField("apply_content", "内容：", true);
                    ChoiceField("apply_toman", "审批人：", Items("select staff_id, staff_name from x_staff order by staff_id"));
                    onInsert["apply_man"] = int.Parse(Login.MainUid);
                    onInsert["apply_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }
                // Request mode locks an existing request (id not 0), while approve mode always
                // stays editable.
                Done(!approve && id != 0);
            }

            protected override bool Check()
            {
                // Approve mode has no title control, so the check passes there; request mode needs
                // a non-blank title.
                if (Controls["apply_title"] == null || Controls["apply_title"].Text.Trim() != "") return true;
                MessageBox.Show("请填写标题!");
                return false;
            }

            protected override void Saved()
            {
                // Only the approve form has an apply_state control, so only an answer stamps
                // apply_checktime as yyyy-MM-dd HH:mm.
                if (Controls["apply_state"] != null) con.getExec("update x_apply set apply_checktime=@p0 where apply_id=@p1", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), id);
            }
        }
    }
}
