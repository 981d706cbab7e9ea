// Stand-in for DevExpress XAF: the log: each entry, with the context information a handler adds, goes to the
// System.Diagnostics trace listeners.
using System;
using System.Diagnostics;

namespace DevExpress.Persistent.Base
{
    public class Tracing
    {
        private static readonly Tracing tracer = new Tracing();

        public static event EventHandler<NeedContextInformationEventArgs> NeedContextInformation;

        public static Tracing Tracer
        {
            get { return tracer; }
        }

        public void LogText(string text)
        {
            NeedContextInformationEventArgs args = new NeedContextInformationEventArgs();
            NeedContextInformation?.Invoke(this, args);
            Trace.WriteLine(string.Format("{0:HH:mm:ss} {1}{2}", DateTime.Now, string.IsNullOrEmpty(args.ContextInformation) ? "" : "[" + args.ContextInformation + "] ", text));
        }

        public void LogValue(string valueName, object value)
        {
            LogText(valueName + ": " + value);
        }

        public void LogError(Exception exception)
        {
            LogText("Error: " + exception);
        }
    }
}
