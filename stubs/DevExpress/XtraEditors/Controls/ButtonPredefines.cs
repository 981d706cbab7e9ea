// Stand-in for DevExpress WinForms: the kinds of editor buttons.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Clear,
        Search,
        Glyph
    }
}
