/*
 * Edits one supplier row of x_corp (id 0 adds a new one) and refuses to save one without a name.
 */
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>供应商: adds (0) or edits a supplier.</summary>
    public class CorpFrm : API.EditFrm
    {
        public CorpFrm(int corp_id, int sort) : base(corp_id == 0 ? "新增供应商" : "供应商资料", "x_corp", "corp_id", corp_id)
        {
            TextField("corp_name", "供应商名称：");
            TextField("corp_linkman", "联系人：");
            TextField("corp_mobile", "手机：");
            TextField("corp_tel", "电话：");
            TextField("corp_add", "地址：");
            TextField("corp_bank", "开户银行：");
            TextField("corp_account", "账号：");
            TextField("corp_remark", "备注：");
            Done();
        }

        protected override bool Check()
        {
            // Only the name is required. Because of Trim, a name made only of spaces counts as
            // empty.
            if (Controls["corp_name"].Text.Trim() != "") return true;
            MessageBox.Show("请填写供应商名称!");
            return false;
        }
    }
}
