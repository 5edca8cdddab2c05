namespace DRAVOTRO
{
    /// <summary>工资管理: the module overview shown in Panelm.</summary>
    public class GZavFrm : API.ModuleFrm
    {
        public GZavFrm() : base("工资管理", API.Modules.Gz) { }
    }
}
