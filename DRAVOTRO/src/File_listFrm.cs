/*
 * Lists documents kept on the FTP server, in x_file and in its share table x_fileshare. The sort
 * picks the title and filter: 0 all, limited through the owner column; 2 the user's own uploads; 3
 * those shared with the user. FileFrm.Check uploads a new document before its row is inserted, and
 * Saved then rewrites its share rows. Delete removes the server file and share rows before the
 * base deletes the row. One progress bar serves uploads and downloads.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>
    /// 文档: 0 all within the role's scope, 2 uploaded by me, 3 shared with me. A document is
    /// uploaded with a type (Filesort) and the staff it is shared with, through API.Uploadftp to the
    /// FTP server of Login.serviceip; downloaded the same way; deleted by its owner.
    /// </summary>
    public class File_listFrm : ListFrm
    {
        readonly int sort;
        readonly ProgressBar prog = new ProgressBar { Name = "prog", Width = 100, Visible = false };

        /// <summary>
        /// The sort indexes the title array, where 1 maps to an empty title.
        /// </summary>
        public File_listFrm(int sort) : base(new[] { "所有文档", "", "我上传的文档", "共享给我的文档" }[sort], "x_file", "file_id", "file_name:文档|filesort_name:类型|staff_name:上传人|file_time:上传时间")
        {
            this.sort = sort;
            select = "select a.*, t.filesort_name, s.staff_name from x_file a left join x_filesort t on t.filesort_id = a.file_sort left join x_staff s on s.staff_id = a.file_man";
            search = "a.file_name";
            // Only sort 0 gets an owner column. Sorts 2 and 3 are narrowed by Filter instead.
            owner = sort == 0 ? "a.file_man" : null;
            s_add = s_edit = s_del = Login.s_file;
            Link("lb_down", "下载(L)", lb_down_Clicked);
            bar.Controls.Add(prog);
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            // The user's id is appended for every sort as the value the fragments call @p2. Sort 0
            // returns no fragment.
            args.Add(int.Parse(Login.MainUid));
            return sort == 2 ? " and a.file_man = @p2" : sort == 3 ? " and a.file_id in (select file_id from x_fileshare where staff_id = @p2)" : "";
        }

        protected override EditFrm Dialog(int id)
        {
            return new FileFrm(id, prog);
        }

        private void lb_down_Clicked(object sender, EventArgs e)
        {
            int id = CurrentId();
            if (id == 0) return;
            // The download reads the server location from file_path and proposes the stored
            // file_name as the local name.
            System.Data.DataRow f = con.getDT("select file_name, file_path from x_file where file_id=@p0", id).Rows[0];
            using (SaveFileDialog dlg = new SaveFileDialog { FileName = f[0].ToString() })
                if (dlg.ShowDialog() == DialogResult.OK && new Uploadftp().ftpDownload(f[1].ToString(), dlg.FileName, prog)) MessageBox.Show("下载成功!");
        }

        protected override bool Delete(int id)
        {
            System.Data.DataRow f = con.getDT("select file_name, file_path, file_man from x_file where file_id=@p0", id).Rows[0];
            // The owner id is compared as text with Login.MainUid.
            if (f[2].ToString() != Login.MainUid) { MessageBox.Show("不是自己上传的文档，不能删除!"); return false; }
            // The order is: server file first, then share rows, then the x_file row through
            // base.Delete.
            new Uploadftp().ftpDelete(f[1].ToString(), f[0].ToString());
            con.getExec("delete from x_fileshare where file_id=@p0", id);
            return base.Delete(id);
        }

        /// <summary>上传文档: a local file (0) or a saved document's type and sharing.</summary>
        class FileFrm : EditFrm
        {
            readonly CheckedListBox share = new CheckedListBox { Name = "share", CheckOnClick = true };
            readonly ProgressBar prog;

            public FileFrm(int id, ProgressBar prog) : base("上传文档", "x_file", "file_id", id)
            {
                this.prog = prog;
                // The name is editable only for a new document, where it holds the local path
                // picked through 浏览....
                TextField("file_name", "文档：").ReadOnly = id != 0;
                if (id == 0)
                    Place("", new Button { Name = "btn_browse", Text = "浏览..." }).Click += (s, e) =>
                    {
                        using (OpenFileDialog d = new OpenFileDialog()) if (d.ShowDialog() == DialogResult.OK) Controls["file_name"].Text = d.FileName;
                    };
                ChoiceField("file_sort", "类型：", Items("select filesort_id, filesort_name from x_filesort order by 1", new ListItem("0", "")));
                Place("共享给：", share, 100);
                // The left join fills file_id only where a share row exists for this document,
                // which checks that staff member. With id 0 nothing matches, so all start
                // unchecked.
                foreach (System.Data.DataRow r in con.getDT("select a.staff_id, a.staff_name, b.file_id from x_staff a left join x_fileshare b on b.staff_id = a.staff_id and b.file_id = @p0 order by a.staff_id", id).Rows)
                    share.Items.Add(new ListItem(r[0].ToString(), r[1].ToString()), r[2] != DBNull.Value);
                // DisplayMember "Text" makes the list show each ListItem's Text.
                share.DisplayMember = "Text";
                Done();
            }

            /// <summary>A new document is uploaded first; its name stays, its place on the server is kept.</summary>
            protected override bool Check()
            {
                // A saved document is not uploaded again; only its type and sharing change.
                if (id != 0) return true;
                string path = Controls["file_name"].Text.Trim();
                if (!File.Exists(path)) { MessageBox.Show("请选择要上传的文件!"); return false; }
                if (!new Uploadftp().UPloadFile(path, prog)) return false;
                // After the upload, the field is cut to the bare file name so the row stores that.
                // file_path records the server folder built from the service user and login name.
                Controls["file_name"].Text = Path.GetFileName(path);
                onInsert["file_path"] = "dravotro/" + Login.serviceuser + "/" + Login.MainLoginname + "/" + Path.GetFileName(path);
                onInsert["file_man"] = int.Parse(Login.MainUid);
                // The upload time is stored as text in yyyy-MM-dd HH:mm.
                onInsert["file_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                return true;
            }

            protected override void Saved()
            {
                // Sharing is replaced as a whole: every share row of the document is deleted, then
                // one is inserted per checked staff member.
                con.getExec("delete from x_fileshare where file_id=@p0", id);
                foreach (ListItem s in share.CheckedItems.Cast<ListItem>()) con.getExec("insert into x_fileshare (file_id, staff_id) values (@p0, @p1)", id, int.Parse(s.Value));
            }
        }
    }
}
