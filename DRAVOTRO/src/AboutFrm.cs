/*
 * Shows a fixed-size dialog with the program name and the version text from the Version node of
 * DataBaseConn.Settings(); the OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>关于: the program's name and installed version.</summary>
    public class AboutFrm : Form
    {
        public AboutFrm()
        {
            Text = "关于";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 140);
            Button btn_ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(200, 100) };
            // The version is read while the form is built, so the settings must hold a Version
            // node before this dialog is created.
            Controls.Add(new Label { Name = "lb_version", Location = new Point(20, 20), AutoSize = true, Font = new Font(Font.FontFamily, 11),
                Text = "DRAVOTRO 进销存管理系统\r\n\r\n版本 " + API.DataBaseConn.Settings().SelectSingleNode("Version").InnerText });
            Controls.Add(btn_ok);
            // With AcceptButton set, Enter closes the dialog with OK.
            AcceptButton = btn_ok;
        }
    }
}
