namespace DRAVOTRO
{
    /// <summary>销售毛利汇总表(按客户); a row opens its lines.</summary>
    public class Kcorpprofit_listFrm : API.GroupReport
    {
        public Kcorpprofit_listFrm() : base("销售毛利汇总表(按客户)", "profit", "partner", Login.s_kcorpprofit, f => new Profititem_listFrm(f[0], f[1], f[2], f[3], "")) { }
    }
}
