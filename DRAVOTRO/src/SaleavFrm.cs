namespace DRAVOTRO
{
    /// <summary>销售管理: the module overview shown in Panelm.</summary>
    public class SaleavFrm : API.ModuleFrm
    {
        public SaleavFrm() : base("销售管理", API.Modules.Sale) { }
    }
}
