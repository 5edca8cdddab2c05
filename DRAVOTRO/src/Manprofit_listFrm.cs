namespace DRAVOTRO
{
    /// <summary>销售毛利汇总表(按销售员); a row opens its lines.</summary>
    public class Manprofit_listFrm : API.GroupReport
    {
        public Manprofit_listFrm() : base("销售毛利汇总表(按销售员)", "profit", "man", Login.s_manprofit, f => new Profititem_listFrm(f[0], f[1], f[2], f[3], "")) { }
    }
}
