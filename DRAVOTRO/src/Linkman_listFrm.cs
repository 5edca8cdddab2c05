/*
 * Lists customer contacts joined to their customer and narrowed by Filter to customers in the
 * user's salesman scope. LinkmanFrm adds or edits one and requires a customer and a name. Adding,
 * editing and deleting share the customer-editing right, and printing uses the customer-printing
 * right.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>联系人管理: the contacts of the customers the role may see.</summary>
    public class Linkman_listFrm : ListFrm
    {
        public Linkman_listFrm() : base("联系人管理", "x_linkman", "linkman_id", "kcorp_name:客户|linkman_name:姓名|linkman_duty:职务|linkman_mobile:手机|linkman_tel:电话")
        {
            // The inner join hides contacts whose customer row does not exist.
            select = "select a.*, b.kcorp_name, b.kcorp_man from x_linkman a join x_kcorp b on b.kcorp_id = a.linkman_kcorp";
            search = "b.kcorp_name, a.linkman_name, a.linkman_mobile";
            s_add = s_edit = s_del = Login.s_editkcorp;
            s_print = Login.s_printkcorp;
        }

        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            return Kcorp_listFrm.KcorpScope("b.kcorp_man");
        }

        protected override EditFrm Dialog(int id)
        {
            return new LinkmanFrm(id);
        }
    }

    /// <summary>联系人: a contact of a customer.</summary>
    public class LinkmanFrm : EditFrm
    {
        public LinkmanFrm(int id) : base("联系人", "x_linkman", "linkman_id", id)
        {
            // This query has no scope condition, so the picker offers every customer by name.
            ChoiceField("linkman_kcorp", "客户：", Items("select kcorp_id, kcorp_name from x_kcorp order by kcorp_name"));
            TextField("linkman_name", "姓名：");
            TextField("linkman_duty", "职务：");
            TextField("linkman_mobile", "手机：");
            TextField("linkman_tel", "电话：");
            Done();
        }

        protected override bool Check()
        {
            // The name is trimmed, so a name made only of spaces fails like an empty one.
            if (Value(Controls["linkman_kcorp"]) != null && Controls["linkman_name"].Text.Trim() != "") return true;
            MessageBox.Show("请选择客户并填写姓名!");
            return false;
        }
    }
}
