-- The database of DRAVOTRO on PostgreSQL, which stands in for the SQL Server its SQL was written
-- for. Loaded by setup.sh into an empty database.

-- T-SQL functions and operators that the program's SQL calls.
create function getdate() returns timestamp language sql as 'select localtimestamp(0)';
create function isnull(anycompatible, anycompatible) returns anycompatible language sql as 'select coalesce($1, $2)';
create function len(text) returns integer language sql as 'select length(rtrim($1))';
create function ltrim(integer) returns text language sql as 'select $1::text';
create operator + (leftarg = text, rightarg = text, function = textcat);

-- 部门: id and its parent (0 for the root).
create table x_dept (id serial primary key, dept_name varchar(50), dept_parent integer default 0);
create schema dbo;
-- A department and every department below it.
create function dbo.f_cid(integer) returns table (id integer) language sql as '
  with recursive d(id) as (select $1 union all select x.id from x_dept x join d on x.dept_parent = d.id)
  select id from d';

-- 角色及权限: every permission column holds "1" (allowed) or "0".
create table x_setrole (s_id serial primary key, s_sort varchar(10), s_name varchar(50));
do $$
declare c text;
begin
  foreach c in array string_to_array('s_viewcorp,s_addcorp,s_editcorp,s_delcorp,s_printcorp,s_viewbuyorder,s_addbuyorder,s_editbuyorder,s_delbuyorder,s_printbuyorder,s_tallybuyorder,s_notallybuyorder,s_viewbuy,s_addbuy,s_editbuy,s_delbuy,s_printbuy,s_tallybuy,s_notallybuy,s_viewkcorp,s_addkcorp,s_editkcorp,s_delkcorp,s_printkcorp,s_allotkcorp,s_viewlink,s_addlink,s_editlink,s_dellink,s_printlink,s_viewquote,s_addquote,s_editquote,s_delquote,s_printquote,s_tallyquote,s_notallyquote,s_viewsaleorder,s_addsaleorder,s_editsaleorder,s_delsaleorder,s_printsaleorder,s_tallysaleorder,s_notallysaleorder,s_viewsale,s_addsale,s_editsale,s_delsale,s_printsale,s_tallysale,s_notallysale,s_viewservice,s_addservice,s_editservice,s_delservice,s_printservice,s_servicepd,s_viewreqpro,s_addreqpro,s_editreqpro,s_delreqpro,s_printreqpro,s_tallyreqpro,s_notallyreqpro,s_viewoutpro,s_addoutpro,s_editoutpro,s_deloutpro,s_printoutpro,s_tallyoutpro,s_notallyoutpro,s_viewstomove,s_addstomove,s_editstomove,s_delstomove,s_printstomove,s_tallystomove,s_notallystomove,s_viewupdateprice,s_addupdateprice,s_editupdateprice,s_delupdateprice,s_printupdateprice,s_tallyupdateprice,s_notallyupdateprice,s_viewstobad,s_addstobad,s_editstobad,s_delstobad,s_printstobad,s_tallystobad,s_notallystobad,s_viewstocheck,s_addstocheck,s_editstocheck,s_delstocheck,s_printstocheck,s_tallystocheck,s_notallystocheck,s_viewassemble,s_addassemble,s_editassemble,s_delassemble,s_printassemble,s_tallyassemble,s_notallyassemble,s_viewdismantle,s_adddismantle,s_editdismantle,s_deldismantle,s_printdismantle,s_tallydismantle,s_notallydismantle,s_viewstootherin,s_addstootherin,s_editstootherin,s_delstootherin,s_printstootherin,s_tallystootherin,s_notallystootherin,s_viewstootherout,s_addstootherout,s_editstootherout,s_delstootherout,s_printstootherout,s_tallystootherout,s_notallystootherout,s_viewstoinout,s_addstoinout,s_editstoinout,s_delstoinout,s_printstoinout,s_tallystoinout,s_notallystoinout,s_viewmadeplan,s_addmadeplan,s_editmadeplan,s_delmadeplan,s_printmadeplan,s_tallymadeplan,s_notallymadeplan,s_mcount,s_viewmadeprocess,s_addmadeprocess,s_editmadeprocess,s_delmadeprocess,s_printmadeprocess,s_tallymadeprocess,s_notallymadeprocess,s_viewmadeprocessy,s_addmadeprocessy,s_editmadeprocessy,s_delmadeprocessy,s_printmadeprocessy,s_tallymadeprocessy,s_notallymadeprocessy,s_viewmadeacc,s_addmadeacc,s_editmadeacc,s_delmadeacc,s_printmadeacc,s_tallymadeacc,s_notallymadeacc,s_viewmadein,s_addmadein,s_editmadein,s_delmadein,s_printmadein,s_tallymadein,s_notallymadein,s_viewcostshare,s_addcostshare,s_editcostshare,s_delcostshare,s_printcostshare,s_tallycostshare,s_notallycostshare,s_viewcollection,s_addcollection,s_editcollection,s_delcollection,s_printcollection,s_tallycollection,s_notallycollection,s_viewpayment,s_addpayment,s_editpayment,s_delpayment,s_printpayment,s_tallypayment,s_notallypayment,s_viewcv,s_addcv,s_editcv,s_delcv,s_printcv,s_tallycv,s_notallycv,s_viewincome,s_addincome,s_editincome,s_delincome,s_printincome,s_tallyincome,s_notallyincome,s_viewpayout,s_addpayout,s_editpayout,s_delpayout,s_printpayout,s_tallypayout,s_notallypayout,s_viewbankinout,s_addbankinout,s_editbankinout,s_delbankinout,s_printbankinout,s_tallybankinout,s_notallybankinout,s_gzbase,s_jjgz,s_jsgz,s_tcgz,s_jcgz,s_gz,s_tallygz,s_gzff,s_file,s_sms,s_viewsms,s_mail,s_task,s_affair,s_xaffair,s_news,s_staff,s_corpbuyorder,s_probuyorder,s_manbuyorder,s_itembuyorder,s_corpbuy,s_probuy,s_manbuy,s_itembuy,s_kcorpsaleorder,s_prosaleorder,s_mansaleorder,s_itemsaleorder,s_kcorpsale,s_prosale,s_mansale,s_itemsale,s_kcorpprofit,s_proprofit,s_manprofit,s_itemprofit,s_kcorprpt,s_zmstockshow,s_zmstockitem,s_stockshow,s_stockitem,s_stockfb,s_stockpc,s_quadate,s_stoawoke,s_maderate,s_madeprocessitem,s_servicefk,s_madeyl,s_madecost,s_collectionsum,s_collectionitem,s_paymentsum,s_paymentitem,s_dept,s_staffsort,s_prosort,s_gunit,s_pro,s_stock,s_stockinit,s_kcorpsort,s_source,s_industry,s_area,s_city,s_phase,s_servicesort,s_bom,s_gx,s_farm,s_paysort,s_bank,s_gzx,s_gzgs,s_jcx,s_incometax,s_transort,s_filesort,s_applysort,s_incomesort,s_payoutsort,s_sys,s_logon,s_oper,s_log,s_designrpt,s_com,s_databegin,s_conset,s_corpqk,s_kcorpqk,s_cost,s_servicepj,s_gcorplinkinfo,s_yfitem,s_ysitem,s_proglx,s_yhzq,s_jhxq,s_viewbuyft,s_addbuyft,s_editbuyft,s_delbuyft,s_printbuyft,s_tallybuyft,s_notallybuyft,s_viewsaleft,s_addsaleft,s_editsaleft,s_delsaleft,s_printsaleft,s_tallysaleft,s_notallysaleft,s_saleprofit,s_comprofit,s_viewbuyq,s_addbuyq,s_editbuyq,s_delbuyq,s_printbuyq,s_tallybuyq,s_notallybuyq,s_vieworderzz,s_databackup,s_datarestore,s_updateorderzz', ',') loop
    execute format('alter table x_setrole add column %I varchar(1) default ''0''', c);
  end loop;
end $$;

create table x_staff (staff_id serial primary key, staff_name varchar(50), staff_dept integer, logonname varchar(50) default '',
  staff_password varchar(50) default '', staff_role integer default 0, staff_sort integer default 0, staff_sex varchar(10),
  staff_phone varchar(50), staff_mobile varchar(50));
create table x_company (c_id serial primary key, c_endtime varchar(200), c_ip varchar(50), c_database varchar(50),
  c_user varchar(50), c_ktcode varchar(50), c_yfs varchar(200));
create table x_log (l_id serial primary key, l_loginname varchar(50), l_logintime varchar(20), l_loginrole varchar(50),
  l_loginmach varchar(100), l_logincpu varchar(200));
create table x_sys (s_id integer primary key, s_taxrate varchar(10), s_amountxsw integer, s_pricexsw integer,
  s_buyflow integer, s_saleflow integer, s_kcorpbigamount integer, s_fstock integer, s_updateprice integer,
  s_linkawoke varchar(1), s_stoawoke varchar(1), s_comname varchar(100), s_comadd varchar(200), s_comtel varchar(50),
  s_comfax varchar(50), s_combank varchar(100), s_comtax varchar(50));
-- 月结: the closed months (yyyy-MM); 自定义列: the names of the custom columns diy1..diy5 of x_kcorp and x_product.
create table x_mcount (mcount_id serial primary key, mcount_month varchar(7), mcount_man integer, mcount_time varchar(20));
create table x_df (df_id serial primary key, df_sort varchar(10), df_no integer, df_name varchar(50));
create table x_kcorp (kcorp_id serial primary key, kcorp_name varchar(100), kcorp_man integer default 0,
  kcorp_add varchar(200), kcorp_mobile varchar(50), kcorp_linkman varchar(50), kcorp_sort integer default 0,
  kcorp_source integer default 0, kcorp_industry integer default 0, kcorp_area integer default 0, kcorp_city integer default 0,
  kcorp_zq integer default 0, kcorp_addtime varchar(20), kcorp_diy1 varchar(100), kcorp_diy2 varchar(100),
  kcorp_diy3 varchar(100), kcorp_diy4 varchar(100), kcorp_diy5 varchar(100));
create table x_link (link_id serial primary key, link_corp integer, link_nextdate varchar(20), link_phase integer default 0,
  link_content text, link_date varchar(20), link_man integer);
-- 供应商, 联系人, 要货需求, 售后服务 (state 0 new, 1 dispatched to service_man, 2 done).
create table x_corp (corp_id serial primary key, corp_name varchar(100), corp_linkman varchar(50), corp_mobile varchar(50),
  corp_tel varchar(50), corp_add varchar(200), corp_bank varchar(100), corp_account varchar(50), corp_remark varchar(200));
create table x_linkman (linkman_id serial primary key, linkman_kcorp integer, linkman_name varchar(50), linkman_duty varchar(50),
  linkman_mobile varchar(50), linkman_tel varchar(50));
create table x_kcorpjh (kcorpjh_id serial primary key, kcorpjh_kcorp integer, kcorpjh_pro integer, kcorpjh_amount numeric(18,4),
  kcorpjh_date varchar(20), kcorpjh_remark varchar(200));
create table x_service (service_id serial primary key, service_kcorp integer, service_pro integer default 0, service_sort integer default 0,
  service_content text, service_date varchar(20), service_state varchar(1) default '0', service_man integer default 0, service_oper integer);
create table x_product (pro_id serial primary key, pro_code varchar(50), pro_name varchar(100), pro_spec varchar(100),
  pro_sort integer default 0, pro_gunit integer default 0, pro_price numeric(18,4) default 0,
  pro_diy1 varchar(100), pro_diy2 varchar(100), pro_diy3 varchar(100), pro_diy4 varchar(100), pro_diy5 varchar(100));
create table x_proitem (proitem_id serial primary key, proitem_pro integer, proitem_unit varchar(20), proitem_rate numeric(18,4));
create table x_prostock (prostock_id serial primary key, pro_id integer, pro_stock integer, pro_loweramount numeric(18,4));
-- 出入库明细: the stock ledger (API.Ledger), with the balance after each line.
create table x_proinoutitem (item_id serial primary key, pro_id integer, pro_stock integer, pro_jcamount numeric(18,4),
  item_sort varchar(20), item_code varchar(50), item_date varchar(20), item_pcode varchar(50) default '',
  item_begintime varchar(20) default '', item_endtime varchar(20) default '', item_amount numeric default 0,
  item_price numeric default 0, item_money numeric default 0, pro_jcmoney numeric default 0);
-- 代码表: x_<thing> (thing_id, thing_name), as API.CodeFrm edits them; bank and city have one more column.
do $$
declare t text;
begin
  foreach t in array string_to_array('prosort,gunit,unit,gx,farm,staffsort,applysort,filesort,transportsort,paysort,bank,incomesort,payoutsort,ksort,source,industry,area,city,phase,servicesort', ',') loop
    execute format('create table %I (%I serial primary key, %I varchar(100))', 'x_' || t, t || '_id', t || '_name');
  end loop;
end $$;
alter table x_bank add column bank_account varchar(50);
alter table x_city add column city_area integer;
-- 仓库, 货品库存初使化 (each row posted to the ledger as kind QC), 物料清单 (a part of a product).
create table x_stock (stock_id serial primary key, stock_name varchar(100), stock_add varchar(200), stock_remark varchar(200));
create table x_stockinit (stockinit_id serial primary key, stockinit_pro integer, stockinit_stock integer,
  stockinit_amount numeric(18,4), stockinit_price numeric(18,4), stockinit_date varchar(20));
create table x_bom (bom_id serial primary key, bom_pro integer, bom_part integer, bom_amount numeric(18,4));
create table x_plan (plan_id serial primary key, plan_name varchar(100), plan_oper integer, plan_sort varchar(10),
  plan_content text, plan_begintime varchar(20), plan_endtime varchar(20), plan_addtime varchar(20), plan_zj text);
-- 计划评阅: the reviews of a plan.
create table x_planpy (planpy_id serial primary key, plan_id integer, planpy_content text, planpy_oper integer, planpy_time varchar(20));
create table x_insms (insms_id serial primary key, insms_state varchar(10), insms_toman integer, insms_fromman integer,
  insms_content text, insms_sendtime varchar(20));
-- 单据 (API.BillFrm): x_<bill> with its header, partner (<bill>_kcorp a customer, <bill>_corp a supplier) and tally
-- state, and its lines in x_<bill>item.
do $$
declare b text[];
begin
  foreach b slice 1 in array array[['quote','kcorp'],['saleorder','kcorp'],['sale','kcorp'],['saleft','kcorp'],['buyq','kcorp'],['buyorder','corp'],['buy','corp'],['buyft','kcorp'],['reqpro','farm'],['outpro','farm'],['stomove','kcorp'],['updateprice','kcorp'],['stobad','kcorp'],['stocheck','kcorp'],['assemble','kcorp'],['dismantle','kcorp'],['stootherin','kcorp'],['stootherout','kcorp'],['stoinout','kcorp'],['collection','kcorp'],['payment','corp'],['cv','kcorp'],['income','kcorp'],['payout','kcorp'],['bankinout','kcorp']] loop
    execute format('create table %1$I (%2$s_id serial primary key, %2$s_code varchar(50), %2$s_date varchar(20), %2$s_sort integer default 1,
      %2$s_%3$s integer default 0, %2$s_stock integer default 0, %2$s_stock2 integer default 0, %2$s_man integer default 0,
      %2$s_linkman varchar(50), %2$s_mobile varchar(50), %2$s_add varchar(200), %2$s_termtime varchar(20), %2$s_from varchar(50) default '''',
      %2$s_money numeric default 0, %2$s_remark varchar(200), %2$s_tally varchar(1) default ''0'', %2$s_tallyman integer,
      %2$s_tallytime varchar(20), %2$s_oper integer, %2$s_close varchar(1) default ''0'', %2$s_bank integer default 0,
      %2$s_bank2 integer default 0, %2$s_paysort integer default 0)', 'x_' || b[1], b[1], b[2]);
    execute format('create table %1$I (item_id serial primary key, %2$s_code varchar(50), pro_id integer, item_unit varchar(20),
      item_pcode varchar(50) default '''', item_begintime varchar(20) default '''', item_endtime varchar(20) default '''',
      item_amount numeric default 0, item_yprice numeric default 0, item_rebate numeric default 100, item_zprice numeric default 0,
      item_zmoney numeric default 0, item_taxrate numeric default 0, item_price numeric default 0, item_taxmoney numeric default 0,
      item_money numeric default 0, item_remark varchar(200), item_from varchar(100) default '''')', 'x_' || b[1] || 'item', b[1]);
  end loop;
end $$;
-- 往来核销: the supplier (of the customer's name) whose payable a write-off reduces.
alter table x_cv add column cv_corp integer default 0;

-- 工资: wage items (1 加项, 2 减项, with an optional formula), base wages, piece-rate and hourly records, the tax
-- brackets, and the monthly sheets (a value per staff member and item) with their payments.
create table x_gzx (gzx_id serial primary key, gzx_name varchar(50), gzx_sort varchar(1) default '1', gzx_gs varchar(500) default '');
create table x_gzbase (gzbase_id serial primary key, gzbase_staff integer, gzbase_money numeric(18,2));
create table x_jjgz (jjgz_id serial primary key, jjgz_staff integer, jjgz_gx integer, jjgz_amount numeric(18,4), jjgz_price numeric(18,4),
  jjgz_money numeric(18,2), jjgz_date varchar(20));
create table x_jsgz (jsgz_id serial primary key, jsgz_staff integer, jsgz_hours numeric(18,2), jsgz_price numeric(18,4), jsgz_money numeric(18,2),
  jsgz_date varchar(20));
create table x_incometax (incometax_id serial primary key, incometax_from numeric(18,2), incometax_to numeric(18,2),
  incometax_rate numeric(8,2), incometax_deduct numeric(18,2));
create table x_gz (gz_id serial primary key, gz_code varchar(20), gz_month varchar(7), gz_tally varchar(1) default '0', gz_tallyman integer,
  gz_tallytime varchar(20));
create table x_gzitem (item_id serial primary key, gz_code varchar(20), staff_id integer, item_name varchar(50), item_money numeric(18,2));
create table x_gzff (gzff_id serial primary key, gz_code varchar(20), staff_id integer, gzff_date varchar(20), gzff_money numeric(18,2));
alter table x_sys add column s_tcrate numeric(8,2) default 0, add column s_taxbase numeric(18,2) default 5000;

-- 办公: notices, SMS sent, daily reports, documents and whom they are shared with, tasks, approval requests
-- (state 0 waiting, 1 approved, 2 refused).
create table x_news (news_id serial primary key, news_title varchar(100), news_content text, news_man integer, news_time varchar(20));
create table x_sms (sms_id serial primary key, sms_mobile varchar(50), sms_content text, sms_man integer, sms_time varchar(20), sms_answer varchar(200));
create table x_affair (affair_id serial primary key, affair_date varchar(20), affair_content text, affair_man integer);
create table x_file (file_id serial primary key, file_name varchar(200), file_sort integer default 0, file_path varchar(300), file_man integer,
  file_time varchar(20));
create table x_fileshare (fileshare_id serial primary key, file_id integer, staff_id integer);
create table x_task (task_id serial primary key, task_name varchar(100), task_content text, task_man integer, task_toman integer default 0,
  task_fzman integer default 0, task_begintime varchar(20), task_endtime varchar(20), task_progress integer default 0, task_state varchar(1) default '0');
create table x_apply (apply_id serial primary key, apply_sort integer default 0, apply_title varchar(100), apply_content text, apply_man integer,
  apply_toman integer, apply_time varchar(20), apply_state varchar(1) default '0', apply_remark varchar(200), apply_checktime varchar(20));

-- Seed rows. x_company stays empty: its c_endtime and c_yfs are licence data that only the vendor writes.
insert into x_sys values (1, '17', 2, 2, 1, 1, 0, 0, 0, '1', '1');
insert into x_dept (dept_name, dept_parent) values ('总公司', 0), ('销售部', 1), ('销售一组', 2);
insert into x_setrole (s_name, s_sort) values ('系统管理员', '1'), ('部门经理', '2'), ('业务员', '3');
do $$
begin
  execute (select 'update x_setrole set ' || string_agg(quote_ident(column_name) || '=''1''', ',') || ' where s_id=1'
           from information_schema.columns where table_name = 'x_setrole' and column_name not in ('s_id', 's_sort', 's_name'));
end $$;
update x_setrole set s_viewkcorp = '1', s_addkcorp = '1', s_viewlink = '1', s_addlink = '1', s_viewsale = '1', s_addsale = '1' where s_id in (2, 3);
insert into x_staff (staff_name, staff_dept, logonname, staff_password, staff_role) values
  ('管理员', 1, 'admin', 'admin', 1), ('张经理', 2, 'zhang', '123456', 2), ('李销售', 3, 'li', '123456', 3);
