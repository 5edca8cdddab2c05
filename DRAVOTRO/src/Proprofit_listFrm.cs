namespace DRAVOTRO
{
    /// <summary>销售毛利汇总表(按货品); a row opens its lines.</summary>
    public class Proprofit_listFrm : API.GroupReport
    {
        public Proprofit_listFrm() : base("销售毛利汇总表(按货品)", "profit", "pro", Login.s_proprofit, f => new Profititem_listFrm(f[0], f[1], f[2], f[3], "")) { }
    }
}
