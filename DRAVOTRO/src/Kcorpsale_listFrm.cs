namespace DRAVOTRO
{
    /// <summary>销售单汇总表(按客户); a row opens its lines.</summary>
    public class Kcorpsale_listFrm : API.GroupReport
    {
        public Kcorpsale_listFrm() : base("销售单汇总表(按客户)", "sale", "partner", Login.s_kcorpsale, f => new Saleitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
