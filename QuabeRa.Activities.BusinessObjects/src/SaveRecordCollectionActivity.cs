/*
 * Saves a RecordCollection<T> through the session stored inside the collection. The object space
 * that the base class provides is not used, and Result is never set.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Save Collection", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class SaveRecordCollectionActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public SaveRecordCollectionActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<Common.BusinessObjects.RecordCollection<T>> Records { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            Common.BusinessObjects.RecordCollection<T> collection = Records.Get(context);

            // The session comes from the collection itself, for example the one
            // NewCollectionActivity bound it to. A null collection throws NullReferenceException.
            collection.Session.Save(collection);
        }
    }
}
