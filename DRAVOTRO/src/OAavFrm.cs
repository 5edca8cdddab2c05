namespace DRAVOTRO
{
    /// <summary>办公自动化: the module overview shown in Panelm.</summary>
    public class OAavFrm : API.ModuleFrm
    {
        public OAavFrm() : base("办公自动化", API.Modules.Oa) { }
    }
}
