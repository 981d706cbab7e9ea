using System.Activities;
using System.Collections.Generic;
using DevExpress.ExpressApp.MiddleTier;
using AutomationServer.Module.Interfaces;

namespace AutomationServer.Module.Services
{
    /// <summary>
    /// Starts the workflows of the open hosts on business objects
    /// </summary>
    public class ObjectWorkflowStartService : ServiceBase
    {
        /// <summary>
        /// The workflow argument that receives the key of the target object
        /// </summary>
        public const string TargetObjectIdArgumentName = "targetObjectId";

        /// <summary>
        /// Starts one instance of the workflow on the object (none: a workflow of no object), after
        /// its run record is written; false when no host of the workflow is open
        /// </summary>
        public bool StartWorkflow(string workflowName, string workflowUniqueId, string targetObjectKey)
        {
            AutomationHost host = GetService<AutomationHostManager>().FindHost(workflowUniqueId);
            if (host == null)
            {
                return false;
            }
            WorkflowApplication instance = host.Host.CreateInstance(targetObjectKey == null ? null : new Dictionary<string, object> { { TargetObjectIdArgumentName, targetObjectKey } });
            GetService<IRunningScriptInfoService>().CreateRunningWorkflowInstanceInfo(workflowName, workflowUniqueId, targetObjectKey, instance.Id);
            instance.Run();
            return true;
        }
    }
}
