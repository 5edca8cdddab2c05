/*
 * Lists products with their type and unit-group names joined in, adds one column per custom
 * product field, and opens ProFrm for a row. Deleting first removes the product's units and stock
 * limits and then runs the base delete.
 */
namespace DRAVOTRO
{
    /// <summary>货品资料: products, with their type and unit group; the dialog holds units and stock limits.</summary>
    public class Pro_listFrm : API.ListFrm
    {
        public Pro_listFrm() : base("货品资料", "x_product", "pro_id", "pro_code:货品编号|pro_name:货品名称|pro_spec:规格型号|prosort_name:货品类型|gunit_name:单位组|pro_price:参考价格")
        {
            select = "select a.*, s.prosort_name, g.gunit_name from x_product a left join x_prosort s on s.prosort_id = a.pro_sort left join x_gunit g on g.gunit_id = a.pro_gunit";
            search = "a.pro_code, a.pro_name, a.pro_spec";
            s_add = s_edit = s_del = s_print = Login.s_pro;
            // Reads the same DF_listFrm rows as ProFrm, so the list's pro_diy columns match the
            // dialog's custom fields.
            foreach (System.Data.DataRow r in DF_listFrm.Columns(con, "pro").Rows) AddColumn("pro_diy" + r[0], r[1].ToString());
        }

        protected override API.EditFrm Dialog(int id)
        {
            return new ProFrm(id);
        }

        protected override bool Delete(int id)
        {
            // The product's x_proitem and x_prostock rows are deleted before the product row
            // itself.
            con.getExec("delete from x_proitem where proitem_pro=@p0", id);
            con.getExec("delete from x_prostock where pro_id=@p0", id);
            return base.Delete(id);
        }
    }
}
