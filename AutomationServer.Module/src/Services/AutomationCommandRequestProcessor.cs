/*
 * Polls the stored control-command requests of the configured type on the base class's timer and
 * applies each unanswered one to its workflow instance. OnTimer passes every request with no
 * Result to Process and stores the returned text as that request's Result. It then commits the
 * pass as a whole. Process finds the instance through the host manager by workflow unique id, then
 * by activity context id.
 */
using System;
using System.Activities;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Workflow;
using QuabeRa.Data;

namespace AutomationServer.Module.Services
{
    /// <summary>
    /// Carries out the stored control commands of running workflow instances; a request with a
    /// Result is done
    /// </summary>
    public class AutomationCommandRequestProcessor : AutomationTimerService
    {
        private readonly Type requestType;

        public AutomationCommandRequestProcessor(Type requestType, TimeSpan requestsDetectionPeriod)
            : base(requestsDetectionPeriod)
        {
            this.requestType = requestType;
        }

        public override void OnTimer()
        {
            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace())
            {
                foreach (IWorkflowInstanceControlCommandRequest request in objectSpace.GetObjects(requestType))
                {
                    // A null Result marks a pending request. Once it is set, even to the
                    // not-running reply, later passes skip the request.
                    if (request.Result == null)
                    {
                        request.Result = Process(request);
                    }
                }
                // The results of every request handled in this pass are saved together by this one
                // commit.
                objectSpace.CommitChanges();
            }
        }

        private string Process(IWorkflowInstanceControlCommandRequest request)
        {
            AutomationHost host = HostManager.FindHost(request.TargetWorkflowUniqueId);
            // A missing host and an unknown instance id both lead to the same reply, so such a
            // request is answered once and not tried again.
            WorkflowApplication instance = host == null ? null : host.Host.FindInstance(request.TargetActivityContextId);
            if (instance == null)
            {
                return "The instance is not running.";
            }
            switch (request.Command)
            {
                case WorkflowControlCommand.Cancel:
                    instance.Cancel();
                    break;
                case WorkflowControlCommand.Suspend:
                    instance.Suspend();
                    break;
                case WorkflowControlCommand.Unsuspend:
                    instance.Unsuspend();
                    break;
                // Any command value other than the three above ends the instance by Terminate.
                default:
                    instance.Terminate("Terminated on request.");
                    break;
            }
            return "Done";
        }
    }
}
