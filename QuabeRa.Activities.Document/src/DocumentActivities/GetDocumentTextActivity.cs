/*
 * Reads the Text property of a DocumentItem and returns it as the string Result, so later
 * activities can use the document's plain text.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Get Document Text")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class GetDocumentTextActivity : NativeActivity<string>
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        public GetDocumentTextActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            // The value is taken when the activity executes, so edits made afterwards are not
            // reflected in it.
            Result.Set(context, document.Text);
        }
    }
}
