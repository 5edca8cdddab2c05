/*
 * Edits the roles stored in table x_setrole and the 283 permission flags of each role. On load the
 * scope dropdown is filled, the role list is read into the grid, and the selected role's flags are
 * pushed onto the checkbox tree; clicking a grid cell repeats that last step. The tree's leaves,
 * taken in depth-first order, line up one-to-one with the flag columns in both the SELECT of
 * getrole and the UPDATE of btn_save_Click, so any change to the tree, either query or the table
 * must keep all three in the same order. Add, rename and delete touch only the role name and
 * scope, then reload the grid and tree. The check field coordinates the AfterCheck handlers so
 * that cascading a checkbox down to children and up to parents does not push states back onto
 * siblings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using ComponentFactory.Krypton.Toolkit;

namespace DRAVOTRO
{
    /// <summary>
    /// 角色及权限
    /// </summary>
    public class OPerFrm : Form
    {
        /// <summary>
        /// Database helper shared by every handler: getDT and getDS run queries and return their
        /// results, getExec runs insert, update and delete statements.
        /// </summary>
        API.DataBaseConn con = new API.DataBaseConn();
        /// <summary>
        /// Set true by setchild once it has pushed a node's state to its children, so the
        /// AfterCheck events raised while setparent updates ancestors skip setchild and leave those
        /// ancestors' other children untouched; treeNode_AfterCheck resets it to false.
        /// </summary>
        bool check = false;
        /// <summary>
        /// Reused by the query-building handlers in this form; getrole declares its own local of
        /// the same name instead of using this field.
        /// </summary>
        private string strsql; /*定义SQL语句*/

        public OPerFrm()
        {
            InitializeComponent();
            // Only the three designer columns are shown; they bind to the query's s_id, s_name and
            // s_sort through DataPropertyName, and the code reads them back by position as
            // Cells[0], Cells[1] and Cells[2].
            this.dv_grid.AutoGenerateColumns = false; 
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the permission tree: nine top-level areas holding leaf permissions, groups of
        /// leaves, or both. The code locates each leaf only by its position in a depth-first walk,
        /// never by Name or Text, so reordering, adding or removing nodes here shifts every saved
        /// and loaded flag. The Checked = true presets on three nodes stay in effect until getrole
        /// applies a role's flags.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("查看供应商");
            TreeNode treeNode2 = new TreeNode("添加供应商");
            TreeNode treeNode3 = new TreeNode("修改供应商");
            TreeNode treeNode4 = new TreeNode("删除供应商");
            TreeNode treeNode5 = new TreeNode("导出、打印供应商");
            TreeNode treeNode6 = new TreeNode("供应商资料管理", new TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4, treeNode5 });
            TreeNode treeNode7 = new TreeNode("查看请购单");
            TreeNode treeNode8 = new TreeNode("添加请购单");
            TreeNode treeNode9 = new TreeNode("修改购单");
            TreeNode treeNode10 = new TreeNode("删除请购单");
            TreeNode treeNode11 = new TreeNode("导出、打印请购单");
            TreeNode treeNode12 = new TreeNode("审核请购单");
            TreeNode treeNode13 = new TreeNode("反审核");
            TreeNode treeNode14 = new TreeNode("请购单", new TreeNode[] { treeNode7, treeNode8, treeNode9, treeNode10, treeNode11, treeNode12, treeNode13 });
            TreeNode treeNode15 = new TreeNode("查看采购订单");
            TreeNode treeNode16 = new TreeNode("添加采购订单");
            TreeNode treeNode17 = new TreeNode("修改采购订单");
            TreeNode treeNode18 = new TreeNode("删除采购订单");
            TreeNode treeNode19 = new TreeNode("导出、打印采购订单");
            TreeNode treeNode20 = new TreeNode("审核采购单");
            TreeNode treeNode21 = new TreeNode("反审核采购订单");
            TreeNode treeNode22 = new TreeNode("采购订单", new TreeNode[] { treeNode15, treeNode16, treeNode17, treeNode18, treeNode19, treeNode20, treeNode21 });
            TreeNode treeNode23 = new TreeNode("查看采购单");
            TreeNode treeNode24 = new TreeNode("添加采购单");
            TreeNode treeNode25 = new TreeNode("修改采购单");
            TreeNode treeNode26 = new TreeNode("删除采购单");
            TreeNode treeNode27 = new TreeNode("导出、打印采购单");
            TreeNode treeNode28 = new TreeNode("审核采购单");
            TreeNode treeNode29 = new TreeNode("反审核采购单");
            TreeNode treeNode30 = new TreeNode("采购单", new TreeNode[] { treeNode23, treeNode24, treeNode25, treeNode26, treeNode27, treeNode28, treeNode29 });
            TreeNode treeNode31 = new TreeNode("查看采购费用分摊");
            TreeNode treeNode32 = new TreeNode("添加采购费用分摊");
            TreeNode treeNode33 = new TreeNode("修改采购费用分摊");
            TreeNode treeNode34 = new TreeNode("删除采购费用分摊");
            TreeNode treeNode35 = new TreeNode("导出、打印采购费用分摊");
            TreeNode treeNode36 = new TreeNode("审核采购费用分摊");
            TreeNode treeNode37 = new TreeNode("反审核采购费用分摊");
            TreeNode treeNode38 = new TreeNode("采购费用分摊", new TreeNode[] { treeNode31, treeNode32, treeNode33, treeNode34, treeNode35, treeNode36, treeNode37 });
            TreeNode treeNode39 = new TreeNode("采购管理", new TreeNode[] { treeNode6, treeNode14, treeNode22, treeNode30, treeNode38 });
            TreeNode treeNode40 = new TreeNode("查看客户资料");
            TreeNode treeNode41 = new TreeNode("添加客户资料");
            TreeNode treeNode42 = new TreeNode("修改客户资料");
            TreeNode treeNode43 = new TreeNode("删除客户资料");
            TreeNode treeNode44 = new TreeNode("导出、打印客户资料");
            TreeNode treeNode45 = new TreeNode("分配客户");
            TreeNode treeNode46 = new TreeNode("客户资料管理", new TreeNode[] { treeNode40, treeNode41, treeNode42, treeNode43, treeNode44, treeNode45 });
            TreeNode treeNode47 = new TreeNode("查看售前跟踪");
            TreeNode treeNode48 = new TreeNode("添加售前跟踪");
            TreeNode treeNode49 = new TreeNode("修改售前跟踪");
            TreeNode treeNode50 = new TreeNode("删除售前跟踪");
            TreeNode treeNode51 = new TreeNode("导出、打印售前跟踪");
            TreeNode treeNode52 = new TreeNode("售前跟踪", new TreeNode[] { treeNode47, treeNode48, treeNode49, treeNode50, treeNode51 });
            TreeNode treeNode53 = new TreeNode("查看报价单");
            TreeNode treeNode54 = new TreeNode("添加报价单");
            TreeNode treeNode55 = new TreeNode("修改报价单");
            TreeNode treeNode56 = new TreeNode("删除报价单");
            TreeNode treeNode57 = new TreeNode("导出、打印报价单");
            TreeNode treeNode58 = new TreeNode("审核报价单");
            TreeNode treeNode59 = new TreeNode("反审核报价单");
            TreeNode treeNode60 = new TreeNode("报价单", new TreeNode[] { treeNode53, treeNode54, treeNode55, treeNode56, treeNode57, treeNode58, treeNode59 });
            TreeNode treeNode61 = new TreeNode("查看销售订单");
            TreeNode treeNode62 = new TreeNode("添加销售订单");
            TreeNode treeNode63 = new TreeNode("修改销售订单");
            TreeNode treeNode64 = new TreeNode("删除销售订单");
            TreeNode treeNode65 = new TreeNode("导出、打印销售订单");
            TreeNode treeNode66 = new TreeNode("审核销售单");
            TreeNode treeNode67 = new TreeNode("反审核销售订单");
            TreeNode treeNode68 = new TreeNode("查看订单追溯");
            TreeNode treeNode69 = new TreeNode("编辑订单追溯");
            TreeNode treeNode70 = new TreeNode("销售订单", new TreeNode[] { treeNode61, treeNode62, treeNode63, treeNode64, treeNode65, treeNode66, treeNode67, treeNode68, treeNode69 });
            TreeNode treeNode71 = new TreeNode("查看销售单");
            TreeNode treeNode72 = new TreeNode("添加销售单");
            TreeNode treeNode73 = new TreeNode("修改销售单");
            TreeNode treeNode74 = new TreeNode("删除销售单");
            TreeNode treeNode75 = new TreeNode("导出、打印销售单");
            TreeNode treeNode76 = new TreeNode("审核销售单");
            TreeNode treeNode77 = new TreeNode("反审核销售单");
            TreeNode treeNode78 = new TreeNode("销售单", new TreeNode[] { treeNode71, treeNode72, treeNode73, treeNode74, treeNode75, treeNode76, treeNode77 });
            TreeNode treeNode79 = new TreeNode("查看售后服务");
            TreeNode treeNode80 = new TreeNode("添加售后服务");
            TreeNode treeNode81 = new TreeNode("修改售后服务");
            TreeNode treeNode82 = new TreeNode("删除售后服务");
            TreeNode treeNode83 = new TreeNode("导出、打印售后服务");
            TreeNode treeNode84 = new TreeNode("售后派单");
            TreeNode treeNode85 = new TreeNode("售后处理记录");
            TreeNode treeNode86 = new TreeNode("售后评价");
            TreeNode treeNode87 = new TreeNode("售后服务", new TreeNode[] { treeNode79, treeNode80, treeNode81, treeNode82, treeNode83, treeNode84, treeNode85, treeNode86 });
            TreeNode treeNode88 = new TreeNode("查看销售费用分摊");
            TreeNode treeNode89 = new TreeNode("添加销售费用分摊");
            TreeNode treeNode90 = new TreeNode("修改销售费用分摊");
            TreeNode treeNode91 = new TreeNode("删除销售费用分摊");
            TreeNode treeNode92 = new TreeNode("导出打印销售费用分摊");
            TreeNode treeNode93 = new TreeNode("审核销售费用分摊");
            TreeNode treeNode94 = new TreeNode("反审核销售费用分摊");
            TreeNode treeNode95 = new TreeNode("销售费用分摊", new TreeNode[] { treeNode88, treeNode89, treeNode90, treeNode91, treeNode92, treeNode93, treeNode94 });
            TreeNode treeNode96 = new TreeNode("销售管理", new TreeNode[] { treeNode46, treeNode52, treeNode60, treeNode70, treeNode78, treeNode87, treeNode95 });
            TreeNode treeNode97 = new TreeNode("查看领料单");
            TreeNode treeNode98 = new TreeNode("添加领料单");
            TreeNode treeNode99 = new TreeNode("修改领料单");
            TreeNode treeNode100 = new TreeNode("删除领料单");
            TreeNode treeNode101 = new TreeNode("导出、打印领料单");
            TreeNode treeNode102 = new TreeNode("审核领料单");
            TreeNode treeNode103 = new TreeNode("反审核领料单");
            TreeNode treeNode104 = new TreeNode("领料单", new TreeNode[] { treeNode97, treeNode98, treeNode99, treeNode100, treeNode101, treeNode102, treeNode103 });
            TreeNode treeNode105 = new TreeNode("查看退料单");
            TreeNode treeNode106 = new TreeNode("添加退料单");
            TreeNode treeNode107 = new TreeNode("修改退料单");
            TreeNode treeNode108 = new TreeNode("删除退料单");
            TreeNode treeNode109 = new TreeNode("导出、打印退料单");
            TreeNode treeNode110 = new TreeNode("审核退料单");
            TreeNode treeNode111 = new TreeNode("反审核退料单");
            TreeNode treeNode112 = new TreeNode("退料单", new TreeNode[] { treeNode105, treeNode106, treeNode107, treeNode108, treeNode109, treeNode110, treeNode111 });
            TreeNode treeNode113 = new TreeNode("查看调拨单");
            TreeNode treeNode114 = new TreeNode("添加调拨单");
            TreeNode treeNode115 = new TreeNode("修改调拨单");
            TreeNode treeNode116 = new TreeNode("删除调拨单");
            TreeNode treeNode117 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode118 = new TreeNode("审核调拨单");
            TreeNode treeNode119 = new TreeNode("反审核调拨单");
            TreeNode treeNode120 = new TreeNode("库存调拨", new TreeNode[] { treeNode113, treeNode114, treeNode115, treeNode116, treeNode117, treeNode118, treeNode119 });
            TreeNode treeNode121 = new TreeNode("查看调拨单");
            TreeNode treeNode122 = new TreeNode("添加调拨单");
            TreeNode treeNode123 = new TreeNode("修改调拨单");
            TreeNode treeNode124 = new TreeNode("删除调拨单");
            TreeNode treeNode125 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode126 = new TreeNode("审核调拨单");
            TreeNode treeNode127 = new TreeNode("反审核调拨单");
            TreeNode treeNode128 = new TreeNode("调价单", new TreeNode[] { treeNode121, treeNode122, treeNode123, treeNode124, treeNode125, treeNode126, treeNode127 });
            TreeNode treeNode129 = new TreeNode("查看调拨单");
            TreeNode treeNode130 = new TreeNode("添加调拨单");
            TreeNode treeNode131 = new TreeNode("修改调拨单");
            TreeNode treeNode132 = new TreeNode("删除调拨单");
            TreeNode treeNode133 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode134 = new TreeNode("审核调拨单");
            TreeNode treeNode135 = new TreeNode("反审核调拨单");
            TreeNode treeNode136 = new TreeNode("报损单", new TreeNode[] { treeNode129, treeNode130, treeNode131, treeNode132, treeNode133, treeNode134, treeNode135 });
            TreeNode treeNode137 = new TreeNode("查看调拨单");
            TreeNode treeNode138 = new TreeNode("添加调拨单");
            TreeNode treeNode139 = new TreeNode("修改调拨单");
            TreeNode treeNode140 = new TreeNode("删除调拨单");
            TreeNode treeNode141 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode142 = new TreeNode("审核调拨单");
            TreeNode treeNode143 = new TreeNode("反审核调拨单");
            TreeNode treeNode144 = new TreeNode("盘点单", new TreeNode[] { treeNode137, treeNode138, treeNode139, treeNode140, treeNode141, treeNode142, treeNode143 });
            TreeNode treeNode145 = new TreeNode("查看调拨单");
            TreeNode treeNode146 = new TreeNode("添加调拨单");
            TreeNode treeNode147 = new TreeNode("修改调拨单");
            TreeNode treeNode148 = new TreeNode("删除调拨单");
            TreeNode treeNode149 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode150 = new TreeNode("审核调拨单");
            TreeNode treeNode151 = new TreeNode("反审核调拨单");
            TreeNode treeNode152 = new TreeNode("组装单", new TreeNode[] { treeNode145, treeNode146, treeNode147, treeNode148, treeNode149, treeNode150, treeNode151 });
            TreeNode treeNode153 = new TreeNode("查看调拨单");
            TreeNode treeNode154 = new TreeNode("添加调拨单");
            TreeNode treeNode155 = new TreeNode("修改调拨单");
            TreeNode treeNode156 = new TreeNode("删除调拨单");
            TreeNode treeNode157 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode158 = new TreeNode("审核调拨单");
            TreeNode treeNode159 = new TreeNode("反审核调拨单");
            TreeNode treeNode160 = new TreeNode("拆卸单", new TreeNode[] { treeNode153, treeNode154, treeNode155, treeNode156, treeNode157, treeNode158, treeNode159 });
            TreeNode treeNode161 = new TreeNode("查看调拨单");
            TreeNode treeNode162 = new TreeNode("添加调拨单");
            TreeNode treeNode163 = new TreeNode("修改调拨单");
            TreeNode treeNode164 = new TreeNode("删除调拨单");
            TreeNode treeNode165 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode166 = new TreeNode("审核调拨单");
            TreeNode treeNode167 = new TreeNode("反审核调拨单");
            TreeNode treeNode168 = new TreeNode("其他收货单", new TreeNode[] { treeNode161, treeNode162, treeNode163, treeNode164, treeNode165, treeNode166, treeNode167 });
            TreeNode treeNode169 = new TreeNode("查看调拨单");
            TreeNode treeNode170 = new TreeNode("添加调拨单");
            TreeNode treeNode171 = new TreeNode("修改调拨单");
            TreeNode treeNode172 = new TreeNode("删除调拨单");
            TreeNode treeNode173 = new TreeNode("导出、打印调拨单");
            TreeNode treeNode174 = new TreeNode("审核调拨单");
            TreeNode treeNode175 = new TreeNode("反审核调拨单");
            TreeNode treeNode176 = new TreeNode("其他发货单", new TreeNode[] { treeNode169, treeNode170, treeNode171, treeNode172, treeNode173, treeNode174, treeNode175 });
            TreeNode treeNode177 = new TreeNode("库存管理", new TreeNode[] { treeNode104, treeNode112, treeNode120, treeNode128, treeNode136, treeNode144, treeNode152, treeNode160, treeNode168, treeNode176 });
            TreeNode treeNode178 = new TreeNode("查看收款单");
            TreeNode treeNode179 = new TreeNode("添加收款单");
            TreeNode treeNode180 = new TreeNode("修改收款单");
            TreeNode treeNode181 = new TreeNode("删除收款单");
            TreeNode treeNode182 = new TreeNode("导出、打印收款单");
            TreeNode treeNode183 = new TreeNode("审核收款单");
            TreeNode treeNode184 = new TreeNode("反审核收款单");
            TreeNode treeNode185 = new TreeNode("收款单", new TreeNode[] { treeNode178, treeNode179, treeNode180, treeNode181, treeNode182, treeNode183, treeNode184 });
            TreeNode treeNode186 = new TreeNode("查看付款单");
            TreeNode treeNode187 = new TreeNode("添加付款单");
            TreeNode treeNode188 = new TreeNode("修改付款单");
            TreeNode treeNode189 = new TreeNode("删除付款单");
            TreeNode treeNode190 = new TreeNode("导出、打印付款单");
            TreeNode treeNode191 = new TreeNode("审核付款单");
            TreeNode treeNode192 = new TreeNode("反审核付款单");
            TreeNode treeNode193 = new TreeNode("付款单", new TreeNode[] { treeNode186, treeNode187, treeNode188, treeNode189, treeNode190, treeNode191, treeNode192 });
            TreeNode treeNode194 = new TreeNode("查看往来核销");
            TreeNode treeNode195 = new TreeNode("添加往来核销");
            TreeNode treeNode196 = new TreeNode("修改往来核销");
            TreeNode treeNode197 = new TreeNode("删除往来核销");
            TreeNode treeNode198 = new TreeNode("导出、打印往来核销");
            TreeNode treeNode199 = new TreeNode("审核往来核销");
            TreeNode treeNode200 = new TreeNode("反审核往来核销");
            TreeNode treeNode201 = new TreeNode("往来核销", new TreeNode[] { treeNode194, treeNode195, treeNode196, treeNode197, treeNode198, treeNode199, treeNode200 });
            TreeNode treeNode202 = new TreeNode("查看其他收入");
            TreeNode treeNode203 = new TreeNode("添加其他收入");
            TreeNode treeNode204 = new TreeNode("修改其他收入");
            TreeNode treeNode205 = new TreeNode("删除其他收入");
            TreeNode treeNode206 = new TreeNode("导出、打印其他收入");
            TreeNode treeNode207 = new TreeNode("审核其他收入");
            TreeNode treeNode208 = new TreeNode("反审核其他收入");
            TreeNode treeNode209 = new TreeNode("其他收入", new TreeNode[] { treeNode202, treeNode203, treeNode204, treeNode205, treeNode206, treeNode207, treeNode208 });
            TreeNode treeNode210 = new TreeNode("查看费用支出");
            TreeNode treeNode211 = new TreeNode("添加费用支出");
            TreeNode treeNode212 = new TreeNode("修改费用支出");
            TreeNode treeNode213 = new TreeNode("删除费用支出");
            TreeNode treeNode214 = new TreeNode("导出、打印费用支出");
            TreeNode treeNode215 = new TreeNode("审核费用支出");
            TreeNode treeNode216 = new TreeNode("反审核费用支出");
            TreeNode treeNode217 = new TreeNode("费用支出", new TreeNode[] { treeNode210, treeNode211, treeNode212, treeNode213, treeNode214, treeNode215, treeNode216 });
            TreeNode treeNode218 = new TreeNode("查看银行存取款");
            TreeNode treeNode219 = new TreeNode("添加银行存取款");
            TreeNode treeNode220 = new TreeNode("修改银行存取款");
            TreeNode treeNode221 = new TreeNode("删除银行存取款");
            TreeNode treeNode222 = new TreeNode("导出、打印银行存取款");
            TreeNode treeNode223 = new TreeNode("审核银行存取款");
            TreeNode treeNode224 = new TreeNode("反审核银行存取款");
            TreeNode treeNode225 = new TreeNode("银行存取款", new TreeNode[] { treeNode218, treeNode219, treeNode220, treeNode221, treeNode222, treeNode223, treeNode224 });
            TreeNode treeNode226 = new TreeNode("财务管理", new TreeNode[] { treeNode185, treeNode193, treeNode201, treeNode209, treeNode217, treeNode225 });
            TreeNode treeNode227 = new TreeNode("基本工资");
            TreeNode treeNode228 = new TreeNode("计件工资");
            TreeNode treeNode229 = new TreeNode("计时工资");
            TreeNode treeNode230 = new TreeNode("提成工资");
            TreeNode treeNode231 = new TreeNode("工资录入");
            TreeNode treeNode232 = new TreeNode("工资审核");
            TreeNode treeNode233 = new TreeNode("工资录入", new TreeNode[] { treeNode231, treeNode232 });
            TreeNode treeNode234 = new TreeNode("工资支付");
            TreeNode treeNode235 = new TreeNode("工资管理", new TreeNode[] { treeNode227, treeNode228, treeNode229, treeNode230, treeNode233, treeNode234 });
            TreeNode treeNode236 = new TreeNode("文档上传");
            TreeNode treeNode237 = new TreeNode("手机短信发送");
            TreeNode treeNode238 = new TreeNode("查看手机短信发送记录");
            TreeNode treeNode239 = new TreeNode("邮件发送");
            TreeNode treeNode240 = new TreeNode("创建任务");
            TreeNode treeNode241 = new TreeNode("日报管理");
            TreeNode treeNode242 = new TreeNode("查看下属日报");
            TreeNode treeNode243 = new TreeNode("发布公告");
            TreeNode treeNode244 = new TreeNode("职员档案管理");
            TreeNode treeNode245 = new TreeNode("办公自动化", new TreeNode[] { treeNode236, treeNode237, treeNode238, treeNode239, treeNode240, treeNode241, treeNode242, treeNode243, treeNode244 });
            TreeNode treeNode246 = new TreeNode("采购订单汇总(按供应商)");
            TreeNode treeNode247 = new TreeNode("采购订单汇总(按货品)");
            TreeNode treeNode248 = new TreeNode("采购订单汇总(按采购员)");
            TreeNode treeNode249 = new TreeNode("采购订单明细表");
            TreeNode treeNode250 = new TreeNode("采购单汇总(按供应商)");
            TreeNode treeNode251 = new TreeNode("采购单汇总(按货品)");
            TreeNode treeNode252 = new TreeNode("采购单汇总(按采购员)");
            TreeNode treeNode253 = new TreeNode("采购单明细表");
            TreeNode treeNode254 = new TreeNode("采购类", new TreeNode[] { treeNode246, treeNode247, treeNode248, treeNode249, treeNode250, treeNode251, treeNode252, treeNode253 });
            TreeNode treeNode255 = new TreeNode("销售订单汇总(按客户)");
            TreeNode treeNode256 = new TreeNode("销售订单汇总(按货品)");
            TreeNode treeNode257 = new TreeNode("销售订单汇总(按销售员)");
            TreeNode treeNode258 = new TreeNode("销售订单明细表");
            TreeNode treeNode259 = new TreeNode("销售单汇总(按客户)");
            TreeNode treeNode260 = new TreeNode("销售单汇总(按货品)");
            TreeNode treeNode261 = new TreeNode("销售单汇总(按销售员)");
            TreeNode treeNode262 = new TreeNode("销售单明细表");
            TreeNode treeNode263 = new TreeNode("销售毛利表(按客户)");
            TreeNode treeNode264 = new TreeNode("销售毛利表(按货品)");
            TreeNode treeNode265 = new TreeNode("销售毛利表(按销售员)");
            TreeNode treeNode266 = new TreeNode("销售毛利表(按销售单)");
            TreeNode treeNode267 = new TreeNode("销售利润汇总表");
            TreeNode treeNode268 = new TreeNode("销售毛利明细表");
            TreeNode treeNode269 = new TreeNode("客户分布情况");
            TreeNode treeNode270 = new TreeNode("销售类", new TreeNode[] { treeNode255, treeNode256, treeNode257, treeNode258, treeNode259, treeNode260, treeNode261, treeNode262, treeNode263, treeNode264, treeNode265, treeNode266, treeNode267, treeNode268, treeNode269 });
            TreeNode treeNode271 = new TreeNode("库存汇总表");
            TreeNode treeNode272 = new TreeNode("库存明细表");
            TreeNode treeNode273 = new TreeNode("货品分仓表");
            TreeNode treeNode274 = new TreeNode("货品批次表");
            TreeNode treeNode275 = new TreeNode("货品保值期清单");
            TreeNode treeNode276 = new TreeNode("货品补货提醒");
            TreeNode treeNode277 = new TreeNode("库存类", new TreeNode[] { treeNode271, treeNode272, treeNode273, treeNode274, treeNode275, treeNode276 });
            TreeNode treeNode278 = new TreeNode("付款单汇总表");
            TreeNode treeNode279 = new TreeNode("付款明细表");
            TreeNode treeNode280 = new TreeNode("收款单汇总表");
            TreeNode treeNode281 = new TreeNode("收款单明细表");
            TreeNode treeNode282 = new TreeNode("应付款明细表");
            TreeNode treeNode283 = new TreeNode("应收款明细表");
            TreeNode treeNode284 = new TreeNode("账务类", new TreeNode[] { treeNode280, treeNode281, treeNode278, treeNode279, treeNode282, treeNode283 });
            TreeNode treeNode285 = new TreeNode("统计分析", new TreeNode[] { treeNode254, treeNode270, treeNode277, treeNode284 });
            TreeNode treeNode286 = new TreeNode("部门设置");
            TreeNode treeNode287 = new TreeNode("员工类别");
            TreeNode treeNode288 = new TreeNode("货品类型");
            TreeNode treeNode289 = new TreeNode("单位组");
            TreeNode treeNode290 = new TreeNode("货品资料");
            TreeNode treeNode291 = new TreeNode("仓库资料");
            TreeNode treeNode292 = new TreeNode("仓库初使化");
            TreeNode treeNode293 = new TreeNode("客户类型");
            TreeNode treeNode294 = new TreeNode("客户来源");
            TreeNode treeNode295 = new TreeNode("行业设置");
            TreeNode treeNode296 = new TreeNode("省/地区设置");
            TreeNode treeNode297 = new TreeNode("城市设置");
            TreeNode treeNode298 = new TreeNode("售前跟踪阶段");
            TreeNode treeNode299 = new TreeNode("售后服务类型");
            TreeNode treeNode300 = new TreeNode("支付方式");
            TreeNode treeNode301 = new TreeNode("银行账户");
            TreeNode treeNode302 = new TreeNode("工资项设置");
            TreeNode treeNode303 = new TreeNode("工资公式");
            TreeNode treeNode304 = new TreeNode("奖惩项设置");
            TreeNode treeNode305 = new TreeNode("个人所得税");
            TreeNode treeNode306 = new TreeNode("配送方式");
            TreeNode treeNode307 = new TreeNode("文档类型");
            TreeNode treeNode308 = new TreeNode("审批申请类型");
            TreeNode treeNode309 = new TreeNode("其他收入项目");
            TreeNode treeNode310 = new TreeNode("费用支出项目");
            TreeNode treeNode311 = new TreeNode("基础设置", new TreeNode[] { treeNode286, treeNode287, treeNode288, treeNode289, treeNode290, treeNode291, treeNode292, treeNode293, treeNode294, treeNode295, treeNode296, treeNode297, treeNode298, treeNode299, treeNode300, treeNode301, treeNode302, treeNode303, treeNode304, treeNode305, treeNode306, treeNode307, treeNode308, treeNode309, treeNode310 });
            TreeNode treeNode312 = new TreeNode("系统配置");
            TreeNode treeNode313 = new TreeNode("操作员设置");
            TreeNode treeNode314 = new TreeNode("角色及权限");
            TreeNode treeNode315 = new TreeNode("日志管理");
            TreeNode treeNode316 = new TreeNode("报表设计");
            TreeNode treeNode317 = new TreeNode("公司信息");
            TreeNode treeNode318 = new TreeNode("数据初使化");
            TreeNode treeNode319 = new TreeNode("字段显示设置");
            TreeNode treeNode320 = new TreeNode("充许查看应付供应商欠款及预付");
            TreeNode treeNode321 = new TreeNode("充许查看客户欠款及预收");
            TreeNode treeNode322 = new TreeNode("要货周期提醒");
            TreeNode treeNode323 = new TreeNode("数据备份");
            TreeNode treeNode324 = new TreeNode("数据恢复");
            TreeNode treeNode325 = new TreeNode("其他权限", new TreeNode[] { treeNode312, treeNode313, treeNode314, treeNode315, treeNode316, treeNode317, treeNode318, treeNode319, treeNode320, treeNode321, treeNode322, treeNode323, treeNode324 });
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPerFrm));
            this.kryptonGroupBox4 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.ddlsort = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.txtname = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btn_roleadd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btn_roleupdate = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btn_roledel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.treeNode = new System.Windows.Forms.TreeView();
            this.btn_exit = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btn_save = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dv_grid = new DRAVOTRO.API.DataGridViewSummary();
            this.s_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).BeginInit();
            this.kryptonGroupBox4.Panel.SuspendLayout();
            this.kryptonGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlsort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonGroupBox4
            // 
            this.kryptonGroupBox4.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ControlInternal;
            this.kryptonGroupBox4.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)15;
            this.kryptonGroupBox4.Location = new System.Drawing.Point(12, 1);
            this.kryptonGroupBox4.Name = "kryptonGroupBox4";
            // 
            // kryptonGroupBox4.Panel
            // 
            this.kryptonGroupBox4.Panel.Controls.Add(this.ddlsort);
            this.kryptonGroupBox4.Panel.Controls.Add(this.txtname);
            this.kryptonGroupBox4.Panel.Controls.Add(this.dv_grid);
            this.kryptonGroupBox4.Panel.Controls.Add(this.kryptonLabel1);
            this.kryptonGroupBox4.Panel.Controls.Add(this.kryptonLabel2);
            this.kryptonGroupBox4.Panel.Controls.Add(this.btn_roleadd);
            this.kryptonGroupBox4.Panel.Controls.Add(this.btn_roleupdate);
            this.kryptonGroupBox4.Panel.Controls.Add(this.btn_roledel);
            this.kryptonGroupBox4.Size = new System.Drawing.Size(224, 279);
            this.kryptonGroupBox4.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kryptonGroupBox4.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(239, 243, 255);
            this.kryptonGroupBox4.TabIndex = 511;
            this.kryptonGroupBox4.Text = "角色";
            this.kryptonGroupBox4.Values.Heading = "角色";
            // 
            // ddlsort
            // 
            this.ddlsort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlsort.DropDownWidth = 127;
            this.ddlsort.Location = new System.Drawing.Point(90, 191);
            this.ddlsort.Name = "ddlsort";
            this.ddlsort.Size = new System.Drawing.Size(120, 23);
            this.ddlsort.TabIndex = 943;
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(90, 160);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(120, 23);
            this.txtname.TabIndex = 100;
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(10, 162);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(84, 19);
            this.kryptonLabel1.TabIndex = 9;
            this.kryptonLabel1.Values.Text = "角色名称(*)：";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(10, 194);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(84, 19);
            this.kryptonLabel2.TabIndex = 12;
            this.kryptonLabel2.Values.Text = "角色区域(*)：";
            // 
            // btn_roleadd
            // 
            this.btn_roleadd.Location = new System.Drawing.Point(73, 226);
            this.btn_roleadd.Name = "btn_roleadd";
            this.btn_roleadd.Size = new System.Drawing.Size(43, 25);
            this.btn_roleadd.TabIndex = 103;
            this.btn_roleadd.Values.Text = "添加";
            this.btn_roleadd.Click += new System.EventHandler(this.btn_roleadd_Click);
            // 
            // btn_roleupdate
            // 
            this.btn_roleupdate.Location = new System.Drawing.Point(120, 226);
            this.btn_roleupdate.Name = "btn_roleupdate";
            this.btn_roleupdate.Size = new System.Drawing.Size(43, 25);
            this.btn_roleupdate.TabIndex = 104;
            this.btn_roleupdate.Values.Text = "修改";
            this.btn_roleupdate.Click += new System.EventHandler(this.btn_roleupdate_Click);
            // 
            // btn_roledel
            // 
            this.btn_roledel.Location = new System.Drawing.Point(167, 226);
            this.btn_roledel.Name = "btn_roledel";
            this.btn_roledel.Size = new System.Drawing.Size(43, 25);
            this.btn_roledel.TabIndex = 105;
            this.btn_roledel.Values.Text = "删除";
            this.btn_roledel.Click += new System.EventHandler(this.btn_roledel_Click);
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ControlInternal;
            this.kryptonGroupBox1.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)15;
            this.kryptonGroupBox1.Location = new System.Drawing.Point(248, 2);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.treeNode);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(173, 278);
            this.kryptonGroupBox1.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kryptonGroupBox1.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(239, 243, 255);
            this.kryptonGroupBox1.TabIndex = 512;
            this.kryptonGroupBox1.Text = "权限列表";
            this.kryptonGroupBox1.Values.Heading = "权限列表";
            // 
            // treeNode
            // 
            this.treeNode.BackColor = System.Drawing.Color.White;
            this.treeNode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeNode.CheckBoxes = true;
            this.treeNode.Location = new System.Drawing.Point(3, 3);
            this.treeNode.Name = "treeNode";
            treeNode1.Name = "节点0";
            treeNode1.Text = "查看供应商";
            treeNode2.Name = "节点1";
            treeNode2.Text = "添加供应商";
            treeNode3.Name = "节点2";
            treeNode3.Text = "修改供应商";
            treeNode4.Name = "节点3";
            treeNode4.Text = "删除供应商";
            treeNode5.Name = "节点4";
            treeNode5.Text = "导出、打印供应商";
            treeNode6.Name = "tncorp";
            treeNode6.Text = "供应商资料管理";
            treeNode7.Name = "节点2";
            treeNode7.Text = "查看请购单";
            treeNode8.Name = "节点3";
            treeNode8.Text = "添加请购单";
            treeNode9.Name = "节点4";
            treeNode9.Text = "修改购单";
            treeNode10.Name = "节点5";
            treeNode10.Text = "删除请购单";
            treeNode11.Name = "节点6";
            treeNode11.Text = "导出、打印请购单";
            treeNode12.Name = "节点7";
            treeNode12.Text = "审核请购单";
            treeNode13.Name = "节点8";
            treeNode13.Text = "反审核";
            treeNode14.Name = "节点1";
            treeNode14.Text = "请购单";
            treeNode15.Name = "节点6";
            treeNode15.Text = "查看采购订单";
            treeNode16.Name = "节点7";
            treeNode16.Text = "添加采购订单";
            treeNode17.Name = "节点8";
            treeNode17.Text = "修改采购订单";
            treeNode18.Name = "节点9";
            treeNode18.Text = "删除采购订单";
            treeNode19.Name = "节点10";
            treeNode19.Text = "导出、打印采购订单";
            treeNode20.Name = "节点11";
            treeNode20.Text = "审核采购单";
            treeNode21.Name = "节点13";
            treeNode21.Text = "反审核采购订单";
            treeNode22.Name = "节点5";
            treeNode22.Text = "采购订单";
            treeNode23.Name = "tnviewbuy";
            treeNode23.Text = "查看采购单";
            treeNode24.Name = "tnaddbuy";
            treeNode24.Text = "添加采购单";
            treeNode25.Name = "tnupdatebuy";
            treeNode25.Text = "修改采购单";
            treeNode26.Name = "tndelbuy";
            treeNode26.Text = "删除采购单";
            treeNode27.Name = "tnprintbuy";
            treeNode27.Text = "导出、打印采购单";
            treeNode28.Name = "tntallybuy";
            treeNode28.Text = "审核采购单";
            treeNode29.Name = "节点14";
            treeNode29.Text = "反审核采购单";
            treeNode30.Name = "节点86";
            treeNode30.Text = "采购单";
            treeNode31.Name = "节点2";
            treeNode31.Text = "查看采购费用分摊";
            treeNode32.Name = "节点3";
            treeNode32.Text = "添加采购费用分摊";
            treeNode33.Name = "节点4";
            treeNode33.Text = "修改采购费用分摊";
            treeNode34.Name = "节点5";
            treeNode34.Text = "删除采购费用分摊";
            treeNode35.Name = "节点6";
            treeNode35.Text = "导出、打印采购费用分摊";
            treeNode36.Name = "节点7";
            treeNode36.Text = "审核采购费用分摊";
            treeNode37.Name = "节点8";
            treeNode37.Text = "反审核采购费用分摊";
            treeNode38.Name = "";
            treeNode38.Text = "采购费用分摊";
            treeNode39.Name = "rbsale";
            treeNode39.Text = "采购管理";
            treeNode40.Checked = true;
            treeNode40.Name = "tnviewkcorp";
            treeNode40.Text = "查看客户资料";
            treeNode41.Name = "tnaddkcorp";
            treeNode41.Text = "添加客户资料";
            treeNode42.Name = "tnupdatekcorp";
            treeNode42.Text = "修改客户资料";
            treeNode43.Name = "tndelkcorp";
            treeNode43.Text = "删除客户资料";
            treeNode44.Name = "tnprintkcorp";
            treeNode44.Text = "导出、打印客户资料";
            treeNode45.Name = "tnallotkcorp";
            treeNode45.Text = "分配客户";
            treeNode46.Name = "节点50";
            treeNode46.Text = "客户资料管理";
            treeNode47.Name = "tnviewlink";
            treeNode47.Text = "查看售前跟踪";
            treeNode48.Name = "tnaddlink";
            treeNode48.Text = "添加售前跟踪";
            treeNode49.Name = "tnupdatelink";
            treeNode49.Text = "修改售前跟踪";
            treeNode50.Name = "tndellink";
            treeNode50.Text = "删除售前跟踪";
            treeNode51.Name = "tnprintlink";
            treeNode51.Text = "导出、打印售前跟踪";
            treeNode52.Name = "节点52";
            treeNode52.Text = "售前跟踪";
            treeNode53.Name = "tnviewquote";
            treeNode53.Text = "查看报价单";
            treeNode54.Name = "tnaddquote";
            treeNode54.Text = "添加报价单";
            treeNode55.Name = "tnupdatequote";
            treeNode55.Text = "修改报价单";
            treeNode56.Name = "tndelquote";
            treeNode56.Text = "删除报价单";
            treeNode57.Name = "tnprintquote";
            treeNode57.Text = "导出、打印报价单";
            treeNode58.Name = "节点15";
            treeNode58.Text = "审核报价单";
            treeNode59.Checked = true;
            treeNode59.Name = "节点16";
            treeNode59.Text = "反审核报价单";
            treeNode60.Name = "节点88";
            treeNode60.Text = "报价单";
            treeNode61.Name = "tnviewsale";
            treeNode61.Text = "查看销售订单";
            treeNode62.Name = "tnaddsale";
            treeNode62.Text = "添加销售订单";
            treeNode63.Name = "tnupdatesale";
            treeNode63.Text = "修改销售订单";
            treeNode64.Name = "tndelsale";
            treeNode64.Text = "删除销售订单";
            treeNode65.Name = "tnprintsale";
            treeNode65.Text = "导出、打印销售订单";
            treeNode66.Name = "节点32";
            treeNode66.Text = "审核销售单";
            treeNode67.Name = "节点17";
            treeNode67.Text = "反审核销售订单";
            treeNode68.Name = "节点9";
            treeNode68.Text = "查看订单追溯";
            treeNode69.Name = "节点10";
            treeNode69.Text = "编辑订单追溯";
            treeNode70.Name = "节点90";
            treeNode70.Text = "销售订单";
            treeNode71.Name = "tnviewsaleout";
            treeNode71.Text = "查看销售单";
            treeNode72.Name = "tnaddsaleout";
            treeNode72.Text = "添加销售单";
            treeNode73.Name = "tnupdatesaleout";
            treeNode73.Text = "修改销售单";
            treeNode74.Name = "tndelsaleout";
            treeNode74.Text = "删除销售单";
            treeNode75.Name = "tnprintsaleout";
            treeNode75.Text = "导出、打印销售单";
            treeNode76.Name = "tntallysaleout";
            treeNode76.Text = "审核销售单";
            treeNode77.Name = "节点18";
            treeNode77.Text = "反审核销售单";
            treeNode78.Name = "tntallysale";
            treeNode78.Text = "销售单";
            treeNode79.Name = "tnviewservice";
            treeNode79.Text = "查看售后服务";
            treeNode80.Name = "tnaddservice";
            treeNode80.Text = "添加售后服务";
            treeNode81.Name = "tnupdateservice";
            treeNode81.Text = "修改售后服务";
            treeNode82.Name = "tndelservice";
            treeNode82.Text = "删除售后服务";
            treeNode83.Name = "tnprintservice";
            treeNode83.Text = "导出、打印售后服务";
            treeNode84.Name = "tnclservice";
            treeNode84.Text = "售后派单";
            treeNode85.Name = "节点0";
            treeNode85.Text = "售后处理记录";
            treeNode86.Name = "节点1";
            treeNode86.Text = "售后评价";
            treeNode87.Name = "节点94";
            treeNode87.Text = "售后服务";
            treeNode88.Name = "节点10";
            treeNode88.Text = "查看销售费用分摊";
            treeNode89.Name = "节点11";
            treeNode89.Text = "添加销售费用分摊";
            treeNode90.Name = "节点12";
            treeNode90.Text = "修改销售费用分摊";
            treeNode91.Name = "节点13";
            treeNode91.Text = "删除销售费用分摊";
            treeNode92.Name = "节点14";
            treeNode92.Text = "导出打印销售费用分摊";
            treeNode93.Name = "节点15";
            treeNode93.Text = "审核销售费用分摊";
            treeNode94.Name = "节点16";
            treeNode94.Text = "反审核销售费用分摊";
            treeNode95.Name = "节点9";
            treeNode95.Text = "销售费用分摊";
            treeNode96.Name = "rbvip";
            treeNode96.Text = "销售管理";
            treeNode97.Name = "节点19";
            treeNode97.Text = "查看领料单";
            treeNode98.Name = "节点20";
            treeNode98.Text = "添加领料单";
            treeNode99.Name = "节点21";
            treeNode99.Text = "修改领料单";
            treeNode100.Name = "节点22";
            treeNode100.Text = "删除领料单";
            treeNode101.Name = "节点23";
            treeNode101.Text = "导出、打印领料单";
            treeNode102.Name = "节点24";
            treeNode102.Text = "审核领料单";
            treeNode103.Name = "节点25";
            treeNode103.Text = "反审核领料单";
            treeNode104.Name = "tnpro";
            treeNode104.Text = "领料单";
            treeNode105.Name = "节点26";
            treeNode105.Text = "查看退料单";
            treeNode106.Name = "节点27";
            treeNode106.Text = "添加退料单";
            treeNode107.Name = "节点28";
            treeNode107.Text = "修改退料单";
            treeNode108.Name = "节点29";
            treeNode108.Text = "删除退料单";
            treeNode109.Name = "节点30";
            treeNode109.Text = "导出、打印退料单";
            treeNode110.Name = "节点31";
            treeNode110.Text = "审核退料单";
            treeNode111.Name = "节点32";
            treeNode111.Text = "反审核退料单";
            treeNode112.Name = "tnadjust";
            treeNode112.Text = "退料单";
            treeNode113.Name = "节点3";
            treeNode113.Text = "查看调拨单";
            treeNode114.Name = "节点2";
            treeNode114.Text = "添加调拨单";
            treeNode115.Name = "节点7";
            treeNode115.Text = "修改调拨单";
            treeNode116.Name = "节点4";
            treeNode116.Text = "删除调拨单";
            treeNode117.Name = "节点5";
            treeNode117.Text = "导出、打印调拨单";
            treeNode118.Name = "节点6";
            treeNode118.Text = "审核调拨单";
            treeNode119.Name = "节点33";
            treeNode119.Text = "反审核调拨单";
            treeNode120.Name = "tnstomove";
            treeNode120.Text = "库存调拨";
            treeNode121.Checked = true;
            treeNode121.Name = "节点39";
            treeNode121.Text = "查看调拨单";
            treeNode122.Name = "节点40";
            treeNode122.Text = "添加调拨单";
            treeNode123.Name = "节点41";
            treeNode123.Text = "修改调拨单";
            treeNode124.Name = "节点42";
            treeNode124.Text = "删除调拨单";
            treeNode125.Name = "节点43";
            treeNode125.Text = "导出、打印调拨单";
            treeNode126.Name = "节点44";
            treeNode126.Text = "审核调拨单";
            treeNode127.Name = "节点45";
            treeNode127.Text = "反审核调拨单";
            treeNode128.Name = "节点34";
            treeNode128.Text = "调价单";
            treeNode129.Name = "节点46";
            treeNode129.Text = "查看调拨单";
            treeNode130.Name = "节点47";
            treeNode130.Text = "添加调拨单";
            treeNode131.Name = "节点48";
            treeNode131.Text = "修改调拨单";
            treeNode132.Name = "节点49";
            treeNode132.Text = "删除调拨单";
            treeNode133.Name = "节点50";
            treeNode133.Text = "导出、打印调拨单";
            treeNode134.Name = "节点51";
            treeNode134.Text = "审核调拨单";
            treeNode135.Name = "节点52";
            treeNode135.Text = "反审核调拨单";
            treeNode136.Name = "节点35";
            treeNode136.Text = "报损单";
            treeNode137.Name = "节点53";
            treeNode137.Text = "查看调拨单";
            treeNode138.Name = "节点54";
            treeNode138.Text = "添加调拨单";
            treeNode139.Name = "节点55";
            treeNode139.Text = "修改调拨单";
            treeNode140.Name = "节点56";
            treeNode140.Text = "删除调拨单";
            treeNode141.Name = "节点57";
            treeNode141.Text = "导出、打印调拨单";
            treeNode142.Name = "节点58";
            treeNode142.Text = "审核调拨单";
            treeNode143.Name = "节点59";
            treeNode143.Text = "反审核调拨单";
            treeNode144.Name = "节点36";
            treeNode144.Text = "盘点单";
            treeNode145.Name = "节点60";
            treeNode145.Text = "查看调拨单";
            treeNode146.Name = "节点61";
            treeNode146.Text = "添加调拨单";
            treeNode147.Name = "节点62";
            treeNode147.Text = "修改调拨单";
            treeNode148.Name = "节点63";
            treeNode148.Text = "删除调拨单";
            treeNode149.Name = "节点64";
            treeNode149.Text = "导出、打印调拨单";
            treeNode150.Name = "节点65";
            treeNode150.Text = "审核调拨单";
            treeNode151.Name = "节点66";
            treeNode151.Text = "反审核调拨单";
            treeNode152.Name = "节点37";
            treeNode152.Text = "组装单";
            treeNode153.Name = "节点67";
            treeNode153.Text = "查看调拨单";
            treeNode154.Name = "节点68";
            treeNode154.Text = "添加调拨单";
            treeNode155.Name = "节点69";
            treeNode155.Text = "修改调拨单";
            treeNode156.Name = "节点70";
            treeNode156.Text = "删除调拨单";
            treeNode157.Name = "节点71";
            treeNode157.Text = "导出、打印调拨单";
            treeNode158.Name = "节点72";
            treeNode158.Text = "审核调拨单";
            treeNode159.Name = "节点73";
            treeNode159.Text = "反审核调拨单";
            treeNode160.Name = "节点38";
            treeNode160.Text = "拆卸单";
            treeNode161.Name = "节点82";
            treeNode161.Text = "查看调拨单";
            treeNode162.Name = "节点83";
            treeNode162.Text = "添加调拨单";
            treeNode163.Name = "节点84";
            treeNode163.Text = "修改调拨单";
            treeNode164.Name = "节点85";
            treeNode164.Text = "删除调拨单";
            treeNode165.Name = "节点86";
            treeNode165.Text = "导出、打印调拨单";
            treeNode166.Name = "节点87";
            treeNode166.Text = "审核调拨单";
            treeNode167.Name = "节点88";
            treeNode167.Text = "反审核调拨单";
            treeNode168.Name = "节点74";
            treeNode168.Text = "其他收货单";
            treeNode169.Name = "节点89";
            treeNode169.Text = "查看调拨单";
            treeNode170.Name = "节点90";
            treeNode170.Text = "添加调拨单";
            treeNode171.Name = "节点91";
            treeNode171.Text = "修改调拨单";
            treeNode172.Name = "节点92";
            treeNode172.Text = "删除调拨单";
            treeNode173.Name = "节点93";
            treeNode173.Text = "导出、打印调拨单";
            treeNode174.Name = "节点94";
            treeNode174.Text = "审核调拨单";
            treeNode175.Name = "节点95";
            treeNode175.Text = "反审核调拨单";
            treeNode176.Name = "节点75";
            treeNode176.Text = "其他发货单";
            treeNode177.Name = "rbpro";
            treeNode177.Text = "库存管理";
            treeNode178.Name = "节点75";
            treeNode178.Text = "查看收款单";
            treeNode179.Name = "节点76";
            treeNode179.Text = "添加收款单";
            treeNode180.Name = "节点77";
            treeNode180.Text = "修改收款单";
            treeNode181.Name = "节点78";
            treeNode181.Text = "删除收款单";
            treeNode182.Name = "节点79";
            treeNode182.Text = "导出、打印收款单";
            treeNode183.Name = "节点80";
            treeNode183.Text = "审核收款单";
            treeNode184.Name = "节点81";
            treeNode184.Text = "反审核收款单";
            treeNode185.Name = "节点108";
            treeNode185.Text = "收款单";
            treeNode186.Name = "节点82";
            treeNode186.Text = "查看付款单";
            treeNode187.Name = "节点83";
            treeNode187.Text = "添加付款单";
            treeNode188.Name = "节点84";
            treeNode188.Text = "修改付款单";
            treeNode189.Name = "节点85";
            treeNode189.Text = "删除付款单";
            treeNode190.Name = "节点86";
            treeNode190.Text = "导出、打印付款单";
            treeNode191.Name = "节点87";
            treeNode191.Text = "审核付款单";
            treeNode192.Name = "节点88";
            treeNode192.Text = "反审核付款单";
            treeNode193.Name = "节点109";
            treeNode193.Text = "付款单";
            treeNode194.Name = "节点90";
            treeNode194.Text = "查看往来核销";
            treeNode195.Name = "节点91";
            treeNode195.Text = "添加往来核销";
            treeNode196.Name = "节点92";
            treeNode196.Text = "修改往来核销";
            treeNode197.Name = "节点93";
            treeNode197.Text = "删除往来核销";
            treeNode198.Name = "节点94";
            treeNode198.Text = "导出、打印往来核销";
            treeNode199.Name = "节点95";
            treeNode199.Text = "审核往来核销";
            treeNode200.Name = "节点96";
            treeNode200.Text = "反审核往来核销";
            treeNode201.Name = "节点110";
            treeNode201.Text = "往来核销";
            treeNode202.Name = "节点97";
            treeNode202.Text = "查看其他收入";
            treeNode203.Name = "节点98";
            treeNode203.Text = "添加其他收入";
            treeNode204.Name = "节点99";
            treeNode204.Text = "修改其他收入";
            treeNode205.Name = "节点100";
            treeNode205.Text = "删除其他收入";
            treeNode206.Name = "节点101";
            treeNode206.Text = "导出、打印其他收入";
            treeNode207.Name = "节点104";
            treeNode207.Text = "审核其他收入";
            treeNode208.Name = "节点105";
            treeNode208.Text = "反审核其他收入";
            treeNode209.Name = "节点111";
            treeNode209.Text = "其他收入";
            treeNode210.Name = "节点107";
            treeNode210.Text = "查看费用支出";
            treeNode211.Name = "节点108";
            treeNode211.Text = "添加费用支出";
            treeNode212.Name = "节点109";
            treeNode212.Text = "修改费用支出";
            treeNode213.Name = "节点110";
            treeNode213.Text = "删除费用支出";
            treeNode214.Name = "节点111";
            treeNode214.Text = "导出、打印费用支出";
            treeNode215.Name = "节点112";
            treeNode215.Text = "审核费用支出";
            treeNode216.Name = "节点113";
            treeNode216.Text = "反审核费用支出";
            treeNode217.Name = "节点106";
            treeNode217.Text = "费用支出";
            treeNode218.Name = "节点114";
            treeNode218.Text = "查看银行存取款";
            treeNode219.Name = "节点115";
            treeNode219.Text = "添加银行存取款";
            treeNode220.Name = "节点116";
            treeNode220.Text = "修改银行存取款";
            treeNode221.Name = "节点117";
            treeNode221.Text = "删除银行存取款";
            treeNode222.Name = "节点118";
            treeNode222.Text = "导出、打印银行存取款";
            treeNode223.Name = "节点119";
            treeNode223.Text = "审核银行存取款";
            treeNode224.Name = "节点120";
            treeNode224.Text = "反审核银行存取款";
            treeNode225.Name = "节点113";
            treeNode225.Text = "银行存取款";
            treeNode226.Name = "节点106";
            treeNode226.Text = "财务管理";
            treeNode227.Name = "节点122";
            treeNode227.Text = "基本工资";
            treeNode228.Name = "节点116";
            treeNode228.Text = "计件工资";
            treeNode229.Name = "节点117";
            treeNode229.Text = "计时工资";
            treeNode230.Name = "节点17";
            treeNode230.Text = "提成工资";
            treeNode231.Name = "节点123";
            treeNode231.Text = "工资录入";
            treeNode232.Name = "节点124";
            treeNode232.Text = "工资审核";
            treeNode233.Name = "节点120";
            treeNode233.Text = "工资录入";
            treeNode234.Name = "节点121";
            treeNode234.Text = "工资支付";
            treeNode235.Name = "节点115";
            treeNode235.Text = "工资管理";
            treeNode236.Name = "tnfile";
            treeNode236.Text = "文档上传";
            treeNode237.Name = "tnsms";
            treeNode237.Text = "手机短信发送";
            treeNode238.Name = "tnviewsms";
            treeNode238.Text = "查看手机短信发送记录";
            treeNode239.Name = "tnmail";
            treeNode239.Text = "邮件发送";
            treeNode240.Name = "tntask";
            treeNode240.Text = "创建任务";
            treeNode241.Name = "tnaffair";
            treeNode241.Text = "日报管理";
            treeNode241.ToolTipText = "日报管理";
            treeNode242.Name = "节点77";
            treeNode242.Text = "查看下属日报";
            treeNode243.Name = "tnnews";
            treeNode243.Text = "发布公告";
            treeNode244.Name = "tnstaff";
            treeNode244.Text = "职员档案管理";
            treeNode245.Name = "节点56";
            treeNode245.Text = "办公自动化";
            treeNode246.Name = "节点126";
            treeNode246.Text = "采购订单汇总(按供应商)";
            treeNode247.Name = "节点127";
            treeNode247.Text = "采购订单汇总(按货品)";
            treeNode248.Name = "节点128";
            treeNode248.Text = "采购订单汇总(按采购员)";
            treeNode249.Name = "节点129";
            treeNode249.Text = "采购订单明细表";
            treeNode250.Name = "节点130";
            treeNode250.Text = "采购单汇总(按供应商)";
            treeNode251.Name = "节点131";
            treeNode251.Text = "采购单汇总(按货品)";
            treeNode252.Name = "节点132";
            treeNode252.Text = "采购单汇总(按采购员)";
            treeNode253.Name = "节点133";
            treeNode253.Text = "采购单明细表";
            treeNode254.Name = "tnkcorprpt";
            treeNode254.Text = "采购类";
            treeNode255.Name = "节点136";
            treeNode255.Text = "销售订单汇总(按客户)";
            treeNode256.Name = "节点137";
            treeNode256.Text = "销售订单汇总(按货品)";
            treeNode257.Name = "节点138";
            treeNode257.Text = "销售订单汇总(按销售员)";
            treeNode258.Name = "节点139";
            treeNode258.Text = "销售订单明细表";
            treeNode259.Name = "节点140";
            treeNode259.Text = "销售单汇总(按客户)";
            treeNode260.Name = "节点141";
            treeNode260.Text = "销售单汇总(按货品)";
            treeNode261.Name = "节点142";
            treeNode261.Text = "销售单汇总(按销售员)";
            treeNode262.Name = "节点143";
            treeNode262.Text = "销售单明细表";
            treeNode263.Name = "节点144";
            treeNode263.Text = "销售毛利表(按客户)";
            treeNode264.Name = "节点145";
            treeNode264.Text = "销售毛利表(按货品)";
            treeNode265.Name = "节点146";
            treeNode265.Text = "销售毛利表(按销售员)";
            treeNode266.Name = "节点18";
            treeNode266.Text = "销售毛利表(按销售单)";
            treeNode267.Name = "节点19";
            treeNode267.Text = "销售利润汇总表";
            treeNode268.Name = "节点147";
            treeNode268.Text = "销售毛利明细表";
            treeNode269.Name = "节点135";
            treeNode269.Text = "客户分布情况";
            treeNode270.Name = "tncorpbuy";
            treeNode270.Text = "销售类";
            treeNode271.Name = "节点155";
            treeNode271.Text = "库存汇总表";
            treeNode272.Name = "节点156";
            treeNode272.Text = "库存明细表";
            treeNode273.Name = "节点157";
            treeNode273.Text = "货品分仓表";
            treeNode274.Name = "节点158";
            treeNode274.Text = "货品批次表";
            treeNode275.Name = "节点160";
            treeNode275.Text = "货品保值期清单";
            treeNode276.Name = "节点161";
            treeNode276.Text = "货品补货提醒";
            treeNode277.Name = "tnprobuy";
            treeNode277.Text = "库存类";
            treeNode278.Name = "节点165";
            treeNode278.Text = "付款单汇总表";
            treeNode279.Name = "节点166";
            treeNode279.Text = "付款明细表";
            treeNode280.Name = "节点167";
            treeNode280.Text = "收款单汇总表";
            treeNode281.Name = "节点168";
            treeNode281.Text = "收款单明细表";
            treeNode282.Name = "节点0";
            treeNode282.Text = "应付款明细表";
            treeNode283.Name = "节点1";
            treeNode283.Text = "应收款明细表";
            treeNode284.Name = "tnbuyitem";
            treeNode284.Text = "账务类";
            treeNode285.Name = "节点64";
            treeNode285.Text = "统计分析";
            treeNode286.Name = "节点1";
            treeNode286.Text = "部门设置";
            treeNode287.Name = "节点2";
            treeNode287.Text = "员工类别";
            treeNode288.Name = "节点4";
            treeNode288.Text = "货品类型";
            treeNode289.Name = "节点5";
            treeNode289.Text = "单位组";
            treeNode290.Name = "节点6";
            treeNode290.Text = "货品资料";
            treeNode291.Name = "节点3";
            treeNode291.Text = "仓库资料";
            treeNode292.Name = "节点7";
            treeNode292.Text = "仓库初使化";
            treeNode293.Name = "节点8";
            treeNode293.Text = "客户类型";
            treeNode294.Name = "节点9";
            treeNode294.Text = "客户来源";
            treeNode295.Name = "节点10";
            treeNode295.Text = "行业设置";
            treeNode296.Name = "节点17";
            treeNode296.Text = "省/地区设置";
            treeNode297.Name = "节点18";
            treeNode297.Text = "城市设置";
            treeNode298.Name = "节点19";
            treeNode298.Text = "售前跟踪阶段";
            treeNode299.Name = "节点20";
            treeNode299.Text = "售后服务类型";
            treeNode300.Name = "节点24";
            treeNode300.Text = "支付方式";
            treeNode301.Name = "节点25";
            treeNode301.Text = "银行账户";
            treeNode302.Name = "节点26";
            treeNode302.Text = "工资项设置";
            treeNode303.Name = "节点27";
            treeNode303.Text = "工资公式";
            treeNode304.Name = "节点28";
            treeNode304.Text = "奖惩项设置";
            treeNode305.Name = "节点32";
            treeNode305.Text = "个人所得税";
            treeNode306.Name = "节点29";
            treeNode306.Text = "配送方式";
            treeNode307.Name = "节点30";
            treeNode307.Text = "文档类型";
            treeNode308.Name = "节点31";
            treeNode308.Text = "审批申请类型";
            treeNode309.Name = "节点121";
            treeNode309.Text = "其他收入项目";
            treeNode310.Name = "节点122";
            treeNode310.Text = "费用支出项目";
            treeNode311.Name = "tnbase";
            treeNode311.Text = "基础设置";
            treeNode312.Name = "tnsys";
            treeNode312.Text = "系统配置";
            treeNode313.Name = "tnlogon";
            treeNode313.Text = "操作员设置";
            treeNode314.Name = "tnoper";
            treeNode314.Text = "角色及权限";
            treeNode315.Name = "tnlog";
            treeNode315.Text = "日志管理";
            treeNode316.Name = "tndesignrpt";
            treeNode316.Text = "报表设计";
            treeNode317.Name = "tncom";
            treeNode317.Text = "公司信息";
            treeNode318.Name = "tndatabegin";
            treeNode318.Text = "数据初使化";
            treeNode319.Name = "tnconset";
            treeNode319.Text = "字段显示设置";
            treeNode320.Name = "节点171";
            treeNode320.Text = "充许查看应付供应商欠款及预付";
            treeNode321.Name = "节点172";
            treeNode321.Text = "充许查看客户欠款及预收";
            treeNode322.Name = "节点2";
            treeNode322.Text = "要货周期提醒";
            treeNode323.Name = "节点0";
            treeNode323.Text = "数据备份";
            treeNode324.Name = "节点1";
            treeNode324.Text = "数据恢复";
            treeNode325.Name = "节点63";
            treeNode325.Text = "其他权限";
            this.treeNode.Nodes.AddRange(new TreeNode[] {
            treeNode39,
            treeNode96,
            treeNode177,
            treeNode226,
            treeNode235,
            treeNode245,
            treeNode285,
            treeNode311,
            treeNode325});
            this.treeNode.Size = new System.Drawing.Size(163, 250);
            this.treeNode.TabIndex = 106;
            this.treeNode.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeNode_AfterCheck);
            // 
            // btn_exit
            // 
            this.btn_exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_exit.Location = new System.Drawing.Point(343, 286);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(80, 25);
            this.btn_exit.TabIndex = 108;
            this.btn_exit.Values.Text = "退 出";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(256, 286);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(80, 25);
            this.btn_save.TabIndex = 107;
            this.btn_save.Values.Text = "保 存";
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // dv_grid
            // 
            this.dv_grid.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(243, 247, 252);
            this.dv_grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dv_grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dv_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.s_id,
            this.s_name,
            this.s_sort});
            this.dv_grid.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Sheet;
            this.dv_grid.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dv_grid.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dv_grid.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dv_grid.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dv_grid.Location = new System.Drawing.Point(10, 1);
            this.dv_grid.Name = "dv_grid";
            this.dv_grid.ReadOnly = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dv_grid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dv_grid.RowTemplate.Height = 23;
            this.dv_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv_grid.Size = new System.Drawing.Size(200, 148);
            this.dv_grid.StateCommon.Background.Color1 = System.Drawing.Color.FromArgb(232, 245, 254);
            this.dv_grid.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dv_grid.StateCommon.DataCell.Back.Color1 = System.Drawing.Color.Transparent;
            this.dv_grid.StateCommon.DataCell.Back.Color2 = System.Drawing.Color.Transparent;
            this.dv_grid.StateCommon.DataCell.Border.Color1 = System.Drawing.Color.FromArgb(173, 186, 214);
            this.dv_grid.StateCommon.DataCell.Border.Color2 = System.Drawing.Color.White;
            this.dv_grid.StateCommon.DataCell.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.dv_grid.StateCommon.HeaderColumn.Border.Color1 = System.Drawing.Color.FromArgb(173, 186, 214);
            this.dv_grid.StateCommon.HeaderColumn.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.dv_grid.StateCommon.HeaderRow.Border.Color1 = System.Drawing.Color.FromArgb(173, 186, 214);
            this.dv_grid.StateCommon.HeaderRow.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.dv_grid.SummaryColumns = null;
            this.dv_grid.SummaryHeaderBold = false;
            this.dv_grid.SummaryHeaderText = null;
            this.dv_grid.Summaryrightwidth = 0;
            this.dv_grid.SummaryRowBackColor = System.Drawing.Color.FromArgb(222, 234, 246);
            this.dv_grid.SummaryRowForeColor = System.Drawing.Color.Black;
            this.dv_grid.SummaryRowVisible = true;
            this.dv_grid.TabIndex = 514;
            this.dv_grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dv_grid_CellClick);
            // 
            // s_id
            // 
            this.s_id.DataPropertyName = "s_id";
            this.s_id.HeaderText = "编号";
            this.s_id.Name = "s_id";
            this.s_id.ReadOnly = true;
            this.s_id.Visible = false;
            // 
            // s_name
            // 
            this.s_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.s_name.DataPropertyName = "s_name";
            this.s_name.HeaderText = "角色名称";
            this.s_name.Name = "s_name";
            this.s_name.ReadOnly = true;
            // 
            // s_sort
            // 
            this.s_sort.DataPropertyName = "s_sort";
            this.s_sort.HeaderText = "sort";
            this.s_sort.Name = "s_sort";
            this.s_sort.ReadOnly = true;
            this.s_sort.Visible = false;
            // 
            // OPerFrm
            // 
            this.AcceptButton = this.btn_save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btn_exit;
            this.ClientSize = new System.Drawing.Size(434, 325);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.kryptonGroupBox1);
            this.Controls.Add(this.kryptonGroupBox4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OPerFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "角色及权限";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OPerFrm_FormClosing);
            this.Load += new System.EventHandler(this.OPerFrm_Load);
            this.kryptonGroupBox4.Panel.ResumeLayout(false);
            this.kryptonGroupBox4.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).EndInit();
            this.kryptonGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ddlsort)).EndInit();
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv_grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_exit;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_save;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_roleupdate;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_roledel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_roleadd;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        /// <summary>
        /// Checkbox tree whose leaves stand for the role's flags; its first-level nodes, and
        /// second-level nodes that have children, are never saved or loaded themselves.
        /// </summary>
        private System.Windows.Forms.TreeView treeNode;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtname;
        public DRAVOTRO.API.DataGridViewSummary dv_grid;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox ddlsort;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_sort;

        #region 基本参数表单事件

        private void OPerFrm_Load(object sender, EventArgs e)/*窗体载入事件*/
        {
            // Order matters: the dropdown must hold its items before getrole sets SelectedIndex,
            // and the grid must be bound before getrole reads its current row.
            Bindsort();
            getinfo();
            getrole();
        }
        #endregion

        #region 公共项目

        /// <summary>
        /// Fills the scope dropdown with three items whose values 1, 2 and 3 are what s_sort
        /// stores; getrole maps a stored value back by index, so value n must stay at position n-1.
        /// </summary>
        private void Bindsort()
        {
            List<API.ListItem> moneyunt = new List<API.ListItem>();
                moneyunt.Add(new API.ListItem("1", "全局"));
                moneyunt.Add(new API.ListItem("2", "本部门及下属部门"));
                moneyunt.Add( new API.ListItem("3", "自己"));
            this.ddlsort.DisplayMember = "Text";
            this.ddlsort.ValueMember = "Value";
            ddlsort.DataSource = moneyunt;
        }
        //读取信息
        private void getinfo()
        {
            // Reads every role with no filter or ordering, so rows appear in whatever order the
            // database returns them.
            strsql = "select s_id,s_name,s_sort from x_setrole";
            DataTable dta_type = con.getDT(strsql);

            this.dv_grid.DataSource = dta_type;
        }
        //保存
        private void btn_save_Click(object sender, EventArgs e)
        {
            // Collects one "1" or "0" per leaf in the same depth-first order getrole uses to apply
            // flags: a second-level node without children counts as a leaf itself, otherwise each
            // of its children does. For the current tree this gives 283 entries, indices 0 to 282.
            ArrayList arr = new ArrayList();
            for (int i = 0; i < this.treeNode.Nodes.Count; i++)//第一层节点数量
            {

                for (int j = 0; j < this.treeNode.Nodes[i].Nodes.Count; j++)//第二层节点数量
                {
                    // Example: 基本工资 under 工资管理 has no children, so it adds one entry; 工资录入 beside
                    // it adds entries only for its two children, not for itself.
                    if (this.treeNode.Nodes[i].Nodes[j].Nodes.Count == 0)
                    {
                        if (this.treeNode.Nodes[i].Nodes[j].Checked == true)
                        {
                            arr.Add("1");
                        }
                        else
                        {
                            arr.Add("0");
                        }
                    }
                    for (int ii = 0; ii < this.treeNode.Nodes[i].Nodes[j].Nodes.Count; ii++)//第三层节点数量
                    {
                        if (this.treeNode.Nodes[i].Nodes[j].Nodes[ii].Checked == true)
                        {
                            arr.Add("1");
                        }
                        else
                        {
                            arr.Add("0");
                        }
                    }
                }

            }
            btn_save.Enabled = false;
            /*保存数据*/
            strsql = "update x_setrole set s_viewcorp='" + arr[0] + "',s_addcorp='" + arr[1] + "',s_editcorp='" + arr[2] +
                "',s_delcorp='" + arr[3] + "',s_printcorp='" + arr[4] + "',s_viewbuyq='" + arr[5] + "'," +
                " s_addbuyq='" + arr[6] + "',s_editbuyq='" + arr[7] + "',s_delbuyq='" + arr[8] + "',s_printbuyq='" + arr[9] +
                "',s_tallybuyq='" + arr[10] + "',s_notallybuyq='" + arr[11] + "',s_viewbuyorder='" + arr[12] + "'," +
                "s_addbuyorder='" + arr[13] + "',s_editbuyorder='" + arr[14] + "',s_delbuyorder='" + arr[15] + "',s_printbuyorder='" + arr[16] + "',s_tallybuyorder='" + arr[17] + "'," +
                "s_notallybuyorder='" + arr[18] + "',s_viewbuy='" + arr[19] + "',s_addbuy='" + arr[20] + "',s_editbuy='" + arr[21] + "',s_delbuy='" + arr[22] + "',s_printbuy='" + arr[23] + "'," +
                "s_tallybuy='" + arr[24] + "',s_notallybuy='" + arr[25] + "',s_viewbuyft='" + arr[26] + "',s_addbuyft='" + arr[27] + "',s_editbuyft='" + arr[28] + "',s_delbuyft='" + arr[29] + "'," +
                "s_printbuyft='" + arr[30] + "',s_tallybuyft='" + arr[31] + "',s_notallybuyft='" + arr[32] + "'," +
                "s_viewkcorp='" + arr[33] + "',s_addkcorp='" + arr[34] + "',s_editkcorp='" + arr[35] + "',s_delkcorp='" + arr[36] + "',s_printkcorp='" + arr[37] + "',s_allotkcorp='" + arr[38] + "'," +
                "s_viewlink='" + arr[39] + "',s_addlink='" + arr[40] + "',s_editlink='" + arr[41] + "',s_dellink='" + arr[42] + "',s_printlink='" + arr[43] + "'," +
                "s_viewquote='" + arr[44] + "',s_addquote='" + arr[45] + "',s_editquote='" + arr[46] + "',s_delquote='" + arr[47] + "',s_printquote='" + arr[48] + "'," +
                "s_tallyquote='" + arr[49] + "',s_notallyquote='" + arr[50] + "',s_viewsaleorder='" + arr[51] + "',s_addsaleorder='" + arr[52] + "',s_editsaleorder='" + arr[53] + "'," +
                "s_delsaleorder='" + arr[54] + "',s_printsaleorder='" + arr[55] + "',s_tallysaleorder='" + arr[56] + "',s_notallysaleorder='" + arr[57] + "',s_vieworderzz='" + arr[58] + "'," +
                "s_updateorderzz='" + arr[59] + "',s_viewsale='" + arr[60] + "',s_addsale='" + arr[61] + "',s_editsale='" + arr[62] + "',s_delsale='" + arr[63] + "',s_printsale='" + arr[64] + "'," +
                "s_tallysale='" + arr[65] + "',s_notallysale='" + arr[66] + "',s_viewservice='" + arr[67] + "',s_addservice='" + arr[68] + "',s_editservice='" + arr[69] + "'," +
                "s_delservice='" + arr[70] + "',s_printservice='" + arr[71] + "',s_servicepd='" + arr[72] + "',s_servicefk='" + arr[73] + "',s_servicepj='" + arr[74] + "'," +
                "s_viewsaleft='" + arr[75] + "',s_addsaleft='" + arr[76] + "',s_editsaleft='" + arr[77] + "',s_delsaleft='" + arr[78] + "',s_printsaleft='" + arr[79] + "'," +
                "s_tallysaleft='" + arr[80] + "',s_notallysaleft='" + arr[81] + "',s_viewreqpro='" + arr[82] + "',s_addreqpro='" + arr[83] + "',s_editreqpro='" + arr[84] + "'," +
                "s_delreqpro='" + arr[85] + "',s_printreqpro='" + arr[86] + "',s_tallyreqpro='" + arr[87] + "',s_notallyreqpro='" + arr[88] + "',s_viewoutpro='" + arr[89] + "'," +
                "s_addoutpro='" + arr[90] + "',s_editoutpro='" + arr[91] + "',s_deloutpro='" + arr[92] + "',s_printoutpro='" + arr[93] + "',s_tallyoutpro='" + arr[94] + "'," +
                "s_notallyoutpro='" + arr[95] + "',s_viewstomove='" + arr[96] + "',s_addstomove='" + arr[97] + "',s_editstomove='" + arr[98] + "',s_delstomove='" + arr[99] + "'," +
                "s_printstomove='" + arr[100] + "',s_tallystomove='" + arr[101] + "',s_notallystomove='" + arr[102] + "',s_viewupdateprice='" + arr[103] + "',s_addupdateprice='" + arr[104] + "'," +
                "s_editupdateprice='" + arr[105] + "',s_delupdateprice='" + arr[106] + "',s_printupdateprice='" + arr[107] + "',s_tallyupdateprice='" + arr[108] + "',s_notallyupdateprice='" + arr[109] + "'," +
                "s_viewstobad='" + arr[110] + "',s_addstobad='" + arr[111] + "',s_editstobad='" + arr[112] + "',s_delstobad='" + arr[113] + "',s_printstobad='" + arr[114] + "'," +
                "s_tallystobad='" + arr[115] + "',s_notallystobad='" + arr[116] + "',s_viewstocheck='" + arr[117] + "',s_addstocheck='" + arr[118] + "',s_editstocheck='" + arr[119] + "'," +
                "s_delstocheck='" + arr[120] + "',s_printstocheck='" + arr[121] + "',s_tallystocheck='" + arr[122] + "',s_notallystocheck='" + arr[123] + "',s_viewassemble='" + arr[124] + "'," +
                "s_addassemble='" + arr[125] + "',s_editassemble='" + arr[126] + "',s_delassemble='" + arr[127] + "',s_printassemble='" + arr[128] + "',s_tallyassemble='" + arr[129] + "'," +
                "s_notallyassemble='" + arr[130] + "',s_viewdismantle='" + arr[131] + "',s_adddismantle='" + arr[132] + "',s_editdismantle='" + arr[133] + "',s_deldismantle='" + arr[134] + "'," +
                "s_printdismantle='" + arr[135] + "',s_tallydismantle='" + arr[136] + "',s_notallydismantle='" + arr[137] + "',s_viewstootherin='" + arr[138] + "',s_addstootherin='" + arr[139] + "'," +
                "s_editstootherin='" + arr[140] + "',s_delstootherin='" + arr[141] + "',s_printstootherin='" + arr[142] + "',s_tallystootherin='" + arr[143] + "',s_notallystootherin='" + arr[144] + "'," +
                "s_viewstootherout='" + arr[145] + "',s_addstootherout='" + arr[146] + "',s_editstootherout='" + arr[147] + "',s_delstootherout='" + arr[148] + "',s_printstootherout='" + arr[149] + "'," +
                "s_tallystootherout='" + arr[150] + "',s_notallystootherout='" + arr[151] + "',s_viewcollection='" + arr[152] + "',s_addcollection='" + arr[153] + "',s_editcollection='" + arr[154] + "'," +
                "s_delcollection='" + arr[155] + "',s_printcollection='" + arr[156] + "',s_tallycollection='" + arr[157] + "',s_notallycollection='" + arr[158] + "',s_viewpayment='" + arr[159] + "'," +
                "s_addpayment='" + arr[160] + "',s_editpayment='" + arr[161] + "',s_delpayment='" + arr[162] + "',s_printpayment='" + arr[163] + "',s_tallypayment='" + arr[164] + "'," +
                "s_notallypayment='" + arr[165] + "',s_viewcv='" + arr[166] + "',s_addcv='" + arr[167] + "',s_editcv='" + arr[168] + "',s_delcv='" + arr[169] + "',s_printcv='" + arr[170] + "'," +
                "s_tallycv='" + arr[171] + "',s_notallycv='" + arr[172] + "',s_viewincome='" + arr[173] + "',s_addincome='" + arr[174] + "',s_editincome='" + arr[175] + "'," +
                "s_delincome='" + arr[176] + "',s_printincome='" + arr[177] + "',s_tallyincome='" + arr[178] + "',s_notallyincome='" + arr[179] + "',s_viewpayout='" + arr[180] + "'," +
                "s_addpayout='" + arr[181] + "',s_editpayout='" + arr[182] + "',s_delpayout='" + arr[183] + "',s_printpayout='" + arr[184] + "',s_tallypayout='" + arr[185] + "'," +
                "s_notallypayout='" + arr[186] + "',s_viewbankinout='" + arr[187] + "',s_addbankinout='" + arr[188] + "',s_editbankinout='" + arr[189] + "',s_delbankinout='" + arr[190] + "'," +
                "s_printbankinout='" + arr[191] + "',s_tallybankinout='" + arr[192] + "',s_notallybankinout='" + arr[193] + "',s_gzbase='" + arr[194] + "',s_jjgz='" + arr[195] + "'," +
                "s_jsgz='" + arr[196] + "',s_tcgz='" + arr[197] + "',s_gz='" + arr[198] + "',s_tallygz='" + arr[199] + "',s_gzff='" + arr[200] + "',s_file='" + arr[201] + "'," +
                "s_sms='" + arr[202] + "',s_viewsms='" + arr[203] + "',s_mail='" + arr[204] + "',s_task='" + arr[205] + "',s_affair='" + arr[206] + "',s_xaffair='" + arr[207] + "'," +
                "s_news='" + arr[208] + "',s_staff='" + arr[209] + "',s_corpbuyorder='" + arr[210] + "',s_probuyorder='" + arr[211] + "',s_manbuyorder='" + arr[212] + "',s_itembuyorder='" + arr[213] + "'," +
                "s_corpbuy='" + arr[214] + "',s_probuy='" + arr[215] + "',s_manbuy='" + arr[216] + "',s_itembuy='" + arr[217] + "',s_kcorpsaleorder='" + arr[218] + "'," +
                "s_prosaleorder='" + arr[219] + "',s_mansaleorder='" + arr[220] + "',s_itemsaleorder='" + arr[221] + "',s_kcorpsale='" + arr[222] + "',s_prosale='" + arr[223] + "'," +
                "s_mansale='" + arr[224] + "',s_itemsale='" + arr[225] + "',s_kcorpprofit='" + arr[226] + "',s_proprofit='" + arr[227] + "',s_manprofit='" + arr[228] + "'," +
                "s_saleprofit='" + arr[229] + "',s_comprofit='" + arr[230] + "',s_itemprofit='" + arr[231] + "',s_kcorprpt='" + arr[232] + "',s_zmstockshow='" + arr[233] + "'," +
                "s_zmstockitem='" + arr[234] + "',s_stockfb='" + arr[235] + "',s_stockpc='" + arr[236] + "',s_Quadate='" + arr[237] + "',s_stoawoke='" + arr[238] + "'," +
                "s_collectionsum='" + arr[239] + "',s_collectionitem='" + arr[240] + "',s_paymentsum='" + arr[241] + "',s_paymentitem='" + arr[242] + "',s_yfitem='" + arr[243] + "'," +
                "s_ysitem='" + arr[244] + "',s_dept='" + arr[245] + "',s_staffsort='" + arr[246] + "',s_prosort='" + arr[247] + "',s_gunit='" + arr[248] + "'," +
                "s_pro='" + arr[249] + "',s_stock='" + arr[250] + "',s_stockinit='" + arr[251] + "',s_kcorpsort='" + arr[252] + "',s_source='" + arr[253] + "'," +
                "s_industry='" + arr[254] + "',s_area='" + arr[255] + "',s_city='" + arr[256] + "',s_phase='" + arr[257] + "',s_servicesort='" + arr[258] + "'," +
                "s_paysort='" + arr[259] + "',s_bank='" + arr[260] + "',s_gzx='" + arr[261] + "',s_gzgs='" + arr[262] + "',s_jcx='" + arr[263] + "'," +
                "s_incometax='" + arr[264] + "',s_transort='" + arr[265] + "',s_filesort='" + arr[266] + "',s_applysort='" + arr[267] + "',s_incomesort='" + arr[268] + "'," +
                "s_payoutsort='" + arr[269] + "',s_sys='" + arr[270] + "',s_logon='" + arr[271] + "',s_oper='" + arr[272] + "',s_log='" + arr[273] + "'," +
                "s_designrpt='" + arr[274] + "',s_com='" + arr[275] + "',s_databegin='" + arr[276] + "',s_conset='" + arr[277] + "',s_corpqk='" + arr[278] + "'," +
                "s_kcorpqk='" + arr[279] + "',s_yhzq='" + arr[280] + "',s_databackup='" + arr[281] + "',s_datarestore='" + arr[282] + "'" +
                "  where s_id=" + Convert.ToString(dv_grid.CurrentRow.Cells[0].Value);
            // Column k of the UPDATE receives arr[k], matching getrole's SELECT list position by
            // position, and the row written is the role in the grid's current row. Example: arr[0]
            // is 查看供应商 and goes to s_viewcorp; arr[282] is 数据恢复 and goes to s_datarestore. The 账务类
            // group lists 收款单汇总表 and 收款单明细表 before the 付款 reports, so tree order, not the node
            // variable numbering, decides which column each checkbox feeds.
            con.getExec(strsql);
            btn_save.Enabled = true;
            MessageBox.Show("权限设置成功,重新登陆生效!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }


        //新增
        private void btn_roleadd_Click(object sender, EventArgs e)
        {
            // The box is disabled only while 系统管理员 is selected (see getrole); in that case the
            // first click just unlocks and clears it, otherwise a click goes straight to
            // validation and insert using whatever text the box holds.
            if (txtname.Enabled == false)//如果输入框未使用
            {
                txtname.Enabled = true;//使用
                txtname.Text = "";//输入框为空
              
            }
            else
            {
                if ((txtname.Text) == string.Empty)//判断文本框是否为空
                {
                    MessageBox.Show("请填写角色名称!");
                    txtname.Focus();//可成为焦点
                    return;//返回函数结果
                }
                // The duplicate check compares the trimmed input with each stored name exactly:
                // case-sensitive, and stored names are not trimmed.
                strsql = "select s_name from x_setrole";
                DataTable dt = con.getDT(strsql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string name = dt.Rows[i]["s_name"].ToString();
                    if (txtname.Text.Trim() == name)
                    {
                        MessageBox.Show("此用户已经存在!");
                        return;
                    }
                }
                btn_roleadd.Enabled = false;
                // Only name and scope are written; the new role's flag columns are written when it
                // is later selected and saved. Apostrophes in the name are doubled so they stay
                // inside the SQL string literal.
                strsql = "insert into x_setrole(s_name,s_sort)  values('" + txtname.Text.Trim().Replace("'", "''") + "','" + (ddlsort.SelectedValue).ToString() +"')";
                con.getExec(strsql);
                btn_roleadd.Enabled = true;
                MessageBox.Show("保存数据成功!");
                // Reload the grid, then apply the current row's role to the name box, dropdown and
                // tree.
                getinfo();
                getrole();//选择相应的节点
            }
         }


        //修改
        private void btn_roleupdate_Click(object sender, EventArgs e)
        {
            // This guard tests the grid selection and the box text; the 系统管理员 check below uses the
            // name from the selected row, not the box.
            if (dv_grid.CurrentCell == null || (txtname.Text.Trim()) == "")
            {
                MessageBox.Show("请选择操作员!");
            }
            else
            {
                string id = Convert.ToString(dv_grid.CurrentRow.Cells[0].Value);
                // Taken from the grid row rather than the box, so editing the box cannot get past
                // the 系统管理员 check.
                string s_name = Convert.ToString(dv_grid.CurrentRow.Cells[1].Value);
                if (s_name == "系统管理员")
                {
                    MessageBox.Show("系统管理员不能修改!");
                }
                else
                {
                    if ((txtname.Text) == string.Empty)//判断文本框是否为空
                    {
                        MessageBox.Show("请填写用户名!");
                        txtname.Focus();//可成为焦点
                        return;//返回函数结果
                    }
                    // Excludes the role's own id, so keeping its current name is not treated as a
                    // duplicate. Example: renaming role 5 compares only against rows whose s_id is
                    // not 5.
                    strsql = string.Format("select s_name from x_setrole where s_id<>" + id);
                    DataTable dt = con.getDT(strsql);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string name = dt.Rows[i]["s_name"].ToString();
                        if (txtname.Text.Trim() == name)
                        {
                            MessageBox.Show("此用户已经存在!");
                            return;
                        }
                    }

                    // The id comes from the grid's hidden s_id cell and is appended unquoted, so
                    // it is used as a numeric key.
                    strsql = "update x_setrole set s_name='" + txtname.Text.Trim().Replace("'", "''") + "',s_sort='" + (ddlsort.SelectedValue).ToString() + "' where s_id=" + id;
                    
                    con.getExec(strsql);
                    MessageBox.Show("保存数据成功!");
                    getinfo();
                    getrole();//选择相应的节点
                }
            }
        }
        //删除
        private void btn_roledel_Click(object sender, EventArgs e)
        {
            // For delete, as for update, the 系统管理员 guard reads the name from the selected row, so
            // unlocking and retyping the box cannot pass it.
            if (dv_grid.CurrentCell == null || (txtname.Text.Trim()) == "")
            {
                MessageBox.Show("请选择用户!");
            }
            else if (Convert.ToString(dv_grid.CurrentRow.Cells[1].Value) == "系统管理员")
            {
                MessageBox.Show("系统管理员不能删除!");
            }
            else
            {

                // A row without an id yields an empty string, and then no confirmation is asked
                // and nothing is deleted or reloaded.
                string id = Convert.ToString(dv_grid.CurrentRow.Cells[0].Value);
                if (id != "")
                {
                    DialogResult result = MessageBox.Show("确认要删除数据吗?", "确认删除", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        // Failures raised by getExec are caught and reported; the grid and tree
                        // are still reloaded below.
                        try
                        {
                            strsql = string.Format("delete from x_setrole where   s_id=" + id );
                            con.getExec(strsql);
                            MessageBox.Show("删除成功!");
                            getinfo();
                        }
                        catch
                        { 
                          MessageBox.Show("删除失败!");
                        }
                      
                    }

                    // Runs whether the delete was confirmed, cancelled or failed, refreshing the
                    // grid and then the name box, dropdown and tree from the current row.
                    getinfo();
                    getrole();//选择相应的节点
                }
            }
        }
        /// <summary>
        /// Copies a node's checked state to its direct children. Each assignment raises AfterCheck
        /// for that child, which repeats this one level lower, so the state reaches every
        /// descendant. check is set only after the loop, so the children's handlers still run
        /// setchild.
        /// </summary>
        private void setchild(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
            }
            check = true;
        }

        /// <summary>
        /// Checking a node checks its parent only once every sibling is checked; unchecking any
        /// node unchecks its parent. Example: checking 查看供应商 alone leaves 供应商资料管理 unchecked, while
        /// checking the last of its five leaves checks it. The parent's assignment raises its own
        /// AfterCheck, which applies the same rule one level up.
        /// </summary>
        private void setparent(TreeNode node)
        {
            if (node.Parent != null)
            {
                if (node.Checked)
                {
                    foreach (TreeNode parent in node.Parent.Nodes)
                    {
                        if (!parent.Checked)
                            return;
                    }
                }
                node.Parent.Checked = node.Checked;
            }
        }

        private void treeNode_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // check is true here only when this event was raised by setparent inside an outer
            // handler; the node's children then keep their own states instead of being overwritten
            // by the parent's new state.
            if (!check)
                setchild(e.Node);
            setparent(e.Node);
            // Reset so the next click by the user cascades down again.
            check = false;
        }
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //选择相应的节点
        private void getrole()
        {
            // With no current row, for example when the role table is empty, the name box,
            // dropdown and tree are left as they are.
            if (dv_grid.CurrentCell == null)
                return;
            string id = Convert.ToString(dv_grid.CurrentRow.Cells[0].Value);
            string s_name = Convert.ToString(dv_grid.CurrentRow.Cells[1].Value);
            string s_sort = Convert.ToString(dv_grid.CurrentRow.Cells[2].Value);
            txtname.Text = s_name;
            // Stored scope values 1 to 3 become dropdown indexes 0 to 2; for example "2" selects
            // 本部门及下属部门. A value that is not an integer makes int.Parse throw.
            ddlsort.SelectedIndex = (int.Parse(s_sort) - 1);
            // The role named 系统管理员 cannot be renamed here, and its flags cannot be saved from this
            // form.
            if (s_name == "系统管理员")
            {
                txtname.Enabled = false;
                btn_save.Enabled = false;
                
            }
            else{
                txtname.Enabled = true;
                btn_save.Enabled = true;

            }

            //定义集合对象
            ArrayList list = new ArrayList();
            // The column order must equal the UPDATE in btn_save_Click and the tree's leaf order.
            string strsql = "select s_viewcorp,s_addcorp,s_editcorp,s_delcorp,s_printcorp,s_viewbuyq,s_addbuyq,s_editbuyq,s_delbuyq,s_printbuyq,s_tallybuyq,s_notallybuyq,s_viewbuyorder,s_addbuyorder,s_editbuyorder,s_delbuyorder,s_printbuyorder,s_tallybuyorder,s_notallybuyorder,s_viewbuy,s_addbuy,s_editbuy,s_delbuy,s_printbuy,s_tallybuy,s_notallybuy,s_viewbuyft,s_addbuyft,s_editbuyft,s_delbuyft,s_printbuyft,s_tallybuyft,s_notallybuyft,s_viewkcorp,s_addkcorp,s_editkcorp,s_delkcorp,s_printkcorp,s_allotkcorp,s_viewlink,s_addlink,s_editlink,s_dellink,s_printlink,s_viewquote,s_addquote,s_editquote,s_delquote,s_printquote,s_tallyquote,s_notallyquote,s_viewsaleorder,s_addsaleorder,s_editsaleorder,s_delsaleorder,s_printsaleorder,s_tallysaleorder,s_notallysaleorder,s_vieworderzz,s_updateorderzz,s_viewsale,s_addsale,s_editsale,s_delsale,s_printsale,s_tallysale,s_notallysale,s_viewservice,s_addservice,s_editservice,s_delservice,s_printservice,s_servicepd,s_servicefk,s_servicepj,s_viewsaleft,s_addsaleft,s_editsaleft,s_delsaleft,s_printsaleft,s_tallysaleft,s_notallysaleft,s_viewreqpro,s_addreqpro,s_editreqpro,s_delreqpro,s_printreqpro,s_tallyreqpro,s_notallyreqpro,s_viewoutpro,s_addoutpro,s_editoutpro,s_deloutpro,s_printoutpro,s_tallyoutpro,s_notallyoutpro,s_viewstomove,s_addstomove,s_editstomove,s_delstomove,s_printstomove,s_tallystomove,s_notallystomove,s_viewupdateprice,s_addupdateprice,s_editupdateprice,s_delupdateprice,s_printupdateprice,s_tallyupdateprice,s_notallyupdateprice,s_viewstobad,s_addstobad,s_editstobad,s_delstobad,s_printstobad,s_tallystobad,s_notallystobad,s_viewstocheck,s_addstocheck,s_editstocheck,s_delstocheck,s_printstocheck,s_tallystocheck,s_notallystocheck,s_viewassemble,s_addassemble,s_editassemble,s_delassemble,s_printassemble,s_tallyassemble,s_notallyassemble,s_viewdismantle ,s_adddismantle ,s_editdismantle ,s_deldismantle ,s_printdismantle,s_tallydismantle ,s_notallydismantle,s_viewstootherin,s_addstootherin,s_editstootherin,s_delstootherin,s_printstootherin,s_tallystootherin,s_notallystootherin,s_viewstootherout,s_addstootherout,s_editstootherout,s_delstootherout,s_printstootherout,s_tallystootherout,s_notallystootherout,s_viewcollection,s_addcollection,s_editcollection,s_delcollection,s_printcollection,s_tallycollection,s_notallycollection,s_viewpayment,s_addpayment,s_editpayment,s_delpayment,s_printpayment,s_tallypayment,s_notallypayment,s_viewcv,s_addcv,s_editcv,s_delcv,s_printcv,s_tallycv,s_notallycv,s_viewincome,s_addincome,s_editincome,s_delincome,s_printincome,s_tallyincome,s_notallyincome,s_viewpayout,s_addpayout,s_editpayout,s_delpayout,s_printpayout,s_tallypayout,s_notallypayout,s_viewbankinout,s_addbankinout,s_editbankinout,s_delbankinout,s_printbankinout,s_tallybankinout,s_notallybankinout,s_gzbase,s_jjgz,s_jsgz,s_tcgz,s_gz,s_tallygz,s_gzff,s_file,s_sms,s_viewsms,s_mail,s_task,s_affair,s_xaffair,s_news,s_staff,s_corpbuyorder,s_probuyorder,s_manbuyorder,s_itembuyorder,s_corpbuy,s_probuy,s_manbuy,s_itembuy,s_kcorpsaleorder,s_prosaleorder,s_mansaleorder,s_itemsaleorder,s_kcorpsale,s_prosale,s_mansale,s_itemsale,s_kcorpprofit,s_proprofit,s_manprofit,s_saleprofit,s_comprofit,s_itemprofit,s_kcorprpt,s_zmstockshow,s_zmstockitem,s_stockfb,s_stockpc,s_Quadate,s_stoawoke,s_collectionsum,s_collectionitem,s_paymentsum,s_paymentitem,s_yfitem,s_ysitem,s_dept,s_staffsort,s_prosort,s_gunit,s_pro,s_stock,s_stockinit,s_kcorpsort,s_source,s_industry,s_area,s_city,s_phase,s_servicesort,s_paysort,s_bank,s_gzx,s_gzgs,s_jcx,s_incometax,s_transort,s_filesort,s_applysort,s_incomesort,s_payoutsort,s_sys,s_logon,s_oper,s_log,s_designrpt,s_com,s_databegin,s_conset,s_corpqk,s_kcorpqk,s_yhzq,s_databackup,s_datarestore from x_setrole where s_id=" + id;
            DataSet ds = con.getDS(strsql);
            // dt only tests whether the role row exists; the values are read from ds, which runs
            // the same query.
            DataTable dt = con.getDT(strsql);
            if (dt.Rows.Count > 0)
            {


                // 283 is the number of selected columns and of tree leaves; if the role row is
                // missing, list stays empty and no checkbox changes.
                for (int k = 0; k < 283; k++)//循环数据集
                {
                    list.Add(ds.Tables[0].Rows[0][k].ToString());//添加数据集数据到集合对象

                }
            }

            // Gathers the leaf nodes with the same walk as btn_save_Click, so list2[m] is the
            // checkbox for column m. The walk runs once per entry of list, appending the same
            // leaves each time, and only the first 283 entries are read.
            ArrayList list2 = new ArrayList();

            //操作集合对象
            for (int l = 0; l < list.Count; l++)
            {
                for (int i = 0; i < this.treeNode.Nodes.Count; i++)//第一层节点数量
                {

                    for (int j = 0; j < this.treeNode.Nodes[i].Nodes.Count; j++)//第二层节点数量
                    {
                        if (this.treeNode.Nodes[i].Nodes[j].Nodes.Count == 0)//判断是否有子节点
                        {
                            list2.Add(this.treeNode.Nodes[i].Nodes[j]);
                        }
                        else
                        {
                            for (int ii = 0; ii < this.treeNode.Nodes[i].Nodes[j].Nodes.Count; ii++)//第三层节点数量
                            {
                                list2.Add(this.treeNode.Nodes[i].Nodes[j].Nodes[ii]);
                            }
                        }
                    }

                }

            }
            // Setting Checked raises AfterCheck, so applying a group's leaves one by one can also
            // check or uncheck that group through setparent.
            for (int m = 0; m < list.Count; m++)
            {
                if (list[m].ToString() == "1")//权限有内容
                {
                    ((TreeNode)list2[m]).Checked = true;//复选框选中

                }
                else
                {
                    ((TreeNode)list2[m]).Checked = false;
                }
            }

          
                  
        }

       
        /// <summary>
        /// Any cell click reloads the current row's name, scope and flags, replacing unsaved
        /// checkbox changes.
        /// </summary>
        private void dv_grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            getrole();//选择相应的节点
        }

        private void OPerFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Whatever closed the form, including the exit button whose DialogResult is Cancel,
            // the result left for a modal caller is OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
