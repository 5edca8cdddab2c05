/*
 * Edits the names of the five custom columns of one sort. The grid always holds slots 1 to 5,
 * filled from the names saved in x_df, and saving replaces all of the sort's x_df rows with those
 * five. Columns is public and static, so code outside this form can read which slots carry a name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>
    /// 自定义列: the names of the five custom columns (diy1..diy5) of customers ("kcorp") or
    /// products ("pro"); a named column is shown by their list and edited in their dialog.
    /// </summary>
    public class DF_listFrm : Form
    {
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly string sort;
        readonly DataGridView dv_grid = new DataGridView { Name = "dv_grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public DF_listFrm(string sort)
        {
            this.sort = sort;
            Text = sort == "pro" ? "货品自定列" : "客户自定义列设置";
            Size = new Size(400, 260);
            StartPosition = FormStartPosition.CenterParent;
            dv_grid.Columns.Add("df_no", "列");
            dv_grid.Columns.Add("df_name", "列名称");
            dv_grid.Columns[0].ReadOnly = true;
            DataTable named = Columns(con, sort);
            // Each slot looks up the saved row with the same df_no. A slot with no saved name gets
            // null and shows blank.
            for (int i = 1; i <= 5; i++)
                dv_grid.Rows.Add(i, named.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r[0]) == i).Select(r => r[1]).FirstOrDefault());
            Button btn_save = new Button { Name = "btn_save", Text = "保存(S)", Dock = DockStyle.Bottom };
            btn_save.Click += btn_save_Click;
            Controls.Add(dv_grid);
            Controls.Add(btn_save);
        }

        /// <summary>The named custom columns of "kcorp" or "pro": df_no (1–5) and df_name.</summary>
        public static DataTable Columns(API.DataBaseConn con, string sort)
        {
            // Rows with an empty name are left out, so a slot saved blank reads as unnamed.
            return con.getDT("select df_no, df_name from x_df where df_sort=@p0 and df_name <> '' order by df_no", sort);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell still being typed in, so its text is included in the save.
            dv_grid.EndEdit();
            // All old rows of the sort are deleted first, then all five slots are inserted. A
            // blank cell becomes '' through Convert.ToString and is later skipped by Columns.
            con.getExec("delete from x_df where df_sort=@p0", sort);
            foreach (DataGridViewRow r in dv_grid.Rows)
                con.getExec("insert into x_df (df_sort, df_no, df_name) values (@p0, @p1, @p2)", sort, Convert.ToInt32(r.Cells[0].Value), Convert.ToString(r.Cells[1].Value).Trim());
            MessageBox.Show("保存数据成功!");
        }
    }
}
