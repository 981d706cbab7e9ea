// Stand-in for DevExpress XAF: what to show: the view made for it.
namespace DevExpress.ExpressApp
{
    public class ShowViewParameters
    {
        public View CreatedView { get; set; }
    }
}
