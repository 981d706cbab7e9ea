/*
 * Deletes a record through the object space that the host places in the workflow context. The API
 * Delete Record activity goes through the record's own session instead. Both activities share the
 * display name "Delete Record".
 */
using System.Activities;
using System.Activities.Presentation;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Delete Record", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public class DeleteRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        public DeleteRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var record = Record.Get(context);
            var os = GetObjectSpace(context);
            // In XAF, Delete on an object space marks the object for deletion. The deletion
            // reaches storage when that object space commits, for example through Commit All
            // Changes.
            os.Delete(record);
        }
    }
}
