/*
 * Builds a customer receipt bill. When it is opened from a sale's code, it preloads that sale's
 * customer and a line for the amount still open on the sale. The protected constructor takes the
 * table names, so another bill kind can reuse the same prefill.
 */
using System.Data;

namespace DRAVOTRO
{
    /// <summary>收款单: money received from a customer; from a sale ("sale", its code) it starts with that sale's customer and open amount.</summary>
    public class CollectionFrm : API.CashFrm
    {
        public CollectionFrm(string code, string from, string fromcode) : this(code, from, fromcode, "收款单", "collection", "SK", "kcorp", "sale", "销售单号") { }

        protected CollectionFrm(string code, string from, string fromcode, string title, string thing, string prefix, string partner, string bill, string header)
            : base(title, thing, prefix, partner, "partner,bank,paysort", header, code)
        {
            // Nothing is prefilled unless from names the bill kind and fromcode is non-empty.
            if (from != bill || string.IsNullOrEmpty(fromcode)) return;
            // The open amount is the sale money minus the items of tallied receipts that point at
            // the sale, and coalesce turns "no such items" into 0: a sale of 1000 with 300 already
            // received leaves 700.
            DataRow b = con.getDT("select " + bill + "_" + partner + ", " + bill + "_money - coalesce((select sum(i.item_money) from x_" + thing + "item i join x_" + thing + " c on c." + thing + "_code = i." + thing + "_code"
                + " where i.item_from = @p0 and c." + thing + "_tally = '1'), 0) from x_" + bill + " where " + bill + "_code = @p0", fromcode).Rows[0];
            ddlkcorp.SelectedValue = b[0].ToString();
            AddLine(fromcode, (decimal)b[1], "");
        }
    }
}
