namespace DRAVOTRO
{
    /// <summary>采购单明细表: the lines of the tallied bills, of the partner, product, handler, "" for any.</summary>
    public class Buyitem_listFrm : API.ItemReport
    {
        public Buyitem_listFrm(string a0, string a1, string a2, string a3) : base("采购单明细表", "buy", Login.s_itembuy, a0, a1, a2, "") { }
    }
}
