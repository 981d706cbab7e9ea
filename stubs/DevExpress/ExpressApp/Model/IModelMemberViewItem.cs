// Stand-in for DevExpress XAF: the model of a view item that shows a property: the property, its caption, the
// editor the model names for it (none: the default editor of its type), its length, edit mask and display format.
using System;

namespace DevExpress.ExpressApp.Model
{
    public interface IModelMemberViewItem
    {
        string PropertyName { get; }

        string Caption { get; }

        Type PropertyEditorType { get; }

        int MaxLength { get; }

        string EditMask { get; }

        string DisplayFormat { get; }
    }
}
