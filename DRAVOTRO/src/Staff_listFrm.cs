using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>员工档案管理: the staff within the role's scope, with their login.</summary>
    public class Staff_listFrm : ListFrm
    {
        public Staff_listFrm() : base("员工档案管理", "x_staff", "staff_id", "staff_name:姓名|dept_name:部门|staffsort_name:类别|staff_sex:性别|staff_phone:电话|staff_mobile:手机|logonname:登录名|s_name:角色")
        {
            select = "select a.*, d.dept_name, s.staffsort_name, r.s_name from x_staff a left join x_dept d on d.id = a.staff_dept"
                + " left join x_staffsort s on s.staffsort_id = a.staff_sort left join x_setrole r on r.s_id = a.staff_role";
            search = "a.staff_name, d.dept_name, a.staff_mobile, a.logonname";
            owner = "a.staff_id";
            s_add = s_edit = s_del = s_print = Login.s_staff;
        }

        protected override EditFrm Dialog(int id)
        {
            return new StaffFrm(id);
        }
    }

    /// <summary>员工: adds (0) or edits a staff member; a login name, password and role let them log in.</summary>
    public class StaffFrm : LogonFrm
    {
        public StaffFrm(int id) : base(id, true) { }
    }
}
