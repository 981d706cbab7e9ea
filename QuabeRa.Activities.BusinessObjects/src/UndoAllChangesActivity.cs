/*
 * Discards all uncommitted changes in the workflow's object space by rolling it back.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Undo All Changes", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class UndoAllChangesActivity : ObjectSpaceActivity
    {
        public UndoAllChangesActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            // Undoes everything not yet committed in this object space, such as records made by
            // NewRecordActivity. Changes already written by a commit are not affected.
            objectSpace.Rollback();           
        }
    }
}
