/*
 * Creates a new object of type T in the workflow's object space and returns it as Result. No
 * commit is made here.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("New Record", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class NewRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public NewRecordActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {

            var objectSpace = GetObjectSpace(context);
            // The non-generic CreateObject is given typeof(T), so T must be a persistent type that
            // this object space can create.
            var record = objectSpace.CreateObject(typeof(T));

            Result.Set(context, record);
        }
    }
}
