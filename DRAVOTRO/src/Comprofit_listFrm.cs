namespace DRAVOTRO
{
    /// <summary>销售毛利汇总表(按公司); a row opens its lines.</summary>
    public class Comprofit_listFrm : API.GroupReport
    {
        public Comprofit_listFrm() : base("销售毛利汇总表(按公司)", "profit", "com", Login.s_comprofit, f => new Profititem_listFrm(f[0], f[1], f[2], f[3], "")) { }
    }
}
