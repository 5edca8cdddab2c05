/*
 * Shows the login log newest first, filtered by a date range (by default one month back to today)
 * and a login-name substring. It can also delete the filtered rows. Search and delete share one
 * where clause and one argument builder, so a delete removes exactly the rows the same inputs
 * would list.
 */
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>日志管理: the login log x_log by date range and login name; old rows are deleted.</summary>
    public class Log_listFrm : API.GridFrm
    {
        readonly DateTimePicker txtbegintime = new DateTimePicker { Name = "txtbegintime", Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today.AddMonths(-1) };
        readonly DateTimePicker txtendtime = new DateTimePicker { Name = "txtendtime", Format = DateTimePickerFormat.Short, Width = 110 };
        readonly TextBox txtkey = new TextBox { Name = "txtkey", Width = 120 };
        /// <summary>
        /// left(l_logintime, 10) keeps the yyyy-MM-dd part so it compares as text with the picker
        /// dates. An empty name makes the pattern '%%', which matches every name.
        /// </summary>
        const string where = " where left(l_logintime, 10) between @p0 and @p1 and l_loginname like '%' || @p2 || '%'";

        public Log_listFrm() : base("日志管理", "l_loginname:登录名|l_logintime:登录时间|l_loginrole:角色|l_loginmach:计算机")
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            Button btn_search = new Button { Name = "btn_search", Text = "查询" }, btn_del = new Button { Name = "btn_del", Text = "删除" };
            btn_search.Click += (s, e) => BindData();
            btn_del.Click += btn_del_Click;
            bar.Controls.AddRange(new Control[] { new Label { Text = "日期：", AutoSize = true }, txtbegintime, txtendtime, new Label { Text = "登录名：", AutoSize = true }, txtkey, btn_search, btn_del });
            Controls.Add(bar);
            BindData();
        }

        object[] Args()
        {
            // Args reads the controls each time it is called, so search and delete each use the
            // inputs as they stand at that moment.
            return new object[] { txtbegintime.Value.ToString("yyyy-MM-dd"), txtendtime.Value.ToString("yyyy-MM-dd"), txtkey.Text.Trim() };
        }

        void BindData()
        {
            Bind("select * from x_log" + where + " order by l_id desc", Args());
        }

        /// <summary>Deletes the rows of the range and name shown.</summary>
        private void btn_del_Click(object sender, EventArgs e)
        {
            if (!Allowed(Login.s_log)) return;
            if (MessageBox.Show("确认要删除所查询的日志吗？", "确认删除", MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            con.getExec("delete from x_log" + where, Args());
            MessageBox.Show("操作成功!");
            BindData();
        }
    }
}
