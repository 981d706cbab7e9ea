// Stand-in for DevExpress WinForms: gallery options: how clicks check items, and the scroll bar (stored).
namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode
    {
        None,
        SingleCheck
    }

    public enum ShowScrollBar
    {
        Auto,
        Show
    }
}
