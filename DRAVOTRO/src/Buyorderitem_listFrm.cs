namespace DRAVOTRO
{
    /// <summary>采购订单明细表: the lines of the tallied bills, of the partner, product, handler, "" for any.</summary>
    public class Buyorderitem_listFrm : API.ItemReport
    {
        public Buyorderitem_listFrm(string a0, string a1, string a2, string a3) : base("采购订单明细表", "buyorder", Login.s_itembuyorder, a0, a1, a2, "") { }
    }
}
