using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>销售单 (sort 1, stock out) and 销售退货单 (sort 2, stock back in at cost): the sale bill on the bill base.</summary>
    public partial class SaleFrm
    {
        readonly ToolStripMenuItem tm_yy = new ToolStripMenuItem("引用(&Y)") { Name = "tm_yy" }, tm_yy1 = new ToolStripMenuItem("引用报价单") { Name = "tm_yy1" },
            tm_yy2 = new ToolStripMenuItem("引用销售订单") { Name = "tm_yy2" }, tm_allrebate = new ToolStripMenuItem("整单折扣(&R)") { Name = "tm_allrebate" },
            tm_cc1 = new ToolStripMenuItem("收款(&K)") { Name = "tm_cc1" };

        /// <param name="code">A saved bill's code, or "" for a new one.</param>
        /// <param name="fromcode">The bill its lines come from, if any.</param>
        public SaleFrm(string code, string from, string fromcode, int sort)
            : base(sort == 2 ? "销售退货单" : "销售单", "sale", sort == 2 ? "XT" : "XS", "kcorp", "partner,stock,contact,term",
                "pro_code,pro_name,pro_spec,item_unit,item_pcode,item_begintime,item_endtime,item_amount,item_yprice,item_rebate,item_zprice,item_zmoney,item_taxrate,item_price,item_taxmoney,item_money,item_remark",
                code, sort, sort == 2 ? 1 : -1)
        {
            this.fromcode = fromcode ?? "";
            tm_yy.DropDownItems.AddRange(new ToolStripItem[] { tm_yy1, tm_yy2 });
            menu.Items.AddRange(new ToolStripItem[] { tm_yy, tm_allrebate, tm_cc1 });
        }

        protected override bool AtCost { get { return true; } }

        protected override void Wire()
        {
            dv_grid.CellMouseClick += dv_grid_CellMouseClick;
            dv_grid.SizeChanged += dv_grid_SizeChanged;
            dv_pro.CellClick += dv_pro_CellClick;
            sm_del.Click += sm_del_Click;
            sm_delall.Click += sm_delall_Click;
            ddlstock.DropDownClosed += ddlstock_DropDownClosed;
            ddlkcorp.DropDownClosed += ddlkcorp_DropDownClosed;
            btn_selectcorp.Click += btn_selectcorp_Click;
            txttermtime.Click += txttermtime_Click;
            txttermtime.ValueChanged += txttermtime_ValueChanged;
            KeyDown += saleFrm_KeyDown;
            tm_yy.Click += tm_yy_Click;
            tm_yy1.Click += tm_yy1_Click;
            tm_yy2.Click += tm_yy2_Click;
            tm_allrebate.Click += tm_allrebate_Click;
            tm_cc1.Click += tm_cc1_Click;
            tm_print.Click += tm_print_Click;
            tm_print1.Click += tm_print1_Click;
            tm_print2.Click += tm_print2_Click;
        }
    }
}
