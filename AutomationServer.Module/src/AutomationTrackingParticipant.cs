/*
 * Turns workflow tracking records into stored rows. Track keeps only workflow instance records and
 * activity state records and writes each one as a single AutomationTrackingObject. That row lives
 * in an object space opened, committed and disposed for that record alone. The object space comes
 * from the provider given to the constructor, or from the default connection when that provider is
 * null.
 */
using System;
using System.Activities.Tracking;
using DevExpress.ExpressApp;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Data;

namespace AutomationServer.Module
{
    /// <summary>
    /// Records the states the workflow instances and their activities reach as tracking rows, in
    /// object spaces of the given provider, or of the default connection when it is null
    /// </summary>
    public class AutomationTrackingParticipant : TrackingParticipant
    {
        private readonly IObjectSpaceProvider objectSpaceProvider;

        public AutomationTrackingParticipant(IObjectSpaceProvider objectSpaceProvider)
        {
            this.objectSpaceProvider = objectSpaceProvider;
        }

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            WorkflowInstanceRecord instanceRecord = record as WorkflowInstanceRecord;
            ActivityStateRecord activityRecord = record as ActivityStateRecord;
            // Other record kinds are dropped before any object space is opened, so they cost no
            // database work.
            if (instanceRecord == null && activityRecord == null)
            {
                return;
            }
            using (IObjectSpace objectSpace = objectSpaceProvider == null ? DefaultConnectionManager.Instance.GetObjectSpace() : objectSpaceProvider.CreateObjectSpace())
            {
                AutomationTrackingObject tracking = (AutomationTrackingObject)objectSpace.CreateObject(typeof(AutomationTrackingObject));
                tracking.InstanceId = record.InstanceId;
                // Exactly one of the two casts succeeded here, so an instance event stores the
                // definition id and an activity event stores the activity's name; the same test
                // picks the state below.
                tracking.ActivityName = instanceRecord != null ? instanceRecord.ActivityDefinitionId : activityRecord.Activity.Name;
                tracking.State = instanceRecord != null ? instanceRecord.State : activityRecord.State;
                tracking.EventTime = record.EventTime;
                // Each record is committed on its own, so its row is written before Track returns.
                objectSpace.CommitChanges();
            }
        }
    }
}
