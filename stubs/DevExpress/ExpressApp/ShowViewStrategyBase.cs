// Stand-in for DevExpress XAF: how an application shows things; here notifications, as message boxes.
using DevExpress.XtraEditors;

namespace DevExpress.ExpressApp
{
    public class ShowViewStrategyBase
    {
        public void ShowMessage(MessageOptions options)
        {
            XtraMessageBox.Show(options.Message);
        }
    }
}
