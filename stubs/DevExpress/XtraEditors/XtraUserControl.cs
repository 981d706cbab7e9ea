// Stand-in for DevExpress WinForms: a skinnable user control, here a plain UserControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}
