/*
 * Asks for a whole-bill discount as either a rate in percent or a target total. The OK handler
 * validates only the box of the checked option, copies the choice and the text of both boxes into
 * the public fields, and sets DialogResult to OK. The caller reads rebatesort, rebate and money
 * afterwards. Cancel leaves those fields as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>整单折扣: a discount rate for every line ("1", rebate in percent) or a target total for the bill (money).</summary>
    public class RebateFrm : Form
    {
        /// <summary>
        /// The defaults stand until OK: rate mode, a rate of 100 and money 0.
        /// </summary>
        public string rebatesort = "1", rebate = "100", money = "0";
        readonly RadioButton rbrebate = new RadioButton { Name = "rbrebate", Text = "折扣率(%)：", Checked = true, Location = new Point(20, 20), AutoSize = true };
        readonly RadioButton rbmoney = new RadioButton { Name = "rbmoney", Text = "整单金额：", Location = new Point(20, 55), AutoSize = true };
        readonly TextBox txtrebate = new TextBox { Name = "txtrebate", Text = "100", Location = new Point(130, 18), Width = 120 };
        readonly TextBox txtmoney = new TextBox { Name = "txtmoney", Location = new Point(130, 53), Width = 120 };

        public RebateFrm()
        {
            Text = "整单折扣";
            ClientSize = new Size(280, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button btn_ok = new Button { Name = "btn_ok", Text = "确定", Location = new Point(100, 92) };
            Button btn_cancel = new Button { Name = "btn_cancel", Text = "取消", Location = new Point(185, 92), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { rbrebate, rbmoney, txtrebate, txtmoney, btn_ok, btn_cancel });
            CancelButton = btn_cancel;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            decimal d;
            TextBox box = rbrebate.Checked ? txtrebate : txtmoney;
            // Only the chosen box must hold a number above 0; for example, rate mode with 90
            // passes even when the money box is empty.
            if (!decimal.TryParse(box.Text.Trim(), out d) || d <= 0) { MessageBox.Show("请填写大于0的数字!"); return; }
            rebatesort = rbrebate.Checked ? "1" : "2";
            // Both boxes are copied as typed, so only the field named by rebatesort has been
            // validated.
            rebate = txtrebate.Text.Trim();
            money = txtmoney.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
