/*
 * Shows a navigation tree of workspace sections and turns mouse clicks on node labels into page
 * requests for an enclosing host. For most nodes the click handler walks three Parent levels up,
 * writes a list-page key such as "news_list" into that ancestor's "txtformname" control, and
 * clicks its "button1", so the host does the actual loading. The two SMS nodes instead open their
 * own modal dialogs. Several nodes first check a permission flag on Login and stop with a message
 * unless the flag equals "1".
 */
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    public partial class WorkspaceFrm : UserControl
    {
        public WorkspaceFrm()
        {
            InitializeComponent();
            this.AutoScroll = true;
            // The designer sizes this control to 110x492, so that becomes the minimum scroll area.
            // Because the tree itself has Scrollable set to false, the outer control shows
            // scrollbars whenever it is made smaller than that.
            this.AutoScrollMinSize = this.Size;
            // Keeps Tab from stopping on the tree, so keyboard focus skips the navigation pane.
            tree.TabStop = false;
        }

        /// <summary>
        /// Dispatches on the clicked node's Name string. The names are distinct across the if
        /// blocks, so at most one branch runs per click. The designer gives both the "审批管理" parent
        /// node and its "我的申请" child the Name "tn_apply", so clicking either one loads
        /// "apply_list".
        /// </summary>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            // Bounds covers only the node's label area. Clicks on the expand glyph, the icon or
            // the empty part of a row fall outside it, so expanding or collapsing a group does not
            // also navigate.
            if (e.Node.Bounds.Contains(e.Location))
            {


                #region 内部公告
                if (e.Node.Name == "tn_news")
                {
                    // The host must sit exactly three containers above this control and must
                    // directly contain controls named "txtformname" and "button1". The string
                    // indexer on Controls only looks in that one collection, not in nested
                    // children.
                    Control ctl = this.Parent.Parent.Parent;
                    // The text written here is the key the host reads when its button is clicked.
                    // Setting it before PerformClick is required, otherwise the host would load
                    // whatever page was named last.
                    ctl.Controls["txtformname"].Text = "news_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 我的消息
                if (e.Node.Name == "tn_insms")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "insms_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_frominsms")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "insms_listsend";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 短信发送
                if (e.Node.Name == "tn_sendsms")
                {
                  // Permission flags are strings, and only the exact value "1" grants access. Any
                  // other value, including an empty string, shows the message, and return then
                  // skips every later branch.
                  if( Login.s_sms != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }

                  // ShowDialog blocks until the dialog closes. A form shown modally is not
                  // disposed on close, so the explicit Dispose call releases it.
                  SmsdiyFrm f = new SmsdiyFrm("");
                  f.ShowDialog();
                  f.Dispose();
                }
                if (e.Node.Name == "tn_viewsms")
                {
                   if( Login.s_viewsms != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                   }
                    // Sending and viewing SMS are guarded by separate flags, s_sms and s_viewsms,
                    // so a user may be allowed one without the other.
                    SMSviewFrm frm = new SMSviewFrm(0);
                    frm.ShowDialog();
                    frm.Dispose();
                }
                #endregion

                #region 工作日报
                if (e.Node.Name == "tn_affair")
                {
                  // "所有日报" and its child "我的日报" are both guarded by s_affair, while "下属日报" below
                  // uses its own s_xaffair flag.
                  if( Login.s_affair != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "affair_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_myaffair")
                {
                  if( Login.s_affair != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "myaffair_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_xaffair")
                {
                  if( Login.s_xaffair != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "xaffair_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 文档管理
                if (e.Node.Name == "tn_file")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "file_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_myfile")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "filemy_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_tomyfile")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "filetomy_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion


                #region 任务管理
                // The "所有任务" group node opens its own page rather than just expanding. Of its
                // three children, only "我创建的" (tn_mytask) is guarded by a permission flag.
                if (e.Node.Name == "tn_task")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "task_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_mytask")
                {
                   // For example, with s_task equal to "0", clicking "我创建的" shows the message and
                   // never touches txtformname, so the host keeps its current page.
                   if( Login.s_task != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                   }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "mytask_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_tomytask")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "tomytask_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tnfztask")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "fztask_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion


                #region 审批管理
                // Neither approval page checks a permission flag here.
                if (e.Node.Name == "tn_apply")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "apply_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_approve")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "approve_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 我的客户
                if (e.Node.Name == "tn_kcorp")
                {
                    // Customer records and contacts share the s_viewkcorp flag, so granting it
                    // opens both pages together.
                    if( Login.s_viewkcorp != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "kcorp_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_linkman")
                {
                    if( Login.s_viewkcorp != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "linkman_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 员工管理
                if (e.Node.Name == "tn_staff")
                {
                    // The staff node has no children and is guarded only by s_staff.
                    if( Login.s_staff != "1"){
                     MessageBox.Show("无相关权限!");
                     return;
                  }
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "staff_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion
                #region 工作计划
                // Like the document and task groups, the plan group node and each of its two
                // children map to their own list page, with no permission check.
                if (e.Node.Name == "tn_plan")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "plan_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_myplan")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "myplan_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                if (e.Node.Name == "tn_xplan")
                {
                    Control ctl = this.Parent.Parent.Parent;
                    ctl.Controls["txtformname"].Text = "xplan_list";
                    Button button = ctl.Controls["button1"] as Button;
                    button.PerformClick();
                }
                #endregion

            }
        }

        /// <summary>
        /// Wired to AfterSelect by the designer but has no body. Changing the selection with the
        /// keyboard therefore loads nothing, and navigation happens only through mouse clicks
        /// handled above.
        /// </summary>
        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }


    }
}
