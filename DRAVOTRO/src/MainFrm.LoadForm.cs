/*
 * Decides which child form fills the main window's panel Panelm. LoadForm either reads a module
 * number from Sys.XML to show a module overview, or, when txtformname holds a key, calls the
 * matching menu handler directly with null arguments. Every panel handler uses one sequence: clear
 * Panelm, create a form, turn off TopLevel, remove its border, dock it to fill, add it to Panelm
 * and call Show. txtavname is shared state: LoadForm writes a module key into it, and
 * top_support_Click reads that key back to rebuild the overview. The other handlers confirm and
 * restart or exit, run the updater, open help or web pages, and show lock or edit dialogs modally.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Management;
using System.Net;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    public partial class MainFrm : System.Windows.Forms.Form
    {
        // 加载窗体（自带权限）
        public void LoadForm()
        {
            // 加载默认模块
            if (txtformname.Text == "")
            {
                // The default module is read from disk on every call, with no caching. An edit to
                // Sys.XML takes effect the next time LoadForm runs with an empty txtformname.
                XmlDocument xmlDoc = new XmlDocument();
                string strfilepath = Application.StartupPath;
                // Load throws if Sys.XML is missing from the startup folder or is not well-formed
                // XML. Nothing here catches that, so the exception leaves LoadForm before Panelm
                // is touched.
                xmlDoc.Load(strfilepath + "\\Sys.XML");
                // SelectSingleNode returns null when no licenseInfo element with a main child
                // exists, and reading ChildNodes on that null throws. Comment nodes inside main
                // count in ChildNodes, so they shift the position used on the next line.
                XmlNodeList root = xmlDoc.SelectSingleNode("//licenseInfo/main").ChildNodes;
                // 模块
                XmlNode xn = root.Item(12);
                // Item(12) is the thirteenth child, counting from zero. It returns null when main
                // has twelve or fewer children, and InnerText on that null throws. InnerText joins
                // all text under the node, so spaces around the digit make every comparison below
                // fail.
                string defname = xn.InnerText;

                // Panelm is cleared before the value is tested. A value other than "1" through "8"
                // therefore leaves the panel empty and txtavname unchanged. For example, "9" or
                // "01" shows nothing.
                this.Panelm.Controls.Clear();
                if (defname == "1")
                {
                    // Each branch stores a module key in txtavname before it builds the overview.
                    // top_support_Click later reads that key to rebuild the same overview after
                    // the panel has been replaced.
                    txtavname.Text = "oa";
                    // A Form must have TopLevel set to false before it can be added to another
                    // control's Controls collection. WinForms throws ArgumentException when a
                    // top-level form is added as a child.
                    OAavFrm OAavFrm = new OAavFrm();
                    OAavFrm.TopLevel = false;
                    // Removing the border hides the title bar and frame, so the embedded form
                    // looks like part of the main window rather than a separate window.
                    OAavFrm.FormBorderStyle = FormBorderStyle.None;
                    OAavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(OAavFrm);
                    // Adding a form to the panel does not make it visible. Show is still needed,
                    // and it must come after TopLevel is cleared so the form does not appear as
                    // its own window.
                    OAavFrm.Show();
                }
                else if (defname == "2")
                {
                    // Module "2" follows the same embedding sequence as "1", with the key "buy"
                    // stored for top_support_Click.
                    txtavname.Text = "buy";
                    BuyavFrm BuyavFrm = new BuyavFrm();
                    BuyavFrm.TopLevel = false;
                    BuyavFrm.FormBorderStyle = FormBorderStyle.None;
                    BuyavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(BuyavFrm);
                    BuyavFrm.Show();
                }
                else if (defname == "3")
                {
                    // Module "3" embeds the sales overview under the key "sale". The same key is
                    // reused by module "8" below.
                    txtavname.Text = "sale";
                    SaleavFrm SaleavFrm = new SaleavFrm();
                    SaleavFrm.TopLevel = false;
                    SaleavFrm.FormBorderStyle = FormBorderStyle.None;
                    SaleavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(SaleavFrm);
                    SaleavFrm.Show();
                }
                else if (defname == "4")
                {
                    // Module "4" stores "stock", and top_support_Click maps that key back to
                    // StockavFrm.
                    txtavname.Text = "stock";
                    StockavFrm StockavFrm = new StockavFrm();
                    StockavFrm.TopLevel = false;
                    StockavFrm.FormBorderStyle = FormBorderStyle.None;
                    StockavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(StockavFrm);
                    StockavFrm.Show();
                }
                else if (defname == "5")
                {
                    // Module "5" stores "cash" for the CashavFrm overview.
                    txtavname.Text = "cash";
                    CashavFrm CashavFrm = new CashavFrm();
                    CashavFrm.TopLevel = false;
                    CashavFrm.FormBorderStyle = FormBorderStyle.None;
                    CashavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(CashavFrm);
                    CashavFrm.Show();
                }
                else if (defname == "6")
                {
                    // Module "6" stores "gz" for GZavFrm. txtavname holds the short key, not the
                    // form name.
                    txtavname.Text = "gz";
                    GZavFrm GZavFrm = new GZavFrm();
                    GZavFrm.TopLevel = false;
                    GZavFrm.FormBorderStyle = FormBorderStyle.None;
                    GZavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(GZavFrm);
                    GZavFrm.Show();
                }
                else if (defname == "7")
                {
                    // Module "7" stores "sys" for SysavFrm. It is the last overview that
                    // top_support_Click can rebuild by key.
                    txtavname.Text = "sys";
                    SysavFrm SysavFrm = new SysavFrm();
                    SysavFrm.TopLevel = false;
                    SysavFrm.FormBorderStyle = FormBorderStyle.None;
                    SysavFrm.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(SysavFrm);
                    SysavFrm.Show();
                }
                else if (defname == "8")
                {
                    // The customer list belongs to the sales module, whose overview top_support_Click
                    // rebuilds afterwards.
                    txtavname.Text = "sale";
                    // The form is created with its parameterless constructor. It is the same form
                    // that tmkcorplist_Click embeds for the kcorp_list key.
                    Kcorp_listFrm kcorplisfom = new Kcorp_listFrm();
                    kcorplisfom.TopLevel = false;
                    kcorplisfom.FormBorderStyle = FormBorderStyle.None;
                    kcorplisfom.Dock = DockStyle.Fill;
                    // 加载面板控件
                    this.Panelm.Controls.Add(kcorplisfom);
                    kcorplisfom.Show();
                }
            }
            // 加载指定模块
            if (txtformname.Text == "staff_list")
            {
                // Each key is tested in its own if, with no else, and the tests run in sequence.
                // The handlers defined below never read sender or e, so passing null is harmless
                // for them. An empty txtformname matches no key, so only the default block above
                // runs. Non-empty text skips that block, and text that matches no key leaves
                // Panelm as it was.
                tmstafflist_Click(null, null);
            }
            if (txtformname.Text == "prolist")
            {
                tmprolist_Click(null, null);
            }
            if (txtformname.Text == "corplist")
            {
                tmcorplist_Click(null, null);
            }
            if (txtformname.Text == "buyorderlist")
            {
                // buyorderlist and the next two keys all lead to the same purchase order list
                // form. Their handlers differ only in the string passed to its constructor.
                tmbuyorderlist_Click(null, null);
            }
            if (txtformname.Text == "notallybuyorderlist")
            {
                tmnotallybuyorderlist_Click(null, null);
            }
            if (txtformname.Text == "tallybuyorderlist")
            {
                tmtallybuyorderlist_Click(null, null);
            }
            if (txtformname.Text == "buylist")
            {
                tmbuylist_Click(null, null);
            }
            if (txtformname.Text == "notallybuylist")
            {
                tmnotallybuylist_Click(null, null);
            }
            if (txtformname.Text == "tallybuylist")
            {
                tmtallybuylist_Click(null, null);
            }
            if (txtformname.Text == "buyqlist")
            {
                tmbuyqlist_Click(null, null);
            }
            if (txtformname.Text == "notallybuyqlist")
            {
                tmnotallybuyqlist_Click(null, null);
            }
            if (txtformname.Text == "tallybuyqlist")
            {
                tmtallybuyqlist_Click(null, null);
            }
            if (txtformname.Text == "buyftlist")
            {
                tmbuyftlist_Click(null, null);
            }
            if (txtformname.Text == "notallybuyftlist")
            {
                tmnotallybuyftlist_Click(null, null);
            }
            if (txtformname.Text == "tallybuyftlist")
            {
                tmtallybuyftlist_Click(null, null);
            }
            // kcorp_list shows the same customer list as default module "8", but through
            // tmkcorplist_Click. That path leaves txtavname unchanged.
            if (txtformname.Text == "kcorp_list")
            {
                tmkcorplist_Click(null, null);
            }
            if (txtformname.Text == "linkman_list")
            {
                tmlinkmanlist_Click(null, null);
            }
            if (txtformname.Text == "linklist")
            {
                tmlinklist_Click(null, null);
            }
            if (txtformname.Text == "linkawoke")
            {
                // linkawoke opens a modal dialog instead of replacing the panel. LoadForm does not
                // return until that dialog is closed.
                tmlinkawoke_Click(null, null);
            }
            if (txtformname.Text == "quotelist")
            {
                tmquotelist_Click(null, null);
            }
            if (txtformname.Text == "notallyquotelist")
            {
                tmnotallyquotelist_Click(null, null);
            }
            if (txtformname.Text == "tallyquotelist")
            {
                tmtallyquotelist_Click(null, null);
            }
            if (txtformname.Text == "saleorderlist")
            {
                tmsaleorderlist_Click(null, null);
            }
            if (txtformname.Text == "saleftlist")
            {
                tmsaleftlist_Click(null, null);
            }
            if (txtformname.Text == "notallysaleftlist")
            {
                tmnotallysaleftlist_Click(null, null);
            }
            if (txtformname.Text == "tallysaleftlist")
            {
                tmtallysaleftlist_Click(null, null);
            }
            if (txtformname.Text == "orderzzlist")
            {
                tmorderzzlist_Click(null, null);
            }
            if (txtformname.Text == "servicelist")
            {
                tmservicelist_Click(null, null);
            }
            if (txtformname.Text == "servicepdlist")
            {
                tmservicepdlist_Click(null, null);
            }
            if (txtformname.Text == "saleorderlist")
            {
                tmsaleorderlist_Click(null, null);
            }
            if (txtformname.Text == "salelist")
            {
                tmsalelist_Click(null, null);
            }
            if (txtformname.Text == "notallysalelist")
            {
                tmnotallysalelist_Click(null, null);
            }
            if (txtformname.Text == "tallysalelist")
            {
                tmtallysalelist_Click(null, null);
            }
            if (txtformname.Text == "reqprolist")
            {
                tmreqprolist_Click(null, null);
            }
            if (txtformname.Text == "outprolist")
            {
                tmoutprolist_Click(null, null);
            }
            if (txtformname.Text == "stomovelist")
            {
                tmstomovelist_Click(null, null);
            }
            if (txtformname.Text == "updatepricelist")
            {
                tmupdatepricelist_Click(null, null);
            }
            if (txtformname.Text == "stobadlist")
            {
                tmstobadlist_Click(null, null);
            }
            if (txtformname.Text == "stochecklist")
            {
                tmstochecklist_Click(null, null);
            }
            if (txtformname.Text == "assemblelist")
            {
                tmassemblelist_Click(null, null);
            }
            if (txtformname.Text == "dismantlelist")
            {
                tmdismantlelist_Click(null, null);
            }
            if (txtformname.Text == "stootherinlist")
            {
                tmstootherinlist_Click(null, null);
            }
            if (txtformname.Text == "stootheroutlist")
            {
                tmstootheroutlist_Click(null, null);
            }
            if (txtformname.Text == "stoinoutlist")
            {
                tmstoinoutlist_Click(null, null);
            }
            if (txtformname.Text == "paymentlist")
            {
                tmpaymentlist_Click(null, null);
            }
            if (txtformname.Text == "collectionlist")
            {
                tmcollectionlist_Click(null, null);
            }
            if (txtformname.Text == "cvlist")
            {
                tmcvlist_Click(null, null);
            }
            if (txtformname.Text == "incomelist")
            {
                tmincomelist_Click(null, null);
            }
            if (txtformname.Text == "payoutlist")
            {
                tmpayoutlist_Click(null, null);
            }
            if (txtformname.Text == "bankinoutlist")
            {
                tmbankinoutlist_Click(null, null);
            }
            if (txtformname.Text == "gzbase")
            {
                tmgzbase_Click(null, null);
            }
            if (txtformname.Text == "jjgzlist")
            {
                tmjjgzlist_Click(null, null);
            }
            if (txtformname.Text == "jsgzlist")
            {
                tmjsgzlist_Click(null, null);
            }
            if (txtformname.Text == "gzlist")
            {
                tmgzlist_Click(null, null);
            }
            // The key gzfflist calls tmgzzf_Click. The key and the handler name differ here, so
            // search by the key string when tracing this mapping.
            if (txtformname.Text == "gzfflist")
            {
                tmgzzf_Click(null, null);
            }
            if (txtformname.Text == "corpbuyorder")
            {
                tmcorpbuyorder_Click(null, null);
            }
            if (txtformname.Text == "probuyorder")
            {
                tmprobuyorder_Click(null, null);
            }
            if (txtformname.Text == "manbuyorder")
            {
                tmmanbuyorder_Click(null, null);
            }
            if (txtformname.Text == "itembuyorder")
            {
                // itembuyorder calls tmbuyorderitem_Click, with the words in the reverse order of
                // the key. itembuy, itemsaleorder, itemsale and itemprofit below follow the same
                // reversed pattern.
                tmbuyorderitem_Click(null, null);
            }
            if (txtformname.Text == "corpbuy")
            {
                tmcorpbuy_Click(null, null);
            }
            if (txtformname.Text == "probuy")
            {
                tmprobuy_Click(null, null);
            }
            if (txtformname.Text == "manbuy")
            {
                tmmanbuy_Click(null, null);
            }
            if (txtformname.Text == "itembuy")
            {
                tmbuyitem_Click(null, null);
            }
            if (txtformname.Text == "kcorpsaleorder")
            {
                tmkcorpsaleorder_Click(null, null);
            }
            if (txtformname.Text == "prosaleorder")
            {
                tmprosaleorder_Click(null, null);
            }
            if (txtformname.Text == "mansaleorder")
            {
                tmmansaleorder_Click(null, null);
            }
            if (txtformname.Text == "itemsaleorder")
            {
                tmsaleorderitem_Click(null, null);
            }
            if (txtformname.Text == "kcorpsale")
            {
                tmkcorpsale_Click(null, null);
            }
            if (txtformname.Text == "prosale")
            {
                tmprosale_Click(null, null);
            }
            if (txtformname.Text == "mansale")
            {
                tmmansale_Click(null, null);
            }
            if (txtformname.Text == "itemsale")
            {
                tmsaleitem_Click(null, null);
            }
            if (txtformname.Text == "kcorpprofit")
            {
                tmkcorpprofit_Click(null, null);
            }
            if (txtformname.Text == "proprofit")
            {
                tmproprofit_Click(null, null);
            }
            if (txtformname.Text == "manprofit")
            {
                tmmanprofit_Click(null, null);
            }
            if (txtformname.Text == "saleprofit")
            {
                tmsaleprofit_Click(null, null);
            }
            if (txtformname.Text == "comprofit")
            {
                tmcomprofit_Click(null, null);
            }
            if (txtformname.Text == "itemprofit")
            {
                tmprofititem_Click(null, null);
            }
            if (txtformname.Text == "zmstockshow")
            {
                tmzmstockshow_Click(null, null);
            }
            if (txtformname.Text == "zmstockitem")
            {
                tmzmstockitem_Click(null, null);
            }
            if (txtformname.Text == "stockshow")
            {
                tmstockshow_Click(null, null);
            }
            if (txtformname.Text == "stockitem")
            {
                tmstockitem_Click(null, null);
            }
            if (txtformname.Text == "stockfb")
            {
                // stockfb calls tmstockfc_Click. The key and the handler suffix do not match, so
                // renaming either one needs care.
                tmstockfc_Click(null, null);
            }
            if (txtformname.Text == "stockpc")
            {
                tmstockpc_Click(null, null);
            }
            if (txtformname.Text == "quadate")
            {
                tmquadate_Click(null, null);
            }
            if (txtformname.Text == "stoawoke")
            {
                tmstoawoke_Click(null, null);
            }
            if (txtformname.Text == "paymentsum")
            {
                tmpaymentsum_Click(null, null);
            }
            if (txtformname.Text == "paymentitem")
            {
                tmpaymentitem_Click(null, null);
            }
            if (txtformname.Text == "collectionsum")
            {
                tmcollectionsum_Click(null, null);
            }
            if (txtformname.Text == "collectionitem")
            {
                tmcollectionitem_Click(null, null);
            }
            if (txtformname.Text == "news_list")
            {
                tmnewslist_Click(null, null);
            }
            if (txtformname.Text == "insms_list")
            {
                tminsmslist_Click(null, null);
            }
            if (txtformname.Text == "insms_listsend")
            {
                tminsmslistsend_Click(null, null);
            }
            if (txtformname.Text == "affair_list")
            {
                tmaffairlist_Click(null, null);
            }
            if (txtformname.Text == "myaffair_list")
            {
                tmmyaffairlist_Click(null, null);
            }
            if (txtformname.Text == "xaffair_list")
            {
                tmxaffairlist_Click(null, null);
            }
            if (txtformname.Text == "file_list")
            {
                tmfilelist_Click(null, null);
            }
            if (txtformname.Text == "filemy_list")
            {
                tmfilemylist_Click(null, null);
            }
            if (txtformname.Text == "filetomy_list")
            {
                tmfiletomylist_Click(null, null);
            }
            if (txtformname.Text == "plan_list")
            {
                tmplanlist_Click(null, null);
            }
            if (txtformname.Text == "xplan_list")
            {
                tmxplanlist_Click(null, null);
            }
            if (txtformname.Text == "myplan_list")
            {
                tmmyplanlist_Click(null, null);
            }
            if (txtformname.Text == "task_list")
            {
                tmtasklist_Click(null, null);
            }
            if (txtformname.Text == "mytask_list")
            {
                tmmytasklist_Click(null, null);
            }
            if (txtformname.Text == "tomytask_list")
            {
                tmtomytasklist_Click(null, null);
            }
            if (txtformname.Text == "fztask_list")
            {
                tmfztasklist_Click(null, null);
            }
            if (txtformname.Text == "apply_list")
            {
                tmapplylist_Click(null, null);
            }
            if (txtformname.Text == "approve_list")
            {
                // approve_list and approvelist below both call tmapprovelist_Click, so either text
                // opens the same view.
                tmapprovelist_Click(null, null);
            }
            if (txtformname.Text == "approvelist")
            {
                tmapprovelist_Click(null, null);
            }
            if (txtformname.Text == "stafflist")
            {
                // stafflist calls tmstaff_Click. That is a different handler from the staff_list
                // key at the top, which calls tmstafflist_Click.
                tmstaff_Click(null, null);
            }
        }

        #region 菜单方法
        /// <summary>
        /// This runs once for each item added to the menu strip, so items are hidden one at a time
        /// as they arrive. The match uses the exact localized text, including the mnemonic marker.
        /// An item worded any other way stays visible.
        /// </summary>
        private void menuStrip1_ItemAdded(object sender, ToolStripItemEventArgs e)
		{
            // 去掉底部空间和顶部系统菜单
			if(e.Item.Text.Length == 0 || e.Item.Text == "还原(&R)" || e.Item.Text == "最小化(&N)")
				e.Item.Visible = false;
		}

        #region   通用
        private void sm_login_Click(object sender, EventArgs e)
        {
            // With OKCancel, both Cancel and closing the box return Cancel. The session then
            // continues untouched.
            if(DialogResult.OK == MessageBox.Show("确认要重新登录吗？", "确认", MessageBoxButtons.OKCancel))
            {
                // The main form is disposed first. Application.Restart then shuts the application
                // down and starts a new instance, which goes through startup and login again.
                this.Dispose();
                Application.Restart();
            }
        }

        #region 我的设置
	
		#endregion
        private void sm_update_Click(object sender, EventArgs e)
        {
            // The updater is created only when ns.IsConnected() returns true. Otherwise a plain
            // message box is the only effect.
            if (ns.IsConnected())
            {
                AutoUpdater autoUpdater = new AutoUpdater();
                try
                {
                    // The argument "2" is passed as given. Any exception it raises becomes an
                    // error dialog below instead of escaping the click handler.
                    autoUpdater.Update("2");
                }
                catch (System.Net.WebException ex)
                {
                    // WebException comes from a failed network request, such as an unreachable
                    // address or an HTTP error status. Its message is shown under a not-found
                    // heading.
                    MessageBox.Show(string.Format("无法找到指定资源\n\n{0}", ex.Message), "自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Xml.XmlException ex)
                {
                    // XmlException and ArgumentException show the same heading, so the user sees
                    // both as a faulty downloaded update file.
                    MessageBox.Show(string.Format("下载的升级文件有错误\n\n{0}", ex.Message), "自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.NotSupportedException ex)
                {
                    // NotSupportedException gets its own message, which blames the update address
                    // setting.
                    MessageBox.Show(string.Format("升级地址配置错误\n\n{0}", ex.Message), "自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.ArgumentException ex)
                {
                    MessageBox.Show(string.Format("下载的升级文件有错误\n\n{0}", ex.Message), "自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // The catch for Exception must stay last. C# rejects a catch for a base type
                    // placed before a catch for a derived type, so new specific cases belong above
                    // it.
                    MessageBox.Show(string.Format("升级过程中发生错误\n\n{0}", ex.Message), "自动升级", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("无法连接官网");
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // button1 reruns LoadForm with the current txtformname. The same text decides again
            // between the default module and a named view.
            LoadForm();
        }

        private void top_lock_Click(object sender, EventArgs e)
        {
            LockFrm lockfom = new LockFrm();
            // ShowDialog blocks this handler until the lock form closes, and the main form cannot
            // be used meanwhile. sm_lock_Click does the same.
            lockfom.ShowDialog();
        }

        private void top_support_Click(object sender, EventArgs e)
        {
            // Panelm is cleared before the key is tested. An empty txtavname, or any value outside
            // the seven keys, leaves the panel blank.
            this.Panelm.Controls.Clear();
            if (txtavname.Text == "oa")
            {
                // This is the same embedding sequence as LoadForm's default block, but here
                // txtavname is only read, never written.
                OAavFrm OAavFrm = new OAavFrm();
                OAavFrm.TopLevel = false;
                OAavFrm.FormBorderStyle = FormBorderStyle.None;
                OAavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(OAavFrm);
                OAavFrm.Show();
            }
            else if (txtavname.Text == "buy")
            {
                // The "buy" key rebuilds BuyavFrm as a new instance. Nothing from the earlier
                // instance is reused.
                BuyavFrm BuyavFrm = new BuyavFrm();
                BuyavFrm.TopLevel = false;
                BuyavFrm.FormBorderStyle = FormBorderStyle.None;
                BuyavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(BuyavFrm);
                BuyavFrm.Show();
            }
            else if (txtavname.Text == "sale")
            {
                // The "sale" key is reached both from module "3" and from module "8", so both end
                // up on SaleavFrm here.
                SaleavFrm SaleavFrm = new SaleavFrm();
                SaleavFrm.TopLevel = false;
                SaleavFrm.FormBorderStyle = FormBorderStyle.None;
                SaleavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(SaleavFrm);
                SaleavFrm.Show();
            }
            else if (txtavname.Text == "stock")
            {
                // The "stock" key maps to StockavFrm, matching LoadForm's module "4".
                StockavFrm StockavFrm = new StockavFrm();
                StockavFrm.TopLevel = false;
                StockavFrm.FormBorderStyle = FormBorderStyle.None;
                StockavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(StockavFrm);
                StockavFrm.Show();
            }
            else if (txtavname.Text == "cash")
            {
                // The "cash" key maps to CashavFrm, matching module "5".
                CashavFrm CashavFrm = new CashavFrm();
                CashavFrm.TopLevel = false;
                CashavFrm.FormBorderStyle = FormBorderStyle.None;
                CashavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(CashavFrm);
                CashavFrm.Show();
            }
            else if (txtavname.Text == "gz")
            {
                // The "gz" key maps to GZavFrm, matching module "6".
                GZavFrm GZavFrm = new GZavFrm();
                GZavFrm.TopLevel = false;
                GZavFrm.FormBorderStyle = FormBorderStyle.None;
                GZavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(GZavFrm);
                GZavFrm.Show();
            }
             else if (txtavname.Text == "sys")
            {
                // The "sys" key maps to SysavFrm, matching module "7".
                SysavFrm SysavFrm = new SysavFrm();
                SysavFrm.TopLevel = false;
                SysavFrm.FormBorderStyle = FormBorderStyle.None;
                SysavFrm.Dock = DockStyle.Fill;
                // 加载面板控件
                this.Panelm.Controls.Add(SysavFrm);
                SysavFrm.Show();
            }
        }

        private void top_exit_Click(object sender, EventArgs e)
        {
            // Only OK leads to dispose and exit. Cancel leaves the window open and the session
            // running.
            if (DialogResult.OK == MessageBox.Show("确定要关闭此系统吗？", "提示", MessageBoxButtons.OKCancel))
            {
                this.Dispose();
                // Application.Exit asks every message loop to end and then returns to this
                // handler.
                Application.Exit();
            }
            else
            {

            }
        }

        private void sm_help_Click(object sender, EventArgs e)
        {
            // The .chm path is built from the startup folder and handed to the shell's file
            // association. The file must exist there, or Process.Start throws.
            System.Diagnostics.Process.Start(Application.StartupPath.ToString() + "\\help.chm");
        }

        private void sm_service_Click(object sender, EventArgs e)
        {
            // The web page opens in the default browser through the shell, and the call returns
            // without waiting for it.
            System.Diagnostics.Process.Start("http://www.vendor.example/service.aspx");
        }

        private void sm_train_Click(object sender, EventArgs e)
        {
            // This is the same shell launch as sm_service_Click, with a query string that selects
            // which list page opens.
            System.Diagnostics.Process.Start("http://www.vendor.example/train_list.aspx?sort_id=16");
        }

        private void sm_smsrecharge_Click(object sender, EventArgs e)
        {
            // This is another shell launch to a web page, with no check that the browser started.
            System.Diagnostics.Process.Start("http://www.vendor.example/sms ");
        }
        #endregion
        #region 系统设置

        private void sm_lock_Click(object sender, EventArgs e)
        {
            // This is the same modal lock form as top_lock_Click, reached from the system settings
            // menu.
            LockFrm lockfom = new LockFrm();
            lockfom.ShowDialog();
        }

        #endregion


		private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
            // This runs for each close request that raises FormClosing. No sets e.Cancel, so the
            // form stays open. Yes lets the close go on.
            if (MessageBox.Show("确实要退出系统？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
            }
            else
            {
                e.Cancel = true;
            }
		}

        #endregion

        #region 组织结构
        private void tmstafflist_Click(object sender, EventArgs e)
        {
            // The staff list is embedded with the shared panel sequence. LoadForm reaches it
            // through the staff_list key.
            this.Panelm.Controls.Clear();
            Staff_listFrm staff_listFrm = new Staff_listFrm();
            staff_listFrm.TopLevel = false;
            staff_listFrm.FormBorderStyle = FormBorderStyle.None;
            staff_listFrm.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(staff_listFrm);
            staff_listFrm.Show();
            
        }

        private void tmcorplist_Click(object sender, EventArgs e)
        {
            // The company list uses the same sequence, and LoadForm's corplist key leads here.
            this.Panelm.Controls.Clear();
            Corp_listFrm corp_listFrm = new Corp_listFrm();
            corp_listFrm.TopLevel = false;
            corp_listFrm.FormBorderStyle = FormBorderStyle.None;
            corp_listFrm.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(corp_listFrm);
            corp_listFrm.Show();
        }

        #endregion

        #region 采购管理
        private void tmbuyorderlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // The string is passed to the list form's constructor. This handler uses "0", and the
            // next two build the same form with "1" and "2".
            Buyorder_listFrm buyorder_listfrom = new Buyorder_listFrm("0");
            buyorder_listfrom.TopLevel = false;
            buyorder_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyorder_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyorder_listfrom);
            buyorder_listfrom.Show();
        }

        private void tmnotallybuyorderlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // This is the same purchase order list as tmbuyorderlist_Click, built with "1".
            // LoadForm uses it for notallybuyorderlist.
            Buyorder_listFrm buyorder_listfrom = new Buyorder_listFrm("1");
            buyorder_listfrom.TopLevel = false;
            buyorder_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyorder_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyorder_listfrom);
            buyorder_listfrom.Show();
        }

        private void tmtallybuyorderlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // This is the same form again, built with "2", for the tallybuyorderlist key.
            Buyorder_listFrm buyorder_listfrom = new Buyorder_listFrm("2");
            buyorder_listfrom.TopLevel = false;
            buyorder_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyorder_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyorder_listfrom);
            buyorder_listfrom.Show();
        }

        private void tmbuylist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // The purchase list follows the "0", "1", "2" pattern of the order list. This handler
            // passes "0".
            Buy_listFrm buy_listfrom = new Buy_listFrm("0");
            buy_listfrom.TopLevel = false;
            buy_listfrom.FormBorderStyle = FormBorderStyle.None;
            buy_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buy_listfrom);
            buy_listfrom.Show();
        }

        private void tmnotallybuylist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buy_listFrm with "1", for the notallybuylist key.
            Buy_listFrm buy_listfrom = new Buy_listFrm("1");
            buy_listfrom.TopLevel = false;
            buy_listfrom.FormBorderStyle = FormBorderStyle.None;
            buy_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buy_listfrom);
            buy_listfrom.Show();
        }

        private void tmtallybuylist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buy_listFrm with "2", for the tallybuylist key.
            Buy_listFrm buy_listfrom = new Buy_listFrm("2");
            buy_listfrom.TopLevel = false;
            buy_listfrom.FormBorderStyle = FormBorderStyle.None;
            buy_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buy_listfrom);
            buy_listfrom.Show();
        }

        private void tmbuyqlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyq_listFrm uses the same three-way constructor pattern. This handler passes "0".
            Buyq_listFrm buyq_listfrom = new Buyq_listFrm("0");
            buyq_listfrom.TopLevel = false;
            buyq_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyq_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyq_listfrom);
            buyq_listfrom.Show();
        }

        private void tmnotallybuyqlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyq_listFrm with "1", reached through notallybuyqlist.
            Buyq_listFrm buyq_listfrom = new Buyq_listFrm("1");
            buyq_listfrom.TopLevel = false;
            buyq_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyq_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyq_listfrom);
            buyq_listfrom.Show();
        }

        private void tmtallybuyqlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyq_listFrm with "2", reached through tallybuyqlist.
            Buyq_listFrm buyq_listfrom = new Buyq_listFrm("2");
            buyq_listfrom.TopLevel = false;
            buyq_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyq_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyq_listfrom);
            buyq_listfrom.Show();
        }

        private void tmbuyftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyft_listFrm follows the same pattern. This handler passes "0".
            Buyft_listFrm buyft_listfrom = new Buyft_listFrm("0");
            buyft_listfrom.TopLevel = false;
            buyft_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyft_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyft_listfrom);
            buyft_listfrom.Show();
        }

        private void tmnotallybuyftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyft_listFrm with "1", for notallybuyftlist.
            Buyft_listFrm buyft_listfrom = new Buyft_listFrm("1");
            buyft_listfrom.TopLevel = false;
            buyft_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyft_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyft_listfrom);
            buyft_listfrom.Show();
        }

        private void tmtallybuyftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // Buyft_listFrm with "2", for tallybuyftlist.
            Buyft_listFrm buyft_listfrom = new Buyft_listFrm("2");
            buyft_listfrom.TopLevel = false;
            buyft_listfrom.FormBorderStyle = FormBorderStyle.None;
            buyft_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(buyft_listfrom);
            buyft_listfrom.Show();
        }

        #endregion 

        #region 客户管理

        private void tmkcorp_Click(object sender, EventArgs e)
        {
            // KcorpFrm is built with 0 and shown modally. It opens on top without replacing what
            // Panelm holds.
            KcorpFrm kcorpform = new KcorpFrm(0);
            kcorpform.ShowDialog();
        }

        private void tmkcorplist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // This is the same form as LoadForm's default module "8", but this path leaves
            // txtavname untouched.
            Kcorp_listFrm kcorp_listFrm = new Kcorp_listFrm();
            kcorp_listFrm.TopLevel = false;
            kcorp_listFrm.FormBorderStyle = FormBorderStyle.None;
            kcorp_listFrm.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(kcorp_listFrm);
            kcorp_listFrm.Show();
        }

        private void tmlinkmanlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // The contact list is embedded in the panel, and LoadForm's linkman_list key leads
            // here.
            Linkman_listFrm linkman_listfrom = new Linkman_listFrm();
            linkman_listfrom.TopLevel = false;
            linkman_listfrom.FormBorderStyle = FormBorderStyle.None;
            linkman_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(linkman_listfrom);
            linkman_listfrom.Show();
        }

        private void tmlinklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // The link list is embedded the same way, for the linklist key.
            Link_listFrm link_listfrom = new Link_listFrm();
            link_listfrom.TopLevel = false;
            link_listfrom.FormBorderStyle = FormBorderStyle.None;
            link_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(link_listfrom);
            link_listfrom.Show();
        }

        private void tmlinkawoke_Click(object sender, EventArgs e)
        {
            // This is a modal dialog, so Panelm keeps its content. A call from LoadForm's
            // linkawoke key waits here until the dialog closes.
            LinkawokeFrm linkawokefrom = new LinkawokeFrm();
            DialogResult result = linkawokefrom.ShowDialog();
            if (result == DialogResult.OK)
            {

            }
        }

        #endregion

        #region 销售管理
        private void tmquotelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            // The quote list is built with "0", the same constructor pattern as the purchase
            // lists.
            Quote_listFrm quote_listfrom = new Quote_listFrm("0");
            quote_listfrom.TopLevel = false;
            quote_listfrom.FormBorderStyle = FormBorderStyle.None;
            quote_listfrom.Dock = DockStyle.Fill;
            // 加载面板控件
            this.Panelm.Controls.Add(quote_listfrom);
            quote_listfrom.Show();
        }
        #endregion
    }
}
