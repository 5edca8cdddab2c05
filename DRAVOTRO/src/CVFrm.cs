using System;
using System.Data;

namespace DRAVOTRO
{
    /// <summary>往来核销: a customer's receivable set against the payable to the supplier of the same name (a partner that is both).</summary>
    public class CVFrm : API.CashFrm
    {
        public CVFrm(string code) : base("往来核销", "cv", "HX", "kcorp", "partner", "摘要", code) { }

        DataTable Supplier()
        {
            return con.getDT("select c.corp_id from x_corp c join x_kcorp k on k.kcorp_name = c.corp_name where k.kcorp_id = @p0", int.Parse(Convert.ToString(ddlkcorp.SelectedValue ?? "0")));
        }

        protected override string Check()
        {
            return base.Check() ?? (Supplier().Rows.Count == 0 ? "该客户没有同名的供应商，不能核销!" : null);
        }

        protected override void Saved()
        {
            con.getExec("update x_cv set cv_corp=@p0 where cv_code=@p1", Supplier().Rows[0][0], code);
        }
    }
}
