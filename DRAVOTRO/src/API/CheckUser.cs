using System.Data;

namespace DRAVOTRO.API
{
    /// <summary>验证用户: the login name, its password and the role it logs in with.</summary>
    public class CheckUser
    {
        DataBaseConn con = new DataBaseConn();

        /// <summary>True when x_staff has that login name with that password, allowed that role.</summary>
        public bool checkUser(string user, string pwd, string roleName)
        {
            DataTable dt = con.getDT("select count(*) from x_staff a join x_setrole b on a.staff_role=b.s_id where a.logonname=@p0 and a.staff_password=@p1 and b.s_name=@p2", user, pwd, roleName);
            return System.Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>True when the logged-in user's password is pwd (the lock screen, the password change).</summary>
        public bool checkPassword(string pwd)
        {
            return System.Convert.ToInt32(con.getDT("select count(*) from x_staff where staff_id=@p0 and staff_password=@p1", int.Parse(Login.MainUid), pwd).Rows[0][0]) > 0;
        }
    }
}
