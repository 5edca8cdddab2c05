/*
 * Gates entry to the program. At load it reads settings from Sys.XML by child position and reads
 * licence and server details from the x_company table. It then either opens a hardware token or
 * checks an expiry date, and fills the role list. On a login click it checks the inputs, writes a
 * row to x_log and verifies the credentials through CheckUser. It then copies the staff record,
 * the tax rate, the chosen role's permission columns and the x_sys settings into public static
 * fields that outlive this form, and hides the form while MainFrm runs modally. Login_Load must
 * bind comboxRole first, because the role query is keyed on its SelectedValue.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
//加密
using System.Management;
using DRAVOTRO.API;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
//加密
//--------------身份验证.
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
 //----------------------
namespace DRAVOTRO
{
    public partial class Login : Form
    {
        //控件变量已移动到Designer.cs文件中
        DRAVOTRO.API.License lic = new DRAVOTRO.API.License();
        DRAVOTRO.API.DESDecrypt DESD = new DRAVOTRO.API.DESDecrypt();
        DRAVOTRO.API.PCInfo pc = new DRAVOTRO.API.PCInfo();
        DRAVOTRO.API.PublicFun pf = new DRAVOTRO.API.PublicFun();
        /// <summary>
        /// Holds the x_company row read in Login_Load; getRole declares a local of the same name
        /// that hides this field.
        /// </summary>
        System.Data.DataTable dt = new DataTable();
        DRAVOTRO.API.DataBaseConn con = new DRAVOTRO.API.DataBaseConn();
        DRAVOTRO.API.CheckUser cu = new DRAVOTRO.API.CheckUser();
        /// <summary>
        /// All of these are static, so each new Login instance overwrites the previous values.
        /// endtime holds the decrypted c_endtime. nowtime is the database server's getdate(), so
        /// the expiry check uses the server clock, not the local one. serviceip, servicedatabase,
        /// serviceuser and ktcode are copied as read from x_company.
        /// </summary>
        public static string usercode = "", endtime = "", ktcode = "",
            nowtime = "", serviceip = "", servicedatabase = "", serviceuser = "";
           /// <summary>
           /// Token handle that et_OpenToken fills through its ref parameter when the hardware path
           /// opens the device.
           /// </summary>
           private IntPtr hHandle;
        /// <summary>
        /// Decrypted c_yfs column parsed as an integer; it stays 0 when x_company returns no row.
        /// </summary>
        public static int sum = 0;
        /// <summary>
        /// Set true just before the connection-settings dialog opens, and reset to false when this
        /// form closes or just before MainFrm is shown.
        /// </summary>
        public static bool alreadyshow = false;
        public static string MainUname = "";
        /// <summary>
        /// Stays "0" until a successful login copies staff_id from x_staff.
        /// </summary>
        public static string MainUid = "0";
        public static string ConSql = "";
        /// <summary>
        /// Copied from column s_sort of the chosen role; the value "2" makes the login build a
        /// department-wide list of staff ids in MainUids.
        /// </summary>
        public static string Rolesort = "";
        public static string Rolename = "";
        public static string MainUdept = "";
        public static string consort = "";///加密类型1硬件加密;2特殊加密
        public static string MainLoginname = "";
        /// <summary>
        /// After login this is either a comma-separated list of staff ids (department-scoped roles)
        /// or "0" for every other role.
        /// </summary>
        public static string MainUids = "";//部门相关数据
        /// <summary>
        /// Default used until a successful login replaces it with s_taxrate from the x_sys row
        /// whose s_id is 1.
        /// </summary>
        public static string s_taxrate = "17";

        /// <summary>
        /// Each of these permission strings is filled from one column of x_setrole during login, by
        /// position in the select list. They stay null until a login succeeds.
        /// </summary>
        public static string s_viewcorp, s_addcorp, s_editcorp, s_delcorp, s_printcorp;
        public static string s_viewbuyorder, s_addbuyorder, s_editbuyorder, s_delbuyorder, s_printbuyorder, s_tallybuyorder, s_notallybuyorder;
        public static string s_viewbuy, s_addbuy, s_editbuy, s_delbuy, s_printbuy, s_tallybuy, s_notallybuy;
        public static string s_viewkcorp, s_addkcorp, s_editkcorp, s_delkcorp, s_printkcorp, s_allotkcorp;
        public static string s_viewlink, s_addlink, s_editlink, s_dellink, s_printlink;
        public static string s_viewquote, s_addquote, s_editquote, s_delquote, s_printquote, s_tallyquote, s_notallyquote;
        public static string s_viewsaleorder, s_addsaleorder, s_editsaleorder, s_delsaleorder, s_printsaleorder, s_tallysaleorder, s_notallysaleorder;
        public static string s_viewsale, s_addsale, s_editsale, s_delsale, s_printsale, s_tallysale, s_notallysale;
        public static string s_kcorpprofit, s_proprofit, s_manprofit, s_itemprofit;
        public static string s_viewservice, s_addservice, s_editservice, s_delservice, s_printservice;
        public static string s_viewreqpro, s_addreqpro, s_editreqpro, s_delreqpro, s_printreqpro, s_tallyreqpro, s_notallyreqpro;
        public static string s_viewoutpro, s_addoutpro, s_editoutpro, s_deloutpro, s_printoutpro, s_tallyoutpro, s_notallyoutpro;
        public static string s_viewstomove, s_addstomove, s_editstomove, s_delstomove, s_printstomove, s_tallystomove, s_notallystomove;
        public static string s_viewupdateprice, s_addupdateprice, s_editupdateprice, s_delupdateprice, s_printupdateprice, s_tallyupdateprice, s_notallyupdateprice;
        public static string s_viewstobad, s_addstobad, s_editstobad, s_delstobad, s_printstobad, s_tallystobad, s_notallystobad;
        public static string s_viewstocheck, s_addstocheck, s_editstocheck, s_delstocheck, s_printstocheck, s_tallystocheck, s_notallystocheck;
        public static string s_viewassemble, s_addassemble, s_editassemble, s_delassemble, s_printassemble, s_tallyassemble, s_notallyassemble;
        public static string s_viewdismantle, s_adddismantle, s_editdismantle, s_deldismantle, s_printdismantle, s_tallydismantle, s_notallydismantle;
        public static string s_viewstootherin, s_addstootherin, s_editstootherin, s_delstootherin, s_printstootherin, s_tallystootherin, s_notallystootherin;
        public static string s_viewstootherout, s_addstootherout, s_editstootherout, s_delstootherout, s_printstootherout, s_tallystootherout, s_notallystootherout;
        public static string s_viewstoinout, s_addstoinout, s_editstoinout, s_delstoinout, s_printstoinout, s_tallystoinout, s_notallystoinout;
        public static string s_viewmadeplan, s_addmadeplan, s_editmadeplan, s_delmadeplan, s_printmadeplan, s_tallymadeplan, s_notallymadeplan;
        public static string s_mcount;
        public static string s_viewmadeprocess, s_addmadeprocess, s_editmadeprocess, s_delmadeprocess, s_printmadeprocess, s_tallymadeprocess, s_notallymadeprocess;
        public static string s_viewmadeprocessy, s_addmadeprocessy, s_editmadeprocessy, s_delmadeprocessy, s_printmadeprocessy, s_tallymadeprocessy, s_notallymadeprocessy;
        public static string s_viewmadeacc, s_addmadeacc, s_editmadeacc, s_delmadeacc, s_printmadeacc, s_tallymadeacc, s_notallymadeacc;
        public static string s_viewmadein, s_addmadein, s_editmadein, s_delmadein, s_printmadein, s_tallymadein, s_notallymadein;
        public static string s_viewcostshare, s_addcostshare, s_editcostshare, s_delcostshare, s_printcostshare, s_tallycostshare, s_notallycostshare;
        public static string s_viewcollection, s_addcollection, s_editcollection, s_delcollection, s_printcollection, s_tallycollection, s_notallycollection;
        public static string s_viewpayment, s_addpayment, s_editpayment, s_delpayment, s_printpayment, s_tallypayment, s_notallypayment;
        public static string s_viewcv, s_addcv, s_editcv, s_delcv, s_printcv, s_tallycv, s_notallycv;
        public static string s_viewincome, s_addincome, s_editincome, s_delincome, s_printincome, s_tallyincome, s_notallyincome;
        public static string s_viewpayout, s_addpayout, s_editpayout, s_delpayout, s_printpayout, s_tallypayout, s_notallypayout;
        public static string s_viewbankinout, s_addbankinout, s_editbankinout, s_delbankinout, s_printbankinout, s_tallybankinout, s_notallybankinout;
        public static string s_gzbase, s_jjgz, s_jsgz, s_tcgz, s_jcgz, s_gz, s_tallygz, s_gzff;
        public static string s_file, s_sms, s_viewsms, s_mail, s_task, s_affair, s_xaffair, s_news, s_staff;
        public static string s_corpbuyorder, s_probuyorder, s_manbuyorder, s_itembuyorder, s_corpbuy, s_probuy, s_manbuy, s_itembuy;
        public static string s_kcorpsaleorder, s_prosaleorder, s_mansaleorder, s_itemsaleorder, s_kcorpsale, s_prosale, s_mansale, s_itemsale;
        public static string s_kcorprpt, s_zmstockshow, s_zmstockitem, s_stockshow, s_stockitem, s_stockfb, s_stockpc, s_Quadate, s_stoawoke, s_Maderate, s_madeprocessitem, s_madeaccitem, s_madeyl, s_madecost;
        public static string s_collectionsum, s_collectionitem, s_paymentsum, s_paymentitem;
        public static string s_dept, s_staffsort, s_prosort, s_gunit, s_pro, s_stock, s_stockinit, s_kcorpsort, s_source, s_industry, s_area, s_city, s_phase, s_servicesort, s_bom, s_gx, s_farm, s_paysort, s_bank, s_gzx, s_gzgs, s_jcx, s_incometax, s_transort, s_filesort, s_applysort, s_incomesort, s_payoutsort;
        /// <summary>
        /// s_servicepd and s_servicefk are declared in this group, but the role query reads them
        /// from positions 59 and 270, among the service and manufacturing columns.
        /// </summary>
        public static string s_sys, s_logon, s_oper, s_log, s_designrpt, s_com, s_databegin, s_conset, s_corpqk, s_kcorpqk, s_cost, s_servicepd, s_servicefk, s_servicepj, s_gcorplinkinfo, s_yfitem, s_ysitem, s_proglx, s_yhzq, s_jhxq;
        public static string s_viewsaleft, s_addsaleft, s_editsaleft, s_delsaleft, s_printsaleft, s_tallysaleft, s_notallysaleft;
        public static string s_viewbuyft, s_addbuyft, s_editbuyft, s_delbuyft, s_printbuyft, s_tallybuyft, s_notallybuyft;
        public static string s_saleprofit, s_comprofit;
        public static string s_viewbuyq, s_addbuyq, s_editbuyq, s_delbuyq, s_printbuyq, s_tallybuyq, s_notallybuyq;
        /// <summary>
        /// s_editorderzz is filled from the column named s_updateorderzz; the field name and the
        /// column name differ.
        /// </summary>
        public static string s_vieworderzz, s_editorderzz, s_databackup, s_datarestore;
        /// <summary>
        /// Integer settings parsed from the first row of x_sys at login. int.Parse throws when a
        /// column is NULL or not a whole number, so every one of these columns needs a numeric
        /// value.
        /// </summary>
        public static int s_amountxsw, s_pricexsw, s_buyflow, s_saleflow, s_kcorpbigamount, s_fstock, s_updateprice;

        /// <summary>
        /// Builds the controls, optionally swaps the background image, and clears the process-wide
        /// remoting channel registry before the form is used.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            // Relative path, so it is resolved against the current working directory, unlike
            // Sys.XML, which is loaded from the startup path.
            if (System.IO.File.Exists("diy_loginbg.png"))
            {
                // Image.FromFile keeps the file locked while the image is in use, so the png
                // cannot be replaced while this form is alive.
                this.BackgroundImage = System.Drawing.Image.FromFile("diy_loginbg.png");
            }
            this.Hide();
            // Unregisters every remoting channel currently registered in the process, so that no
            // channel registered earlier in the same process remains afterwards.
            if (ChannelServices.RegisteredChannels.GetLength(0) > 0)
            {
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                {
                    ChannelServices.UnregisterChannel(channel);
                }
            }
        }

        /// <summary>
        /// Runs once when the form loads. Any exception from the XML file, the database read or the
        /// int.Parse of c_yfs is not caught here. Every early return leaves btnLogin disabled and
        /// the role list unbound.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            string sub = System.Windows.Forms.Application.StartupPath;
            // Throws if Sys.XML is missing or malformed; there is no fallback.
            doc.Load(sub + "\\Sys.XML");

            // Children are read by position, not by name, so the order of the elements under
            // licenseInfo/main matters. A missing path makes SelectSingleNode return null. A
            // missing child index makes Item return null, and the following InnerText call then
            // throws.
            XmlNodeList childNodes = doc.SelectSingleNode("//licenseInfo/main").ChildNodes;
            XmlNode node = null;

            // Child 13 is read again at login into consort; here the value "2" turns on the expiry
            // check on the marker path.
            node = childNodes.Item(13);
            string conset = node.InnerText.ToString();

            // Child 7 decides the branch below: the marker value skips the token, and an
            // 8-character value is used as the token's open bytes.
            node = childNodes.Item(7);
            string hardware = node.InnerText.ToString();

            // Child 6 is the node that btnLogin_Click fills with an encrypted date when it is
            // empty.
            node = childNodes.Item(6);
            string version = node.InnerText.ToString();
             node = childNodes.Item(3);
            string rks = node.InnerText.ToString();
            node = childNodes.Item(4);
            string rkx = node.InnerText.ToString();


            // Placeholder buffer; it is replaced below only when the hardware value has exactly 8
            // characters.
            byte[] pText = new byte[8];
            // getdate() adds the server's current time as an extra column named nowtime next to
            // the x_company columns.
            string sql = "select  *,getdate() as nowtime from x_company";
            dt = con.getDT(sql);
            // With no row, endtime stays "", so the expiry block below is skipped, and sum stays
            // 0.
            if (dt.Rows.Count > 0)
            {
                endtime = API.DESDecrypt.Decrypt(dt.Rows[0]["c_endtime"].ToString(), "YOUR_KEY");
                serviceip = dt.Rows[0]["c_ip"].ToString();
                servicedatabase = dt.Rows[0]["c_database"].ToString();
                serviceuser = dt.Rows[0]["c_user"].ToString();
                nowtime = dt.Rows[0]["nowtime"].ToString();
                ktcode = dt.Rows[0]["c_ktcode"].ToString();
                // The decrypted c_yfs text must be an integer; otherwise int.Parse throws a
                // FormatException that nothing here catches.
                sum = int.Parse(DESDecrypt.Decrypt(dt.Rows[0]["c_yfs"].ToString(), "YOUR_KEY"));
            }
            // Any value other than this marker takes the hardware-key path. Once the dongle has
            // opened, that path fills the role list with getRole, as the else branch does.
            if (hardware != "VWISETEST")
            {
                int nb = 1;
                // Only a value of exactly 8 characters is tried. Any other length, including
                // empty, shows the insert-token message and disables login.
                if (hardware.Length == 8)
                {
                    // ASCII encoding yields one byte per character, so 8 characters give 8 bytes;
                    // characters outside ASCII become '?'.
                    pText = Encoding.ASCII.GetBytes(hardware);
                    // A return value of 0 means the token opened; any other value stops the load
                    // before getRole, so the role list stays empty.
                    uint ret = dog_API.et_OpenToken(ref hHandle, pText, nb);
                    if (ret != 0)
                    {
                        lb_info.Text = "打开加密狗失败！";
                        btnLogin.Enabled = false;
                        return;
                    }
                    // Roles are loaded only when the connection check passes; otherwise the combo
                    // stays empty and the login button's role check will refuse to continue.
                    if (con.checkConn())
                    {
                        getRole();
                    }
                }
                else
                {
                    lb_info.Text = "请插入加密狗！";
                    btnLogin.Enabled = false;
                    return;
                }
            }
            else
            {
                // The expiry check runs only when child 13 equals "2"; with any other value the
                // end date is read but not used here.
                if (conset == "2")
             {
                 if (endtime != "")
                 {
                     // Both values are parsed with the current culture, and nowtime came from
                     // DataRow.ToString in that same culture, so the two formats agree on one
                     // machine.
                     DateTime dt1 = DateTime.Parse(endtime);
                     // TimeSpan.Days truncates toward zero. If endtime is 10 days and 6 hours
                     // after nowtime, i is 10. If it is only 6 hours ahead, i is 0 and the
                     // software counts as expired.
                     int i = int.Parse((dt1 - DateTime.Parse(nowtime)).Days.ToString());
                     // From 1 to 14 remaining days a warning appears in lb_info; 15 days or more
                     // shows nothing.
                     if (i < 15 && i > 0)
                     {
                         lb_info.Visible = true;
                         lb_info.Text = "软件将于" + i + "天到期，双击在线续费!";
                     }
                     // Zero or negative days disables the login button for this load; the form has
                     // to be reopened after a renewal.
                     if (i <= 0)
                     {
                         lb_info.Visible = true;
                         lb_info.Text = "软件已经到期，双击在线续费!";
                         btnLogin.Enabled = false;
                     }
                 }
             }
                // On the marker path roles load whenever the connection check passes, even when
                // the expiry block has disabled login.
                bool h = con.checkConn();
                if (h)
                {
                    //读取角色
                    getRole();
                }
            }

        }
        /// <summary>
        /// Binds the role list to x_setRole. Member names are set before DataSource so the binding
        /// uses s_id as the value and s_name as the text. When no rows come back, the earlier
        /// binding is left as it was.
        /// </summary>
        void getRole()
        {
            string sql = "select s_id,s_name from x_setRole";
            DataTable dt = con.getDT(sql);
            if (dt.Rows.Count > 0)
            {
                comboxRole.ValueMember = "s_id";
                comboxRole.DisplayMember = "s_name";
                comboxRole.DataSource = dt;
                // Clearing the selection leaves comboxRole.Text empty, which forces the user to
                // pick a role before btnLogin_Click goes on.
                comboxRole.SelectedIndex = -1;
        
            }
        }
        /// <summary>
        /// Checks the inputs in order: user name, password, role. It stops at the first empty one
        /// with a message and moves focus there. Only when all three are filled does it log the
        /// attempt and verify the credentials.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Trim means a name made only of spaces counts as empty.
            if (txtUserName.Text.Trim() == "")
            {
                MessageBox.Show("请输入用户名!");
                txtUserName.Focus();
            }
            else if (txtPwd.Text.Trim() == "")
            {
                MessageBox.Show("请输入密码!");
                txtPwd.Focus();
            }
            else if (comboxRole.Text == "")
            {
                MessageBox.Show("选择登录身份!");
                comboxRole.Focus();
            }
            else if (txtPwd.Text.Trim() != "" && txtUserName.Text.Trim() != "" && comboxRole.Text != "")
            {
                // The password is trimmed too, so leading or trailing spaces are dropped before
                // checkUser sees it.
                string u = txtUserName.Text.Trim();
                txtUserName.Focus();
                string p = txtPwd.Text.Trim();
                txtPwd.Focus();
                //记录日志
                string ts = (DateTime.Now).ToString("yyyy-MM-dd HH:mm");
                // Environment.UserDomainName gives the user's domain, or the machine name when the
                // machine is not in a domain.
                string pcname = Environment.UserDomainName;
                // Built by wrapping the same domain name in fixed text; no hardware is queried for
                // this value.
                string pccpu = "evronor" + Environment.UserDomainName + "jm";
                // Single quotes are doubled in each value before it is placed in the insert text.
                // The log row is written before the credential check, so failed attempts are
                // recorded too.
                string log = "insert into x_log(l_loginname,l_logintime,l_loginrole,l_loginmach,l_logincpu)  values('" + txtUserName.Text.Trim().Replace("'", "''") + "','" + ts + "','" + comboxRole.Text.Replace("'", "''") + "','" + pcname.Replace("'", "''") + "','" + pccpu.Replace("'", "''") + "')";
                con.getExec(log);
                //记录日志

                bool f = false;
             
                    // Any exception from checkUser is reported as a database error and ends the
                    // click. A plain false result falls through to the wrong-credentials message
                    // instead.
                    try
                    {
                            f = cu.checkUser(u, p, comboxRole.Text);
                    }
                    catch
                    {
                        MessageBox.Show("连接数据库出错！");
                        return;
                    }
                   
               
                if (f)
                {
                    // Sys.XML is loaded again rather than reused from Login_Load, so changes made
                    // to the file while the form was open are picked up.
                    XmlDocument doc = new XmlDocument();
                    string sub = System.Windows.Forms.Application.StartupPath;
                    doc.Load(sub + "\\Sys.XML");
                    XmlNodeList childNodes = doc.SelectSingleNode("//licenseInfo/main").ChildNodes;
                    XmlNode node = null;
                    node = childNodes.Item(6);
                    string init =node.InnerText.ToString();
                    // Only an empty child 6 is written. The first successful login stamps it with
                    // the encrypted current date at time 00:00:00, and later logins leave it
                    // alone.
                    if (init == "")
                    {
                        node.InnerText = API.DESDecrypt.Encrypt(Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd")).ToString(), "YOUR_KEY");
                        // Saving needs write access to the startup folder; a failure here throws
                        // before any session fields are set.
                        doc.Save(sub + "\\Sys.XML");
                    }
                    node = childNodes.Item(13);
                    // Same child 13 that Login_Load read into its local conset.
                    consort = node.InnerText.ToString();
                    MainLoginname = txtUserName.Text.Trim();
                    // Looks up the staff row by logon name. If checkUser passed but no x_staff row
                    // matches, Rows[0] throws an IndexOutOfRangeException.
                    string StaffData = "select staff_id,staff_name,staff_dept from x_staff where logonname='" + txtUserName.Text.Trim().Replace("'", "''") + "'";
                    DataTable dtStaff = con.getDT(StaffData);
                    // Indexes follow the select list: 0 is staff_id, 1 is staff_name, 2 is
                    // staff_dept.
                    MainUid = dtStaff.Rows[0][0].ToString();
                    MainUname = dtStaff.Rows[0][1].ToString();
                    MainUdept = dtStaff.Rows[0][2].ToString();
                    string taxrate="select s_taxrate from x_sys where s_id=1";
                    DataTable dttaxrate = con.getDT(taxrate);
                    s_taxrate = dttaxrate.Rows[0][0].ToString();


                    // The column order of this list defines every index used below. Column 0
                    // (s_id) is not copied, 1 is s_sort and 2 is s_name, so inserting or removing
                    // a column shifts all later assignments. SelectedValue is s_id from getRole's
                    // binding.
                    string sqls = "select s_id,s_sort,s_name,s_viewcorp,s_addcorp,s_editcorp,s_delcorp,s_printcorp,s_viewbuyorder,s_addbuyorder,s_editbuyorder,s_delbuyorder,s_printbuyorder,s_tallybuyorder,s_notallybuyorder,s_viewbuy,s_addbuy,s_editbuy,s_delbuy,s_printbuy,s_tallybuy,s_notallybuy,s_viewkcorp,s_addkcorp,s_editkcorp,s_delkcorp,s_printkcorp,s_allotkcorp,s_viewlink,s_addlink,s_editlink,s_dellink,s_printlink,s_viewquote,s_addquote,s_editquote,s_delquote,s_printquote,s_tallyquote,s_notallyquote,s_viewsaleorder,s_addsaleorder,s_editsaleorder,s_delsaleorder,s_printsaleorder,s_tallysaleorder,s_notallysaleorder,s_viewsale,s_addsale,s_editsale,s_delsale,s_printsale,s_tallysale,s_notallysale,s_viewservice,s_addservice,s_editservice,s_delservice,s_printservice,s_servicepd,s_viewreqpro,s_addreqpro,s_editreqpro,s_delreqpro,s_printreqpro,s_tallyreqpro,s_notallyreqpro,s_viewoutpro,s_addoutpro,s_editoutpro,s_deloutpro,s_printoutpro,s_tallyoutpro,s_notallyoutpro,s_viewstomove,s_addstomove,s_editstomove,s_delstomove,s_printstomove,s_tallystomove,s_notallystomove,s_viewupdateprice,s_addupdateprice,s_editupdateprice,s_delupdateprice,s_printupdateprice,s_tallyupdateprice,s_notallyupdateprice,s_viewstobad,s_addstobad,s_editstobad,s_delstobad,s_printstobad,s_tallystobad,s_notallystobad,s_viewstocheck,s_addstocheck,s_editstocheck,s_delstocheck,s_printstocheck,s_tallystocheck,s_notallystocheck,s_viewassemble,s_addassemble,s_editassemble,s_delassemble,s_printassemble,s_tallyassemble,s_notallyassemble,s_viewdismantle ,s_adddismantle ,s_editdismantle ,s_deldismantle ,s_printdismantle,s_tallydismantle ,s_notallydismantle,s_viewstootherin,s_addstootherin,s_editstootherin,s_delstootherin,s_printstootherin,s_tallystootherin,s_notallystootherin,s_viewstootherout,s_addstootherout,s_editstootherout,s_delstootherout,s_printstootherout,s_tallystootherout,s_notallystootherout,s_viewstoinout,s_addstoinout,s_editstoinout,s_delstoinout,s_printstoinout,s_tallystoinout,s_notallystoinout,s_viewmadeplan,s_addmadeplan,s_editmadeplan,s_delmadeplan,s_printmadeplan,s_tallymadeplan,s_notallymadeplan,s_mcount,s_viewmadeprocess,s_addmadeprocess,s_editmadeprocess,s_delmadeprocess,s_printmadeprocess,s_tallymadeprocess,s_notallymadeprocess,s_viewmadeprocessy,s_addmadeprocessy,s_editmadeprocessy,s_delmadeprocessy,s_printmadeprocessy,s_tallymadeprocessy,s_notallymadeprocessy,s_viewmadeacc,s_addmadeacc,s_editmadeacc,s_delmadeacc,s_printmadeacc,s_tallymadeacc,s_notallymadeacc,s_viewmadein,s_addmadein,s_editmadein,s_delmadein,s_printmadein,s_tallymadein,s_notallymadein,s_viewcostshare,s_addcostshare,s_editcostshare,s_delcostshare,s_printcostshare,s_tallycostshare,s_notallycostshare,s_viewcollection,s_addcollection,s_editcollection,s_delcollection,s_printcollection,s_tallycollection,s_notallycollection,s_viewpayment,s_addpayment,s_editpayment,s_delpayment,s_printpayment,s_tallypayment,s_notallypayment,s_viewcv,s_addcv,s_editcv,s_delcv,s_printcv,s_tallycv,s_notallycv,s_viewincome,s_addincome,s_editincome,s_delincome,s_printincome,s_tallyincome,s_notallyincome,s_viewpayout,s_addpayout,s_editpayout,s_delpayout,s_printpayout,s_tallypayout,s_notallypayout,s_viewbankinout,s_addbankinout,s_editbankinout,s_delbankinout,s_printbankinout,s_tallybankinout,s_notallybankinout,s_gzbase,s_jjgz,s_jsgz,s_tcgz,s_jcgz,s_gz,s_tallygz,s_gzff,s_file,s_sms,s_viewsms,s_mail,s_task,s_affair,s_xaffair,s_news,s_staff,s_corpbuyorder,s_probuyorder,s_manbuyorder,s_itembuyorder,s_corpbuy,s_probuy,s_manbuy,s_itembuy,s_kcorpsaleorder,s_prosaleorder,s_mansaleorder,s_itemsaleorder,s_kcorpsale,s_prosale,s_mansale,s_itemsale,s_kcorpprofit, s_proprofit, s_manprofit, s_itemprofit,s_kcorprpt,s_zmstockshow,s_zmstockitem,s_stockshow,s_stockitem,s_stockfb,s_stockpc,s_Quadate,s_stoawoke,s_Maderate,s_madeprocessitem,s_servicefk,s_madeyl,s_madecost,s_collectionsum,s_collectionitem,s_paymentsum,s_paymentitem,s_dept,s_staffsort,s_prosort,s_gunit,s_pro,s_stock,s_stockinit,s_kcorpsort,s_source,s_industry,s_area,s_city,s_phase,s_servicesort,s_bom,s_gx,s_farm,s_paysort,s_bank,s_gzx,s_gzgs,s_jcx,s_incometax,s_transort,s_filesort,s_applysort,s_incomesort,s_payoutsort,s_sys,s_logon,s_oper,s_log,s_designrpt,s_com,s_databegin,s_conset,s_corpqk,s_kcorpqk,s_cost,s_servicepj,s_gcorplinkinfo,s_yfitem,s_ysitem,s_proglx,s_yhzq,s_jhxq,s_viewbuyft,s_addbuyft,s_editbuyft,s_delbuyft,s_printbuyft,s_tallybuyft,s_notallybuyft,s_viewsaleft,s_addsaleft,s_editsaleft,s_delsaleft,s_printsaleft,s_tallysaleft,s_notallysaleft,s_saleprofit,s_comprofit,s_viewbuyq,s_addbuyq,s_editbuyq,s_delbuyq,s_printbuyq,s_tallybuyq,s_notallybuyq,s_vieworderzz,s_updateorderzz,s_databackup,s_datarestore from x_setrole where s_id='" + comboxRole.SelectedValue.ToString().Replace("'", "''") + "'";
                    
                    DataTable dtRole = con.getDT(sqls);
                    // An unknown s_id gives no rows, and Rows[0] then throws.
                    Rolesort = dtRole.Rows[0][1].ToString();
                    Rolename = dtRole.Rows[0][2].ToString();
                    // From here on each index matches one column of the select list in order,
                    // ending at index 349 for s_datarestore.
                    s_viewcorp = dtRole.Rows[0][3].ToString();
                    s_addcorp = dtRole.Rows[0][4].ToString();
                    s_editcorp = dtRole.Rows[0][5].ToString();
                    s_delcorp = dtRole.Rows[0][6].ToString();
                    s_printcorp = dtRole.Rows[0][7].ToString();
                    s_viewbuyorder = dtRole.Rows[0][8].ToString();
                    s_addbuyorder = dtRole.Rows[0][9].ToString();
                    s_editbuyorder = dtRole.Rows[0][10].ToString();
                    s_delbuyorder = dtRole.Rows[0][11].ToString();
                    s_printbuyorder = dtRole.Rows[0][12].ToString();
                    s_tallybuyorder = dtRole.Rows[0][13].ToString();
                    s_notallybuyorder = dtRole.Rows[0][14].ToString();
                    s_viewbuy = dtRole.Rows[0][15].ToString();
                    s_addbuy = dtRole.Rows[0][16].ToString();
                    s_editbuy = dtRole.Rows[0][17].ToString();
                    s_delbuy = dtRole.Rows[0][18].ToString();
                    s_printbuy = dtRole.Rows[0][19].ToString();
                    s_tallybuy = dtRole.Rows[0][20].ToString();
                    s_notallybuy = dtRole.Rows[0][21].ToString();
                    s_viewkcorp = dtRole.Rows[0][22].ToString();
                    s_addkcorp = dtRole.Rows[0][23].ToString();
                    s_editkcorp = dtRole.Rows[0][24].ToString();
                    s_delkcorp = dtRole.Rows[0][25].ToString();
                    s_printkcorp = dtRole.Rows[0][26].ToString();
                    s_allotkcorp = dtRole.Rows[0][27].ToString();
                    s_viewlink = dtRole.Rows[0][28].ToString();
                    s_addlink = dtRole.Rows[0][29].ToString();
                    s_editlink = dtRole.Rows[0][30].ToString();
                    s_dellink = dtRole.Rows[0][31].ToString();
                    s_printlink = dtRole.Rows[0][32].ToString();
                    s_viewquote = dtRole.Rows[0][33].ToString();
                    s_addquote = dtRole.Rows[0][34].ToString();
                    s_editquote = dtRole.Rows[0][35].ToString();
                    s_delquote = dtRole.Rows[0][36].ToString();
                    s_printquote = dtRole.Rows[0][37].ToString();
                    s_tallyquote = dtRole.Rows[0][38].ToString();
                    s_notallyquote = dtRole.Rows[0][39].ToString();
                    s_viewsaleorder = dtRole.Rows[0][40].ToString();
                    s_addsaleorder = dtRole.Rows[0][41].ToString();
                    s_editsaleorder = dtRole.Rows[0][42].ToString();
                    s_delsaleorder = dtRole.Rows[0][43].ToString();
                    s_printsaleorder = dtRole.Rows[0][44].ToString();
                    s_tallysaleorder = dtRole.Rows[0][45].ToString();
                    s_notallysaleorder = dtRole.Rows[0][46].ToString();
                    s_viewsale = dtRole.Rows[0][47].ToString();
                    s_addsale = dtRole.Rows[0][48].ToString();
                    s_editsale = dtRole.Rows[0][49].ToString();
                    s_delsale = dtRole.Rows[0][50].ToString();
                    s_printsale = dtRole.Rows[0][51].ToString();
                    s_tallysale = dtRole.Rows[0][52].ToString();
                    s_notallysale = dtRole.Rows[0][53].ToString();
                    s_viewservice = dtRole.Rows[0][54].ToString();
                    s_addservice = dtRole.Rows[0][55].ToString();
                    s_editservice = dtRole.Rows[0][56].ToString();
                    s_delservice = dtRole.Rows[0][57].ToString();
                    s_printservice = dtRole.Rows[0][58].ToString();
                    // Index 59 is s_servicepd, which sits between the service and reqpro columns
                    // in the query.
                    s_servicepd = dtRole.Rows[0][59].ToString();
                    s_viewreqpro = dtRole.Rows[0][60].ToString();
                    s_addreqpro = dtRole.Rows[0][61].ToString();
                    s_editreqpro = dtRole.Rows[0][62].ToString();
                    s_delreqpro = dtRole.Rows[0][63].ToString();
                    s_printreqpro = dtRole.Rows[0][64].ToString();
                    s_tallyreqpro = dtRole.Rows[0][65].ToString();
                    s_notallyreqpro = dtRole.Rows[0][66].ToString();
                    s_viewoutpro = dtRole.Rows[0][67].ToString();
                    s_addoutpro = dtRole.Rows[0][68].ToString();
                    s_editoutpro = dtRole.Rows[0][69].ToString();
                    s_deloutpro = dtRole.Rows[0][70].ToString();
                    s_printoutpro = dtRole.Rows[0][71].ToString();
                    s_tallyoutpro = dtRole.Rows[0][72].ToString();
                    s_notallyoutpro = dtRole.Rows[0][73].ToString();
                    s_viewstomove = dtRole.Rows[0][74].ToString();
                    s_addstomove = dtRole.Rows[0][75].ToString();
                    s_editstomove = dtRole.Rows[0][76].ToString();
                    s_delstomove = dtRole.Rows[0][77].ToString();
                    s_printstomove = dtRole.Rows[0][78].ToString();
                    s_tallystomove = dtRole.Rows[0][79].ToString();
                    s_notallystomove = dtRole.Rows[0][80].ToString();
                    s_viewupdateprice = dtRole.Rows[0][81].ToString();
                    s_addupdateprice = dtRole.Rows[0][82].ToString();
                    s_editupdateprice = dtRole.Rows[0][83].ToString();
                    s_delupdateprice = dtRole.Rows[0][84].ToString();
                    s_printupdateprice = dtRole.Rows[0][85].ToString();
                    s_tallyupdateprice = dtRole.Rows[0][86].ToString();
                    s_notallyupdateprice = dtRole.Rows[0][87].ToString();
                    s_viewstobad = dtRole.Rows[0][88].ToString();
                    s_addstobad = dtRole.Rows[0][89].ToString();
                    s_editstobad = dtRole.Rows[0][90].ToString();
                    s_delstobad = dtRole.Rows[0][91].ToString();
                    s_printstobad = dtRole.Rows[0][92].ToString();
                    s_tallystobad = dtRole.Rows[0][93].ToString();
                    s_notallystobad = dtRole.Rows[0][94].ToString();
                    s_viewstocheck = dtRole.Rows[0][95].ToString();
                    s_addstocheck = dtRole.Rows[0][96].ToString();
                    s_editstocheck = dtRole.Rows[0][97].ToString();
                    s_delstocheck = dtRole.Rows[0][98].ToString();
                    s_printstocheck = dtRole.Rows[0][99].ToString();
                    s_tallystocheck = dtRole.Rows[0][100].ToString();
                    s_notallystocheck = dtRole.Rows[0][101].ToString();
                    s_viewassemble = dtRole.Rows[0][102].ToString();
                    s_addassemble = dtRole.Rows[0][103].ToString();
                    s_editassemble = dtRole.Rows[0][104].ToString();
                    s_delassemble = dtRole.Rows[0][105].ToString();
                    s_printassemble = dtRole.Rows[0][106].ToString();
                    s_tallyassemble = dtRole.Rows[0][107].ToString();
                    s_notallyassemble = dtRole.Rows[0][108].ToString();
                    s_viewdismantle = dtRole.Rows[0][109].ToString();
                    s_adddismantle = dtRole.Rows[0][110].ToString();
                    s_editdismantle = dtRole.Rows[0][111].ToString();
                    s_deldismantle = dtRole.Rows[0][112].ToString();
                    s_printdismantle = dtRole.Rows[0][113].ToString();
                    s_tallydismantle = dtRole.Rows[0][114].ToString();
                    s_notallydismantle = dtRole.Rows[0][115].ToString();
                    s_viewstootherin = dtRole.Rows[0][116].ToString();
                    s_addstootherin = dtRole.Rows[0][117].ToString();
                    s_editstootherin = dtRole.Rows[0][118].ToString();
                    s_delstootherin = dtRole.Rows[0][119].ToString();
                    s_printstootherin = dtRole.Rows[0][120].ToString();
                    s_tallystootherin = dtRole.Rows[0][121].ToString();
                    s_notallystootherin = dtRole.Rows[0][122].ToString();
                    s_viewstootherout = dtRole.Rows[0][123].ToString();
                    s_addstootherout = dtRole.Rows[0][124].ToString();
                    s_editstootherout = dtRole.Rows[0][125].ToString();
                    s_delstootherout = dtRole.Rows[0][126].ToString();
                    s_printstootherout = dtRole.Rows[0][127].ToString();
                    s_tallystootherout = dtRole.Rows[0][128].ToString();
                    s_notallystootherout = dtRole.Rows[0][129].ToString();
                    s_viewstoinout = dtRole.Rows[0][130].ToString();
                    s_addstoinout = dtRole.Rows[0][131].ToString();
                    s_editstoinout = dtRole.Rows[0][132].ToString();
                    s_delstoinout = dtRole.Rows[0][133].ToString();
                    s_printstoinout = dtRole.Rows[0][134].ToString();
                    s_tallystoinout = dtRole.Rows[0][135].ToString();
                    s_notallystoinout = dtRole.Rows[0][136].ToString();
                    s_viewmadeplan = dtRole.Rows[0][137].ToString();
                    s_addmadeplan = dtRole.Rows[0][138].ToString();
                    s_editmadeplan = dtRole.Rows[0][139].ToString();
                    s_delmadeplan = dtRole.Rows[0][140].ToString();
                    s_printmadeplan = dtRole.Rows[0][141].ToString();
                    s_tallymadeplan = dtRole.Rows[0][142].ToString();
                    s_notallymadeplan = dtRole.Rows[0][143].ToString();
                    // Index 144 is the single s_mcount column between the madeplan and madeprocess
                    // groups, so every later index is one higher than a whole number of
                    // seven-column groups would give.
                    s_mcount = dtRole.Rows[0][144].ToString();
                    s_viewmadeprocess = dtRole.Rows[0][145].ToString();
                    s_addmadeprocess = dtRole.Rows[0][146].ToString();
                    s_editmadeprocess = dtRole.Rows[0][147].ToString();
                    s_delmadeprocess = dtRole.Rows[0][148].ToString();
                    s_printmadeprocess = dtRole.Rows[0][149].ToString();
                    s_tallymadeprocess = dtRole.Rows[0][150].ToString();
                    s_notallymadeprocess = dtRole.Rows[0][151].ToString();
                    s_viewmadeprocessy = dtRole.Rows[0][152].ToString();
                    s_addmadeprocessy = dtRole.Rows[0][153].ToString();
                    s_editmadeprocessy = dtRole.Rows[0][154].ToString();
                    s_delmadeprocessy = dtRole.Rows[0][155].ToString();
                    s_printmadeprocessy = dtRole.Rows[0][156].ToString();
                    s_tallymadeprocessy = dtRole.Rows[0][157].ToString();
                    s_notallymadeprocessy = dtRole.Rows[0][158].ToString();
                    s_viewmadeacc = dtRole.Rows[0][159].ToString();
                    s_addmadeacc = dtRole.Rows[0][160].ToString();
                    s_editmadeacc = dtRole.Rows[0][161].ToString();
                    s_delmadeacc = dtRole.Rows[0][162].ToString();
                    s_printmadeacc = dtRole.Rows[0][163].ToString();
                    s_tallymadeacc = dtRole.Rows[0][164].ToString();
                    s_notallymadeacc = dtRole.Rows[0][165].ToString();
                    s_viewmadein = dtRole.Rows[0][166].ToString();
                    s_addmadein = dtRole.Rows[0][167].ToString();
                    s_editmadein = dtRole.Rows[0][168].ToString();
                    s_delmadein = dtRole.Rows[0][169].ToString();
                    s_printmadein = dtRole.Rows[0][170].ToString();
                    s_tallymadein = dtRole.Rows[0][171].ToString();
                    s_notallymadein = dtRole.Rows[0][172].ToString();
                    s_viewcostshare = dtRole.Rows[0][173].ToString();
                    s_addcostshare = dtRole.Rows[0][174].ToString();
                    s_editcostshare = dtRole.Rows[0][175].ToString();
                    s_delcostshare = dtRole.Rows[0][176].ToString();
                    s_printcostshare = dtRole.Rows[0][177].ToString();
                    s_tallycostshare = dtRole.Rows[0][178].ToString();
                    s_notallycostshare = dtRole.Rows[0][179].ToString();
                    s_viewcollection = dtRole.Rows[0][180].ToString();
                    s_addcollection = dtRole.Rows[0][181].ToString();
                    s_editcollection = dtRole.Rows[0][182].ToString();
                    s_delcollection = dtRole.Rows[0][183].ToString();
                    s_printcollection = dtRole.Rows[0][184].ToString();
                    s_tallycollection = dtRole.Rows[0][185].ToString();
                    s_notallycollection = dtRole.Rows[0][186].ToString();
                    s_viewpayment = dtRole.Rows[0][187].ToString();
                    s_addpayment = dtRole.Rows[0][188].ToString();
                    s_editpayment = dtRole.Rows[0][189].ToString();
                    s_delpayment = dtRole.Rows[0][190].ToString();
                    s_printpayment = dtRole.Rows[0][191].ToString();
                    s_tallypayment = dtRole.Rows[0][192].ToString();
                    s_notallypayment = dtRole.Rows[0][193].ToString();
                    s_viewcv = dtRole.Rows[0][194].ToString();
                    s_addcv = dtRole.Rows[0][195].ToString();
                    s_editcv = dtRole.Rows[0][196].ToString();
                    s_delcv = dtRole.Rows[0][197].ToString();
                    s_printcv = dtRole.Rows[0][198].ToString();
                    s_tallycv = dtRole.Rows[0][199].ToString();
                    s_notallycv = dtRole.Rows[0][200].ToString();
                    s_viewincome = dtRole.Rows[0][201].ToString();
                    s_addincome = dtRole.Rows[0][202].ToString();
                    s_editincome = dtRole.Rows[0][203].ToString();
                    s_delincome = dtRole.Rows[0][204].ToString();
                    s_printincome = dtRole.Rows[0][205].ToString();
                    s_tallyincome = dtRole.Rows[0][206].ToString();
                    s_notallyincome = dtRole.Rows[0][207].ToString();
                    s_viewpayout = dtRole.Rows[0][208].ToString();
                    s_addpayout = dtRole.Rows[0][209].ToString();
                    s_editpayout = dtRole.Rows[0][210].ToString();
                    s_delpayout = dtRole.Rows[0][211].ToString();
                    s_printpayout = dtRole.Rows[0][212].ToString();
                    s_tallypayout = dtRole.Rows[0][213].ToString();
                    s_notallypayout = dtRole.Rows[0][214].ToString();
                    s_viewbankinout = dtRole.Rows[0][215].ToString();
                    s_addbankinout = dtRole.Rows[0][216].ToString();
                    s_editbankinout = dtRole.Rows[0][217].ToString();
                    s_delbankinout = dtRole.Rows[0][218].ToString();
                    s_printbankinout = dtRole.Rows[0][219].ToString();
                    s_tallybankinout = dtRole.Rows[0][220].ToString();
                    s_notallybankinout = dtRole.Rows[0][221].ToString();
                    s_gzbase = dtRole.Rows[0][222].ToString();
                    s_jjgz = dtRole.Rows[0][223].ToString();
                    s_jsgz = dtRole.Rows[0][224].ToString();
                    s_tcgz = dtRole.Rows[0][225].ToString();
                    s_jcgz = dtRole.Rows[0][226].ToString();
                    s_gz = dtRole.Rows[0][227].ToString();
                    s_tallygz = dtRole.Rows[0][228].ToString();
                    s_gzff = dtRole.Rows[0][229].ToString();
                    s_file = dtRole.Rows[0][230].ToString();
                    s_sms = dtRole.Rows[0][231].ToString();
                    s_viewsms = dtRole.Rows[0][232].ToString();
                    s_mail = dtRole.Rows[0][233].ToString();
                    s_task = dtRole.Rows[0][234].ToString();
                    s_affair = dtRole.Rows[0][235].ToString();
                    s_xaffair = dtRole.Rows[0][236].ToString();
                    s_news = dtRole.Rows[0][237].ToString();
                    s_staff = dtRole.Rows[0][238].ToString();
                    s_corpbuyorder = dtRole.Rows[0][239].ToString();
                    s_probuyorder = dtRole.Rows[0][240].ToString();
                    s_manbuyorder = dtRole.Rows[0][241].ToString();
                    s_itembuyorder = dtRole.Rows[0][242].ToString();
                    s_corpbuy = dtRole.Rows[0][243].ToString();
                    s_probuy = dtRole.Rows[0][244].ToString();
                    s_manbuy = dtRole.Rows[0][245].ToString();
                    s_itembuy = dtRole.Rows[0][246].ToString();
                    s_kcorpsaleorder = dtRole.Rows[0][247].ToString();
                    s_prosaleorder = dtRole.Rows[0][248].ToString();
                    s_mansaleorder = dtRole.Rows[0][249].ToString();
                    s_itemsaleorder = dtRole.Rows[0][250].ToString();
                    s_kcorpsale = dtRole.Rows[0][251].ToString();
                    s_prosale = dtRole.Rows[0][252].ToString();
                    s_mansale = dtRole.Rows[0][253].ToString();
                    s_itemsale = dtRole.Rows[0][254].ToString();
                    s_kcorpprofit = dtRole.Rows[0][255].ToString();
                    s_proprofit = dtRole.Rows[0][256].ToString();
                    s_manprofit = dtRole.Rows[0][257].ToString();
                    s_itemprofit = dtRole.Rows[0][258].ToString();
                    s_kcorprpt = dtRole.Rows[0][259].ToString();
                    s_zmstockshow = dtRole.Rows[0][260].ToString();
                    s_zmstockitem = dtRole.Rows[0][261].ToString();
                    s_stockshow = dtRole.Rows[0][262].ToString();
                    s_stockitem = dtRole.Rows[0][263].ToString();
                    s_stockfb = dtRole.Rows[0][264].ToString();
                    s_stockpc = dtRole.Rows[0][265].ToString();
                    s_Quadate = dtRole.Rows[0][266].ToString();
                    s_stoawoke = dtRole.Rows[0][267].ToString();
                    s_Maderate = dtRole.Rows[0][268].ToString();
                    s_madeprocessitem = dtRole.Rows[0][269].ToString();
                    // Index 270 is s_servicefk, placed among the manufacturing report columns in
                    // the query.
                    s_servicefk = dtRole.Rows[0][270].ToString();
                    s_madeyl = dtRole.Rows[0][271].ToString();
                    s_madecost = dtRole.Rows[0][272].ToString();
                    s_collectionsum = dtRole.Rows[0][273].ToString();
                    s_collectionitem = dtRole.Rows[0][274].ToString();
                    s_paymentsum = dtRole.Rows[0][275].ToString();
                    s_paymentitem = dtRole.Rows[0][276].ToString();
                    s_dept = dtRole.Rows[0][277].ToString();
                    s_staffsort = dtRole.Rows[0][278].ToString();
                    s_prosort = dtRole.Rows[0][279].ToString();
                    s_gunit = dtRole.Rows[0][280].ToString();
                    s_pro = dtRole.Rows[0][281].ToString();
                    s_stock = dtRole.Rows[0][282].ToString();
                    s_stockinit = dtRole.Rows[0][283].ToString();
                    s_kcorpsort = dtRole.Rows[0][284].ToString();
                    s_source = dtRole.Rows[0][285].ToString();
                    s_industry = dtRole.Rows[0][286].ToString();
                    s_area = dtRole.Rows[0][287].ToString();
                    s_city = dtRole.Rows[0][288].ToString();
                    s_phase = dtRole.Rows[0][289].ToString();
                    s_servicesort = dtRole.Rows[0][290].ToString();
                    s_bom = dtRole.Rows[0][291].ToString();
                    s_gx = dtRole.Rows[0][292].ToString();
                    s_farm = dtRole.Rows[0][293].ToString();
                    s_paysort = dtRole.Rows[0][294].ToString();
                    s_bank = dtRole.Rows[0][295].ToString();
                    s_gzx = dtRole.Rows[0][296].ToString();
                    s_gzgs = dtRole.Rows[0][297].ToString();
                    s_jcx = dtRole.Rows[0][298].ToString();
                    s_incometax = dtRole.Rows[0][299].ToString();
                    s_transort = dtRole.Rows[0][300].ToString();
                    s_filesort = dtRole.Rows[0][301].ToString();
                    s_applysort = dtRole.Rows[0][302].ToString();
                    s_incomesort = dtRole.Rows[0][303].ToString();
                    s_payoutsort = dtRole.Rows[0][304].ToString();
                    s_sys = dtRole.Rows[0][305].ToString();
                    s_logon = dtRole.Rows[0][306].ToString();
                    s_oper = dtRole.Rows[0][307].ToString();
                    s_log = dtRole.Rows[0][308].ToString();
                    s_designrpt = dtRole.Rows[0][309].ToString();
                    s_com = dtRole.Rows[0][310].ToString();
                    s_databegin = dtRole.Rows[0][311].ToString();
                    s_conset = dtRole.Rows[0][312].ToString();
                    s_corpqk = dtRole.Rows[0][313].ToString();
                    s_kcorpqk = dtRole.Rows[0][314].ToString();
                    s_cost = dtRole.Rows[0][315].ToString();
                    s_servicepj = dtRole.Rows[0][316].ToString();
                    s_gcorplinkinfo = dtRole.Rows[0][317].ToString();
                    s_yfitem = dtRole.Rows[0][318].ToString();
                    s_ysitem = dtRole.Rows[0][319].ToString();
                    s_proglx = dtRole.Rows[0][320].ToString();
                    s_yhzq = dtRole.Rows[0][321].ToString();
                    s_jhxq = dtRole.Rows[0][322].ToString();
                    s_viewbuyft = dtRole.Rows[0][323].ToString();
                    s_addbuyft = dtRole.Rows[0][324].ToString();
                    s_editbuyft = dtRole.Rows[0][325].ToString();
                    s_delbuyft = dtRole.Rows[0][326].ToString();
                    s_printbuyft = dtRole.Rows[0][327].ToString();
                    s_tallybuyft = dtRole.Rows[0][328].ToString();
                    s_notallybuyft = dtRole.Rows[0][329].ToString();
                    s_viewsaleft = dtRole.Rows[0][330].ToString();
                    s_addsaleft = dtRole.Rows[0][331].ToString();
                    s_editsaleft = dtRole.Rows[0][332].ToString();
                    s_delsaleft = dtRole.Rows[0][333].ToString();
                    s_printsaleft = dtRole.Rows[0][334].ToString();
                    s_tallysaleft = dtRole.Rows[0][335].ToString();
                    s_notallysaleft = dtRole.Rows[0][336].ToString();
                    s_saleprofit = dtRole.Rows[0][337].ToString();
                    s_comprofit = dtRole.Rows[0][338].ToString();
                    s_viewbuyq = dtRole.Rows[0][339].ToString();
                    s_addbuyq = dtRole.Rows[0][340].ToString();
                    s_editbuyq = dtRole.Rows[0][341].ToString();
                    s_delbuyq = dtRole.Rows[0][342].ToString();
                    s_printbuyq = dtRole.Rows[0][343].ToString();
                    s_tallybuyq = dtRole.Rows[0][344].ToString();
                    s_notallybuyq = dtRole.Rows[0][345].ToString();
                    s_vieworderzz = dtRole.Rows[0][346].ToString();
                    // Index 347 comes from the column s_updateorderzz.
                    s_editorderzz = dtRole.Rows[0][347].ToString();
                    s_databackup = dtRole.Rows[0][348].ToString();
                    s_datarestore = dtRole.Rows[0][349].ToString();


                    // No where clause: Rows[0] is the first row the server returns. NULL or
                    // non-numeric values make int.Parse throw.
                    string sql4 = "select s_amountxsw,s_pricexsw,s_buyflow,s_saleflow,s_kcorpbigamount,s_fstock,s_updateprice from x_sys";
                    DataTable dt4 = con.getDT(sql4);
                    s_amountxsw = int.Parse(dt4.Rows[0][0].ToString());
                    s_pricexsw = int.Parse(dt4.Rows[0][1].ToString());
                    s_buyflow = int.Parse(dt4.Rows[0][2].ToString());
                    s_saleflow = int.Parse(dt4.Rows[0][3].ToString());
                    s_kcorpbigamount = int.Parse(dt4.Rows[0][4].ToString());
                    s_fstock = int.Parse(dt4.Rows[0][5].ToString());
                    s_updateprice = int.Parse(dt4.Rows[0][6].ToString());
                    // Role sort "2" scopes the session to a department: MainUids gets every staff
                    // id in the departments that f_cid returns for MainUdept.
                    if (Rolesort == "2")
                    {

                        // MainUdept is placed in the text unquoted, so it must be numeric. The
                        // variable concatenation with isnull avoids a leading comma: the first id
                        // gives "5", the next gives "5,8", in staff_id order. If no staff match,
                        // the variable stays NULL and ToString on the DBNull cell gives "".
                        string sql7 = "DECLARE @staff_ids varchar(5000) select @staff_ids=isnull(@staff_ids+',','')+ltrim(t2.[staff_id]) from [x_dept] t1 join dbo.f_cid(" + MainUdept + ") b on t1.Id=b.Id join [x_staff]  t2 on  t1.Id=t2.[staff_dept] order by staff_id;select @staff_ids";
                        DataTable dt7 = con.getDT(sql7);
                        MainUids = dt7.Rows[0][0].ToString();
                    }
                    else
                    {
                        // Any role sort other than "2" stores "0".
                        MainUids = "0";
                    }
                    // Reset before the main window opens so that it starts with the flag false.
                    alreadyshow = false;
                    this.Hide();
                    // The initializer maximizes MainFrm before it is shown. ShowDialog blocks here
                    // until MainFrm closes, and only then does this form close.
                    new MainFrm(Rolename){WindowState=System.Windows.Forms.FormWindowState.Maximized}.ShowDialog();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("登录信息有误!");
                }
            }

        }
        /// <summary>
        /// Closes the form and then ends the message loops of the application.
        /// </summary>
        private void btncanel_Click(object sender, EventArgs e)
        {

            this.Close();
            Application.Exit();
        }

        /// <summary>
        /// Clears the flag however the form is closed, whether by the cancel button, after MainFrm
        /// returns, or from the title bar.
        /// </summary>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            alreadyshow = false;
        }
        /// <summary>
        /// Opens the connection-settings dialog with the flag set. On OK it loads the role list
        /// again, so the roles of a newly chosen database appear. The flag is not cleared when the
        /// dialog returns.
        /// </summary>
        private void lb_set_LinkClicked(object sender, EventArgs e)
        {
            alreadyshow = true;
            DataFrm pwf = new DataFrm();
            DialogResult rdit = pwf.ShowDialog();
            if (rdit == DialogResult.OK)
            {
                getRole();

            }
        }
        public delegate void UpdateComoboxAsyscHandler();
        /// <summary>
        /// Opens a web address in the default handler with ktcode appended as a query value. ktcode
        /// comes from x_company and is empty when that table returned no row.
        /// </summary>
        private void kryptonLinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.renewal-portal.example/ktxfrm.aspx?pro=DRAVOTRO&ktcode=" + ktcode);
        }

        /// <summary>
        /// Empty handler; the designer subscribes it to txtPwd.TextChanged, so removing it also
        /// means removing that subscription.
        /// </summary>
        private void txtPwd_TextChanged(object sender, EventArgs e)
        {

        }
        
    }
}
