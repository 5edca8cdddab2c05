/*
 * Lists service records joined to their customer, product, type and handler, with a readable state
 * name, and limits the rows by Kcorp_listFrm.KcorpScope on the customer's owner. Select and
 * Columns are public so the dispatch list can show the same rows.
 */
namespace DRAVOTRO
{
    /// <summary>售后服务: the after-sale service records.</summary>
    public class Service_listFrm : API.ListFrm
    {
        /// <summary>
        /// The inner join to x_kcorp drops services whose customer row is gone; state '1' reads
        /// 已派单, '2' reads 已完成, and anything else, null included, reads 未处理.
        /// </summary>
        public const string Select = "select a.*, b.kcorp_name, b.kcorp_man, p.pro_name, t.servicesort_name, s.staff_name,"
            + " case a.service_state when '1' then '已派单' when '2' then '已完成' else '未处理' end as state_name from x_service a join x_kcorp b on b.kcorp_id = a.service_kcorp"
            + " left join x_product p on p.pro_id = a.service_pro left join x_servicesort t on t.servicesort_id = a.service_sort left join x_staff s on s.staff_id = a.service_man";
        public const string Columns = "kcorp_name:客户|pro_name:货品|servicesort_name:服务类型|service_content:服务内容|service_date:日期|state_name:状态|staff_name:处理人";

        public Service_listFrm() : base("售后服务", "x_service", "service_id", Columns)
        {
            select = Select;
            search = "b.kcorp_name, p.pro_name, a.service_content";
            s_add = Login.s_addservice;
            s_edit = Login.s_editservice;
            s_del = Login.s_delservice;
            s_print = Login.s_printservice;
        }

        /// <summary>
        /// args is left untouched; the condition uses b.kcorp_man, the alias from Select.
        /// </summary>
        protected override string Filter(System.Collections.Generic.List<object> args)
        {
            return Kcorp_listFrm.KcorpScope("b.kcorp_man");
        }

        protected override API.EditFrm Dialog(int id)
        {
            return new ServiceFrm(id, "", "");
        }
    }
}
