namespace DRAVOTRO
{
    /// <summary>采购管理: the module's tree in the left module bar.</summary>
    public class BuymenuFrm : API.ModuleMenu
    {
        public BuymenuFrm() : base(API.Modules.Buy) { }
    }
}
