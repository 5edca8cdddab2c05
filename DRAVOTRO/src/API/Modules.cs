using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 模块: the screens each module offers, as "label:key" entries. A key that names a MainFrm menu
    /// item opens it as that item does (with its rights); any other key is a LoadForm name, routed
    /// as WorkspaceFrm routes it: into the host's txtformname, then a click of button1.
    /// </summary>
    public static class Modules
    {
        public const string Oa = "内部公告:tmnewslist|我的消息:tminsmslist|已发消息:insms_listsend|手机群发短信:tmsendsms|所有计划:tm_splan|下属计划:tmxplan|我的计划:tmmyplan|所有任务:task_list|我创建的任务:tmmycreatetask|分配给我的任务:tmmytask|我负责的任务:tmfztask|所有日报:tmsaffair|下属日报:tmxaffair|我的日报:tmmyaffair|所有文档:tmfile|我上传的文档:tmmyfile|共享给我的文档:tmpublicfile|我的申请:tmmyapply|经我审批:tmapprove|员工档案管理:tmstaff";
        public const string Buy = "新增供应商:tm_addcorp|供应商管理:tm_corplist|请购单:tm_buyq|请购单列表:buyqlist|未审核请购单:notallybuyqlist|已审核请购单:tallybuyqlist|采购订单:tm_buyorder|采购订单列表:buyorderlist|未审核采购订单:notallybuyorderlist|已审核采购订单:tallybuyorderlist|采购单:tm_buy|采购退货:tm_buyout|采购单列表:buylist|未审核采购单:notallybuylist|已审核采购单:tallybuylist|采购费用分摊:tm_buyft|采购费用分摊列表:buyftlist|未审核采购费用分摊:notallybuyftlist|已审核采购费用分摊:tallybuyftlist|采购订单明细表:tmbuyorderitem|采购单明细表:tmbuyitem";
        public const string Sale = "新增客户:tmkcorp|客户资料:tmkcorplist|联系人管理:tmlinkmanlist|售前跟踪:tmlink|售前跟踪列表:linklist|报价单:tmquote|报价单列表:quotelist|未审核报价单:notallyquotelist|已审核报价单:tallyquotelist|销售订单:tmsaleorder|销售订单列表:saleorderlist|销售单:tmsale|销售退货:tmsaleout|销售单列表:salelist|未审核销售单:notallysalelist|已审核销售单:tallysalelist|销售费用分摊:tmsaleft|销售费用分摊列表:saleftlist|未审核销售费用分摊:notallysaleftlist|已审核销售费用分摊:tallysaleftlist|订单追溯:tmorderzz|售后服务:tmservice|售后服务列表:servicelist|售后派单管理:tmhandlelist|销售订单明细表:tmsaleorderitem|销售单明细表:tmsaleitem|销售毛利明细表:tmprofititem|要货周期提醒:tmyhzq|要货需求:tmjhxq|客户信息统计:tmkcorprpt";
        public const string Stock = "货品资料:tmpro|仓库资料:tmstock|领料单:tmreqpro|领料单列表:reqprolist|退料单:tmoutpro|退料单列表:outprolist|调拨单:tmstomove|调拨单列表:stomovelist|调价单:tmupdateprice|调价单列表:updatepricelist|报损单:tmprobad|报损单列表:stobadlist|盘点单:tmstocheck|盘点单列表:stochecklist|组装单:tmassemble|组装单列表:assemblelist|拆卸单:tmdismantle|拆卸单列表:dismantlelist|其他收货单:tmotherstockin|其他收货单列表:stootherinlist|其他发货单:tmotherstockout|其他发货单列表:stootheroutlist|出入库单列表:stoinoutlist|成本分摊:tmcostsharelist|库存查询:stockshow|出入库明细:stockitem|库存表:tmzmstockshow|库存明细表:tmzmstockitem|货品分仓表:tmstockfc|货品批次汇总表:tmstockpc|货品保值期清单:tmquadate|货品补货提醒:tmstoawoke";
        public const string Cash = "收款单:tm_collection|收款单列表:collectionlist|付款单:tmpayment|付款单列表:paymentlist|往来核销:tmcv|往来核销列表:cvlist|其他收入:tmincome|其他收入列表:incomelist|费用支出:tmpayout|费用支出列表:payoutlist|银行存取款:tmbankinout|银行存取款列表:bankinoutlist|收款单汇总表:tmcollectionsum|收款单明细表:tmcollectionitem|付款单汇总表:tmpaymentsum|付款单明细表:tmpaymentitem|应收款明细表:tmysitem|应付款明细表:tmyfitem";
        public const string Gz = "工资项:tmgzx|工资公式:tmgzgs|基本工资:tmgzbase|计件工资:tmjjgz|计件工资记录:jjgzlist|计时工资:tmjsgz|计时工资记录:jsgzlist|提成工资:tmtcgz|个人所得税:tmincometax|工资录入:tmgz|工资表:gzlist|工资支付:tmgzzf";
        public const string Sys = "基本配置:tmbaseset|个性设置:tmsysdiy|公司信息:tmcom|部门设置:tmdept|员工类别:tmstaffsort|员工档案管理:tmstaff|操作员管理:tmlogonset|角色及权限设置:tmsetrole|日志管理:tmlog|数据备份:tmbackup|数据还原:tmrestore|系统初使化:tmDatabegin|月结:tmmcount|密码修改:tmupdatepwd|货品类型:tmprosort|单位组:tmgunit|计量单位:tmunit|物料清单:tmbom|工序:tmgx|车间:tmfarm|货品库存初使化:tmstocinitlist|客户类型:tmkcorpsort|客户来源:tmsource|行业设置:tmindustry|省/地区设置:tmarea|城市设置:tmcity|售前跟踪阶段设置:tmphase|售后服务类型:tmservicesort|客户自定义列设置:tmkcorpdiy|货品自定列:tmprodiy|支付方式:tmpaysort|银行账户:tmbank|其他收入项目:tmincomesort|费用支出项目:tmpayoutsort|配送方式:tmtransort|文档类型:tmfilesort|审批申请类型:tmapplysort";

        /// <summary>The (label, key) pairs of a module.</summary>
        public static IEnumerable<string[]> Entries(string module)
        {
            foreach (string entry in module.Split('|')) yield return entry.Split(':');
        }

        /// <summary>The main window that holds the control, or null.</summary>
        static Control Host(Control from)
        {
            while (from != null && from.Controls["txtformname"] == null) from = from.Parent;
            return from;
        }

        /// <summary>The menu item of that name in the host's menu, searched through every submenu.</summary>
        public static ToolStripItem MenuItem(Control host, string key)
        {
            return Find(((MenuStrip)host.Controls["menuStrip1"]).Items, key);
        }

        static ToolStripItem Find(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                ToolStripItem found = i.Name == key ? i : m == null ? null : Find(m.DropDownItems, key);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Whether the user may open the entry: its menu item is enabled, or it is a LoadForm name.</summary>
        public static bool Allowed(Control from, string key)
        {
            Control host = Host(from);
            ToolStripItem item = host == null ? null : MenuItem(host, key);
            return item == null || item.Enabled;
        }

        /// <summary>Opens the screen of an entry from a control inside the main window.</summary>
        public static void Open(Control from, string key)
        {
            Control host = Host(from);
            if (host == null) return;
            ToolStripItem item = MenuItem(host, key);
            if (item != null)
            {
                if (item.Enabled) item.PerformClick();
                else MessageBox.Show("无相关权限!");
                return;
            }
            host.Controls["txtformname"].Text = key;
            ((Button)host.Controls["button1"]).PerformClick();
        }
    }

    /// <summary>A module overview (OAavFrm, BuyavFrm, ...): a button for each screen of the module.</summary>
    public class ModuleFrm : Form
    {
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(20), AutoScroll = true };

        public ModuleFrm(string title, string module)
        {
            Text = title;
            BackColor = Color.White;
            foreach (string[] e in Modules.Entries(module))
            {
                Button b = new Button { Text = e[0], Name = e[1], Size = new Size(130, 40), Margin = new Padding(8) };
                b.Click += (s, a) => Modules.Open(this, ((Control)s).Name);
                buttons.Controls.Add(b);
            }
            Controls.Add(buttons);
            Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 40, Font = new Font(Font.FontFamily, 14, FontStyle.Bold), Padding = new Padding(20, 10, 0, 0) });
        }

        /// <summary>A screen the user has no right to is shown disabled.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (Control b in buttons.Controls) b.Enabled = Modules.Allowed(this, b.Name);
        }
    }

    /// <summary>A module's tree in the left module bar (BuymenuFrm, ...): a node for each screen.</summary>
    public class ModuleMenu : UserControl
    {
        public ModuleMenu(string module)
        {
            TreeView tree = new TreeView { Name = "tree", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, ItemHeight = 20 };
            foreach (string[] e in Modules.Entries(module)) tree.Nodes.Add(e[1], e[0]);
            tree.NodeMouseClick += (s, e) => Modules.Open(this, e.Node.Name);
            Controls.Add(tree);
        }
    }
}
