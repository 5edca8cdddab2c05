namespace DRAVOTRO
{
    /// <summary>
    /// 应收款明细表: per customer ("" all), its tallied sales less its returns, receipts and
    /// write-offs, with the balance after each; the range shows the rows dated in it, the
    /// balance counts every earlier one.
    /// </summary>
    public class YSitem_listFrm : API.ReportFrm
    {
        public YSitem_listFrm(string partner_name) : this("应收款明细表", Login.s_ysitem, "kcorp", "select sale_kcorp, sale_date, sale_sort, sale_code, case sale_sort when 2 then '销售退货' else '销售单' end, case sale_sort when 2 then -sale_money else sale_money end from x_sale where sale_tally = '1'"
            + " union all select collection_kcorp, collection_date, 3, collection_code, '收款单', -collection_money from x_collection where collection_tally = '1'"
            + " union all select cv_kcorp, cv_date, 4, cv_code, '往来核销', -cv_money from x_cv where cv_tally = '1'", partner_name) { }

        /// <param name="moves">Rows of (partner id, date, rank within the day, code, kind, money): + owed more, − owed less.</param>
        protected YSitem_listFrm(string title, string right, string partner, string moves, string partner_name)
            : base(title, "partner_name:" + (partner == "corp" ? "供应商" : "客户") + "|date:日期|code:单号|kind:类型|addmoney:增加|submoney:减少|balance:余额", right, "addmoney,submoney")
        {
            query = "select * from (select p." + partner + "_name as partner_name, t.date, t.code, t.kind, case when t.money > 0 then t.money else 0 end as addmoney, case when t.money < 0 then -t.money else 0 end as submoney,"
                + " sum(t.money) over (partition by t.partner order by t.date, t.rank, t.code rows unbounded preceding) as balance, t.rank from (" + moves + ") t (partner, date, rank, code, kind, money)"
                + " join x_" + partner + " p on p." + partner + "_id = t.partner where @p2 = '' or p." + partner + "_name = @p2) r where date between @p0 and @p1 order by partner_name, date, rank, code";
            filters = new object[] { partner_name };
        }
    }
}
