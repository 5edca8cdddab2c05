/*
 * A stock-count bill that shows each line's book balance beside the counted amount and posts only
 * the differences. Reckon fills the read-only book column from the ledger balance divided by the
 * rate of the line's unit. Check guards the warehouse, negative counts and an empty bill. Moves
 * sets sign to 1 just while the base builds the lines, restores it to 0, then subtracts each
 * current balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>盘点单: the counted amount of each product of a warehouse beside its book balance; tallying posts the difference, a surplus in at cost.</summary>
    public class StocheckFrm : BillFrm
    {
        public StocheckFrm(string code) : base("盘点单", "stocheck", "PD", null, "stock", "pro_code,pro_name,pro_spec,item_unit,item_pcode,item_amount,item_remark", code, 1, 0)
        {
            // The column is inserted at item_amount's index, so the book figure sits just before
            // the counted amount.
            dv_grid.Columns.Insert(dv_grid.Columns["item_amount"].Index, new DataGridViewTextBoxColumn { Name = "book", HeaderText = "账面数量", ReadOnly = true });
            dv_grid.Columns["item_amount"].HeaderText = "盘点数量";
        }

        /// <summary>Shows the line's book balance, in its unit.</summary>
        protected override void Reckon(DataGridViewRow r)
        {
            base.Reckon(r);
            // Lines with no product chosen yet are skipped; the base Reckon has still run first.
            if (Convert.ToString(r.Cells["pro_id"].Value) == "") return;
            int pro = int.Parse(r.Cells["pro_id"].Value.ToString());
            // Example: a balance of 24 with a unit rate of 12 shows 2. The format 0.#### keeps up
            // to four decimals and drops trailing zeros.
            r.Cells["book"].Value = (Ledger.Balance(con, pro, Stock()) / Rate(pro, Convert.ToString(r.Cells["item_unit"].Value))).ToString("0.####");
        }

        decimal Rate(int pro, string unit)
        {
            System.Data.DataTable t = con.getDT("select proitem_rate from x_proitem where proitem_pro=@p0 and proitem_unit=@p1", pro, unit);
            // A unit with no rate row counts as rate 1.
            return t.Rows.Count == 0 ? 1 : (decimal)t.Rows[0][0];
        }

        protected override string Check()
        {
            // The tests run in order: warehouse, then negative counts, then at least one line.
            // Null means no objection.
            return Stock() == 0 ? "请选择仓库!" : Lines().Any(r => Num(r.Cells["item_amount"].Value) < 0) ? "盘点数量不能为负!" : Lines().Any() ? null : "请录入货品!";
        }

        protected override bool Posts { get { return true; } }

        protected override bool AtCost { get { return true; } }

        /// <summary>The counted amount less the balance at the tally.</summary>
        protected override IEnumerable<Ledger.Line> Moves()
        {
            sign = 1;
            List<Ledger.Line> lines = base.Moves().ToList();
            sign = 0;
            // Example: counted 10 against a balance of 12 gives -2, a loss. Counted 15 gives +5, a
            // surplus.
            foreach (Ledger.Line l in lines) l.amount -= Ledger.Balance(con, l.pro, l.stock);
            // Lines that match the book exactly are dropped, so only differences reach the ledger.
            return lines.Where(l => l.amount != 0).ToList();
        }
    }
}
