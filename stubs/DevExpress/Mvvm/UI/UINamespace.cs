// Stand-in for DevExpress MVVM: the UI services namespace, which Brander names in a using line only.
namespace DevExpress.Mvvm.UI
{
    internal static class UINamespace
    {
    }
}
