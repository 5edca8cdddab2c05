namespace DRAVOTRO
{
    /// <summary>费用支出: money paid out for the items of 费用支出项目 from an account.</summary>
    public class PayoutFrm : IncomeFrm
    {
        public PayoutFrm(string code) : base(code, "费用支出", "payout", "FY", "支出项目") { }
    }
}
