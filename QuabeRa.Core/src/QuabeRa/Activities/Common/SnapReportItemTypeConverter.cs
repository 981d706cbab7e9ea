using System.ComponentModel;

namespace QuabeRa.Activities.Common
{
    /// <summary>
    /// Shows a Snap report item of a workflow with its members, expandable, in the designer's property grid
    /// </summary>
    public class SnapReportItemTypeConverter : ExpandableObjectConverter
    {
    }
}
