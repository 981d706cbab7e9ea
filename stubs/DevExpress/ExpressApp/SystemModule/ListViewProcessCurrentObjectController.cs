// Stand-in for DevExpress XAF: Open on list views (and a double click on a row): the current object, read in an
// object space of its own, opened in a detail view.
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.SystemModule
{
    public class ListViewProcessCurrentObjectController : ViewController
    {
        public ListViewProcessCurrentObjectController()
        {
            TargetViewType = ViewType.ListView;
            ProcessCurrentObjectAction = new SimpleAction(this, "ListViewShowObject", PredefinedCategory.Edit) { Caption = "Open", SelectionDependencyType = SelectionDependencyType.RequireSingleObject };
            ProcessCurrentObjectAction.Execute += (sender, e) =>
            {
                Type type = View.ObjectTypeInfo.Type;
                IObjectSpace objectSpace = Application.CreateObjectSpace(type);
                Application.ShowDetailView(new DetailView(objectSpace, objectSpace.GetObjectByKey(type, ObjectSpace.GetKeyValue(e.CurrentObject))));
            };
        }

        public SimpleAction ProcessCurrentObjectAction { get; private set; }

        protected override void OnViewControlsCreated()
        {
            base.OnViewControlsCreated();
            ((ListView)View).ProcessSelectedItem += (sender, e) => ProcessCurrentObjectAction.DoExecute();
        }
    }
}
