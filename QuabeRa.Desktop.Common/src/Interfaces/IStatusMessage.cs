/*
 * Declares a sink that accepts a status message text to display.
 */
using DevExpress.ExpressApp.Layout;
using DevExpress.XtraNavBar;

namespace QuabeRa.Desktop.Common.Interfaces
{
    public interface IStatusMessage
    {
        void SetStatusMessage(string message);
    }
}
