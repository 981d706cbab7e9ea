/*
 * Prints a SnapReportItem by calling its PrintReport when the workflow reaches this step. It takes
 * the report as its one required argument and produces no result.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Print SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapReportPrintActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }

        public SnapReportPrintActivity()
        {
            // The label comes from the ActivityAttribute on this class.
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            document.PrintReport();
        }
    }
}
