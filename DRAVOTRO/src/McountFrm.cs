/*
 * Closes accounting months. It lists the closed months newest first. For the month chosen in the
 * picker, it adds an x_mcount row with the user and time unless that month is already there.
 * Closed lets other code ask whether a date falls in a closed month.
 */
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>月结: closes a month; bills dated in a closed month are neither tallied nor untallied.</summary>
    public class McountFrm : API.GridFrm
    {
        readonly DateTimePicker txtmonth = new DateTimePicker { Name = "txtmonth", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM", Width = 100 };

        public McountFrm() : base("月结", "mcount_month:月份|staff_name:操作人|mcount_time:月结时间")
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            Button btn_ok = new Button { Name = "btn_ok", Text = "月结" };
            btn_ok.Click += btn_ok_Click;
            bar.Controls.AddRange(new Control[] { new Label { Text = "月份：", AutoSize = true }, txtmonth, btn_ok });
            Controls.Add(bar);
            BindData();
        }

        void BindData()
        {
            Bind("select a.*, b.staff_name from x_mcount a left join x_staff b on b.staff_id = a.mcount_man order by a.mcount_month desc");
        }

        /// <summary>Whether the month of the date (yyyy-MM-dd) is closed.</summary>
        public static bool Closed(API.DataBaseConn con, string date)
        {
            // left(@p0, 7) takes yyyy-MM from either a full date or a bare month, so btn_ok_Click
            // can pass the month string itself.
            return con.getDT("select 1 from x_mcount where mcount_month = left(@p0, 7)", date).Rows.Count > 0;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The picker's day is dropped here; only the year and month are used and stored.
            string month = txtmonth.Value.ToString("yyyy-MM");
            if (Closed(con, month)) { MessageBox.Show("该月已经月结!"); return; }
            con.getExec("insert into x_mcount (mcount_month, mcount_man, mcount_time) values (@p0, @p1, @p2)", month, int.Parse(Login.MainUid), DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            MessageBox.Show("月结成功!");
            BindData();
        }
    }
}
