/*
 * Lists daily work reports with their author's name. Sort narrows the list to the current user's
 * own reports (2), to everyone else's (1) or to all of them (0). Each row opens in AffairFrm. New
 * reports take the current user as author, and a report can be deleted only by its author.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>日报: 0 all within the role's scope, 1 the subordinates', 2 mine; each writes and edits only their own.</summary>
    public class Affair_listFrm : ListFrm
    {
        readonly int sort;

        public Affair_listFrm(int sort) : base(sort == 2 ? "我的日报" : sort == 1 ? "下属日报" : "所有日报", "x_affair", "affair_id", "affair_date:日期|staff_name:员工|affair_content:工作内容")
        {
            this.sort = sort;
            select = "select a.*, s.staff_name from x_affair a left join x_staff s on s.staff_id = a.affair_man";
            search = "a.affair_content, s.staff_name";
            owner = "a.affair_man";
            s_add = Login.s_affair;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            args.Add(int.Parse(Login.MainUid));
            // The user id goes into args, and the clause refers to it as @p2; sort 1 keeps every
            // report whose author is not the current user.
            return sort == 2 ? " and a.affair_man = @p2" : sort == 1 ? " and a.affair_man <> @p2" : "";
        }

        protected override EditFrm Dialog(int id)
        {
            return new AffairFrm(id);
        }

        protected override bool Delete(int id)
        {
            // The stored author is compared as text with Login.MainUid, and only a match goes on
            // to the base delete.
            if (Convert.ToString(con.getDT("select affair_man from x_affair where affair_id=@p0", id).Rows[0][0]) == Login.MainUid) return base.Delete(id);
            MessageBox.Show("不是自己的日报，不能删除!");
            return false;
        }

        /// <summary>日报: a day's work; another's is shown read-only.</summary>
        class AffairFrm : EditFrm
        {
            public AffairFrm(int id) : base("日报", "x_affair", "affair_id", id)
            {
                DateField("affair_date", "日期：");
                TextField("affair_content", "工作内容：", true);
                // The author comes from Login.MainUid, parsed as an int as in Filter.
                onInsert["affair_man"] = int.Parse(Login.MainUid);
                // Row is null for a new report, so only a loaded report whose author differs from
                // the current user is locked.
                Done(row != null && Convert.ToString(row["affair_man"]) != Login.MainUid);
            }

            protected override bool Check()
            {
                // Only the content must be non-blank after trimming; the date is not checked.
                if (Controls["affair_content"].Text.Trim() != "") return true;
                MessageBox.Show("请填写工作内容!");
                return false;
            }
        }
    }
}
