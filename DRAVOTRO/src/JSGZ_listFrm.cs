/*
 * Lists the hourly records of x_jsgz with the staff name joined in, and opens each one in JSGZFrm.
 */
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>计时工资: the hourly records (staff, hours × rate).</summary>
    public class JSGZ_listFrm : ListFrm
    {
        public JSGZ_listFrm() : base("计时工资", "x_jsgz", "jsgz_id", "staff_name:员工|jsgz_hours:小时|jsgz_price:单价|jsgz_money:金额|jsgz_date:日期")
        {
            select = "select a.*, s.staff_name from x_jsgz a left join x_staff s on s.staff_id = a.jsgz_staff";
            search = "s.staff_name";
            // a.jsgz_staff is passed to the base as owner.
            owner = "a.jsgz_staff";
            s_add = s_edit = s_del = s_print = Login.s_jsgz;
        }

        protected override EditFrm Dialog(int id)
        {
            return new JSGZFrm(id);
        }
    }
}
