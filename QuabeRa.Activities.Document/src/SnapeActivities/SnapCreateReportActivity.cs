/*
 * Workflow activity that binds a Snap report item's declared data sources to XPO collections and
 * refreshes its fields in place.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Generate SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapCreateReportActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        public SnapCreateReportActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            // Does nothing for items without a stored report, such as mail-merge results.
            document.CreateReport();
        }
    }
}
