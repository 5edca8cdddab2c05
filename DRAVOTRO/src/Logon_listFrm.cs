/*
 * Manages staff logins. The list shows every staff member with department, login name and role,
 * and LogonFrm sets the login name, password and role. The add button is hidden, and deleting
 * clears the login while keeping the staff row. The protected constructor gives a staff-record
 * variant of LogonFrm that adds the personal fields and changes the title and the checks.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>操作员管理: which staff may log in (login name and password) and with which role.</summary>
    public class Logon_listFrm : ListFrm
    {
        public Logon_listFrm() : base("操作员管理", "x_staff", "staff_id", "staff_name:姓名|dept_name:部门|logonname:登录名|s_name:角色")
        {
            select = "select a.*, d.dept_name, r.s_name from x_staff a left join x_dept d on d.id = a.staff_dept left join x_setrole r on r.s_id = a.staff_role";
            search = "a.staff_name, a.logonname";
            s_edit = s_del = s_print = Login.s_logon;
            bar.Controls["lb_add"].Visible = false;
            bar.Controls["lb_del"].Text = "取消登录(D)";
        }

        protected override EditFrm Dialog(int id)
        {
            return new LogonFrm(id);
        }

        /// <summary>The staff member stays; only the login is taken away.</summary>
        protected override bool Delete(int id)
        {
            // Role 0 is the blank item of the role picker, the same value Check rejects for a
            // login.
            con.getExec("update x_staff set logonname='', staff_password='', staff_role=0 where staff_id=@p0", id);
            return true;
        }
    }

    /// <summary>操作员: the login name, password and role of a staff member (StaffFrm: with the staff record).</summary>
    public class LogonFrm : EditFrm
    {
        readonly bool staff;

        public LogonFrm(int id) : this(id, false) { }

        /// <summary>
        /// The login-only form is titled 操作员. The staff variant is titled 新增员工 when id is 0 (a new
        /// row) and 员工档案 otherwise.
        /// </summary>
        protected LogonFrm(int id, bool staff) : base(!staff ? "操作员" : id == 0 ? "新增员工" : "员工档案", "x_staff", "staff_id", id)
        {
            this.staff = staff;
            if (staff)
            {
                TextField("staff_name", "姓名：");
                ChoiceField("staff_dept", "部门：", Items("select id, dept_name from x_dept order by id"));
                ChoiceField("staff_sort", "类别：", Items("select staffsort_id, staffsort_name from x_staffsort order by 1", new ListItem("0", "")));
                ChoiceField("staff_sex", "性别：", new ListItem("男", "男"), new ListItem("女", "女"));
                TextField("staff_phone", "电话：");
                TextField("staff_mobile", "手机：");
            }
            TextField("logonname", "登录名：");
            TextField("staff_password", "密码：").UseSystemPasswordChar = true;
            ChoiceField("staff_role", "角色：", Items("select s_id, s_name from x_setrole order by s_id", new ListItem("0", "")));
            Done();
        }

        /// <summary>A login name is unique and comes with a password and a role.</summary>
        protected override bool Check()
        {
            string name = Controls["logonname"].Text.Trim();
            // The checks run in order and the first failure's message wins. The staff variant
            // needs a name, and the login-only form needs a login name. Any non-empty login name
            // needs a password and a non-zero role, and no other staff id may already hold it. On
            // the staff variant an empty login name passes, so a staff member can be saved with no
            // login.
            string message = staff && Controls["staff_name"].Text.Trim() == "" ? "请填写姓名!" : !staff && name == "" ? "请填写登录名!"
                : name != "" && (Controls["staff_password"].Text.Trim() == "" || Value(Controls["staff_role"]).ToString() == "0") ? "请填写密码并选择角色!"
                : name != "" && con.getDT("select 1 from x_staff where logonname=@p0 and staff_id<>@p1", name, id).Rows.Count > 0 ? "此登录名已经存在!" : null;
            if (message != null) MessageBox.Show(message);
            return message == null;
        }
    }
}
