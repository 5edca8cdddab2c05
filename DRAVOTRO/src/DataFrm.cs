/*
 * Lets the user type or pick a database connection string, stores it as child 14 of
 * licenseInfo/main in Sys.XML under the startup folder, then checks the connection and opens the
 * Login form once it succeeds. Load fills the trial list and writes the user's domain name into
 * child 5 when that node is blank. It then reads the sort, the saved connection string and the
 * agent value from children 13 to 15. Saving and the trial button both end in btn_test_Click,
 * which hides and closes this form on success. Closing the form before any login window has been
 * shown kills the current process.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using System.Data;
using System.Diagnostics;


namespace DRAVOTRO
{
    public partial class DataFrm : Form
    {
        /// <summary>
        /// Shared by DataFrm_Load; btn_save_Click loads its own local document instead.
        /// </summary>
        XmlDocument xDoc = new XmlDocument();
        /// <summary>
        /// Source of the trial version list read by Bindtry.
        /// </summary>
        DRAVOTRO.API.DataBaseConn2 con2 = new API.DataBaseConn2();
        string xmlPath = Application.StartupPath;

        private string ktcode;
        private string consort;
        private string consql;
        private string str;
        private string serviceip;
        private string pro;
        private string time;
        private string yfs;
        private string user;
        private string dls;
        private string connstr;
        /// <summary>
        /// Filled from child 15 in DataFrm_Load and sent as a query value by btn_kt_Click; it stays
        /// empty until Load has run.
        /// </summary>
        string agent = "";
        public DataFrm()
        {
            InitializeComponent();
        }


        private void DataFrm_Load(object sender, EventArgs e)
        {
            Bindtry();
            xDoc.Load(xmlPath + "\\Sys.XML");
            // Children are read by position, so the order of nodes under licenseInfo/main in
            // Sys.XML must not change: 5 holds the user value, 13 the sort, 14 the connection
            // string and 15 the agent.
            XmlNodeList xmlNL = xDoc.SelectSingleNode("//licenseInfo/main").ChildNodes;

            XmlNode cNode = xmlNL.Item(5);
            // When child 5 already holds text nothing happens here. When it is blank, it is filled
            // and saved, and a connection check runs at once; that check can hide and close this
            // form before the later fields are read.
            if (cNode.InnerText.ToString().Trim() != "")
            {

            }
            else
            {
                string user = System.Environment.UserDomainName; //获得本机计算机名称
                try
                {
                    xDoc.Load(xmlPath + "\\Sys.XML");
                    XmlNodeList NL = xDoc.SelectSingleNode("//licenseInfo/main").ChildNodes;
                    XmlNode node = null;
                    node = NL.Item(5);
                    node.InnerText = user;
                    xDoc.Save(xmlPath + "\\Sys.XML");
                    btn_test_Click(null, null);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.ToString());
                }
            }
            cNode = xmlNL.Item(13);
            consort = cNode.InnerText.ToString();


            cNode = xmlNL.Item(14);
            txtsql.Text = cNode.InnerText.ToString();


            cNode = xmlNL.Item(15);
            agent = cNode.InnerText.ToString();



        }

        private void Bindtry()
        {

            // The first row is a placeholder with an empty try_conn, so index 0 of ddlsort carries
            // an empty value. The handlers below skip empty values, so choosing the placeholder
            // leaves txtsql unchanged.
            string sql = "select '请选择试用版本' as try_name, ''as try_conn union all select try_name,try_conn from x_try where try_sort='dravotro_cloud'";

            DataSet ds = con2.getDS2(sql, "ksort");
            ddlsort.DataSource = ds.Tables["ksort"];
            ddlsort.DisplayMember = "try_name";
            ddlsort.ValueMember = "try_conn";

        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                string xmlPath = Application.StartupPath;
                xDoc.Load(xmlPath + "\\Sys.XML");
                XmlNodeList NL = xDoc.SelectSingleNode("//licenseInfo/main").ChildNodes;

                XmlNode node = null;

                node = NL.Item(14);//数据连接字符串
                // Trimmed text is stored, so leading or trailing spaces typed in txtsql are not
                // kept.
                node.InnerText = txtsql.Text.Trim();

                xDoc.Save(xmlPath + "\\Sys.XML");

                // The file is saved before the check, so a string that fails to connect still
                // stays in Sys.XML.
                btn_test_Click(null, null);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }


        private void btn_test_Click(object sender, EventArgs e)
        {
            // The balloon is visible only while CheckConnection runs, because the icon is hidden
            // as soon as it returns.
            notifyIcon1.Visible = true;
            notifyIcon1.ShowBalloonTip(1000, "", "数据连接中...", ToolTipIcon.Info);

            DRAVOTRO.API.DataBaseConn db = new API.DataBaseConn();

            bool state = db.CheckConnection();
            this.notifyIcon1.Visible = false;

            if (state)
            {
                // If a Login form is already open, only the flag is set, so closing this form will
                // not end the process. Otherwise a new Login is shown modally, and Close runs only
                // after that dialog returns.
                if (db.CheckFormIsOpen("Login"))
                {
                    this.Hide();
                    Login.alreadyshow = true; //标记已经显示登录窗口
                }
                else
                {
                    this.Hide();
                    Login frm = new Login();
                    frm.ShowDialog();
                }
                Close();
            }
            else
            {
                MessageBox.Show("连接失败!");
            }



        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            if (Login.alreadyshow)
            {
                Close();
            }
            else
            {
                //获取当前进程
                Process[] processes = Process.GetProcesses();

                //结束当前进程
                foreach (Process pro in processes)
                {
                    // Kills this process only, not other running instances.
                    if ("DRAVOTRO" == pro.ProcessName && pro.Id == Process.GetCurrentProcess().Id)
                        pro.Kill();
                }
            }

        }

        private void DataFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unless Login.alreadyshow is true, closing this form ends the application by killing
            // the process whose id matches the current one and whose name is DRAVOTRO.
            if (!Login.alreadyshow)
            {

                //获取当前进程
                Process[] processes = Process.GetProcesses();

                //结束当前进程
                foreach (Process pro in processes)
                {
                    if ("DRAVOTRO" == pro.ProcessName && pro.Id == Process.GetCurrentProcess().Id)
                        pro.Kill();
                }
            }
        }

        private void rbserver_CheckedChanged(object sender, EventArgs e)
        {
            lbsql.Visible = false;
            txtsql.Visible = false;
        }

        private void rbsql_CheckedChanged(object sender, EventArgs e)
        {
            lbsql.Visible = true;
            txtsql.Visible = true;
        }

        private void btn_test2_Click(object sender, EventArgs e)
        {
        }

        private void btn_kt_Click(object sender, EventArgs e)
        {
            // Opens the activation page in the default browser, with the product code and the
            // agent value from Sys.XML in the query.
            System.Diagnostics.Process.Start("http://www.vendor-portal.example/ktfrm.aspx?pro=DRAVOTRO&agent=" + agent + "");
        }

        private void ddlsort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlsort.SelectedValue.ToString().Trim() != "")
            {
                string ss = ddlsort.SelectedValue.ToString();
                txtsql.Text = ss;

            }
        }

        private void btn_test1_Click(object sender, EventArgs e)
        {
            // Unlike the selection handler, this copies the chosen connection into txtsql and then
            // saves and tests it through btn_save_Click. The placeholder row does nothing.
            if (ddlsort.SelectedValue.ToString().Trim() != "")
            {
                string ss = ddlsort.SelectedValue.ToString();
                txtsql.Text = ss;
                btn_save_Click(null, null);

            }

        }

        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows the trial picker and its button and hides the activation and save
            // buttons; unchecked reverses this, so only one way of setting a connection is offered
            // at a time.
            if (cb.Checked == true)
            {
                ddlsort.Visible = true;
                btn_test.Visible = true;
                btn_kt.Visible = false;
                btn_save.Visible = false;

            }
            else
            {
                ddlsort.Visible = false;
                btn_test.Visible = false; 
                btn_kt.Visible = true;
                btn_save.Visible = true;

            }
        }
    }
}
