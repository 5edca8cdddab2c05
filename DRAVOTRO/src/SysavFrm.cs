namespace DRAVOTRO
{
    /// <summary>系统设置: the module overview shown in Panelm.</summary>
    public class SysavFrm : API.ModuleFrm
    {
        public SysavFrm() : base("系统设置", API.Modules.Sys) { }
    }
}
