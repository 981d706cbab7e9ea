/*
 * Concrete automation server that adds three workflow services to the base server's defaults.
 * These are an object listener and a scheduled start service, both built with a five-second span,
 * and an object start service. They are created in the constructor after the base constructor has
 * finished. They reach the service provider only when InitializeDefaults runs during Start. The
 * static Instance method caches the first server it builds.
 */
using AutomationServer.Module.Services;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Workflow;
using DevExpress.ExpressApp.Workflow.Server;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;
using System;

namespace AutomationServer.Module
{
    public  class AutomationServer : AutomationServerBase
    {
        private static AutomationServer instance;
        private Services.ScheduledWorkflowStartService _ScheduledWorkflowStartService;
        private Services.ObjectWorkflowListenerService _ObjectWorkflowListenerService;
        private Services.ObjectWorkflowStartService _ObjectWorkflowStartService;

        /// <summary>
        /// Once the cached server exists, the baseUri of later calls is ignored. The first call
        /// also sets the definition refresh service's DelayPeriod to seven minutes, overriding the
        /// base setup that built it with 30 minutes.
        /// </summary>
        public static AutomationServer Instance( string baseUri)
        {
            if (instance == null)
            {
                instance = new AutomationServer(baseUri);
                instance.RefreshWorkflowDefinitionsService.DelayPeriod = TimeSpan.FromMinutes(7);
            }

            return instance;
        }

        public AutomationServer(string baseUri) : base(baseUri)
        {
            CreateServices();
        }

        public Services.ScheduledWorkflowStartService ScheduledWorkflowStartService
        {
            get { return _ScheduledWorkflowStartService; }
        }

        public Services.ObjectWorkflowListenerService ObjectWorkflowListenerService
        {
            get { return _ObjectWorkflowListenerService; }
        }

        public Services.ObjectWorkflowStartService ObjectWorkflowStartService
        {
            get { return _ObjectWorkflowStartService; }
        }

        private void CreateServices()
        {
            _ObjectWorkflowListenerService = new Services.ObjectWorkflowListenerService(TimeSpan.FromSeconds(5));
            _ObjectWorkflowStartService = new Services.ObjectWorkflowStartService();
            _ScheduledWorkflowStartService = new Services.ScheduledWorkflowStartService(TimeSpan.FromSeconds(5));

        }

        protected override void InitializeDefaults()
        {
            // The base registrations run first, so these three services are added after the base
            // set and only if they are still non-null at Start.
            base.InitializeDefaults();
            if (ObjectWorkflowListenerService != null)
            {
                ServiceProvider.AddService(ObjectWorkflowListenerService);
            }
            if (ObjectWorkflowStartService != null)
            {
                ServiceProvider.AddService(ObjectWorkflowStartService);
            }
            if (ScheduledWorkflowStartService != null)
            {
                ServiceProvider.AddService(ScheduledWorkflowStartService);
            }

        }

    }
}
