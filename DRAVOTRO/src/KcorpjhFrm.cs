/*
 * Lists customers' demand plans, each joined to its customer and, when set, its product, and opens
 * JhFrm to add or edit one. One right covers add, edit, delete and print. Filter narrows rows to
 * customers in the user's salesman scope and, unless the form's customer id is 0, to that one
 * customer.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>要货需求: customers' demand plans (customer, product, amount, date); 0 lists every customer's.</summary>
    public class KcorpjhFrm : ListFrm
    {
        readonly int kcorp;

        public KcorpjhFrm(int kcorp) : base("要货需求", "x_kcorpjh", "kcorpjh_id", "kcorp_name:客户|pro_code:货品编号|pro_name:货品名称|kcorpjh_amount:数量|kcorpjh_date:要货日期|kcorpjh_remark:备注")
        {
            this.kcorp = kcorp;
            select = "select a.*, b.kcorp_name, b.kcorp_man, p.pro_code, p.pro_name from x_kcorpjh a join x_kcorp b on b.kcorp_id = a.kcorpjh_kcorp left join x_product p on p.pro_id = a.kcorpjh_pro";
            search = "b.kcorp_name, p.pro_code, p.pro_name";
            s_add = s_edit = s_del = s_print = Login.s_jhxq;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            // The returned text calls this value @p2, so it has to be the third entry in args.
            // With kcorp 0 the test @p2 = 0 holds and every customer in scope passes.
            args.Add(kcorp);
            return Kcorp_listFrm.KcorpScope("b.kcorp_man") + " and (@p2 = 0 or a.kcorpjh_kcorp = @p2)";
        }

        protected override EditFrm Dialog(int id)
        {
            return new JhFrm(id);
        }

        class JhFrm : EditFrm
        {
            public JhFrm(int id) : base("要货需求", "x_kcorpjh", "kcorpjh_id", id)
            {
                ChoiceField("kcorpjh_kcorp", "客户：", Items("select kcorp_id, kcorp_name from x_kcorp order by kcorp_name"));
                ChoiceField("kcorpjh_pro", "货品：", Items("select pro_id, pro_code || ' ' || pro_name from x_product order by pro_code"));
                TextField("kcorpjh_amount", "数量：");
                DateField("kcorpjh_date", "要货日期：");
                TextField("kcorpjh_remark", "备注：");
                Done();
            }

            protected override bool Check()
            {
                decimal d;
                // A plan needs a customer, a product and an amount that parses as a decimal above
                // zero, so "0", "-1" and "abc" all fail.
                if (Value(Controls["kcorpjh_kcorp"]) != null && Value(Controls["kcorpjh_pro"]) != null && decimal.TryParse(Controls["kcorpjh_amount"].Text, out d) && d > 0) return true;
                MessageBox.Show("请选择客户和货品，并填写数量!");
                return false;
            }
        }
    }
}
