// Stand-in for DevExpress workflow: a tracking participant that raises each record it receives.
using System;
using System.Activities.Tracking;

namespace DevExpress.Workflow.Utils
{
    public class TrackingParticipantBase : TrackingParticipant
    {
        public event EventHandler<TrackingEventArgs> TrackReceived;

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            TrackReceived?.Invoke(this, new TrackingEventArgs(record));
        }
    }

    public class TrackingEventArgs : EventArgs
    {
        public TrackingEventArgs(TrackingRecord record)
        {
            Record = record;
        }

        public TrackingRecord Record { get; private set; }
    }
}
