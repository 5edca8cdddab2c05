using System.Collections.Generic;
using System.Linq;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>拆卸单: the reverse of assembly: the product out at its cost, its BOM parts in, sharing that cost by their own.</summary>
    public class DismantleFrm : AssembleFrm
    {
        public DismantleFrm(string code) : base("拆卸单", "dismantle", "CX", code) { }

        protected override IEnumerable<Ledger.Line> Moves()
        {
            return Parts().SelectMany(p =>
            {
                decimal cost = Ledger.Cost(con, p.Key.pro, p.Key.stock), parts = p.Key.price.Value;
                foreach (Ledger.Line part in p.Value)
                {
                    part.amount = -part.amount;
                    part.price = parts == 0 ? 0 : part.price * cost / parts;
                }
                return new[] { new Ledger.Line { pro = p.Key.pro, stock = p.Key.stock, amount = -p.Key.amount } }.Concat(p.Value);
            }).ToList();
        }
    }
}
