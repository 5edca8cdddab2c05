namespace DRAVOTRO
{
    /// <summary>销售毛利明细表: the lines of the tallied bills, of the partner, product, handler and bill, "" for any.</summary>
    public class Profititem_listFrm : API.ItemReport
    {
        public Profititem_listFrm(string a0, string a1, string a2, string a3, string a4) : base("销售毛利明细表", "profit", Login.s_itemprofit, a0, a1, a2, a3) { }
    }
}
