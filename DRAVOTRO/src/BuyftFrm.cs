using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DRAVOTRO
{
    /// <summary>采购费用分摊: freight and other costs of a tallied purchase spread over its lines; tallying adds each share to that product's cost in the purchase's warehouse.</summary>
    public class BuyftFrm : API.FtFrm
    {
        public BuyftFrm(string code) : base("采购费用分摊", "buyft", "CF", "buy", code) { }

        protected override bool Posts { get { return true; } }

        protected override IEnumerable<API.Ledger.Line> Moves()
        {
            return con.getDT("select a.pro_id, a.item_money, b.buy_stock from x_buyftitem a join x_buy b on b.buy_code = @p1 where a.buyft_code = @p0 order by a.item_id", code, fromcode).Rows.Cast<DataRow>()
                .Select(r => new API.Ledger.Line { pro = (int)r[0], stock = (int)r[2], amount = 0, money = (decimal)r[1] }).ToList();
        }
    }
}
