/*
 * Shows the follow-ups whose next date is today, ordered by id. It covers customers in the user's
 * scope and customers with no salesman (kcorp_man 0), who therefore appear for every user.
 */
using System;

namespace DRAVOTRO
{
    /// <summary>售前跟踪提醒: the follow-ups due today of the customers the user may see.</summary>
    public class LinkawokeFrm : API.GridFrm
    {
        public LinkawokeFrm() : base("今日售前跟踪提醒", "link_id:编号|kcorp_name:客户|kcorp_linkman:联系人|kcorp_mobile:电话|link_nextdate:跟踪日期")
        {
            Bind("select a.link_id, b.kcorp_name, b.kcorp_linkman, b.kcorp_mobile, a.link_nextdate from x_link a left join x_kcorp b on a.link_corp = b.kcorp_id"
                + " where a.link_nextdate = @p0 and (" + Scope("b.kcorp_man", 1) + " or b.kcorp_man = 0) order by a.link_id",
                DateTime.Now.ToString("yyyy-MM-dd"), ScopeIds());
        }
    }
}
