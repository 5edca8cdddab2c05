/*
 * Reuses the service list's query and columns but hides the base links other than export and
 * print, then adds a staff picker and two links. 派单 sets state 1 with the chosen staff member, and
 * 完成 sets state 2 and keeps the handler, but only for a row already dispatched. Each change checks
 * the current row and Login.s_servicepd, writes x_service, then rebinds the grid.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>售后派单管理: assigns a service to a staff member (派单) and marks it done (完成).</summary>
    public class Servicepd_listFrm : ListFrm
    {
        readonly ComboBox ddlstaff = new ComboBox { Name = "ddlstaff", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "staff_name", ValueMember = "staff_id", Width = 100 };

        public Servicepd_listFrm() : base("售后派单管理", "x_service", "service_id", Service_listFrm.Columns)
        {
            select = Service_listFrm.Select;
            search = "b.kcorp_name, p.pro_name, a.service_content";
            // Hides every link label on the bar except lb_export and lb_print, so among the base
            // links only export and print stay visible.
            foreach (Control c in bar.Controls) if (c is LinkLabel && c.Name != "lb_export" && c.Name != "lb_print") c.Visible = false;
            s_print = Login.s_printservice;
            bar.Controls.Add(ddlstaff);
            Link("lb_pd", "派单", (s, e) => SetState("1", Convert.ToInt32(ddlstaff.SelectedValue)));
            Link("lb_done", "完成", (s, e) => SetState("2", null));
            // The staff list is loaded when the form loads, and ValueMember supplies the staff_id
            // that 派单 passes in.
            Load += (s, e) => ddlstaff.DataSource = con.getDT("select staff_id, staff_name from x_staff order by staff_id");
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            return Kcorp_listFrm.KcorpScope("b.kcorp_man");
        }

        /// <summary>派单 gives the service to the chosen staff member; 完成 marks a dispatched one done.</summary>
        void SetState(string state, int? man)
        {
            int id = CurrentId();
            if (id == 0 || !Allowed(Login.s_servicepd)) return;
            // The state is read from the grid's state_name text, so a row must show 已派单 before it
            // can be completed.
            if (state == "2" && Convert.ToString(dv_grid.CurrentRow.Cells["state_name"].Value) != "已派单") { MessageBox.Show("请先派单!"); return; }
            // coalesce keeps the current handler when man is null, as it is for 完成.
            con.getExec("update x_service set service_state=@p0, service_man=coalesce(@p1, service_man) where service_id=@p2", state, man, id);
            MessageBox.Show("操作成功!");
            BindData();
        }
    }
}
