using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>A screen that lists the rows of a query in dv_grid, with the columns it names.</summary>
    public class GridFrm : Form
    {
        protected readonly DataBaseConn con = new DataBaseConn();
        protected readonly DataGridViewSummary dv_grid = new DataGridViewSummary
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        /// <param name="columns">"column:header|column:header", in display order.</param>
        public GridFrm(string title, string columns)
        {
            Text = title;
            Size = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string[] c in columns.Split('|').Select(c => c.Split(':')))
                AddColumn(c[0], c[1]);
            Controls.Add(dv_grid);
        }

        protected void AddColumn(string name, string header)
        {
            dv_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header });
        }

        /// <summary>Whether the role's flag is "1"; where it is not, says so.</summary>
        public static bool Allowed(string flag)
        {
            if (flag == "1") return true;
            MessageBox.Show("无相关权限!");
            return false;
        }

        protected void Bind(string sql, params object[] values)
        {
            dv_grid.DataSource = con.getDT(sql, values);
        }

        /// <summary>
        /// The data scope of the logged-in role over an owner column (Login.Rolesort "1" all, "2" the
        /// staff of Login.MainUids, "3" the user alone), as a condition on parameter @p{p}, which takes
        /// ScopeIds().
        /// </summary>
        protected static string Scope(string column, int p)
        {
            return Login.Rolesort == "2" || Login.Rolesort == "3" ? column + " = any(@p" + p + ")" : "true";
        }

        protected static int[] ScopeIds()
        {
            return (Login.Rolesort == "3" ? Login.MainUid : Login.MainUids).Split(',').Select(int.Parse).ToArray();
        }
    }
}
