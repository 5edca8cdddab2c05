/*
 * Passes the bill base its title, table stootherout, QF, the stock columns and -1.
 */
namespace DRAVOTRO
{
    /// <summary>其他发货单: stock out.</summary>
    public class StootheroutFrm : API.BillFrm
    {
        public StootheroutFrm(string code) : base("其他发货单", "stootherout", "QF", null, "stock", StockColumns, code, 1, -1) { }
    }
}
