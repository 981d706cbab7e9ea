/*
 * Single-record form of the mail merge. The template DocumentItem and one value of type T are read
 * from the context and passed to MailMerge, and the DocumentItem it returns becomes the Result for
 * later activities.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Document Record Mail Merge")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class DocumentMailMergeRecordActivity<T> : NativeActivity<DocumentItem>
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        /// <summary>
        /// T defaults to string in the designer, so Record is a string until the author chooses
        /// another type.
        /// </summary>
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        public DocumentMailMergeRecordActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var data = Record.Get(context);
            var docItem = document.MailMerge(data);
            Result.Set(context, docItem);
        }
    }
}
