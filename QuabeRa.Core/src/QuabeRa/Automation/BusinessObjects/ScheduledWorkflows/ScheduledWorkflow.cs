using System;
using DevExpress.Xpo;

namespace QuabeRa.Automation.BusinessObjects.ScheduledWorkflows
{
    /// <summary>
    /// A workflow the server runs on a schedule (from StartTime, again every RecurEvery), or at once
    /// when RunNow is set
    /// </summary>
    public class ScheduledWorkflow : AutomationWorkflowObject
    {
        public ScheduledWorkflow(Session session) : base(session)
        {
        }

        private bool _RunNow;
        public bool RunNow
        {
            get { return _RunNow; }
            set { SetPropertyValue(nameof(RunNow), ref _RunNow, value); }
        }
    
        private DateTime _StartTime;
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { SetPropertyValue(nameof(StartTime), ref _StartTime, value); }
        }

        private TimeSpan _RecurEvery;
        public TimeSpan RecurEvery
        {
            get { return _RecurEvery; }
            set { SetPropertyValue(nameof(RecurEvery), ref _RecurEvery, value); }
        }
    }
}
