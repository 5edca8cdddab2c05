/*
 * Edits each staff member's base wage in a grid built from x_staff left-joined to x_gzbase, so
 * staff without a wage show blank. Saving first checks that every filled cell is a decimal. It
 * then replaces all x_gzbase rows with one per staff member whose cell parses.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>基本工资: the base wage of each staff member.</summary>
    public class GZbaseFrm : Form
    {
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly DataGridView dv_grid = new DataGridView { Name = "dv_grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public GZbaseFrm()
        {
            Text = "基本工资";
            Size = new System.Drawing.Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;
            dv_grid.Columns.Add("staff_id", "");
            dv_grid.Columns.Add("staff_name", "姓名");
            dv_grid.Columns.Add("gzbase_money", "基本工资");
            dv_grid.Columns[0].Visible = false;
            // The name column is read-only, so only the wage column is edited.
            dv_grid.Columns[1].ReadOnly = true;
            // ItemArray follows the select order of id, name and wage, which matches the three
            // grid columns.
            foreach (DataRow r in con.getDT("select a.staff_id, a.staff_name, b.gzbase_money from x_staff a left join x_gzbase b on b.gzbase_staff = a.staff_id order by a.staff_id").Rows) dv_grid.Rows.Add(r.ItemArray);
            Button btn_save = new Button { Name = "btn_save", Text = "保存(S)", Dock = DockStyle.Bottom };
            btn_save.Click += btn_save_Click;
            Controls.Add(dv_grid);
            Controls.Add(btn_save);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            dv_grid.EndEdit();
            decimal d;
            foreach (DataGridViewRow r in dv_grid.Rows)
                if (Convert.ToString(r.Cells[2].Value) != "" && !decimal.TryParse(Convert.ToString(r.Cells[2].Value), out d)) { MessageBox.Show("基本工资必须是数字!"); return; }
            con.getExec("delete from x_gzbase");
            foreach (DataGridViewRow r in dv_grid.Rows)
                if (decimal.TryParse(Convert.ToString(r.Cells[2].Value), out d)) con.getExec("insert into x_gzbase (gzbase_staff, gzbase_money) values (@p0, @p1)", Convert.ToInt32(r.Cells[0].Value), d);
            MessageBox.Show("保存数据成功!");
        }
    }
}
