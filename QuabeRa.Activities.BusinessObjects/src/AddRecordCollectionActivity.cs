/*
 * Appends one record to a RecordCollection<T> that earlier activities in the workflow have passed
 * along. The activity looks up no object space of its own. It relies only on the collection
 * instance it receives.
 */
using System.Activities;
using System.ComponentModel;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Activities.Common.BusinessObjects;
using QuabeRa.Utils.Extensions;
using System.Activities.Presentation;
using DevExpress.Xpo;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Add Record to Collection", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class AddRecordCollectionActivity<T> : NativeActivity
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [RequiredArgument]
        public InArgument<RecordCollection<T>> Records { get; set; }

        public AddRecordCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var record = Record.Get(context);
            var records = Records.Get(context);
            // A null Records value fails at this call. The record is added to the same collection
            // instance the argument holds, so later steps that read that collection see it.
            records.Add(record);
        }
    }
}
