// Stand-in for DevExpress XAF: where a view is shown from (a frame and the action that shows it).
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp
{
    public class ShowViewSource
    {
        public ShowViewSource(Frame sourceFrame, ActionBase sourceAction)
        {
        }
    }
}
