// Stand-in for DevExpress XAF: asks for the context information a log entry carries.
using System;

namespace DevExpress.Persistent.Base
{
    public class NeedContextInformationEventArgs : EventArgs
    {
        public string ContextInformation { get; set; }
    }
}
