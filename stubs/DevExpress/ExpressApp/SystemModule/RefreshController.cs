// Stand-in for DevExpress XAF: Refresh on list views: the view is made again on a new object space, so it shows
// what others have written since.
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.SystemModule
{
    public class RefreshController : ViewController
    {
        public RefreshController()
        {
            TargetViewType = ViewType.ListView;
            RefreshAction = new SimpleAction(this, "Refresh", PredefinedCategory.View);
            RefreshAction.Execute += (sender, e) =>
            {
                Type type = View.ObjectTypeInfo.Type;
                Frame.SetView(Application.CreateListView(Application.CreateObjectSpace(type), type, true));
            };
        }

        public SimpleAction RefreshAction { get; private set; }
    }
}
