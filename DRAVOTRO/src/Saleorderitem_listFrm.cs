namespace DRAVOTRO
{
    /// <summary>销售订单明细表: the lines of the tallied bills, of the partner, product, handler, "" for any.</summary>
    public class Saleorderitem_listFrm : API.ItemReport
    {
        public Saleorderitem_listFrm(string a0, string a1, string a2, string a3) : base("销售订单明细表", "saleorder", Login.s_itemsaleorder, a0, a1, a2, "") { }
    }
}
