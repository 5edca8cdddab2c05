using System;
namespace DRAVOTRO
{
    public partial class Login
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtUserName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtPwd = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btnLogin = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btncannel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lb_info = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.comboxRole = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lb_set = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.kryptonLinkLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.comboxRole)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(179, 97);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(60, 19);
            this.kryptonLabel1.TabIndex = 25;
            this.kryptonLabel1.Values.Text = "用户名：";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(193, 133);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(48, 19);
            this.kryptonLabel2.TabIndex = 26;
            this.kryptonLabel2.Values.Text = "密码：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(232, 95);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(146, 23);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(232, 130);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(146, 23);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(231, 198);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(65, 28);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Values.Text = "登录系统";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btncannel
            // 
            this.btncannel.Location = new System.Drawing.Point(313, 198);
            this.btncannel.Name = "btncannel";
            this.btncannel.Size = new System.Drawing.Size(65, 28);
            this.btncannel.TabIndex = 5;
            this.btncannel.Values.Text = "取消";
            this.btncannel.Click += new System.EventHandler(this.btncanel_Click);
            // 
            // lb_info
            // 
            this.lb_info.Location = new System.Drawing.Point(29, 263);
            this.lb_info.Name = "lb_info";
            this.lb_info.Size = new System.Drawing.Size(10, 19);
            this.lb_info.TabIndex = 104;
            this.lb_info.Values.Text = "  ";
            // 
            // comboxRole
            // 
            this.comboxRole.AllowDrop = true;
            this.comboxRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxRole.DropDownWidth = 146;
            this.comboxRole.Location = new System.Drawing.Point(233, 164);
            this.comboxRole.Name = "comboxRole";
            this.comboxRole.Size = new System.Drawing.Size(146, 23);
            this.comboxRole.TabIndex = 3;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(190, 168);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(51, 19);
            this.kryptonLabel3.TabIndex = 105;
            this.kryptonLabel3.Values.Text = "身 份：";
            // 
            // lb_set
            // 
            this.lb_set.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.lb_set.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.HoverUnderline;
            this.lb_set.Location = new System.Drawing.Point(353, 263);
            this.lb_set.Name = "lb_set";
            this.lb_set.Size = new System.Drawing.Size(60, 19);
            this.lb_set.TabIndex = 7;
            this.lb_set.Values.Text = "连接设置";
            this.lb_set.LinkClicked += new System.EventHandler(this.lb_set_LinkClicked);
            // 
            // kryptonLinkLabel1
            // 
            this.kryptonLinkLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.kryptonLinkLabel1.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.HoverUnderline;
            this.kryptonLinkLabel1.Location = new System.Drawing.Point(21, 263);
            this.kryptonLinkLabel1.Name = "kryptonLinkLabel1";
            this.kryptonLinkLabel1.Size = new System.Drawing.Size(200, 19);
            this.kryptonLinkLabel1.TabIndex = 6;
            this.kryptonLinkLabel1.Values.Text = "软件将于15天到期，双击在线续费!";
            this.kryptonLinkLabel1.Visible = false;
            this.kryptonLinkLabel1.LinkClicked += new System.EventHandler(this.kryptonLinkLabel1_LinkClicked);
            // 
            // Login
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::DRAVOTRO.Properties.Resources.loginbg;
            this.ClientSize = new System.Drawing.Size(434, 282);
            this.Controls.Add(this.kryptonLinkLabel1);
            this.Controls.Add(this.lb_set);
            this.Controls.Add(this.comboxRole);
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.lb_info);
            this.Controls.Add(this.btncannel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统登录";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
            this.Load += new System.EventHandler(this.Login_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboxRole)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtUserName;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtPwd;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnLogin;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btncannel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lb_info;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox comboxRole;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel lb_set;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel kryptonLinkLabel1;

        private System.ComponentModel.IContainer components = null;
    }
}
