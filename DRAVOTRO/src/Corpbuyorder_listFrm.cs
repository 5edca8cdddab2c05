namespace DRAVOTRO
{
    /// <summary>采购订单汇总表(按供应商); a row opens its lines.</summary>
    public class Corpbuyorder_listFrm : API.GroupReport
    {
        public Corpbuyorder_listFrm() : base("采购订单汇总表(按供应商)", "buyorder", "partner", Login.s_corpbuyorder, f => new Buyorderitem_listFrm(f[0], f[1], f[2], "1")) { }
    }
}
