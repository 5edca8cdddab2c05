/*
 * Locks the application behind a dialog that cannot close until the logged-in user's password is
 * accepted. The unlock button also answers the Enter key. A correct password sets unlocked and the
 * OK result; a wrong one shows an error and clears the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>锁屏: stays over the main window until the logged-in user's password is typed.</summary>
    public class LockFrm : Form
    {
        TextBox txtpwd = new TextBox { PasswordChar = '*', Location = new Point(20, 45), Width = 270 };
        bool unlocked;

        public LockFrm()
        {
            Text = "锁屏";
            // With no control box there is no close button, and OnFormClosing still blocks other
            // ways of closing.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(310, 120);
            Button btn_unlock = new Button { Text = "解锁", Location = new Point(210, 80) };
            btn_unlock.Click += btn_unlock_Click;
            AcceptButton = btn_unlock;
            Controls.Add(new Label { Text = "系统已锁定，请输入 " + Login.MainUname + " 的密码解锁：", Location = new Point(20, 15), AutoSize = true });
            Controls.Add(txtpwd);
            Controls.Add(btn_unlock);
        }

        private void btn_unlock_Click(object sender, EventArgs e)
        {
            if (new API.CheckUser().checkPassword(txtpwd.Text.Trim()))
            {
                // unlocked must be set before DialogResult, because setting DialogResult closes a
                // form shown as a dialog and so runs OnFormClosing, which would otherwise cancel
                // the close.
                unlocked = true;
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("密码错误!");
                txtpwd.Clear();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Every close is cancelled until a correct password has set unlocked.
            e.Cancel = !unlocked;
            base.OnFormClosing(e);
        }
    }
}
