/*
 * Lists follow-ups joined to their customer, phase and follower, and opens LinkFrm for a row or a
 * new one. Filter limits rows to customers in the user's salesman scope, and add, edit, delete and
 * print each have their own right.
 */
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>售前跟踪: the follow-ups of the customers the role may see.</summary>
    public class Link_listFrm : ListFrm
    {
        public Link_listFrm() : base("售前跟踪", "x_link", "link_id", "kcorp_name:客户|phase_name:阶段|link_content:跟踪内容|link_date:跟踪日期|link_nextdate:下次跟踪|staff_name:跟踪人")
        {
            // The phase and staff joins are left joins, so follow-ups with phase 0 or no matching
            // staff still list. The customer join is inner, so a follow-up needs an existing
            // customer.
            select = "select a.*, b.kcorp_name, p.phase_name, s.staff_name from x_link a join x_kcorp b on b.kcorp_id = a.link_corp"
                + " left join x_phase p on p.phase_id = a.link_phase left join x_staff s on s.staff_id = a.link_man";
            search = "b.kcorp_name, a.link_content";
            s_add = Login.s_addlink;
            s_edit = Login.s_editlink;
            s_del = Login.s_dellink;
            s_print = Login.s_printlink;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            return Kcorp_listFrm.KcorpScope("b.kcorp_man");
        }

        protected override EditFrm Dialog(int id)
        {
            return new LinkFrm(id, "", "", "");
        }
    }
}
