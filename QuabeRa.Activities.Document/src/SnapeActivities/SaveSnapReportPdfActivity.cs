/*
 * Workflow activity that exports a Snap report item's current document to a PDF file at a path
 * given as a required input.
 */
using System.Activities;
using System.Activities.Presentation;
using System.IO;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Save Pdf File")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SaveSnapReportPdfActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<string> File { get; set; }
        public SaveSnapReportPdfActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            string file = File.Get(context);
            // CreatePdf opens the path with FileMode.Create, so an existing file there is
            // overwritten.
            document.CreatePdf(file);
        }
    }
}
