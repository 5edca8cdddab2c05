/*
 * Lists the piece-rate records of x_jjgz with the staff and work-process names joined in, and
 * opens each one in JJGZFrm.
 */
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>计件工资: the piece-rate records (staff, work process, amount × unit price).</summary>
    public class JJGZ_listFrm : ListFrm
    {
        public JJGZ_listFrm() : base("计件工资", "x_jjgz", "jjgz_id", "staff_name:员工|gx_name:工序|jjgz_amount:数量|jjgz_price:单价|jjgz_money:金额|jjgz_date:日期")
        {
            select = "select a.*, s.staff_name, g.gx_name from x_jjgz a left join x_staff s on s.staff_id = a.jjgz_staff left join x_gx g on g.gx_id = a.jjgz_gx";
            search = "s.staff_name, g.gx_name";
            // a.jjgz_staff is passed to the base as owner.
            owner = "a.jjgz_staff";
            s_add = s_edit = s_del = s_print = Login.s_jjgz;
        }

        protected override EditFrm Dialog(int id)
        {
            return new JJGZFrm(id);
        }
    }
}
