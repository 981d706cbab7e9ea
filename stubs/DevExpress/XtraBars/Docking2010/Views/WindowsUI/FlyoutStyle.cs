// Stand-in for DevExpress WinForms: how a flyout shows (all show here as a modal dialog).
namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    public enum FlyoutStyle
    {
        Default,
        MessageBox,
        Popup
    }
}
