namespace DRAVOTRO
{
    /// <summary>货品保值期清单: the batches with stock by their end date, the expired first.</summary>
    public class Quadate_listFrm : Pstock_showFrm
    {
        public Quadate_listFrm() : base("货品保值期清单", Login.s_Quadate, "select *, case when cast(endtime as date) < current_date then '已过期' else cast(cast(endtime as date) - current_date as text) || '天' end as state"
            + " from (" + Batches + ") t where endtime <> '' order by endtime, pro_code", "|state:剩余天数") { }
    }
}
