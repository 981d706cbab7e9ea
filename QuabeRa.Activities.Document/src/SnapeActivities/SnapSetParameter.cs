/*
 * Four workflow activities that set one named parameter on a Snap report item's stored
 * ReportObject. They differ only in the type of the Value input: string, DateTime, int or decimal.
 * Each one reads the item, name and value, then calls SetParameter with the value boxed as an
 * object. The parameter goes to Report, not to the server document, so it matters when the stored
 * report itself is used, as in preview.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Set SnapReport String Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapSetStringParameterActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<string> Value { get; set; }
        public SnapSetStringParameterActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string name = Name.Get(context);
            string value = Value.Get(context);
            // The string is passed unchanged. An empty string is still set, because no value check
            // happens here.
            document.SetParameter(name, value);
        }
    }

    [ActivityAttribute("Set SnapReport Date Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapSetDateParameterActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<DateTime> Value { get; set; }
        public SnapSetDateParameterActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string name = Name.Get(context);
            DateTime value = Value.Get(context);
            // The DateTime is boxed as an object. The default DateTime value is passed like any
            // other value.
            document.SetParameter(name, value);
        }
    }
    [ActivityAttribute("Set SnapReport Number Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapSetNumberParameterActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<int> Value { get; set; }
        public SnapSetNumberParameterActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string name = Name.Get(context);
            int value = Value.Get(context);
            // Takes an int Value, so whole numbers only. A value like 2.5 needs the decimal
            // activity below.
            document.SetParameter(name, value);
        }
    }
    [ActivityAttribute("Set SnapReport Decimal Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapSetDecimalParameterActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> Name { get; set; }
        [RequiredArgument]
        public InArgument<decimal> Value { get; set; }
        public SnapSetDecimalParameterActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string name = Name.Get(context);
            decimal value = Value.Get(context);
            // The decimal is boxed and passed with its scale intact, so 12.50 stays 12.50.
            document.SetParameter(name, value);
        }
    }
}
