namespace DRAVOTRO
{
    /// <summary>销售单汇总表(按销售员); a row opens its lines.</summary>
    public class Mansale_listFrm : API.GroupReport
    {
        public Mansale_listFrm() : base("销售单汇总表(按销售员)", "sale", "man", Login.s_mansale, f => new Saleitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
