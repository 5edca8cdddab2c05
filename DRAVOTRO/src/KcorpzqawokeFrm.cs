namespace DRAVOTRO
{
    /// <summary>要货周期提醒: customers whose reorder cycle has passed since their last tallied sale (or since they were added).</summary>
    public class KcorpzqawokeFrm : API.GridFrm
    {
        public KcorpzqawokeFrm() : base("要货周期提醒", "kcorp_name:客户|kcorp_linkman:联系人|kcorp_mobile:手机|kcorp_zq:要货周期(天)|lastdate:上次要货|staff_name:业务员")
        {
            Bind("select * from (select a.*, s.staff_name, coalesce((select max(sale_date) from x_sale where sale_kcorp = a.kcorp_id and sale_tally = '1'), a.kcorp_addtime) as lastdate"
                + " from x_kcorp a left join x_staff s on s.staff_id = a.kcorp_man where a.kcorp_zq > 0" + Kcorp_listFrm.KcorpScope("a.kcorp_man") + ") t"
                + " where cast(lastdate as date) + kcorp_zq <= current_date order by lastdate", null, ScopeIds());
        }
    }
}
