// Stand-in for DevExpress WinForms: the ribbon view info namespace, which the graphic control names in a using
// line only.
namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    internal static class ViewInfoNamespace
    {
    }
}
