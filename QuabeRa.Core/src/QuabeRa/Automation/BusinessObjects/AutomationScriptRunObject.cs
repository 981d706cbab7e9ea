/*
 * A persisted record of one workflow run. Each property writes through SetPropertyValue, which
 * stores the field and tells XPO the object changed, so the record is saved when its session
 * commits.
 */
using System;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Automation.BusinessObjects
{
    /// <summary>
    /// One run of a workflow: which workflow, on which object, when, and its last state
    /// </summary>
    public class AutomationScriptRunObject : TigerObjectBase
    {
        public AutomationScriptRunObject(Session session) : base(session)
        {
        }

        private string _ScriptName;
        public string ScriptName
        {
            get { return _ScriptName; }
            set { SetPropertyValue(nameof(ScriptName), ref _ScriptName, value); }
        }

        /// <summary>
        /// Together with TargetObjectHandle, ScriptInfoHelper.CreateSelectInstanceCriteria matches
        /// this property to find the runs of one workflow on one object.
        /// </summary>
        private string _ScriptUniqueId;
        public string ScriptUniqueId
        {
            get { return _ScriptUniqueId; }
            set { SetPropertyValue(nameof(ScriptUniqueId), ref _ScriptUniqueId, value); }
        }

        private Guid _InstanceId;
        public Guid InstanceId
        {
            get { return _InstanceId; }
            set { SetPropertyValue(nameof(InstanceId), ref _InstanceId, value); }
        }

        /// <summary>
        /// Holds the text that ScriptInfoHelper.MakeTargetObjectHandle makes from the object's key,
        /// because that criteria compares this property with such text rather than with the key
        /// itself.
        /// </summary>
        private string _TargetObjectHandle;
        public string TargetObjectHandle
        {
            get { return _TargetObjectHandle; }
            set { SetPropertyValue(nameof(TargetObjectHandle), ref _TargetObjectHandle, value); }
        }

        private DateTime _RunDate;
        public DateTime RunDate
        {
            get { return _RunDate; }
            set { SetPropertyValue(nameof(RunDate), ref _RunDate, value); }
        }

        /// <summary>
        /// Free text; the class sets no allowed values and no default.
        /// </summary>
        private string _State;
        public string State
        {
            get { return _State; }
            set { SetPropertyValue(nameof(State), ref _State, value); }
        }
    }
}
