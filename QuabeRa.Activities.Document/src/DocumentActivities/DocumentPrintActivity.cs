/*
 * Sends a DocumentItem to PrintDocument when the workflow reaches this step. It has a single
 * required input and no result, and how printing happens is left to DocumentItem.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Print Document")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class DocumentPrintActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        public DocumentPrintActivity()
        {
            // The label comes from the "Print Document" ActivityAttribute.
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            document.PrintDocument();  
        }
    }

}
