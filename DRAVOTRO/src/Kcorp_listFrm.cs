/*
 * Lists the customers within the user's scope, with lookup names, owner name and custom columns,
 * and opens KcorpFrm to add or edit one. Each action has its own permission. The 分配 link opens
 * AllotFrm to change only the owner, then rebinds the list. Select and KcorpScope are public so
 * that KcorpinfoRptFrm counts exactly the customers this list shows.
 */
using System;
using System.Data;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>客户资料: the customers of the role's scope, with their custom columns; 分配 gives one another owner.</summary>
    public class Kcorp_listFrm : ListFrm
    {
        /// <summary>
        /// Left joins keep customers whose lookups or owner are missing, with null names for those.
        /// </summary>
        public const string Select = "select a.*, s.ksort_name, o.source_name, i.industry_name, r.area_name, c.city_name, m.staff_name from x_kcorp a"
            + " left join x_ksort s on s.ksort_id = a.kcorp_sort left join x_source o on o.source_id = a.kcorp_source left join x_industry i on i.industry_id = a.kcorp_industry"
            + " left join x_area r on r.area_id = a.kcorp_area left join x_city c on c.city_id = a.kcorp_city left join x_staff m on m.staff_id = a.kcorp_man";

        public Kcorp_listFrm() : this("客户资料") { }

        protected Kcorp_listFrm(string title) : base(title, "x_kcorp", "kcorp_id", "kcorp_name:客户名称|ksort_name:客户类型|source_name:来源|industry_name:行业|area_name:地区|city_name:城市|kcorp_add:地址|kcorp_linkman:联系人|kcorp_mobile:手机|staff_name:业务员|kcorp_zq:要货周期(天)")
        {
            select = Select;
            search = "a.kcorp_name, a.kcorp_linkman, a.kcorp_mobile, a.kcorp_add";
            s_add = Login.s_addkcorp;
            s_edit = Login.s_editkcorp;
            s_del = Login.s_delkcorp;
            s_print = Login.s_printkcorp;
            foreach (DataRow r in DF_listFrm.Columns(con, "kcorp").Rows) AddColumn("kcorp_diy" + r[0], r[1].ToString());
            Link("lb_allot", "分配(A)", lb_allot_Clicked);
        }

        /// <summary>The customers the role may see (its owners' in Rolesort's scope, and those with no owner), as a condition on @p1.</summary>
        public static string KcorpScope(string man)
        {
            // An owner of 0 means no owner, and such customers pass for every role.
            return " and (" + man + " = 0 or " + Scope(man, 1) + ")";
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            return KcorpScope("a.kcorp_man");
        }

        protected override EditFrm Dialog(int id)
        {
            return new KcorpFrm(id);
        }

        private void lb_allot_Clicked(object sender, EventArgs e)
        {
            // Needs a current row and the s_allotkcorp permission.
            if (CurrentId() == 0 || !Allowed(Login.s_allotkcorp)) return;
            AllotFrm f = new AllotFrm(CurrentId());
            f.refreshData += (s, a) => BindData();
            f.ShowDialog();
        }

        /// <summary>分配客户: the customer's owner.</summary>
        class AllotFrm : EditFrm
        {
            public AllotFrm(int id) : base("分配客户", "x_kcorp", "kcorp_id", id)
            {
                // The blank option with value 0 removes the owner, which makes the customer
                // visible to every role.
                ChoiceField("kcorp_man", "业务员：", Items("select staff_id, staff_name from x_staff order by staff_id", new ListItem("0", "")));
                Done();
            }
        }
    }
}
