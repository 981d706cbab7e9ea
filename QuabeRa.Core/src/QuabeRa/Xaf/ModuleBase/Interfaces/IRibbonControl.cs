using DevExpress.XtraBars.Ribbon;

namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A window or module with a ribbon of its own
    /// </summary>
    public interface IRibbonControl
    {
        RibbonControl Ribbon { get; }
    }
}
