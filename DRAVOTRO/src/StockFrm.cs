/*
 * An edit dialog for one x_stock row with name, address and remark text fields. Check refuses the
 * save until a name is given.
 */
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>仓库: adds (0) or edits a warehouse, and closes with OK once saved.</summary>
    public class StockFrm : API.EditFrm
    {
        public StockFrm(int stock_id) : base(stock_id == 0 ? "新增仓库" : "仓库资料", "x_stock", "stock_id", stock_id)
        {
            TextField("stock_name", "仓库名称：");
            TextField("stock_add", "地址：");
            TextField("stock_remark", "备注：");
            Done();
        }

        protected override bool Check()
        {
            // Trim makes a name of only spaces count as blank.
            if (Controls["stock_name"].Text.Trim() != "") return true;
            MessageBox.Show("请填写仓库名称!");
            return false;
        }
    }
}
