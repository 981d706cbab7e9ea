/*
 * Removes a record from a RecordCollection<T> that the workflow passes in. Only the collection is
 * changed, and no save or commit happens here.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Remove Record from Collection", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class RemoveRecordCollectionActivity<T> : NativeActivity
    {
        public RemoveRecordCollectionActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [RequiredArgument]
        public InArgument<Common.BusinessObjects.RecordCollection<T>> Records { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            var collection = Records.Get(context);
            // A null collection throws NullReferenceException. Whether a record that is absent or
            // null raises an error is up to RecordCollection.Remove.
            collection.Remove(record);
        }
    }
}
