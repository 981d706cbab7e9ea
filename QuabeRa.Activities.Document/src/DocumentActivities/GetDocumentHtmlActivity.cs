/*
 * Reads the HtmlText of a DocumentItem and returns it as the string Result, so a workflow can pass
 * the document's HTML to later activities.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Get Document Html")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class GetDocumentHtmlActivity : NativeActivity<string>
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        public GetDocumentHtmlActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            // Result holds whatever HtmlText returns at the moment this activity runs.
            Result.Set(context, document.HtmlText);
        }
    }
}
