namespace DRAVOTRO
{
    /// <summary>售后服务类型 (x_servicesort).</summary>
    public class Servicesort_listFrm : API.CodeFrm
    {
        public Servicesort_listFrm() : base("售后服务类型", "servicesort", Login.s_servicesort) { }
    }
}
