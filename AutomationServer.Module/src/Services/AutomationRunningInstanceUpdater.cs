/*
 * Mirrors workflow instance lifecycle changes into the stored run records. When the host manager
 * creates a host, a fresh tracking participant is attached to it, and every WorkflowInstanceRecord
 * it receives is passed with its state to IRunningScriptInfoService.SetInstanceInfoState.
 */
using AutomationServer.Module.Interfaces;
using DevExpress.ExpressApp.MiddleTier;
using DevExpress.Workflow.Utils;
using System.Activities.Tracking;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.Helper;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Data;

namespace AutomationServer.Module.Services {
    public class AutomationRunningInstanceUpdater : ServiceBase {
        public AutomationHostManager HostManager { get { return GetService<AutomationHostManager>(); } }
        private void trackingParticipant_TrackReceived(object sender, TrackingEventArgs e) {
            if (e.Record is WorkflowInstanceRecord) {
                string state = ((WorkflowInstanceRecord)e.Record).State;
                // Deleted records are ignored, so the stored row keeps the state reported before
                // the instance was removed.
                if (state != "Deleted") {
                    IRunningScriptInfoService runningScriptInfoService = GetService<IRunningScriptInfoService>();
                    runningScriptInfoService.SetInstanceInfoState(e.Record.InstanceId, state);
                }
            }
        }

        protected override void OnInitialized() {
            base.OnInitialized();
            // Subscription happens in OnInitialized, so only hosts created after initialization
            // get a participant.
            HostManager.HostCreated += (sender, e) => {
                TrackingParticipantBase trackingParticipant = new TrackingParticipantBase();
                trackingParticipant.TrackReceived += trackingParticipant_TrackReceived;
                e.AutomationHost.Host.WorkflowExtensions.Add(trackingParticipant);
            };
        }
    }
}
