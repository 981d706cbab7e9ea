/*
 * Declares the list view model string in which PivotGridOptionsController saves the pivot grid's
 * format rules and from which it restores them.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using System.ComponentModel;

namespace QuabeRa.Desktop.Common.Controllers
{
    public interface IModelListViewPivotGridFormatRuleSettings
    {
        [Category("Layout"), Browsable(false)]
        string GridFormattingSettings { get; set; }
    }
}
