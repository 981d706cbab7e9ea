/*
 * Workflow activities that mail-merge data into a Snap report item and return the merged result as
 * a new item. One merges a typed list; the other merges a single record. Both need an item built
 * from a stored report, because the merge reads the report's form-source name. Items built this
 * way hold only a server and cannot be merged again.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Generate Mail Merge")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class SnapCreateMailMergeActivity<T> : NativeActivity<SnapReportItem>
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<IList<T>> Data { get; set; }
        public SnapCreateMailMergeActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            IList<T> data = this.Data.Get(context);
            // Copying into a new List<T> gives an IList argument, so the compiler picks the list
            // overload of MailMerge rather than the object one. A null Data input gives a null
            // result instead of a merge.
            SnapReportItem newDoc = data == null ? null : document.MailMerge(new List<T>(data));
            this.Result.Set(context, newDoc);
        }
    }
    [ActivityAttribute("Generate Record Mail Merge")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class SnapCreateMailMergeRecordActivity<T> : NativeActivity<SnapReportItem>
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        public SnapCreateMailMergeRecordActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            SnapReportItem document = this.Document.Get(context);
            T data = Record.Get(context);
            // T has no constraint, so this call always binds to MailMerge(object), even when T is
            // itself a list. A null record makes MailMerge return null, and that null becomes the
            // result.
            SnapReportItem newDoc = document.MailMerge(data);
            this.Result.Set(context, newDoc);
        }
    }
}
