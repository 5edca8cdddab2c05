/*
 * Edits one after-sale service record on the edit-form base. Its choice fields load from
 * customers, products and service types, the operator is stamped only on insert, and Check
 * requires a chosen customer and non-blank content.
 */
using System;
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>售后服务: adds (0) or edits a service record (customer, product, type, content).</summary>
    public class ServiceFrm : EditFrm
    {
        public ServiceFrm(int service_id, string a1, string a2) : base("售后服务", "x_service", "service_id", service_id)
        {
            ListItem none = new ListItem("0", "");
            // The customer list gets no blank item, unlike the product and type lists, whose blank
            // item has the value 0.
            ChoiceField("service_kcorp", "客户：", Items("select kcorp_id, kcorp_name from x_kcorp order by kcorp_name"));
            // Products show their code and name joined by a space with the SQL || operator.
            ChoiceField("service_pro", "货品：", Items("select pro_id, pro_code || ' ' || pro_name from x_product order by pro_code", none));
            ChoiceField("service_sort", "服务类型：", Items("select servicesort_id, servicesort_name from x_servicesort order by 1", none));
            DateField("service_date", "日期：");
            TextField("service_content", "服务内容：", true);
            onInsert["service_oper"] = int.Parse(Login.MainUid);
            Done();
        }

        protected override bool Check()
        {
            if (Value(Controls["service_kcorp"]) != null && Controls["service_content"].Text.Trim() != "") return true;
            MessageBox.Show("请选择客户并填写服务内容!");
            return false;
        }
    }
}
