/*
 * Keeps opening stock rows and mirrors each one into the stock ledger as kind QC, keyed by the row
 * id. Saving an edited row first reverses its earlier QC posting and then posts the current
 * values. Deleting reverses the posting before the row is removed, and a refusal from the ledger
 * stops the delete. In both paths the ledger's refusal text is shown to the user.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>货品库存初使化: opening stock per product and warehouse, each row posted to the stock ledger (kind QC).</summary>
    public class Stockinit_listFrm : ListFrm
    {
        public Stockinit_listFrm() : base("货品库存初使化", "x_stockinit", "stockinit_id", "pro_code:货品编号|pro_name:货品名称|stock_name:仓库|stockinit_amount:数量|stockinit_price:单价|stockinit_date:日期")
        {
            select = "select a.*, p.pro_code, p.pro_name, s.stock_name from x_stockinit a left join x_product p on p.pro_id = a.stockinit_pro left join x_stock s on s.stock_id = a.stockinit_stock";
            search = "p.pro_code, p.pro_name, s.stock_name";
            s_add = s_edit = s_del = s_print = Login.s_stockinit;
        }

        protected override EditFrm Dialog(int id)
        {
            return new StockinitFrm(id);
        }

        protected override bool Delete(int id)
        {
            // Reverses this row's QC posting, dated today. A non-null result is the ledger's
            // reason for refusing.
            string refusal = Ledger.Reverse(con, "QC", id.ToString(), DateTime.Now.ToString("yyyy-MM-dd"));
            if (refusal != null)
            {
                MessageBox.Show(refusal);
                return false;
            }
            // The row is deleted only after the reversal returned null.
            return base.Delete(id);
        }
    }

    /// <summary>期初库存: one product's opening amount and price in one warehouse.</summary>
    public class StockinitFrm : EditFrm
    {
        public StockinitFrm(int id) : base("期初库存", "x_stockinit", "stockinit_id", id)
        {
            ChoiceField("stockinit_pro", "货品：", Items("select pro_id, pro_code || ' ' || pro_name from x_product order by pro_code"));
            ChoiceField("stockinit_stock", "仓库：", Items("select stock_id, stock_name from x_stock order by stock_id"));
            TextField("stockinit_amount", "数量：");
            TextField("stockinit_price", "单价：");
            DateField("stockinit_date", "日期：");
            Done();
        }

        protected override bool Check()
        {
            decimal d;
            // Product and warehouse must be chosen and the amount must be a number above zero. The
            // price only has to parse, so zero or a negative price passes.
            if (((ComboBox)Controls["stockinit_pro"]).SelectedValue != null && ((ComboBox)Controls["stockinit_stock"]).SelectedValue != null
                && decimal.TryParse(Controls["stockinit_amount"].Text, out d) && d > 0 && decimal.TryParse(Controls["stockinit_price"].Text, out d)) return true;
            MessageBox.Show("请选择货品和仓库，并填写数量和单价!");
            return false;
        }

        protected override void Saved()
        {
            // Both the reversal and the new posting use this date from the date field.
            string date = Value(Controls["stockinit_date"]).ToString();
            // row is null for a new record, which has nothing to reverse. An edited record
            // reverses its old posting first, so its old amount is not counted next to the new
            // one.
            string refusal = row == null ? null : Ledger.Reverse(con, "QC", id.ToString(), date);
            // Because of ??, Post runs only when the reversal returned null; a reversal refusal is
            // kept and nothing is posted.
            refusal = refusal ?? Ledger.Post(con, "QC", id.ToString(), date, new[] { new Ledger.Line {
                // Amount and price are parsed again from the text that Check already validated.
                pro = int.Parse(Value(Controls["stockinit_pro"]).ToString()), stock = int.Parse(Value(Controls["stockinit_stock"]).ToString()),
                amount = decimal.Parse(Controls["stockinit_amount"].Text), price = decimal.Parse(Controls["stockinit_price"].Text) } });
            if (refusal != null) MessageBox.Show(refusal);
        }
    }
}
