/*
 * Saves one record through the XPO session behind the workflow's object space.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Save Record", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class SaveRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public SaveRecordActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            var record = Record.Get(context);
            // Saves through the session directly instead of through the object space, so no
            // object-space CommitChanges is called here. A null record is passed to Session.Save
            // as it is.
            objectSpace.GetXpoObjectSpace().Session.Save(record);            
        }
    }
}
