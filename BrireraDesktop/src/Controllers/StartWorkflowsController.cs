/*
 * Starts the workflows for the current object each time the detail view's Save action runs. Before
 * the save, Executing records whether the object is still new in its XPO session. After the save,
 * Executed passes the object and that flag to the automation request builder. The handlers are
 * attached on activation and detached on deactivation.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Xpo;
using Brirera.Automation.Builder;

namespace BrireraDesktop.Controllers
{
    /// <summary>
    /// Starts the workflows of an object saved in a detail view: those run when an object of its
    /// type is created and those whose criteria it fits
    /// </summary>
    public class StartWorkflowsController : ViewController
    {
        /// <summary>
        /// Carries the new-object flag from Executing to Executed of the same save.
        /// </summary>
        private bool isNew;

        public StartWorkflowsController()
        {
            TargetViewType = ViewType.DetailView;
        }

        private SimpleAction SaveAction
        {
            get { return Frame.GetController<ModificationsController>().SaveAction; }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            SaveAction.Executing += SaveAction_Executing;
            SaveAction.Executed += SaveAction_Executed;
        }

        protected override void OnDeactivated()
        {
            SaveAction.Executing -= SaveAction_Executing;
            SaveAction.Executed -= SaveAction_Executed;
            base.OnDeactivated();
        }

        private void SaveAction_Executing(object sender, CancelEventArgs e)
        {
            PersistentBase item = (PersistentBase)View.CurrentObject;
            // This is read before saving because once the object is saved, IsNewObject returns
            // false and a created object would look merely edited.
            isNew = item.Session.IsNewObject(item);
        }

        private void SaveAction_Executed(object sender, ActionBaseEventArgs e)
        {
            AutomationRequestBuilder.Instance.StartWorkFlows(View.CurrentObject, isNew);
        }
    }
}
