/*
 * Declares a list view model setting that keeps grid formatting settings as a string, hidden from
 * property browsing.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using System.ComponentModel;

namespace QuabeRa.Desktop.Common.Controllers
{
    public interface IModelListViewGridFormatRuleSettings
    {
        [Category("Layout"), Browsable(false)]
        string GridFormattingSettings { get; set; }
    }
}
