// Stand-in for DevExpress WinForms: a skinnable form, here a plain Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }
}
