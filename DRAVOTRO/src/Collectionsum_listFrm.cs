/*
 * Counts and totals tallied receipt bills per customer over a date range, and Drill opens the line
 * report for the chosen row's partner.
 */
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>收款单汇总表: the tallied receipts of the range per customer; a row opens its lines.</summary>
    public class Collectionsum_listFrm : API.ReportFrm
    {
        public Collectionsum_listFrm() : this("收款单汇总表", "collection", "kcorp", Login.s_collectionsum) { }

        protected Collectionsum_listFrm(string title, string thing, string partner, string right) : base(title, "partner_name:" + (partner == "corp" ? "供应商" : "客户") + "|num:单据数|money:金额", right, "num,money")
        {
            // In "group by 1" and "order by 1", the 1 means the first select column, the partner
            // name. So each row is one partner with its bill count and money sum.
            query = "select p." + partner + "_name as partner_name, count(*) as num, sum(a." + thing + "_money) as money from x_" + thing + " a join x_" + partner + " p on p." + partner + "_id = a." + thing + "_" + partner
                + " where a." + thing + "_tally = '1' and a." + thing + "_date between @p0 and @p1 group by 1 order by 1";
        }

        protected override void Drill(DataGridViewRow row)
        {
            // This class also serves as the base of the payment summary. The type test picks the
            // payment or the receipt line report, both keyed by the row's partner_name.
            Show(this is Paymentsum_listFrm ? (API.ReportFrm)new Paymentitem_listFrm(row.Cells["partner_name"].Value.ToString()) : new Collectionitem_listFrm(row.Cells["partner_name"].Value.ToString()));
        }
    }
}
