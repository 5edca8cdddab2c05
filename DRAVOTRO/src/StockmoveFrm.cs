/*
 * A transfer bill with a receiving warehouse chosen in its head and stored in x_stomove by Saved.
 * Moves posts each line twice: first out of the bill's warehouse with sign -1, then the same
 * amount into the receiving warehouse, priced at the source warehouse's current cost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>调拨单: stock out of one warehouse and into another at its cost; the total stays.</summary>
    public class StockmoveFrm : BillFrm
    {
        readonly ComboBox ddlstock2 = new ComboBox { Name = "ddlstock2", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "stock_name", ValueMember = "stock_id" };

        /// <summary>
        /// item_yprice and item_zmoney are removed from the grid columns; the inbound price comes
        /// from the ledger cost instead.
        /// </summary>
        public StockmoveFrm(string code) : base("调拨单", "stomove", "DB", null, "stock", StockColumns.Replace("item_yprice,item_zmoney,", ""), code, 1, 0)
        {
            Head("调入仓库：", ddlstock2);
            ddlstock2.DataSource = con.getDT("select stock_id, stock_name from x_stock order by stock_id");
        }

        int Stock2()
        {
            // An empty selection reads as 0, and Check refuses 0.
            return Convert.ToInt32(ddlstock2.SelectedValue ?? 0);
        }

        protected override string Check()
        {
            // The receiving warehouse must be set and must differ from the source before the base
            // checks run.
            return Stock2() == 0 || Stock2() == Stock() ? "请选择另一个调入仓库!" : base.Check();
        }

        protected override void Saved()
        {
            // The row is matched by bill code; if no row has that code, nothing is updated.
            con.getExec("update x_stomove set stomove_stock2=@p0 where stomove_code=@p1", Stock2(), code);
        }

        protected override void Bandbill()
        {
            base.Bandbill();
            // Reads the stored receiving warehouse back into the drop-down for a loaded bill.
            ddlstock2.SelectedValue = con.getDT("select stomove_stock2 from x_stomove where stomove_code=@p0", code).Rows[0][0];
        }

        protected override bool Posts { get { return true; } }

        /// <summary>Each line out of the first warehouse, then into the second at the cost it left with.</summary>
        protected override IEnumerable<Ledger.Line> Moves()
        {
            // Sign -1 makes the base yield outgoing lines; it is reset to 0 right after.
            sign = -1;
            List<Ledger.Line> outs = base.Moves().ToList();
            sign = 0;
            // Example: 5 out of warehouse A gives -5 at A and +5 at B, priced at A's cost, so the
            // total held stays the same. The batch code and the begin and end values are copied to
            // the incoming line.
            return outs.Concat(outs.Select(l => new Ledger.Line { pro = l.pro, stock = Stock2(), amount = -l.amount, price = Ledger.Cost(con, l.pro, l.stock), pcode = l.pcode, begin = l.begin, end = l.end })).ToList();
        }
    }
}
