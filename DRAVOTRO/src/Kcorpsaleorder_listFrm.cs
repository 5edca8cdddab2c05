namespace DRAVOTRO
{
    /// <summary>销售订单汇总表(按客户); a row opens its lines.</summary>
    public class Kcorpsaleorder_listFrm : API.GroupReport
    {
        public Kcorpsaleorder_listFrm() : base("销售订单汇总表(按客户)", "saleorder", "partner", Login.s_kcorpsaleorder, f => new Saleorderitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
