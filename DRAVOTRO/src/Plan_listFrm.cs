/*
 * Lists plan records in a read-only grid and drives the add, edit, delete, summary, review, export
 * and print actions on them. BindData builds one SQL query from four pieces: a scope and role
 * filter, a category filter, a keyword filter and a fixed ordering. It fills the grid with the
 * result and then refreshes the toolbar for the current row. Editor dialogs get ff_refreshData as
 * their refresh callback, so saving a plan reloads the list. The toolbar text and the enabled
 * state of delete follow whether the selected plan's plan_oper equals Login.MainUid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DRAVOTRO.API;
using System.Drawing.Printing;
namespace DRAVOTRO
{
    public partial class Plan_listFrm : Form
    {
        /// <summary>
        /// Holds the last list query, while strsql1 holds the last delete statement.
        /// </summary>
        string strsql = "";
        string strsql1 = "";
        /// <summary>
        /// sql2 to sql4 are WHERE fragments that BindData rebuilds and appends in order: ownership
        /// or role, category, keyword. Each must begin with "and" or be empty, because the base
        /// query ends with "where 1=1".
        /// </summary>
        public string sql2 = "";
        public string sql3 = "";
        public string sql4 = "";
        public string sql5 = "";
        /// <summary>
        /// BindData reads the category into a local of the same name, so this field stays "0" and
        /// skey holds the trimmed search text.
        /// </summary>
        public string ssort = "0";
        public string skey = "";
        API.DataBaseConn con = new API.DataBaseConn();
        /// <summary>
        /// Picks the ownership filter: 2 shows only the user's own plans, 1 shows plans by others,
        /// and any other value uses the role-based view that can include the user's own plans.
        /// </summary>
        int scope = 1;
        public Plan_listFrm(int scope)
        {
            this.scope = scope;
            InitializeComponent();
            dv_grid.AutoGenerateColumns = false;
            // The shortcut keys, Enter in the search box and the right-click row pick are written
            // below but were wired nowhere.
            this.KeyPreview = true;
            // KeyPreview is set to true just above, so the form sees shortcut keys before the
            // focused child control does.
            this.KeyDown += Plan_listFrm_KeyDown;
            txtkey.KeyPress += txtkey_KeyPress;
            dv_grid.CellMouseDown += dv_grid_CellMouseDown;
        }

        /// <summary>
        /// Binds the category list before loading data, because BindData reads
        /// ddlsort.SelectedValue.
        /// </summary>
        private void Plan_listFrm_Load(object sender, EventArgs e)
        {
            checkrole();
            Bindsort();
            BindData();
        }
        private void checkrole()
        {

        }
        /// <summary>
        /// The values are category codes compared with x_plan.plan_sort; "0" means no category
        /// filter.
        /// </summary>
        private void Bindsort()
        {
            List<ListItem> list = new List<ListItem>();
            list.Add(new ListItem("0", "所有"));
            list.Add(new ListItem("1", "周计划"));
            list.Add(new ListItem("2", "月计划"));
            list.Add(new ListItem("3", "其他计划"));
            this.ddlsort.DisplayMember = "Text";
            this.ddlsort.ValueMember = "Value";
            this.ddlsort.DataSource = list;


        }
        private void BindData()
        {
            dv_grid.SummaryColumns = new string[] { };
            // SelectedValue is null before the list is bound, and "0" then disables the category
            // filter.
            string ssort = ddlsort.SelectedValue == null ? "0" : ddlsort.SelectedValue.ToString();
            skey = this.txtkey.Text.Trim();
            if (scope == 2)
            {
                sql2 = "and a.plan_oper='" + Login.MainUid + "'";
            }
            else if (scope == 1)
            {
                // Under scope 1, role "1" sees every other user's plans and role "2" sees plans by
                // the ids in Login.MainUids except the user's own. Any other role leaves sql2 as
                // the previous call set it, which starts as "".
                switch (Login.Rolesort)
                {
                    case "1":
                        sql2 = " and a.plan_oper<>'" + Login.MainUid + "'";
                        break;
                    case "2":
                        sql2 = "and a.plan_oper in(" + Login.MainUids + ")"+"  and a.plan_oper<>'"+ Login.MainUid + "'";
                        break;
                    case "3":
                        sql2 = "and a.plan_oper='" + Login.MainUid + "'" + "  and a.plan_oper<>'" + Login.MainUid + "'";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Role "1" gets no ownership filter, role "2" is limited to the ids in
                // Login.MainUids, and role "3" to the user's own plans.
                switch (Login.Rolesort)
                {
                    case "1":
                        sql2 = "";
                        break;
                    case "2":
                        sql2 = "and a.plan_oper in(" + Login.MainUids + ")";
                        break;

                    case "3":
                        sql2 = "and a.plan_oper='" + Login.MainUid + "'";
                        break;
                    default:
                        break;
                }
            }
  
            // For example, picking "月计划" gives ssort "2" and sql3 "and a.plan_sort='2'".
            if (ssort != "0")
            {
                sql3 = "and a.plan_sort='" + ssort + "'";
            }
            else {
                sql3 = "";
            }
            // The placeholder text counts as no keyword, so an untouched box does not filter.
            if (skey != "" && skey != "按计划名称/创建人/计划详情查询")
            {
                // Doubling each quote keeps the keyword inside the SQL literal, so O'Neil becomes
                // O''Neil in each LIKE.
                string skeySafe = skey.Replace("'", "''");
                sql4 = " and (a.plan_name like '%" + skeySafe + "%'  or (select staff_name from x_staff where staff_id=a.plan_oper) like '%" + skeySafe + "%' or a.plan_content like '%" + skeySafe + "%')";
            }
            else { sql4 = ""; }
            // plan_time joins begin and end time with '至', so 2024-01-01 and 2024-01-07 show as
            // "2024-01-01至2024-01-07". Newest plan_id comes first.
            strsql = @"select a.*,(a.plan_begintime+ '至'+a.plan_endtime) as plan_time,(select staff_name from x_staff where staff_id=a.plan_oper) as oper_name from x_plan a where 1=1 "+sql2+sql3+sql4+"  order by a.plan_id desc";
            DataTable dt = con.getDT(strsql);
            dv_grid.DataSource = dt;
            // Rebinding can move the current row, so the toolbar state is recomputed for whichever
            // row is now current.
            this.dv_grid_CellClick(null, null);
        }
        private void lb_add_Clicked(object sender, EventArgs e)
        {
           
                // The id 0 is passed where an edit passes an existing plan_id.
                PlanFrm ff = new PlanFrm(0);
                ff.refreshData += new EventHandler(ff_refreshData);
                ff.ShowDialog();
           
        }
        private void ff_refreshData2(object sender, EventArgs e)
        {
            BindData();
            // After a reload this scrolls to the last row, but only when there are at least two
            // rows.
            if (dv_grid.RowCount > 1)
            {
                dv_grid.FirstDisplayedScrollingRowIndex = dv_grid.RowCount - 1;
            }
        }
        private void lb_update_Clicked(object sender, EventArgs e)
        {
            if (this.dv_grid.CurrentCell == null) return;
            // Column 0 is the hidden plan_id. int.Parse throws if that cell is empty.
            int plan_id = int.Parse(Convert.ToString(this.dv_grid.CurrentRow.Cells[0].Value));
            PlanFrm ff = new PlanFrm(plan_id);
            ff.refreshData += new EventHandler(ff_refreshData);
            ff.ShowDialog();
        }
        /// <summary>
        /// Shared refresh callback for the add, edit and summary dialogs, and it reloads the list
        /// with the current filters.
        /// </summary>
        private void ff_refreshData(object sender, EventArgs e)
        {
            BindData();
        }
        private void lb_del_Clicked(object sender, EventArgs e)
        {
            if (dv_grid.CurrentCell == null) return;
            string plan_id = Convert.ToString(this.dv_grid.CurrentRow.Cells[0].Value);
            if (plan_id != "")
            {
                if (DialogResult.OK == MessageBox.Show("确认要删除此数据吗？", "确认删除", MessageBoxButtons.OKCancel))
                {
                    try
                    {
                        // hasReview shows its own message when it blocks the delete, so nothing
                        // more is shown here in that case.
                        bool reviewed = hasReview(plan_id);
                        if (!reviewed)
                        {
                            strsql1 = "delete from x_plan where plan_id=" + plan_id;
                            con.getExec(strsql1);
                            MessageBox.Show("操作成功!");
                            BindData();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("删除数据出现错误!");
                    }
                }
            }
        }
        private bool hasReview(string plan_id)
        {
            // The join is filtered on b.plan_id, so only plans with at least one x_planpy row are
            // returned.
            string sql = "select a.plan_id from (x_plan a left join x_planpy  b on a.plan_id= b.plan_id)  where  b.plan_id='" + plan_id + "'";
            DataTable dt = con.getDT(sql);
            // The login name "admin" skips this check, so that account can delete reviewed plans.
            if ( (dt.Rows.Count>0 )&& Login.MainLoginname != "admin")
            {
                MessageBox.Show("此计划已有评阅信息，不能删除！");
                return true;
            }
            else return false;
        }
        private void lb_export_Clicked(object sender, EventArgs e)
        {
            Export.ExportTOExcel("计划信息表", this.dv_grid);
        }
        private void lb_print_Clicked(object sender, EventArgs e)
        {
            // Print preview needs at least one installed printer, so the method stops here without
            // one.
            if (PrinterSettings.InstalledPrinters.Count <= 0)
            {
                MessageBox.Show("没有找到打印机!");
                return;
            }
            DGVPrinter printer = new DGVPrinter();
            printer.Title = "计划信息表";
            printer.SubTitle = "";
            printer.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            printer.PageNumbers = true;
            printer.ShowTotalPageNumber = true;
            printer.PageNumberInHeader = false;
            // Columns are scaled to fit the page width.
            printer.PorportionalColumns = true;
            printer.HeaderCellAlignment = StringAlignment.Near;
            printer.Footer = "";
            printer.FooterSpacing = 15;
            printer.PageSeparator = " / ";
            printer.PageText = "";
            printer.PrintPreviewDataGridView(this.dv_grid);
        }
        private void btn_search_Click(object sender, EventArgs e)
        {
            BindData();
            // Focus goes back to the search box so the user can refine the keyword and press
            // Enter.
            this.txtkey.Focus();
        }
        /// <summary>
        /// A right click selects the row under the pointer. Row index -1 is the header row and is
        /// ignored.
        /// </summary>
        private void dv_grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex < 0)
                    return;
                dv_grid.ClearSelection();
                dv_grid.Rows[e.RowIndex].Selected = true;
            }
        }
        #region tooltip
        private void Plan_listFrm_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A double click runs the same path as the edit link, so it opens the selected plan.
        /// </summary>
        private void dv_grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            lb_update_Clicked(null, null);
        }
        /// <summary>
        /// Clears the placeholder hint on entry, but only while it is still unchanged.
        /// </summary>
        private void txtkey_Enter(object sender, EventArgs e)
        {
            if (this.txtkey.Text == "按计划名称/创建人/计划详情查询")
            {
                this.txtkey.Clear();
            }
        }
        private void ddlstate_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData();
        }
        private void txtkey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key as handled stops the Enter character from reaching the text box.
                e.Handled = true;
                BindData();
            }
        }
        /// <summary>
        /// The first matching branch wins, and the Ctrl+P branch for review comes before the one
        /// for print.
        /// </summary>
        private void Plan_listFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                lb_add_Clicked(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                lb_update_Clicked(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                lb_del_Clicked(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.J)
            {
                this.lb_zj_LinkClicked(null,null);
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                this.lb_py_LinkClicked(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                lb_export_Clicked(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                lb_print_Clicked(null, null);
            }

        }

        #endregion

        /// <summary>
        /// Only the plan's creator may open its summary. Others are told so and nothing opens.
        /// </summary>
        private void lb_zj_LinkClicked(object sender, EventArgs e)
        {
            if (dv_grid.CurrentCell == null) return;
            string plan_upoper = Convert.ToString(this.dv_grid.CurrentRow.Cells["plan_oper"].Value);
            if (plan_upoper != Login.MainUid)
            {
                MessageBox.Show("不是自己的计划，不能编辑计划总结！");
                return;
            }
            int plan_id = int.Parse(Convert.ToString(this.dv_grid.CurrentRow.Cells[0].Value));
            PlanzjFrm ff = new PlanzjFrm(plan_id);
            ff.refreshData += new EventHandler(ff_refreshData);
            ff.ShowDialog();
        }
        /// <summary>
        /// The creator's id goes to the review list along with the plan id. Nothing here reloads
        /// the list afterwards.
        /// </summary>
        private void lb_py_LinkClicked(object sender, EventArgs e)
        {
            if (dv_grid.CurrentCell == null) return;
            int plan_id = int.Parse(Convert.ToString(this.dv_grid.CurrentRow.Cells[0].Value));
            string plan_oper = Convert.ToString(this.dv_grid.CurrentRow.Cells["plan_oper"].Value);
            Planpy_listFrm ff = new Planpy_listFrm(plan_id, plan_oper);
             ff.ShowDialog();
        }
        /// <summary>
        /// Also called with null arguments after each reload. It returns early when the grid has no
        /// current cell, as with an empty result.
        /// </summary>
        private void dv_grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dv_grid.CurrentCell == null) return;
            string plan_oper = Convert.ToString(this.dv_grid.CurrentRow.Cells["plan_oper"].Value);
            // The same edit link reads "修改" for the user's own plans and "查看" for others. Delete
            // is enabled only for the user's own plans.
            if (plan_oper == Login.MainUid)
            {
                this.lb_update.Text = "修改(E)";
                this.lb_del.Enabled = true;
            }
            else
            {
                this.lb_update.Text = "查看(E)";
                this.lb_del.Enabled = false;
            }
        }
    }
}
