// Stand-in for DevExpress XAF: Save on detail views: the editors write their values and the object space commits;
// Save and Close saves so and closes the window.
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.SystemModule
{
    public class ModificationsController : ViewController
    {
        public ModificationsController()
        {
            TargetViewType = ViewType.DetailView;
            SaveAction = new SimpleAction(this, "Save", PredefinedCategory.Save);
            SaveAction.Execute += (sender, e) =>
            {
                foreach (PropertyEditor editor in ((DetailView)View).GetItems<PropertyEditor>())
                {
                    editor.WriteValue();
                }
                ObjectSpace.CommitChanges();
            };
            SaveAndCloseAction = new SimpleAction(this, "SaveAndClose", PredefinedCategory.Save) { Caption = "Save and Close" };
            SaveAndCloseAction.Execute += (sender, e) =>
            {
                SaveAction.DoExecute();
                ((Window)Frame).Close();
            };
        }

        public SimpleAction SaveAction { get; private set; }

        public SimpleAction SaveAndCloseAction { get; private set; }
    }
}
