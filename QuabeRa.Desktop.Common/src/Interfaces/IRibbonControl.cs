/*
 * Declares access to a ribbon control exposed by an implementing form.
 */
using DevExpress.ExpressApp.Layout;
using DevExpress.XtraBars.Ribbon;

namespace QuabeRa.Desktop.Common.Interfaces
{
    public interface IRibbonControl
    {
        RibbonControl Ribbon { get; }
    }
}
