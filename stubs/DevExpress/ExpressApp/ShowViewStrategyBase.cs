// Stand-in for DevExpress XAF: how an application shows things; here notifications, as message boxes, and detail
// views, each in a window of its own.
using DevExpress.XtraEditors;

namespace DevExpress.ExpressApp
{
    public class ShowViewStrategyBase
    {
        internal XafApplication Application { get; set; }

        public void ShowView(ShowViewParameters parameters, ShowViewSource source)
        {
            Application.ShowDetailView((DetailView)parameters.CreatedView);
        }

        public void ShowMessage(MessageOptions options)
        {
            XtraMessageBox.Show(options.Message);
        }
    }
}
