namespace DRAVOTRO
{
    /// <summary>库存管理: the module overview shown in Panelm.</summary>
    public class StockavFrm : API.ModuleFrm
    {
        public StockavFrm() : base("库存管理", API.Modules.Stock) { }
    }
}
