// Stand-in for DevExpress XAF: New on list views: a new object of the view's type, in an object space of its own,
// opened in a detail view.
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.SystemModule
{
    public class NewObjectViewController : ViewController
    {
        public NewObjectViewController()
        {
            TargetViewType = ViewType.ListView;
            NewObjectAction = new SimpleAction(this, "New", PredefinedCategory.ObjectsCreation);
            NewObjectAction.Execute += (sender, e) =>
            {
                Type type = View.ObjectTypeInfo.Type;
                IObjectSpace objectSpace = Application.CreateObjectSpace(type);
                Application.ShowDetailView(new DetailView(objectSpace, objectSpace.CreateObject(type)));
            };
        }

        public SimpleAction NewObjectAction { get; private set; }
    }
}
