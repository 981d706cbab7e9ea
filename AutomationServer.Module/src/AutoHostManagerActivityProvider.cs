/*
 * Feeds compiled workflow activities to the host manager whenever its hosts are about to open.
 * Once initialized it subscribes to HostsOpening on the AutomationHostManager obtained through
 * GetService. The handler reads all workflow definitions, loads the XAML of those that can open a
 * host, names each activity after its definition and passes the map, keyed by unique id, to
 * RefreshHosts.
 */
using DevExpress.ExpressApp.MiddleTier;
using DevExpress.ExpressApp.Workflow;
using DevExpress.ExpressApp.Workflow.CommonServices;
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using QuabeRa;

namespace AutomationServer.Module
{
    public class AutoHostManagerActivityProvider : ServiceBase
    {
        public AutomationHostManager HostManager
        {
            get { return GetService<AutomationHostManager>(); }
        }
        private void Manager_HostOpening(object sender, EventArgs e)
        {
            IList<IWorkflowDefinition> definitions = GetService<IWorkflowDefinitionProvider>().GetDefinitions();
            Dictionary<string, Activity> activityMap = new Dictionary<string, Activity>();
            foreach (IWorkflowDefinition definition in definitions)
            {
                if (definition.CanOpenHost)
                {
                    Activity activity = ActivityXamlServices.Load(new StringReader(definition.Xaml));

                    activity.DisplayName = definition.GetActivityTypeName();
                    // Dictionary.Add throws if two hostable definitions share a unique id, and
                    // that aborts the handler before RefreshHosts is called.
                    activityMap.Add(definition.GetUniqueId(), activity);
                }
            }
            HostManager.RefreshHosts(activityMap);
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
            HostManager.HostsOpening += Manager_HostOpening;
        }
    }
}
