namespace DRAVOTRO
{
      partial class WorkspaceFrm
    {
          /// <summary>
          /// Required designer variable.
          /// </summary>
          private System.ComponentModel.IContainer components = null;

          private System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode();

          /// <summary>
          /// Clean up any resources being used.
          /// </summary>
          /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
          protected override void Dispose(bool disposing)
          {
              if (disposing && (components != null))
              {
                  components.Dispose();
              }
              base.Dispose(disposing);
          }

          #region 组件设计器生成的代码

          /// <summary> 
          /// 设计器支持所需的方法 - 不要
          /// 使用代码编辑器修改此方法的内容。
          /// </summary>
          private void InitializeComponent()
          {
              this.components = new System.ComponentModel.Container();
              System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRAVOTRO.WorkspaceFrm));
              System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("内部公告", 4, 4);
              System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("我发送的消息");
              System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("我的消息", 9, 9, new System.Windows.Forms.TreeNode[] {
            treeNode10});
              System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("短信发送记录");
              System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("短信群发", 3, 3, new System.Windows.Forms.TreeNode[] {
            treeNode12});
              System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("我的计划");
              System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("下属计划");
              System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("所有计划", new System.Windows.Forms.TreeNode[] {
            treeNode14,
            treeNode15});
              System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("下属日报");
              System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("我的日报", -2, -2);
              System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("所有日报", 5, 5, new System.Windows.Forms.TreeNode[] {
            treeNode17,
            treeNode18});
              System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("我的申请", -2, -2);
              System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("经我审批", -2, -2);
              System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("审批管理", 2, 2, new System.Windows.Forms.TreeNode[] {
            treeNode20,
            treeNode21});
              System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("我上传的文档", -2, -2);
              System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("分享给我文档", -2, -2);
              System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("所有文档", new System.Windows.Forms.TreeNode[] {
            treeNode23,
            treeNode24});
              System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("我参与的", -2, -2);
              System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("我负责的");
              System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("我创建的", -2, -2);
              System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("所有任务", new System.Windows.Forms.TreeNode[] {
            treeNode26,
            treeNode27,
            treeNode28});
              System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("客户资料", 8, 8);
              System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("联系人", 12, 12);
              System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("职员档案管理", 13, 13);
              this.imageList1 = new System.Windows.Forms.ImageList(this.components);
              this.tree = new System.Windows.Forms.TreeView();
              this.SuspendLayout();
              // 
              // imageList1
              // 
              this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
              this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
              this.imageList1.Images.SetKeyName(0, "mfpic.png");
              this.imageList1.Images.SetKeyName(1, "btn_mcorp.png");
              this.imageList1.Images.SetKeyName(2, "btn_mbuy.png");
              this.imageList1.Images.SetKeyName(3, "btn_mbuyout.png");
              this.imageList1.Images.SetKeyName(4, "btn_madjust.png");
              this.imageList1.Images.SetKeyName(5, "Calendar.png");
              this.imageList1.Images.SetKeyName(6, "btn_mstock.png");
              this.imageList1.Images.SetKeyName(7, "btn_mstockawoke.png");
              this.imageList1.Images.SetKeyName(8, "btn_mkcorp.png");
              this.imageList1.Images.SetKeyName(9, "Mail.png");
              this.imageList1.Images.SetKeyName(10, "note.png");
              this.imageList1.Images.SetKeyName(11, "TextEdit.png");
              this.imageList1.Images.SetKeyName(12, "ID.png");
              this.imageList1.Images.SetKeyName(13, "Key.png");
              this.imageList1.Images.SetKeyName(14, "47.gif");
              // 
              // tree
              // 
              this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
              this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
              this.tree.ImageIndex = 0;
              this.tree.ImageList = this.imageList1;
              this.tree.ItemHeight = 18;
              this.tree.Location = new System.Drawing.Point(0, 0);
              this.tree.Name = "tree";
              treeNode9.ImageIndex = 4;
              treeNode9.Name = "tn_news";
              treeNode9.SelectedImageIndex = 4;
              treeNode9.Tag = "1";
              treeNode9.Text = "内部公告";
              treeNode10.Name = "tn_frominsms";
              treeNode10.Text = "我发送的消息";
              treeNode11.ImageIndex = 9;
              treeNode11.Name = "tn_insms";
              treeNode11.SelectedImageIndex = 9;
              treeNode11.Tag = "1";
              treeNode11.Text = "我的消息";
              treeNode12.Name = "tn_viewsms";
              treeNode12.Text = "短信发送记录";
              treeNode13.ImageIndex = 3;
              treeNode13.Name = "tn_sendsms";
              treeNode13.SelectedImageIndex = 3;
              treeNode13.Text = "短信群发";
              treeNode14.Name = "tn_myplan";
              treeNode14.Text = "我的计划";
              treeNode15.Name = "tn_xplan";
              treeNode15.Text = "下属计划";
              treeNode16.Name = "tn_plan";
              treeNode16.Text = "所有计划";
              treeNode17.Name = "tn_xaffair";
              treeNode17.Text = "下属日报";
              treeNode18.ImageIndex = -2;
              treeNode18.Name = "tn_myaffair";
              treeNode18.SelectedImageIndex = -2;
              treeNode18.Tag = "1";
              treeNode18.Text = "我的日报";
              treeNode19.ImageIndex = 5;
              treeNode19.Name = "tn_affair";
              treeNode19.SelectedImageIndex = 5;
              treeNode19.Tag = "1";
              treeNode19.Text = "所有日报";
              treeNode20.ImageIndex = -2;
              treeNode20.Name = "tn_apply";
              treeNode20.SelectedImageIndex = -2;
              treeNode20.Tag = "1";
              treeNode20.Text = "我的申请";
              treeNode21.ImageIndex = -2;
              treeNode21.Name = "tn_approve";
              treeNode21.SelectedImageIndex = -2;
              treeNode21.Tag = "1";
              treeNode21.Text = "经我审批";
              treeNode22.ImageIndex = 2;
              treeNode22.Name = "tn_apply";
              treeNode22.SelectedImageIndex = 2;
              treeNode22.Tag = "1";
              treeNode22.Text = "审批管理";
              treeNode23.ImageIndex = -2;
              treeNode23.Name = "tn_myfile";
              treeNode23.SelectedImageIndex = -2;
              treeNode23.Tag = "1";
              treeNode23.Text = "我上传的文档";
              treeNode24.ImageIndex = -2;
              treeNode24.Name = "tn_tomyfile";
              treeNode24.SelectedImageIndex = -2;
              treeNode24.Tag = "1";
              treeNode24.Text = "分享给我文档";
              treeNode25.Name = "tn_file";
              treeNode25.Text = "所有文档";
              treeNode26.ImageIndex = -2;
              treeNode26.Name = "tn_tomytask";
              treeNode26.SelectedImageIndex = -2;
              treeNode26.Tag = "1";
              treeNode26.Text = "我参与的";
              treeNode27.Name = "tnfztask";
              treeNode27.Text = "我负责的";
              treeNode28.ImageIndex = -2;
              treeNode28.Name = "tn_mytask";
              treeNode28.SelectedImageIndex = -2;
              treeNode28.Tag = "1";
              treeNode28.Text = "我创建的";
              treeNode29.Name = "tn_task";
              treeNode29.Text = "所有任务";
              treeNode30.ImageIndex = 8;
              treeNode30.Name = "tn_kcorp";
              treeNode30.SelectedImageIndex = 8;
              treeNode30.Tag = "1";
              treeNode30.Text = "客户资料";
              treeNode31.ImageIndex = 12;
              treeNode31.Name = "tn_linkman";
              treeNode31.SelectedImageIndex = 12;
              treeNode31.Tag = "1";
              treeNode31.Text = "联系人";
              treeNode33.ImageIndex = 13;
              treeNode33.Name = "tn_staff";
              treeNode33.SelectedImageIndex = 13;
              treeNode33.Text = "职员档案管理";
              this.tree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode11,
            treeNode13,
            treeNode16,
            treeNode19,
            treeNode22,
            treeNode25,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode33});
              this.tree.Scrollable = false;
              this.tree.SelectedImageIndex = 0;
              this.tree.Size = new System.Drawing.Size(110, 492);
              this.tree.TabIndex = 2;
              this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
              this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
              // 
              // WorkspaceFrm
              // 
              this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
              this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
              this.BackColor = System.Drawing.Color.White;
              this.Controls.Add(this.tree);
              this.Name = "WorkspaceFrm";
              this.Size = new System.Drawing.Size(110, 492);
              this.ResumeLayout(false);

          }
          #endregion
          private System.Windows.Forms.ImageList imageList1;
          private System.Windows.Forms.TreeView tree;



        
    }
}
