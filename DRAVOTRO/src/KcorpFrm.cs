/*
 * Edits a customer of x_kcorp: a name, five lookup choices, contact fields, an order period and
 * one text field per custom column. On insert it records the current user as owner and the date
 * added. Check fills a blank order period with 0 and requires a name and a non-negative whole
 * number of days.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>客户: adds (0) or edits a customer; a new one belongs to the user who adds it.</summary>
    public class KcorpFrm : EditFrm
    {
        public KcorpFrm(int kcorp_id) : base(kcorp_id == 0 ? "新增客户" : "客户资料", "x_kcorp", "kcorp_id", kcorp_id)
        {
            ListItem none = new ListItem("0", "");
            TextField("kcorp_name", "客户名称：");
            // Each entry is a column suffix, a lookup table stem and a label; "area" gives
            // kcorp_area chosen from area_id and area_name of x_area. The blank option is stored
            // as 0.
            foreach (string[] c in new[] { new[] { "sort", "ksort", "客户类型：" }, new[] { "source", "source", "客户来源：" }, new[] { "industry", "industry", "行业：" }, new[] { "area", "area", "省/地区：" }, new[] { "city", "city", "城市：" } })
                ChoiceField("kcorp_" + c[0], c[2], Items("select " + c[1] + "_id, " + c[1] + "_name from x_" + c[1] + " order by 1", none));
            TextField("kcorp_add", "地址：");
            TextField("kcorp_linkman", "联系人：");
            TextField("kcorp_mobile", "手机：");
            TextField("kcorp_zq", "要货周期(天)：");
            // One text field is added per custom column defined for kcorp, named kcorp_diy
            // followed by the column's first value.
            foreach (DataRow r in DF_listFrm.Columns(con, "kcorp").Rows) TextField("kcorp_diy" + r[0], r[1] + "：");
            onInsert["kcorp_man"] = int.Parse(Login.MainUid);
            onInsert["kcorp_addtime"] = DateTime.Now.ToString("yyyy-MM-dd");
            Done();
        }

        protected override bool Check()
        {
            int zq;
            // A blank period is set to 0 before it is checked.
            if (Controls["kcorp_zq"].Text.Trim() == "") Controls["kcorp_zq"].Text = "0";
            string message = Controls["kcorp_name"].Text.Trim() == "" ? "请填写客户名称!"
                : !int.TryParse(Controls["kcorp_zq"].Text.Trim(), out zq) || zq < 0 ? "要货周期必须是非负整数!" : null;
            if (message != null) MessageBox.Show(message);
            return message == null;
        }
    }
}
