namespace DRAVOTRO
{
    /// <summary>付款单明细表: the lines of the tallied payments of the range, of one supplier ("" all).</summary>
    public class Paymentitem_listFrm : Collectionitem_listFrm
    {
        public Paymentitem_listFrm(string partner_name) : base("付款单明细表", "payment", "corp", Login.s_paymentitem, partner_name) { }
    }
}
