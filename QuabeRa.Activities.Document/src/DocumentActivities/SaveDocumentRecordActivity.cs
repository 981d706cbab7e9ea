/*
 * Persists a DocumentItem by calling its SaveDocumentObject. The document is the single required
 * input, and the activity returns nothing.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Save Document Record")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SaveDocumentRecordActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }
        
        public SaveDocumentRecordActivity()
        {
            // The label comes from the "Save Document Record" ActivityAttribute.
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            document.SaveDocumentObject();
        }
    }
}
