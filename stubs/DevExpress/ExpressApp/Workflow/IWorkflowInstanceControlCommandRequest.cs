// Stand-in for DevExpress XAF: a stored request to control a running workflow instance, and its commands.
using System;

namespace DevExpress.ExpressApp.Workflow
{
    public interface IWorkflowInstanceControlCommandRequest
    {
        string TargetWorkflowUniqueId { get; }
        Guid TargetActivityContextId { get; }
        WorkflowControlCommand Command { get; }
        string Result { get; set; }
    }

    public enum WorkflowControlCommand
    {
        Cancel,
        Suspend,
        Terminate,
        Unsuspend
    }
}
