namespace DRAVOTRO
{
    /// <summary>采购订单汇总表(按货品); a row opens its lines.</summary>
    public class Probuyorder_listFrm : API.GroupReport
    {
        public Probuyorder_listFrm() : base("采购订单汇总表(按货品)", "buyorder", "pro", Login.s_probuyorder, f => new Buyorderitem_listFrm(f[0], f[1], f[2], "1")) { }
    }
}
