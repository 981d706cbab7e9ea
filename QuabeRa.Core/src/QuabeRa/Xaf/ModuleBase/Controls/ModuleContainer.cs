using DevExpress.XtraEditors;

namespace QuabeRa.Xaf.ModuleBase.Controls
{
    /// <summary>
    /// The panel of the main window that the current module fills
    /// </summary>
    public class ModuleContainer : PanelControl
    {
    }
}
