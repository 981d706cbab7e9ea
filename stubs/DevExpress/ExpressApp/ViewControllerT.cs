// Stand-in for DevExpress XAF: a controller of one class of view, which it sees as that class.
namespace DevExpress.ExpressApp
{
    public class ViewController<TView> : ViewController where TView : View
    {
        public ViewController()
        {
            TypeOfView = typeof(TView);
        }

        public new TView View
        {
            get { return (TView)base.View; }
        }
    }
}
