namespace DRAVOTRO
{
    /// <summary>退料单: material back from a workshop, in at cost.</summary>
    public class OutproFrm : API.BillFrm
    {
        public OutproFrm(string code, string a1) : base("退料单", "outpro", "TL", "farm", "partner,stock", StockColumns, code, 1, 1) { }

        protected override bool AtCost { get { return true; } }
    }
}
