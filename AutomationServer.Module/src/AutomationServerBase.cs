/*
 * Base for a workflow automation server that owns a service provider and a host manager and wires
 * their events together. The constructor only builds objects and leaves the public service
 * properties open to replacement or nulling. InitializeDefaults, called from Start, then registers
 * each non-null service before the host manager opens its hosts. Exceptions from the provider and
 * the host manager are routed to one CustomHandleException event. Every new host gets an idle
 * behavior and the tracking participant. Dispose stops the hosts and disposes each disposable
 * registered service.
 */
using System;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.ServiceModel.Activities.Description;
using System.ServiceModel.Description;
using System.Threading;
using DevExpress.ExpressApp.Workflow;
using DevExpress.ExpressApp.MiddleTier;
using DevExpress.ExpressApp.Workflow.Server;
using DevExpress.Persistent.Base;
using System.Activities.Statements;
using DevExpress.Workflow.Store;
using DevExpress.ExpressApp.Workflow.CommonServices;
using QuabeRa;
using AutomationServer.Module.Services;
using AutomationServer.Module.Helper;
using AutomationServer.Module.Interfaces;

namespace AutomationServer.Module
{
    public abstract class AutomationServerBase : IDisposable
    {

        /// <summary>
        /// Read by the static trace handler on each context request; when true, trace entries get
        /// the current managed thread id.
        /// </summary>
        public static bool ExtendTraceLog = true;
        /// <summary>
        /// Runs once per process, so the tracing subscription is added only once however many
        /// servers are created.
        /// </summary>
        static AutomationServerBase()
        {
            ExtendTraceLog = true;
            Tracing.NeedContextInformation += Tracing_NeedContextInformation;
        }
        private List<object> sharedWorkflowExtensions = new List<object>();
      

        public AutomationServerBase(string baseUri)
        {
            // The XAML validator is static and shared by all servers; one is installed only if
            // none exists, so an earlier custom validator is kept.
            if (PersistentWorkflowDefinitionCore.ActivityXamlValidator == null)
            {
                PersistentWorkflowDefinitionCore.ActivityXamlValidator = new ActivityXamlValidator();
            }
            ServiceProvider = new ServiceProvider();
            ServiceProvider.CustomHandleException += ServiceProvider_CustomHandleException;
            
            // This is a virtual call from a constructor, so an override runs before the derived
            // class's constructor body and must not rely on its fields.
            HostManager = CreateWorkflowHostManager(baseUri);
         
            HostManager.CustomHandleException += HostManager_CustomHandleException;
            // The host manager is the only service registered in the constructor; the others wait
            // for InitializeDefaults.
            ServiceProvider.AddService(HostManager);
            WorkflowInstanceType = AutoWorkflowDataTypesHelper.FindDefaultWorkflowDataType<IWorkflowInstance>();
            InstanceKeyType = AutoWorkflowDataTypesHelper.FindDefaultWorkflowDataType<IInstanceKey>();

            HostManagerActivityProvider = new AutoHostManagerActivityProvider();
            WorkflowRunningInstanceUpdater = new Services.AutomationRunningInstanceUpdater();
            WorkflowDefinitionProvider = new AutomationDefinitionProvider();
            TrackingParticipant = new AutomationTrackingParticipant(null);
            RefreshWorkflowDefinitionsService = new Services.AutomationRefreshDefinitionsService(TimeSpan.FromMinutes(30));
            // The command processor is created only if an IWorkflowInstanceControlCommandRequest
            // data type is found; otherwise it stays null and InitializeDefaults skips it.
            Type requestType = AutoWorkflowDataTypesHelper.FindDefaultWorkflowDataType<IWorkflowInstanceControlCommandRequest>();
            if (requestType != null)
            {
                HostCommandRequestProcessor = new Services.AutomationCommandRequestProcessor(requestType, TimeSpan.FromSeconds(5));
            }
            RunningWorkflowInstanceInfoService =new Services.AutomationRunningInstanceInfoService();
            // InitializeDefaults adds a second HostCreated handler for tracking, so both handlers
            // run for each new host.
            HostManager.HostCreated += HostManager_HostCreated;
        }

        public AutomationHostManager HostManager
        {
            get;
            private set;
        }

        public ServiceProvider ServiceProvider
        {
            get;
            protected set;
        }
       
        public object HostManagerActivityProvider
        {
            get;
            set;
        }
        public Services.AutomationRunningInstanceUpdater WorkflowRunningInstanceUpdater
        {
            get;
            set;
        }
        public IWorkflowDefinitionProvider WorkflowDefinitionProvider
        {
            get;
            set;
        }
        public IRunningScriptInfoService RunningWorkflowInstanceInfoService
        {
            get;
            set;
        }
        public TrackingParticipant TrackingParticipant
        {
            get;
            set;
        }
        public Services.AutomationRefreshDefinitionsService RefreshWorkflowDefinitionsService
        {
            get;
            set;
        }
        public Services.AutomationCommandRequestProcessor HostCommandRequestProcessor
        {
            get;
            set;
        }
        public Type WorkflowInstanceType
        {
            get;
            set;
        }
        public Type InstanceKeyType
        {
            get;
            set;
        }

        public event EventHandler<CustomHandleServiceExceptionEventArgs> CustomHandleException;
        public event EventHandler<CustomizeHostEventArgs> CustomizeHost;
        private void ServiceProvider_CustomHandleException(object sender, CustomHandleServiceExceptionEventArgs e)
        {
            if (CustomHandleException != null)
            {
                CustomHandleException(this, e);
            }
        }
        /// <summary>
        /// Wraps the host manager's exception with HostManager as the source and copies Handled
        /// back, so a subscriber can mark the original as handled.
        /// </summary>
        private void HostManager_CustomHandleException(object sender, CustomHandleExceptionEventArgs e)
        {
            CustomHandleServiceExceptionEventArgs args = new CustomHandleServiceExceptionEventArgs(HostManager, e.Exception);
            if (CustomHandleException != null)
            {
                CustomHandleException(this, args);
            }
            e.Handled = args.Handled;
        }
        private static void Tracing_NeedContextInformation(object sender, NeedContextInformationEventArgs e)
        {
            if (ExtendTraceLog)
            {
                e.ContextInformation = Thread.CurrentThread.ManagedThreadId.ToString();
            }
        }
        private void OnCustomizeHost(CustomizeHostEventArgs args)
        {
            if (CustomizeHost != null)
            {
                CustomizeHost(this, args);
            }
        }
        protected virtual AutomationHostManager CreateWorkflowHostManager(string baseUri)
        {
            return new AutomationHostManager(baseUri);
        }
        /// <summary>
        /// Each host gets a fresh WorkflowIdleBehavior that CustomizeHost subscribers may replace
        /// or set to null; null means no idle behavior is added.
        /// </summary>
        private void HostManager_HostCreated(object sender, AutomationHostEventArgs e)
        {
            CustomizeHostEventArgs args = new CustomizeHostEventArgs(e.AutomationHost.Host);
            args.WorkflowIdleBehavior = new WorkflowIdleBehavior();
            OnCustomizeHost(args);

            if (args.WorkflowIdleBehavior != null)
            {
                e.AutomationHost.Host.Description.Behaviors.Add(args.WorkflowIdleBehavior);
            }
        }

        protected virtual void InitializeDefaults()
        {
            if (WorkflowDefinitionProvider != null)
            {
                ServiceProvider.AddService(WorkflowDefinitionProvider);
            }
            if (HostManagerActivityProvider != null)
            {
                ServiceProvider.AddService(HostManagerActivityProvider);
            }
            if (WorkflowRunningInstanceUpdater != null)
            {
                ServiceProvider.AddService(WorkflowRunningInstanceUpdater);
            }
            // The lambda reads TrackingParticipant when a host is created, not now. Each call of
            // InitializeDefaults subscribes one more handler, so a second Start adds the
            // participant twice to later hosts.
            HostManager.HostCreated += (object sender, AutomationHostEventArgs e) =>
            {
                if (TrackingParticipant != null)
                {
                    e.AutomationHost.Host.WorkflowExtensions.Add(TrackingParticipant);
                }
            };
            if (RefreshWorkflowDefinitionsService != null)
            {
                ServiceProvider.AddService(RefreshWorkflowDefinitionsService);
            }
            if (HostCommandRequestProcessor != null)
            {
                ServiceProvider.AddService(HostCommandRequestProcessor);
            }

            if (RunningWorkflowInstanceInfoService != null)
            {
                ServiceProvider.AddService(RunningWorkflowInstanceInfoService);
            }
        }
        /// <summary>
        /// Registration comes before OpenHosts so that every service is in the provider when the
        /// hosts open.
        /// </summary>
        public void Start()
        {
            InitializeDefaults();
            HostManager.OpenHosts();

        }
        public void Stop()
        {
            if (HostManager != null)
            {
                HostManager.CloseHosts();
            }
        }

        /// <summary>
        /// Stop runs while HostManager is still set. The host manager is itself a registered
        /// service, so if it is disposable the loop below disposes it too.
        /// </summary>
        public void Dispose()
        {
            Stop();
            if (HostManager != null)
            {
                HostManager.HostCreated -= HostManager_HostCreated;
            }
            HostManager = null;
            if (ServiceProvider != null)
            {
                foreach (var service in ServiceProvider.Services)
                {
                    if (service is IDisposable)
                    {
                        ((IDisposable)service).Dispose();
                    }
                }
            }
        }
    }
}
