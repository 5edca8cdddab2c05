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
}
