/*
 * Lists x_stock rows, searchable by name and address, with one Login value set for add, edit,
 * delete and print. Rows open in StockFrm.
 */
namespace DRAVOTRO
{
    /// <summary>仓库资料: the warehouses.</summary>
    public class Stock_listFrm : API.ListFrm
    {
        public Stock_listFrm() : base("仓库资料", "x_stock", "stock_id", "stock_name:仓库名称|stock_add:地址|stock_remark:备注")
        {
            search = "a.stock_name, a.stock_add";
            s_add = s_edit = s_del = s_print = Login.s_stock;
        }

        protected override API.EditFrm Dialog(int id)
        {
            return new StockFrm(id);
        }
    }
}
