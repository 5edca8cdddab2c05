namespace DRAVOTRO
{
    /// <summary>系统设置: the module's tree in the left module bar.</summary>
    public class SysmenuFrm : API.ModuleMenu
    {
        public SysmenuFrm() : base(API.Modules.Sys) { }
    }
}
