using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only what the designer created for this form and may be null when
            // it created none, so it is checked first. Managed parts are released only on the
            // disposing path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs on both paths so the window handle and child controls are
            // released as well.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each menu handler in this file does one of two things. It either embeds a borderless
        /// child form that fills Panelm, or it opens a modal dialog.
        /// </summary>
        private void tmstockshow_Click(object sender, System.EventArgs e)
        {
          // Each embedded view first empties Panelm, so the panel never holds more than the one
          // child added below. Opening a view replaces the one shown before.
          this.Panelm.Controls.Clear();
          Stock_showFrm child = new Stock_showFrm();
          // TopLevel must be false before the Add call below. Adding a top-level form to a control
          // collection throws ArgumentException.
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          // A form with TopLevel false stays hidden after being added, so Show is still required.
          // Without it the panel stays empty.
          child.Show();//并显示   
        }

        private void tmstockitem_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          // This list takes the string "0". The payment, collection, YF and YS item lists below
          // take an empty string instead.
          Stockinoutitem_listFrm child = new Stockinoutitem_listFrm("0");
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmstockfc_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Prostock_showFrm child = new Prostock_showFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmstockpc_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Pstock_showFrm child = new Pstock_showFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmquadate_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Quadate_listFrm child = new Quadate_listFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmstoawoke_Click(object sender, System.EventArgs e)
        {
          // checkrole also calls this handler with null sender and null event args when stock
          // falls below its limit. It reads neither, and must keep working without them.
          this.Panelm.Controls.Clear();
          StoawokeFrm child = new StoawokeFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmpaymentsum_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Paymentsum_listFrm child = new Paymentsum_listFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmpaymentitem_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Paymentitem_listFrm child = new Paymentitem_listFrm("");
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmcollectionsum_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Collectionsum_listFrm child = new Collectionsum_listFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmcollectionitem_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Collectionitem_listFrm child = new Collectionitem_listFrm("");
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmyfitem_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          YFitem_listFrm child = new YFitem_listFrm("");
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmysitem_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          YSitem_listFrm child = new YSitem_listFrm("");
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmprosort_Click(object sender, System.EventArgs e)
        {
          // Dialog items open modally and leave Panelm as it is. The call blocks until the dialog
          // closes.
          Prosort_listFrm frm = new Prosort_listFrm();
          frm.ShowDialog();
        }

        private void tmgunit_Click(object sender, System.EventArgs e)
        {
          Gunit_listFrm frm = new Gunit_listFrm();
          frm.ShowDialog();
        }

        private void tmprodiy_Click(object sender, System.EventArgs e)
        {
          // One form serves both custom-field items, chosen by "pro" here and "kcorp" in
          // tmkcorpdiy_Click. checkrole enables both items from the single s_conset flag.
          DF_listFrm frm = new DF_listFrm("pro");
          frm.ShowDialog();            
        }

        private void tmkcorpdiy_Click(object sender, System.EventArgs e)
        {
          DF_listFrm frm = new DF_listFrm("kcorp");
          frm.ShowDialog();
        }

        private void tmpro_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Pro_listFrm child = new Pro_listFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmsource_Click(object sender, System.EventArgs e)
        {
          Source_listFrm frm = new Source_listFrm();
          frm.ShowDialog();
        }

        private void tmindustry_Click(object sender, System.EventArgs e)
        {
          Industry_listFrm frm = new Industry_listFrm();
          frm.ShowDialog();
        }

        private void tmarea_Click(object sender, System.EventArgs e)
        {
          Area_listFrm frm = new Area_listFrm();
          frm.ShowDialog();
        }

        private void tmcity_Click(object sender, System.EventArgs e)
        {
          City_listFrm frm = new City_listFrm();
          frm.ShowDialog();
        }

        private void tmkcorpsort_Click(object sender, System.EventArgs e)
        {
          Ksort_listFrm frm = new Ksort_listFrm();
          frm.ShowDialog();
        }

        private void tmphase_Click(object sender, System.EventArgs e)
        {
          Phase_listFrm frm = new Phase_listFrm();
          frm.ShowDialog();
        }

        private void tmservicesort_Click(object sender, System.EventArgs e)
        {
          Servicesort_listFrm frm = new Servicesort_listFrm();
          frm.ShowDialog();
        }

        private void tmbom_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Bom_listFrm child = new Bom_listFrm();
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmgx_Click(object sender, System.EventArgs e)
        {
          GX_listFrm frm = new GX_listFrm();
          frm.ShowDialog();
        }

        private void tmfarm_Click(object sender, System.EventArgs e)
        {
          Farm_listFrm frm = new Farm_listFrm();
          frm.ShowDialog();
        }

        private void tmpaysort_Click(object sender, System.EventArgs e)
        {
          Paysort_listFrm frm = new Paysort_listFrm();
          frm.ShowDialog();
        }

        private void tmbank_Click(object sender, System.EventArgs e)
        {
          Bank_listFrm frm = new Bank_listFrm();
          frm.ShowDialog();
        }

        private void tmincomesort_Click(object sender, System.EventArgs e)
        {
          Incomesort_listFrm frm = new Incomesort_listFrm();
          frm.ShowDialog();
        }

        private void tmpayoutsort_Click(object sender, System.EventArgs e)
        {
          Payoutsort_listFrm frm = new Payoutsort_listFrm();
          frm.ShowDialog();
        }

        private void tmgzx_Click(object sender, System.EventArgs e)
        {
          Gzx_listFrm frm = new Gzx_listFrm();
          frm.ShowDialog();
        }

        private void tmgzgs_Click(object sender, System.EventArgs e)
        {
          GzgsFrm frm = new GzgsFrm();
          frm.ShowDialog();
        }

        private void tmtransort_Click(object sender, System.EventArgs e)
        {
          Transportsort_listFrm frm = new Transportsort_listFrm();
          frm.ShowDialog();
        }

        private void tmfilesort_Click(object sender, System.EventArgs e)
        {
          Filesort_listFrm frm = new Filesort_listFrm();
          frm.ShowDialog();
        }

        private void tmapplysort_Click(object sender, System.EventArgs e)
        {
          Applysort_listFrm frm = new Applysort_listFrm();
          frm.ShowDialog();
        }

        private void tmmyplan_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          // Plan_listFrm is shared by three menu items that differ only in this argument: 2 here,
          // 1 in tmxplan_Click and 0 in tm_splan_Click. Keep each item paired with its own value.
          Plan_listFrm child = new Plan_listFrm(2);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmxplan_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Plan_listFrm child = new Plan_listFrm(1);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tm_splan_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Plan_listFrm child = new Plan_listFrm(0);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmmyfile_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          // File_listFrm likewise takes 2 here, 3 in tmpublicfile_Click and 0 in tmfile_Click.
          File_listFrm child = new File_listFrm(2);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmpublicfile_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          File_listFrm child = new File_listFrm(3);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmfile_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          File_listFrm child = new File_listFrm(0);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmfztask_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          // Task_listFrm is opened only with 3 in this file.
          Task_listFrm child = new Task_listFrm(3);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmmyaffair_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          // Affair_listFrm takes 2 here, 1 in tmxaffair_Click and 0 in tmsaffair_Click. checkrole
          // gates tmmyaffair through s_affair and tmxaffair through s_xaffair; it never sets
          // tmsaffair.
          Affair_listFrm child = new Affair_listFrm(2);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmxaffair_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Affair_listFrm child = new Affair_listFrm(1);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }

        private void tmsaffair_Click(object sender, System.EventArgs e)
        {
          this.Panelm.Controls.Clear();
          Affair_listFrm child = new Affair_listFrm(0);
          child.TopLevel = false;//把组合的虚拟控件填充到Panelm上
          child.FormBorderStyle = FormBorderStyle.None;//去掉原有的边框
          child.Dock = DockStyle.Fill;//停靠样式，这里选择的填充
          this.Panelm.Controls.Add(child);//往Panelm中加入子窗体
          child.Show();//并显示   
        }
    }
}
