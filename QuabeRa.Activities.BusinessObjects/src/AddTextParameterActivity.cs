/*
 * Appends a text name/value Parameter to a ParameterList supplied by the workflow, and does so
 * only when the list is non-null and both strings are non-empty. In every other case it returns
 * quietly without raising an error.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Add Text Criteria Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]   
    public sealed class AddTextParameterActivity : NativeActivity
    {
        public AddTextParameterActivity() : base()
        {
            // The designer label is read from the class's Activity attribute, so renaming the
            // attribute text also renames the activity.
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<ParameterList> Parameters { get; set; }

        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<string> Value { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            ParameterList parameters = Parameters.Get(context);

            string name = Name.Get(context);
            string value = Value.Get(context);

            if (parameters != null && !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
                // No check for an existing parameter with the same name is made here.
                parameters.Add(new Parameter(name, value));
            }
        }
    }
}
