/*
 * Lists company notices with publisher and time, searchable by title and content, and opens
 * NewsFrm for a row or a new one. NewsFrm records the current user and time on insert and requires
 * a title.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>内部公告: company notices, read by everyone; added, edited and deleted with s_news.</summary>
    public class News_listFrm : ListFrm
    {
        public News_listFrm() : base("内部公告", "x_news", "news_id", "news_title:标题|staff_name:发布人|news_time:发布时间")
        {
            select = "select a.*, s.staff_name from x_news a left join x_staff s on s.staff_id = a.news_man";
            search = "a.news_title, a.news_content";
            s_add = s_del = Login.s_news;
        }

        protected override EditFrm Dialog(int id)
        {
            return new NewsFrm(id);
        }

        class NewsFrm : EditFrm
        {
            public NewsFrm(int id) : base("内部公告", "x_news", "news_id", id)
            {
                TextField("news_title", "标题：");
                TextField("news_content", "内容：", true);
                onInsert["news_man"] = int.Parse(Login.MainUid);
                // news_time is text to the minute, taken when the dialog is built rather than when
                // it is saved.
                onInsert["news_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                Done(Login.s_news != "1");
            }

            protected override bool Check()
            {
                if (Controls["news_title"].Text.Trim() != "") return true;
                MessageBox.Show("请填写标题!");
                return false;
            }
        }
    }
}
