/*
 * Pays wages from a tallied wage sheet. The combo lists tallied sheet codes newest first. Choosing
 * one loads each staff member's 实发工资 line, with the pay date from x_gzff if already paid. Paying
 * inserts one x_gzff row per unpaid row among the selected or all rows, dated with the picked
 * date, then reloads the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>工资支付: the net wages of a tallied sheet per staff member; pays the chosen rows or all unpaid ones on the date given.</summary>
    public class GZFF_listFrm : API.GridFrm
    {
        readonly ComboBox ddlgz = new ComboBox { Name = "ddlgz", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "gz_code", ValueMember = "gz_code", Width = 120 };
        readonly DateTimePicker txtdate = new DateTimePicker { Name = "txtdate", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Width = 100 };

        public GZFF_listFrm() : base("工资支付", "staff_id:编号|staff_name:姓名|money:实发工资|gzff_date:支付日期")
        {
            // staff_id is hidden but still read when a payment row is inserted.
            dv_grid.Columns["staff_id"].Visible = false;
            // MultiSelect lets 支付选中 pay several rows in one click.
            dv_grid.MultiSelect = true;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            Button btn_pay = new Button { Name = "btn_pay", Text = "支付选中" }, btn_payall = new Button { Name = "btn_payall", Text = "全部支付", Width = 80 };
            btn_pay.Click += (s, e) => Pay(dv_grid.SelectedRows.Cast<DataGridViewRow>());
            btn_payall.Click += (s, e) => Pay(dv_grid.Rows.Cast<DataGridViewRow>());
            ddlgz.SelectedIndexChanged += (s, e) => BindData();
            bar.Controls.AddRange(new Control[] { new Label { Text = "工资表：", AutoSize = true }, ddlgz, new Label { Text = "支付日期：", AutoSize = true }, txtdate, btn_pay, btn_payall });
            Controls.Add(bar);
            // Binding the list selects the first code and the handler attached above loads its
            // rows. So the handler must be attached before this line.
            ddlgz.DataSource = con.getDT("select gz_code from x_gz where gz_tally = '1' order by gz_code desc");
        }

        void BindData()
        {
            // The left join to x_gzff leaves the date null for staff not yet paid on this sheet.
            Bind("select a.staff_id, b.staff_name, a.item_money as money, f.gzff_date from x_gzitem a left join x_staff b on b.staff_id = a.staff_id"
                + " left join x_gzff f on f.gz_code = a.gz_code and f.staff_id = a.staff_id where a.gz_code = @p0 and a.item_name = '实发工资' order by a.staff_id", Convert.ToString(ddlgz.SelectedValue));
        }

        void Pay(System.Collections.Generic.IEnumerable<DataGridViewRow> rows)
        {
            if (!Allowed(Login.s_gzff)) return;
            // A row counts as unpaid when its date cell is null or DBNull, since Convert.ToString
            // gives '' for both. Already paid rows in the selection are skipped, not paid again.
            DataGridViewRow[] unpaid = rows.Where(r => Convert.ToString(r.Cells["gzff_date"].Value) == "").ToArray();
            if (unpaid.Length == 0) { MessageBox.Show("没有未支付的工资!"); return; }
            foreach (DataGridViewRow r in unpaid)
                con.getExec("insert into x_gzff (gz_code, staff_id, gzff_date, gzff_money) values (@p0, @p1, @p2, @p3)", ddlgz.SelectedValue.ToString(), Convert.ToInt32(r.Cells["staff_id"].Value),
                    txtdate.Value.ToString("yyyy-MM-dd"), Convert.ToDecimal(r.Cells["money"].Value));
            MessageBox.Show("工资支付成功!");
            BindData();
        }
    }
}
