namespace DRAVOTRO
{
    /// <summary>账务管理: the module overview shown in Panelm.</summary>
    public class CashavFrm : API.ModuleFrm
    {
        public CashavFrm() : base("账务管理", API.Modules.Cash) { }
    }
}
