using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>库存表: per product the opening stock of the range, what came in and went out in it, and the closing stock; a row opens its ledger rows.</summary>
    public class Zmstock_showFrm : API.ReportFrm
    {
        public Zmstock_showFrm() : base("库存表", "pro_id:编号|pro_code:货品编号|pro_name:货品名称|opening:期初数量|inamount:入库数量|outamount:出库数量|closing:期末数量", Login.s_zmstockshow, "opening,inamount,outamount,closing")
        {
            dv_grid.Columns["pro_id"].Visible = false;
            query = "select t.*, opening + inamount - outamount as closing from (select p.pro_id, p.pro_code, p.pro_name, coalesce(sum(case when l.item_date < @p0 then l.item_amount end), 0) as opening,"
                + " coalesce(sum(case when l.item_date between @p0 and @p1 and l.item_amount > 0 then l.item_amount end), 0) as inamount,"
                + " coalesce(sum(case when l.item_date between @p0 and @p1 and l.item_amount < 0 then -l.item_amount end), 0) as outamount"
                + " from x_proinoutitem l join x_product p on p.pro_id = l.pro_id where l.item_date <= @p1 group by p.pro_id, p.pro_code, p.pro_name) t order by pro_code";
        }

        protected override void Drill(DataGridViewRow row)
        {
            Show(new ZmstockitemFrm(row.Cells["pro_id"].Value.ToString()));
        }
    }
}
