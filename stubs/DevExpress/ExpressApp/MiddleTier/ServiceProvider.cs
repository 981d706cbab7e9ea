// Stand-in for DevExpress XAF: the services of a workflow server; a service is initialized as it is added,
// and the errors the services report are raised as CustomHandleException (logged when nobody handles them).
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.MiddleTier
{
    public class ServiceProvider : IServiceProvider
    {
        private readonly List<object> services = new List<object>();

        public event EventHandler<CustomHandleServiceExceptionEventArgs> CustomHandleException;

        public IEnumerable<object> Services
        {
            get { return services.ToList(); }
        }

        public void AddService(object service)
        {
            services.Add(service);
            ServiceBase serviceBase = service as ServiceBase;
            if (serviceBase != null)
            {
                serviceBase.Initialize(this);
            }
        }

        public object GetService(Type serviceType)
        {
            return services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        internal void HandleException(object service, Exception exception)
        {
            if (CustomHandleException == null)
            {
                Tracing.Tracer.LogError(exception);
                return;
            }
            CustomHandleException(this, new CustomHandleServiceExceptionEventArgs(service, exception));
        }
    }
}
