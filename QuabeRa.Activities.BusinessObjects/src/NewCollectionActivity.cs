/*
 * Creates an empty RecordCollection<T> bound to the XPO session behind the workflow's object
 * space, and returns it as Result.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.BusinessObjects;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("New Collection", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class NewCollectionActivity<T> : ObjectSpaceActivity<RecordCollection<T>> where T : class
    {
        public NewCollectionActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {

            var objectSpace = GetObjectSpace(context).GetXpoObjectSpace();
            // Binding the collection to this session is what lets SaveRecordCollectionActivity
            // later save it through collection.Session.
            var collection = new Common.BusinessObjects.RecordCollection<T>(objectSpace.Session, false);           
            Result.Set(context, collection);
        }
    }
}
