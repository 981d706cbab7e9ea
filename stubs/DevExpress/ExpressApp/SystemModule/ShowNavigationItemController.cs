// Stand-in for DevExpress XAF: the main window's navigation: a choice action whose items (groups of items) the
// window shows as a tree; an item not handled by a CustomShowNavigationItem handler shows the list view of the
// type it holds as data.
using System;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.SystemModule
{
    public class ShowNavigationItemController : WindowController
    {
        public ShowNavigationItemController()
        {
            TargetWindowType = WindowType.Main;
            ShowNavigationItemAction = new SingleChoiceAction(this, "ShowNavigationItem", "ViewsNavigation") { Caption = "Navigation" };
            ShowNavigationItemAction.Execute += ShowNavigationItemAction_Execute;
        }

        public event EventHandler<CustomShowNavigationItemEventArgs> CustomShowNavigationItem;

        public SingleChoiceAction ShowNavigationItemAction { get; private set; }

        private void ShowNavigationItemAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            CustomShowNavigationItemEventArgs args = new CustomShowNavigationItemEventArgs(e);
            CustomShowNavigationItem?.Invoke(this, args);
            Type type = e.SelectedChoiceActionItem.Data as Type;
            if (!args.Handled && type != null)
            {
                Frame.SetView(Application.CreateListView(Application.CreateObjectSpace(type), type, true));
            }
        }
    }
}
