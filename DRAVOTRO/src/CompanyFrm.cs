namespace DRAVOTRO
{
    /// <summary>公司信息: the company's name, address, phone, fax, bank and tax number, in x_sys s_id=1.</summary>
    public class CompanyFrm : API.EditFrm
    {
        public CompanyFrm() : base("公司信息", "x_sys", "s_id", 1)
        {
            TextField("s_comname", "公司名称：");
            TextField("s_comadd", "地址：");
            TextField("s_comtel", "电话：");
            TextField("s_comfax", "传真：");
            TextField("s_combank", "开户银行：");
            TextField("s_comtax", "税号：");
            Done(Login.s_com != "1");
        }
    }
}
