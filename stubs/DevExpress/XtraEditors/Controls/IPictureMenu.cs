// Stand-in for DevExpress WinForms: what a picture menu acts on (the picture editor that owns it).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public interface IPictureMenu
    {
        Control OwnerControl { get; }

        object EditValue { get; set; }

        bool ReadOnly { get; }
    }
}
