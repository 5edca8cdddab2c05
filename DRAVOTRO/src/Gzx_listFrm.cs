/*
 * Lists and edits the wage items of x_gzx. Their sort is shown as 减项 for '2' and 加项 otherwise, the
 * same rule GzFrm uses when it adds to or subtracts from the gross.
 */
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>工资项: the wage items, each added to (加项) or taken from (减项) the gross wage.</summary>
    public class Gzx_listFrm : ListFrm
    {
        public Gzx_listFrm() : base("工资项", "x_gzx", "gzx_id", "gzx_name:工资项|sort_name:类别|gzx_gs:公式")
        {
            select = "select a.*, case a.gzx_sort when '2' then '减项' else '加项' end as sort_name from x_gzx a";
            search = "a.gzx_name";
            // A single permission covers adding, editing, deleting and printing.
            s_add = s_edit = s_del = s_print = Login.s_gzx;
        }

        protected override EditFrm Dialog(int id)
        {
            return new GzxFrm(id);
        }

        class GzxFrm : EditFrm
        {
            public GzxFrm(int id) : base("工资项", "x_gzx", "gzx_id", id)
            {
                TextField("gzx_name", "工资项：");
                ChoiceField("gzx_sort", "类别：", new ListItem("1", "加项"), new ListItem("2", "减项"));
                Done();
            }

            protected override bool Check()
            {
                string name = Controls["gzx_name"].Text.Trim();
                // The name must be non-blank, must not be one of the Fixed names (it would clash
                // with a GzFrm column), and must not be used by another item; gzx_id<>id lets an
                // item keep its own name.
                string message = name == "" ? "请填写工资项名称!" : GzFrm.Fixed.Contains(name) || con.getDT("select 1 from x_gzx where gzx_name=@p0 and gzx_id<>@p1", name, id).Rows.Count > 0 ? "此工资项已经存在!" : null;
                if (message != null) MessageBox.Show(message);
                return message == null;
            }
        }
    }
}
