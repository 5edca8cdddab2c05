namespace DRAVOTRO
{
    /// <summary>工资管理: the module's tree in the left module bar.</summary>
    public class GZmenuFrm : API.ModuleMenu
    {
        public GZmenuFrm() : base(API.Modules.Gz) { }
    }
}
