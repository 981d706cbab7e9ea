using System.Threading;

namespace QuabeRa.Utils.Threading
{
    /// <summary>
    /// Holds the synchronization context of the UI thread, so work can be sent back to it
    /// </summary>
    public class MainThreadSingleton
    {
        private static readonly MainThreadSingleton instance = new MainThreadSingleton();

        public static MainThreadSingleton Instance
        {
            get { return instance; }
        }

        public SynchronizationContext SyncContext { get; set; }
    }
}
