/*
 * Reports the lines of tallied receipt bills in a date range, narrowed to one customer by name or
 * covering all customers, with item_money totalled. The protected constructor builds the columns
 * and SQL from a bill prefix and a partner table, so a subclass can reuse it for another bill
 * kind.
 */
namespace DRAVOTRO
{
    /// <summary>收款单明细表: the lines of the tallied receipts of the range, of one customer ("" all).</summary>
    public class Collectionitem_listFrm : API.ReportFrm
    {
        public Collectionitem_listFrm(string partner_name) : this("收款单明细表", "collection", "kcorp", Login.s_collectionitem, partner_name) { }

        protected Collectionitem_listFrm(string title, string thing, string partner, string right, string partner_name)
            : base(title, "code:单号|date:日期|partner_name:" + (partner == "corp" ? "供应商" : "客户") + "|bank_name:账户|paysort_name:支付方式|item_from:单据号|item_money:金额|item_remark:备注", right, "item_money")
        {
            // Table and column names are spliced from thing and partner. For example, "collection"
            // and "kcorp" join x_collectionitem to x_collection and to x_kcorp on
            // a.collection_kcorp. A bill with no bank shows 现金.
            query = "select a." + thing + "_code as code, a." + thing + "_date as date, p." + partner + "_name as partner_name, coalesce(b.bank_name, '现金') as bank_name, s.paysort_name, i.item_from, i.item_money, i.item_remark"
                + " from x_" + thing + "item i join x_" + thing + " a on a." + thing + "_code = i." + thing + "_code join x_" + partner + " p on p." + partner + "_id = a." + thing + "_" + partner
                + " left join x_bank b on b.bank_id = a." + thing + "_bank left join x_paysort s on s.paysort_id = a." + thing + "_paysort"
                + " where a." + thing + "_tally = '1' and a." + thing + "_date between @p0 and @p1 and (@p2 = '' or p." + partner + "_name = @p2) order by 2, 1";
            // This value fills @p2. An empty name makes (@p2 = '' or ...) true, so every customer
            // passes.
            filters = new object[] { partner_name };
        }
    }
}
