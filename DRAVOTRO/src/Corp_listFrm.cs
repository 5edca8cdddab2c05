/*
 * Lists suppliers with search over name, contact, phones and address. It gates add, edit, delete
 * and print by the login's supplier rights and edits a row in CorpFrm.
 */
namespace DRAVOTRO
{
    /// <summary>供应商管理: the suppliers.</summary>
    public class Corp_listFrm : API.ListFrm
    {
        public Corp_listFrm() : base("供应商管理", "x_corp", "corp_id", "corp_name:供应商名称|corp_linkman:联系人|corp_mobile:手机|corp_tel:电话|corp_add:地址|corp_bank:开户银行|corp_account:账号")
        {
            search = "a.corp_name, a.corp_linkman, a.corp_mobile, a.corp_tel, a.corp_add";
            s_add = Login.s_addcorp;
            s_edit = Login.s_editcorp;
            s_del = Login.s_delcorp;
            s_print = Login.s_printcorp;
        }

        protected override API.EditFrm Dialog(int id)
        {
            return new CorpFrm(id, 1);
        }
    }
}
