/*
 * Deletes one API-backed record through the Session held by that record, not through the
 * workflow's object space. The record must implement IApiObject and already carry a session. New
 * Record assigns one when it creates an instance.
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
    [Activity("Delete Record", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public class DeleteApiRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        public DeleteApiRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // With "as", a record that does not implement IApiObject becomes null here.
            // Implementing IApiObject is therefore a precondition for the delete call below.
            var record = Record.Get(context) as IApiObject;

            // The delete goes to whichever database session the record carries, so records from
            // different databases are each deleted in their own database.
            record.Session.DeleteObject(record);
        }
    }
}
