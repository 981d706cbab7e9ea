/*
 * Declares a service that shows a user control in a flyout and closes it.
 */
using DevExpress.ExpressApp.Layout;
using System.Windows.Forms;

namespace QuabeRa.Desktop.Common.Interfaces
{
    public interface IFlyoutService
    {
        DialogResult ShowFlyout(UserControl control);

        void CloseFlyout();
    }
}
