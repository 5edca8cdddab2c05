/*
 * Lists internal messages, either those received by the logged-in user or those sent by them,
 * chosen by sort, and opens each one in InsmsFrm. The list joins the sender and recipient names
 * and shows the state as 已读 or 未读. A new message records the current user as sender and the
 * current time. Opening a received message marks it read straight away.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>我的消息 (1: received) / 已发消息 (2: sent): internal messages; a new one goes to a staff member, whose main window raises it.</summary>
    public class Insms_listFrm : ListFrm
    {
        /// <summary>
        /// 2 means the sent messages, and any other value the received ones.
        /// </summary>
        readonly int sort;

        public Insms_listFrm(int sort) : base(sort == 2 ? "已发消息" : "我的消息", "x_insms", "insms_id", "from_name:发送人|to_name:接收人|insms_content:内容|insms_sendtime:时间|state_name:状态")
        {
            this.sort = sort;
            select = "select a.*, f.staff_name as from_name, t.staff_name as to_name, case when a.insms_state = '1' then '已读' else '未读' end as state_name"
                + " from x_insms a left join x_staff f on f.staff_id = a.insms_fromman left join x_staff t on t.staff_id = a.insms_toman";
            search = "a.insms_content, f.staff_name, t.staff_name";
            // Adding and deleting share the s_mail permission.
            s_add = s_del = Login.s_mail;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            // The current user id is added to args and referred to as @p2 in the condition below.
            args.Add(int.Parse(Login.MainUid));
            return sort == 2 ? " and a.insms_fromman = @p2" : " and a.insms_toman = @p2";
        }

        protected override EditFrm Dialog(int id)
        {
            // Only a message opened from the received list is marked read.
            return new InsmsFrm(id, sort == 1);
        }

        /// <summary>A message: written to a staff member (0), or read (a received one is then marked read).</summary>
        class InsmsFrm : EditFrm
        {
            public InsmsFrm(int id, bool received) : base(id == 0 ? "发送消息" : "消息", "x_insms", "insms_id", id)
            {
                ChoiceField("insms_toman", "接收人：", Items("select staff_id, staff_name from x_staff order by staff_id"));
                TextField("insms_content", "内容：", true);
                // The sender and send time are set only when a message is inserted.
                onInsert["insms_fromman"] = int.Parse(Login.MainUid);
                onInsert["insms_sendtime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                // The read mark is written when the dialog is constructed, before and regardless
                // of any save.
                if (id != 0 && received) con.getExec("update x_insms set insms_state='1' where insms_id=@p0", id);
                Done(id != 0);
            }

            protected override bool Check()
            {
                // Needs a recipient and non-blank content.
                if (Value(Controls["insms_toman"]) != null && Controls["insms_content"].Text.Trim() != "") return true;
                MessageBox.Show("请选择接收人并填写内容!");
                return false;
            }
        }
    }
}
