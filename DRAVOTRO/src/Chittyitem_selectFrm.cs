/*
 * Loads every line of the customer's tallied bills of the given kind into a multi-select grid,
 * sorted by bill code and then line id; the table names are built from kind. On OK, the selected
 * rows are copied in grid order into a table with the same schema and passed to MainForm.AddLines.
 * The first picked row's bill code then becomes MainForm.fromcode.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>
    /// 引用单据: the lines of a customer's tallied quotations ("quote") or sale orders
    /// ("saleorder"); the picked lines go into MainForm's grid, and the bill they came from becomes its fromcode.
    /// </summary>
    public class Chittyitem_selectFrm : API.GridFrm
    {
        public API.BillFrm MainForm;
        readonly DataTable lines;

        public Chittyitem_selectFrm(string from, string a1, string kind, string a3, string kcorp)
            : base(kind == "quote" ? "引用报价单" : "引用销售订单", "code:单号|date:日期|pro_code:货品编号|pro_name:货品名称|item_unit:单位|item_amount:数量|item_yprice:单价|item_rebate:折扣(%)")
        {
            dv_grid.MultiSelect = true;
            lines = con.getDT("select b." + kind + "_code as code, b." + kind + "_date as date, a.*, p.pro_code, p.pro_name, p.pro_spec from x_" + kind + "item a join x_" + kind + " b on b." + kind + "_code = a." + kind + "_code"
                + " left join x_product p on p.pro_id = a.pro_id where b." + kind + "_kcorp = @p0 and b." + kind + "_tally = '1' order by b." + kind + "_code, a.item_id", int.Parse(kcorp));
            dv_grid.DataSource = lines;
            Button btn_ok = new Button { Name = "btn_ok", Text = "确定", Dock = DockStyle.Bottom };
            btn_ok.Click += btn_ok_Click;
            Controls.Add(btn_ok);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Sorting by row index keeps grid order rather than selection order, and DataBoundItem
            // gives the DataRowView behind each grid row.
            DataRow[] picked = dv_grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
            if (picked.Length == 0) { MessageBox.Show("请选择要引用的货品!"); return; }
            // Clone copies only the schema, and ImportRow then copies each picked row, which still
            // belongs to lines.
            DataTable t = lines.Clone();
            foreach (DataRow r in picked) t.ImportRow(r);
            // The caller must set MainForm before OK is clicked.
            MainForm.AddLines(t);
            // When lines from two bills are picked, the bill that comes first in grid order
            // supplies the code.
            MainForm.fromcode = picked[0]["code"].ToString();
            Close();
        }
    }
}
