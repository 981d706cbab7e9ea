// Stand-in for DevExpress XAF: where an application is handed its object space provider.
using System;

namespace DevExpress.ExpressApp
{
    public class CreateCustomObjectSpaceProviderEventArgs : EventArgs
    {
        public IObjectSpaceProvider ObjectSpaceProvider { get; set; }
    }
}
