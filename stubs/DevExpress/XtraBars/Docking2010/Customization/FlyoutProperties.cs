// Stand-in for DevExpress WinForms: the settings of a flyout dialog.
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public class FlyoutProperties
    {
        public FlyoutStyle Style { get; set; }
    }
}
