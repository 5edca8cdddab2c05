// Placeholders for the screens that the first commit opens and doesn't hold (shared/forms.md).
// Each line is deleted by the issue that writes its screen.
using System;
using System.Windows.Forms;

namespace DRAVOTRO
{
    public class News_listFrm : Form { public News_listFrm() { } }
    public class Insms_listFrm : Form { public Insms_listFrm(int a0) { } }
    public class SmsdiyFrm : Form { public SmsdiyFrm(string a0) { } }
    public class SMSviewFrm : Form { public SMSviewFrm(int a0) { } }
    public class Affair_listFrm : Form { public Affair_listFrm(int a0) { } }
    public class File_listFrm : Form { public File_listFrm(int a0) { } }
    public class Task_listFrm : Form { public Task_listFrm(int a0) { } }
    public class Apply_listFrm : Form { public Apply_listFrm(int a0) { } }
    public class Stock_showFrm : Form { public Stock_showFrm() { } }
    public class Stockinoutitem_listFrm : Form { public Stockinoutitem_listFrm(string a0) { } }
    public class Prostock_showFrm : Form { public Prostock_showFrm() { } }
    public class Pstock_showFrm : Form { public Pstock_showFrm() { } }
    public class Quadate_listFrm : Form { public Quadate_listFrm() { } }
    public class Zmstock_showFrm : Form { public Zmstock_showFrm() { } }
    public class ZmstockitemFrm : Form { public ZmstockitemFrm(string a0) { } }
    public class Corpbuyorder_listFrm : Form { public Corpbuyorder_listFrm() { } }
    public class Probuyorder_listFrm : Form { public Probuyorder_listFrm() { } }
    public class Manbuyorder_listFrm : Form { public Manbuyorder_listFrm() { } }
    public class Buyorderitem_listFrm : Form { public Buyorderitem_listFrm(string a0, string a1, string a2, string a3) { } }
    public class Corpbuy_listFrm : Form { public Corpbuy_listFrm() { } }
    public class Probuy_listFrm : Form { public Probuy_listFrm() { } }
    public class Manbuy_listFrm : Form { public Manbuy_listFrm() { } }
    public class Buyitem_listFrm : Form { public Buyitem_listFrm(string a0, string a1, string a2, string a3) { } }
    public class Kcorpsaleorder_listFrm : Form { public Kcorpsaleorder_listFrm() { } }
    public class Prosaleorder_listFrm : Form { public Prosaleorder_listFrm() { } }
    public class Mansaleorder_listFrm : Form { public Mansaleorder_listFrm() { } }
    public class Saleorderitem_listFrm : Form { public Saleorderitem_listFrm(string a0, string a1, string a2, string a3) { } }
    public class Kcorpsale_listFrm : Form { public Kcorpsale_listFrm() { } }
    public class Prosale_listFrm : Form { public Prosale_listFrm() { } }
    public class Mansale_listFrm : Form { public Mansale_listFrm() { } }
    public class Saleitem_listFrm : Form { public Saleitem_listFrm(string a0, string a1, string a2, string a3) { } }
    public class Kcorpprofit_listFrm : Form { public Kcorpprofit_listFrm() { } }
    public class Proprofit_listFrm : Form { public Proprofit_listFrm() { } }
    public class Manprofit_listFrm : Form { public Manprofit_listFrm() { } }
    public class Saleprofit_listFrm : Form { public Saleprofit_listFrm() { } }
    public class Comprofit_listFrm : Form { public Comprofit_listFrm() { } }
    public class Profititem_listFrm : Form { public Profititem_listFrm(string a0, string a1, string a2, string a3, string a4) { } }
    public class Gzx_listFrm : Form { public Gzx_listFrm() { } }
    public class GzgsFrm : Form { public GzgsFrm() { } }
    public class GZbaseFrm : Form { public GZbaseFrm() { } }
    public class JJGZ_listFrm : Form { public JJGZ_listFrm() { } }
    public class JJGZFrm : Form { public JJGZFrm(int a0) { } }
    public class JSGZ_listFrm : Form { public JSGZ_listFrm() { } }
    public class JSGZFrm : Form { public JSGZFrm(int a0) { } }
    public class Tcitem_listFrm : Form { public Tcitem_listFrm() { } }
    public class Incometax_listFrm : Form { public Incometax_listFrm() { } }
    public class GzFrm : Form { public GzFrm(string a0) { } }
    public class GZ_listFrm : Form { public GZ_listFrm(string a0) { } }
    public class GZFF_listFrm : Form { public GZFF_listFrm() { } }
}
