/*
 * Creates a DocumentItem with its parameterless constructor and returns it as Result, giving later
 * activities a document to work on. It takes no inputs.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;
namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("New Document")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class NewDocumentActivity : NativeActivity<DocumentItem>
    {
        public NewDocumentActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Each execution creates a separate instance.
            Result.Set(context, new DocumentItem());
        }
    }

}
