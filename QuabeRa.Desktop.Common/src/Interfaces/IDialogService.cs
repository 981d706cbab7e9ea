/*
 * Declares a service that shows a user control in a dialog and closes it.
 */
using DevExpress.ExpressApp.Layout;
using System.Windows.Forms;

namespace QuabeRa.Desktop.Common.Interfaces
{
    public interface IDialogService
    {
        DialogResult ShowDialog(UserControl control);

        void CloseDialog();
    }
}
