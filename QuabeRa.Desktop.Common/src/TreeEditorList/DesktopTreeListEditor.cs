using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.TreeListEditors.Win;

namespace QuabeRa.Desktop.Common.TreeEditorList
{
    /// <summary>
    /// Desktop's tree list editor, named by a list view's model as its EditorType
    /// </summary>
    public class DesktopTreeListEditor : TreeListEditor
    {
        public DesktopTreeListEditor(IModelListView model) : base(model)
        {
        }
    }
}
