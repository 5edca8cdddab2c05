namespace DRAVOTRO
{
    /// <summary>采购管理: the module overview shown in Panelm.</summary>
    public class BuyavFrm : API.ModuleFrm
    {
        public BuyavFrm() : base("采购管理", API.Modules.Buy) { }
    }
}
