namespace DRAVOTRO
{
    /// <summary>销售单明细表: the lines of the tallied bills, of the partner, product, handler, "" for any.</summary>
    public class Saleitem_listFrm : API.ItemReport
    {
        public Saleitem_listFrm(string a0, string a1, string a2, string a3) : base("销售单明细表", "sale", Login.s_itemsale, a0, a1, a2, "") { }
    }
}
