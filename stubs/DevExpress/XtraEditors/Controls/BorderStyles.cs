// Stand-in for DevExpress WinForms: the border styles of controls, stored values.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder
    }
}
