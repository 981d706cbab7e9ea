/*
 * The abstract persisted workflow definition that object and scheduled workflows share. It answers
 * IWorkflowDefinition from its own Id and Name, and IAutoWorkflowDefinition from MultipleRuns.
 */
using DevExpress.ExpressApp.Workflow;
using DevExpress.Xpo;
using QuabeRa.Automation.Interfaces;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Automation.BusinessObjects
{
    /// <summary>
    /// A stored workflow of the automation: its name and XAML; the server opens a host for it while
    /// it is active
    /// </summary>
    public abstract class AutomationWorkflowObject : TigerObjectBase, IWorkflowDefinition, IAutoWorkflowDefinition
    {
        protected AutomationWorkflowObject(Session session) : base(session)
        {
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private string _Xaml;
        /// <summary>
        /// Unlimited size maps the XAML to a large text column instead of the default short string
        /// length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Xaml
        {
            get { return _Xaml; }
            set { SetPropertyValue(nameof(Xaml), ref _Xaml, value); }
        }

        private bool _IsActive;
        public bool IsActive
        {
            get { return _IsActive; }
            set { SetPropertyValue(nameof(IsActive), ref _IsActive, value); }
        }

        private int _MultipleRuns;
        public int MultipleRuns
        {
            get { return _MultipleRuns; }
            set { SetPropertyValue(nameof(MultipleRuns), ref _MultipleRuns, value); }
        }

        /// <summary>
        /// False when the workflow is inactive or when Xaml is null or empty; for example, IsActive
        /// true with Xaml "" gives false.
        /// </summary>
        public bool CanOpenHost
        {
            get { return IsActive && !string.IsNullOrEmpty(Xaml); }
        }

        public string GetUniqueId()
        {
            // Returns the record's Id, so renaming a workflow leaves its unique id unchanged.
            return Id;
        }

        public string GetActivityTypeName()
        {
            // The Name property is the activity type name, so two workflows with the same Name
            // give the same type name.
            return Name;
        }
    }
}
