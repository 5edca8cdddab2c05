/*
 * Drives the office features end to end through the real forms. Each test runs one or more login
 * sessions with MainFrmTests.Session: the first lambda calls menu and list handlers by name
 * through Ui.Call, and the second lambda fills and saves each dialog form the session passes to
 * it. Later sessions in a test read rows that earlier sessions wrote, so sessions must run in the
 * order written. Assertions check the message texts Ui collects, in order, and rows in the shared
 * database, and every test deletes its rows in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class OfficeTests
    {
        /// <summary>
        /// Shared connection used to seed rows, read results and clean tables directly, outside the
        /// forms.
        /// </summary>
        static readonly API.DataBaseConn db = Ui.Db;

        /// <summary>
        /// Calls the list's add handler by name with a null sender, as if Add were pressed; the
        /// dialog it opens reaches the session's form callback.
        /// </summary>
        static void Add(Form list) { Ui.Call(list, "lb_add_Clicked", null, EventArgs.Empty); }
        /// <summary>
        /// Controls.Find searches nested children, so the link can sit inside panels; indexing [0]
        /// throws if no control has that name.
        /// </summary>
        static void Click(Form list, string link) { Ui.Call(list.Controls.Find(link, true)[0], "OnClick", EventArgs.Empty); }

        [Fact]
        public void A_message_sent_to_another_user_pops_up_at_that_users_login()
        {
            // Declared outside the try so the assertions run after finally has removed the
            // messages.
            string popped = null;
            try
            {
                // The session without login arguments is the sender, and the popup is expected to
                // name it as 管理员. The list form arrives in the callback first.
                MainFrmTests.Session(m => Ui.Call(m, "tminsmslistsend_Click", null, EventArgs.Empty), f =>
                {
                    // Add opens the compose dialog, which comes back through this same callback as
                    // a different form; return keeps the compose steps from running on the list.
                    if (f is Insms_listFrm) { Add(f); f.Close(); return; }
                    ProductTests.Choose(f, "insms_toman", "张经理");
                    f.Controls["insms_content"].Text = "T-下午三点开会";
                    ProductTests.Save(f);
                });
                MainFrmTests.Session(m =>
                {
                    // Firing timer1 by hand makes the check for new messages run at once; the
                    // popup form is read from the private mf field and its lb_msg label holds the
                    // text.
                    Ui.Call(m, "timer1_Tick", null, EventArgs.Empty);
                    popped = ((Form)Ui.Field(m, "mf")).Controls["lb_msg"].Text;
                }, null, "zhang", "123456", 2);
            }
            finally { db.getExec("delete from x_insms"); }
            Assert.Contains("T-下午三点开会", popped);
            Assert.Contains("管理员", popped);
        }

        [Fact]
        public void An_sms_goes_through_the_gateway_and_is_recorded_with_its_answer_and_an_empty_number_is_refused()
        {
            // A local HTTP gateway on port 18643; setting 16 is pointed at it here and set back to
            // the 8643 address in finally, so later tests see the usual value.
            SmsGateway gateway = new SmsGateway("http://127.0.0.1:18643/sms/");
            gateway.Start();
            Ui.Setting(16, "http://127.0.0.1:18643/sms/");
            try
            {
                Ui ui = MainFrmTests.Session(m => Ui.Call(m, "tmsendsms_Click", null, EventArgs.Empty), f =>
                {
                    // The first send has content but no number and must be refused with 请填写手机号码!.
                    f.Controls["txtcontent"].Text = "T-通知";
                    ((Button)f.Controls["btn_send"]).PerformClick();
                    // Two numbers joined by a full-width comma: the gateway accepts 13800000000
                    // and rejects 123, giving the "success 1, failure 1" summary.
                    f.Controls["txtmobile"].Text = "13800000000，123";
                    ((Button)f.Controls["btn_send"]).PerformClick();
                    f.Close();
                });
                Assert.Equal(new[] { "请填写手机号码!", "发送完成：成功 1 条，失败 1 条。", "确实要退出系统？" }, ui.Messages);
                // Each number is joined with the gateway's answer and sorted as text, so "123
                // ERR…" comes before "13800000000 OK 1".
                Assert.Equal(new[] { "123 ERR 号码错误", "13800000000 OK 1" }, db.getDT("select sms_mobile || ' ' || sms_answer from x_sms order by 1").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
            }
            finally
            {
                gateway.Stop();
                db.getExec("delete from x_sms");
                Ui.Setting(16, "http://127.0.0.1:8643/sms");
            }
        }

        [Fact]
        public void A_document_shared_with_a_staff_member_is_found_and_downloaded_by_them_and_deleted_by_its_owner()
        {
            string root;
            // Starts an FTP server process and returns its root folder; the upload source file is
            // written there.
            Process server = LibraryTests.FtpServer(out root);
            string local = Path.Combine(root, "T-周报.txt"), down = Path.Combine(Environment.CurrentDirectory, "T-周报.txt");
            File.WriteAllText(local, "本周完成三个项目");
            // Run at the start of each session's action so the file screens use the local server
            // as user test; serviceip is cleared in finally.
            Action ftp = () => { Login.serviceip = "127.0.0.1"; Login.serviceuser = "test"; };
            string[] shared = null;
            try
            {
                MainFrmTests.Session(m =>
                {
                    ftp();
                    Add(ProductTests.Screen(m, "tmmyfile_Click"));
                }, f =>
                {
                    f.Controls["file_name"].Text = local;
                    CheckedListBox share = (CheckedListBox)f.Controls["share"];
                    // FindIndex returns -1 if 张经理 is missing, and SetItemChecked then throws
                    // instead of saving an unshared file.
                    share.SetItemChecked(share.Items.Cast<API.ListItem>().ToList().FindIndex(i => i.Text == "张经理"), true);
                    ProductTests.Save(f);
                });
                Ui ui = MainFrmTests.Session(m =>
                {
                    ftp();
                    API.ListFrm list = ProductTests.Screen(m, "tmpublicfile_Click");
                    // The shared file names are read before the download and delete; they are
                    // asserted after finally so cleanup always runs.
                    shared = ProductTests.Grid(list).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["file_name"].Value.ToString()).ToArray();
                    ProductTests.Pick(list, "file_name", "T-周报.txt");
                    Click(list, "lb_down");
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                }, f => f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick(), "zhang", "123456", 2);
                // zhang may download the shared file, but deleting it is refused with 无相关权限!, so
                // the row and file must still exist for the owner's session.
                Assert.Equal(new[] { "下载成功!", "无相关权限!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal("本周完成三个项目", File.ReadAllText(down));
                MainFrmTests.Session(m =>
                {
                    ftp();
                    API.ListFrm list = ProductTests.Screen(m, "tmmyfile_Click");
                    ProductTests.Pick(list, "file_name", "T-周报.txt");
                    Ui.Call(list, "lb_del_Clicked", null, EventArgs.Empty);
                });
                // The owner's delete must remove the uploaded copy under root/dravotro/test/admin
                // and its x_file row.
                Assert.False(File.Exists(Path.Combine(root, "dravotro", "test", "admin", "T-周报.txt")));
                Assert.Empty(db.getDT("select 1 from x_file").Rows);
            }
            finally
            {
                server.Kill();
                Login.serviceip = "";
                File.Delete(down);
                db.getExec("delete from x_fileshare; delete from x_file");
            }
            Assert.Equal(new[] { "T-周报.txt" }, shared);
        }

        [Fact]
        public void A_task_is_assigned_and_marked_done_by_its_assignee_and_a_request_is_approved()
        {
            // Slot 0 holds the task state after done, slot 1 the request state after approval.
            string[] states = new string[2];
            try
            {
                MainFrmTests.Session(m =>
                {
                    Add(ProductTests.Screen(m, "tmmytasklist_Click"));
                    Add(ProductTests.Screen(m, "tmapplylist_Click"));
                }, f =>
                {
                    // Tells the task dialog from the request dialog by whether a task_name control
                    // exists.
                    if (f.Controls["task_name"] != null)
                    {
                        f.Controls["task_name"].Text = "T-整理库房";
                        ProductTests.Choose(f, "task_toman", "张经理");
                    }
                    else
                    {
                        f.Controls["apply_title"].Text = "T-采购申请";
                        ProductTests.Choose(f, "apply_toman", "张经理");
                    }
                    ProductTests.Save(f);
                });
                Ui ui = MainFrmTests.Session(m =>
                {
                    API.ListFrm tasks = ProductTests.Screen(m, "tmtomytasklist_Click");
                    ProductTests.Pick(tasks, "task_name", "T-整理库房");
                    Click(tasks, "lb_done");
                    // Rows[0] assumes this test's task is the only row in the grid.
                    states[0] = ProductTests.Grid(tasks).Rows[0].Cells["state_name"].Value.ToString();
                    API.ListFrm applies = ProductTests.Screen(m, "tmapprovelist_Click");
                    ProductTests.Pick(applies, "apply_title", "T-采购申请");
                    // The first approve opens the approval dialog, which the callback fills with
                    // 同意 and saves.
                    Click(applies, "lb_approve");
                    // The second approve on the same request must be refused with 此申请已经审批!.
                    Click(applies, "lb_approve");
                    states[1] = ProductTests.Grid(applies).Rows[0].Cells["state_name"].Value.ToString();
                }, f =>
                {
                    ProductTests.Choose(f, "apply_state", "同意");
                    f.Controls["apply_remark"].Text = "同意购买";
                    ProductTests.Save(f);
                }, "zhang", "123456", 2);
                // 操作成功! comes from marking the task done, 保存数据成功! from saving the approval.
                Assert.Equal(new[] { "操作成功!", "保存数据成功!", "此申请已经审批!", "确实要退出系统？" }, ui.Messages);
                Assert.Equal("同意购买", db.getDT("select apply_remark from x_apply").Rows[0][0]);
            }
            finally { db.getExec("delete from x_task; delete from x_apply"); }
            Assert.Equal(new[] { "已完成", "同意" }, states);
        }

        [Fact]
        public void Notices_are_read_by_all_and_written_with_their_right_and_a_daily_report_is_deleted_only_by_its_writer()
        {
            bool readOnly = false;
            // A daily report is seeded with affair_man 3, the number li logs in with, so the
            // admin's delete of it must be refused.
            db.getExec("insert into x_affair (affair_date, affair_content, affair_man) values ('2026-12-01', 'T-李的日报', 3)");
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    Ui.Call(m, "tmnewslist_Click", null, EventArgs.Empty);
                    API.ListFrm all = ProductTests.Screen(m, "tmsaffair_Click");
                    ProductTests.Pick(all, "affair_content", "T-李的日报");
                    Ui.Call(all, "lb_del_Clicked", null, EventArgs.Empty);
                }, f =>
                {
                    // The news list is reached first; Add opens the editor, which comes back here
                    // to save the notice.
                    if (f is News_listFrm) { Add(f); f.Close(); return; }
                    f.Controls["news_title"].Text = "T-放假通知";
                    ProductTests.Save(f);
                });
                Assert.Equal(new[] { "保存数据成功!", "确认要删除此数据吗？", "不是自己的日报，不能删除!", "确实要退出系统？" }, ui.Messages);
                // zhang opens the news list, selects the first row and calls update, so the editor
                // opens on the notice admin wrote.
                MainFrmTests.Session(m => Ui.Call(m, "tmnewslist_Click", null, EventArgs.Empty), f =>
                {
                    if (f is News_listFrm)
                    {
                        ProductTests.Grid(f).CurrentCell = ProductTests.Grid(f).Rows[0].Cells["news_title"];
                        Ui.Call(f, "lb_update_Clicked", null, EventArgs.Empty);
                        f.Close();
                        return;
                    }
                    // True only if the editor hides 保存(S) and still loaded the title, so zhang can
                    // read but not edit.
                    readOnly = !f.Controls.OfType<Button>().First(b => b.Text == "保存(S)").Visible && f.Controls["news_title"].Text == "T-放假通知";
                    f.Close();
                }, "zhang", "123456", 2);
            }
            finally { db.getExec("delete from x_news; delete from x_affair"); }
            Assert.True(readOnly);
        }

        [Fact]
        public void A_role_with_daily_reports_opens_its_own_from_the_oa_tree_and_is_refused_its_staffs()
        {
            Control[] shown = new Control[2];
            // Grants role 3 the daily-report right for this test only; finally resets it to '0'.
            db.getExec("update x_setrole set s_affair='1' where s_id=3");
            try
            {
                Ui ui = MainFrmTests.Session(m =>
                {
                    // Single throws unless exactly one WorkspaceFrm exists; its tree holds the OA
                    // nodes.
                    TreeView tree = (TreeView)m.Controls.Find("WorkspaceFrm", true).Single().Controls["tree"];
                    tree.ExpandAll();
                    for (int i = 0; i < 2; i++)
                    {
                        TreeNode node = tree.Nodes.Find(new[] { "tn_myaffair", "tn_xaffair" }[i], true).Single();
                        // Calls the tree's click handler directly with a point 2 pixels inside the
                        // node's bounds, as a real left click would give.
                        Ui.Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2));
                        // After each click the panel must hold exactly one control; the refused
                        // click on the staff node leaves the own-report list in place.
                        shown[i] = MainFrmTests.Panel(m).Single();
                    }
                }, null, "li", "123456", 3);
                Assert.Equal(new[] { "无相关权限!", "确实要退出系统？" }, ui.Messages);
            }
            finally { db.getExec("update x_setrole set s_affair='0' where s_id=3"); }
            Assert.IsType<Affair_listFrm>(shown[0]);
            // Same instance, so the refused click (无相关权限!) opened nothing new.
            Assert.Same(shown[0], shown[1]);
        }
    }
}
