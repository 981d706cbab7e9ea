/*
 * On each timer tick closes all automation hosts and then reopens them, skipping the reopen when
 * cancellation is pending.
 */
using System;

namespace AutomationServer.Module.Services {
    public class AutomationRefreshDefinitionsService : AutomationTimerService {
        bool isRefreshingHosts = false;

        public AutomationRefreshDefinitionsService(TimeSpan requestsDetectionPeriod)
            : base(requestsDetectionPeriod) {
            DelayThenExecute = true;
        }

        /// <summary>
        /// Reports false while a close-and-reopen cycle runs; the flag is cleared in a finally
        /// block, so a refresh that throws still leaves the thread closable.
        /// </summary>
        protected override bool CanCloseThread() {
            return !isRefreshingHosts;
        }

        public override void OnTimer() {
            isRefreshingHosts = true;
            try {
                HostManager.CloseHosts();
                if (!CancellationPending) {
                    HostManager.OpenHosts();
                }
            } finally {
                isRefreshingHosts = false;
            }
        }
    }
}
