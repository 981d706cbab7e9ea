// Stand-in for DevExpress XAF's business class library: the persistent classes the server exports and
// the stored command request of its workflow instances.
using System;
using DevExpress.ExpressApp.Workflow;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public abstract class BaseObject : XPCustomObject
    {
        private Guid oid;

        /// <summary>
        /// DevExpress's BaseObject gives Oid a new Guid in AfterConstruction; this stub does not
        /// override AfterConstruction.
        /// </summary>
        protected BaseObject(Session session) : base(session)
        {
        }

        [Key(true)]
        public Guid Oid
        {
            get { return oid; }
            set { SetPropertyValue(nameof(Oid), ref oid, value); }
        }
    }

    /// <summary>
    /// This class is empty here; XAF's Analysis carries its own criteria and chart settings.
    /// </summary>
    public class Analysis : BaseObject
    {
        public Analysis(Session session) : base(session)
        {
        }
    }

    public class ReportDataV2 : BaseObject
    {
        public ReportDataV2(Session session) : base(session)
        {
        }
    }

    public class XpoWorkflowInstanceControlCommandRequest : BaseObject, IWorkflowInstanceControlCommandRequest
    {
        private string targetWorkflowUniqueId;
        private Guid targetActivityContextId;
        private WorkflowControlCommand command;
        private string result;

        public XpoWorkflowInstanceControlCommandRequest(Session session) : base(session)
        {
        }

        public string TargetWorkflowUniqueId
        {
            get { return targetWorkflowUniqueId; }
            set { SetPropertyValue(nameof(TargetWorkflowUniqueId), ref targetWorkflowUniqueId, value); }
        }

        public Guid TargetActivityContextId
        {
            get { return targetActivityContextId; }
            set { SetPropertyValue(nameof(TargetActivityContextId), ref targetActivityContextId, value); }
        }

        public WorkflowControlCommand Command
        {
            get { return command; }
            set { SetPropertyValue(nameof(Command), ref command, value); }
        }

        public string Result
        {
            get { return result; }
            set { SetPropertyValue(nameof(Result), ref result, value); }
        }
    }
}
