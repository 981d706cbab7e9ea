// Stand-in for DevExpress XAF: an error a service of the workflow server reports.
using System;

namespace DevExpress.ExpressApp.MiddleTier
{
    public class CustomHandleServiceExceptionEventArgs : EventArgs
    {
        public CustomHandleServiceExceptionEventArgs(object service, Exception exception)
        {
            Service = service;
            Exception = exception;
        }

        public object Service { get; private set; }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }
}
