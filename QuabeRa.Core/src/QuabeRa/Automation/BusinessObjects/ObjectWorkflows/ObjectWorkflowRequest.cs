/*
 * A persisted request that names a workflow by its unique id and a target object by its type and
 * key.
 */
using System;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Utils.Converters;

namespace QuabeRa.Automation.BusinessObjects.ObjectWorkflows
{
    /// <summary>
    /// A request to the server to run a workflow on one object
    /// </summary>
    public class ObjectWorkflowRequest : TigerObjectBase
    {
        public ObjectWorkflowRequest(Session session) : base(session)
        {
        }

        private string _TargetWorkflowUniqueId;
        public string TargetWorkflowUniqueId
        {
            get { return _TargetWorkflowUniqueId; }
            set { SetPropertyValue(nameof(TargetWorkflowUniqueId), ref _TargetWorkflowUniqueId, value); }
        }

        /// <summary>
        /// The type and key together identify the object; a key alone can match objects of several
        /// types.
        /// </summary>
        private Type _TargetObjectType;
        public Type TargetObjectType
        {
            get { return _TargetObjectType; }
            set { SetPropertyValue(nameof(TargetObjectType), ref _TargetObjectType, value); }
        }

        private object _TargetObjectKey;
        /// <summary>
        /// The key is typed as object, so KeyValueConverter turns it into a value the database
        /// column can store, and turns it back when the record is loaded.
        /// </summary>
        [ValueConverter(typeof(KeyValueConverter))]
        public object TargetObjectKey
        {
            get { return _TargetObjectKey; }
            set { SetPropertyValue(nameof(TargetObjectKey), ref _TargetObjectKey, value); }
        }
    }
}
