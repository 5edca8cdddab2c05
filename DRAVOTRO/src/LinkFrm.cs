/*
 * Edits one presales follow-up of a customer: a customer, an optional phase, two dates and the
 * content. A new row also records the logged-in user as the person who followed up. Check requires
 * a customer and content that is not blank after trimming.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>售前跟踪: adds (0) or edits a follow-up of a customer, with the date of the next one.</summary>
    public class LinkFrm : EditFrm
    {
        public LinkFrm(int link_id, string a1, string a2, string a3) : base("售前跟踪", "x_link", "link_id", link_id)
        {
            ChoiceField("link_corp", "客户：", Items("select kcorp_id, kcorp_name from x_kcorp order by kcorp_name"));
            // The blank item with value 0 lets a follow-up have no phase.
            ChoiceField("link_phase", "阶段：", Items("select phase_id, phase_name from x_phase order by 1", new ListItem("0", "")));
            DateField("link_date", "跟踪日期：");
            DateField("link_nextdate", "下次跟踪：");
            TextField("link_content", "跟踪内容：", true);
            onInsert["link_man"] = int.Parse(Login.MainUid);
            Done();
        }

        protected override bool Check()
        {
            if (Value(Controls["link_corp"]) != null && Controls["link_content"].Text.Trim() != "") return true;
            MessageBox.Show("请选择客户并填写跟踪内容!");
            return false;
        }
    }
}
