namespace DRAVOTRO
{
    /// <summary>采购订单汇总表(按采购员); a row opens its lines.</summary>
    public class Manbuyorder_listFrm : API.GroupReport
    {
        public Manbuyorder_listFrm() : base("采购订单汇总表(按采购员)", "buyorder", "man", Login.s_manbuyorder, f => new Buyorderitem_listFrm(f[0], f[1], f[2], "1")) { }
    }
}
