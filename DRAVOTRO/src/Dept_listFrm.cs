/*
 * Lists departments with their parent's name from a self join and edits one in DeptFrm. Delete is
 * refused while a staff member belongs to the department or another department names it as parent.
 * The edit form refuses an empty name, and for an existing department a parent inside the set
 * returned by dbo.f_cid for it.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>部门设置: the departments and their parents (read by dbo.f_cid, and so by the data scope).</summary>
    public class Dept_listFrm : ListFrm
    {
        public Dept_listFrm() : base("部门设置", "x_dept", "id", "dept_name:部门名称|parent_name:上级部门")
        {
            select = "select a.*, p.dept_name as parent_name from x_dept a left join x_dept p on p.id = a.dept_parent";
            search = "a.dept_name";
            s_add = s_edit = s_del = s_print = Login.s_dept;
        }

        protected override EditFrm Dialog(int id)
        {
            return new DeptFrm(id);
        }

        protected override bool Delete(int id)
        {
            // One query tests both blockers, using the same id as @p0 in each half. Any returned
            // row stops the delete.
            if (con.getDT("select 1 from x_staff where staff_dept=@p0 union all select 1 from x_dept where dept_parent=@p0", id).Rows.Count > 0)
            {
                MessageBox.Show("此部门下还有员工或下级部门，不能删除!");
                return false;
            }
            return base.Delete(id);
        }
    }

    /// <summary>部门: a department's name and parent.</summary>
    public class DeptFrm : EditFrm
    {
        public DeptFrm(int id) : base("部门", "x_dept", "id", id)
        {
            TextField("dept_name", "部门名称：");
            // The extra item, with value 0 and empty text, lets a department have no parent.
            ChoiceField("dept_parent", "上级部门：", Items("select id, dept_name from x_dept order by id", new ListItem("0", "")));
            Done();
        }

        /// <summary>A department is no parent of itself, nor of a department above it.</summary>
        protected override bool Check()
        {
            // The name is checked first. Then dbo.f_cid(id) is searched for the chosen parent's
            // id; a match is refused only when id is not 0, so a new department skips this test.
            string message = Controls["dept_name"].Text.Trim() == "" ? "请填写部门名称!"
                : con.getDT("select 1 from dbo.f_cid(@p0) where id=@p1", id, int.Parse(Value(Controls["dept_parent"]).ToString())).Rows.Count > 0 && id != 0 ? "上级部门不能是本部门或其下级部门!" : null;
            if (message != null) MessageBox.Show(message);
            return message == null;
        }
    }
}
