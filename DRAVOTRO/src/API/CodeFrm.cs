using System;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// A code table (货品类型, 银行账户, 城市 ...): the rows of x_&lt;thing&gt; with thing_name and
    /// the one or two columns its purpose names, added, edited and deleted under the screen's one
    /// flag. A column "col:header:other" holds the id of a row of the code table x_other.
    /// </summary>
    public class CodeFrm : ListFrm
    {
        readonly string[][] extra;

        public CodeFrm(string title, string thing, string right, string columns = "")
            : base(title, "x_" + thing, thing + "_id", thing + "_name:名称" + (columns == "" ? "" : "|" + columns))
        {
            extra = columns == "" ? new string[0][] : columns.Split('|').Select(c => c.Split(':')).ToArray();
            select = "select a." + key + ", a." + thing + "_name" + string.Concat(extra.Select(c => ", " + (c.Length > 2
                ? "(select " + c[2] + "_name from x_" + c[2] + " where " + c[2] + "_id = a." + c[0] + ")" : "a." + c[0]) + " as " + c[0])) + " from " + table + " a";
            search = "a." + thing + "_name";
            s_add = s_edit = s_del = right ?? "1";
            Size = new System.Drawing.Size(580, 400);
        }

        protected override EditFrm Dialog(int id)
        {
            return new CodeEdit(this, id);
        }

        class CodeEdit : EditFrm
        {
            readonly TextBox name;

            public CodeEdit(CodeFrm list, int id) : base(list.Text, list.table, list.key, id)
            {
                name = TextField(list.table.Substring(2) + "_name", "名称：");
                foreach (string[] c in list.extra)
                    if (c.Length > 2) ChoiceField(c[0], c[1] + "：", Items("select " + c[2] + "_id, " + c[2] + "_name from x_" + c[2] + " order by 1"));
                    else TextField(c[0], c[1] + "：");
                Done();
            }

            protected override bool Check()
            {
                if (name.Text.Trim() != "") return true;
                MessageBox.Show("请填写名称!");
                return false;
            }
        }
    }
}
