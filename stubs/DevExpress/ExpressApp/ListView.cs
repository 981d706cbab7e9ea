// Stand-in for DevExpress XAF: a list view: the objects of its type shown by the list editor its model names (the
// grid when none); a double click on a row processes it (opens it).
using System;
using System.Collections;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;

namespace DevExpress.ExpressApp
{
    public class ListView : View
    {
        public ListView(IObjectSpace objectSpace, Type objectType, IModelListView model)
            : base(objectSpace, objectType)
        {
            Model = model;
            Editor = (ListEditor)Activator.CreateInstance(model.EditorType ?? typeof(GridListEditor), model);
        }

        public event EventHandler ProcessSelectedItem;

        public IModelListView Model { get; private set; }

        public ListEditor Editor { get; private set; }

        public override IList SelectedObjects
        {
            get { return Editor.SelectedObjects; }
        }

        public override object CurrentObject
        {
            get { return Editor.CurrentObject; }
        }

        protected override object CreateControlsCore()
        {
            Editor.View = this;
            object control = Editor.CreateControls();
            Refresh();
            return control;
        }

        public override void Refresh()
        {
            Editor.Refresh();
            OnSelectionChanged();
        }

        internal void OnProcessSelectedItem()
        {
            ProcessSelectedItem?.Invoke(this, EventArgs.Empty);
        }
    }
}
