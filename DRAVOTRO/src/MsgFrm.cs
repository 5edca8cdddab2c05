/*
 * Builds a small, topmost pop-up showing the sender, send time and content of one internal
 * message. It marks that message read as soon as the pop-up is built. The start position is
 * manual, so the caller places the window.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>新消息: pops up an unread internal message (x_insms) and marks it read.</summary>
    public class MsgFrm : Form
    {
        API.DataBaseConn con = new API.DataBaseConn();

        public MsgFrm(int insms_id)
        {
            Text = "您有新消息";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 150);
            DataTable dt = con.getDT("select a.insms_content, a.insms_sendtime, b.staff_name from x_insms a left join x_staff b on a.insms_fromman = b.staff_id where a.insms_id=@p0", insms_id);
            // An id with no matching row gives an empty label, and the update that follows then
            // changes nothing.
            Controls.Add(new Label { Name = "lb_msg", Dock = DockStyle.Fill, Padding = new Padding(8),
                Text = dt.Rows.Count == 0 ? "" : dt.Rows[0]["staff_name"] + "  " + dt.Rows[0]["insms_sendtime"] + "\r\n\r\n" + dt.Rows[0]["insms_content"] });
            con.getExec("update x_insms set insms_state='1' where insms_id=@p0", insms_id);
        }
    }
}
