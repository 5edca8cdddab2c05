/*
 * Holds the main window's fields, its constructor and its load handler. The fields are the
 * database connection, the update checker, the message pop-up with its message id, and the
 * designer controls: menu, navigation bar, status strip, timer and Panelm, the panel that hosts
 * screens. On load it fills the status bar with user, role and login time, then applies the role's
 * rights. It shows the default module only when nothing was placed in Panelm, and it starts the
 * timer last.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    public partial class MainFrm : Form
    {
        API.DataBaseConn con = new API.DataBaseConn();
        /// <summary>网络检测: whether the update site answers.</summary>
        AutoUpdater ns = new AutoUpdater();
        /// <summary>The message pop-up that timer1_Tick raises, and the id of its message.</summary>
        MsgFrm mf;
        string msgid;

        public MainFrm(string rolename)
        {
            // InitializeComponent has to run before the handler below is attached, because it
            // creates Panelm.
            InitializeComponent();
            // A screen taken out of the panel is not shown again: each handler builds a new one.
            Panelm.ControlRemoved += (s, e) => e.Control.Dispose();
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            statusUser.Text = "当前用户：" + Login.MainUname;
            toolStripStatusLabel6.Text = "角色：" + Login.Rolename;
            // The login time shown is when the main window loaded, to the minute.
            statusTime.Text = "登录时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // The rights first, so that the default module shows them; a stock reminder that
            // checkrole opens in Panelm stays in place of it.
            checkrole();
            if (Panelm.Controls.Count == 0) LoadForm();
            // The timer starts only after the rights and the first screen are in place, so its
            // first tick meets a fully loaded window.
            timer1.Start();
        }

        /// <summary>
        /// The designer-created fields follow; InitializeComponent builds and lays them out.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panelm is the panel that shows the current screen, and the constructor's handler
        /// disposes a screen when it is removed.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel Panelm;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel2, panelC, panel1, panel4, panel3;
        private System.Windows.Forms.PictureBox top_exit, pictureBox5, top_support, pictureBox2, top_lock, pictureBox4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TextBox txtformname, txtavname;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The menu items of all modules, declared together so code can reach each item as a field.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem sm_res, tm_2, tmnewslist, tminsmslist, tmsendsms, tmplan, tmmyplan, tmxplan, tm_splan, 
            tmfile2, tmmyfile, tmpublicfile, tmfile, 任务管理ToolStripMenuItem, tmmycreatetask, tmmytask, tmfztask, tmapply, tmmyapply, tmapprove, tmaffair, 
            tmmyaffair, tmxaffair, tmsaffair, tmstaff, 采购管理ToolStripMenuItem, tm_addcorp, tm_corplist, tm_buyq, tm_buyorder, tm_buy, tm_buyout, tm_buyft, 
            tm_1, tmkcorp, tmkcorplist, tmlinkmanlist, tmlink, tmquote, tmsaleorder, tmsale, tmsaleout, tmsaleft, tmservice, tmhandlelist, tmorderzz, 
            库存管理ToolStripMenuItem, tmreqpro, tmoutpro, tmstomove, tmupdateprice, tmassemble, tmdismantle, tmprobad, tmstocheck, tmotherstockin, 
            tmotherstockout, 账务管理ZToolStripMenuItem, tm_collection, tmpayment, tmcv, tmincome, tmpayout, tmbankinout, 工资管理ToolStripMenuItem, 
            tmtcgz, tmjjgz, tmjsgz, tmincometax, tmgzbase, tmgz, tmgzzf, tm_4, tmsa, re, tmcorpbuyorder, tmprobuyorder, tmmanbuyorder, tmbuyorderitem, 
            toolStripMenuItem36, tmcorpbuy, tmprobuy, tmmanbuy, tmbuyitem, toolStripMenuItem21, toolStripMenuItem26, tmkcorpsaleorder, tmprosaleorder, 
            tmmansaleorder, tmsaleorderitem, toolStripMenuItem31, tmkcorpsale, tmprosale, tmmansale, tmsaleitem, toolStripMenuItem45, tmcomprofit, tmkcorpprofit, 
            tmproprofit, tmmanprofit, tmsaleprofit, tmprofititem, tmyhzq, toolStripMenuItem6, tmzmstockshow, tmzmstockitem, tmstockfc, tmstockpc, tmquadate, 
            tmstoawoke, 账务类报表ToolStripMenuItem, tmpaymentsum, tmpaymentitem, tmcollectionsum, tmcollectionitem, tmyfitem, tmysitem, tm_5, tmdeptrt, 
            tmdept, tmstaffsort, tmpd, tmstock, tmstocinitlist, tmunitd, tmprosort, tmgunit, tmpro, tmprodiy, tms23, tmsource, tmindustry, tmarea, tmcity, 
            tmkcorpsort, tmphase, tmservicesort, tmkcorpdiy, tmksort, tmpaysort, tmbank, tmincomesort, tmpayoutsort, 工资, tmgzx, tmgzgs, tmtransort, 
            tmfilesort, tmapplysort, tm_6, tmbaseset, tmlogonset, tmsetrole, tmDatabegin, tmlog, tmcom, tmbackup, tmrestore, tmupdatepwd, tmsysdiy, tmlogin, 
            tmlock, tm_7, tmabout, tmhelp, tm_service, tm_train, tmupdate, tmsmsrecharge, tmsupport, tmunit, tmbom, tmgx, tmfarm, tmcostsharelist, tmjhxq, tmkcorprpt, tmmcount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3, toolStripStatusLabel5, statusUser, toolStripStatusLabel1, 
            toolStripStatusLabel6, toolStripStatusLabel4, toolStripStatusLabel2, statusTime, toolStripStatusLabel7, toolStripStatusLabel8, toolStripStatusLabel10;
        private VUI.NavigationPane.NavigateBar LeftAV;
        private VUI.NavigationPane.NavigateBarButton nvoa, nvbuy, nvsale, nvstock, avcash, avgz, avsys;
    }
}
