// Stand-in for DevExpress WinForms: a bar button.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
    }
}
