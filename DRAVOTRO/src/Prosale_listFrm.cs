namespace DRAVOTRO
{
    /// <summary>销售单汇总表(按货品); a row opens its lines.</summary>
    public class Prosale_listFrm : API.GroupReport
    {
        public Prosale_listFrm() : base("销售单汇总表(按货品)", "sale", "pro", Login.s_prosale, f => new Saleitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
