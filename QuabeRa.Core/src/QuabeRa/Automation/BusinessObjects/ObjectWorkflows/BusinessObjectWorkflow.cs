using System;
using DevExpress.Xpo;

namespace QuabeRa.Automation.BusinessObjects.ObjectWorkflows
{
    /// <summary>
    /// A workflow run on a business object: on request, when an object of its type is created
    /// (OnCreate), or when one fits its criteria (FitsCriteria)
    /// </summary>
    public class BusinessObjectWorkflow : AutomationWorkflowObject
    {
        public BusinessObjectWorkflow(Session session) : base(session)
        {
        }

        private Type _TargetObjectType;
        public Type TargetObjectType
        {
            get { return _TargetObjectType; }
            set { SetPropertyValue(nameof(TargetObjectType), ref _TargetObjectType, value); }
        }

        private bool _OnCreate;
        public bool OnCreate
        {
            get { return _OnCreate; }
            set { SetPropertyValue(nameof(OnCreate), ref _OnCreate, value); }
        }

        private bool _FitsCriteria;
        public bool FitsCriteria
        {
            get { return _FitsCriteria; }
            set { SetPropertyValue(nameof(FitsCriteria), ref _FitsCriteria, value); }
        }

        private string _Criteria;
        [Size(SizeAttribute.Unlimited)]
        public string Criteria
        {
            get { return _Criteria; }
            set { SetPropertyValue(nameof(Criteria), ref _Criteria, value); }
        }
    }
}
