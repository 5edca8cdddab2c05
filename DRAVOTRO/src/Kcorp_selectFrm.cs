using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>选择客户: the customer picker of the bills; closes with OK and the picked customer's fields.</summary>
    public class Kcorp_selectFrm : Kcorp_listFrm
    {
        public string id = "0", name = "", add = "", linkman = "", mobile = "";

        public Kcorp_selectFrm(int sort) : base("选择客户")
        {
            foreach (Control c in bar.Controls) if (c is LinkLabel) c.Visible = false;
            Link("lb_ok", "确定(O)", lb_update_Clicked);
        }

        /// <summary>A double-click or 确定 picks the current row.</summary>
        protected override void lb_update_Clicked(object sender, EventArgs e)
        {
            if (dv_grid.CurrentRow == null) return;
            Func<string, string> cell = c => Convert.ToString(dv_grid.CurrentRow.Cells[c].Value);
            id = cell("kcorp_id");
            name = cell("kcorp_name");
            add = cell("kcorp_add");
            linkman = cell("kcorp_linkman");
            mobile = cell("kcorp_mobile");
            DialogResult = DialogResult.OK;
        }
    }
}
