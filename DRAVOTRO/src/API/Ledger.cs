using System;
using System.Collections.Generic;
using System.Data;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 出入库明细: the stock ledger x_proinoutitem, which every bill that moves stock writes through
    /// this one helper. A row holds the bill kind and code, the date, product, warehouse and batch,
    /// the amount in (+) or out (-) in the base unit, its price and money, and the balance of that
    /// product in that warehouse after it (pro_jcamount, pro_jcmoney). An out goes at the moving
    /// average cost (balance money / balance amount); a row of amount 0 changes the cost only.
    /// </summary>
    public static class Ledger
    {
        /// <summary>The name of a row's bill kind (item_sort), as SQL over the row alias l.</summary>
        public const string KindName = "case l.item_sort when 'QC' then '期初库存' when 'XS' then '销售单' when 'XT' then '销售退货' when 'CG' then '采购单' when 'CT' then '采购退货'"
            + " when 'LL' then '领料单' when 'TL' then '退料单' when 'DB' then '调拨单' when 'TJ' then '调价单' when 'BS' then '报损单' when 'PD' then '盘点单' when 'ZZ' then '组装单'"
            + " when 'CX' then '拆卸单' when 'QR' then '其他收货单' when 'QF' then '其他发货单' when 'CR' then '出入库单' when 'CF' then '采购费用分摊' else l.item_sort end";

        public class Line
        {
            public int pro, stock;
            /// <summary>In the base unit: positive in, negative out.</summary>
            public decimal amount;
            /// <summary>The price of an in (else its cost), or the money of a row (a cost change).</summary>
            public decimal? price, money;
            public string pcode = "", begin = "", end = "";
        }

        /// <summary>
        /// Appends a row per line. Returns null when posted, or the refusal when, with Login.s_fstock
        /// 0, an out would take a balance below zero; then nothing is written.
        /// </summary>
        public static string Post(DataBaseConn con, string kind, string code, string date, IEnumerable<Line> lines)
        {
            Dictionary<string, decimal[]> balance = new Dictionary<string, decimal[]>();
            List<object[]> rows = new List<object[]>();
            foreach (Line l in lines)
            {
                decimal[] b;
                if (!balance.TryGetValue(l.pro + "," + l.stock, out b))
                {
                    DataTable last = con.getDT("select pro_jcamount, pro_jcmoney from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", l.pro, l.stock);
                    balance[l.pro + "," + l.stock] = b = last.Rows.Count == 0 ? new decimal[2]
                        : new[] { Convert.ToDecimal(last.Rows[0][0]), Convert.ToDecimal(last.Rows[0][1] == DBNull.Value ? 0 : last.Rows[0][1]) };
                }
                if (l.amount < 0 && b[0] + l.amount < 0 && Login.s_fstock == 0)
                    return "货品【" + con.getDT("select pro_name from x_product where pro_id=@p0", l.pro).Rows[0][0] + "】库存不足!";
                decimal price = l.amount > 0 && l.price != null ? l.price.Value : b[0] > 0 ? b[1] / b[0] : l.price ?? 0;
                decimal money = l.money ?? Math.Round(l.amount * price, 4);
                b[0] += l.amount;
                b[1] += money;
                rows.Add(new object[] { kind, code, date, l.pro, l.stock, l.pcode, l.begin, l.end, l.amount, Math.Round(price, 4), money, b[0], b[1] });
            }
            foreach (object[] r in rows)
                con.getExec("insert into x_proinoutitem (item_sort, item_code, item_date, pro_id, pro_stock, item_pcode, item_begintime, item_endtime, item_amount, item_price, item_money, pro_jcamount, pro_jcmoney)"
                    + " values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)", r);
            return null;
        }

        /// <summary>The moving average cost of the product in the warehouse (0 with no stock).</summary>
        public static decimal Cost(DataBaseConn con, int pro, int stock)
        {
            DataTable last = con.getDT("select pro_jcamount, pro_jcmoney from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", pro, stock);
            return last.Rows.Count == 0 || (decimal)last.Rows[0][0] <= 0 ? 0 : (decimal)last.Rows[0][1] / (decimal)last.Rows[0][0];
        }

        /// <summary>The balance of the product in the warehouse.</summary>
        public static decimal Balance(DataBaseConn con, int pro, int stock)
        {
            DataTable last = con.getDT("select pro_jcamount from x_proinoutitem where pro_id=@p0 and pro_stock=@p1 order by item_id desc limit 1", pro, stock);
            return last.Rows.Count == 0 ? 0 : (decimal)last.Rows[0][0];
        }

        /// <summary>Appends the rows that undo what the bill has posted (its untally); null or the refusal, as Post.</summary>
        public static string Reverse(DataBaseConn con, string kind, string code, string date)
        {
            List<Line> lines = new List<Line>();
            foreach (DataRow r in con.getDT("select pro_id, pro_stock, item_pcode, min(item_begintime), min(item_endtime), sum(item_amount), sum(item_money) from x_proinoutitem"
                + " where item_sort=@p0 and item_code=@p1 group by pro_id, pro_stock, item_pcode having sum(item_amount) <> 0 or sum(item_money) <> 0 order by min(item_id)", kind, code).Rows)
                lines.Add(new Line { pro = (int)r[0], stock = (int)r[1], pcode = (string)r[2], begin = (string)r[3], end = (string)r[4], amount = -(decimal)r[5], money = -(decimal)r[6] });
            return Post(con, kind, code, date, lines);
        }
    }
}
