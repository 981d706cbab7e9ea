// Stand-in for Windows Workflow (System.Activities): one workflow instance run on a pool thread.
using System.Collections.Generic;
using System.Threading;

namespace System.Activities
{
    /// <summary>
    /// One instance of a workflow, run on a pool thread by Run
    /// </summary>
    public sealed class WorkflowApplication
    {
        private readonly Activity workflowDefinition;
        private readonly ActivityExecutor executor;

        public WorkflowApplication(Activity workflowDefinition) : this(workflowDefinition, null)
        {
        }

        public WorkflowApplication(Activity workflowDefinition, IDictionary<string, object> inputs)
        {
            this.workflowDefinition = workflowDefinition;
            Id = Guid.NewGuid();
            Extensions = new WorkflowInstanceExtensionManager();
            executor = new ActivityExecutor(Id, inputs, Extensions);
        }

        public Guid Id { get; private set; }

        public WorkflowInstanceExtensionManager Extensions { get; private set; }

        public Action<WorkflowApplicationCompletedEventArgs> Completed { get; set; }

        internal bool IsEnded { get; private set; }

        public void Run()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                string end = executor.Run(workflowDefinition);
                IsEnded = true;
                ActivityInstanceState completionState = end == "Completed" ? ActivityInstanceState.Closed : end == "Canceled" ? ActivityInstanceState.Canceled : ActivityInstanceState.Faulted;
                // Outputs here hold at most Result, taken from a root that has a result, whereas
                // System.Activities fills them with every out and in/out argument of the root.
                Dictionary<string, object> outputs = new Dictionary<string, object>();
                if (executor.Root.Activity is ActivityWithResult)
                {
                    outputs["Result"] = executor.Root.GetValue(((ActivityWithResult)executor.Root.Activity).ResultArgument);
                }
                Completed?.Invoke(new WorkflowApplicationCompletedEventArgs(Id, completionState, outputs, executor.FaultException));
            });
        }

        public void Terminate(string reason)
        {
            executor.Stop("Terminated", new WorkflowApplicationTerminatedException(reason, Id));
        }

        public void Cancel()
        {
            executor.Stop("Canceled", null);
        }

        /// <summary>
        /// Holds the instance after the work item it is on, until Unsuspend
        /// </summary>
        public void Suspend()
        {
            // WorkflowApplication in System.Activities has no Suspend or Unsuspend; this pair
            // exists only in the stub.
            executor.Suspend(true);
        }

        public void Unsuspend()
        {
            executor.Suspend(false);
        }
    }

    public sealed class WorkflowApplicationCompletedEventArgs : EventArgs
    {
        internal WorkflowApplicationCompletedEventArgs(Guid instanceId, ActivityInstanceState completionState, IDictionary<string, object> outputs, Exception terminationException)
        {
            InstanceId = instanceId;
            CompletionState = completionState;
            Outputs = outputs;
            TerminationException = terminationException;
        }

        public Guid InstanceId { get; private set; }

        public ActivityInstanceState CompletionState { get; private set; }

        public IDictionary<string, object> Outputs { get; private set; }

        public Exception TerminationException { get; private set; }
    }

    public class WorkflowApplicationTerminatedException : Exception
    {
        public WorkflowApplicationTerminatedException(string message, Guid instanceId) : base(message)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }
    }

    public class WorkflowInstanceExtensionManager
    {
        private readonly List<object> extensions = new List<object>();

        public void Add(object singletonExtension)
        {
            lock (extensions)
            {
                extensions.Add(singletonExtension);
            }
        }

        internal IEnumerable<T> GetExtensions<T>()
        {
            lock (extensions)
            {
                return extensions.FindAll(e => e is T).ConvertAll(e => (T)e);
            }
        }
    }
}
