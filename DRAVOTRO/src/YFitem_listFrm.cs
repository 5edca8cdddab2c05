namespace DRAVOTRO
{
    /// <summary>应付款明细表: per supplier ("" all), its tallied purchases less its returns, payments and write-offs, with the balance after each.</summary>
    public class YFitem_listFrm : YSitem_listFrm
    {
        public YFitem_listFrm(string partner_name) : base("应付款明细表", Login.s_yfitem, "corp", "select buy_corp, buy_date, buy_sort, buy_code, case buy_sort when 2 then '采购退货' else '采购单' end, case buy_sort when 2 then -buy_money else buy_money end from x_buy where buy_tally = '1'"
            + " union all select payment_corp, payment_date, 3, payment_code, '付款单', -payment_money from x_payment where payment_tally = '1'"
            + " union all select cv_corp, cv_date, 4, cv_code, '往来核销', -cv_money from x_cv where cv_tally = '1'", partner_name) { }
    }
}
