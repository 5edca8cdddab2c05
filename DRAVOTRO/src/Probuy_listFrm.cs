namespace DRAVOTRO
{
    /// <summary>采购单汇总表(按货品); a row opens its lines.</summary>
    public class Probuy_listFrm : API.GroupReport
    {
        public Probuy_listFrm() : base("采购单汇总表(按货品)", "buy", "pro", Login.s_probuy, f => new Buyitem_listFrm(f[0], f[1], f[2], "")) { }
    }
}
