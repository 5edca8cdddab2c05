using System.Collections.Generic;
using System.Linq;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>调价单: a new cost (the line's price per base unit) for products in a warehouse; the amounts stay.</summary>
    public class UpdatepriceFrm : BillFrm
    {
        public UpdatepriceFrm(string code) : base("调价单", "updateprice", "TJ", null, "stock", "pro_code,pro_name,pro_spec,item_unit,item_yprice,item_remark", code, 1, 0)
        {
            dv_grid.Columns["item_yprice"].HeaderText = "新成本价";
        }

        protected override bool Posts { get { return true; } }

        /// <summary>A cost-only row per line: the new cost × the balance, less the balance's money.</summary>
        protected override IEnumerable<Ledger.Line> Moves()
        {
            sign = 1;
            List<Ledger.Line> lines = base.Moves().ToList();
            sign = 0;
            return lines.Select(l =>
            {
                decimal balance = Ledger.Balance(con, l.pro, l.stock);
                return new Ledger.Line { pro = l.pro, stock = l.stock, amount = 0, money = balance * (l.price.Value - Ledger.Cost(con, l.pro, l.stock)) };
            }).ToList();
        }
    }
}
