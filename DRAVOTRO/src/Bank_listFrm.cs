/*
 * Code-list form for bank accounts, with an extra account-number column.
 */
namespace DRAVOTRO
{
    /// <summary>银行账户 (x_bank).</summary>
    public class Bank_listFrm : API.CodeFrm
    {
        public Bank_listFrm() : base("银行账户", "bank", Login.s_bank, "bank_account:账号") { }
    }
}
