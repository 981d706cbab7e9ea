using System;
using DevExpress.ExpressApp;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Data;

namespace AutomationServer.Module.Services
{
    /// <summary>
    /// Starts each scheduled workflow whose host is open when RunNow is set or its start time has
    /// come; RunNow is then cleared and the start time moved on by RecurEvery (cleared when it is
    /// zero)
    /// </summary>
    public class ScheduledWorkflowStartService : AutomationTimerService
    {
        public ScheduledWorkflowStartService(TimeSpan requestsDetectionPeriod)
            : base(requestsDetectionPeriod)
        {
        }

        public override void OnTimer()
        {
            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace())
            {
                DateTime now = DateTime.Now;
                foreach (ScheduledWorkflow workflow in objectSpace.GetObjects<ScheduledWorkflow>())
                {
                    bool due = workflow.StartTime != DateTime.MinValue && workflow.StartTime <= now;
                    if ((workflow.RunNow || due) && GetService<ObjectWorkflowStartService>().StartWorkflow(workflow.Name, workflow.GetUniqueId(), null))
                    {
                        workflow.RunNow = false;
                        if (due)
                        {
                            workflow.StartTime = workflow.RecurEvery > TimeSpan.Zero
                                ? workflow.StartTime.AddTicks(((now - workflow.StartTime).Ticks / workflow.RecurEvery.Ticks + 1) * workflow.RecurEvery.Ticks)
                                : DateTime.MinValue;
                        }
                    }
                }
                objectSpace.CommitChanges();
            }
        }
    }
}
