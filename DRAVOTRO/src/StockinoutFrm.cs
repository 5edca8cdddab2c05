/*
 * A stock in/out bill with a type drop-down in its head that drives the base's sort and sign.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>出入库单: stock in at its price (入库, sort 1) or out (出库, sort 2).</summary>
    public class StockinoutFrm : BillFrm
    {
        readonly ComboBox ddlsort = new ComboBox { Name = "ddlsort", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value" };

        public StockinoutFrm(string code, string a1, string a2) : base("出入库单", "stoinout", "CR", null, "stock", StockColumns, code, 1, 1)
        {
            Head("类型：", ddlsort);
            ddlsort.DataSource = new[] { new ListItem("1", "入库"), new ListItem("2", "出库") };
            // Picking 出库 (value 2) sets sign to -1; 入库 (value 1) sets it to 1.
            ddlsort.SelectedIndexChanged += (s, e) => { sort = int.Parse(ddlsort.SelectedValue.ToString()); sign = sort == 2 ? -1 : 1; };
        }

        protected override void Bandbill()
        {
            base.Bandbill();
            // Shows a loaded bill's sort in the drop-down. When this changes the index, the
            // handler runs again and resets sign to match.
            ddlsort.SelectedValue = sort.ToString();
        }
    }
}
