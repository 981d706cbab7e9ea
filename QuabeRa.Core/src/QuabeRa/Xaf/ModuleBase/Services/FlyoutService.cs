/*
 * Shows a control as a message-box style flyout dialog owned by the main window, and lets other
 * code close it while it is open. Show keeps the control in shown until the dialog returns, and
 * Close reaches the dialog through that control's form.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Services
{
    /// <summary>
    /// Shows controls as flyout dialogs owned by the main window
    /// </summary>
    public class FlyoutService : IFlyoutService
    {
        private readonly IMainForm mainForm;
        /// <summary>
        /// Set only while Show runs, so Close does nothing before or after a dialog.
        /// </summary>
        private UserControl shown;

        public FlyoutService(IMainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public DialogResult Show(UserControl control)
        {
            shown = control;
            try
            {
                return FlyoutDialog.Show(mainForm as Form, control, new FlyoutProperties { Style = FlyoutStyle.MessageBox });
            }
            finally
            {
                shown = null;
            }
        }

        /// <summary>
        /// Closes the flyout being shown, if any
        /// </summary>
        public void Close()
        {
            Form flyout = shown == null ? null : shown.FindForm();
            // If the control's form is the main window itself, it is left open.
            if (flyout != null && flyout != mainForm)
            {
                flyout.Close();
            }
        }
    }
}
