namespace DRAVOTRO
{
    /// <summary>销售费用分摊: an expense of a tallied sale spread over its lines; moves no stock.</summary>
    public class SaleftFrm : API.FtFrm
    {
        public SaleftFrm(string code) : base("销售费用分摊", "saleft", "XF", "sale", code) { }
    }
}
