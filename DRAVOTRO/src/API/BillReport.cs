using System;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// The purchase and sale reports: the lines of the tallied bills of x_&lt;thing&gt; (buyorder,
    /// buy, saleorder, sale; a return, sort 2, counted negative) in the range, and "profit": each
    /// tallied sale's products with their money (before tax) less the cost the stock ledger took
    /// for them.
    /// </summary>
    public static class BillReport
    {
        public static string Partner(string thing)
        {
            return thing.StartsWith("buy") ? "corp" : "kcorp";
        }

        /// <summary>The lines: code, date, partner_name, staff_name, pro_code, pro_name, item_unit, amount, price, zmoney, taxmoney, money (and for "profit" cost and profit).</summary>
        public static string Lines(string thing)
        {
            string t = thing == "profit" ? "sale" : thing, partner = Partner(t), s = "case b." + t + "_sort when 2 then -1 else 1 end";
            string from = " from x_" + t + "item i join x_" + t + " b on b." + t + "_code = i." + t + "_code left join x_" + partner + " k on k." + partner + "_id = b." + t + "_" + partner
                + " left join x_staff m on m.staff_id = b." + t + "_man left join x_product p on p.pro_id = i.pro_id where b." + t + "_tally = '1' and b." + t + "_date between @p0 and @p1";
            if (thing == "profit")
                return "select t.*, t.zmoney - t.cost as profit from (select b.sale_code as code, b.sale_date as date, k.kcorp_name as partner_name, m.staff_name, p.pro_code, p.pro_name, sum(" + s + " * i.item_amount) as amount,"
                    + " sum(" + s + " * i.item_zmoney) as zmoney, coalesce((select -sum(l.item_money) from x_proinoutitem l where l.item_code = b.sale_code and l.pro_id = i.pro_id), 0) as cost"
                    + from + " group by b.sale_code, b.sale_date, k.kcorp_name, m.staff_name, p.pro_code, p.pro_name, i.pro_id) t";
            return "select b." + t + "_code as code, b." + t + "_date as date, k." + partner + "_name as partner_name, m.staff_name, p.pro_code, p.pro_name, i.item_unit, " + s + " * i.item_amount as amount,"
                + " i.item_zprice as price, " + s + " * i.item_zmoney as zmoney, " + s + " * i.item_taxmoney as taxmoney, " + s + " * i.item_money as money" + from;
        }

        public static string Columns(string thing)
        {
            return thing == "profit" ? "amount:数量|zmoney:销售金额|cost:成本|profit:毛利" : "amount:数量|zmoney:金额|taxmoney:税额|money:价税合计";
        }
    }

    /// <summary>A report of the bills' lines grouped by partner, product, handler, bill or the company; a row opens its lines.</summary>
    public class GroupReport : ReportFrm
    {
        readonly string group;
        readonly Func<string[], ReportFrm> items;

        /// <param name="group">partner, pro, man, code or com.</param>
        /// <param name="items">The item report for a row's (partner, product, handler, bill).</param>
        public GroupReport(string title, string thing, string group, string right, Func<string[], ReportFrm> items)
            : base(title, "item:" + (group == "partner" ? (BillReport.Partner(thing) == "corp" ? "供应商" : "客户") : group == "pro" ? "货品编号" : group == "man" ? "经手人" : group == "code" ? "单号" : "公司")
                + (group == "pro" ? "|pro_name:货品名称" : "") + "|" + BillReport.Columns(thing) + (thing == "profit" ? "|rate:毛利率(%)" : ""), right, "amount,zmoney,taxmoney,money,cost,profit")
        {
            this.group = group;
            this.items = items;
            string key = group == "partner" ? "partner_name" : group == "pro" ? "pro_code" : group == "man" ? "staff_name" : group == "code" ? "code" : "'本公司'";
            query = "select " + key + " as item" + (group == "pro" ? ", max(pro_name) as pro_name" : "") + ", sum(amount) as amount, sum(zmoney) as zmoney"
                + (thing == "profit" ? ", sum(cost) as cost, sum(profit) as profit, case when sum(zmoney) <> 0 then round(100 * sum(profit) / sum(zmoney), 2) end as rate"
                    : ", sum(taxmoney) as taxmoney, sum(money) as money") + " from (" + BillReport.Lines(thing) + ") t group by 1 order by 1";
        }

        protected override void Drill(DataGridViewRow row)
        {
            string item = Convert.ToString(row.Cells["item"].Value);
            Show(items(new[] { group == "partner" ? item : "", group == "pro" ? item : "", group == "man" ? item : "", group == "code" ? item : "" }));
        }
    }

    /// <summary>The lines of the bills, of one partner, product, handler or bill where those are given ("" for any).</summary>
    public class ItemReport : ReportFrm
    {
        public ItemReport(string title, string thing, string right, string partner_name, string pro_code, string man, string code)
            : base(title, "code:单号|date:日期|partner_name:" + (BillReport.Partner(thing) == "corp" ? "供应商" : "客户") + "|staff_name:经手人|pro_code:货品编号|pro_name:货品名称|"
                + (thing == "profit" ? "" : "item_unit:单位|price:单价|") + BillReport.Columns(thing), right, "amount,zmoney,taxmoney,money,cost,profit")
        {
            query = "select * from (" + BillReport.Lines(thing) + ") t where (@p2 = '' or partner_name = @p2) and (@p3 = '' or pro_code = @p3) and (@p4 = '' or staff_name = @p4)"
                + " and (@p5 = '' or code = @p5) order by date, code";
            filters = new object[] { partner_name ?? "", pro_code ?? "", man ?? "", code ?? "" };
        }
    }
}
