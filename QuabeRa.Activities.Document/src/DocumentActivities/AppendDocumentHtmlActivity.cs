/*
 * Workflow activity that takes a DocumentItem and an HTML string and hands the string to the
 * document's AppendHtmlText, changing that document in place. It returns nothing, so later
 * activities see the change only through the same DocumentItem.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Append Html to Document")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class AppendDocumentHtmlActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        [RequiredArgument]
        public InArgument<string> Value { get; set; }

        public AppendDocumentHtmlActivity()
        {
            // The designer label comes from the name in this class's ActivityAttribute, as
            // returned by GetAttribute.
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var value = Value.Get(context);
            document.AppendHtmlText(value);
        }
    }
}
