/*
 * Deletes the objects of a RecordCollection<T> through the collection's own Session. The activity
 * looks up no object space. The collection must already be bound to a session, as collections
 * built by Import Csv File or Get Child Collection are.
 */
using System.Activities;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Activities.Common.BusinessObjects;
using DevExpress.Xpo;
using QuabeRa.Utils.Extensions;
using System.Activities.Presentation;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Delete Collection", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class DeleteRecordCollectionActivity<T> : NativeActivity where T : class
    {
        [RequiredArgument]
        public InArgument<RecordCollection<T>> Records { get; set; }

        public DeleteRecordCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var records = Records.Get(context);
            // The whole collection goes to the session in one Delete call rather than item by
            // item.
            records.Session.Delete(records);
        }
    }
}
