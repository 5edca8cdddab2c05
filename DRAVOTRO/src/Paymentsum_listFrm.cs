namespace DRAVOTRO
{
    /// <summary>付款单汇总表: the tallied payments of the range per supplier.</summary>
    public class Paymentsum_listFrm : Collectionsum_listFrm
    {
        public Paymentsum_listFrm() : base("付款单汇总表", "payment", "corp", Login.s_paymentsum) { }
    }
}
