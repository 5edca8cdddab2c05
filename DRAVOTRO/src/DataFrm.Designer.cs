namespace DRAVOTRO { 
    partial class DataFrm { 
        /// <summary> 
        /// 必需的设计器变量。 
        /// </summary> 
        private System.ComponentModel.IContainer components = null; 
  
        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing) { 
            if (disposing && (components != null)) { 
                components.Dispose(); 
            } 
            base.Dispose(disposing); 
        } 
  
  
        #region Windows 窗体设计器生成的代码 
  
        /// <summary> 
        /// 设计器支持所需的方法 - 不要 
        /// 使用代码编辑器修改此方法的内容。 
        /// </summary> 
        private void InitializeComponent() { 
            this.components = new System.ComponentModel.Container(); 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFrm)); 
            this.btn_test = new ComponentFactory.Krypton.Toolkit.KryptonButton(); 
            this.btn_save = new ComponentFactory.Krypton.Toolkit.KryptonButton(); 
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components); 
            this.kryptonGroupBox4 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox(); 
            this.txtsql = new ComponentFactory.Krypton.Toolkit.KryptonTextBox(); 
            this.lbsql = new ComponentFactory.Krypton.Toolkit.KryptonLabel(); 
            this.btn_kt = new ComponentFactory.Krypton.Toolkit.KryptonButton(); 
            this.ddlsort = new ComponentFactory.Krypton.Toolkit.KryptonComboBox(); 
            this.cb = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox(); 
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).BeginInit(); 
            this.kryptonGroupBox4.Panel.SuspendLayout(); 
            this.kryptonGroupBox4.SuspendLayout(); 
            ((System.ComponentModel.ISupportInitialize)(this.ddlsort)).BeginInit(); 
            this.SuspendLayout(); 
            // 
            // btn_test 
            // 
            this.btn_test.Location = new System.Drawing.Point(212, 122); 
            this.btn_test.Name = "btn_test"; 
            this.btn_test.Size = new System.Drawing.Size(50, 25); 
            this.btn_test.TabIndex = 517; 
            this.btn_test.Values.Text = "试用"; 
            this.btn_test.Visible = false; 
            this.btn_test.Click += new System.EventHandler(this.btn_test1_Click); 
            // 
            // btn_save 
            // 
            this.btn_save.Location = new System.Drawing.Point(385, 122); 
            this.btn_save.Name = "btn_save"; 
            this.btn_save.Size = new System.Drawing.Size(53, 25); 
            this.btn_save.TabIndex = 515; 
            this.btn_save.Values.Text = "确 定"; 
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click); 
            // 
            // notifyIcon1 
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon"))); 
            this.notifyIcon1.Text = "智赢云进销存管理系统"; 
            // 
            // kryptonGroupBox4 
            // 
            this.kryptonGroupBox4.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ControlInternal; 
            this.kryptonGroupBox4.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SheetCustom; 
            this.kryptonGroupBox4.Location = new System.Drawing.Point(14, 6); 
            this.kryptonGroupBox4.Name = "kryptonGroupBox4"; 
            // 
            // kryptonGroupBox4.Panel 
            // 
            this.kryptonGroupBox4.Panel.Controls.Add(this.txtsql); 
            this.kryptonGroupBox4.Panel.Controls.Add(this.lbsql); 
            this.kryptonGroupBox4.Size = new System.Drawing.Size(425, 109); 
            this.kryptonGroupBox4.StateCommon.Back.Color1 = System.Drawing.Color.White; 
            this.kryptonGroupBox4.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(255))))); 
            this.kryptonGroupBox4.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(214))))); 
            this.kryptonGroupBox4.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)  
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
                        | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right))); 
            this.kryptonGroupBox4.TabIndex = 514; 
            this.kryptonGroupBox4.Text = "连接设置"; 
            this.kryptonGroupBox4.Values.Heading = "连接设置"; 
            // 
            // txtsql 
            // 
            this.txtsql.Location = new System.Drawing.Point(96, 5); 
            this.txtsql.Multiline = true; 
            this.txtsql.Name = "txtsql"; 
            this.txtsql.Size = new System.Drawing.Size(311, 61); 
            this.txtsql.TabIndex = 228; 
            // 
            // lbsql 
            // 
            this.lbsql.Location = new System.Drawing.Point(16, 8); 
            this.lbsql.Name = "lbsql"; 
            this.lbsql.Size = new System.Drawing.Size(85, 19); 
            this.lbsql.TabIndex = 227; 
            this.lbsql.Values.Text = "连接字符串："; 
            // 
            // btn_kt 
            // 
            this.btn_kt.Location = new System.Drawing.Point(271, 122); 
            this.btn_kt.Name = "btn_kt"; 
            this.btn_kt.Size = new System.Drawing.Size(109, 25); 
            this.btn_kt.TabIndex = 516; 
            this.btn_kt.Values.Text = "开通使用"; 
            this.btn_kt.Click += new System.EventHandler(this.btn_kt_Click); 
            // 
            // ddlsort 
            // 
            this.ddlsort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList; 
            this.ddlsort.DropDownWidth = 127; 
            this.ddlsort.Location = new System.Drawing.Point(112, 123); 
            this.ddlsort.Name = "ddlsort"; 
            this.ddlsort.Size = new System.Drawing.Size(97, 23); 
            this.ddlsort.TabIndex = 518; 
            this.ddlsort.Visible = false; 
            this.ddlsort.SelectedIndexChanged += new System.EventHandler(this.ddlsort_SelectedIndexChanged); 
            // 
            // cb 
            // 
            this.cb.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl; 
            this.cb.Location = new System.Drawing.Point(36, 127); 
            this.cb.Name = "cb"; 
            this.cb.Size = new System.Drawing.Size(73, 19); 
            this.cb.TabIndex = 941; 
            this.cb.Text = "我要试用"; 
            this.cb.Values.Text = "我要试用"; 
            this.cb.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged); 
            // 
            // DataFrm 
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F); 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
            this.BackColor = System.Drawing.Color.White; 
            this.ClientSize = new System.Drawing.Size(451, 164); 
            this.Controls.Add(this.cb); 
            this.Controls.Add(this.ddlsort); 
            this.Controls.Add(this.btn_test); 
            this.Controls.Add(this.btn_kt); 
            this.Controls.Add(this.btn_save); 
            this.Controls.Add(this.kryptonGroupBox4); 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon"))); 
            this.Name = "DataFrm"; 
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; 
            this.Text = "数据连接设置"; 
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataFrm_FormClosing); 
            this.Load += new System.EventHandler(this.DataFrm_Load); 
            this.kryptonGroupBox4.Panel.ResumeLayout(false); 
            this.kryptonGroupBox4.Panel.PerformLayout(); 
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox4)).EndInit(); 
            this.kryptonGroupBox4.ResumeLayout(false); 
            ((System.ComponentModel.ISupportInitialize)(this.ddlsort)).EndInit(); 
            this.ResumeLayout(false); 
            this.PerformLayout(); 
  
        } 
  
        #endregion 
 
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_test;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_save;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtsql;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbsql;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btn_kt;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox ddlsort;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cb;
 
    } 
  
 
 
} 
