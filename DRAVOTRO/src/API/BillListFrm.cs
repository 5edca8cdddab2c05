/*
 * Builds a list screen for the bills of one kind, where thing names both the table x_<thing> and
 * its column prefix. The constructor composes the column spec, the select with its joins, the
 * search columns, the owner column and the permission flags. Filter narrows the rows by date range
 * and tally state. Adding, opening and tallying all go through the open factory, which returns an
 * IBill that is also a Form. Delete removes a bill's lines before its header row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>A bill that its list opens by code and tallies or untallies unseen.</summary>
    public interface IBill
    {
        void Tallybill(bool on);
    }

    /// <summary>
    /// A list of bills of x_&lt;thing&gt;: "0" all, "1" 未审核, "2" 已审核, over a date range and the
    /// key search; add and open (double-click) through the kind's bill, delete an untallied one,
    /// tally and untally, export and print, each under the kind's flags.
    /// </summary>
    public class BillListFrm : ListFrm
    {
        /// <summary>
        /// state picks the tally filter in Filter: "1" keeps untallied bills, "2" keeps tallied
        /// ones, and any other value keeps every bill.
        /// </summary>
        readonly string thing, state;
        /// <summary>
        /// Given a bill code, or "" for a new bill, returns that bill; the add and open handlers
        /// cast the result to Form, so it must be one.
        /// </summary>
        readonly Func<string, IBill> open;
        /// <summary>
        /// The range starts one year before today, so the first load shows the last year of bills.
        /// </summary>
        protected readonly DateTimePicker txtbegintime = new DateTimePicker { Name = "txtbegintime", Format = DateTimePickerFormat.Short, Width = 100, Value = DateTime.Today.AddYears(-1) };
        protected readonly DateTimePicker txtendtime = new DateTimePicker { Name = "txtendtime", Format = DateTimePickerFormat.Short, Width = 100 };

        /// <param name="partner">"kcorp", "corp" or null: whose name the list shows.</param>
        /// <param name="stock">Whether the bills have a warehouse (the cash bills have none).</param>
        public BillListFrm(string title, string thing, string state, string partner, Func<string, IBill> open, bool stock = true)
            : base(title, "x_" + thing, thing + "_id", thing + "_code:单号|" + thing + "_date:日期|" + (partner == null ? "" : "partner_name:" + (partner == "corp" ? "供应商" : partner == "farm" ? "车间" : "客户") + "|")
                + (stock ? "stock_name:仓库|" : "") + "staff_name:经手人|" + thing + "_money:金额|state_name:状态|" + thing + "_remark:备注")
        {
            this.thing = thing;
            this.state = state;
            this.open = open;
            // Left joins keep a bill whose warehouse, handler or partner has no match, with null
            // names. state_name maps tally '1' to the tallied label and anything else, null
            // included, to the untallied one.
            select = "select a.*, s.stock_name, m.staff_name, case a." + thing + "_tally when '1' then '已审核' else '未审核' end as state_name"
                + (partner == null ? "" : ", p." + partner + "_name as partner_name") + " from x_" + thing + " a left join x_stock s on s.stock_id = a." + thing + "_stock"
                + " left join x_staff m on m.staff_id = a." + thing + "_man" + (partner == null ? "" : " left join x_" + partner + " p on p." + partner + "_id = a." + thing + "_" + partner);
            search = "a." + thing + "_code, a." + thing + "_remark" + (partner == null ? "" : ", p." + partner + "_name");
            owner = "a." + thing + "_man";
            // Reads the static field of Login named "s_" + what + thing; for thing "sale", what
            // "add" reads s_addsale. A null value becomes "".
            Func<string, string> right = what => Convert.ToString(typeof(Login).GetField("s_" + what + thing).GetValue(null));
            s_view = right("view");
            s_add = right("add");
            s_del = right("del");
            s_print = right("print");
            Link("lb_tally", "审核(T)", (s, e) => Tally(true));
            Link("lb_notally", "反审核(F)", (s, e) => Tally(false));
            bar.Controls.Add(txtbegintime);
            bar.Controls.Add(txtendtime);
        }

        protected override string Filter(List<object> args)
        {
            args.Add(txtbegintime.Value.ToString("yyyy-MM-dd"));
            args.Add(txtendtime.Value.ToString("yyyy-MM-dd"));
            // The two dates are appended to args and named @p2 and @p3 here, so they must land as
            // the third and fourth values. With state "2" and thing "buy" the clause ends "and
            // a.buy_tally = '1'".
            return " and a." + thing + "_date between @p2 and @p3" + (state == "1" ? " and a." + thing + "_tally <> '1'" : state == "2" ? " and a." + thing + "_tally = '1'" : "");
        }

        string Code()
        {
            // "" when no row is selected, which every caller treats as nothing to do.
            return dv_grid.CurrentRow == null ? "" : Convert.ToString(dv_grid.CurrentRow.Cells[thing + "_code"].Value);
        }

        protected override void lb_add_Clicked(object sender, EventArgs e)
        {
            if (!Allowed(s_add)) return;
            ((Form)open("")).ShowDialog();
            // ShowDialog blocks until the bill closes, so the refresh sees what it saved.
            BindData();
        }

        protected override void lb_update_Clicked(object sender, EventArgs e)
        {
            if (Code() == "") return;
            ((Form)open(Code())).ShowDialog();
            BindData();
        }

        void Tally(bool on)
        {
            if (Code() == "") return;
            // The bill is created but never shown; Tallybill does the work and the list then
            // reloads.
            open(Code()).Tallybill(on);
            BindData();
        }

        protected override bool Delete(int id)
        {
            if (Convert.ToString(dv_grid.CurrentRow.Cells["state_name"].Value) == "已审核")
            {
                MessageBox.Show("已审核的单据不能删除!");
                return false;
            }
            // The bill's lines in x_<thing>item, matched by code, are removed before the header
            // row.
            con.getExec("delete from x_" + thing + "item where " + thing + "_code=@p0", Code());
            return base.Delete(id);
        }
    }
}
