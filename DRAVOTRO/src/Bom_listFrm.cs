/*
 * Lists bill-of-materials rows with product and part codes and names, joining x_product twice, and
 * edits each row in BomFrm. BomFrm picks both the product and the part from one product list. It
 * accepts a row only when both are chosen, they differ, and the quantity is a positive decimal.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>物料清单: the parts of a product with their quantities, which assembly and dismantling use.</summary>
    public class Bom_listFrm : ListFrm
    {
        public Bom_listFrm() : base("物料清单", "x_bom", "bom_id", "pro_code:货品编号|pro_name:货品名称|part_code:物料编号|part_name:物料名称|bom_amount:用量")
        {
            select = "select a.*, p.pro_code, p.pro_name, q.pro_code as part_code, q.pro_name as part_name from x_bom a left join x_product p on p.pro_id = a.bom_pro left join x_product q on q.pro_id = a.bom_part";
            search = "p.pro_code, p.pro_name, q.pro_code, q.pro_name";
            // The single right Login.s_bom gates add, edit, delete and print alike.
            s_add = s_edit = s_del = s_print = Login.s_bom;
        }

        protected override EditFrm Dialog(int id)
        {
            return new BomFrm(id);
        }
    }

    /// <summary>物料: one part of a product and its quantity per unit of the product.</summary>
    public class BomFrm : EditFrm
    {
        public BomFrm(int id) : base("物料清单", "x_bom", "bom_id", id)
        {
            // Each item's text is the code and name joined by a space through SQL concatenation.
            ListItem[] products = Items("select pro_id, pro_code || ' ' || pro_name from x_product order by pro_code");
            ChoiceField("bom_pro", "货品：", products);
            // The part field gets a shallow copy of the array; the ListItem objects themselves are
            // shared.
            ChoiceField("bom_part", "物料：", (ListItem[])products.Clone());
            TextField("bom_amount", "用量：");
            Done();
        }

        protected override bool Check()
        {
            decimal d;
            object pro = Value(Controls["bom_pro"]), part = Value(Controls["bom_part"]);
            // A quantity of 0.5 passes, while 0, -1 or non-numeric text fails; pro.Equals(part)
            // stops a product from being its own part.
            if (pro != null && part != null && !pro.Equals(part) && decimal.TryParse(Controls["bom_amount"].Text, out d) && d > 0) return true;
            MessageBox.Show("请选择货品和另一货品作物料，并填写用量!");
            return false;
        }
    }
}
