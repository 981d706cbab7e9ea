// Stand-in for Windows Workflow (System.Activities): tracking participants and the records of a run.
namespace System.Activities.Tracking
{
    /// <summary>
    /// An extension of a workflow instance that receives each record of its run
    /// </summary>
    public abstract class TrackingParticipant
    {
        /// <summary>
        /// The library's TrackingParticipant also has a TrackingProfile to filter records, plus
        /// BeginTrack and EndTrack; this stub has only Track.
        /// </summary>
        protected internal abstract void Track(TrackingRecord record, TimeSpan timeout);
    }

    public abstract class TrackingRecord
    {
        protected TrackingRecord(Guid instanceId, long recordNumber)
        {
            InstanceId = instanceId;
            RecordNumber = recordNumber;
            EventTime = DateTime.UtcNow;
        }

        public Guid InstanceId { get; private set; }

        public long RecordNumber { get; private set; }

        public DateTime EventTime { get; private set; }
    }

    public class WorkflowInstanceRecord : TrackingRecord
    {
        public WorkflowInstanceRecord(Guid instanceId, long recordNumber, string activityDefinitionId, string state) : base(instanceId, recordNumber)
        {
            ActivityDefinitionId = activityDefinitionId;
            State = state;
        }

        public string ActivityDefinitionId { get; private set; }

        public string State { get; private set; }
    }

    public sealed class ActivityStateRecord : TrackingRecord
    {
        internal ActivityStateRecord(Guid instanceId, long recordNumber, ActivityInfo activity, string state) : base(instanceId, recordNumber)
        {
            Activity = activity;
            State = state;
        }

        public ActivityInfo Activity { get; private set; }

        public string State { get; private set; }
    }

    /// <summary>
    /// ActivityInfo here lacks the library's Id of the activity definition.
    /// </summary>
    public sealed class ActivityInfo
    {
        internal ActivityInfo(ActivityInstance instance)
        {
            Name = instance.Activity.DisplayName;
            InstanceId = instance.Id;
            TypeName = instance.Activity.GetType().FullName;
        }

        public string Name { get; private set; }

        public string InstanceId { get; private set; }

        public string TypeName { get; private set; }
    }
}
