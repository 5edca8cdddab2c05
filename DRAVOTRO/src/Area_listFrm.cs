/*
 * Code-list form for provinces and regions, gated by Login.s_area.
 */
namespace DRAVOTRO
{
    /// <summary>省/地区设置 (x_area).</summary>
    public class Area_listFrm : API.CodeFrm
    {
        public Area_listFrm() : base("省/地区设置", "area", Login.s_area) { }
    }
}
