/*
 * Edits one product on the edit-form base, with two extra grids for its units and its lower stock
 * limit per warehouse. The constructor loads both grids from the database. Check validates the
 * fields and both grids, and Saved rewrites both child tables from them by deleting the product's
 * rows and inserting the current ones. Units() and Number() are shared by Check and Saved, so both
 * see the same filtered rows and parsed numbers.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>
    /// 货品: adds (0) or edits a product, its units (x_proitem: rate 1 is the base unit) and its
    /// lower stock limit per warehouse (x_prostock, which the low-stock reminder reads).
    /// </summary>
    public class ProFrm : EditFrm
    {
        /// <summary>
        /// Each field gets its own grid from Grid(), so the changes made later to limits do not
        /// touch units.
        /// </summary>
        readonly DataGridView units = Grid(), limits = Grid();

        static DataGridView Grid()
        {
            return new DataGridView { AllowUserToAddRows = true, RowHeadersWidth = 20, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        }

        public ProFrm(int pro_id) : base(pro_id == 0 ? "新增货品" : "货品资料", "x_product", "pro_id", pro_id)
        {
            TextField("pro_code", "货品编号：");
            TextField("pro_name", "货品名称：");
            TextField("pro_spec", "规格型号：");
            ChoiceField("pro_sort", "货品类型：", Items("select prosort_id, prosort_name from x_prosort order by 1", new ListItem("0", "")));
            ChoiceField("pro_gunit", "单位组：", Items("select gunit_id, gunit_name from x_gunit order by 1", new ListItem("0", "")));
            TextField("pro_price", "参考价格：");
            // Adds one text field per row of DF_listFrm.Columns for "pro", named pro_diy plus the
            // row's first value and labelled with its second, so the field list follows that
            // table.
            foreach (DataRow r in DF_listFrm.Columns(con, "pro").Rows) TextField("pro_diy" + r[0], r[1] + "：");
            units.Columns.Add("proitem_unit", "单位");
            units.Columns.Add("proitem_rate", "换算率");
            // Units load ordered by rate and then id; the 0.#### format shows 12.5000 as 12.5 and
            // 1.0000 as 1.
            foreach (DataRow r in con.getDT("select proitem_unit, proitem_rate from x_proitem where proitem_pro=@p0 order by proitem_rate, proitem_id", id).Rows)
                units.Rows.Add(r[0], Convert.ToDecimal(r[1]).ToString("0.####"));
            Place("计量单位：", units, 100);
            limits.Columns.Add("stock_id", "");
            limits.Columns.Add("stock_name", "仓库");
            limits.Columns.Add("pro_loweramount", "库存下限");
            limits.Columns[0].Visible = false;
            limits.Columns[1].ReadOnly = true;
            limits.AllowUserToAddRows = false;
            // The left join from x_stock gives one row for every warehouse, with an empty cell
            // where no limit is stored; the hidden first column carries stock_id for Saved.
            foreach (DataRow r in con.getDT("select a.stock_id, a.stock_name, b.pro_loweramount from x_stock a left join x_prostock b on b.pro_stock = a.stock_id and b.pro_id = @p0 order by a.stock_id", id).Rows)
                limits.Rows.Add(r[0], r[1], r[2] == DBNull.Value ? "" : Convert.ToDecimal(r[2]).ToString("0.####"));
            Place("库存下限：", limits, 100);
            Done();
        }

        /// <summary>
        /// Returns null for anything that does not parse as a decimal, including a null or empty
        /// cell, which Convert.ToString turns into "", so callers test validity and get the value
        /// in one call.
        /// </summary>
        static decimal? Number(object v)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(v), out d) ? d : (decimal?)null;
        }

        /// <summary>
        /// Skips the grid's new-row placeholder and rows with a blank unit name, so blank lines are
        /// neither checked nor saved.
        /// </summary>
        DataGridViewRow[] Units()
        {
            return units.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && Convert.ToString(r.Cells[0].Value).Trim() != "").ToArray();
        }

        protected override bool Check()
        {
            string code = Controls["pro_code"].Text.Trim();
            // The checks run in order and the first failure wins: code and name present, code
            // unused by any other product, a numeric price (an empty price fails), numeric rates
            // and numeric non-blank limits, then exactly one unit at rate 1. For example, 个 at 1
            // and 箱 at 12 pass, but two units at rate 1 fail.
            string message = code == "" || Controls["pro_name"].Text.Trim() == "" ? "请填写货品编号和名称!"
                : con.getDT("select 1 from x_product where pro_code=@p0 and pro_id<>@p1", code, id).Rows.Count > 0 ? "货品编号已经存在!"
                : Number(Controls["pro_price"].Text) == null ? "参考价格必须是数字!"
                : Units().Any(r => Number(r.Cells[1].Value) == null) || limits.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value).Trim() != "" && Number(r.Cells[2].Value) == null) ? "换算率和库存下限必须是数字!"
                : Units().Count(r => Number(r.Cells[1].Value) == 1) != 1 ? "请设置一个换算率为1的基本单位!" : null;
            if (message == null) return true;
            MessageBox.Show(message);
            return false;
        }

        protected override void Saved()
        {
            // Units are replaced wholesale by deleting and then inserting the filtered rows, so a
            // row removed from the grid disappears from x_proitem.
            con.getExec("delete from x_proitem where proitem_pro=@p0", id);
            foreach (DataGridViewRow r in Units())
                con.getExec("insert into x_proitem (proitem_pro, proitem_unit, proitem_rate) values (@p0, @p1, @p2)", id, Convert.ToString(r.Cells[0].Value).Trim(), Number(r.Cells[1].Value));
            // Limits are replaced the same way; a blank cell writes no row, so clearing a limit
            // deletes it.
            con.getExec("delete from x_prostock where pro_id=@p0", id);
            foreach (DataGridViewRow r in limits.Rows)
                if (Number(r.Cells[2].Value) != null)
                    con.getExec("insert into x_prostock (pro_id, pro_stock, pro_loweramount) values (@p0, @p1, @p2)", id, Convert.ToInt32(r.Cells[0].Value), Number(r.Cells[2].Value));
        }
    }
}
