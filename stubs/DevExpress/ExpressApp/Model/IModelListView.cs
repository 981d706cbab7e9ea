// Stand-in for DevExpress XAF: the model of a list view: its id (the class name and "_ListView") and the list editor
// that shows it (none: the grid).
using System;

namespace DevExpress.ExpressApp.Model
{
    public interface IModelListView
    {
        string Id { get; }

        Type EditorType { get; set; }
    }
}
