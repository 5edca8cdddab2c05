namespace DRAVOTRO
{
    /// <summary>行业设置 (x_industry).</summary>
    public class Industry_listFrm : API.CodeFrm
    {
        /// <summary>
        /// The table is x_industry, gated by Login.s_industry.
        /// </summary>
        public Industry_listFrm() : base("行业设置", "industry", Login.s_industry) { }
    }
}
