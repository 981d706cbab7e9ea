/*
 * Workflow activity that appends plain text to a Snap report item's document. It takes the item
 * and the text as required inputs and changes the item it receives, so later steps that read or
 * export it see the addition.
 */
using DevExpress.XtraRichEdit;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Append Text to SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AppendSnapReportTextActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> Value { get; set; }
        public AppendSnapReportTextActivity()
        {
            // The designer name is read from this class's ActivityAttribute.
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string value = Value.Get(context);
            // The text is appended through the server document's AppendText.
            document.AppendText(value);
        }
    }
}
