namespace DRAVOTRO
{
    /// <summary>报损单: stock out as loss.</summary>
    public class StobadFrm : API.BillFrm
    {
        public StobadFrm(string code) : base("报损单", "stobad", "BS", null, "stock", StockColumns, code, 1, -1) { }
    }
}
