/*
 * Counts the customers in the user's scope, grouped by the field picked in the drop-down, and
 * shows a total of the counts. Each change of the drop-down reruns the query.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>客户信息统计: the number of customers by type, source, industry, area or owner.</summary>
    public class KcorpinfoRptFrm : GridFrm
    {
        /// <summary>
        /// Each ListItem value is a column name of Kcorp_listFrm.Select, put straight into the
        /// query.
        /// </summary>
        readonly ComboBox ddlsort = new ComboBox { Name = "ddlsort", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value", Dock = DockStyle.Top };

        public KcorpinfoRptFrm() : base("客户信息统计", "item:分类|num:客户数")
        {
            dv_grid.SummaryColumns = new[] { "num" };
            ddlsort.DataSource = new[] { new ListItem("ksort_name", "按客户类型"), new ListItem("source_name", "按客户来源"), new ListItem("industry_name", "按行业"),
                new ListItem("area_name", "按地区"), new ListItem("staff_name", "按业务员") };
            Controls.Add(ddlsort);
            // The change handler is attached only at load, so assigning the DataSource in the
            // constructor does not start a query. The first query then runs once.
            Load += (s, e) => { ddlsort.SelectedIndexChanged += (s2, e2) => BindData(); BindData(); };
        }

        void BindData()
        {
            if (!Allowed(Login.s_kcorprpt)) return;
            string item = ddlsort.SelectedValue.ToString();
            // "where true" gives KcorpScope's " and ..." a clause to join. A null group is shown
            // as (无), and the groups are ordered by count, descending, then by name.
            Bind("select coalesce(" + item + ", '(无)') as item, count(*) as num from (" + Kcorp_listFrm.Select + " where true" + Kcorp_listFrm.KcorpScope("a.kcorp_man")
                + ") t group by 1 order by 2 desc, 1", null, ScopeIds());
        }
    }
}
