/*
 * Appends a "Forms" group with one entry per form of the registered software, and an "Automation"
 * group, to the items of the main window's ShowNavigationItemController.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Helpers;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace BrireraDesktop.Controllers
{
    /// <summary>
    /// Fills the main window's navigation: a list of each of the software's forms, and the
    /// automation's workflows, scheduled workflows, script runs and server
    /// </summary>
    public class NavigationItemsController : WindowController
    {
        public NavigationItemsController()
        {
            // Only the main window gets these items.
            TargetWindowType = WindowType.Main;
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            ChoiceActionItem forms = new ChoiceActionItem("Forms", "Forms", null);
            foreach (FormObject form in TypeRepository.GetItem<ISoftware>().Software.Forms)
            {
                // Each entry uses the form's name as both its id and its caption, and its data is
                // the object type that SoftwareTypeHelper returns for the form.
                forms.Items.Add(new ChoiceActionItem(form.Name, form.Name, SoftwareTypeHelper.GetObjectType(form)));
            }
            // Null data marks the group as a container rather than a list to open.
            ChoiceActionItem automation = new ChoiceActionItem("Automation", "Automation", null);
            automation.Items.Add(new ChoiceActionItem("Workflows", "Workflows", typeof(BusinessObjectWorkflow)));
            automation.Items.Add(new ChoiceActionItem("ScheduledWorkflows", "Scheduled Workflows", typeof(ScheduledWorkflow)));
            automation.Items.Add(new ChoiceActionItem("ScriptRuns", "Script Runs", typeof(AutomationScriptRunObject)));
            // RunAutomationServerController handles this item: it starts the server.
            automation.Items.Add(new ChoiceActionItem("AutomationServerAction", "Automation Server", null));
            // The frame's ShowNavigationItemController must be present, because its action's item
            // list is where the groups are appended.
            List<ChoiceActionItem> items = Frame.GetController<ShowNavigationItemController>().ShowNavigationItemAction.Items;
            items.Add(forms);
            items.Add(automation);
        }
    }
}
