/*
 * Sets the Enabled state of the main form's menu items from permission flags stored as static
 * strings on Login. A flag equal to "1" turns its item on, and any other value turns it off; the
 * method changes only Enabled, never Visible. Along the way it runs two reminder checks through
 * con.getDT, each a settings query on x_sys followed by a data query. When a check finds work due,
 * it opens the reminder by calling that menu item's click handler directly. The blocks run
 * strictly in sequence, so an item written more than once ends with the state set by its last
 * block.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DRAVOTRO.API;

namespace DRAVOTRO
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// 按角色对菜单进行权限分配
        /// </summary>
        private void checkrole()
        {
            // Each flag is compared with the literal "1" using string equality, so a null or empty
            // flag disables the item rather than throwing. The statics on Login must already be
            // filled in before this runs.
            if (Login.s_sms == "1")
            {
                this.tmsendsms.Enabled = true;
            }
            else
            {
                this.tmsendsms.Enabled = false;
            }
            if (Login.s_task == "1")
            {
                this.tmmycreatetask.Enabled = true;
            }
            else
            {
                this.tmmycreatetask.Enabled = false;
            }
            // The affair flag switches three items together, but tmxaffair is written again by the
            // s_xaffair block just below. Its final state therefore follows s_xaffair alone: with
            // s_affair "1" and s_xaffair "0", tmxaffair ends disabled.
            if (Login.s_affair == "1")
            {
                this.tmaffair.Enabled = true;
                this.tmmyaffair.Enabled = true;
                this.tmxaffair.Enabled = true;
            }
            else
            {
                this.tmaffair.Enabled = false;
                this.tmmyaffair.Enabled = false;
                this.tmxaffair.Enabled = false;
            }
            // This write comes after the s_affair block and decides the final state of tmxaffair.
            if (Login.s_xaffair == "1")
            {
                this.tmxaffair.Enabled = true;
            }
            else
            {
                this.tmxaffair.Enabled = false;
            }
            if (Login.s_staff == "1")
            {
                this.tmstaff.Enabled = true;
            }
            else
            {
                this.tmstaff.Enabled = false;
            }
            // Adding and viewing corp records use separate flags, s_addcorp and s_viewcorp, so
            // either item can be enabled without the other.
            if (Login.s_addcorp == "1")
            {
                this.tm_addcorp.Enabled = true;
            }
            else
            {
                this.tm_addcorp.Enabled = false;
            }
            if (Login.s_viewcorp == "1")
            {
                this.tm_corplist.Enabled = true;
            }
            else
            {
                this.tm_corplist.Enabled = false;
            }
            if (Login.s_addbuyorder == "1")
            {
                this.tm_buyorder.Enabled = true;
            }
            else
            {
                this.tm_buyorder.Enabled = false;
            }
            if (Login.s_addbuyq == "1")
            {
                this.tm_buyq.Enabled = true;
            }
            else
            {
                this.tm_buyq.Enabled = false;
            }
            if (Login.s_addbuyft == "1")
            {
                this.tm_buyft.Enabled = true;
            }
            else
            {
                this.tm_buyft.Enabled = false;
            }
            // The single flag s_addbuy drives both tm_buy and tm_buyout.
            if (Login.s_addbuy == "1")
            {
                this.tm_buy.Enabled = true;
                this.tm_buyout.Enabled = true;
            }
            else
            {
                this.tm_buy.Enabled = false;
                this.tm_buyout.Enabled = false;
            }
            if (Login.s_addkcorp == "1")
            {
                this.tmkcorp.Enabled = true;
            }
            else
            {
                this.tmkcorp.Enabled = false;
            }
            // s_viewkcorp grants both tmkcorplist and tmlinkmanlist; no separate flag exists for
            // tmlinkmanlist.
            if (Login.s_viewkcorp == "1")
            {
                this.tmkcorplist.Enabled = true;
                this.tmlinkmanlist.Enabled = true;
            }
            else
            {
                this.tmkcorplist.Enabled = false;
                this.tmlinkmanlist.Enabled = false;
            }
            // Besides enabling tmlink, this branch decides whether to pop up the follow-up
            // reminder at startup. Without s_viewlink equal to "1", neither query runs and no
            // reminder opens.
            if (Login.s_viewlink == "1")
            {
                this.tmlink.Enabled = true;

                // Reads the link reminder mode from the x_sys row with s_id 1. The Rows[0] access
                // below assumes that row exists; an empty result would throw
                // IndexOutOfRangeException.
                string sql = "select s_linkawoke from x_sys where s_id=1";
                DataTable dts = con.getDT(sql);

                // Filter text is appended after "where 1=1", so each fragment starts with "and".
                // Leaving it empty keeps links of every customer.
                string sqlwhere="";
                // Rolesort picks the data scope: "1" keeps all customers, "2" keeps those whose
                // kcorp_man is in Login.MainUids, and "3" keeps only those whose kcorp_man is
                // Login.MainUid. Any other value leaves the filter empty, which also keeps all.
                // Cases 2 and 3 additionally keep customers with kcorp_man 0.
                switch(Login.Rolesort)
                {
                    case "1": //全部客户
                        sqlwhere="";
                        break;
                    case "2": //部门客户
                        // MainUids goes straight inside the IN parentheses, so it must already be
                        // a comma-separated id list; for example "3,7,12" gives "in(3,7,12)", and
                        // an empty string would make the SQL invalid.
                        sqlwhere="and (b.kcorp_man in("+Login.MainUids+") or b.kcorp_man =0)";   
                        break;
                    case "3": //个人客户
                        // The single id is written as a quoted string literal, with any single
                        // quote doubled so the literal stays closed.
                        sqlwhere="and (b.kcorp_man='"+Convert.ToString((object)Login.MainUid).Replace("'", "''")+"' or b.kcorp_man =0)";
                        break;
                }

                // Selects links whose next contact date equals today's date formatted as
                // yyyy-MM-dd. A next date that is null or shorter than 8 characters is swapped for
                // a far-future sentinel, so blank dates never count as due. The left join keeps
                // links with no matching customer, but for roles 2 and 3 their null kcorp_man
                // fails the scope filter and they drop out.
                string sql1 = string.Format(@"select a.link_id from x_link a left join x_kcorp b on a.link_corp=b.kcorp_id where 1=1 "+sqlwhere+" and (SELECT CASE WHEN LEN(isnull(a.link_nextdate,'')) <8 then '9999-12-31' else a.link_nextdate end )='{0}' order by a.link_id asc", Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")).ToString("yyyy-MM-dd"));
                DataTable dtl = con.getDT(sql1);
                // The reminder opens automatically only when the mode is "2" and at least one link
                // is due; otherwise the user opens it from the menu.
                if (dts.Rows[0][0].ToString() == "2" && dtl.Rows.Count != 0)
                {
                   // The click handler is invoked with a null sender and null event args, so it
                   // must not depend on them. It runs before any of the menu items further down
                   // have been updated.
                   this.tmlinkawoke_Click(null, null);
                }

            }
            else
            {
                this.tmlink.Enabled = false;
            }
            if (Login.s_addquote == "1")
            {
                this.tmquote.Enabled = true;
            }
            else
            {
                this.tmquote.Enabled = false;
            }
            if (Login.s_addsaleorder == "1")
            {
                this.tmsaleorder.Enabled = true;
            }
            else
            {
                this.tmsaleorder.Enabled = false;
            }
            if (Login.s_addsaleft == "1")
            {
                this.tmsaleft.Enabled = true;
            }
            else
            {
                this.tmsaleft.Enabled = false;
            }
            if (Login.s_vieworderzz == "1")
            {
                this.tmorderzz.Enabled = true;
            }
            else
            {
                this.tmorderzz.Enabled = false;
            }
            if (Login.s_addsale == "1")
            {
                this.tmsale.Enabled = true;
            }
            else
            {
                this.tmsale.Enabled = false;
            }
            if (Login.s_addservice == "1")
            {
                this.tmservice.Enabled = true;
            }
            else
            {
                this.tmservice.Enabled = false;
            }
            if (Login.s_servicepd == "1")
            {
                this.tmhandlelist.Enabled = true;
            }
            else
            {
                this.tmhandlelist.Enabled = false;
            }
            if (Login.s_addreqpro == "1")
            {
                this.tmreqpro.Enabled = true;
            }
            else
            {
                this.tmreqpro.Enabled = false;
            }
            if (Login.s_addoutpro == "1")
            {
                this.tmoutpro.Enabled = true;
            }
            else
            {
                this.tmoutpro.Enabled = false;
            }
            if (Login.s_addstomove == "1")
            {
                this.tmstomove.Enabled = true;
            }
            else
            {
                this.tmstomove.Enabled = false;
            }
            if (Login.s_addupdateprice == "1")
            {
                this.tmupdateprice.Enabled = true;
            }
            else
            {
                this.tmupdateprice.Enabled = false;
            }
            if (Login.s_addassemble == "1")
            {
                this.tmassemble.Enabled = true;
            }
            else
            {
                this.tmassemble.Enabled = false;
            }
            if (Login.s_adddismantle == "1")
            {
                this.tmdismantle.Enabled = true;
            }
            else
            {
                this.tmdismantle.Enabled = false;
            }
            // The flag s_addstobad controls the item named tmprobad, so search by flag rather than
            // by menu name.
            if (Login.s_addstobad == "1")
            {
                this.tmprobad.Enabled = true;
            }
            else
            {
                this.tmprobad.Enabled = false;
            }
            if (Login.s_addstocheck == "1")
            {
                this.tmstocheck.Enabled = true;
            }
            else
            {
                this.tmstocheck.Enabled = false;
            }
            if (Login.s_addstootherin == "1")
            {
                this.tmotherstockin.Enabled = true;
            }
            else
            {
                this.tmotherstockin.Enabled = false;
            }
            if (Login.s_addstootherout == "1")
            {
                this.tmotherstockout.Enabled = true;
            }
            else
            {
                this.tmotherstockout.Enabled = false;
            }
            // Uses the same pattern as the link reminder: enable the stock warning item, then
            // auto-open it when the x_sys setting s_stoawoke is "2" and any stock row is short.
            if (Login.s_stoawoke == "1")
            {
                // The item is enabled before the click call below, so the warning opens from an
                // active menu entry.
                this.tmstoawoke.Enabled = true;
                // Reads the stock reminder mode from the same x_sys row with s_id 1, and likewise
                // assumes that row exists.
                string sql = "select s_stoawoke from x_sys where s_id=1";
                DataTable dts = con.getDT(sql);
                // For each product and warehouse row in x_prostock, compares the lower limit
                // pro_loweramount with the balance pro_jcamount taken from the newest
                // x_proinoutitem row (highest item_id). That balance is cast to a decimal whose
                // scale is Login.s_pricexsw, so the setting must be a number. Rows are kept when
                // the limit exceeds the balance, and camount is balance minus limit: a limit of 10
                // with a balance of 4 is listed with camount -6, while a balance of 10 is not
                // listed. With no in/out row the subquery yields NULL, the comparison is unknown,
                // and the row is left out.
                string sqlwhere = string.Format(@"select *,camount=jcamountsum-loweramountsum from (select a.pro_id,a.pro_stock,a.pro_loweramount as loweramountsum,b.pro_code,b.pro_spec,b.pro_name,(select top 1 proitem_unit from x_proitem where proitem_pro=a.pro_id and (proitem_rate='1' or proitem_rate='1.0000')) prounit,(select top 1 isnull(convert(decimal(18," + Login.s_pricexsw + "),pro_jcamount),0) from x_proinoutitem  where 1=1 and pro_id=a.pro_id and pro_stock=a.pro_stock order by item_id desc)  as jcamountsum from x_prostock a left join x_product b on a.pro_id=b.pro_id where 1=1)t where loweramountsum>jcamountsum", new object[0]);
                DataTable dts1 = this.con.getDT(sqlwhere);
                // The warning opens automatically only for mode "2" with at least one short row.
                if (dts.Rows[0][0].ToString() == "2" && dts1.Rows.Count != 0)
                {
                    // As with the link reminder, the handler is called with null arguments, before
                    // the menu items below are updated.
                    this.tmstoawoke_Click(null, null);
                }
 
            }
            else
            {
                this.tmstoawoke.Enabled = false;
            }
            if (Login.s_addpayment == "1")
            {
                this.tmpayment.Enabled = true;
            }
            else
            {
                this.tmpayment.Enabled = false;
            }
            if (Login.s_addcollection == "1")
            {
                this.tm_collection.Enabled = true;
            }
            else
            {
                this.tm_collection.Enabled = false;
            }
            if (Login.s_addcv == "1")
            {
                this.tmcv.Enabled = true;
            }
            else
            {
                this.tmcv.Enabled = false;
            }
            if (Login.s_addincome == "1")
            {
                this.tmincome.Enabled = true;
            }
            else
            {
                this.tmincome.Enabled = false;
            }
            if (Login.s_addpayout == "1")
            {
                this.tmpayout.Enabled = true;
            }
            else
            {
                this.tmpayout.Enabled = false;
            }
            if (Login.s_addbankinout == "1")
            {
                this.tmbankinout.Enabled = true;
            }
            else
            {
                this.tmbankinout.Enabled = false;
            }
            if (Login.s_gzbase == "1")
            {
                this.tmgzbase.Enabled = true;
            }
            else
            {
                this.tmgzbase.Enabled = false;
            }
            if (Login.s_jjgz == "1")
            {
                this.tmjjgz.Enabled = true;
            }
            else
            {
                this.tmjjgz.Enabled = false;
            }
            if (Login.s_jsgz == "1")
            {
                this.tmjsgz.Enabled = true;
            }
            else
            {
                this.tmjsgz.Enabled = false;
            }
            if (Login.s_incometax == "1")
            {
                this.tmincometax.Enabled = true;
            }
            else
            {
                this.tmincometax.Enabled = false;
            }
            if (Login.s_gz == "1")
            {
                this.tmgz.Enabled = true;
            }
            else
            {
                this.tmgz.Enabled = false;
            }
            // The flag s_gzff drives the item tmgzzf, whose name differs from the flag's.
            if (Login.s_gzff == "1")
            {
                this.tmgzzf.Enabled = true;
            }
            else
            {
                this.tmgzzf.Enabled = false;
            }

            // Each of the four buy-order variants (corp, pro, man and item) has its own flag, so
            // they can be granted independently.
            if (Login.s_corpbuyorder == "1")
            {
                this.tmcorpbuyorder.Enabled = true;
            }
            else
            {
                this.tmcorpbuyorder.Enabled = false;
            }
            if (Login.s_probuyorder == "1")
            {
                this.tmprobuyorder.Enabled = true;
            }
            else
            {
                this.tmprobuyorder.Enabled = false;
            }
            if (Login.s_manbuyorder == "1")
            {
                this.tmmanbuyorder.Enabled = true;
            }
            else
            {
                this.tmmanbuyorder.Enabled = false;
            }
            if (Login.s_itembuyorder == "1")
            {
                this.tmbuyorderitem.Enabled = true;
            }
            else
            {
                this.tmbuyorderitem.Enabled = false;
            }

            // Each buy variant likewise has its own flag, parallel to the buy-order group above.
            if (Login.s_corpbuy == "1")
            {
                this.tmcorpbuy.Enabled = true;
            }
            else
            {
                this.tmcorpbuy.Enabled = false;
            }
            if (Login.s_probuy == "1")
            {
                this.tmprobuy.Enabled = true;
            }
            else
            {
                this.tmprobuy.Enabled = false;
            }
            if (Login.s_manbuy == "1")
            {
                this.tmmanbuy.Enabled = true;
            }
            else
            {
                this.tmmanbuy.Enabled = false;
            }
            if (Login.s_itembuy == "1")
            {
                this.tmbuyitem.Enabled = true;
            }
            else
            {
                this.tmbuyitem.Enabled = false;
            }

            if (Login.s_kcorpsaleorder == "1")
            {
                this.tmkcorpsaleorder.Enabled = true;
            }
            else
            {
                this.tmkcorpsaleorder.Enabled = false;
            }
            if (Login.s_prosaleorder == "1")
            {
                this.tmprosaleorder.Enabled = true;
            }
            else
            {
                this.tmprosaleorder.Enabled = false;
            }
            if (Login.s_mansaleorder == "1")
            {
                this.tmmansaleorder.Enabled = true;
            }
            else
            {
                this.tmmansaleorder.Enabled = false;
            }
            if (Login.s_itemsaleorder == "1")
            {
                this.tmsaleorderitem.Enabled = true;
            }
            else
            {
                this.tmsaleorderitem.Enabled = false;
            }

            if (Login.s_kcorpsale == "1")
            {
                this.tmkcorpsale.Enabled = true;
            }
            else
            {
                this.tmkcorpsale.Enabled = false;
            }
            if (Login.s_prosale == "1")
            {
                this.tmprosale.Enabled = true;
            }
            else
            {
                this.tmprosale.Enabled = false;
            }
            if (Login.s_mansale == "1")
            {
                this.tmmansale.Enabled = true;
            }
            else
            {
                this.tmmansale.Enabled = false;
            }
            if (Login.s_itemsale == "1")
            {
                this.tmsaleitem.Enabled = true;
            }
            else
            {
                this.tmsaleitem.Enabled = false;
            }


            // Each profit item is governed by its own flag; none depends on the sale or sale-order
            // flags above.
            if (Login.s_kcorpprofit == "1")
            {
                this.tmkcorpprofit.Enabled = true;
            }
            else
            {
                this.tmkcorpprofit.Enabled = false;
            }
            if (Login.s_proprofit == "1")
            {
                this.tmproprofit.Enabled = true;
            }
            else
            {
                this.tmproprofit.Enabled = false;
            }
            if (Login.s_manprofit == "1")
            {
                this.tmmanprofit.Enabled = true;
            }
            else
            {
                this.tmmanprofit.Enabled = false;
            }
            if (Login.s_saleprofit == "1")
            {
                this.tmsaleprofit.Enabled = true;
            }
            else
            {
                this.tmsaleprofit.Enabled = false;
            }

            if (Login.s_comprofit == "1")
            {
                this.tmcomprofit.Enabled = true;
            }
            else
            {
                this.tmcomprofit.Enabled = false;
            }
            if (Login.s_itemprofit == "1")
            {
                this.tmprofititem.Enabled = true;
            }
            else
            {
                this.tmprofititem.Enabled = false;
            }
            if (Login.s_yhzq == "1")
            {
                this.tmyhzq.Enabled = true;
            }
            else
            {
                this.tmyhzq.Enabled = false;
            }
            if (Login.s_zmstockshow == "1")
            {
                this.tmzmstockshow.Enabled = true;
            }
            else
            {
                this.tmzmstockshow.Enabled = false;
            }
            if (Login.s_zmstockitem == "1")
            {
                this.tmzmstockitem.Enabled = true;
            }
            else
            {
                this.tmzmstockitem.Enabled = false;
            }
            // The flag s_stockfb drives the item tmstockfc; the names differ in their last letter.
            if (Login.s_stockfb == "1")
            {
                this.tmstockfc.Enabled = true;
            }
            else
            {
                this.tmstockfc.Enabled = false;
            }
            if (Login.s_stockpc == "1")
            {
                this.tmstockpc.Enabled = true;
            }
            else
            {
                this.tmstockpc.Enabled = false;
            }
            if (Login.s_Quadate == "1")
            {
                this.tmquadate.Enabled = true;
            }
            else
            {
                this.tmquadate.Enabled = false;
            }
            // Repeats the s_stoawoke check without the queries, giving tmstoawoke the same state
            // it received above.
            if (Login.s_stoawoke == "1")
            {
                this.tmstoawoke.Enabled = true;
            }
            else
            {
                this.tmstoawoke.Enabled = false;
            }
            if (Login.s_paymentsum == "1")
            {
                this.tmpaymentsum.Enabled = true;
            }
            else
            {
                this.tmpaymentsum.Enabled = false;
            }
            if (Login.s_paymentitem == "1")
            {
                this.tmpaymentitem.Enabled = true;
            }
            else
            {
                this.tmpaymentitem.Enabled = false;
            }
            if (Login.s_collectionsum == "1")
            {
                this.tmcollectionsum.Enabled = true;
            }
            else
            {
                this.tmcollectionsum.Enabled = false;
            }
            if (Login.s_collectionitem == "1")
            {
                this.tmcollectionitem.Enabled = true;
            }
            else
            {
                this.tmcollectionitem.Enabled = false;
            }
            if (Login.s_yfitem == "1")
            {
                this.tmyfitem.Enabled = true;
            }
            else
            {
                this.tmyfitem.Enabled = false;
            }
            if (Login.s_ysitem == "1")
            {
                this.tmysitem.Enabled = true;
            }
            else
            {
                this.tmysitem.Enabled = false;
            }
            if (Login.s_dept == "1")
            {
                this.tmdept.Enabled = true;
            }
            else
            {
                this.tmdept.Enabled = false;
            }
            if (Login.s_staffsort == "1")
            {
                this.tmstaffsort.Enabled = true;
            }
            else
            {
                this.tmstaffsort.Enabled = false;
            }
            if (Login.s_prosort == "1")
            {
                this.tmprosort.Enabled = true;
            }
            else
            {
                this.tmprosort.Enabled = false;
            }
            // tmgunit is written here and again in an identical block further down. Both read
            // s_gunit, so the outcome is the same.
            if (Login.s_gunit == "1")
            {
                this.tmgunit.Enabled = true;
            }
            else
            {
                this.tmgunit.Enabled = false;
            }
            if (Login.s_pro == "1")
            {
                this.tmpro.Enabled = true;
            }
            else
            {
                this.tmpro.Enabled = false;
            }
            if (Login.s_stock == "1")
            {
                this.tmstock.Enabled = true;
            }
            else
            {
                this.tmstock.Enabled = false;
            }
            // The flag s_stockinit drives tmstocinitlist.
            if (Login.s_stockinit == "1")
            {
                this.tmstocinitlist.Enabled = true;
            }
            else
            {
                this.tmstocinitlist.Enabled = false;
            }
            if (Login.s_kcorpsort == "1")
            {
                this.tmkcorpsort.Enabled = true;
            }
            else
            {
                this.tmkcorpsort.Enabled = false;
            }
            if (Login.s_source == "1")
            {
                this.tmsource.Enabled = true;
            }
            else
            {
                this.tmsource.Enabled = false;
            }
            if (Login.s_industry == "1")
            {
                this.tmindustry.Enabled = true;
            }
            else
            {
                this.tmindustry.Enabled = false;
            }
            if (Login.s_area == "1")
            {
                this.tmarea.Enabled = true;
            }
            else
            {
                this.tmarea.Enabled = false;
            }
            if (Login.s_city == "1")
            {
                this.tmcity.Enabled = true;
            }
            else
            {
                this.tmcity.Enabled = false;
            }
            // This is the second write of tmgunit from s_gunit and matches the earlier block.
            if (Login.s_gunit == "1")
            {
                this.tmgunit.Enabled = true;
            }
            else
            {
                this.tmgunit.Enabled = false;
            }
            // From here some items use direct assignment, which is equivalent to the if/else
            // blocks: the item is enabled exactly when its flag equals "1". tmunit reads s_gunit,
            // the same flag as tmgunit.
            this.tmunit.Enabled = Login.s_gunit == "1";
            this.tmbom.Enabled = Login.s_bom == "1";
            this.tmgx.Enabled = Login.s_gx == "1";
            this.tmfarm.Enabled = Login.s_farm == "1";
            // tmcostsharelist is governed by s_viewcostshare.
            this.tmcostsharelist.Enabled = Login.s_viewcostshare == "1";
            this.tmjhxq.Enabled = Login.s_jhxq == "1";
            this.tmkcorprpt.Enabled = Login.s_kcorprpt == "1";
            this.tmmcount.Enabled = Login.s_mcount == "1";
            // The single flag s_conset drives both tmprodiy and tmkcorpdiy.
            if (Login.s_conset == "1")
            {
                this.tmprodiy.Enabled = true;
                this.tmkcorpdiy.Enabled = true;
            }
            else
            {
                this.tmprodiy.Enabled = false;
                this.tmkcorpdiy.Enabled = false;
            }
            if (Login.s_phase == "1")
            {
                this.tmphase.Enabled = true;
            }
            else
            {
                this.tmphase.Enabled = false;
            }
            if (Login.s_servicesort == "1")
            {
                this.tmservicesort.Enabled = true;
            }
            else
            {
                this.tmservicesort.Enabled = false;
            }
            if (Login.s_paysort == "1")
            {
                this.tmpaysort.Enabled = true;
            }
            else
            {
                this.tmpaysort.Enabled = false;
            }
            if (Login.s_bank == "1")
            {
                this.tmbank.Enabled = true;
            }
            else
            {
                this.tmbank.Enabled = false;
            }
            if (Login.s_gzx == "1")
            {
                this.tmgzx.Enabled = true;
            }
            else
            {
                this.tmgzx.Enabled = false;
            }
            if (Login.s_gzgs == "1")
            {
                this.tmgzgs.Enabled = true;
            }
            else
            {
                this.tmgzgs.Enabled = false;
            }
            if (Login.s_transort == "1")
            {
                this.tmtransort.Enabled = true;
            }
            else
            {
                this.tmtransort.Enabled = false;
            }
            if (Login.s_filesort == "1")
            {
                this.tmfilesort.Enabled = true;
            }
            else
            {
                this.tmfilesort.Enabled = false;
            }
            if (Login.s_applysort == "1")
            {
                this.tmapplysort.Enabled = true;
            }
            else
            {
                this.tmapplysort.Enabled = false;
            }
            if (Login.s_incomesort == "1")
            {
                this.tmincomesort.Enabled = true;
            }
            else
            {
                this.tmincomesort.Enabled = false;
            }
            if (Login.s_payoutsort == "1")
            {
                this.tmpayoutsort.Enabled = true;
            }
            else
            {
                this.tmpayoutsort.Enabled = false;
            }
            // s_sys drives tmbaseset, and the next block's s_logon drives tmlogonset.
            if (Login.s_sys == "1")
            {
                this.tmbaseset.Enabled = true;
            }
            else
            {
                this.tmbaseset.Enabled = false;
            }
            if (Login.s_logon == "1")
            {
                this.tmlogonset.Enabled = true;
            }
            else
            {
                this.tmlogonset.Enabled = false;
            }
            // tmsetrole follows the flag s_oper.
            if (Login.s_oper == "1")
            {
                this.tmsetrole.Enabled = true;
            }
            else
            {
                this.tmsetrole.Enabled = false;
            }
            if (Login.s_log == "1")
            {
                this.tmlog.Enabled = true;
            }
            else
            {
                this.tmlog.Enabled = false;
            }
            if (Login.s_com == "1")
            {
                this.tmcom.Enabled = true;
            }
            else
            {
                this.tmcom.Enabled = false;
            }
            // s_datarestore, s_databackup and s_databegin drive tmrestore, tmbackup and
            // tmDatabegin. After the last block the method returns with every item it touches set
            // from the current Login flags.
            if (Login.s_datarestore == "1")
            {
                this.tmrestore.Enabled = true;
            }
            else
            {
                this.tmrestore.Enabled = false;
            }
            if (Login.s_databackup == "1")
            {
                this.tmbackup.Enabled = true;
            }
            else
            {
                this.tmbackup.Enabled = false;
            }
            if (Login.s_databegin == "1")
            {
                this.tmDatabegin.Enabled = true;
            }
            else
            {
                this.tmDatabegin.Enabled = false;
            }
        }


    }
}
