/*
 * Shows a user control as a DevExpress flyout dialog over the form given to the constructor and
 * returns the dialog's result.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using System.Windows.Forms;

namespace Brander.Services
{
    public class FlyoutService
    {
        private Form owner;

        public FlyoutService(Form owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Builds new flyout properties on each call, setting only the style, so every other
        /// property keeps its FlyoutProperties default.
        /// </summary>
        private FlyoutProperties GetFlyoutProperties(FlyoutStyle style)
        {
            FlyoutProperties properties = new FlyoutProperties();
            properties.Style = style;
            return properties;
        }

        /// <summary>
        /// Always uses the MessageBox flyout style; Show lets the caller pick the style instead.
        /// </summary>
        public DialogResult ShowFlyout(UserControl control)
        {
            return FlyoutDialog.Show(owner, control, GetFlyoutProperties(FlyoutStyle.MessageBox));
        }

        public DialogResult Show(UserControl control, FlyoutStyle style)
        {
            return FlyoutDialog.Show(owner, control, GetFlyoutProperties(style));
        }

        public void CloseFlyout()
        { }
    }
}
