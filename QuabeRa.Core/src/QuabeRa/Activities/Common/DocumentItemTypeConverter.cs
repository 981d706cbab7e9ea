using System.ComponentModel;

namespace QuabeRa.Activities.Common
{
    /// <summary>
    /// Shows a document item of a workflow with its members, expandable, in the designer's property grid
    /// </summary>
    public class DocumentItemTypeConverter : ExpandableObjectConverter
    {
    }
}
