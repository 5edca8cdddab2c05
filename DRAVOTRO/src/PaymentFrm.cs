namespace DRAVOTRO
{
    /// <summary>付款单: money paid to a supplier; from a purchase ("buy", its code) it starts with that purchase's supplier and open amount.</summary>
    public class PaymentFrm : CollectionFrm
    {
        public PaymentFrm(string code, string from, string fromcode) : base(code, from, fromcode, "付款单", "payment", "FK", "corp", "buy", "采购单号") { }
    }
}
