namespace DRAVOTRO
{
    /// <summary>销售管理: the module's tree in the left module bar.</summary>
    public class SalemenuFrm : API.ModuleMenu
    {
        public SalemenuFrm() : base(API.Modules.Sale) { }
    }
}
