/*
 * Fills a list with staff and customer names and their numbers; 添加号码 merges the selected numbers
 * into the comma-separated box. Sending checks the right and the inputs, reads the gateway
 * address, then posts each distinct number separately as a form-encoded request. It writes one
 * x_sms row per number whatever the outcome. The count of answers that start with OK drives the
 * final tally.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>
    /// 手机群发短信: a text to one or more mobile numbers (typed, or added from the staff and
    /// customers), sent one by one to the SMS gateway of the Sys.XML setting SmsUrl; each send is
    /// recorded in x_sms with the gateway's answer. An empty number or text is refused first.
    /// </summary>
    public class SmsdiyFrm : Form
    {
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly TextBox txtmobile = new TextBox { Name = "txtmobile", Location = new Point(90, 15), Width = 380 };
        readonly TextBox txtcontent = new TextBox { Name = "txtcontent", Location = new Point(90, 50), Size = new Size(380, 80), Multiline = true };
        readonly ListBox lbmobile = new ListBox { Name = "lbmobile", Location = new Point(90, 140), Size = new Size(300, 120), SelectionMode = SelectionMode.MultiExtended };

        public SmsdiyFrm(string mobile)
        {
            Text = "手机群发短信";
            ClientSize = new Size(490, 310);
            StartPosition = FormStartPosition.CenterParent;
            txtmobile.Text = mobile ?? "";
            // Each entry is a name, a space, then the number, which is what the 添加号码 handler
            // splits on.
            foreach (DataRow r in con.getDT("select staff_name, staff_mobile from x_staff where coalesce(staff_mobile, '') <> '' union all select kcorp_name, kcorp_mobile from x_kcorp where coalesce(kcorp_mobile, '') <> '' order by 1").Rows)
                lbmobile.Items.Add(r[0] + " " + r[1]);
            Button btn_add = new Button { Name = "btn_add", Text = "添加号码", Location = new Point(395, 140), Width = 75 };
            Button btn_send = new Button { Name = "btn_send", Text = "发送", Location = new Point(395, 270), Width = 75 };
            // Merges the box's entries with the selected numbers, taking the text after the last
            // space of each entry, and drops blanks and duplicates; for example, "1,2" plus
            // selected numbers 2 and 3 gives "1,2,3".
            btn_add.Click += (s, e) => txtmobile.Text = string.Join(",", txtmobile.Text.Split(',').Concat(lbmobile.SelectedItems.Cast<string>().Select(i => i.Split(' ').Last())).Where(m => m.Trim() != "").Distinct());
            btn_send.Click += btn_send_Click;
            Controls.AddRange(new Control[] { new Label { Text = "手机号码：", Location = new Point(15, 19), AutoSize = true }, txtmobile, new Label { Text = "短信内容：", Location = new Point(15, 54), AutoSize = true },
                txtcontent, new Label { Text = "员工/客户：", Location = new Point(15, 144), AutoSize = true }, lbmobile, btn_add, btn_send });
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // The right is checked before anything is parsed or sent.
            if (Login.s_sms != "1") { MessageBox.Show("无相关权限!"); return; }
            // Accepts a comma, a full-width comma, a semicolon or a space as separators, then
            // trims and de-duplicates; for example, "1，2;2 3" gives 1, 2 and 3.
            string[] mobiles = txtmobile.Text.Split(',', '，', ';', ' ').Select(m => m.Trim()).Where(m => m != "").Distinct().ToArray();
            if (mobiles.Length == 0) { MessageBox.Show("请填写手机号码!"); return; }
            if (txtcontent.Text.Trim() == "") { MessageBox.Show("请填写短信内容!"); return; }
            string url = API.DataBaseConn.Settings().SelectSingleNode("SmsUrl").InnerText.Trim();
            int ok = 0;
            foreach (string m in mobiles)
            {
                string answer;
                // Each number gets its own client, disposed after one UTF-8 form post with both
                // values URL-encoded; a WebException becomes an ERR answer, so that send is still
                // logged and counted as failed.
                try
                {
                    using (WebClient web = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                    {
                        web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        answer = web.UploadString(url, "mobile=" + WebUtility.UrlEncode(m) + "&content=" + WebUtility.UrlEncode(txtcontent.Text.Trim()));
                    }
                }
                catch (WebException ex) { answer = "ERR 无法连接短信网关: " + ex.Message; }
                // Success is judged only by the answer text starting with OK, and the test is
                // case-sensitive.
                if (answer.StartsWith("OK")) ok++;
                // Every number gets a row, whether it succeeded or not, with the answer cut to its
                // first 200 characters.
                con.getExec("insert into x_sms (sms_mobile, sms_content, sms_man, sms_time, sms_answer) values (@p0, @p1, @p2, @p3, @p4)",
                    m, txtcontent.Text.Trim(), int.Parse(Login.MainUid), DateTime.Now.ToString("yyyy-MM-dd HH:mm"), answer.Length > 200 ? answer.Substring(0, 200) : answer);
            }
            // Failures are the distinct numbers minus the successes; for example, 5 numbers and 3
            // OK answers report 3 sent and 2 failed.
            MessageBox.Show("发送完成：成功 " + ok + " 条，失败 " + (mobiles.Length - ok) + " 条。");
        }
    }
}
