using System;
using System.Activities;
using System.ServiceModel.Activities;

namespace AutomationServer.Module
{
    /// <summary>
    /// The host of one stored workflow: a workflow service host named by the server's address and
    /// the workflow's unique id. Each run of the workflow has an object space of its own, under
    /// "AutomationObjectSpace".
    /// </summary>
    public class AutomationHost
    {
        public AutomationHost(string activityUniqueId, Activity activity, Uri address)
        {
            ActivityUniqueId = activityUniqueId;
            Host = new WorkflowServiceHost(new AutomationObjectSpaceScope(activity), address);
        }

        public string ActivityUniqueId { get; private set; }

        public WorkflowServiceHost Host { get; private set; }

        public void Open()
        {
            Host.Open();
        }

        public void Close()
        {
            Host.Close();
        }
    }
}
