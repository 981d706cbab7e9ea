/*
 * Runs a mail merge of a template DocumentItem against a list of records. The DocumentItem
 * returned by MailMerge becomes the activity Result, and MailMerge decides how the list is turned
 * into output.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Document Mail Merge")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class DocumentMailMergeCollectionActivity<T> : NativeActivity<DocumentItem>
    {
        [RequiredArgument]
        public InArgument<DocumentItem > Document { get; set; }

        [RequiredArgument]
        public InArgument<System.Collections.Generic.IList<T>> Data { get; set; }

        public DocumentMailMergeCollectionActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var data = Data.Get(context);
            var docItem = document.MailMerge(data);
            Result.Set(context, docItem);
        }
    }
}
