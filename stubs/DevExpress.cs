// Stand-in for the DevExpress WinForms controls, which no registry here serves: only the types
// this program uses, XtraForm as a plain Form and SimpleButton as a plain Button.
using System.Windows.Forms;

namespace DevExpress.Skins
{
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }
}
