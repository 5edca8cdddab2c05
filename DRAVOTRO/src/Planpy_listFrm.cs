/*
 * Shows one plan's reviews in a grid and, for viewers other than the plan's owner, a bottom panel
 * to add one. The constructor stores the plan id, builds the panel and binds the grid. Each added
 * review is inserted with the current user and time, then the box is cleared and the grid is
 * rebound from the database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>计划评阅: the reviews of one plan; users other than its owner add theirs.</summary>
    public class Planpy_listFrm : API.GridFrm
    {
        readonly int plan_id;
        readonly TextBox txtcontent = new TextBox { Name = "txtcontent", Multiline = true, Dock = DockStyle.Fill };

        public Planpy_listFrm(int plan_id, string plan_oper) : base("计划评阅", "staff_name:评阅人|planpy_time:评阅时间|planpy_content:评阅内容")
        {
            this.plan_id = plan_id;
            Button btn_add = new Button { Name = "btn_add", Text = "添加评阅", Dock = DockStyle.Right, Width = 90 };
            btn_add.Click += btn_add_Click;
            // The owner id and Login.MainUid are compared as text, so the owner sees the reviews
            // but never the input panel.
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 60, Visible = plan_oper != Login.MainUid };
            panel.Controls.Add(txtcontent);
            panel.Controls.Add(btn_add);
            Controls.Add(panel);
            BindData();
        }

        void BindData()
        {
            // The left join keeps a review whose reviewer has no staff row, with a blank name;
            // ordering by id lists reviews in insert order.
            Bind("select a.planpy_content, a.planpy_time, b.staff_name from x_planpy a left join x_staff b on a.planpy_oper = b.staff_id where a.plan_id = @p0 order by a.planpy_id", plan_id);
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            if (txtcontent.Text.Trim() == "")
            {
                MessageBox.Show("请填写评阅内容!");
                return;
            }
            con.getExec("insert into x_planpy (plan_id, planpy_content, planpy_oper, planpy_time) values (@p0, @p1, @p2, @p3)",
                plan_id, txtcontent.Text.Trim(), int.Parse(Login.MainUid), DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            // Clearing first and then rebinding shows the new review at the bottom with an empty
            // box, ready for the next one.
            txtcontent.Clear();
            BindData();
        }
    }
}
