/*
 * Commits pending work in the object space that the host stored in the workflow context. It casts
 * that object space to TigerObjectSpace to reach its session. It then commits the session's
 * transaction first and the object space's changes second.
 */
using System.Activities;
using System.Activities.Presentation;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Core.Providers;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Commit All Changes", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class CommitAllChangesActivity : ObjectSpaceActivity
    {
        public CommitAllChangesActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            // If the host supplied another IObjectSpace implementation, this cast throws
            // InvalidCastException.
            var session = ((TigerObjectSpace) objectSpace).Session;
            // The session transaction is committed before the object space's CommitChanges.
            // Reordering these calls changes which commit runs first.
            session.CommitTransaction();
            objectSpace.CommitChanges();
        }
    }
}
