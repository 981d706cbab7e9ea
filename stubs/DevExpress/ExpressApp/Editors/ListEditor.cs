// Stand-in for DevExpress XAF: a list editor: the control that shows a list view's objects (read again on Refresh)
// and its selection.
using System.Collections;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Editors
{
    public abstract class ListEditor
    {
        protected ListEditor(IModelListView model)
        {
            Model = model;
        }

        public IModelListView Model { get; private set; }

        public object Control { get; private set; }

        internal ListView View { get; set; }

        internal abstract IList SelectedObjects { get; }

        internal abstract object CurrentObject { get; }

        internal object CreateControls()
        {
            Control = CreateControlsCore();
            return Control;
        }

        internal abstract object CreateControlsCore();

        internal abstract void Refresh();

        internal IList GetObjects()
        {
            return View.ObjectSpace.GetObjects(View.ObjectTypeInfo.Type);
        }

        internal object GetValue(object obj, string propertyName)
        {
            return View.ObjectTypeInfo.Type.GetProperty(propertyName).GetValue(obj);
        }
    }
}
