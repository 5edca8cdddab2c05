namespace DRAVOTRO
{
    /// <summary>销售毛利汇总表(按销售单); a row opens its lines.</summary>
    public class Saleprofit_listFrm : API.GroupReport
    {
        public Saleprofit_listFrm() : base("销售毛利汇总表(按销售单)", "profit", "code", Login.s_saleprofit, f => new Profititem_listFrm(f[0], f[1], f[2], f[3], "")) { }
    }
}
