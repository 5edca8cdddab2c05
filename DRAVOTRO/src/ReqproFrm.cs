namespace DRAVOTRO
{
    /// <summary>领料单: material out of a warehouse to a workshop.</summary>
    public class ReqproFrm : API.BillFrm
    {
        public ReqproFrm(string code, string a1) : base("领料单", "reqpro", "LL", "farm", "partner,stock", StockColumns, code, 1, -1) { }
    }
}
