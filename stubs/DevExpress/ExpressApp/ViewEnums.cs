// Stand-in for DevExpress XAF: the kinds of views and windows controllers are meant for.
namespace DevExpress.ExpressApp
{
    public enum ViewType
    {
        Any,
        DetailView,
        ListView
    }

    public enum WindowType
    {
        Any,
        Main,
        Child
    }
}
