/*
 * Workflow activity that returns the HTML of a Snap report item's current document as its string
 * result.
 */
using DevExpress.XtraRichEdit;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Get SnapReport Html")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class GetSnapReportHtmlActivity : NativeActivity<string>
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        public GetSnapReportHtmlActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            // HtmlText is read from the server when this step runs, so content appended or bound
            // by earlier steps is included.
            this.Result.Set(context, document.HtmlText);
        }
    }
}
