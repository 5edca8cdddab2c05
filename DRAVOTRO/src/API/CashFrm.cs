/*
 * Shows one cash bill as a header of choice fields over a three-column grid of lines. The
 * constructor lays the header out three fields to a row through Head and fills each list from its
 * table. When a code is given, Load runs Bandbill to read the header and lines. Saving checks the
 * right, the tally state and Check, creates the code and header row on a new bill, updates the
 * header and then replaces all the lines. Tallying goes through the BillFrm helpers, and Tallybill
 * lets a list tally a bill without showing it. code and tallied are the state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 账务单据: a cash bill of x_&lt;thing&gt; (receipt, payment, write-off, income, expense, bank
    /// transfer): a header with the partner, the bank account and the payment method, over lines
    /// of what it settles (a bill's code or an item) and their money; saved, tallied and untallied
    /// like the other bills, and moving no stock.
    /// </summary>
    public class CashFrm : Form, IBill
    {
        protected readonly DataBaseConn con = new DataBaseConn();
        protected readonly string thing, prefix, partner;
        /// <summary>
        /// "" marks a bill not yet saved; the first save sets it, and every later save updates that
        /// same row.
        /// </summary>
        protected string code;
        /// <summary>
        /// Set by Bandbill and Tally; while true, saving is refused.
        /// </summary>
        bool tallied;
        protected readonly Label lbcode = new Label { Name = "lbcode", AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        protected readonly Label lbstate = new Label { Name = "lbstate", AutoSize = true, ForeColor = Color.Red };
        protected readonly DateTimePicker txtdate = new DateTimePicker { Name = "txtdate", Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };
        protected readonly ComboBox ddlkcorp = Combo("ddlkcorp"), ddlbank = Combo("ddlbank"), ddlbank2 = Combo("ddlbank2"), ddlpaysort = Combo("ddlpaysort"), ddlman = Combo("ddlman");
        protected readonly TextBox txtremark = new TextBox { Name = "txtremark" }, txtmoney = new TextBox { Name = "txtmoney", ReadOnly = true };
        protected readonly DataGridView dv_grid = new DataGridView { Name = "dv_grid", RowHeadersWidth = 24, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Count of header fields placed so far; Head uses it to position the next one, and the
        /// constructor uses it for the grid's top.
        /// </summary>
        int head;

        static ComboBox Combo(string name)
        {
            return new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value" };
        }

        protected ListItem[] Items(string sql, params ListItem[] first)
        {
            return ListItem.From(con.getDT(sql), first);
        }

        /// <param name="partner">"kcorp" (customers), "corp" (suppliers) or null.</param>
        /// <param name="header">The header fields: any of partner, bank, bank2, paysort.</param>
        /// <param name="from">The header of the lines' first column: the bill or item each line settles.</param>
        public CashFrm(string title, string thing, string prefix, string partner, string header, string from, string code)
        {
            this.thing = thing;
            this.prefix = prefix;
            this.partner = partner;
            this.code = code ?? "";
            Text = title;
            Size = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("保存(&S)", null, tm_coset_Click) { Name = "tm_coset" }, new ToolStripMenuItem("审核(&T)", null, tm_tally_Click) { Name = "tm_tally" },
                new ToolStripMenuItem("反审核(&F)", null, tm_notally_Click) { Name = "tm_notally" }, new ToolStripMenuItem("打印(&P)", null, tm_print_Click) { Name = "tm_print" } });
            Head("单号：", lbcode);
            Head("日期：", txtdate);
            if (header.Contains("partner"))
            {
                Head(partner == "corp" ? "供应商：" : "客户：", ddlkcorp);
                ddlkcorp.DataSource = Items("select " + partner + "_id, " + partner + "_name from x_" + partner + " order by 2");
            }
            // Both bank lists begin with an entry of value "0" for no account.
            ListItem[] banks = Items("select bank_id, bank_name from x_bank order by 1", new ListItem("0", "现金"));
            if (header.Contains("bank")) { Head(header.Contains("bank2") ? "转出账户：" : "账户：", ddlbank); ddlbank.DataSource = banks; }
            // A separate array gives this combo its own binding position; bound to the same list
            // instance, both combos would share one currency manager and move together.
            if (header.Contains("bank2")) { Head("转入账户：", ddlbank2); ddlbank2.DataSource = banks.ToArray(); }
            // A blank entry of value "0" stands for no payment method.
            if (header.Contains("paysort")) { Head("支付方式：", ddlpaysort); ddlpaysort.DataSource = Items("select paysort_id, paysort_name from x_paysort order by 1", new ListItem("0", "")); }
            Head("经手人：", ddlman);
            ddlman.DataSource = Items("select staff_id, staff_name from x_staff order by 1");
            // New bills default to the logged-in user as handler.
            ddlman.SelectedValue = Login.MainUid;
            Head("备注：", txtremark);
            Head("", lbstate);
            // Header rows round up: seven fields give (7+2)/3 = 3 rows, so top = 34 + 90 = 124 and
            // the grid is 380 - 124 = 256 high.
            int top = 34 + (head + 2) / 3 * 30;
            dv_grid.SetBounds(10, top, 725, 380 - top);
            dv_grid.Columns.Add("item_from", from);
            dv_grid.Columns.Add("item_money", "金额");
            dv_grid.Columns.Add("item_remark", "备注");
            // The total is recomputed after every cell edit.
            dv_grid.CellEndEdit += (s, e) => getsum();
            Controls.Add(dv_grid);
            Controls.Add(new Label { Text = "合计金额：", Location = new Point(520, 400), AutoSize = true });
            txtmoney.SetBounds(590, 396, 140, 23);
            Controls.Add(txtmoney);
            Controls.Add(menu);
            // Deferred to Load, so a bill created only for Tallybill reads nothing here.
            Load += (s, e) => { if (this.code != "") Bandbill(); };
        }

        protected void Head(string label, Control c)
        {
            // Three fields per row, 245 apart: field 4 goes to x = 10 + 1*245 = 255 and y = 34 +
            // 1*30 = 64.
            int x = 10 + head % 3 * 245, y = 34 + head / 3 * 30;
            Controls.Add(new Label { Text = label, Location = new Point(x, y + 4), AutoSize = true });
            c.SetBounds(x + 70, y, 160, 23);
            Controls.Add(c);
            head++;
        }

        protected static decimal Num(object v)
        {
            decimal d;
            // Commas are stripped so "1,234.50", as N formatting writes it, parses to 1234.50;
            // text that won't parse counts as 0.
            return decimal.TryParse(Convert.ToString(v).Replace(",", ""), out d) ? d : 0;
        }

        protected IEnumerable<DataGridViewRow> Lines()
        {
            // Skips the grid's new row and lines with zero or unparseable money, so these lines
            // are neither summed nor saved.
            return dv_grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && Num(r.Cells["item_money"].Value) != 0);
        }

        protected void getsum()
        {
            // Formatted with Login.s_pricexsw decimals, the same as AddLine.
            txtmoney.Text = Lines().Sum(r => Num(r.Cells["item_money"].Value)).ToString("N" + Login.s_pricexsw);
        }

        /// <summary>Adds a line.</summary>
        protected void AddLine(string from, decimal money, string remark)
        {
            dv_grid.Rows.Add(from, money.ToString("N" + Login.s_pricexsw), remark);
            getsum();
        }

        static string Value(ComboBox c)
        {
            // No selection yields "0", so the int.Parse calls in saving store 0.
            return Convert.ToString(c.SelectedValue ?? "0");
        }

        protected virtual void Bandbill()
        {
            // Rows[0] throws when no header row has that code.
            DataRow h = con.getDT("select * from x_" + thing + " where " + thing + "_code=@p0", code).Rows[0];
            lbcode.Text = code;
            txtdate.Value = DateTime.Parse(h[thing + "_date"].ToString());
            if (partner != null) ddlkcorp.SelectedValue = h[thing + "_" + partner].ToString();
            ddlbank.SelectedValue = h[thing + "_bank"].ToString();
            ddlbank2.SelectedValue = h[thing + "_bank2"].ToString();
            ddlpaysort.SelectedValue = h[thing + "_paysort"].ToString();
            ddlman.SelectedValue = h[thing + "_man"].ToString();
            txtremark.Text = h[thing + "_remark"].ToString();
            tallied = h[thing + "_tally"].ToString() == "1";
            lbstate.Text = tallied ? "已审核" : "未审核";
            dv_grid.Rows.Clear();
            // Ordering by item_id gives back the lines in the order they were inserted. The cast
            // needs item_money to be a non-null decimal.
            foreach (DataRow r in con.getDT("select item_from, item_money, item_remark from x_" + thing + "item where " + thing + "_code=@p0 order by item_id", code).Rows)
                AddLine(r[0].ToString(), (decimal)r[1], r[2].ToString());
        }

        protected virtual string Check()
        {
            // A partner is required only when the form has one, and at least one line with nonzero
            // money is required; null means the bill may be saved.
            return partner != null && ddlkcorp.SelectedValue == null ? (partner == "corp" ? "请选择供应商!" : "请选择客户!") : !Lines().Any() ? "请录入金额!" : null;
        }

        /// <summary>Runs after the bill is written.</summary>
        protected virtual void Saved()
        {
        }

        protected void tm_coset_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its value counts in the check and the save.
            dv_grid.EndEdit();
            if (!GridFrm.Allowed(BillFrm.Right(thing, code == "" ? "add" : "edit"))) return;
            if (tallied) { MessageBox.Show("已审核的单据不能修改!"); return; }
            string message = Check();
            if (message != null) { MessageBox.Show(message); return; }
            // Recomputed before writing, so the header money equals the sum of the saved lines.
            getsum();
            if (code == "")
            {
                code = BillFrm.NewCode(con, thing, prefix, txtdate.Value);
                // A new bill first gets a header row with only its code and operator; the update
                // below fills in the rest.
                con.getExec("insert into x_" + thing + " (" + thing + "_code, " + thing + "_oper) values (@p0, @p1)", code, int.Parse(Login.MainUid));
            }
            // Without a partner, the kcorp column is written as 0.
            con.getExec("update x_" + thing + " set " + thing + "_date=@p0, " + thing + "_" + (partner ?? "kcorp") + "=@p1, " + thing + "_bank=@p2, " + thing + "_bank2=@p3, " + thing + "_paysort=@p4, "
                + thing + "_man=@p5, " + thing + "_remark=@p6, " + thing + "_money=@p7 where " + thing + "_code=@p8",
                txtdate.Value.ToString("yyyy-MM-dd"), int.Parse(partner == null ? "0" : Value(ddlkcorp)), int.Parse(Value(ddlbank)), int.Parse(Value(ddlbank2)), int.Parse(Value(ddlpaysort)),
                int.Parse(Value(ddlman)), txtremark.Text.Trim(), Num(txtmoney.Text), code);
            // All lines are deleted and then reinserted from the grid, so removed and edited lines
            // need no separate handling.
            con.getExec("delete from x_" + thing + "item where " + thing + "_code=@p0", code);
            foreach (DataGridViewRow r in Lines())
                con.getExec("insert into x_" + thing + "item (" + thing + "_code, item_from, item_money, item_remark) values (@p0, @p1, @p2, @p3)",
                    code, Convert.ToString(r.Cells["item_from"].Value), Num(r.Cells["item_money"].Value), Convert.ToString(r.Cells["item_remark"].Value));
            Saved();
            lbcode.Text = code;
            // A tallied bill is refused above, so a saved bill is always untallied.
            lbstate.Text = "未审核";
            MessageBox.Show("保存数据成功!");
        }

        void Tally(bool on)
        {
            if (!GridFrm.Allowed(BillFrm.Right(thing, on ? "tally" : "notally"))) return;
            // Any message from the check stops the change before the tally flag is written.
            string message = BillFrm.Tallycheck(con, code, tallied, !on, txtdate.Value);
            if (message != null) { MessageBox.Show(message); return; }
            BillFrm.SetTally(con, thing, code, on);
            tallied = on;
            lbstate.Text = on ? "已审核" : "未审核";
            MessageBox.Show(on ? "审核成功!" : "反审核成功!");
        }

        protected void tm_tally_Click(object sender, EventArgs e)
        {
            Tally(true);
        }

        protected void tm_notally_Click(object sender, EventArgs e)
        {
            Tally(false);
        }

        public void Tallybill(bool on)
        {
            // Reloads the header first, so tallied, the code and the date reflect the database.
            // Load never runs here because the list never shows the form.
            Bandbill();
            Tally(on);
        }

        protected void tm_print_Click(object sender, EventArgs e)
        {
            // The printout is titled with the form title and the bill code.
            if (GridFrm.Allowed(BillFrm.Right(thing, "print"))) Export.PrintGrid(Text + " " + code, dv_grid);
        }
    }
}
