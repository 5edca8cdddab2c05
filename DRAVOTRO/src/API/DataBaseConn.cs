using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Npgsql;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 数据库连接: the database named by Sys.XML element 14 (DataFrm edits it). SQL without values is
    /// written for SQL Server and goes through the stand-in's rewrite; SQL that passes its values as
    /// parameters @p0, @p1, ... goes out as it is written. Errors propagate to the caller.
    /// </summary>
    public class DataBaseConn
    {
        /// <summary>The settings element of Sys.XML beside the exe (licenseInfo/main).</summary>
        public static XmlNode Settings()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.StartupPath, "Sys.XML"));
            return doc.SelectSingleNode("//licenseInfo/main");
        }

        /// <summary>The connection string this class connects with: Sys.XML element 14.</summary>
        protected virtual string Target()
        {
            return Settings().ChildNodes.Item(14).InnerText.Trim();
        }

        NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(Target());
            conn.Open();
            return conn;
        }

        NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(values == null ? TSqlRewrite.ToPostgres(sql) : sql, conn);
            if (values != null)
                for (int i = 0; i < values.Length; i++)
                    // Text goes out untyped, so the server reads it as the type of its column.
                    cmd.Parameters.Add(values[i] is string ? new NpgsqlParameter("p" + i, NpgsqlTypes.NpgsqlDbType.Unknown) { Value = values[i] }
                        : new NpgsqlParameter("p" + i, values[i] ?? DBNull.Value));
            return cmd;
        }

        public DataSet getDS(string sql)
        {
            return getDS(sql, null);
        }

        public DataSet getDS(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection conn = Open())
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(conn, sql, values)))
            {
                da.Fill(ds);
            }
            return ds;
        }

        public DataTable getDT(string sql)
        {
            return getDS(sql, null).Tables[0];
        }

        public DataTable getDT(string sql, params object[] values)
        {
            return getDS(sql, values).Tables[0];
        }

        public int getExec(string sql)
        {
            return getExec(sql, null);
        }

        public int getExec(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlCommand cmd = Command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>True when the database of the setting can be reached.</summary>
        public bool CheckConnection()
        {
            try
            {
                using (Open()) return true;
            }
            catch
            {
                return false;
            }
        }

        public bool checkConn()
        {
            return CheckConnection();
        }

        /// <summary>True when a form of that name is open.</summary>
        public bool CheckFormIsOpen(string name)
        {
            foreach (Form f in Application.OpenForms)
                if (f.Name == name) return true;
            return false;
        }
    }
}
