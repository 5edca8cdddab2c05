namespace DRAVOTRO
{
    /// <summary>账务管理: the module's tree in the left module bar.</summary>
    public class BillmenuFrm : API.ModuleMenu
    {
        public BillmenuFrm() : base(API.Modules.Cash) { }
    }
}
