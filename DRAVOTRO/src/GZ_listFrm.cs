/*
 * Lists wage sheets with their tally state and the sum of their 实发工资 lines, filtered by state. Add
 * and edit open GzFrm by sheet code rather than id and reload afterwards. Delete refuses a tallied
 * sheet and removes its lines before the sheet row.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>工资表: the monthly wage sheets ("0" all, "1" 未审核, "2" 已审核), opened in GzFrm.</summary>
    public class GZ_listFrm : ListFrm
    {
        readonly string state;

        public GZ_listFrm(string state) : base("工资表", "x_gz", "gz_id", "gz_code:单号|gz_month:月份|money:实发工资合计|state_name:状态")
        {
            this.state = state;
            select = "select a.*, case a.gz_tally when '1' then '已审核' else '未审核' end as state_name,"
                + " (select sum(item_money) from x_gzitem where gz_code = a.gz_code and item_name = '实发工资') as money from x_gz a";
            search = "a.gz_code, a.gz_month";
            s_add = s_edit = s_del = s_print = Login.s_gz;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            // For state "1" the test is <> '1', so any value other than '1' counts as 未审核.
            return state == "1" ? " and a.gz_tally <> '1'" : state == "2" ? " and a.gz_tally = '1'" : "";
        }

        string Code()
        {
            // With no current row this returns "", which makes edit do nothing.
            return dv_grid.CurrentRow == null ? "" : Convert.ToString(dv_grid.CurrentRow.Cells["gz_code"].Value);
        }

        protected override void lb_add_Clicked(object sender, EventArgs e)
        {
            if (!Allowed(s_add)) return;
            // An empty code opens GzFrm for a new sheet.
            new GzFrm("").ShowDialog();
            BindData();
        }

        protected override void lb_update_Clicked(object sender, EventArgs e)
        {
            if (Code() == "") return;
            new GzFrm(Code()).ShowDialog();
            BindData();
        }

        protected override bool Delete(int id)
        {
            // The tally state is read from the displayed state_name of the current row. The lines
            // are deleted by that row's code before base.Delete removes the sheet.
            if (Convert.ToString(dv_grid.CurrentRow.Cells["state_name"].Value) == "已审核") { MessageBox.Show("已审核的单据不能删除!"); return false; }
            con.getExec("delete from x_gzitem where gz_code=@p0", Code());
            return base.Delete(id);
        }
    }
}
