/*
 * A persisted record of one event of a workflow instance: which activity reached which state, and
 * when. Each property writes through SetPropertyValue, so XPO marks the object changed.
 */
using System;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Automation.BusinessObjects
{
    /// <summary>
    /// One tracking record of a workflow run: the instance, the activity and the state it reached
    /// </summary>
    public class AutomationTrackingObject : TigerObjectBase
    {
        public AutomationTrackingObject(Session session) : base(session)
        {
        }

        /// <summary>
        /// Several tracking records can share one InstanceId, one for each activity state reached.
        /// </summary>
        private Guid _InstanceId;
        public Guid InstanceId
        {
            get { return _InstanceId; }
            set { SetPropertyValue(nameof(InstanceId), ref _InstanceId, value); }
        }

        private string _ActivityName;
        public string ActivityName
        {
            get { return _ActivityName; }
            set { SetPropertyValue(nameof(ActivityName), ref _ActivityName, value); }
        }

        private string _State;
        public string State
        {
            get { return _State; }
            set { SetPropertyValue(nameof(State), ref _State, value); }
        }

        /// <summary>
        /// Stored as given; the class fills in no time and applies no time zone.
        /// </summary>
        private DateTime _EventTime;
        public DateTime EventTime
        {
            get { return _EventTime; }
            set { SetPropertyValue(nameof(EventTime), ref _EventTime, value); }
        }
    }
}
