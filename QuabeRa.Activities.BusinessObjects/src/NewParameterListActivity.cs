/*
 * Builds the parameter list read by the criteria-based record activities. New Parameter List
 * returns an empty ParameterList, and each Add activity appends one name and value to a list
 * passed in. Values of every type are stored as text made by ToString. The reading activities
 * later turn each value into a criteria constant wherever {Name} appears. A null list or an empty
 * name is skipped silently, with no error.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Interfaces;
using System;

using QuabeRa.Activities.Common;
using System.ComponentModel;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("New Parameter List")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class NewParameterListActivity : NativeActivity<ParameterList>
    {
        public NewParameterListActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            // A new list is made on each run, so a workflow that runs this twice gets two separate
            // lists.
            Result.Set(context,  new ParameterList());
        }
    }

    [Activity("Add Bool Criteria Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AddBoolParameterActivity : NativeActivity
    {
        public AddBoolParameterActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<ParameterList> Parameters { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<bool> Value { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            // The list is changed in place, so every later activity holding the same list sees the
            // new entry.
            var parameters = Parameters.Get(context);
            var pName = Name.Get(context);
            var pValue = Value.Get(context);
            // Duplicate names are not checked here. In the reading activities, only the first
            // entry for a name replaces its placeholder.
            if (parameters != null && !string.IsNullOrEmpty(pName))
            {
                // bool.ToString gives True or False, so the criteria receives the string constant
                // 'True' or 'False'.
                parameters.Add(new Parameter(pName, pValue.ToString()));
            }
        }
    }

    [Activity("Add Date Criteria Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AddDateParameterActivity : NativeActivity
    {
        public AddDateParameterActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<ParameterList> Parameters { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<DateTime> Value { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var parameters = Parameters.Get(context);
            var pName = Name.Get(context);
            var pValue = Value.Get(context);
            if (parameters != null && !string.IsNullOrEmpty(pName))
            {
                // DateTime.ToString uses the current culture's general format and includes the
                // time part, so the stored text depends on the machine running the workflow.
                parameters.Add(new Parameter(pName, pValue.ToString()));
            }
        }
    }

    [Activity("Add Number Criteria Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AddNumberParameterActivity : NativeActivity
    {
        public AddNumberParameterActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<ParameterList> Parameters { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<int> Value { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var parameters = Parameters.Get(context);
            var pName = Name.Get(context);
            var pValue = Value.Get(context);
            if (parameters != null && !string.IsNullOrEmpty(pName))
            {
                // int.ToString never yields an empty string, so the reading activities never skip
                // a number parameter; -5 is stored as -5.
                parameters.Add(new Parameter(pName, pValue.ToString()));
            }
        }
    }

    [Activity("Add Decimal Criteria Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AddDecimalParameterActivity : NativeActivity
    {
        public AddDecimalParameterActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<ParameterList> Parameters { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<decimal> Value { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var parameters = Parameters.Get(context);
            var pName = Name.Get(context);
            var pValue = Value.Get(context);
            if (parameters != null && !string.IsNullOrEmpty(pName))
            {
                // decimal.ToString follows the current culture, so 1.5 is stored as 1,5 where the
                // comma is the decimal separator.
                parameters.Add(new Parameter(pName, pValue.ToString()));
            }
        }
    }
}
