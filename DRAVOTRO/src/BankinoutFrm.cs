namespace DRAVOTRO
{
    /// <summary>银行存取款: money from one account to another, 现金 being cash (a deposit or a withdrawal).</summary>
    public class BankinoutFrm : API.CashFrm
    {
        public BankinoutFrm(string code) : base("银行存取款", "bankinout", "CQ", null, "bank,bank2", "摘要", code) { }

        protected override string Check()
        {
            return ddlbank.SelectedValue.Equals(ddlbank2.SelectedValue) ? "转出和转入账户不能相同!" : base.Check();
        }
    }
}
