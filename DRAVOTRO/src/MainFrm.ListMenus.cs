/*
 * Menu-item click handlers on MainFrm open the program's screens in one of two ways. Most create a
 * new form, turn it into a borderless, non-top-level child and dock it into Panelm after clearing
 * whatever the panel held. The rest open a form modally with ShowDialog and leave Panelm
 * untouched. Panelm is the only state the embedding handlers share, and each of them leaves it
 * holding just the form it created. Several form classes are reused by more than one handler and
 * differ only by the value passed to their constructor, and that value's meaning is decided inside
 * those forms.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
namespace DRAVOTRO
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Opens the quote list in the main panel with "1". tmtallyquotelist_Click below differs
        /// only by passing "2", so any difference between the two menu items comes from the
        /// Quote_listFrm constructor.
        /// </summary>
        private void tmnotallyquotelist_Click(object sender, EventArgs e)
        {
            // Clearing first keeps the panel down to the single page built below. Without it,
            // every click would add one more docked form to Panelm.Controls beside the earlier
            // ones.
            this.Panelm.Controls.Clear();
            Quote_listFrm ff = new Quote_listFrm("1");
            // A Form is top-level by default, and Controls.Add throws an ArgumentException for a
            // top-level control. So this must be set to false before the Add call two lines down.
            ff.TopLevel = false;
            // Removes the caption bar and frame so the child looks like a page of the main window
            // rather than a window of its own.
            ff.FormBorderStyle = FormBorderStyle.None;
            // Fill sizes the child to the panel's whole client area and keeps it matched when the
            // main window is resized.
            ff.Dock = DockStyle.Fill;
            // A non-top-level form stays invisible after being added, so Show is still needed.
            // Show returns at once, unlike the ShowDialog calls further down, so the handler ends
            // while the page stays hosted in the panel.
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Same embedding steps as the handler above, giving Quote_listFrm "2" instead of "1".
        /// </summary>
        private void tmtallyquotelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Quote_listFrm ff = new Quote_listFrm("2");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Saleorder_listFrm is constructed with "0" here and with no other value anywhere in this
        /// file.
        /// </summary>
        private void tmsaleorderlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Saleorder_listFrm ff = new Saleorder_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// First of three handlers that share Saleft_listFrm. This one passes "0" and the next two
        /// pass "1" and "2", each replacing whatever page the panel held.
        /// </summary>
        private void tmsaleftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Saleft_listFrm ff = new Saleft_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Saleft_listFrm with "1"; apart from that argument the steps match tmsaleftlist_Click.
        /// </summary>
        private void tmnotallysaleftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Saleft_listFrm ff = new Saleft_listFrm("1");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Saleft_listFrm with "2", the last of the three variants of this list.
        /// </summary>
        private void tmtallysaleftlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Saleft_listFrm ff = new Saleft_listFrm("2");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Orderzz_listFrm takes no constructor argument, so this menu item has a single variant.
        /// </summary>
        private void tmorderzzlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Orderzz_listFrm ff = new Orderzz_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Embeds Service_listFrm through its parameterless constructor.
        /// </summary>
        private void tmservicelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Service_listFrm ff = new Service_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Embeds Servicepd_listFrm. tmhandlelist_Click further down builds the same form the same
        /// way, so both menu items lead to an identical page.
        /// </summary>
        private void tmservicepdlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Servicepd_listFrm ff = new Servicepd_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Sale_listFrm with "0". The same class is also opened with "1" and "2" by the next two
        /// handlers and again by tmsalelistnotally_Click and tmsalelisttally_Click.
        /// </summary>
        private void tmsalelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Sale_listFrm ff = new Sale_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Sale_listFrm with "1"; tmsalelistnotally_Click repeats this exact sequence.
        /// </summary>
        private void tmnotallysalelist_Click(object sender, EventArgs e)
        {
           this.Panelm.Controls.Clear();
            Sale_listFrm ff = new Sale_listFrm("1");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Sale_listFrm with "2"; tmsalelisttally_Click repeats this exact sequence.
        /// </summary>
        private void tmtallysalelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Sale_listFrm ff = new Sale_listFrm("2");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// From here to tmcostsharelist_Click, each handler embeds a different list form with "0"
        /// as its only argument.
        /// </summary>
        private void tmreqprolist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Reqpro_listFrm ff = new Reqpro_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Outpro_listFrm with "0", embedded the same way as the other list pages.
        /// </summary>
        private void tmoutprolist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Outpro_listFrm ff = new Outpro_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Stockmove_listFrm with "0".
        /// </summary>
        private void tmstomovelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stockmove_listFrm ff = new Stockmove_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Updateprice_listFrm with "0".
        /// </summary>
        private void tmupdatepricelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Updateprice_listFrm ff = new Updateprice_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Stobad_listFrm with "0".
        /// </summary>
        private void tmstobadlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stobad_listFrm ff = new Stobad_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Stocheck_listFrm with "0". Compare tmstocheck_Click, which embeds StocheckFrm with an
        /// empty string instead.
        /// </summary>
        private void tmstochecklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stocheck_listFrm ff = new Stocheck_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Assemble_listFrm with "0".
        /// </summary>
        private void tmassemblelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Assemble_listFrm ff = new Assemble_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Dismantle_listFrm with "0".
        /// </summary>
        private void tmdismantlelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Dismantle_listFrm ff = new Dismantle_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Stootherin_listFrm with "0".
        /// </summary>
        private void tmstootherinlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stootherin_listFrm ff = new Stootherin_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Stootherout_listFrm with "0".
        /// </summary>
        private void tmstootheroutlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stootherout_listFrm ff = new Stootherout_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Stockinout_listFrm with "0".
        /// </summary>
        private void tmstoinoutlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stockinout_listFrm ff = new Stockinout_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Costshare_listFrm with "0", the last of this run of "0"-argument list pages.
        /// </summary>
        private void tmcostsharelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Costshare_listFrm ff = new Costshare_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// CV_listFrm with "0".
        /// </summary>
        private void tmcvlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            CV_listFrm ff = new CV_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Produces the same page as tmnotallysalelist_Click: a new Sale_listFrm built with "1". A
        /// change to one of these handlers has to be mirrored in the other to keep the two menu
        /// items alike.
        /// </summary>
        private void tmsalelistnotally_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Sale_listFrm ff = new Sale_listFrm("1");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Produces the same page as tmtallysalelist_Click: a new Sale_listFrm built with "2".
        /// </summary>
        private void tmsalelisttally_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Sale_listFrm ff = new Sale_listFrm("2");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Builds Servicepd_listFrm exactly as tmservicepdlist_Click does.
        /// </summary>
        private void tmhandlelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Servicepd_listFrm ff = new Servicepd_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Embeds Pro_listFrm, which takes no argument.
        /// </summary>
        private void tmprolist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Pro_listFrm ff = new Pro_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Embeds Stock_showFrm, which takes no argument.
        /// </summary>
        private void tmstock_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Stock_showFrm ff = new Stock_showFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Unlike the Income, Payout and Bankinout editors below, which open as dialogs,
        /// StocheckFrm is hosted in the panel like a list page. It is constructed with an empty
        /// string.
        /// </summary>
        private void tmstocheck_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            StocheckFrm ff = new StocheckFrm("");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Bankinout_listFrm with "0".
        /// </summary>
        private void tmbankinoutlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Bankinout_listFrm ff = new Bankinout_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Income_listFrm with "0".
        /// </summary>
        private void tmincomelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Income_listFrm ff = new Income_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Opens IncomeFrm modally. ShowDialog blocks this handler until the form closes, and
        /// Panelm is not cleared, so the page shown behind the dialog stays in place afterwards.
        /// </summary>
        private void tmincome_Click(object sender, EventArgs e)
        {

            IncomeFrm editfrm = new IncomeFrm("");
            editfrm.ShowDialog();

        }

        /// <summary>
        /// PayoutFrm opens modally with an empty string, like IncomeFrm above, and keeps input away
        /// from the main window until it closes.
        /// </summary>
        private void tmpayout_Click(object sender, EventArgs e)
        {

            PayoutFrm editfrm = new PayoutFrm("");
            editfrm.ShowDialog();

        }
        /// <summary>
        /// BankinoutFrm opens modally with an empty string. The panel page behind it is not
        /// refreshed by this handler when the dialog closes.
        /// </summary>
        private void tmbankinout_Click(object sender, EventArgs e)
        {

            BankinoutFrm editfrm = new BankinoutFrm("");
            editfrm.ShowDialog();

        }

        /// <summary>
        /// Embeds GZFF_listFrm, which takes no argument.
        /// </summary>
        private void tmgzfflist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            GZFF_listFrm ff = new GZFF_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// GZ_listFrm is the only one of the GZ-named lists here that takes an argument, and it
        /// gets "0".
        /// </summary>
        private void tmgzlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            GZ_listFrm ff = new GZ_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Embeds JJGZ_listFrm, which takes no argument.
        /// </summary>
        private void tmjjgzlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            JJGZ_listFrm ff = new JJGZ_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Embeds JSGZ_listFrm, which takes no argument.
        /// </summary>
        private void tmjsgzlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            JSGZ_listFrm ff = new JSGZ_listFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Payment_listFrm with "0".
        /// </summary>
        private void tmpaymentlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Payment_listFrm ff = new Payment_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Collection_listFrm with "0".
        /// </summary>
        private void tmcollectionlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Collection_listFrm ff = new Collection_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Payout_listFrm with "0". The matching PayoutFrm editor opens as a dialog from
        /// tmpayout_Click instead.
        /// </summary>
        private void tmpayoutlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Payout_listFrm ff = new Payout_listFrm("0");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Saleitem_listFrm takes four string arguments, and every one of them is an empty string
        /// here.
        /// </summary>
        private void tmsaleitem_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Saleitem_listFrm ff = new Saleitem_listFrm("", "","","");
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Embeds KcorpinfoRptFrm in the panel like a list page.
        /// </summary>
        private void tmkcorprpt_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            KcorpinfoRptFrm ff = new KcorpinfoRptFrm();
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// From here to tmaffairlist_Click, every handler opens a form with ShowDialog and never
        /// touches Panelm.
        /// </summary>
        private void tmbaseset_Click(object sender, EventArgs e)
        {

            SysFrm editfrm = new SysFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Opens UpdatepwdFrm modally; the handler resumes only after that form is closed.
        /// </summary>
        private void tmupdatepwd_Click(object sender, EventArgs e)
        {

            UpdatepwdFrm editfrm = new UpdatepwdFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Opens DatabeginFrm modally.
        /// </summary>
        private void tmDatabegin_Click(object sender, EventArgs e)
        {

            DatabeginFrm editfrm = new DatabeginFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Opens AboutFrm modally.
        /// </summary>
        private void tmabout_Click(object sender, EventArgs e)
        {

            AboutFrm editfrm = new AboutFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Logon_listFrm is opened modally and the DialogResult it closes with is kept in tt.
        /// </summary>
        private void sm_logonset_Click(object sender, EventArgs e)
        {

            Logon_listFrm editfrm = new Logon_listFrm();
            DialogResult tt = editfrm.ShowDialog();
           if(tt== DialogResult.OK)
            {

            }

        }
    
        /// <summary>
        /// Opens OPerFrm modally.
        /// </summary>
        private void sm_setrole_Click(object sender, EventArgs e)
        {

            OPerFrm editfrm = new OPerFrm();
            editfrm.ShowDialog();

        }


        /// <summary>
        /// Log_listFrm is shown as a dialog rather than hosted in the panel, and its result is
        /// stored in tt.
        /// </summary>
        private void tm_log_Click(object sender, EventArgs e)
        {

            Log_listFrm editfrm = new Log_listFrm();
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Opens CompanyFrm modally.
        /// </summary>
        private void tm_com_Click(object sender, EventArgs e)
        {

            CompanyFrm editfrm = new CompanyFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Opens DatabackupFrm modally, so the main window takes no input until it closes.
        /// </summary>
        private void tm_backup_Click(object sender, EventArgs e)
        {

            DatabackupFrm editfrm = new DatabackupFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Opens DatarestoreFrm modally.
        /// </summary>
        private void tm_restore_Click(object sender, EventArgs e)
        {

            DatarestoreFrm editfrm = new DatarestoreFrm();
            editfrm.ShowDialog();

        }

        /// <summary>
        /// Opens SysdiyFrm modally.
        /// </summary>
        private void tmsysdiy_Click(object sender, EventArgs e)
        {

            SysdiyFrm editfrm = new SysdiyFrm();
            editfrm.ShowDialog();

        }
        /// <summary>
        /// Unit_listFrm opens as a modal dialog, unlike the list forms that are docked into Panelm.
        /// </summary>
        private void tmunit_Click(object sender, EventArgs e)
        {

            Unit_listFrm editfrm = new Unit_listFrm();
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Staff_listFrm opens as a modal dialog, and its result is kept in tt.
        /// </summary>
        private void tmstaff_Click(object sender, EventArgs e)
        {

            Staff_listFrm editfrm = new Staff_listFrm();
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }

        }
    
        /// <summary>
        /// Ksort_listFrm opens as a modal dialog, and its result is kept in tt.
        /// </summary>
        private void tmksort_Click(object sender, EventArgs e)
        {

            Ksort_listFrm editfrm = new Ksort_listFrm();
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }
        }
        
        /// <summary>
        /// News_listFrm opens as a modal dialog, and its result is kept in tt.
        /// </summary>
        private void tmnewslist_Click(object sender, EventArgs e)
        {

            News_listFrm editfrm = new News_listFrm();
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {
            
            }
        }

        /// <summary>
        /// Insms_listFrm takes an int, not a string. This handler passes 1 and
        /// tminsmslistsend_Click passes 2 to the same class.
        /// </summary>
        private void tminsmslist_Click(object sender, EventArgs e)
        {

            Insms_listFrm editfrm = new Insms_listFrm(1);
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// Same dialog as tminsmslist_Click, opened with 2 instead of 1.
        /// </summary>
        private void tminsmslistsend_Click(object sender, EventArgs e)
        {

            Insms_listFrm editfrm = new Insms_listFrm(2);
            DialogResult tt = editfrm.ShowDialog();
            if (tt == DialogResult.OK)
            {

            }
        }

        /// <summary>
        /// SmsdiyFrm is opened modally with an empty string.
        /// </summary>
        private void tmsendsms_Click(object sender, EventArgs e)
        {

            SmsdiyFrm editfrm = new SmsdiyFrm("");
            editfrm.ShowDialog();
            
        }

        /// <summary>
        /// SMSviewFrm is opened modally with the int 0.
        /// </summary>
        private void tmviewsms_Click(object sender, EventArgs e)
        {

            SMSviewFrm editfrm = new SMSviewFrm(0);
            editfrm.ShowDialog();
            
        }

        /// <summary>
        /// Affair_listFrm takes an int. The three affair handlers pass 0, 2 and 1, in that order of
        /// appearance, and return to embedding in Panelm.
        /// </summary>
        private void tmaffairlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Affair_listFrm ff = new Affair_listFrm(0);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Affair_listFrm with 2.
        /// </summary>
        private void tmmyaffairlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Affair_listFrm ff = new Affair_listFrm(2);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Affair_listFrm with 1.
        /// </summary>
        private void tmxaffairlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Affair_listFrm ff = new Affair_listFrm(1);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();

        }

        /// <summary>
        /// File_listFrm with 0. The file handlers use 0, 2 and 3, and no handler in this file
        /// passes 1.
        /// </summary>
        private void tmfilelist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            File_listFrm ff = new File_listFrm(0);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();

        }

        /// <summary>
        /// File_listFrm with 2.
        /// </summary>
        private void tmfilemylist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            File_listFrm ff = new File_listFrm(2);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// File_listFrm with 3.
        /// </summary>
        private void tmfiletomylist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            File_listFrm ff = new File_listFrm(3);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Task_listFrm with 0. The four task handlers cover 0 through 3, one value each.
        /// </summary>
        private void tmtasklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Task_listFrm ff = new Task_listFrm(0);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();

        }

        /// <summary>
        /// Task_listFrm with 1.
        /// </summary>
        private void tmmytasklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Task_listFrm ff = new Task_listFrm(1);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Task_listFrm with 2.
        /// </summary>
        private void tmtomytasklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Task_listFrm ff = new Task_listFrm(2);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }

        /// <summary>
        /// Task_listFrm with 3.
        /// </summary>
        private void tmfztasklist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Task_listFrm ff = new Task_listFrm(3);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();
        }
        /// <summary>
        /// Plan_listFrm with 0, the only value any handler in this file passes to it.
        /// </summary>
        private void tmplanlist_Click(object sender, EventArgs e)
        {
            this.Panelm.Controls.Clear();
            Plan_listFrm ff = new Plan_listFrm(0);
            ff.TopLevel = false;
            ff.FormBorderStyle = FormBorderStyle.None;
            ff.Dock = DockStyle.Fill;
            this.Panelm.Controls.Add(ff); ff.Show();

        }
    }
}
