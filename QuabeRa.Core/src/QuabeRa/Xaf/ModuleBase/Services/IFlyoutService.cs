using System.Windows.Forms;

namespace QuabeRa.Xaf.ModuleBase.Services
{
    /// <summary>
    /// Shows a control as a dialog over the main window
    /// </summary>
    public interface IFlyoutService
    {
        DialogResult Show(UserControl control);

        void Close();
    }
}
