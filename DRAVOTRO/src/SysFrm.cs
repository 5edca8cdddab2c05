/*
 * Edits settings row 1 of x_sys with numeric text fields and four two-choice fields. Check accepts
 * the form only when the tax rate is a non-negative decimal and every field in numbers holds a
 * non-negative integer.
 */
using System.Linq;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>基本配置: the settings row x_sys s_id=1, which the next login loads.</summary>
    public class SysFrm : EditFrm
    {
        /// <summary>
        /// These fields must be whole numbers. The tax rate is left out because it may have
        /// decimals.
        /// </summary>
        static readonly string[] numbers = { "s_amountxsw", "s_pricexsw", "s_buyflow", "s_saleflow", "s_kcorpbigamount" };

        public SysFrm() : base("基本配置", "x_sys", "s_id", 1)
        {
            TextField("s_taxrate", "税率(%)：");
            TextField("s_amountxsw", "数量小数位：");
            TextField("s_pricexsw", "单价小数位：");
            TextField("s_buyflow", "采购流程：");
            TextField("s_saleflow", "销售流程：");
            TextField("s_kcorpbigamount", "客户信用额度：");
            ChoiceField("s_fstock", "负库存：", new ListItem("0", "不允许"), new ListItem("1", "允许"));
            ChoiceField("s_updateprice", "更新参考价：", new ListItem("0", "否"), new ListItem("1", "是"));
            // These two choice fields use 1 for off and 2 for on, unlike the 0/1 pairs above.
            ChoiceField("s_linkawoke", "跟踪提醒：", new ListItem("1", "关闭"), new ListItem("2", "开启"));
            ChoiceField("s_stoawoke", "补货提醒：", new ListItem("1", "关闭"), new ListItem("2", "开启"));
            Done();
        }

        protected override bool Check()
        {
            int n;
            decimal rate;
            // All stops at the first failing field. Example: 2.5 as a count of decimal places
            // fails int.TryParse, and -1 fails n >= 0.
            if (decimal.TryParse(Controls["s_taxrate"].Text, out rate) && rate >= 0 && numbers.All(c => int.TryParse(Controls[c].Text, out n) && n >= 0)) return true;
            MessageBox.Show("税率和各项数字不能为负，小数位等须为整数!");
            return false;
        }
    }
}
