namespace DRAVOTRO
{
    /// <summary>库存管理: the module's tree in the left module bar.</summary>
    public class StockmenuFrm : API.ModuleMenu
    {
        public StockmenuFrm() : base(API.Modules.Stock) { }
    }
}
