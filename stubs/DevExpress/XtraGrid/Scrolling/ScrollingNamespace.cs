// Stand-in for DevExpress WinForms: the grid scrolling namespace, which Brander names in a using line only.
namespace DevExpress.XtraGrid.Scrolling
{
    internal static class ScrollingNamespace
    {
    }
}
