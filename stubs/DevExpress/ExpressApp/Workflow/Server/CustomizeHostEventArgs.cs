// Stand-in for DevExpress XAF: the workflow server's events about a host and its errors.
using System;
using System.ServiceModel.Activities;
using System.ServiceModel.Activities.Description;

namespace DevExpress.ExpressApp.Workflow.Server
{
    /// <summary>
    /// Event data: a workflow host to customize, and an exception a handler can mark handled.
    /// </summary>
    public class CustomizeHostEventArgs : EventArgs
    {
        public CustomizeHostEventArgs(WorkflowServiceHost host)
        {
            Host = host;
        }

        public WorkflowServiceHost Host { get; private set; }

        public WorkflowIdleBehavior WorkflowIdleBehavior { get; set; }
    }

    public class CustomHandleExceptionEventArgs : EventArgs
    {
        public CustomHandleExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }
}
