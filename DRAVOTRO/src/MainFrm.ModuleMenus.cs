/*
 * Menu and navigation handlers for the main window, each opening one screen in one of two ways.
 * Most list and report screens are embedded: the handler clears Panelm, turns a new form into a
 * borderless child that fills the panel, adds it and shows it, so the panel ends up holding only
 * the newest screen. Editing screens and some lists open as modal dialogs instead, usually after
 * checking that a Login permission field equals "1". The timer handler polls the database for the
 * current user's newest unhandled message and slides a MsgFrm popup up from the bottom right
 * corner, keeping it in the shared mf and msgid fields. Module buttons pass a key to
 * top_support_Click through the txtavname text box.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VUI;
using DRAVOTRO.API;

namespace DRAVOTRO
{	
	public partial class MainFrm: Form
	{
		#region ========UI菜单========
		
		/// <summary>
		/// Embeds Plan_listFrm built with 1. tmmyplanlist_Click below repeats these steps with 2,
		/// so only the list form decides what the two values mean.
		/// </summary>
		void tmxplanlist_Click(object sender, EventArgs e) {
            // Clearing first leaves the panel with just the form about to be added, so switching
            // menus replaces the visible screen instead of stacking screens.
            Panelm.Controls.Clear();
            Plan_listFrm FormNow = new Plan_listFrm(1);

            // A Form has to stop being top-level before it can go into another control's Controls
            // collection, because WinForms throws when a top-level form is added. This line
            // therefore has to come before Add.
            FormNow.TopLevel = false;
            // With no border and Fill docking, the embedded form looks like part of the main
            // window and resizes along with Panelm.
            FormNow.FormBorderStyle = FormBorderStyle.None;
            FormNow.Dock = DockStyle.Fill;

            Panelm.Controls.Add(FormNow);
            // Show is still needed after Add, since a newly created form stays hidden until it is
            // shown.
            FormNow.Show();
        }
		/// <summary>
		/// Same embedding steps as tmxplanlist_Click, with argument 2.
		/// </summary>
		void tmmyplanlist_Click(object sender, EventArgs e) {
            Panelm.Controls.Clear();
            Plan_listFrm FormNow = new Plan_listFrm(2);

            FormNow.TopLevel = false;
            FormNow.FormBorderStyle = FormBorderStyle.None;
            FormNow.Dock = DockStyle.Fill;

            Panelm.Controls.Add(FormNow);
            FormNow.Show();
        }
		/// <summary>
		/// Embeds Apply_listFrm with argument 1. tmapprovelist_Click passes 2 to the same form.
		/// </summary>
		void tmapplylist_Click(object sender, EventArgs e) {
            Panelm.Controls.Clear();
            Apply_listFrm FormNow = new Apply_listFrm(1);

            FormNow.TopLevel = false;
            FormNow.FormBorderStyle = FormBorderStyle.None;
            FormNow.Dock = DockStyle.Fill;

            Panelm.Controls.Add(FormNow);
            FormNow.Show();
        }
		/// <summary>
		/// Differs from tmapplylist_Click only in constructing Apply_listFrm with 2.
		/// </summary>
		void tmapprovelist_Click(object sender, EventArgs e) {
            Panelm.Controls.Clear();
            Apply_listFrm FormNow = new Apply_listFrm(2);

            FormNow.TopLevel = false;
            FormNow.FormBorderStyle = FormBorderStyle.None;
            FormNow.Dock = DockStyle.Fill;

            Panelm.Controls.Add(FormNow);
            FormNow.Show();
        }
		
		
		/// <summary>
		/// Polls for the newest unhandled message addressed to the logged-in user and pops up a
		/// notification for it. It does nothing when there is no such message or when a popup is
		/// already open.
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			
			// MAX over the user's rows whose insms_state is NULL gives the largest such insms_id,
			// or one NULL when nothing matches. Single quotes in Login.MainUid are doubled so the
			// value stays inside the SQL string literal. Concatenating with an empty string turns
			// the id into a string first.
			string sql="select max(insms_id) from x_insms where  insms_state is null and insms_toman='"+(""+Login.MainUid).Replace("'","''")+"'";
			DataTable dt=con.getDT(sql);
			// An aggregate query without GROUP BY always returns exactly one row, so Rows[0]
			// exists. A NULL result arrives as DBNull, whose ToString is empty, and that is how
			// "no message" is detected.
			if(dt.Rows[0][0].ToString()!="")
			{
				// msgid is overwritten on every tick that finds a message, even when the check
				// below creates no new popup.
				msgid=dt.Rows[0][0].ToString();	
				// A popup is created only if none exists yet or the last one was disposed by
				// closing it. While one is open, later ticks add no further popups, and the open
				// one keeps the message id it was built with.
				if(mf==null ||  mf.IsDisposed==true)
				{
					// The popup is built from the MAX result parsed as an integer, so that value
					// must be a plain number string.
					mf=new MsgFrm(int.Parse(msgid.ToString()));
					// Starting point: the popup's right side meets the right edge of the working
					// area, and its top sits at the working area's bottom, just below the visible
					// region. For example, a 1920x1040 working area and a 300-wide popup give
					// (1620, 1040).
					System.Drawing.Point p = new Point(Screen.PrimaryScreen.WorkingArea.Width-mf.Width, Screen.PrimaryScreen.WorkingArea.Height);
					mf.PointToScreen(p);
					// Location is set before Show so the popup first appears at the starting
					// point, not at a default position.
					mf.Location=p;
					mf.Show();
					// Moves the popup up one pixel per step for i = 0 through mf.Height. It ends
					// with its top at WorkingArea.Height - mf.Height (for example 1040 - 200 =
					// 840), fully visible on the bottom edge. The whole slide runs on the UI
					// thread inside this tick.
					for(int i=0;!(i>mf.Height);i++)		
						mf.Location=new Point(p.X, p.Y-i);
				}
				else{
				}
				
			}
			
		}
			
		
		
		#endregion
		
/// <summary>
/// Embeds Stockmove_listFrm, built with the string "0", without any permission check.
/// </summary>
void tmstomove_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Stockmove_listFrm FormNow = new Stockmove_listFrm("0");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}

/// <summary>
/// Opens Stock_listFrm modally without the s_stock check that tmstock_Click_1 applies to the same
/// form. ShowDialog blocks this handler until the dialog closes.
/// </summary>
void tmstockinfo_Click(object sender, EventArgs e) {
  Stock_listFrm Frm = new Stock_listFrm();
        Frm.ShowDialog();
}
		
		/// <summary>
		/// Hands a fixed web address to Process.Start, which on .NET Framework opens it with the
		/// default handler for its scheme.
		/// </summary>
		void tmsupport_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.support-portal.example/service.aspx");
		}
		/// <summary>
		/// Each nv and av handler writes a module key into txtavname and then calls
		/// top_support_Click directly. The key travels through the text box because both arguments
		/// passed are null.
		/// </summary>
		void nvoa_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="oa";		
			this.top_support_Click(null,null);
		}
		void nvbuy_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="buy";		
			this.top_support_Click(null,null);
		}
		void nvsale_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="sale";		
			this.top_support_Click(null,null);
		}
		void nvstock_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="stock";		
			this.top_support_Click(null,null);
		}
		/// <summary>
		/// Same pattern as the nv handlers above; among all these handlers only the key string
		/// differs.
		/// </summary>
		void avmade_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="made";		
			this.top_support_Click(null,null);
		}
		void avcash_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="cash";		
			this.top_support_Click(null,null);
		}
		void avgz_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="gz";		
			this.top_support_Click(null,null);
		}
		void avsys_Click(object sender, EventArgs e)
		{
			this.txtavname.Text="sys";		
			this.top_support_Click(null,null);
		}
/// <summary>
/// Permission pattern used by most modal handlers: the Login field must equal exactly "1". Any
/// other value, including null or empty, shows a message box and opens nothing.
/// </summary>
void tm_addcorp_Click(object sender, EventArgs e) {
    if (Login.s_addcorp != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        CorpFrm Frm = new CorpFrm(0, 1);
        Frm.ShowDialog();
    }
}
/// <summary>
/// Permission-checked form of the embedding pattern. Panelm is cleared only after s_viewcorp
/// passes, so a denied click leaves the current screen in place.
/// </summary>
void tm_corplist_Click(object sender, EventArgs e) {
    if (Login.s_viewcorp != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Panelm.Controls.Clear();
        Corp_listFrm FormNow = new Corp_listFrm();

        FormNow.TopLevel = false;
        FormNow.FormBorderStyle = FormBorderStyle.None;
        FormNow.Dock = DockStyle.Fill;

        Panelm.Controls.Add(FormNow);
        FormNow.Show();
    }
    
}
/// <summary>
/// Opens a blank BuyorderFrm, given empty strings and 0, once s_addbuyorder allows it.
/// </summary>
void tm_buyorder_Click(object sender, EventArgs e) {
    if (Login.s_addbuyorder != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        BuyorderFrm Frm = new BuyorderFrm("", "", 0);
        Frm.ShowDialog();
    }
}
/// <summary>
/// tm_buyft, tm_buyq, tm_buy and tm_buyout open their dialogs with no permission check.
/// </summary>
void tm_buyft_Click(object sender, EventArgs e) {
    BuyftFrm Frm = new BuyftFrm("");
    Frm.ShowDialog();
}
void tm_buyq_Click(object sender, EventArgs e) {
    BuyqFrm Frm = new BuyqFrm("");
    Frm.ShowDialog();
}
/// <summary>
/// tm_buy_Click and tm_buyout_Click build the same BuyFrm and differ only in the third argument: 1
/// here, 2 in tm_buyout_Click.
/// </summary>
void tm_buy_Click(object sender, EventArgs e) {
    BuyFrm Frm = new BuyFrm("", "", 1, "");
    Frm.ShowDialog();
}
void tm_buyout_Click(object sender, EventArgs e) {
    BuyFrm Frm = new BuyFrm("", "", 2, "");
    Frm.ShowDialog();
}
/// <summary>
/// LinkFrm gets 0 and three empty strings once s_addlink allows it.
/// </summary>
void tmlink_Click(object sender, EventArgs e) {
    if (Login.s_addlink != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        LinkFrm Frm = new LinkFrm(0, "", "", "");
        Frm.ShowDialog();
    }
    
}
void tmquote_Click(object sender, EventArgs e) {
    if (Login.s_addquote != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        QuoteFrm Frm = new QuoteFrm("", "");
        Frm.ShowDialog();
    }
}
void tmsaleorder_Click(object sender, EventArgs e) {
    if (Login.s_addsaleorder != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        SaleorderFrm Frm = new SaleorderFrm("", "");
        Frm.ShowDialog();
    }
}
void tmservice_Click(object sender, EventArgs e) {
    if (Login.s_addservice != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        ServiceFrm Frm = new ServiceFrm(0,"","");
        Frm.ShowDialog();
    }
}
/// <summary>
/// tmsaleout_Click and tmsale_Click both check s_addsale and build SaleFrm with fourth argument 2
/// and 1 respectively, so one permission field controls both entries.
/// </summary>
void tmsaleout_Click(object sender, EventArgs e) {
    if (Login.s_addsale != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        SaleFrm Frm = new SaleFrm("", "", "", 2);
        Frm.ShowDialog();
    }
}
void tmsale_Click(object sender, EventArgs e) {
    if (Login.s_addsale != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        SaleFrm Frm = new SaleFrm("", "", "", 1);
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// s_vieworderzz gates a list form that opens modally instead of inside Panelm.
/// </summary>
void tmorderzz_Click(object sender, EventArgs e) {
    if (Login.s_vieworderzz != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Orderzz_listFrm Frm = new Orderzz_listFrm();
        Frm.ShowDialog();
    }
}
void tmsaleft_Click(object sender, EventArgs e) {
    if (Login.s_addsaleft != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        SaleftFrm Frm = new SaleftFrm("");
        Frm.ShowDialog();
    }
    

}
void tmreqpro_Click(object sender, EventArgs e) {
    if (Login.s_addreqpro != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        ReqproFrm Frm = new ReqproFrm("", "");
        Frm.ShowDialog();
    }
    

}
void tmoutpro_Click(object sender, EventArgs e) {
    if (Login.s_addoutpro != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        OutproFrm Frm = new OutproFrm("", "");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// Opens StockmoveFrm modally. The _1 suffix keeps it apart from tmstomove_Click, which embeds
/// Stockmove_listFrm instead.
/// </summary>
void tmstomove_Click_1(object sender, EventArgs e) {
    if (Login.s_addstomove != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StockmoveFrm Frm = new StockmoveFrm("");
        Frm.ShowDialog();
    }
    

}
void tmupdateprice_Click(object sender, EventArgs e) {
    if (Login.s_addupdateprice != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        UpdatepriceFrm Frm = new UpdatepriceFrm("");
        Frm.ShowDialog();
    }
    

}
void tmassemble_Click(object sender, EventArgs e) {
    if (Login.s_addassemble != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        AssembleFrm Frm = new AssembleFrm("");
        Frm.ShowDialog();
    }
    

}
void tmdismantle_Click(object sender, EventArgs e) {
    if (Login.s_adddismantle != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        DismantleFrm Frm = new DismantleFrm("");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// Access here depends on s_addstobad, the field this code reads, whatever the handler's name
/// suggests.
/// </summary>
void tmprobad_Click(object sender, EventArgs e) {
    if (Login.s_addstobad != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StobadFrm Frm = new StobadFrm("");
        Frm.ShowDialog();
    }
    

}
void tmstocheck_Click_1(object sender, EventArgs e) {
    if (Login.s_addstocheck != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StocheckFrm Frm = new StocheckFrm("");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// The incoming and outgoing handlers read separate fields, s_addstootherin and s_addstootherout,
/// so either can be allowed alone.
/// </summary>
void tmotherstockin_Click(object sender, EventArgs e) {
    if (Login.s_addstootherin != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StootherinFrm Frm = new StootherinFrm("");
        Frm.ShowDialog();
    }
    

}
void tmotherstockout_Click(object sender, EventArgs e) {
    if (Login.s_addstootherout != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StootheroutFrm Frm = new StootheroutFrm("");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// StockinoutFrm opens with three empty strings after the s_addstoinout check.
/// </summary>
void tmstockinout_Click(object sender, EventArgs e) {
    if (Login.s_addstoinout != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        StockinoutFrm Frm = new StockinoutFrm("", "", "");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// s_mcount gates McountFrm, which is built with no arguments.
/// </summary>
void tmmcount_Click(object sender, EventArgs e) 
{
    if (Login.s_mcount != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        McountFrm Frm = new McountFrm();
        Frm.ShowDialog();
    }
    

}

/// <summary>
/// The collection and payment dialogs each take three empty strings and are controlled by their own
/// permission fields.
/// </summary>
void tm_collection_Click(object sender, EventArgs e) {
    if (Login.s_addcollection != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        CollectionFrm Frm = new CollectionFrm("", "", "");
        Frm.ShowDialog();
    }
    

}
void tmpayment_Click(object sender, EventArgs e) {
    if (Login.s_addpayment != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        PaymentFrm Frm = new PaymentFrm("", "", "");
        Frm.ShowDialog();
    }
    

}
void tmcv_Click(object sender, EventArgs e) {
    if (Login.s_addcv != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        CVFrm Frm = new CVFrm("");
        Frm.ShowDialog();
    }
    

}
/// <summary>
/// JJGZFrm here and JSGZFrm below are both built with 0, each behind its own permission field.
/// </summary>
void tmjjgz_Click(object sender, EventArgs e)
{
    if (Login.s_jjgz != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        JJGZFrm Frm = new JJGZFrm(0);
        Frm.ShowDialog();
    }
    
}
/// <summary>
/// Embeds Tcitem_listFrm without a permission check, unlike the modal handlers around it.
/// </summary>
void tmtcgz_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Tcitem_listFrm FormNow = new Tcitem_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmjsgz_Click(object sender, EventArgs e)
{
    if (Login.s_jsgz != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        JSGZFrm Frm = new JSGZFrm(0);
        Frm.ShowDialog();
    }
    
}
/// <summary>
/// Incometax_listFrm, Dept_listFrm and Staffsort_listFrm are list forms, yet they open modally
/// behind permission checks rather than in Panelm.
/// </summary>
void tmincometax_Click(object sender, EventArgs e)
{
    if (Login.s_incometax != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Incometax_listFrm Frm = new Incometax_listFrm();
        Frm.ShowDialog();
    }
}
void tmgzbase_Click(object sender, EventArgs e)
{
    if (Login.s_gzbase != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        GZbaseFrm Frm = new GZbaseFrm();
        Frm.ShowDialog();
    }
}
void tmgz_Click(object sender, EventArgs e)
{
    if (Login.s_gz != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        GzFrm Frm = new GzFrm("");
        Frm.ShowDialog();
    }
}
/// <summary>
/// Same embedding steps without the blank lines. The order still matters: TopLevel must be false
/// before Add.
/// </summary>
void tmgzzf_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    GZFF_listFrm FormNow = new GZFF_listFrm();
    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;
    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmdept_Click(object sender, EventArgs e)
{
    if (Login.s_dept != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Dept_listFrm Frm = new Dept_listFrm();
        Frm.ShowDialog();
    }
}
void tmstaffsort_Click(object sender, EventArgs e)
{
    if (Login.s_staffsort != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Staffsort_listFrm Frm = new Staffsort_listFrm();
        Frm.ShowDialog();
    }
}
void tmstock_Click_1(object sender, EventArgs e) {
    if (Login.s_stock != "1")
    {
        MessageBox.Show("无相关权限!");
    }
    else
    {
        Stock_listFrm Frm = new Stock_listFrm();
        Frm.ShowDialog();
    }
    
}
/// <summary>
/// From here to the end of the class, every handler embeds its form in Panelm without any
/// permission check.
/// </summary>
void tmstocinitlist_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Stockinit_listFrm FormNow = new Stockinit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmcorpbuyorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Corpbuyorder_listFrm FormNow = new Corpbuyorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmprobuyorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Probuyorder_listFrm FormNow = new Probuyorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmmanbuyorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Manbuyorder_listFrm FormNow = new Manbuyorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
/// <summary>
/// Buyorderitem_listFrm gets three empty strings and "1". tmbuyitem_Click below passes four empty
/// strings to Buyitem_listFrm.
/// </summary>
void tmbuyorderitem_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Buyorderitem_listFrm FormNow = new Buyorderitem_listFrm("", "", "","1");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmcorpbuy_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Corpbuy_listFrm FormNow = new Corpbuy_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmprobuy_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Probuy_listFrm FormNow = new Probuy_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmmanbuy_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Manbuy_listFrm FormNow = new Manbuy_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmbuyitem_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Buyitem_listFrm FormNow = new Buyitem_listFrm("", "", "", "");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmkcorpsaleorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Kcorpsaleorder_listFrm FormNow = new Kcorpsaleorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmprosaleorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Prosaleorder_listFrm FormNow = new Prosaleorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmmansaleorder_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Mansaleorder_listFrm FormNow = new Mansaleorder_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
/// <summary>
/// Saleorderitem_listFrm, like Buyitem_listFrm, is built with four empty strings.
/// </summary>
void tmsaleorderitem_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Saleorderitem_listFrm FormNow = new Saleorderitem_listFrm("", "", "", "");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmkcorpsale_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Kcorpsale_listFrm FormNow = new Kcorpsale_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmprosale_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Prosale_listFrm FormNow = new Prosale_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmmansale_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Mansale_listFrm FormNow = new Mansale_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmkcorpprofit_Click(object sender, EventArgs e) 
{
    Panelm.Controls.Clear();
    Kcorpprofit_listFrm FormNow = new Kcorpprofit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmproprofit_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Proprofit_listFrm FormNow = new Proprofit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmmanprofit_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Manprofit_listFrm FormNow = new Manprofit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmsaleprofit_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Saleprofit_listFrm FormNow = new Saleprofit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmcomprofit_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Comprofit_listFrm FormNow = new Comprofit_listFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
/// <summary>
/// Profititem_listFrm is built with five empty strings.
/// </summary>
void tmprofititem_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Profititem_listFrm FormNow = new Profititem_listFrm("", "", "", "", "");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmyhzq_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    KcorpzqawokeFrm FormNow = new KcorpzqawokeFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
/// <summary>
/// KcorpjhFrm gets the integer 0, while ZmstockitemFrm below gets the string "0". Both are embedded
/// like the list forms.
/// </summary>
void tmjhxq_Click(object sender, EventArgs e)
{
    Panelm.Controls.Clear();
    KcorpjhFrm FormNow = new KcorpjhFrm(0);

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmzmstockshow_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    Zmstock_showFrm FormNow = new Zmstock_showFrm();

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
void tmzmstockitem_Click(object sender, EventArgs e) {
    Panelm.Controls.Clear();
    ZmstockitemFrm FormNow = new ZmstockitemFrm("0");

    FormNow.TopLevel = false;
    FormNow.FormBorderStyle = FormBorderStyle.None;
    FormNow.Dock = DockStyle.Fill;

    Panelm.Controls.Add(FormNow);
    FormNow.Show();
}
	
	}
		
		
}
