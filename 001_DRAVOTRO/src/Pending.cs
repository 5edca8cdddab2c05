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
