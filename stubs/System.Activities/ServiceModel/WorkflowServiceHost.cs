// Stand-in for Windows Workflow (System.Activities): the workflow service host the server opens.
using System.Activities;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace System.ServiceModel.Activities
{
    /// <summary>
    /// The host of one workflow at an address. The address is its name only: nothing listens on
    /// it; the server starts the workflow's instances in this process.
    /// </summary>
    public class WorkflowServiceHost
    {
        private readonly Dictionary<Guid, WorkflowApplication> instances = new Dictionary<Guid, WorkflowApplication>();

        public WorkflowServiceHost(Activity activity, params Uri[] baseAddresses)
        {
            Activity = activity;
            BaseAddresses = baseAddresses;
            Description = new ServiceDescription { Name = activity.DisplayName };
            WorkflowExtensions = new WorkflowInstanceExtensionManager();
        }

        public Activity Activity { get; private set; }

        public Uri[] BaseAddresses { get; private set; }

        public ServiceDescription Description { get; private set; }

        public WorkflowInstanceExtensionManager WorkflowExtensions { get; private set; }

        public CommunicationState State { get; private set; }

        public event EventHandler Faulted;

        /// <summary>
        /// A new instance of the workflow with the host's extensions, as a start message to the host
        /// makes one; the caller runs it
        /// </summary>
        public WorkflowApplication CreateInstance(IDictionary<string, object> inputs)
        {
            if (State != CommunicationState.Opened)
            {
                throw new CommunicationObjectFaultedException(string.Format("The host of {0} is not open.", Activity.DisplayName));
            }
            WorkflowApplication instance = new WorkflowApplication(Activity, inputs);
            foreach (object extension in WorkflowExtensions.GetExtensions<object>())
            {
                instance.Extensions.Add(extension);
            }
            lock (instances)
            {
                foreach (Guid ended in new List<Guid>(instances.Keys).FindAll(id => instances[id].IsEnded))
                {
                    instances.Remove(ended);
                }
                instances.Add(instance.Id, instance);
            }
            return instance;
        }

        /// <summary>
        /// A running instance of this host, or null
        /// </summary>
        public WorkflowApplication FindInstance(Guid instanceId)
        {
            lock (instances)
            {
                WorkflowApplication instance;
                return instances.TryGetValue(instanceId, out instance) && !instance.IsEnded ? instance : null;
            }
        }

        public void Open()
        {
            State = CommunicationState.Opened;
        }

        public void Close()
        {
            State = CommunicationState.Closed;
        }

        public void Fault()
        {
            State = CommunicationState.Faulted;
            Faulted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.ServiceModel.Activities.Description
{
    /// <summary>
    /// How long an idle instance of the host stays in memory
    /// </summary>
    public class WorkflowIdleBehavior : IServiceBehavior
    {
        public TimeSpan TimeToUnload { get; set; } = TimeSpan.FromMinutes(1);

        public TimeSpan TimeToPersist { get; set; } = TimeSpan.MaxValue;

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
