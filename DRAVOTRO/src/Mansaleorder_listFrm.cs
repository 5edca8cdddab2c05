namespace DRAVOTRO
{
    /// <summary>销售订单汇总表(按销售员); a row opens its lines.</summary>
    public class Mansaleorder_listFrm : API.GroupReport
    {
        public Mansaleorder_listFrm() : base("销售订单汇总表(按销售员)", "saleorder", "man", Login.s_mansaleorder, f => new Saleorderitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
