/*
 * Resets business data. After a rights check and a yes/no question, it asks PostgreSQL for every
 * public table not named in keep. It then truncates them all in one statement and restarts their
 * identity sequences.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOTRO
{
    /// <summary>
    /// 系统初使化: empties the business tables (bills and their lines, the stock ledger, cash,
    /// payroll, plans, messages ...) and keeps settings, roles, staff, departments, products,
    /// warehouses, customers, suppliers and the code tables.
    /// </summary>
    public class DatabeginFrm : Form
    {
        /// <summary>
        /// A comma-separated list of tables that survive. Any public table whose name is missing
        /// here is emptied, so a table that must keep its data has to be listed.
        /// </summary>
        const string keep = "x_sys,x_setrole,x_staff,x_dept,x_company,x_log,x_df,x_product,x_proitem,x_prostock,x_stock,x_bom,x_kcorp,x_corp,x_linkman,"
            + "x_prosort,x_gunit,x_unit,x_gx,x_farm,x_staffsort,x_applysort,x_filesort,x_transportsort,x_paysort,x_bank,x_incomesort,x_payoutsort,"
            + "x_ksort,x_source,x_industry,x_area,x_city,x_phase,x_servicesort,x_gzx,x_incometax,x_gzbase";
        readonly API.DataBaseConn con = new API.DataBaseConn();

        public DatabeginFrm()
        {
            Text = "系统初使化";
            ClientSize = new Size(360, 110);
            StartPosition = FormStartPosition.CenterParent;
            Button btn_ok = new Button { Name = "btn_ok", Text = "初始化", Location = new Point(260, 70) };
            btn_ok.Click += btn_ok_Click;
            Controls.Add(new Label { Text = "清空所有单据、库存、账务、工资、计划和消息数据，\n保留设置、角色、员工、货品、仓库、客户和供应商。", Location = new Point(20, 20), AutoSize = true });
            Controls.Add(btn_ok);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (Login.s_databegin != "1") { MessageBox.Show("无相关权限!"); return; }
            if (MessageBox.Show("初始化将清空所有业务数据，确定吗？", "系统初使化", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // quote_ident quotes each name and string_agg joins them with commas. The array is
            // cast to object so it is passed as a single parameter compared with = any.
            string tables = con.getDT("select string_agg(quote_ident(tablename), ',') from pg_tables where schemaname = 'public' and not tablename = any(@p0)", (object)keep.Split(',')).Rows[0][0].ToString();
            // "restart identity" resets the sequences owned by the truncated tables' columns, so
            // new ids start over.
            con.getExec("truncate table " + tables + " restart identity");
            MessageBox.Show("系统初使化成功!");
        }
    }
}
