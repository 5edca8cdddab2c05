/*
 * A small dialog that reads and writes the default-module value in the settings XML. On Load it
 * selects the text of the child node at index 12 of DataBaseConn.Settings(). Saving writes the
 * chosen value into that node and saves the node's owning document as Sys.XML in the startup
 * folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>个性设置: the module the main window opens with, Sys.XML element 12.</summary>
    public class SysdiyFrm : Form
    {
        readonly ComboBox ddlmodule = new ComboBox { Name = "ddlmodule", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value", Location = new Point(100, 20), Width = 200 };

        public SysdiyFrm()
        {
            Text = "个性设置";
            ClientSize = new Size(330, 100);
            StartPosition = FormStartPosition.CenterParent;
            // The values 1 to 8 are what gets stored, and the list shows them in that order.
            ddlmodule.DataSource = new[] { new ListItem("1", "办公自动化"), new ListItem("2", "采购管理"), new ListItem("3", "销售管理"), new ListItem("4", "库存管理"),
                new ListItem("5", "账务管理"), new ListItem("6", "工资管理"), new ListItem("7", "系统设置"), new ListItem("8", "客户资料") };
            Button btn_save = new Button { Name = "btn_save", Text = "保存(S)", Location = new Point(220, 60) };
            btn_save.Click += btn_save_Click;
            Controls.AddRange(new Control[] { new Label { Text = "默认模块：", Location = new Point(20, 24), AutoSize = true }, ddlmodule, btn_save });
            // The selection is made on Load, after the DataSource has been bound in the
            // constructor.
            Load += (s, e) => ddlmodule.SelectedValue = DataBaseConn.Settings().ChildNodes.Item(12).InnerText;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            XmlNode main = DataBaseConn.Settings();
            // Item(12) is counted from zero, so this is the thirteenth child node. The change is
            // made only in memory until the Save call below.
            main.ChildNodes.Item(12).InnerText = ddlmodule.SelectedValue.ToString();
            main.OwnerDocument.Save(Path.Combine(Application.StartupPath, "Sys.XML"));
            MessageBox.Show("保存数据成功,重新登录生效!");
            Close();
        }
    }
}
