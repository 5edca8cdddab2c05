using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// A record list with Plan_listFrm's names and behaviour: the key search (txtkey, btn_search),
    /// add, edit (also by double-click) and delete through the screen's one-record dialog, export
    /// and print, each refused with "无相关权限!" where the role lacks its flag, and the data scope
    /// of Login.Rolesort over the owner column.
    /// </summary>
    public class ListFrm : GridFrm
    {
        protected readonly TextBox txtkey = new TextBox { Name = "txtkey", Width = 180 };
        protected readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(4) };
        protected readonly string table, key;
        /// <summary>The query up to its where ("select ... from x_thing a ..."), the columns the key searches, the owner column of the scope (or null).</summary>
        protected string select, search, owner;
        protected string s_view = "1", s_add = "1", s_edit = "1", s_del = "1", s_print = "1";

        /// <param name="columns">The shown columns, as GridFrm takes them; the key column comes first, hidden.</param>
        public ListFrm(string title, string table, string key, string columns) : base(title, key + ":编号|" + columns)
        {
            this.table = table;
            this.key = key;
            select = "select * from " + table + " a";
            dv_grid.Columns[key].Visible = false;
            dv_grid.CellDoubleClick += (s, e) => lb_update_Clicked(s, e);
            Link("lb_add", "新增(N)", lb_add_Clicked);
            Link("lb_update", "修改(E)", lb_update_Clicked);
            Link("lb_del", "删除(D)", lb_del_Clicked);
            Link("lb_export", "导出(I)", lb_export_Clicked);
            Link("lb_print", "打印(P)", lb_print_Clicked);
            bar.Controls.Add(txtkey);
            Button btn_search = new Button { Name = "btn_search", Text = "查询", Height = 23 };
            btn_search.Click += btn_search_Click;
            bar.Controls.Add(btn_search);
            txtkey.KeyPress += (s, e) => { if (e.KeyChar == (char)13) { e.Handled = true; BindData(); } };
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                if (!e.Control) return;
                if (e.KeyCode == Keys.N) lb_add_Clicked(null, null);
                else if (e.KeyCode == Keys.E) lb_update_Clicked(null, null);
                else if (e.KeyCode == Keys.D) lb_del_Clicked(null, null);
            };
            Controls.Add(bar);
            Load += (s, e) => BindData();
        }

        /// <summary>A link of the tool bar, in the order added.</summary>
        protected LinkLabel Link(string name, string text, EventHandler click)
        {
            LinkLabel l = new LinkLabel { Name = name, Text = text, AutoSize = true, Margin = new Padding(4, 6, 8, 0) };
            l.Click += click;
            bar.Controls.Add(l);
            return l;
        }

        protected void BindData()
        {
            if (!Allowed(s_view)) return;
            List<object> args = new List<object> { txtkey.Text.Trim(), ScopeIds() };
            string where = (search == null ? "true" : "(@p0 = '' or concat_ws(' ', " + search + ") like '%' || @p0 || '%')")
                + " and " + (owner == null ? "true" : Scope(owner, 1)) + Filter(args);
            Bind(select + " where " + where + " order by a." + key + " desc", args.ToArray());
        }

        /// <summary>A further condition (" and ..."), whose values it adds to args as @p2, @p3, ...</summary>
        protected virtual string Filter(List<object> args)
        {
            return "";
        }

        /// <summary>The one-record dialog that adds (0) or edits a row.</summary>
        protected virtual EditFrm Dialog(int id)
        {
            return null;
        }

        protected int CurrentId()
        {
            return dv_grid.CurrentRow == null ? 0 : Convert.ToInt32(dv_grid.CurrentRow.Cells[key].Value);
        }

        void Open(int id)
        {
            EditFrm f = Dialog(id);
            f.refreshData += (s, e) => BindData();
            f.ShowDialog();
        }

        protected virtual void lb_add_Clicked(object sender, EventArgs e)
        {
            if (Allowed(s_add)) Open(0);
        }

        protected virtual void lb_update_Clicked(object sender, EventArgs e)
        {
            if (CurrentId() != 0 && Allowed(s_edit)) Open(CurrentId());
        }

        protected virtual void lb_del_Clicked(object sender, EventArgs e)
        {
            int id = CurrentId();
            if (id == 0 || !Allowed(s_del)) return;
            if (MessageBox.Show("确认要删除此数据吗？", "确认删除", MessageBoxButtons.OKCancel) != DialogResult.OK || !Delete(id)) return;
            MessageBox.Show("操作成功!");
            BindData();
        }

        /// <summary>Deletes the row; false, with its message shown, where it may not go.</summary>
        protected virtual bool Delete(int id)
        {
            con.getExec("delete from " + table + " where " + key + "=@p0", id);
            return true;
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void lb_export_Clicked(object sender, EventArgs e)
        {
            if (Allowed(s_print)) Export.ExportTOExcel(Text, dv_grid);
        }

        private void lb_print_Clicked(object sender, EventArgs e)
        {
            if (Allowed(s_print)) Export.PrintGrid(Text, dv_grid);
        }
    }
}
