/*
 * Code-list form for cities, with a city_area column labelled 所属地区.
 */
namespace DRAVOTRO
{
    /// <summary>城市设置 (x_city).</summary>
    public class City_listFrm : API.CodeFrm
    {
        public City_listFrm() : base("城市设置", "city", Login.s_city, "city_area:所属地区:area") { }
    }
}
