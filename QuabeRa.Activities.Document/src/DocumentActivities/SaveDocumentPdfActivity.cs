/*
 * Exports a DocumentItem to a PDF file by calling its SavePdf with the bound path. Both arguments
 * are required and read at execution, and the activity has no result.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Save Pdf File")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SaveDocumentPdfActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        /// <summary>
        /// The path string is passed unchanged to SavePdf.
        /// </summary>
        [RequiredArgument]
        public InArgument<string> File { get; set; }
        
        public SaveDocumentPdfActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var file = File.Get(context);
            document.SavePdf(file);
        }
    }
}
