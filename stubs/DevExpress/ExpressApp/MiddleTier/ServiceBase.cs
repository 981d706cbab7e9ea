// Stand-in for DevExpress XAF: a service of a workflow server: finds the other services through its provider.
using System;

namespace DevExpress.ExpressApp.MiddleTier
{
    public class ServiceBase
    {
        public ServiceProvider ServiceProvider { get; private set; }

        public T GetService<T>()
        {
            return (T)ServiceProvider.GetService(typeof(T));
        }

        internal void Initialize(ServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            OnInitialized();
        }

        protected virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Reports an error to the provider's CustomHandleException
        /// </summary>
        protected void HandleException(Exception exception)
        {
            ServiceProvider.HandleException(this, exception);
        }
    }
}
