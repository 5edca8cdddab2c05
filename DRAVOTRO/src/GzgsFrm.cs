/*
 * Edits the formula of one wage item. The drop-down lists the items of x_gzx and shows each item's
 * stored formula. Saving checks a non-empty formula by evaluating it through GzFrm.Evaluate with
 * every known name set to 1, and writes it to gzx_gs only if that succeeds. An empty formula is
 * stored as-is, which makes the item typed by hand in GzFrm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>工资公式: the formula of a wage item over the names of the others (基本工资 * 0.1 ...); a formula that API.EmitCalculate can't evaluate with numbers in place of the names is refused.</summary>
    public class GzgsFrm : Form
    {
        readonly API.DataBaseConn con = new API.DataBaseConn();
        readonly ComboBox ddlgzx = new ComboBox { Name = "ddlgzx", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "gzx_name", ValueMember = "gzx_id", Location = new Point(90, 15), Width = 200 };
        readonly TextBox txtgs = new TextBox { Name = "txtgs", Location = new Point(90, 50), Width = 360 };

        public GzgsFrm()
        {
            Text = "工资公式";
            ClientSize = new Size(470, 130);
            StartPosition = FormStartPosition.CenterParent;
            ddlgzx.DataSource = con.getDT("select gzx_id, gzx_name, gzx_gs from x_gzx order by gzx_id");
            // The text shown is the formula as loaded when the form opened, taken from the
            // selected DataRowView.
            ddlgzx.SelectedIndexChanged += (s, e) => txtgs.Text = ddlgzx.SelectedItem == null ? "" : ((System.Data.DataRowView)ddlgzx.SelectedItem)["gzx_gs"].ToString();
            Button btn_save = new Button { Name = "btn_save", Text = "保存(S)", Location = new Point(370, 90) };
            btn_save.Click += btn_save_Click;
            Controls.AddRange(new Control[] { new Label { Text = "工资项：", Location = new Point(15, 19), AutoSize = true }, ddlgzx,
                new Label { Text = "公式：", Location = new Point(15, 54), AutoSize = true }, txtgs, btn_save,
                new Label { Text = "可用：" + string.Join(" ", GzFrm.Fixed.Take(4)) + " 及其他工资项", Location = new Point(15, 95), AutoSize = true } });
            // Selects the first item on load so its formula appears at once.
            Load += (s, e) => { if (ddlgzx.Items.Count > 0) ddlgzx.SelectedIndex = 0; };
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            if (ddlgzx.SelectedValue == null) return;
            string gs = txtgs.Text.Trim();
            if (gs != "")
            {
                // Maps all seven Fixed names and every item name to 1; Distinct keeps ToDictionary
                // from throwing on a repeated name. "基本工资 * 0.1" becomes "(1m) * 0.1m" and
                // evaluates, while an unknown name stays as text.
                Dictionary<string, decimal> values = GzFrm.Fixed.Concat(con.getDT("select gzx_name from x_gzx").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString())).Distinct().ToDictionary(n => n, n => 1m);
                if (GzFrm.Evaluate(gs, values) == null) { MessageBox.Show("公式错误，无法计算!"); return; }
            }
            // Stores the trimmed text under the selected gzx_id.
            con.getExec("update x_gzx set gzx_gs=@p0 where gzx_id=@p1", gs, Convert.ToInt32(ddlgzx.SelectedValue));
            MessageBox.Show("保存数据成功!");
        }
    }
}
