/*
 * A fixed-size dialog with three masked text boxes built by Field. Saving checks the old password
 * through CheckUser, then that the new one is not blank and that both entries match. Only then
 * does it write the trimmed new password to the logged-in user's x_staff row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>密码修改: the logged-in user changes the password, giving the old one and the new one twice.</summary>
    public class UpdatepwdFrm : Form
    {
        /// <summary>
        /// This is the dialog's own connection, used only for the final update.
        /// </summary>
        API.DataBaseConn con = new API.DataBaseConn();
        TextBox txtold, txtnew, txtnew2;

        public UpdatepwdFrm()
        {
            Text = "密码修改";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 170);
            txtold = Field("原密码：", 15);
            txtnew = Field("新密码：", 50);
            txtnew2 = Field("确认新密码：", 85);
            Button btn_save = new Button { Text = "确定", Location = new Point(200, 125) };
            btn_save.Click += btn_save_Click;
            Controls.Add(btn_save);
            // Pressing Enter in any box runs the save handler.
            AcceptButton = btn_save;
        }

        TextBox Field(string label, int y)
        {
            // Every field masks its input with '*'. y sets the row, and the label sits 3 pixels
            // lower to line up with the text in the box.
            TextBox t = new TextBox { PasswordChar = '*', Location = new Point(100, y), Width = 175 };
            Controls.Add(new Label { Text = label, Location = new Point(15, y + 3), AutoSize = true });
            Controls.Add(t);
            return t;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // The checks run in order and only the first failure shows a message. The form stays
            // open for another try.
            if (!new API.CheckUser().checkPassword(txtold.Text.Trim()))
                MessageBox.Show("原密码错误!");
            else if (txtnew.Text.Trim() == "")
                MessageBox.Show("请输入新密码!");
            else if (txtnew.Text != txtnew2.Text)
                MessageBox.Show("两次输入的新密码不一致!");
            else
            {
                // Both new-password entries are compared untrimmed, so a trailing space in only
                // one of them counts as a mismatch, even though the saved value is trimmed.
                con.getExec("update x_staff set staff_password=@p0 where staff_id=@p1", txtnew.Text.Trim(), int.Parse(Login.MainUid));
                MessageBox.Show("密码修改成功!");
                // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
