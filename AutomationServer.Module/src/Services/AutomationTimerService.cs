using System;
using System.Threading;
using DevExpress.ExpressApp.MiddleTier;

namespace AutomationServer.Module.Services
{
    /// <summary>
    /// A service that does its work on a background thread of its own, every DelayPeriod, from the
    /// end of the server's first opening of hosts until it is disposed. An error of one pass is reported to the
    /// server and the next pass runs.
    /// </summary>
    public abstract class AutomationTimerService : ServiceBase, IDisposable
    {
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread thread;

        protected AutomationTimerService(TimeSpan delayPeriod)
        {
            DelayPeriod = delayPeriod;
        }

        public TimeSpan DelayPeriod { get; set; }

        /// <summary>
        /// Whether the first pass waits one period
        /// </summary>
        public bool DelayThenExecute { get; set; }

        /// <summary>
        /// Set once the service is asked to stop
        /// </summary>
        public bool CancellationPending { get; private set; }

        public AutomationHostManager HostManager
        {
            get { return GetService<AutomationHostManager>(); }
        }

        public abstract void OnTimer();

        /// <summary>
        /// Whether the thread may be ended now; a stop waits until it may
        /// </summary>
        protected virtual bool CanCloseThread()
        {
            return true;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            HostManager.HostsOpened += StartThread;
        }

        private void StartThread(object sender, EventArgs e)
        {
            HostManager.HostsOpened -= StartThread;
            thread = new Thread(Run) { IsBackground = true, Name = GetType().Name };
            thread.Start();
        }

        private void Run()
        {
            if (DelayThenExecute && stopEvent.WaitOne(DelayPeriod))
            {
                return;
            }
            do
            {
                try
                {
                    OnTimer();
                }
                catch (Exception e)
                {
                    HandleException(e);
                }
            }
            while (!stopEvent.WaitOne(DelayPeriod));
        }

        public void Dispose()
        {
            CancellationPending = true;
            stopEvent.Set();
            while (!CanCloseThread())
            {
                Thread.Sleep(10);
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }
    }
}
