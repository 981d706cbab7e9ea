/*
 * Saves an API-backed record through the Session held by that record. IsNew decides whether the
 * record is created or updated in that session. The record usually gets its session from New
 * Record or from the API record lookups.
 */
using System.Activities;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Core.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils.Extensions;
using System.Activities.Presentation;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Save Record", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class SaveApiRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        public SaveApiRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A record that does not implement IApiObject becomes null through "as". Implementing
            // IApiObject is therefore a precondition for the calls below.
            var record = Record.Get(context) as IApiObject;

            // An instance fresh from New Record goes to CreateObject. A record IsNew reports as
            // not new goes to UpdateObject.
            if (record.IsNew())
                record.Session.CreateObject(record);
            else
                record.Session.UpdateObject(record);
        }
    }
}
