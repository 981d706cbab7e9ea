/*
 * Appends RTF text to an existing DocumentItem inside a workflow. Both arguments are read from the
 * context at execution, and the string goes to AppendRtfText on that same object, so no new
 * document is produced and nothing is returned.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Append Rtf to Document")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AppendDocumentRtfActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        [RequiredArgument]
        public InArgument<string> Value { get; set; }

        public AppendDocumentRtfActivity()
        {
            // DisplayName follows the ActivityAttribute text set above.
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var value = Value.Get(context);
            document.AppendRtfText(value);
        }
    }
}
