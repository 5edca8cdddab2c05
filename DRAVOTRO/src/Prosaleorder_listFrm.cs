namespace DRAVOTRO
{
    /// <summary>销售订单汇总表(按货品); a row opens its lines.</summary>
    public class Prosaleorder_listFrm : API.GroupReport
    {
        public Prosaleorder_listFrm() : base("销售订单汇总表(按货品)", "saleorder", "pro", Login.s_prosaleorder, f => new Saleorderitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
