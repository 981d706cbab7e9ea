/*
 * Workflow activity that writes a Snap report item's current document to a file path given as a
 * required input.
 */
using DevExpress.XtraRichEdit;
using System.Activities;
using System.Activities.Presentation;
using System.IO;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Save SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SaveSnapReportActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> File { get; set; }
        public SaveSnapReportActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string file = File.Get(context);
            // SaveReport rejects a null or empty path with an exception before anything is
            // written.
            document.SaveReport(file);
        }
    }
}
