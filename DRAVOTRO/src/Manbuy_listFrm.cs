namespace DRAVOTRO
{
    /// <summary>采购单汇总表(按采购员); a row opens its lines.</summary>
    public class Manbuy_listFrm : API.GroupReport
    {
        public Manbuy_listFrm() : base("采购单汇总表(按采购员)", "buy", "man", Login.s_manbuy, f => new Buyitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
