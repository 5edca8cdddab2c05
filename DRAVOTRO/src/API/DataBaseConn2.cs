using System.Data;

namespace DRAVOTRO.API
{
    /// <summary>
    /// The list of trial databases (x_try) that DataFrm offers. It lives in its own database, named
    /// by the Sys.XML setting TryConn; db/setup.sh creates a local one.
    /// </summary>
    public class DataBaseConn2 : DataBaseConn
    {
        protected override string Target()
        {
            return Settings().SelectSingleNode("TryConn").InnerText.Trim();
        }

        public DataSet getDS2(string sql, string table)
        {
            DataSet ds = getDS(sql);
            ds.Tables[0].TableName = table;
            return ds;
        }
    }
}
