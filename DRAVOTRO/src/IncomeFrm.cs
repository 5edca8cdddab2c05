using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>其他收入: money received for the items of 其他收入项目 into an account.</summary>
    public class IncomeFrm : API.CashFrm
    {
        public IncomeFrm(string code) : this(code, "其他收入", "income", "QS", "收入项目") { }

        /// <summary>A bill whose lines are items of the code table x_&lt;thing&gt;sort.</summary>
        protected IncomeFrm(string code, string title, string thing, string prefix, string header) : base(title, thing, prefix, null, "bank", header, code)
        {
            dv_grid.Columns.RemoveAt(0);
            dv_grid.Columns.Insert(0, new DataGridViewComboBoxColumn { Name = "item_from", HeaderText = header,
                DataSource = con.getDT("select " + thing + "sort_name from x_" + thing + "sort order by 1").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList() });
        }
    }
}
