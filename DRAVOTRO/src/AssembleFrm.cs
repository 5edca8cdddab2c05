using System.Collections.Generic;
using System.Data;
using System.Linq;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>组装单: tallying takes the parts of each product's BOM out (amount × BOM quantity) and puts the product in at their cost.</summary>
    public class AssembleFrm : BillFrm
    {
        public AssembleFrm(string code) : this("组装单", "assemble", "ZZ", code) { }

        protected AssembleFrm(string title, string thing, string prefix, string code)
            : base(title, thing, prefix, null, "stock", "pro_code,pro_name,pro_spec,item_unit,item_pcode,item_amount,item_remark", code, 1, 0) { }

        protected override bool Posts { get { return true; } }

        protected override string Check()
        {
            string none = Lines().Select(r => r.Cells["pro_name"].Value.ToString()).FirstOrDefault(n => con.getDT("select 1 from x_bom b join x_product p on p.pro_id = b.bom_pro where p.pro_name=@p0", n).Rows.Count == 0);
            return none != null ? "货品【" + none + "】没有物料清单!" : base.Check();
        }

        /// <summary>Each product line (amount in base units, +, at the cost of its parts) with its parts (−, at their current cost).</summary>
        protected List<KeyValuePair<Ledger.Line, List<Ledger.Line>>> Parts()
        {
            sign = 1;
            List<Ledger.Line> products = base.Moves().ToList();
            sign = 0;
            return products.Select(p =>
            {
                List<Ledger.Line> parts = con.getDT("select bom_part, bom_amount from x_bom where bom_pro=@p0 order by bom_id", p.pro).Rows.Cast<DataRow>()
                    .Select(b => new Ledger.Line { pro = (int)b[0], stock = p.stock, amount = -p.amount * (decimal)b[1], price = Ledger.Cost(con, (int)b[0], p.stock) }).ToList();
                p.price = parts.Sum(l => -l.amount * l.price.Value) / p.amount;
                return new KeyValuePair<Ledger.Line, List<Ledger.Line>>(p, parts);
            }).ToList();
        }

        protected override IEnumerable<Ledger.Line> Moves()
        {
            return Parts().SelectMany(p => p.Value.Concat(new[] { p.Key })).ToList();
        }
    }
}
