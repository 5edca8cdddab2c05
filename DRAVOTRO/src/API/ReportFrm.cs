using System;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 报表: a query over tallied bills or the stock ledger for a date range (@p0, @p1) and the
    /// filters its caller passes (@p2 ...), with the summary row totalling its money columns,
    /// export and print, gated by the report's flag. A grouped report opens its item report for
    /// the row a user double-clicks.
    /// </summary>
    public class ReportFrm : GridFrm
    {
        protected readonly DateTimePicker txtbegintime = new DateTimePicker { Name = "txtbegintime", Format = DateTimePickerFormat.Short, Width = 100, Value = new DateTime(DateTime.Today.Year, 1, 1) };
        protected readonly DateTimePicker txtendtime = new DateTimePicker { Name = "txtendtime", Format = DateTimePickerFormat.Short, Width = 100 };
        protected readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        readonly string right;
        /// <summary>The query, and the values of its filters after the two dates.</summary>
        protected string query;
        protected object[] filters = new object[0];

        public ReportFrm(string title, string columns, string right, string sums) : base(title, columns)
        {
            this.right = right;
            dv_grid.SummaryColumns = sums.Split(',');
            Button btn_search = new Button { Name = "btn_search", Text = "查询" };
            btn_search.Click += (s, e) => BindData();
            LinkLabel lb_export = new LinkLabel { Name = "lb_export", Text = "导出(I)", AutoSize = true, Margin = new Padding(8, 6, 4, 0) };
            LinkLabel lb_print = new LinkLabel { Name = "lb_print", Text = "打印(P)", AutoSize = true, Margin = new Padding(4, 6, 4, 0) };
            lb_export.Click += (s, e) => Export.ExportTOExcel(Text, dv_grid);
            lb_print.Click += (s, e) => Export.PrintGrid(Text, dv_grid);
            bar.Controls.AddRange(new Control[] { new Label { Text = "日期：", AutoSize = true, Margin = new Padding(4, 6, 0, 0) }, txtbegintime, txtendtime, btn_search, lb_export, lb_print });
            Controls.Add(bar);
            dv_grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Drill(dv_grid.Rows[e.RowIndex]); };
            Load += (s, e) => BindData();
        }

        /// <summary>A report of the present (stock on hand) takes no dates.</summary>
        protected void NoDates()
        {
            foreach (Control c in bar.Controls) if (c is DateTimePicker || c.Text == "日期：") c.Visible = false;
        }

        protected void BindData()
        {
            if (!Allowed(right)) return;
            Bind(query, new object[] { txtbegintime.Value.ToString("yyyy-MM-dd"), txtendtime.Value.ToString("yyyy-MM-dd") }.Concat(filters).ToArray());
        }

        /// <summary>Opens the item report of a grouped row.</summary>
        protected virtual void Drill(DataGridViewRow row)
        {
        }

        /// <summary>Shows a report as a dialog over this one, with this one's dates.</summary>
        protected void Show(ReportFrm items)
        {
            items.txtbegintime.Value = txtbegintime.Value;
            items.txtendtime.Value = txtendtime.Value;
            items.ShowDialog();
        }
    }
}
