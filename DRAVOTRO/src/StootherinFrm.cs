namespace DRAVOTRO
{
    /// <summary>其他收货单: stock in at its price.</summary>
    public class StootherinFrm : API.BillFrm
    {
        public StootherinFrm(string code) : base("其他收货单", "stootherin", "QR", null, "stock", StockColumns, code, 1, 1) { }
    }
}
