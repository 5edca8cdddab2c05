using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>短信记录: the SMS sent (0: by everyone), with the gateway's answer to each.</summary>
    public class SMSviewFrm : API.ReportFrm
    {
        public SMSviewFrm(int man) : base("短信记录", "sms_mobile:手机号码|sms_content:内容|staff_name:发送人|sms_time:时间|sms_answer:网关应答", Login.s_viewsms, "")
        {
            query = "select a.*, s.staff_name from x_sms a left join x_staff s on s.staff_id = a.sms_man where left(a.sms_time, 10) between @p0 and @p1 and (@p2 = 0 or a.sms_man = @p2) order by a.sms_id desc";
            filters = new object[] { man };
        }
    }
}
