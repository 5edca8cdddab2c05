namespace DRAVOTRO
{
    /// <summary>采购单汇总表(按供应商); a row opens its lines.</summary>
    public class Corpbuy_listFrm : API.GroupReport
    {
        public Corpbuy_listFrm() : base("采购单汇总表(按供应商)", "buy", "partner", Login.s_corpbuy, f => new Buyitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
