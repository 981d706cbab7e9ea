// Stand-in for DevExpress XAF: the namespace of the view layout; the layout is the detail view's table.
namespace DevExpress.ExpressApp.Layout
{
    public abstract class LayoutManager
    {
    }
}
