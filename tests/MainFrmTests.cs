using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class MainFrmTests
    {
        [Fact]
        public void Checkrole_raises_the_follow_up_and_low_stock_reminders()
        {
            API.DataBaseConn db = Ui.Db;
            db.getExec("update x_sys set s_linkawoke='2', s_stoawoke='2' where s_id=1");
            int pro = Convert.ToInt32(db.getDT("insert into x_product (pro_code, pro_name) values ('T01', '测试货品') returning pro_id").Rows[0][0]);
            db.getExec("insert into x_prostock (pro_id, pro_stock, pro_loweramount) values (@p0, 1, 10)", pro);
            db.getExec("insert into x_proinoutitem (pro_id, pro_stock, pro_jcamount) values (@p0, 1, 20), (@p0, 1, 3)", pro);
            int link = Convert.ToInt32(db.getDT("insert into x_link (link_corp, link_nextdate) values (0, @p0) returning link_id", DateTime.Now.ToString("yyyy-MM-dd")).Rows[0][0]);
            Control[] panel = null;
            try
            {
                Ui ui = Ui.Run(u =>
                {
                    u.OnDialog = f =>
                    {
                        if (f is MainFrm) panel = ((Control)Ui.Field(f, "Panelm")).Controls.Cast<Control>().ToArray();
                        f.Close();
                    };
                    LoginTests.LogIn(u, "admin", "admin", 1);
                });
                Assert.Equal(new[] { typeof(LinkawokeFrm), typeof(MainFrm) }, ui.Dialogs.Select(f => f.GetType()));
                Assert.IsType<StoawokeFrm>(panel.Single());
            }
            finally
            {
                db.getExec("update x_sys set s_linkawoke='1', s_stoawoke='1' where s_id=1");
                db.getExec("delete from x_link where link_id=@p0", link);
                db.getExec("delete from x_prostock where pro_id=@p0", pro);
                db.getExec("delete from x_proinoutitem where pro_id=@p0", pro);
                db.getExec("delete from x_product where pro_id=@p0", pro);
            }
        }
    }
}
